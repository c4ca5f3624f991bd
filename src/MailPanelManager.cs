/*
 * Adds and initialises the mail controller before the mail view, because the view binds its
 * buttons to it.
 */
using UnityEngine;

public class MailPanelManager : MonoBehaviour
{
    public MailPanelCtrl MailPanelctrl;
    public MailPanelView MailPanelview;

    public void Init()
    {
        MailPanelctrl = gameObject.AddComponent<MailPanelCtrl>();
        MailPanelctrl.Init();

        MailPanelview = gameObject.AddComponent<MailPanelView>();
        MailPanelview.Init();
    }
}
