/*
 * Adds EquipPanelCtrl to this object and runs its Init, which finds its own widgets.
 */
using UnityEngine;

public class EquipPanelManager : MonoBehaviour
{
    public EquipPanelCtrl EquipPanelctrl;

    public void Init()
    {
        EquipPanelctrl = gameObject.AddComponent<EquipPanelCtrl>();
        EquipPanelctrl.Init();
    }
}
