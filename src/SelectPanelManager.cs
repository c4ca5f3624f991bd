/*
 * Adds the control and view components to this same object and runs each one's Init, control
 * before view, keeping both for callers.
 */
using UnityEngine;

public class SelectPanelManager : MonoBehaviour
{
    public SelectPanelCtrl SelectPanelctrl;
    public SelectPanelView SelectPanelview;

    public void Init()
    {
        SelectPanelctrl = gameObject.AddComponent<SelectPanelCtrl>();
        SelectPanelctrl.Init();

        SelectPanelview = gameObject.AddComponent<SelectPanelView>();
        SelectPanelview.Init();
    }
}
