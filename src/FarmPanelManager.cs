/*
 * Creates the farm panel's controller and view on this object. The controller is initialized first
 * because the view's EventBind binds to it.
 */
using UnityEngine;

public class FarmPanelManager : MonoBehaviour
{
    public FarmPanelCtrl FarmPanelctrl;
    public FarmPanelView FarmPanelview;

    public void Init()
    {
        FarmPanelctrl = gameObject.AddComponent<FarmPanelCtrl>();
        FarmPanelctrl.Init();

        FarmPanelview = gameObject.AddComponent<FarmPanelView>();
        FarmPanelview.Init();
    }
}
