/*
 * Runs the rebuild panel for a world NPC. Refresh finds the NPC's name and the rebuild rows whose
 * NpcIdA matches. It draws one row per required prop and records in enoughA to enoughD whether the
 * bag holds enough of each. Repair reads those flags and checks the completed entry ReBID, then
 * spends the props and calls Remake. Remake moves that entry to NpcIdB, adds Mw, unlocks the
 * reward for reb.Type and may advance the guide. Shared state lives in reb, ReBID and the four
 * flags, which BackBtn clears. Init must run first.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

public class ReBuildPanelCtrl : MonoBehaviour
{

    /// <summary>
    /// Panel manager whose ReBuildPanelview holds every widget written here; Init fills it from
    /// this GameObject, and Refresh, Omit and the prop rows all dereference it.
    /// </summary>
    public ReBuildPanelManager ReBuildPanelmanager;
    /// <summary>
    /// Rebuild row picked by the last Refresh; Repair and Remake do nothing while it is null, and
    /// BackBtn sets it back to null.
    /// </summary>
    private ReBuild reb;
    /// <summary>
    /// Per-slot flags for props A to D. Refresh sets a flag to 1 when its slot is drawn and
    /// Tools.PlayerPackMackNumber accepts the bag count, and to 0 when the slot is drawn but short.
    /// Repair tests the first InNum of them before spending anything.
    /// </summary>
    private int enoughA = 0;
    private int enoughB = 0;
    private int enoughC = 0;
    private int enoughD = 0;
    /// <summary>
    /// Id of the playerdata.completed entry this rebuild acts on; Remake returns at once while it
    /// is 0.
    /// </summary>
    public int ReBID;

    public void Init()
    {
        ReBuildPanelmanager = gameObject.GetComponent<ReBuildPanelManager>();
    }

    /// <summary>
    /// Hides the panel and wipes reb, ReBID and the four flags, so the next Refresh starts from
    /// zero, then calls FindEB on the player's PlayerMoveAi.
    /// </summary>
    public void BackBtn()
    {
        reb = null;
        ReBID = 0;
        enoughA = 0;
        enoughB = 0;
        enoughC = 0;
        enoughD = 0;
        gameObject.SetActive(false);
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
    }

    /// <summary>
    /// Fills the panel for world NPC id and stores rebuildid as ReBID. The id is matched twice:
    /// against worldnpc Id for the title name, then against each rebuild row's NpcIdA for the
    /// props.
    /// </summary>
    public void Refresh(int id, int rebuildid)
    {
        // Clears the tip and the old rows first, so rows from an earlier NPC do not pile up in
        // Container.
        Omit();
        ReBID = rebuildid;
        // The name lookup stops at the first worldnpc with a matching Id; if none matches,
        // BuildName keeps its old text.
        for (int i = 0; i < DataManager._Instance.worldnpc.Count; i++)
        {
            if (DataManager._Instance.worldnpc[i].Id == id)
            {
                ReBuildPanelmanager.ReBuildPanelview.BuildName.GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.worldnpc[i].NameTX);
                break;
            }
        }
        // This loop does not stop at a match: every rebuild row with NpcIdA equal to id adds its
        // prop rows, and reb ends up holding the last such row.
        for (int i = 0; i < DataManager._Instance.rebuild.Count; i++)
        {
            if (DataManager._Instance.rebuild[i].NpcIdA == id)
            {
                reb = DataManager._Instance.rebuild[i];
                // Title and button label both use string 74 when Type is above 0, and string 73
                // when it is 0 or below.
                if(DataManager._Instance.rebuild[i].Type > 0)
                {
                    ReBuildPanelmanager.ReBuildPanelview.Title.text = Tools.StrHin(74);
                    ReBuildPanelmanager.ReBuildPanelview.ReBuild.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(74);
                }
                else
                {
                    ReBuildPanelmanager.ReBuildPanelview.Title.text = Tools.StrHin(73);
                    ReBuildPanelmanager.ReBuildPanelview.ReBuild.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(73);
                }
                // An InAP of 0 draws no row and leaves enoughA as it was. Otherwise the row shows
                // the prop icon and the prop name followed by × and the count, so a count of 3
                // reads as the name then × 3.
                if (DataManager._Instance.rebuild[i].InAP != 0)
                {
                    GameObject item = Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item, ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    item.transform.Find("Image").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InAP));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InAP)) + " × " + DataManager._Instance.rebuild[i].InAPN.ToString();
                    // A drawn slot gets black text and enoughA = 1 when the bag holds enough, and
                    // red text and enoughA = 0 when it does not.
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InAP, DataManager._Instance.rebuild[i].InAPN))
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.black; enoughA = 1;
                    }
                    else
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.red; enoughA = 0;
                    }
                }
                // Slot B follows the same rules as slot A and writes enoughB.
                if (DataManager._Instance.rebuild[i].InBP != 0)
                {
                    GameObject item = Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item, ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    item.transform.Find("Image").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InBP));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InBP)) + " × " + DataManager._Instance.rebuild[i].InBPN.ToString();
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InBP, DataManager._Instance.rebuild[i].InBPN))
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.black; enoughB = 1;
                    }
                    else
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.red; enoughB = 0;
                    }
                }
                // Slot C follows the same rules and writes enoughC.
                if (DataManager._Instance.rebuild[i].InCP != 0)
                {
                    GameObject item = Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item, ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    item.transform.Find("Image").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InCP));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InCP)) + " × " + DataManager._Instance.rebuild[i].InCPN.ToString();
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InCP, DataManager._Instance.rebuild[i].InCPN))
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.black; enoughC = 1;
                    }
                    else
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.red; enoughC = 0;
                    }
                }
                // Slot D follows the same rules and writes enoughD; unlike the others, its row is
                // also moved to local position (274, 0) inside Container.
                if (DataManager._Instance.rebuild[i].InDP != 0)
                {
                    GameObject item = Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item, ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    item.transform.Find("Image").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InDP));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InDP)) + " × " + DataManager._Instance.rebuild[i].InDPN.ToString();
                    item.transform.localPosition = new Vector3(274, 0);
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InDP, DataManager._Instance.rebuild[i].InDPN))
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.black; enoughD = 1;
                    }
                    else
                    {
                        item.transform.Find("Name").GetComponent<Text>().color = Color.red; enoughD = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the tip and destroys every row in Container. Destroy takes effect at frame end, so
    /// childCount stays fixed during the loop and no child is skipped.
    /// </summary>
    public void Omit()
    {
        ReBuildPanelmanager.ReBuildPanelview.Tips.GetComponent<Text>().text = "";
        for (var i = 0; i < ReBuildPanelmanager.ReBuildPanelview.Container.transform.childCount; i++)
        {
            Destroy(ReBuildPanelmanager.ReBuildPanelview.Container.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Nothing happens if reb is null or InNum is outside 1 to 4. The completed entry with Id ReBID
    /// is checked first. State 2 shows prompt 637 and closes the panel without spending. Any other
    /// State, or no entry, lets the payment go on.
    /// </summary>
    public void Repair()
    {
        if(reb != null)
        {
            for (var i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == ReBID)
                {
                    if (UiManager._Instance.playerdata.completed[i].State != 2)
                    {
                        break;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(637));
                        BackBtn();
                        return;
                    }
                }
            }

            // InNum is how many slots, counted from A, must be satisfied. Example: InNum 3 with
            // enoughA 1, enoughB 1 and enoughC 0 shows prompt 524 and spends nothing. With all
            // three at 1, the three props are removed and slot D is ignored.
            if (reb.InNum == 4)
            {
                if (enoughA == 1 && enoughB == 1 && enoughC == 1 && enoughD == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    Tools.PlayerCosProp(reb.InDP, reb.InDPN);
                    // BackBtn has to come after Remake, because it clears reb and ReBID and Remake
                    // returns early without them.
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                    return;
                }
                Tools.HinPanel(Tools.StrHin(524));
                return;
            }
            else if (reb.InNum == 3)
            {
                // Three-slot case: A, B and C must all be 1, and only those three are spent.
                if (enoughA == 1 && enoughB == 1 && enoughC == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                    return;
                }
                Tools.HinPanel(Tools.StrHin(524));
                return;
            }
            else if (reb.InNum == 2)
            {
                // Two-slot case: only A and B are checked and spent.
                if (enoughA == 1 && enoughB == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                    return;
                }
                Tools.HinPanel(Tools.StrHin(524));
                return;
            }
            else if (reb.InNum == 1)
            {
                // One-slot case: only A is checked and spent.
                if (enoughA == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Remake();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
                    BackBtn();
                    return;
                }
                Tools.HinPanel(Tools.StrHin(524));
                return;
            }
        }
    }

    /// <summary>
    /// Opens the diary through MainPanelctrl. Remake schedules this method by name with Invoke, so
    /// renaming it would silently stop that call.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }

    /// <summary>
    /// Applies the rebuild result only when reb is set, ReBID is nonzero and playerdata.completed
    /// has an entry with Id ReBID; otherwise the save is untouched.
    /// </summary>
    public void Remake()
    {
        if(reb != null)
        {
            if (ReBID == 0)
            {
                return;
            }
            for (var i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == ReBID)
                {
                    // The entry now points at NpcIdB, and reb.Mw is added to the first archive's
                    // Mw, so Mw 40 plus reb.Mw 15 gives 55. Both happen for any Type, even one
                    // with no reward branch below.
                    UiManager._Instance.playerdata.completed[i].Npcid = reb.NpcIdB;
                    UiManager._Instance.playerdata.AcctonArchive[0].Mw = UiManager._Instance.playerdata.AcctonArchive[0].Mw + reb.Mw;
                    // Type 1 to 5 picks the owned list (weapon, suit, back, car, pet) that holds
                    // the reward. The entry whose Id equals reb.Thing gets State 2 and a prompt of
                    // string 641 plus its name. An entry already at State 2, or no entry with that
                    // Id, leaves the list unchanged and shows no prompt.
                    if (reb.Type == 1)
                    {
                        for (var j = 0; j < UiManager._Instance.playerdata.AcctonWeapon.Count; j++)
                        {
                            if(UiManager._Instance.playerdata.AcctonWeapon[j].Id == reb.Thing)
                            {
                                if(UiManager._Instance.playerdata.AcctonWeapon[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonWeapon[j].State = 2;
                                    // The name comes from the weapon table row with the same Id;
                                    // if no row matches, State is still set but no prompt appears.
                                    for (var k = 0; k < DataManager._Instance.weapon.Count; k++)
                                    {
                                        if (DataManager._Instance.weapon[k].Id == UiManager._Instance.playerdata.AcctonWeapon[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.weapon[k].NameTX));
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }else if(reb.Type == 2)
                    {
                        // Suit reward, same pattern as weapons, named from the suit table.
                        for (var j = 0; j < UiManager._Instance.playerdata.AcctonSuit.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonSuit[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonSuit[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonSuit[j].State = 2;
                                    for (var k = 0; k < DataManager._Instance.suit.Count; k++)
                                    {
                                        if (DataManager._Instance.suit[k].Id == UiManager._Instance.playerdata.AcctonSuit[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.suit[k].NameTX));
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }else if(reb.Type == 3)
                    {
                        // Back reward, same pattern, named from the back table.
                        for (var j = 0; j < UiManager._Instance.playerdata.AcctonBack.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBack[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonBack[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonBack[j].State = 2;
                                    for (var k = 0; k < DataManager._Instance.back.Count; k++)
                                    {
                                        if (DataManager._Instance.back[k].Id == UiManager._Instance.playerdata.AcctonBack[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.back[k].NameTX));
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }else if(reb.Type == 4)
                    {
                        // Car reward, same pattern, named from the car table.
                        for (var j = 0; j < UiManager._Instance.playerdata.AcctonCar.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonCar[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonCar[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonCar[j].State = 2;
                                    for (var k = 0; k < DataManager._Instance.car.Count; k++)
                                    {
                                        if (DataManager._Instance.car[k].Id == UiManager._Instance.playerdata.AcctonCar[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.car[k].NameTX));
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }else if(reb.Type == 5)
                    {
                        // Pet reward, same pattern, named from the pet table.
                        for (var j = 0; j < UiManager._Instance.playerdata.AcctonPet.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonPet[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonPet[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonPet[j].State = 2;
                                    for (var k = 0; k < DataManager._Instance.pet.Count; k++)
                                    {
                                        if (DataManager._Instance.pet[k].Id == UiManager._Instance.playerdata.AcctonPet[j].Id)
                                        {
                                            // Petgrid only grows toward the pet's PetExtent:
                                            // Petgrid 3 with PetExtent 5 becomes 5, while Petgrid
                                            // 6 stays 6.
                                            if(UiManager._Instance.playerdata.AcctonArchive[0].Petgrid < DataManager._Instance.pet[k].PetExtent)
                                            {
                                                UiManager._Instance.playerdata.AcctonArchive[0].Petgrid = DataManager._Instance.pet[k].PetExtent;
                                            }
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.pet[k].NameTX));
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Saves after the reward, then destroys the object held in PlayerMoveAi.go and
                    // clears that reference before calling Tools.RestoreTwoModel with ReBID and
                    // NpcIdB.
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    Destroy(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go);
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                    Tools.RestoreTwoModel(ReBID, reb.NpcIdB);
                    // Finds the guide row for the archive's GuideId. It advances only when that
                    // row has Type 8, ObjId equal to this entry's Id and Par equal to its Npcid,
                    // which by now is NpcIdB. Example: GuideId 12 becomes 13, GuidePar becomes 0
                    // and GuideR runs one second later.
                    for (var k = 0; k < DataManager._Instance.guide.Count; k++)
                    {
                        if (DataManager._Instance.guide[k].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                        {
                            if (DataManager._Instance.guide[k].Type == 8 && UiManager._Instance.playerdata.completed[i].Id == DataManager._Instance.guide[k].ObjId && UiManager._Instance.playerdata.completed[i].Npcid == DataManager._Instance.guide[k].Par)
                            {
                                Tools.HinPanel(Tools.StrHin(619));
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                Invoke("GuideR", 1);
                            }
                            // Returns after the first guide row whose Id matches, whether or not
                            // the guide advanced.
                            return;
                        }
                    }
                    // Leaves after the first completed entry with Id ReBID, so any later entry
                    // with the same Id is not touched.
                    return;
                }
            }
        }
    }
}
