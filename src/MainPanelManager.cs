/*
 * Adds the HUD controller and initialises it, then the view, whose Init binds the buttons and
 * fills in values through it.
 */
using UnityEngine;

public class MainPanelManager : MonoBehaviour
{
    public MainPanelCtrl MainPanelctrl;
    public MainPanelView MainPanelview;

    public void Init()
    {
        MainPanelctrl = gameObject.AddComponent<MainPanelCtrl>();
        MainPanelctrl.Init();

        MainPanelview = gameObject.AddComponent<MainPanelView>();
        MainPanelview.Init();
    }
}
