/*
 * Adds the rename panel's Ctrl and inits it before adding the View, which binds two buttons to it.
 */
using UnityEngine;

public class RenamePanelManager : MonoBehaviour
{
    public RenamePanelCtrl RenamePanelctrl;
    public RenamePanelView RenamePanelview;

    public void Init()
    {
        RenamePanelctrl = gameObject.AddComponent<RenamePanelCtrl>();
        RenamePanelctrl.Init();

        RenamePanelview = gameObject.AddComponent<RenamePanelView>();
        RenamePanelview.Init();
    }
}
