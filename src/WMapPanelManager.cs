/*
 * Adds controller and view to this object, initialising each in turn; the controller's Init finds
 * this manager there.
 */
using UnityEngine;

public class WMapPanelManager : MonoBehaviour
{
    public WMapPanelCtrl WMapPanelctrl;
    public WMapPanelView WMapPanelview;

    public void Init()
    {
        WMapPanelctrl = gameObject.AddComponent<WMapPanelCtrl>();
        WMapPanelctrl.Init();

        WMapPanelview = gameObject.AddComponent<WMapPanelView>();
        WMapPanelview.Init();
    }
}
