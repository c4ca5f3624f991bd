/*
 * Fills the favorability panel for one character from the friend tables and the player's saved
 * friend data. It shows the name and icon, the current question, the level, an experience bar and
 * one answer option per reply row. Refresh first clears earlier content through Omit. It then
 * walks from the friend row to the saved entry, on to the friendship row for that level, and from
 * there to the question and its replies. Each answer option receives its reward and level data on
 * its FavoranilityItem component. Init must run first, since both methods reach the view through
 * FavorabilityPanelmanager.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.UI;
public class FavorabilityPanelCtrl : MonoBehaviour
{
    public FavorabilityPanelManager FavorabilityPanelmanager;
    public void Init()
    {
        FavorabilityPanelmanager = this.gameObject.GetComponent<FavorabilityPanelManager>(); 
    }
    public void Back()// 关了就关了
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// npcId is the character's NpcId. Only the first friend row with that NpcId is used. Without a
    /// saved Frienddata entry, the panel shows only the name and icon.
    /// </summary>
    public void Refresh(int npcId)
    {
        // Clears texts and old options first so nothing from the previous character stays.
        Omit();
        FavorabilityPanelmanager.FavorabilityPanelview.Title.text = Tools.StrHin(44);
        for (int i = 0; i < DataManager._Instance.friend.Count; i++)
        {
            if(DataManager._Instance.friend[i].NpcId == npcId)
            {
                FavorabilityPanelmanager.FavorabilityPanelview.Name.text = "";
                FavorabilityPanelmanager.FavorabilityPanelview.Name.text = Tools.StrHin(Tools.PlayerName(npcId));

                FavorabilityPanelmanager.FavorabilityPanelview.HeadIcon.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.friend[i].NpcId);
               
                if(UiManager._Instance.playerdata.Frienddata.Count>0)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.Frienddata.Count; j++)
                    {
                        // The saved entry is matched by the friend row's Id, not by npcId.
                        if (UiManager._Instance.playerdata.Frienddata[j].Id == DataManager._Instance.friend[i].Id)
                        {
                            for (int k = 0; k < DataManager._Instance.friendship.Count; k++)
                            {
                                // Uses the friendship row whose Lv equals the saved level; once a
                                // saved entry is found the method returns, whether or not a level
                                // row matched.
                                if (UiManager._Instance.playerdata.Frienddata[j].Lv == DataManager._Instance.friendship[k].Lv)
                                {// 对数据检查
                                    // Keeps AskId within OAsk to PAsk and saves whenever it
                                    // changes; a value out of range on either side restarts at
                                    // OAsk. With OAsk 10 and PAsk 15, both 7 and 16 become 10,
                                    // while 12 stays.
                                    if (UiManager._Instance.playerdata.Frienddata[j].AskId < DataManager._Instance.friendship[k].OAsk)
                                    {
                                        UiManager._Instance.playerdata.Frienddata[j].AskId = DataManager._Instance.friendship[k].OAsk;
                                        Tools.UpdateAccount(DataManager._Instance.Curret);
                                    }
                                    else if(UiManager._Instance.playerdata.Frienddata[j].AskId > DataManager._Instance.friendship[k].PAsk)
                                    {
                                        UiManager._Instance.playerdata.Frienddata[j].AskId = DataManager._Instance.friendship[k].OAsk;
                                        Tools.UpdateAccount(DataManager._Instance.Curret);
                                    }

                                    // 问题提取
                                    for (int y = 0; y < DataManager._Instance.friendask.Count; y++)
                                    {
                                        // Only the first friendask row with that Id sets the
                                        // question text; with none, PlotText stays empty from
                                        // Omit.
                                        if(DataManager._Instance.friendask[y].Id == UiManager._Instance.playerdata.Frienddata[j].AskId)
                                        {
                                            FavorabilityPanelmanager.FavorabilityPanelview.PlotText.text = Tools.StrHin(DataManager._Instance.friendask[y].AskTX);
                                            break;
                                        }
                                    }

                                    FavorabilityPanelmanager.FavorabilityPanelview.LVText.text = "Lv" + UiManager._Instance.playerdata.Frienddata[j].Lv;
                                    // 当前的经验
                                    FavorabilityPanelmanager.FavorabilityPanelview.PresentEXP.text = UiManager._Instance.playerdata.Frienddata[j].Exp.ToString()+" / "+ DataManager._Instance.friendship[k].MaxExp.ToString();
                                    // 滑条刷新
                                    FavorabilityPanelmanager.FavorabilityPanelview.Slider.value = (float)UiManager._Instance.playerdata.Frienddata[j].Exp/(float)DataManager._Instance.friendship[k].MaxExp;

                                    // 选项生成
                                    for (int p = 0; p < DataManager._Instance.friendreply.Count; p++)
                                    {
                                        // Every reply row for the current question gets an option,
                                        // in table order.
                                        if (DataManager._Instance.friendreply[p].AskId == UiManager._Instance.playerdata.Frienddata[j].AskId)
                                        {
                                            GameObject option = Instantiate(FavorabilityPanelmanager.FavorabilityPanelview.FavoranilityItem, FavorabilityPanelmanager.FavorabilityPanelview.OptionObject.transform);
                                            option.GetComponent<FavoranilityItem>().Id = DataManager._Instance.friend[i].Id; // 好感礼品所在角色ID
                                            option.GetComponent<FavoranilityItem>().Exp = DataManager._Instance.friendreply[p].Exp; // 增加好感
                                            option.GetComponent<FavoranilityItem>().Ep = DataManager._Instance.friendreply[p].Ep; // 增加语气值
                                            option.GetComponent<FavoranilityItem>().Prop = DataManager._Instance.friendreply[p].Prop; //增加道具
                                            // The Image child is shown only when the reply has a
                                            // Prop; with Exp above 0 it shows that prop's icon and
                                            // "name x PropN", otherwise icon 1 and no text.
                                            if (DataManager._Instance.friendreply[p].Prop > 0)//有道具话
                                            {
                                                option.transform.Find("Image").gameObject.SetActive(true);
                                                if(DataManager._Instance.friendreply[p].Exp > 0)
                                                {
                                                    option.transform.Find("Image/Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.friendreply[p].Prop));
                                                    option.transform.Find("Image/Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.friendreply[p].Prop)) + " x " + DataManager._Instance.friendreply[p].PropN;
                                                }
                                                else
                                                {
                                                    option.transform.Find("Image/Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(1);
                                                    option.transform.Find("Image/Text").GetComponent<Text>().text = null;
                                                }
                                                

                                            }

                                            option.GetComponent<FavoranilityItem>().Num = DataManager._Instance.friendreply[p].PropN; // 道具减少值 一般为1
                                            option.GetComponent<FavoranilityItem>().Text = DataManager._Instance.friendreply[p].AnswerTX; // 角色的话
                                            option.GetComponent<FavoranilityItem>().NpcId = DataManager._Instance.friend[i].NpcId; // 刷新使用
                                            option.GetComponent<FavoranilityItem>().MaxExp = DataManager._Instance.friendship[k].MaxExp; // 经验上限
                                            option.GetComponent<FavoranilityItem>().Lv = DataManager._Instance.friendship[k].Lv; // lv值
                                            option.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.friendreply[p].ReplyTX);
                                        }
                                    }
                                    
                                    // Stops after the first matching level, so options are built
                                    // only once.
                                    return;
                                }
                            }
                            return;
                        }
                    }
                }
                break;
            }
        }
    }
    /// <summary>
    /// Slider and HeadIcon keep their previous values until Refresh sets them; because Destroy is
    /// deferred to end of frame, the loop removes every option.
    /// </summary>
    public void Omit()
    {
        FavorabilityPanelmanager.FavorabilityPanelview.Name.text = "";
        FavorabilityPanelmanager.FavorabilityPanelview.PresentEXP.text = "";
        FavorabilityPanelmanager.FavorabilityPanelview.LVText.text = "";
        FavorabilityPanelmanager.FavorabilityPanelview.PlotText.text = "";
        for (int i = 0; i < FavorabilityPanelmanager.FavorabilityPanelview.OptionObject.transform.childCount; i++)
        {
            Destroy(FavorabilityPanelmanager.FavorabilityPanelview.OptionObject.transform.GetChild(i).gameObject);
        }
    }
}
