/*
 * Creates the pack panel's Ctrl and then its View, so the View can bind its buttons to a Ctrl that
 * already exists.
 */
using UnityEngine;

public class PackPanelManager : MonoBehaviour
{
    public PackPanelCtrl PackPanelctrl;
    public PackPanelView PackPanelview;

    public void Init()
    {
        PackPanelctrl = gameObject.AddComponent<PackPanelCtrl>();
        PackPanelctrl.Init();

        PackPanelview = gameObject.AddComponent<PackPanelView>();
        PackPanelview.Init();
    }
}
