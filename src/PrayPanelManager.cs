/*
 * Adds and inits the pray panel's Ctrl, then its View, whose Init binds the panel's buttons to
 * that Ctrl.
 */
using UnityEngine;

public class PrayPanelManager : MonoBehaviour
{
    public PrayPanelCtrl PrayPanelctrl;
    public PrayPanelView PrayPanelview;

    public void Init()
    {
        PrayPanelctrl = gameObject.AddComponent<PrayPanelCtrl>();
        PrayPanelctrl.Init();

        PrayPanelview = gameObject.AddComponent<PrayPanelView>();
        PrayPanelview.Init();
    }
}
