/*
 * Adds a controller and then a view to this object, calling each one's Init straight after adding
 * it.
 */
using UnityEngine;

public class WhiteToPanelManager : MonoBehaviour
{
    public WhiteToPanelCtrl WhiteToPanelctrl;
    public WhiteToPanelView WhiteToPanelview;

    public void Init()
    {
        WhiteToPanelctrl = gameObject.AddComponent<WhiteToPanelCtrl>();
        WhiteToPanelctrl.Init();

        WhiteToPanelview = gameObject.AddComponent<WhiteToPanelView>();
        WhiteToPanelview.Init();
    }
}
