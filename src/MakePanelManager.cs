/*
 * Adds and initialises the crafting controller before the view, because the view binds six buttons
 * to it.
 */
using UnityEngine;

public class MakePanelManager : MonoBehaviour
{
    public MakePanelCtrl MakePanelctrl;
    public MakePanelView MakePanelview;

    public void Init()
    {
        MakePanelctrl = gameObject.AddComponent<MakePanelCtrl>();
        MakePanelctrl.Init();

        MakePanelview = gameObject.AddComponent<MakePanelView>();
        MakePanelview.Init();
    }
}
