/*
 * Adds a SciencePanelCtrl to this object and runs its Init.
 */
using UnityEngine;

public class SciencePanelManager : MonoBehaviour
{
    public SciencePanelCtrl SciencePanelctrl;

    public void Init()
    {
        SciencePanelctrl = gameObject.AddComponent<SciencePanelCtrl>();
        SciencePanelctrl.Init();
    }
}
