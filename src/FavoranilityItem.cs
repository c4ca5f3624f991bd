/*
 * Spends power, and optionally a prop, to raise favourability with the friend whose Id matches
 * this entry. Ep is the power cost, Prop and Num the item cost, Exp the gain, and Lv and MaxExp
 * the friend's current level state. Both costs are checked before anything is taken. After the
 * friend entry changes, the click saves, shows speech Text above the player and closes the panel
 * through Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavoranilityItem : MonoBehaviour
{
    private Button Btn;
    public int Id;
    public int Prop;
    public int Ep;
    public int Exp;
    public int Num;
    public int Text;
    public int NpcId;
    public int Lv;
    public int MaxExp;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChink);
    }
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }
    private void OnChink()
    {
        // Power is checked first, so a short player loses neither power nor props.
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep)
        {
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }
        if (Prop > 0)
        {
            // Props are consumed only after PlayerPackMackNumber confirms Num of Prop. A Prop of 0
            // or less costs no item.
            if (!Tools.PlayerPackMackNumber(Prop, Num))
            {
                Tools.HinPanel(Tools.StrHin(511));
                return;
            }
            Tools.PlayerCosProp(Prop, Num);
        }
            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= Ep;
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            
            if (UiManager._Instance.playerdata.Frienddata[i].Id == Id)
            {
                int TexpT = UiManager._Instance.playerdata.Frienddata[i].Exp + Exp;
                // Only a sum above MaxExp levels up, and the overflow is dropped. For example, Exp
                // 80 plus 30 with MaxExp 100 gives 110, so Exp becomes 0 and the level goes to
                // Lv+1. A sum of exactly 100 is stored as Exp.
                if(TexpT > MaxExp)
                {
                    UiManager._Instance.playerdata.Frienddata[i].Exp = 0;
                    // The new level comes from this item's Lv field, not from the friend entry.
                    UiManager._Instance.playerdata.Frienddata[i].Lv = Lv + 1;
                    for (int j = 0; j < DataManager._Instance.friendship.Count; j++)
                    {
                        
                        // Mw gains the Mv of the friendship row for NpcId at the level being left.
                        if (DataManager._Instance.friendship[j].FriendId == NpcId && DataManager._Instance.friendship[j].Lv == Lv)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].Mw = UiManager._Instance.playerdata.AcctonArchive[0].Mw + DataManager._Instance.friendship[j].Mv;
                            break;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.guide.Count; j++)
                    {
                        if (DataManager._Instance.guide[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                        {
                            // A type 7 guide step for this friend completes once the friend's Lv
                            // reaches Par, then the diary refreshes one second later through
                            // GuideR.
                            if (DataManager._Instance.guide[j].Type == 7 && UiManager._Instance.playerdata.Frienddata[i].Id == DataManager._Instance.guide[j].ObjId)
                            {
                                if (UiManager._Instance.playerdata.Frienddata[i].Lv >= DataManager._Instance.guide[j].Par)
                                {
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId++;
                                    Invoke("GuideR", 1f);
                                }
                            }
                            break;
                        }
                    }
                    // Keeps this item's Lv in step so a later level-up on the same item starts
                    // from the new level.
                    Lv = UiManager._Instance.playerdata.Frienddata[i].Lv;
                }
                else if(TexpT < 0){
                    UiManager._Instance.playerdata.Frienddata[i].Exp = 0;
                }
                else
                {
                    UiManager._Instance.playerdata.Frienddata[i].Exp = TexpT;
                }
                // AskId goes up by one for each click that finds the friend, whether or not it
                // levelled up.
                UiManager._Instance.playerdata.Frienddata[i].AskId = UiManager._Instance.playerdata.Frienddata[i].AskId + 1;
                break;
            }
        }

        Tools.UpdateAccount(DataManager._Instance.Curret);
        Tools.HinSpeakPanel(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go, Text);
        UiManager._Instance.FavorabilityPanelManager.FavorabilityPanelctrl.Back();
    }
}
