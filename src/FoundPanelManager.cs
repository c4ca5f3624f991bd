/*
 * Adds this panel's controller and view to the object. The controller is initialized first because
 * the view's EventBind binds to it.
 */
using UnityEngine;

public class FoundPanelManager : MonoBehaviour
{
    public FoundPanelCtrl FoundPanelctrl;
    public FoundPanelView FoundPanelview;

    public void Init()
    {
        FoundPanelctrl = gameObject.AddComponent<FoundPanelCtrl>();
        FoundPanelctrl.Init();

        FoundPanelview = gameObject.AddComponent<FoundPanelView>();
        FoundPanelview.Init();
    }
}
