/*
 * Adds the particulars panel's Ctrl and inits it, then adds and inits the View, which needs that
 * Ctrl to bind its back button.
 */
using UnityEngine;

public class ParticularsPanelManager : MonoBehaviour
{
    public ParticularsPanelCtrl ParticularsPanelctrl;
    public ParticularsPanelView ParticularsPanelview;

    public void Init()
    {
        ParticularsPanelctrl = gameObject.AddComponent<ParticularsPanelCtrl>();
        ParticularsPanelctrl.Init();

        ParticularsPanelview = gameObject.AddComponent<ParticularsPanelView>();
        ParticularsPanelview.Init();
    }
}
