/*
 * Handles a click on one science book entry. It records BookId as the selected build or prop
 * entry, tries to unlock that entry, and then asks the science panel controller to refresh and
 * redraw. Unlocking proceeds only when sta is 1. It marks the player's entry, adds Cn to the
 * archive's Cn, calls Tools.UpdateAccount, and restyles the Icon and Image children. It also
 * advances a type 4 guide step whose ObjId is this book, moving on to the next guide once that
 * step's counter reaches Par. The button is bound in Start, so clicks are handled only after Start
 * has run.
 */
using UnityEngine;
using UnityEngine.UI;
//类解释
/// <summary>
/// Item类
/// </summary>
public class SciencePanelItem : MonoBehaviour
{
    //要监听的按钮的控件
    public Button Btn;
    //要赋值的值
    public int BookId;
    /// <summary>
    /// Unlock state read by Open: only the value 1 lets it proceed, and a successful unlock sets it
    /// to 2.
    /// </summary>
    public int sta;
    /// <summary>
    /// Amount added to the archive's Cn on unlock; zero or negative values add nothing.
    /// </summary>
    public int Cn;
    void Start()
    {
        //初始化这个按钮
        Btn = this.gameObject.GetComponent<Button>();
        //绑定按钮
        Btn.onClick.AddListener(OnChick);
    }
    //这个类的方法
    public void OnChick()
    {
        // Science 0 selects the build tree; any other value selects the prop tree. BookId is stored
        // as the selection and Open runs before the refresh calls, so they see any unlock Open
        // just made.
        if (UiManager._Instance.SciencePanelManager.SciencePanelctrl.Science == 0)
        {
            //如果是建造科技不是道具科技数据就在建造赋值
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.isBuild = BookId;

            Open();

            UiManager._Instance.SciencePanelManager.SciencePanelctrl.RefreshBuild();
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.ReBuildShow();

        }
        else
        {
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.isProp = BookId;
            Open();
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.RefreshProp();
            UiManager._Instance.SciencePanelManager.SciencePanelctrl.RePropShow();

        }

    }

    /// <summary>
    /// Called through Invoke one second after a guide step completes, refreshing the main panel's
    /// diary again once GuideId has moved on.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }

    /// <summary>
    /// Unlocks the book entry whose Id equals BookId: marks the player's copy state 2, pays Cn, saves,
    /// shows the icon as unlocked and sets sta to 2 so later clicks do nothing. Type 1 entries need
    /// a player level of at least TalentA; type 2 entries do not.
    /// </summary>
    public void Open()
    {

        // Any sta other than 1, including the 2 set after an unlock, makes Open return without
        // changing anything.
        if (sta == 1)
        {
            // Linear search for the config entry with this Id; if there is none, nothing happens.
            for (int i = 0; i < DataManager._Instance.book.Count; i++)
            {
                if (DataManager._Instance.book[i].Id == this.BookId)
                {
                    if (DataManager._Instance.book[i].Type == 1)
                    {
                        // Level gate read from archive index 0: with TalentA 5, a player at LV 4
                        // returns here, while LV 5 goes on.
                        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < DataManager._Instance.book[i].TalentA) return;



                        // Only the player's entry with the same Id is changed. If there is no such
                        // entry, the method returns with no unlock and no Cn added.
                        for (int y = 0; y < UiManager._Instance.playerdata.AcctonBook.Count; y++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBook[y].Id == this.BookId)
                            {
                                UiManager._Instance.playerdata.AcctonBook[y].state = 2;

                                if (this.Cn > 0)
                                {
                                    UiManager._Instance.playerdata.AcctonArchive[0].Cn = UiManager._Instance.playerdata.AcctonArchive[0].Cn + this.Cn;
                                }
                                // Called before the guide check, so the unlock is passed on even
                                // when no guide step matches.
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                // Restyles the item as unlocked: a plain white icon with its
                                // material removed, and a transparent overlay Image with its text
                                // cleared.
                                this.transform.Find("Icon").GetComponent<Image>().color = Color.white;
                                this.transform.Find("Icon").GetComponent<Image>().material = null;
                                this.transform.Find("Image").GetComponent<Image>().color = Color.clear;
                                this.transform.Find("Image/Text").GetComponent<Text>().text = null;
                                this.sta = 2;

                                // Looks for the player's current guide; only the first match is
                                // examined, and every path after it returns.
                                for (int z = 0; z < DataManager._Instance.guide.Count; z++)
                                {
                                    if (DataManager._Instance.guide[z].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                    {

                                        // The book Id already equals BookId here, so progress is
                                        // counted only when a type 4 guide step names this book as
                                        // ObjId.
                                        if (DataManager._Instance.guide[z].Type == 4 && UiManager._Instance.playerdata.AcctonBook[y].Id == DataManager._Instance.guide[z].ObjId)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = UiManager._Instance.playerdata.AcctonArchive[0].GuidePar + 1;
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                            // With Par 1, the first matching unlock raises
                                            // GuidePar to 1. It then shows the text StrHin gives
                                            // for 619, resets GuidePar to 0, moves to the next
                                            // GuideId and calls UpdateAccount again.
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[z].Par)
                                            {
                                                Tools.HinPanel(Tools.StrHin(619));

                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                                // Invoke looks GuideR up by its name string, so
                                                // renaming that method stops this delayed diary
                                                // refresh.
                                                Invoke("GuideR", 1.0f);
                                                return;
                                            }


                                        }
                                        return;
                                    }
                                }
                                return;
                            }
                        }
                        return;
                    }

                    // Type 2 runs the same steps as type 1 without the level gate; an entry of any
                    // other type leads to no unlock.
                    if (DataManager._Instance.book[i].Type == 2)
                    {
                        for (int y = 0; y < UiManager._Instance.playerdata.AcctonBook.Count; y++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBook[y].Id == this.BookId)
                            {
                                // This branch repeats the type 1 unlock steps, so a change made to
                                // either copy has to be made to both.
                                UiManager._Instance.playerdata.AcctonBook[y].state = 2;

                                if (this.Cn > 0)
                                {
                                    UiManager._Instance.playerdata.AcctonArchive[0].Cn = UiManager._Instance.playerdata.AcctonArchive[0].Cn + this.Cn;
                                }
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                this.transform.Find("Icon").GetComponent<Image>().color = Color.white;
                                this.transform.Find("Icon").GetComponent<Image>().material = null;
                                this.transform.Find("Image").GetComponent<Image>().color = Color.clear;
                                this.transform.Find("Image/Text").GetComponent<Text>().text = null;
                                this.sta = 2;
                                for (int z = 0; z < DataManager._Instance.guide.Count; z++)
                                {
                                    if (DataManager._Instance.guide[z].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                                    {

                                        if (DataManager._Instance.guide[z].Type == 4 && UiManager._Instance.playerdata.AcctonBook[y].Id == DataManager._Instance.guide[z].ObjId)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = UiManager._Instance.playerdata.AcctonArchive[0].GuidePar + 1;
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[z].Par)
                                            {
                                                Tools.HinPanel(Tools.StrHin(619));

                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                                Invoke("GuideR", 1.0f);
                                                return;
                                            }


                                        }
                                        return;
                                    }
                                }
                                return;
                            }
                        }
                        return;

                    }
                }

            }

        }
    }

}
