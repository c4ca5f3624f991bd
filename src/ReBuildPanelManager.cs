/*
 * Adds the rebuild panel's Ctrl and inits it, then the View, which binds the back and rebuild
 * buttons to it.
 */
using UnityEngine;

public class ReBuildPanelManager : MonoBehaviour
{
    public ReBuildPanelCtrl ReBuildPanelctrl;
    public ReBuildPanelView ReBuildPanelview;

    public void Init()
    {
        ReBuildPanelctrl = gameObject.AddComponent<ReBuildPanelCtrl>();
        ReBuildPanelctrl.Init();

        ReBuildPanelview = gameObject.AddComponent<ReBuildPanelView>();
        ReBuildPanelview.Init();
    }
}
