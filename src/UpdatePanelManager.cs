/*
 * Adds a controller and a view to this panel's object and initialises each, the controller before
 * the view.
 */
using UnityEngine;

public class UpdatePanelManager : MonoBehaviour
{
    public UpdatePanelCtrl UpdatePanelctrl;
    public UpdatePanelView UpdatePanelview;

    public void Init()
    {
        UpdatePanelctrl = gameObject.AddComponent<UpdatePanelCtrl>();
        UpdatePanelctrl.Init();

        UpdatePanelview = gameObject.AddComponent<UpdatePanelView>();
        UpdatePanelview.Init();
    }
}
