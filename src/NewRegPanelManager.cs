/*
 * Adds the registration panel's Ctrl and inits it before adding the View, whose Init binds buttons
 * to that Ctrl.
 */
using UnityEngine;

public class NewRegPanelManager : MonoBehaviour
{
    public NewRegPanelCtrl NewRegPanelctrl;
    public NewRegPanelView NewRegPanelview;

    public void Init()
    {
        NewRegPanelctrl = gameObject.AddComponent<NewRegPanelCtrl>();
        NewRegPanelctrl.Init();

        NewRegPanelview = gameObject.AddComponent<NewRegPanelView>();
        NewRegPanelview.Init();
    }
}
