/*
 * Creates TalentPanelCtrl and TalentPanelView components beside this one and initializes them.
 */
using UnityEngine;

public class TalentPanelManager : MonoBehaviour
{
    public TalentPanelCtrl TalentPanelctrl;
    public TalentPanelView TalentPanelview;

    public void Init()
    {

        TalentPanelctrl = gameObject.AddComponent<TalentPanelCtrl>();
        TalentPanelctrl.Init();

        // Added only after the controller's Init completes.
        TalentPanelview = gameObject.AddComponent<TalentPanelView>();
        TalentPanelview.Init();

    }
}
