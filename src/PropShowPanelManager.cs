/*
 * Sets up the prop display panel: the Ctrl is added and inited first, then the View, which binds
 * its back button to the Ctrl.
 */
using UnityEngine;

public class PropShowPanelManager : MonoBehaviour
{
    public PropShowPanelCtrl PropShowPanelctrl;
    public PropShowPanelView PropShowPanelview;

    public void Init()
    {
        PropShowPanelctrl = gameObject.AddComponent<PropShowPanelCtrl>();
        PropShowPanelctrl.Init();

        PropShowPanelview = gameObject.AddComponent<PropShowPanelView>();
        PropShowPanelview.Init();
    }
}
