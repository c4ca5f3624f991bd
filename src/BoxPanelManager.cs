/*
 * Init attaches BoxPanelCtrl and then BoxPanelView to this object, calling each one's Init
 * straight after adding it.
 */
using UnityEngine;

public class BoxPanelManager : MonoBehaviour
{
    public BoxPanelCtrl BoxPanelctrl;
    public BoxPanelView BoxPanelview;

    public void Init()
    {
        BoxPanelctrl = this.gameObject.AddComponent<BoxPanelCtrl>();
        BoxPanelctrl.Init();
        BoxPanelview = this.gameObject.AddComponent<BoxPanelView>();
        BoxPanelview.Init();
    }

}
