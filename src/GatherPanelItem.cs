/*
 * Applies a collection-panel choice to UiManager._Instance.playerdata.AcctonArchive[0]. It then
 * saves the account, refreshes the account, gather and main panels, and recomputes the player
 * through PlayerHZ and PlayerHurt. Pet and weapon choices change more state: a pet can widen
 * Petgrid and is spawned through GeneratePet, and a weapon rewires the Tool button and recomputes
 * Attack.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Equip button for the collection panel. Type picks the slot: 1 clothing, 2 vehicle, 3 pet, 4 back
/// item, 5 weapon. Other nonzero values clear Tool. Writes the live player data.
/// </summary>
public class GatherPanelItem : MonoBehaviour
{
    public Button Btn;
    public int Type;
    /// <summary>
    /// A value of 1 makes clicks do nothing.
    /// </summary>
    public int stade;
    /// <summary>
    /// The item id written into the slot and compared to spot a re-equip.
    /// </summary>
    public int ID;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
    }
    public void OnChick()
    {
        // stade 1 and Type 0 ignore the click. Re-equipping the current item returns before saving.
        if (stade == 1) return;
        #region zhuangbei
        if (Type == 0)
        {
            return;
        }
        #endregion
        #region shangpu
        if(Type == 1)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Clothing == ID) return;
            UiManager._Instance.playerdata.AcctonArchive[0].Clothing = ID;
        }
        else if(Type== 2)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Car == ID) return;
            UiManager._Instance.playerdata.AcctonArchive[0].Car = ID;
        }
        else if(Type == 3)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Pet == ID) return;
            UiManager._Instance.playerdata.AcctonArchive[0].Pet = ID;
            for (int i = 0; i < DataManager._Instance.pet.Count; i++)
            {
                if (DataManager._Instance.pet[i].Id == ID)
                {
                    // Petgrid only grows: with Petgrid 4, a PetExtent of 6 raises it to 6, while a
                    // PetExtent of 3 leaves it at 4.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].Petgrid < DataManager._Instance.pet[i].PetExtent)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].Petgrid = DataManager._Instance.pet[i].PetExtent;
                    }
                    break;
                }
            }
            // Runs even when the pet id is missing from the pet table, so Petgrid is left as it
            // was.
            Tools.GeneratePet(UiManager._Instance.playerdata.AcctonArchive[0].Pet);
        }
        else if(Type == 4)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Back == ID) return;
            UiManager._Instance.playerdata.AcctonArchive[0].Back = ID;
        }
        else if (Type == 5)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon == ID) return;
            UiManager._Instance.playerdata.AcctonArchive[0].Weapon = ID;
            for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
            {
                if (DataManager._Instance.weapon[j].Id == ID)
                {
                    // Weapon type 2 strips every listener from the Tool button. Other types leave
                    // PlayerGo on it once.
                    if (DataManager._Instance.weapon[j].Type == 2)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.Tool.onClick.RemoveAllListeners();
                    }
                    else
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.Tool.onClick.RemoveAllListeners();
                        UiManager._Instance.MainPanelManager.MainPanelview.Tool.onClick.AddListener(UiManager._Instance.MainPanelManager.MainPanelctrl.PlayerGo);
                    }
                    // Attack becomes the weapon's Hurt plus the Att of the level row matching the
                    // player's LV. If no row matches, Attack keeps its old value.
                    for (int i = 0; i < DataManager._Instance.level.Count; i++)
                    {
                        if (DataManager._Instance.level[i].Lv == UiManager._Instance.playerdata.AcctonArchive[0].LV)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].Attack = DataManager._Instance.weapon[j].Hurt + DataManager._Instance.level[i].Att;
                            break;
                        }
                    }
                    break;
                }
            }
        }
        else
        {
            // There is no re-equip check here, so this path always saves and refreshes.
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = 0;
        }
        #endregion

        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
        // Passes Type so the gather panel redraws the slot that changed.
        UiManager._Instance.GatherPanelManager.GatherPanelctrl.Refresh(Type);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Tools.PlayerHZ();
        Tools.PlayerHurt();
    }
}
