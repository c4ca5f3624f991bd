/*
 * Creates and inits the repair panel's Ctrl, then its View; the View binds four buttons to the
 * Ctrl in its Init.
 */
using UnityEngine;

public class RepairPanelManager : MonoBehaviour
{
    public RepairPanelCtrl RepairPanelctrl;
    public RepairPanelView RepairPanelview;

    public void Init()
    {
        RepairPanelctrl = gameObject.AddComponent<RepairPanelCtrl>();
        RepairPanelctrl.Init();

        RepairPanelview = gameObject.AddComponent<RepairPanelView>();
        RepairPanelview.Init();
    }
}
