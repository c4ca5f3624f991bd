/*
 * Attaches a SetPanelCtrl and SetPanelView to this GameObject and initializes both.
 */
using UnityEngine;

public class SetPanelManager : MonoBehaviour
{

    public SetPanelCtrl SetPanelctrl;
    public SetPanelView SetPanelview;


    public void Init()
    {

        SetPanelctrl = gameObject.AddComponent<SetPanelCtrl>();
        SetPanelctrl.Init();

        // Runs only after the controller has finished initializing.
        SetPanelview = gameObject.AddComponent<SetPanelView>();
        SetPanelview.Init();

    }
}
