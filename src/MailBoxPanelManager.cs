/*
 * Sets up the mailbox panel by adding and initialising its controller first, then its view, which
 * binds to that controller.
 */
using UnityEngine;

public class MailBoxPanelManager : MonoBehaviour
{
    public MailBoxPanelCtrl MailBoxPanelctrl;
    public MailBoxPanelView MailBoxPanelview;

    public void Init()
    {
        MailBoxPanelctrl = gameObject.AddComponent<MailBoxPanelCtrl>();
        MailBoxPanelctrl.Init();

        MailBoxPanelview = gameObject.AddComponent<MailBoxPanelView>();
        MailBoxPanelview.Init();
    }
}
