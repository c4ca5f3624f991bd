/*
 * On Init, adds AccoutDesPanelCtrl and then AccoutDesPanelView to this GameObject, calling each
 * one's Init right after it is added.
 */
using UnityEngine;
public class AccoutDesPanelManager : MonoBehaviour
{
    public AccoutDesPanelCtrl AccoutDesPanelctrl;
    public AccoutDesPanelView AccoutDesPanelview;
    public void Init()
    {
        AccoutDesPanelctrl = this.gameObject.AddComponent<AccoutDesPanelCtrl>();
        AccoutDesPanelctrl.Init();
        AccoutDesPanelview = this.gameObject.AddComponent<AccoutDesPanelView>();
        AccoutDesPanelview.Init();
    }
}
