/*
 * Adds the hint panel's controller to this object, then runs its Init.
 */
using UnityEngine;

public class HintPanelManager : MonoBehaviour
{
    public HintPanelCtrl HintPanelctrl;

    public void Init()
    {
        HintPanelctrl = gameObject.AddComponent<HintPanelCtrl>();
        HintPanelctrl.Init();
    }
}
