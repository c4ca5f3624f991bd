/*
 * Shows the details of the selected save slot and the player's companion list, and keeps one
 * companion highlighted with its details shown. Init must run first so that every other method can
 * reach the view through the manager. Refresh clears the panel with Clear, fills the slot fields
 * from DataManager._Instance.Curret, and rebuilds one list row per companion. RefreshF fills the
 * companion detail fields for one id. RefreshItem moves the highlight to whichever row matches
 * FriendID, which is shared state that Back resets to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class AccoutDesPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Id of the companion whose row is highlighted and whose details are shown; Refresh compares
    /// each row's id with it.
    /// </summary>
    public int FriendID = 1;
    public AccoutDesPanelManager AccoutDesPanelmanager;
    public void Init()
    {
        // Every other method goes through this reference, so they throw until Init has run on this
        // GameObject.
        AccoutDesPanelmanager = gameObject.GetComponent<AccoutDesPanelManager>();
    }
    public void Back()
    {
        // Resetting before hiding means the next Refresh highlights companion 1 again, not the one
        // last picked.
        FriendID = 1;
        gameObject.SetActive(false);
    }
    public void Clear()
    {
        // Label texts come from Tools.StrHin by number. The value fields are emptied, so a slot or
        // companion that matches nothing in Refresh shows blanks rather than stale data.
        AccoutDesPanelmanager.AccoutDesPanelview.Title.text = Tools.StrHin(37);
        AccoutDesPanelmanager.AccoutDesPanelview.Acc.text = Tools.StrHin(38);
        AccoutDesPanelmanager.AccoutDesPanelview.Name.text = Tools.StrHin(39);
        AccoutDesPanelmanager.AccoutDesPanelview.Lv.text = Tools.StrHin(40);
        AccoutDesPanelmanager.AccoutDesPanelview.Mw.text = Tools.StrHin(41);
        AccoutDesPanelmanager.AccoutDesPanelview.Cn.text = Tools.StrHin(42);
        AccoutDesPanelmanager.AccoutDesPanelview.Ch.text = Tools.StrHin(43);
        AccoutDesPanelmanager.AccoutDesPanelview.FTips.text = Tools.StrHin(599);
        AccoutDesPanelmanager.AccoutDesPanelview.AccText.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.NameText.GetComponent<Text>().text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.LvText.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.MwText.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.CnText.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.ChText.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fname.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fexp.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fxin.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fguan.text = "";
    }
    public void Refresh()
    {
        Clear();
        // Only the slot whose Id equals Curret.AcctonDataId fills the fields. The stats come from
        // AcctonArchive[0], so that slot needs at least one archive entry.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                AccoutDesPanelmanager.AccoutDesPanelview.AccText.text = DataManager._Instance.Curret.AcctonData[i].Id.ToString();
                AccoutDesPanelmanager.AccoutDesPanelview.NameText.GetComponent<Text>().text = DataManager._Instance.Curret.AcctonData[i].DaName.ToString();
                AccoutDesPanelmanager.AccoutDesPanelview.LvText.text = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV.ToString();
                AccoutDesPanelmanager.AccoutDesPanelview.MwText.text = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Mw.ToString();
                AccoutDesPanelmanager.AccoutDesPanelview.CnText.text = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Cn.ToString();
                AccoutDesPanelmanager.AccoutDesPanelview.ChText.text = Tools.StrHin(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Ch);
                // The mount sprite is replaced only when the mapped id is non-zero, so a zero
                // result leaves whatever sprite the Image already has.
                if (Tools.PlayerAccoutCar(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Car) != 0)
                {
                    AccoutDesPanelmanager.AccoutDesPanelview.Mount.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PlayerAccoutCar(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Car));
                }
                AccoutDesPanelmanager.AccoutDesPanelview.Mount.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(35);
                if (Tools.PlayerAccoutPet(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Pet) != 0)
                {
                    AccoutDesPanelmanager.AccoutDesPanelview.Pet.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PlayerAccoutPet(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Pet));
                }
                AccoutDesPanelmanager.AccoutDesPanelview.Pet.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(34);
                // The face id picks an icon row. All sprites at that row's Picture path are
                // loaded, and the one whose name equals the row's Name becomes the portrait. If
                // several icon rows or sprites match, the last one wins.
                for (int j = 0; j < DataManager._Instance.icon.Count; j++)
                {
                    if (DataManager._Instance.icon[j].Id == DataManager._Instance.Curret.AcctonData[i].Face)
                    {
                        Sprite[] sprites = Resources.LoadAll<Sprite>(DataManager._Instance.icon[j].Picture);
                        foreach (var item3 in sprites)
                        {
                            if (item3.name == DataManager._Instance.icon[j].Name.ToString())
                            {
                                AccoutDesPanelmanager.AccoutDesPanelview.IconBtn.GetComponent<Image>().sprite = item3;
                            }
                        }
                    }
                }
            }
        }
        // Companion data comes from UiManager._Instance.playerdata, not from the slot in Curret.
        // The old rows go and one new item is instantiated under Content per companion.
        for (int i = 0; i < AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.childCount; i++)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
            // during this loop and every old row is visited.
            Destroy(AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            GameObject item = Instantiate(AccoutDesPanelmanager.AccoutDesPanelview.FriendItem, AccoutDesPanelmanager.AccoutDesPanelview.Content.transform);
            // FID is set on every row, even one with no matching table entry, so that RefreshItem
            // can match rows by id later.
            item.GetComponent<FriendItem>().FID = UiManager._Instance.playerdata.Frienddata[i].Id;
            // The first friend table row with the same id fills in the level and face. Both
            // branches below break, so later duplicates are ignored.
            for (int j = 0; j < DataManager._Instance.friend.Count; j++)
            {
                if (UiManager._Instance.playerdata.Frienddata[i].Id == DataManager._Instance.friend[j].Id)
                {
                    item.transform.Find("Lv").GetComponent<Text>().text = UiManager._Instance.playerdata.Frienddata[i].Lv.ToString();
                    item.transform.Find("Face").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.friend[j].NpcIcon);
                    // Level 1 draws the portrait black and any higher level draws it white. For
                    // example, Lv 2 gives white.
                    if (UiManager._Instance.playerdata.Frienddata[i].Lv > 1)
                    {
                        item.transform.Find("Face").GetComponent<Image>().color = Color.white;
                    }
                    else
                    {
                        item.transform.Find("Face").GetComponent<Image>().color = Color.black;
                    }
                    if (UiManager._Instance.playerdata.Frienddata[i].Id == FriendID)
                    {
                        item.transform.Find("Image").GetComponent<Image>().gameObject.SetActive(true);
                        // The detail fields are filled only when the highlighted companion's row
                        // is built, so the companion in FriendID needs both a companion entry and
                        // a friend table row.
                        RefreshF(FriendID);
                        break;
                    }
                    else
                    {
                        item.transform.Find("Image").GetComponent<Image>().gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }

    }
    public void Particulars(int type)
    {
        // Type 3 only shows a hint and returns. Every other type opens the gather panel and passes
        // the type to its Refresh.
        if(type == 3)
        {
             Tools.HinPanel(Tools.StrHin(661));
            return;
        }
        UiManager._Instance.InitGatherPanel();
        UiManager._Instance.GatherPanelManager.GatherPanelctrl.Refresh(type);
    }
    public void Head()
    {
        UiManager._Instance.InitHeadPanel();
    }
    public void NameRename()
    {
        UiManager._Instance.InitRenamePanel();
    }
    public void RefreshF(int fid)
    {

        // Emptied first, so an id with no table match leaves the fields blank instead of showing
        // the previous companion.
        AccoutDesPanelmanager.AccoutDesPanelview.Fname.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fexp.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fxin.text = "";
        AccoutDesPanelmanager.AccoutDesPanelview.Fguan.text = "";

        for (int j = 0; j < DataManager._Instance.friend.Count; j++)
        {
            if (DataManager._Instance.friend[j].Id == fid)
            {
                AccoutDesPanelmanager.AccoutDesPanelview.Fname.text = Tools.StrHin(DataManager._Instance.friend[j].NpcName);
                break;
            }
        }
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            if (UiManager._Instance.playerdata.Frienddata[i].Id == fid)
            {
                for (int j = 0; j < DataManager._Instance.friendship.Count; j++)
                {
                    // The companion's level selects the friendship row, which supplies the level
                    // name and the cap for experience. For example, Exp 30 with MaxExp 100 reads
                    // "30 / 100" after string 560. If no row matches, the experience and level
                    // fields stay empty.
                    if (UiManager._Instance.playerdata.Frienddata[i].Lv == DataManager._Instance.friendship[j].Lv)
                    {
                        AccoutDesPanelmanager.AccoutDesPanelview.Fexp.text = Tools.StrHin(560) + UiManager._Instance.playerdata.Frienddata[i].Exp.ToString() + " / " + DataManager._Instance.friendship[j].MaxExp.ToString();
                        AccoutDesPanelmanager.AccoutDesPanelview.Fguan.text = Tools.StrHin(598) + Tools.StrHin(DataManager._Instance.friendship[j].LvName);
                        AccoutDesPanelmanager.AccoutDesPanelview.Fxin.text = Tools.StrHin(597) + Tools.StrHin(47);
                        return;
                    }
                }
                // Returns after the first companion entry with this id, whether or not a
                // friendship row matched.
                return;
            }
        }
    }
    public void RefreshItem()
    {
        for (int i = 0; i < AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.childCount; i++)
        {
            // Each child of Content must carry a FriendItem component. Exactly the rows whose FID
            // equals FriendID get their "Image" child switched on.
            if (AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).GetComponent<FriendItem>().FID == FriendID)
            {
                AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).Find("Image").gameObject.SetActive(true);
            }
            else
            {
                AccoutDesPanelmanager.AccoutDesPanelview.Content.transform.GetChild(i).Find("Image").gameObject.SetActive(false);

            }
        }
    }
}
