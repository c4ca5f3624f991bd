/*
 * Adds the server-select control and view to this same object and runs each one's Init, control
 * first, keeping both in public fields for callers.
 */
using UnityEngine;

public class SelectServerPanelManager : MonoBehaviour
{
    public SelectServerPanelCtrl SelectServerPanelctrl;
    public SelectServerPanelView SelectServerPanelview;

    public void Init()
    {
        SelectServerPanelctrl = gameObject.AddComponent<SelectServerPanelCtrl>();
        SelectServerPanelctrl.Init();

        SelectServerPanelview = gameObject.AddComponent<SelectServerPanelView>();
        SelectServerPanelview.Init();
    }
}
