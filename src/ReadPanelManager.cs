/*
 * Creates the read panel's Ctrl and then its View, the same two-step setup as the other panel
 * managers.
 */
using UnityEngine;

public class ReadPanelManager : MonoBehaviour
{
    public ReadPanelCtrl ReadPanelctrl;
    public ReadPanelView ReadPanelview;

    public void Init()
    {
        ReadPanelctrl = gameObject.AddComponent<ReadPanelCtrl>();
        ReadPanelctrl.Init();

        ReadPanelview = gameObject.AddComponent<ReadPanelView>();
        ReadPanelview.Init();
    }
}
