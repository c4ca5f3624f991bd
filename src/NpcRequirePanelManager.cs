/*
 * Adds and initialises the NPC request panel's Ctrl, then its View; the View's Init binds buttons
 * to this Ctrl, so the order matters.
 */
using UnityEngine;

public class NpcRequirePanelManager : MonoBehaviour
{
    public NpcRequirePanelCtrl NpcRequirePanelctrl;
    public NpcRequirePanelView NpcRequirePanelview;

    public void Init()
    {
        NpcRequirePanelctrl = gameObject.AddComponent<NpcRequirePanelCtrl>();
        NpcRequirePanelctrl.Init();

        NpcRequirePanelview = gameObject.AddComponent<NpcRequirePanelView>();
        NpcRequirePanelview.Init();
    }
}
