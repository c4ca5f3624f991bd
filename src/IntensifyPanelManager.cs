/*
 * Builds the strengthening panel. The controller is added and initialised before the view, because
 * the view's Init binds buttons to the controller and refreshes through it.
 */
using UnityEngine;

public class IntensifyPanelManager : MonoBehaviour
{
    public IntensifyPanelCtrl IntensifyPanelctrl;
    public IntensifyPanelView IntensifyPanelview;

    public void Init()
    {
        IntensifyPanelctrl = gameObject.AddComponent<IntensifyPanelCtrl>();
        IntensifyPanelctrl.Init();

        IntensifyPanelview = gameObject.AddComponent<IntensifyPanelView>();
        IntensifyPanelview.Init();
    }
}
