/*
 * Drives the panel shown when a shop NPC asks for a dish. Refresh(index) shows the requested prop,
 * count, price and icon and remembers the menu id, which Serving later looks up again. A
 * successful serve consumes props, pays gold, advances guide progress, saves the account and hands
 * the meal time to the targeted NPC through Refuse. GoRefuse turns the NPC away, costs one Mw and
 * can advance a different guide step. All of these act on the GameObject in the player's
 * PlayerMoveAi.go, and all progress lives in AcctonArchive[0] of the current player data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class NpcRequirePanelCtrl : MonoBehaviour
{
    public NpcRequirePanelManager NpcRequirePanelmanager;
    /// <summary>
    /// Menu id set by Refresh and read by Serving. It stays 0 until Refresh runs.
    /// </summary>
    int index;
    /// <summary>
    /// Meal duration copied from the served menu entry just before Refuse passes it to the NPC.
    /// </summary>
    int DineTime;
    public void Init()
    {
        NpcRequirePanelmanager = this.gameObject.GetComponent<NpcRequirePanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void GoRefuse()
    {
       

        // Mw drops by one but never below zero. At 0 it is left unchanged.
        if(UiManager._Instance.playerdata.AcctonArchive[0].Mw >= 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Mw -= 1;
        }
      

        // With no targeted NPC, the panel just closes, and the Mw change above still stands.
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go == null)
        {
            Back();
            return;
        }

        // Only the guide entry whose Id equals the current GuideId is examined. The break stops
        // the loop after that entry, whether or not it applied.
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                // Type 11 with ObjId -1 counts refusals here. Serving handles the other ObjId
                // values of Type 11.
                if (DataManager._Instance.guide[i].Type == 11 && DataManager._Instance.guide[i].ObjId == -1)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                    // Example: with Par 3, the third refusal brings progress to 3, which shows
                    // StrHin(619), resets progress to 0 and moves to the next guide id.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                    {
                        Tools.HinPanel(Tools.StrHin(619));
                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                        // GuideR is invoked by name after 3 seconds to refresh the diary again, so
                        // renaming that method breaks this call.
                        Invoke("GuideR", 3f);
                    }
                }
                break;
            }
        }
        // The account is saved before the NPC is told to act, so the Mw and guide changes persist.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // The NPC gets time 0 and flag 0 here, while Refuse passes DineTime and flag 1.
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().DoThing(0, 0);
        Back();
    }
    public void Refuse()
    {
        // Serving calls this after a dish is served, passing the stored DineTime with flag 1 to
        // the targeted NPC before closing.
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().DoThing(DineTime, 1);
        Back();
    }
    public void Serving()
    {
        // The menu entry is found by the id that Refresh stored. If none matches, the method does
        // nothing.
        for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
        {
            if(DataManager._Instance.innmenu[i].Id == index)
            {
                // When Tools.PlayerPackMackNumber returns true for the prop id and count, the
                // props are taken and the dish's gold is paid. Otherwise StrHin(511) is shown and
                // the panel stays open.
                if (Tools.PlayerPackMackNumber(DataManager._Instance.innmenu[i].PropId, DataManager._Instance.innmenu[i].PropNum))
                {
                    
                    // isGoods is cleared on the NPC before the props are removed.
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().isGoods = false;
                    Tools.PlayerCosProp(DataManager._Instance.innmenu[i].PropId,DataManager._Instance.innmenu[i].PropNum);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold += DataManager._Instance.innmenu[i].Gold;
                    // As in GoRefuse, only the guide entry matching GuideId is checked. The break
                    // after it means that the GuideId advance below cannot trigger a second entry
                    // in this call.
                    for (int j = 0; j < DataManager._Instance.guide.Count; j++)
                    {
                        if (DataManager._Instance.guide[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                        {
                            // Type 11 counts serves. ObjId 0 counts any dish, while any ObjId
                            // other than 0 and -1 counts only the dish whose menu Id equals it. -1
                            // is left to GoRefuse.
                            if (DataManager._Instance.guide[j].Type == 11)
                            {
                                if (DataManager._Instance.guide[j].ObjId == 0)
                                {
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[j].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                        Invoke("GuideR", 1f);
                                    }
                                }
                                else
                                {
                                    if(DataManager._Instance.guide[j].ObjId != -1)
                                    {
                                        if(DataManager._Instance.guide[j].ObjId == DataManager._Instance.innmenu[i].Id)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[j].Par)
                                            {
                                                Tools.HinPanel(Tools.StrHin(619));
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                                Invoke("GuideR", 1f);
                                            }
                                        }
                                    }
                                }
                            }
                            // Type 12 adds the dish's gold instead of 1. Example: with Par 100 and
                            // a 30-gold dish, progress goes 30, 60, 90, then 120 on the fourth
                            // serve. That passes Par, so progress resets to 0 and GuideId
                            // advances, and the 20 over Par is dropped.
                            if(DataManager._Instance.guide[j].Type == 12)
                            {
                                if (DataManager._Instance.guide[j].ObjId == 0)
                                {
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += DataManager._Instance.innmenu[i].Gold;
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[j].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                        Invoke("GuideR", 1f);
                                    }
                                }
                                else
                                {
                                    if (DataManager._Instance.guide[j].ObjId != -1)
                                    {
                                        if (DataManager._Instance.guide[j].ObjId == DataManager._Instance.innmenu[i].Id)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += DataManager._Instance.innmenu[i].Gold;
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[j].Par)
                                            {
                                                Tools.HinPanel(Tools.StrHin(619));
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                                Invoke("GuideR", 1f);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                    // Saving and refreshing the main panel come after all gold and guide changes,
                    // so both reflect this serve.
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();

                    DineTime = DataManager._Instance.innmenu[i].Time;

                    // Sets the Repast animator bool on the targeted NPC before Refuse hands over
                    // the meal time.
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<Animator>().SetBool("Repast", true);
                    Debug.Log(DineTime);

                    // Refuse also closes the panel, so a successful serve ends here.
                    Refuse();
                    return;
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(511));
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Target of the delayed Invoke calls. It reruns DiaryR after the hint for a finished guide
    /// step has been shown.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();


    }





    /// <summary>
    /// Stores index for Serving, clears the two texts, then fills them from the first menu entry
    /// with that Id. The Number text reads the prop name, " × ", then the count, and the price is
    /// the gold followed by StrHin(106). With no matching entry, the texts stay empty and the icon
    /// keeps its previous sprite.
    /// </summary>
    public void Refresh(int index)
    {
        this.index = index;
        Eliminate();
        for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
        {
            if(DataManager._Instance.innmenu[i].Id == index)
            {
                NpcRequirePanelmanager.NpcRequirePanelview.Number.text = Tools.StrHin(Tools.PropName(DataManager._Instance.innmenu[i].PropId)) + " × " + DataManager._Instance.innmenu[i].PropNum.ToString();
                NpcRequirePanelmanager.NpcRequirePanelview.PriceText.text = DataManager._Instance.innmenu[i].Gold.ToString() + " " + Tools.StrHin(106);
                NpcRequirePanelmanager.NpcRequirePanelview.Icon.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.innmenu[i].PropId));
                return;
            }
        }
    }
    /// <summary>
    /// Clears only the two texts. The icon sprite is left as it was.
    /// </summary>
    public void Eliminate()
    {
        NpcRequirePanelmanager.NpcRequirePanelview.Number.text = "";
        NpcRequirePanelmanager.NpcRequirePanelview.PriceText.text = "";
    }




    
}
