/*
 * Adds the favorability panel's controller and view to this object. The controller is initialized
 * first so the view's button binding can reference it.
 */
using UnityEngine;

public class FavorabilityPanelManager : MonoBehaviour
{
    public FavorabilityPanelCtrl FavorabilityPanelctrl;
    public FavorabilityPanelView FavorabilityPanelview;

    public void Init()
    {
        FavorabilityPanelctrl = gameObject.AddComponent<FavorabilityPanelCtrl>();
        FavorabilityPanelctrl.Init();

        FavorabilityPanelview = gameObject.AddComponent<FavorabilityPanelView>();
        FavorabilityPanelview.Init();
    }
}
