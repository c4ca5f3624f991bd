/*
 * Builds and runs a panel for one pray tier. Refresh picks the first entry in
 * DataManager._Instance.praygods whose NowLv equals the first account's MaxLV. It fills the
 * header, the button label and a requirement tip, lays out one row per required item, and records
 * in AEnough to DEnough which rows turned green. PrayGo then finds the same entry, checks level,
 * Mw, Cn and gold again, and reads those flags; if all pass it spends gold and items, raises MaxLV
 * to the entry's MaxLv, calls Tools.UpdateAccount and rebuilds. Init must run first so
 * PrayPanelmanager is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrayPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Every view reference below goes through PrayPanelview on this manager; if the field is still
    /// null, Refresh, Eliminate and PrayGo's final Refresh throw NullReferenceException.
    /// </summary>
    public PrayPanelManager PrayPanelmanager;

    /// <summary>
    /// AEnough to DEnough are true only when Refresh found the A to D item in prop and
    /// PlayerPackMackNumber accepted its id and count (the green row). PrayGo trusts these flags and
    /// does not re-check the pack, so they stay stale until Refresh runs again.
    /// </summary>
    public bool AEnough = false;
    public bool BEnough = false;
    public bool CEnough = false;
    public bool DEnough = false;

    /// <summary>
    /// Uses GetComponent on this same GameObject, so PrayPanelManager must sit on the object that
    /// holds this controller; otherwise the field is set to null.
    /// </summary>
    public void Init()
    {
        PrayPanelmanager = this.gameObject.GetComponent<PrayPanelManager>();
    }
    /// <summary>
    /// Only hides the panel: rows, texts and flags stay as the last Refresh left them until Refresh
    /// runs again.
    /// </summary>
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the panel from scratch for the current tier. When no praygods entry has NowLv equal
    /// to MaxLV, only Title and Text are filled: Gods, Name and Tips stay empty, no rows exist, all
    /// four flags stay false, and the button label keeps its previous text.
    /// </summary>
    public void Refresh()
    {
        // Must come before the rows are built: it resets all four flags to false and removes the
        // old rows, so a flag can only be true if this pass turned its row green.
        Eliminate();
        // Title and Text are written on every pass; Eliminate nulls Text but never touches Title.
        PrayPanelmanager.PrayPanelview.Title.text = Tools.StrHin(102);
        PrayPanelmanager.PrayPanelview.Text.text = Tools.StrHin(103);
        // The tier is the entry whose NowLv equals the account's MaxLV. Every branch below ends
        // with break, so only the first matching entry is shown, even if later entries share that
        // NowLv.
        for (int i = 0; i < DataManager._Instance.praygods.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].MaxLV == DataManager._Instance.praygods[i].NowLv)
            {
                PrayPanelmanager.PrayPanelview.Gods.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.praygods[i].NpcId);
                PrayPanelmanager.PrayPanelview.Name.text = Tools.StrHin(DataManager._Instance.praygods[i].Rank);
                // The button label is the entry's Gold cost followed by the text for key 101; for
                // example, Gold 500 gives "500" followed by that text.
                PrayPanelmanager.PrayPanelview.PrayBtn.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.praygods[i].Gold.ToString() + Tools.StrHin(101);
                // Shows only the first unmet requirement, checked in this order: LV against NowLv,
                // Mw against Renown, Cn against Talent. Key 104 is used when all three pass. For
                // example, with LV 8 and NowLv 10, key 101 is shown even if Mw is also short.
                // PrayGo applies the same checks and returns without a message at the first
                // failure, so this tip is the only feedback for them.
                if (UiManager._Instance.playerdata.AcctonArchive[0].LV < DataManager._Instance.praygods[i].NowLv)
                {
                    PrayPanelmanager.PrayPanelview.Tips.text = Tools.StrHin(101);
                }
                else if (UiManager._Instance.playerdata.AcctonArchive[0].Mw < DataManager._Instance.praygods[i].Renown)
                {
                    PrayPanelmanager.PrayPanelview.Tips.text = Tools.StrHin(102);
                }
                else if (UiManager._Instance.playerdata.AcctonArchive[0].Cn < DataManager._Instance.praygods[i].Talent)
                {
                    PrayPanelmanager.PrayPanelview.Tips.text = Tools.StrHin(103);
                }
                else
                {
                    PrayPanelmanager.PrayPanelview.Tips.text = Tools.StrHin(104);
                }
                // InNum is the number of required items and sets how many slots are built, always
                // starting from A: 4 builds A to D, 3 builds A to C, 2 builds A and B, and 1
                // builds only A. Slots that are not built keep their flags false.
                if (DataManager._Instance.praygods[i].InNum == 4)
                {
                    // Looks up the slot's item id in DataManager._Instance.prop to get its name
                    // and icon. If no prop entry has that id, no row is created and AEnough stays
                    // false, so PrayGo refuses this tier with hint 524.
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InAP)
                        {
                            // Each row is a Grid instance parented to Content, with a ShowItem
                            // inside it. Eliminate destroys Content's children, which removes the
                            // nested ShowItem along with each Grid.
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            // The label is the item's name text plus the required count; for
                            // example, an InAPN of 3 gives the name followed by " x 3".
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InAPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            // PlayerPackMackNumber sets the row colour and the flag together:
                            // false gives a red row and leaves AEnough false, true gives a green
                            // row and sets it.
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                AEnough = true;
                            }
                            // Stops at the first prop with a matching Id, so duplicate ids in prop
                            // still produce one row, using the first entry's name and icon.
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InBP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InBPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InBP, DataManager._Instance.praygods[i].InBPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                BEnough = true;
                            }
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InCP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InCPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InCP, DataManager._Instance.praygods[i].InCPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                CEnough = true;
                            }
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InDP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InDPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InDP, DataManager._Instance.praygods[i].InDPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                DEnough = true;
                            }
                            break;
                        }
                    }
                    // Leaves the praygods loop after the first matching tier; each InNum branch
                    // ends with its own break for the same reason.
                    break;
                }
                else if (DataManager._Instance.praygods[i].InNum == 3)
                {
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InAP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InAPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                AEnough = true;
                            }
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InBP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InBPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InBP, DataManager._Instance.praygods[i].InBPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                BEnough = true;
                            }
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InCP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InCPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InCP, DataManager._Instance.praygods[i].InCPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                CEnough = true;
                            }
                            break;
                        }
                    }
                    break;
                }
                else if (DataManager._Instance.praygods[i].InNum == 2)
                {
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InAP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InAPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                AEnough = true;
                            }
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InBP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InBPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InBP, DataManager._Instance.praygods[i].InBPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                BEnough = true;
                            }
                            break;
                        }
                    }
                    break;
                }
                else if (DataManager._Instance.praygods[i].InNum == 1)
                {
                    for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                    {
                        if (DataManager._Instance.prop[j].Id == DataManager._Instance.praygods[i].InAP)
                        {
                            GameObject grid = Instantiate(PrayPanelmanager.PrayPanelview.Grid, PrayPanelmanager.PrayPanelview.Content.transform);
                            GameObject showitem = Instantiate(PrayPanelmanager.PrayPanelview.ShowItem, grid.transform);
                            showitem.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX) + " x " + DataManager._Instance.praygods[i].InAPN;
                            showitem.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                            if (Tools.PlayerPackMackNumber(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN) == false)
                            {
                                showitem.GetComponent<Image>().color = Color.red;
                            }
                            else
                            {
                                showitem.GetComponent<Image>().color = Color.green;
                                AEnough = true;
                            }
                            break;
                        }
                    }
                    break;
                }
                else
                {
                    break;
                }
            }
        }

    }
    /// <summary>
    /// Resets the panel to empty: flags to false, Name, Text and Tips to null, the Gods sprite to
    /// null, and every row under Content destroyed. Title and the pray button label are left
    /// unchanged.
    /// </summary>
    public void Eliminate()
    {
        AEnough = false;
        BEnough = false;
        CEnough = false;
        DEnough = false;
        PrayPanelmanager.PrayPanelview.Name.text = null;
        PrayPanelmanager.PrayPanelview.Text.text = null;
        PrayPanelmanager.PrayPanelview.Tips.text = null;
        PrayPanelmanager.PrayPanelview.Gods.sprite = null;
        if (PrayPanelmanager.PrayPanelview.Content.transform.childCount > 0)
        {
            // Iterating by index works because Object.Destroy takes effect at the end of the
            // frame, so childCount and child order stay the same during this loop.
            for (int i = 0; i < PrayPanelmanager.PrayPanelview.Content.transform.childCount; i++)
            {
                Destroy(PrayPanelmanager.PrayPanelview.Content.transform.GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Performs the pray for the current tier. It returns silently on unmet level, Mw or Cn, or on
    /// too little gold. It shows hint 524 when a required item flag is false, and otherwise pays
    /// and raises MaxLV. Every path returns at the first matching entry, so later entries are never
    /// checked.
    /// </summary>
    public void PrayGo()
    {
        for (int i = 0; i < DataManager._Instance.praygods.Count; i++)
        {
            // Uses the same tier test as Refresh, so it acts on the entry the panel shows, as long
            // as MaxLV has not changed since the last Refresh.
            if (UiManager._Instance.playerdata.AcctonArchive[0].MaxLV == DataManager._Instance.praygods[i].NowLv)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].LV < DataManager._Instance.praygods[i].NowLv)
                {
                    return;
                }
                else if (UiManager._Instance.playerdata.AcctonArchive[0].Mw < DataManager._Instance.praygods[i].Renown)
                {
                    return;
                }
                else if (UiManager._Instance.playerdata.AcctonArchive[0].Cn < DataManager._Instance.praygods[i].Talent)
                {
                    return;
                }
                else
                {
                    // Gold is checked before the item flags, so a player short of gold gets no
                    // message even if items are also missing. For example, Gold 400 against a cost
                    // of 500 returns here with nothing changed.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].Gold >= DataManager._Instance.praygods[i].Gold)
                    {
                        if (DataManager._Instance.praygods[i].InNum == 4)
                        {
                            // Needs every flag for the four built slots. A single false flag stops
                            // the method before anything is spent, so gold and items are never
                            // partly taken.
                            if (AEnough == true && BEnough == true && CEnough == true && DEnough == true)
                            {
                                // Gold is taken first, then each item count through
                                // Tools.PlayerCosProp, then MaxLV is raised. All of this happens
                                // before Tools.UpdateAccount is called. For example, Gold 800 with
                                // a cost of 500 leaves 300.
                                UiManager._Instance.playerdata.AcctonArchive[0].Gold -= DataManager._Instance.praygods[i].Gold;
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN);
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InBP, DataManager._Instance.praygods[i].InBPN);
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InCP, DataManager._Instance.praygods[i].InCPN);
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InDP, DataManager._Instance.praygods[i].InDPN);
                                // MaxLV moves to the entry's MaxLv, which changes which entry
                                // matches NowLv on the next Refresh. For example, an entry with
                                // NowLv 10 and MaxLv 20 moves the player to the entry with NowLv
                                // 20, if one exists.
                                UiManager._Instance.playerdata.AcctonArchive[0].MaxLV = DataManager._Instance.praygods[i].MaxLv;
                                Tools.UpdateAccount(DataManager._Instance.Curret);

                                // The guide update runs only in the four-item branch, and after
                                // MaxLV is raised, so the check sees the new value. It uses the
                                // first guide entry whose Id equals the account's GuideId; entries
                                // of other types are left alone.
                                for (int k = 0; k < DataManager._Instance.guide.Count; k++)
                                {
                                    if (DataManager._Instance.guide[k].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId) 
                                    {
                                        if (DataManager._Instance.guide[k].Type == 10)
                                        {
                                            // Reaching Par shows hint 619, resets GuidePar to 0
                                            // and advances GuideId by one; otherwise GuidePar
                                            // stores the current MaxLV. For example, Par 15 with a
                                            // new MaxLV of 20 advances, while Par 30 stores
                                            // GuidePar 20.
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].MaxLV >= DataManager._Instance.guide[k].Par)
                                            {
                                                Tools.HinPanel(Tools.StrHin(619));
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                            }
                                            else
                                            {
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = UiManager._Instance.playerdata.AcctonArchive[0].MaxLV;
                                            }
                                            // DiaryR runs for any type 10 step, whether the step
                                            // advanced or not.
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                        }
                                        break;
                                    }
                                }
                                // Runs after the guide update, so whatever MainPanelctrl.Refresh
                                // reads already includes the new gold, MaxLV and guide values.
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                            }
                            else
                            {
                                // On the missing-item path, hint 524 is shown and the method
                                // returns before Refresh, so the panel keeps its current rows and
                                // flags.
                                Tools.HinPanel(Tools.StrHin(524));
                                return;
                            }
                        }
                        else if (DataManager._Instance.praygods[i].InNum == 3)
                        {
                            // Follows the same payment order as the four-item branch, without slot
                            // D and without the guide update.
                            if (AEnough == true && BEnough == true && CEnough == true)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].Gold -= DataManager._Instance.praygods[i].Gold;
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN);
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InBP, DataManager._Instance.praygods[i].InBPN);
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InCP, DataManager._Instance.praygods[i].InCPN);
                                UiManager._Instance.playerdata.AcctonArchive[0].MaxLV = DataManager._Instance.praygods[i].MaxLv;
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                            }
                            else
                            {
                                Tools.HinPanel(Tools.StrHin(524));
                                return;
                            }
                        }
                        else if (DataManager._Instance.praygods[i].InNum == 2)
                        {
                            if (AEnough == true && BEnough == true)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].Gold -= DataManager._Instance.praygods[i].Gold;
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN);
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InBP, DataManager._Instance.praygods[i].InBPN);
                                UiManager._Instance.playerdata.AcctonArchive[0].MaxLV = DataManager._Instance.praygods[i].MaxLv;
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                            }
                            else
                            {
                                Tools.HinPanel(Tools.StrHin(524));
                                return;
                            }
                        }
                        else if (DataManager._Instance.praygods[i].InNum == 1)
                        {
                            if (AEnough == true)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].Gold -= DataManager._Instance.praygods[i].Gold;
                                Tools.PlayerCosProp(DataManager._Instance.praygods[i].InAP, DataManager._Instance.praygods[i].InAPN);
                                UiManager._Instance.playerdata.AcctonArchive[0].MaxLV = DataManager._Instance.praygods[i].MaxLv;
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                            }
                            else
                            {
                                Tools.HinPanel(Tools.StrHin(524));
                                return;
                            }
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].Gold -= DataManager._Instance.praygods[i].Gold;
                            UiManager._Instance.playerdata.AcctonArchive[0].MaxLV = DataManager._Instance.praygods[i].MaxLv;
                            Tools.UpdateAccount(DataManager._Instance.Curret);
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                        }
                        // Reached only after a successful pray in any branch. Rebuilding resets
                        // the flags and shows the tier chosen by the new MaxLV, so a later PrayGo
                        // never reads flags left from the tier just paid.
                        Refresh();
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }
    }
}
