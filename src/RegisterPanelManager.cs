/*
 * Adds and inits the register panel's Ctrl first, then its View, whose Init binds five buttons to
 * that Ctrl.
 */
using UnityEngine;

public class RegisterPanelManager : MonoBehaviour
{
    public RegisterPanelCtrl RegisterPanelctrl;
    public RegisterPanelView RegisterPanelview;

    public void Init()
    {
        RegisterPanelctrl = gameObject.AddComponent<RegisterPanelCtrl>();
        RegisterPanelctrl.Init();

        RegisterPanelview = gameObject.AddComponent<RegisterPanelView>();
        RegisterPanelview.Init();
    }
}
