/*
 * Creates the pedlar panel's Ctrl before its View, because the View's Init binds the back button
 * to that Ctrl.
 */
using UnityEngine;

public class PedlarPanelManager : MonoBehaviour
{
    public PedlarPanelCtrl PedlarPanelctrl;
    public PedlarPanelView PedlarPanelview;

    public void Init()
    {
        PedlarPanelctrl = gameObject.AddComponent<PedlarPanelCtrl>();
        PedlarPanelctrl.Init();

        PedlarPanelview = gameObject.AddComponent<PedlarPanelView>();
        PedlarPanelview.Init();
    }
}
