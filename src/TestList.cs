/*
 * Builds and styles a recycled list of science books. Init loads the gray material first, then
 * getData rebuilds preList from the book table and showData displays it. updatePre styles one item
 * from preList[num] against the player's AcctonBook record and level. getData reads the panel's
 * BookType when it is called, so a new BookType takes effect only after getData runs again.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fills preList with the book entries whose Type matches the science panel's current BookType, then
/// styles each recycled item by the player's progress on that entry.
/// </summary>
public class TestList : LoopList
{
    /// <summary>
    /// Applied to the icons of books that are not yet built; it is null until Init runs.
    /// </summary>
    public Material MatGray;
    //初始加载
    public void Init()
    {
        MatGray = Resources.Load("ImageGray") as Material;
        // getData must run before showData, which displays preList.
        getData();
        showData();
    }
    //数据初始化
    public override void getData()
    {
        // Clearing first keeps repeated calls from stacking duplicates.
        preList.Clear();
        for (int i = 0; i < DataManager._Instance.book.Count; i++)
        {
            if (DataManager._Instance.book[i].Type == UiManager._Instance.SciencePanelManager.SciencePanelctrl.BookType)
            {
                // Makes a fresh Book for each match, and the list keeps the book table's order.
                Book book = new Book
                {
                    Id = DataManager._Instance.book[i].Id,
                    Type = DataManager._Instance.book[i].Type,
                    IconId = DataManager._Instance.book[i].IconId,
                    NameTX = DataManager._Instance.book[i].NameTX,
                    State = DataManager._Instance.book[i].State,
                    Cn = DataManager._Instance.book[i].Cn,
                    BuiNum = DataManager._Instance.book[i].BuiNum,
                    BuiMJ = DataManager._Instance.book[i].BuiMJ,
                    PropAId = DataManager._Instance.book[i].PropAId,
                    PropAQTY = DataManager._Instance.book[i].PropAQTY,
                    PropBId = DataManager._Instance.book[i].PropBId,
                    PropBQTY = DataManager._Instance.book[i].PropBQTY,
                    PropCId = DataManager._Instance.book[i].PropCId,
                    PropCQTY = DataManager._Instance.book[i].PropCQTY,
                    PropDId = DataManager._Instance.book[i].PropDId,
                    PropDQTY = DataManager._Instance.book[i].PropDQTY,
                    PropEId = DataManager._Instance.book[i].PropEId,
                    PropEQTY = DataManager._Instance.book[i].PropEQTY,
                    PropFId = DataManager._Instance.book[i].PropFId,
                    PropFQTY = DataManager._Instance.book[i].PropFQTY,
                    BuildIcon = DataManager._Instance.book[i].BuildIcon,
                    PropTime = DataManager._Instance.book[i].PropTime,
                    PropEp=DataManager._Instance.book[i].PropEp,
                    TalentA = DataManager._Instance.book[i].TalentA,
                    TalentB = DataManager._Instance.book[i].TalentB,
                    FriendC = DataManager._Instance.book[i].FriendC,
                    FriendD = DataManager._Instance.book[i].FriendD
                };
                preList.Add(book);
            }
        }
    }
    //更新item
    protected override void updatePre(Transform pre, int num)
    {
        // num indexes preList, so preList must be filled before any item is styled.
        Book bo = preList[num];
        // BookId is set even when no AcctonBook record matches.
        pre.GetComponent<SciencePanelItem>().BookId = bo.Id;
        // If bo.Id has no entry in AcctonBook, nothing below runs and the reused item keeps
        // whatever it showed last. Otherwise each branch sets the icon's material and the
        // background's colour, since a reused item may come from the other branch.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonBook.Count; i++)
        {
            // The loop does not stop at a match, so with duplicate Ids in AcctonBook the last
            // record decides.
            if (bo.Id == UiManager._Instance.playerdata.AcctonBook[i].Id)
            {
                //已建造
                if (UiManager._Instance.playerdata.AcctonBook[i].state == 2)
                {
                    pre.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(bo.IconId);
                    pre.transform.Find("Icon").GetComponent<Image>().color = Color.white;
                    pre.transform.Find("Icon").GetComponent<Image>().material = null;
                    pre.transform.Find("Image").GetComponent<Image>().color = Color.clear;
                    pre.transform.Find("Image/Text").GetComponent<Text>().text = null;
                    pre.GetComponent<SciencePanelItem>().sta = 2;
                }
              
                else
                {
                    pre.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(bo.IconId);
                    // Any other state: gray icon and white background, then the text depends on
                    // the player's level.
                    pre.transform.Find("Icon").GetComponent<Image>().material = MatGray;
                    pre.transform.Find("Image").GetComponent<Image>().color = Color.white;
                    // Below the talent level the text shows the level needed: TalentA 10 and LV 7
                    // give "10" followed by StrHin(559), and sta is 0.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].LV < bo.TalentA)
                    {
                        pre.transform.Find("Image/Text").GetComponent<Text>().text = bo.TalentA.ToString() + Tools.StrHin(559);
                        pre.GetComponent<SciencePanelItem>().sta = 0;
                    }
                    else//天赋等了达到，背景显示星星
                    {
                        // Level reached: the text is StrHin(566), sta is 1, and the item gets the
                        // book's Cn.
                        pre.transform.Find("Image/Text").GetComponent<Text>().text = Tools.StrHin(566);
                        pre.GetComponent<SciencePanelItem>().Cn = bo.Cn;
                        pre.GetComponent<SciencePanelItem>().sta = 1;
                    }
                }
                // IconB marks only the book whose Id equals SciencePanelctrl.isBuild. Both cases
                // set it, since items are reused.
                if (bo.Id == UiManager._Instance.SciencePanelManager.SciencePanelctrl.isBuild)
                {
                    (pre.transform.Find("IconB")).GetComponent<Image>().gameObject.SetActive(true);
                }
                else
                {
                    (pre.transform.Find("IconB")).GetComponent<Image>().gameObject.SetActive(false);
                }
            }
        }
    }

}
