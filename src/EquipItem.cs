/*
 * Equips item id into the slot picked by Type on the account record whose Id equals
 * DataManager._Instance.Curret.AcctonDataId. Clicks do nothing when type is 1 and show hint 601
 * unless sta is 2. When the item already sits in that slot, the click returns before anything is
 * saved. Otherwise it may call Skill for a crouching player, recomputes through PlayerHurt, saves,
 * refreshes the equip and main panels (and the account panel when AccoutDesPanel is set) and ends
 * with PlayerHZ.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Equip button for the account list. Type picks the slot: 1 weapon, 2 clothing, 3 back item.
/// </summary>
public class EquipItem : MonoBehaviour
{
    public Button Btn;
    public int id;
    public int Type;
    /// <summary>
    /// Separate from Type: the value 1 makes every click a no-op.
    /// </summary>
    public int type;
    /// <summary>
    /// Only 2 lets the item be equipped. Any other value shows hint 601.
    /// </summary>
    public int sta;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
    }
    void OnChick()
    {
        if (type == 1) return;
        if (sta != 2)
        {
            Tools.HinPanel(Tools.StrHin(601));
            return;
        }
        if(Type == 1)
        {
            // If no account record matches, no slot changes but the save and refresh steps still
            // run.
            for(int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if(DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Weapon == id)
                        return;
                    // The weapon id goes to Curret's account record, while WeaponType is read from
                    // the weapon table into UiManager._Instance.playerdata.
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Weapon = id;
                    for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                    {
                        if (DataManager._Instance.weapon[j].Id == id)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].WeaponType = DataManager._Instance.weapon[j].Type;
                            break;
                        }
                    }
                    break;
                }
            }
            
        }
        else if(Type == 2)
        {
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Clothing == id)
                        return;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Clothing = id;
                    break;
                }
            }
        }
        else if(Type == 3)
        {
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Back == id)
                        return;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Back = id;
                    break;
                }
            }
        }
        // Skill is called only while the player's PlayerMoveAi.switcher is Crouch, and before the
        // stats are recomputed.
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
        }
        Tools.PlayerHurt();

        // Saves before the panels refresh, so they show the new equipment.
        Tools.UpdateAccount(DataManager._Instance.Curret);

        UiManager._Instance.EquipPanelManager.EquipPanelctrl.Refresh();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        if (UiManager._Instance.AccoutDesPanel)
        {
            UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
        }
        Tools.PlayerHZ();
    }
}
