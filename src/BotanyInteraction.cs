/*
 * Drives a harvestable plant or tree in the world. Init looks up one configuration row by ToilId,
 * copies it into the public fields and keeps it in ACC. BotanyOne is the harvest action: it
 * charges stamina and a prop, grants gold, experience, buffs, spawned animals, dropped items and
 * guide progress, and counts down the remaining harvests. When the count reaches zero, DieCancel
 * advances matching tasks, releases the player's current target, and either destroys the object or
 * plays its death animation. Update runs a separate regrowth timer that feeds an Animator integer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotanyInteraction : MonoBehaviour
{
    public int Id = 0;
    public int Type = 0;
    public int Category = 0;
    /// <summary>
    /// Harvests left, copied from the configuration row in Init. A negative value means unlimited
    /// harvests in BotanyOne, and zero both blocks harvesting and lets DieCancel end the object.
    /// </summary>
    public int TimesNumber = 0;
    public int PropId = 0;
    public int CostEp = 0;
    public int TalentLv = 0;
    public int ToilId = 0;
    public int ToolId = 0;
    public int PropQTY = 0;
    public int DropNpc = 0;
    public int DropId = 0;
    public int Name = 0;
    /// <summary>
    /// Must be true for BotanyOne to do anything. Update also sets it when the regrowth timer runs
    /// out.
    /// </summary>
    public bool PlantKind;
    public int Number=0;
    public int getintid = 0;
    /// <summary>
    /// Set to ToilFalse on the last harvest, so later BotanyOne calls are refused while removal
    /// plays out.
    /// </summary>
    public Toilstate toilstate = Toilstate.ToilTrue;
    /// <summary>
    /// Seconds left on the regrowth timer. It is counted down only while isCountDown is false.
    /// </summary>
    public float CountDownNumber;//记录时间
    //生长次数记录
    public bool isCountDown=true;//计时器
    /// <summary>
    /// Number of expired regrowth timers, mirrored into the Animator integer of the same name each
    /// time the timer runs out.
    /// </summary>
    public int CountFrequency = 0;//次数记录
    public int AcquisitionID = 0;
    /// <summary>
    /// Configuration row cached by Init. BotanyOne and DieCancel read it directly, so Init must run
    /// before either of them.
    /// </summary>
    Toil ACC = null;
    private void Update()
    {
        // The flag is inverted: false means the timer is running. Example: CountDownNumber 3 at
        // about 60 frames a second reaches zero after roughly 180 frames. The block below then
        // runs once, because isCountDown goes back to true.
        if(!isCountDown)
        {
            CountDownNumber -= Time.deltaTime;
            if (CountDownNumber <= 0)
            {
                //记录是否耕种还是树
                if (!PlantKind)
                {
                    // Once a timer expires, the object counts as harvestable for BotanyOne.
                    PlantKind = true;
                }   
                isCountDown = true;
                CountFrequency = CountFrequency + 1;
                // This needs an Animator on this same object. The counter is not reset anywhere in
                // this class, so it keeps rising with each expired timer.
                gameObject.GetComponent<Animator>().SetInteger("CountFrequency", CountFrequency);

            }
        }
    }

    #region 基木数据初始化调用
    /// <summary>
    /// 数据初始化调用
    /// </summary>
    public void Init()
    {
        // Tools.PlayerToil resolves the row from ToilId, so ToilId must be assigned before Init.
        // The integer copies below are snapshots, and later changes to the row do not reach these
        // fields.
        ACC= Tools.PlayerToil(ToilId);
        TimesNumber = ACC.Num;
        PropId = ACC.PropId;
        ToolId = ACC.ToolId;
        CostEp = ACC.CostEp;
        TalentLv = ACC.Study;
        PropQTY =ACC.PropQTY;
        DropNpc = ACC.DropNpc;
        DropId = ACC.DropId;
    }
    #endregion
    #region//失去次数取消
    /// <summary>
    /// Ends a plant whose harvests have run out; BotanyOne calls it after each limited harvest.
    /// ACC.Del picks the outcome: 0 removes the object at once, and 1 leaves it in place and starts
    /// its death animation. Any other combination, including harvests still left, changes nothing.
    /// </summary>
    public void DieCancel()
    {
        if(ACC.Del==0 && TimesNumber == 0)//0不消失
        {
            // Advances each task in progress (state 1) whose configured NpcId equals the Id of the
            // object the player is targeting. The task is marked complete (state 2) once its count
            // reaches NpcNum. Example: NpcNum 3 with Number 2 becomes Number 3 and state 2.
            for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++)
            {
                if (UiManager._Instance.playerdata.PlayrTask[i].State == 1)
                {
                    for (int j = 0; j < DataManager._Instance.task.Count; j++)
                    {
                        // This reads the player's current target, so the target must still be set
                        // here. That is why it is cleared only after the loop.
                        if (DataManager._Instance.task[j].Id == UiManager._Instance.playerdata.PlayrTask[i].Id && DataManager._Instance.task[j].NpcId == UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<BotanyInteraction>().Id)
                        {
                            UiManager._Instance.playerdata.PlayrTask[i].Number = UiManager._Instance.playerdata.PlayrTask[i].Number + 1;
                            if (UiManager._Instance.playerdata.PlayrTask[i].Number >= DataManager._Instance.task[j].NpcNum)
                            {
                                UiManager._Instance.playerdata.PlayrTask[i].State = 2;
                            }
                        }
                    }
                }
            }
            // Clearing the target, moving the object to layer 22 and calling FindEBt let the
            // player pick a new target. The main panel is refreshed with Opt reset to 0.
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
            gameObject.layer = 22;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEBt();
            //刷新几次，变为平地
            if (Type == 9 && Category == 3)
            {
                // Re-enables the parent's collider. It then finds the saved building record whose
                // ID matches the parent's ObjectControlManager and whose coordinates exactly equal
                // the grandparent's local position, clears that record's production fields and
                // saves the account.
                transform.parent.GetComponent<BoxCollider>().enabled = true;
                for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
                {
                    if (transform.parent.gameObject.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID
                && transform.parent.parent.localPosition.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x
                && transform.parent.parent.localPosition.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y
                && transform.parent.parent.localPosition.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
                    {
                        UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 0;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = 0;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime = 0;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = 0;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime = 0;
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        break;
                    }
                }
            }
            // For this type and category only the parent's collider is re-enabled; no saved record
            // is touched.
            if (Type == 4 && Category == 10)
            {
                transform.parent.GetComponent<BoxCollider>().enabled = true;
            }
            // Destroy takes effect at the end of the frame, so the rest of the current call still
            // sees the object.
            Destroy(gameObject);
        }
        else
        {
            // Here the object stays in the scene and only its Animator Die flag is set. For type 9
            // category 4 the flag goes on the object itself; otherwise it goes on its first child,
            // which must exist.
            if (TimesNumber == 0 && ACC.Del == 1)//1消失
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                if (Type == 9 && Category == 4)
                {
                    gameObject.GetComponent<Animator>().SetBool("Die", true);
                }
                else
                {
                    transform.GetChild(0).GetComponent<Animator>().SetBool("Die", true);
                } 
                gameObject.layer = 22;
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEBt();
            }
        }                                                                              //刷新人物导航，重置
    }
    #endregion
    #region//刷新作物
    /// <summary>
    /// Hides the child named crop, which must exist because Transform.Find returns null otherwise.
    /// </summary>
    public void OvreCrop()
    {
        transform.Find("crop").gameObject.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Called by name through Invoke one second after a guide step completes, so it must keep this
    /// name.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }

    #region//破坏物体检测是否开启区域检测

    void OutAtt()
    {
    }
    #endregion
    /*采摘*/
    /// <summary>
    /// 采摘
    /// </summary>
    public void BotanyOne()
    {
        // Nothing happens unless PlantKind is set, and with zero harvests left or after the last
        // harvest the method only logs. A negative count grants the full rewards without ever
        // decrementing. A count of two or more only charges the costs. A count of exactly one
        // charges, grants the rewards, decrements to zero and hands over to DieCancel. Example:
        // starting at 3, the first two harvests cost stamina and props only, and the third pays
        // out.
        if (PlantKind)//是种子
        {
            if (TimesNumber == 0 || toilstate == Toilstate.ToilFalse)
            {
                Debug.Log("它需要一段时间生长出来");
                return;
            }
            if (TimesNumber < 0)//次数无限
            {
                // Needs an AudioSource on this object; the volume comes from the player's saved
                // sound setting.
                AudioSource sound = gameObject.GetComponent<AudioSource>();
                sound.volume = UiManager._Instance.playerdata.AcctonArchive[0].Sound;
                sound.Play();
                Debug.Log("无限");

                Tools.PlayerDeductEp(CostEp);//扣除体力
                Tools.PlayerCosProp(PropId, PropQTY);//扣除采摘需要道具
                // Rewards go to the account entry whose Id equals AcctonDataId. The loop stops at
                // the first match, and nothing is granted if there is none.
                for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
                {
                    if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
                    {
                        if (ACC.Gold > 0)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Gold += ACC.Gold;
                            Tools.HinGoldPanel(Tools.StrHin(106) + "+" + ACC.Gold);
                        }
                        // Experience is granted only below the maximum level. The level is judged
                        // from UiManager's player data, while the gold and experience are written
                        // to DataManager's current account.
                        if (ACC.Exp > 0 && UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp += ACC.Exp;
                            Tools.HinExpPanel(Tools.StrHin(107) + "+" + ACC.Exp);
                        }
                        if (ACC.BuffId > 0)
                        {
                            // Each harvest adds a new buff entry carrying only its Id, so repeated
                            // harvests add one entry each.
                            PlayerBuff playerBuff = new PlayerBuff();
                            playerBuff.Id = ACC.BuffId;
                            DataManager._Instance.Curret.AcctonData[i].PlayerBuff.Add(playerBuff);

                        }
                        break;

                    }

                }//增加体力经验
                // Checks for a level-up after the experience above has been added.
                Tools.PlayerIncreaseExp();//检测升级
                if (ACC.DropNpc != 0)
                {
                    for (int i = 0; i < DataManager._Instance.dropnpc.Count; i++)
                    {
                        if (DataManager._Instance.dropnpc[i].Id == ACC.DropNpc)
                        {
                            // Random.Range with integers excludes the upper bound, so the roll is
                            // 0 to 9999 and Ratio is out of 10000. Example: Ratio 2500 passes on
                            // rolls 0 to 2500, a 2501 in 10000 chance, and Ratio 9999 or more
                            // always passes.
                            int ratio = Random.Range(0, 10000);
                            if (DataManager._Instance.dropnpc[i].Ratio >= ratio)
                            {
                                if (DataManager._Instance.dropnpc[i].Type == 1)
                                {
                                    // Type 1 spawns the entry's NpcId with its collider off and a
                                    // DropEnemy component pointing back at this object. Type 2
                                    // does the same with DropNpcH and an opening offset three
                                    // units up. Any other type spawns nothing.
                                    GameObject npc = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[i].NpcId, transform.position, 0, 0, 0, null, null, null, 0);
                                    npc.transform.position = transform.position;
                                    npc.GetComponent<BoxCollider>().enabled = false;
                                    npc.AddComponent<DropEnemy>();
                                    npc.GetComponent<DropEnemy>().go = gameObject;
                                }
                                else if (DataManager._Instance.dropnpc[i].Type == 2)
                                {
                                    GameObject npc = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[i].NpcId, transform.position, 0, 0, 0, null, null, null, 0);
                                    npc.transform.position = transform.position;
                                    Vector3 v3p = new Vector3(0, 3, 0);
                                    npc.GetComponent<BoxCollider>().enabled = false;
                                    npc.AddComponent<DropNpcH>();
                                    npc.GetComponent<DropNpcH>().go = gameObject;
                                    npc.GetComponent<DropNpcH>().openOffset = v3p;
                                }
                            }
                        }
                    }
                }//掉落动物
                if (ACC.DropId != 0)
                {
                    for (int i = 0; i < DataManager._Instance.drop.Count; i++)
                    {
                        if (DataManager._Instance.drop[i].Id == ACC.DropId)
                        {
                            // Tools.DropOutTWO receives the list index i, not the drop Id, and a
                            // null result only logs. Every entry with the matching Id is
                            // processed, and the account is saved after each gathered item.
                            Product pro = Tools.DropOutTWO(i);
                            if (pro == null)
                            {
                                Debug.Log("掉落物品不存在！");
                            }
                            else
                            {
                                Tools.PlayerGatherTWO(pro.PropId, pro.Amount);//采摘道具
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                            }
                        }
                    }
                }//掉落物品
                // Guide progress: the loop stops at the entry matching the saved GuideId, and only
                // a type 1 step for this object's Id counts. Reaching Par shows a hint, resets the
                // counter, advances GuideId by one and refreshes the diary again after one second
                // through GuideR. Example: Par 2 completes on the second matching harvest.
                for (int i = 0; i < DataManager._Instance.guide.Count; i++)
                {
                    if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                    {
                        if (DataManager._Instance.guide[i].Type == 1)
                        {
                            if (Id == DataManager._Instance.guide[i].ObjId)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = UiManager._Instance.playerdata.AcctonArchive[0].GuidePar + 1;
                                UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                                {
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                    Invoke("GuideR", 1);
                                }
                            }
                        }
                        break;
                    }
                }//是否存在采摘道具指引
                // Unlimited harvests return here, so TimesNumber is never decremented and
                // DieCancel never runs for them.
                return;
            }
            else
            {
                // True for a count of two or more. Only the sound, stamina and prop costs apply,
                // with no rewards, drops or guide progress.
                if (TimesNumber - 1 > 0)//次数大于
                {
                    AudioSource sound = gameObject.GetComponent<AudioSource>();
                    sound.volume = UiManager._Instance.playerdata.AcctonArchive[0].Sound;
                    sound.Play();
                    Tools.PlayerDeductEp(CostEp);//扣除体力
                    Tools.PlayerCosProp(PropId, PropQTY);//扣除采摘需要道具
                }
                else
                {
                    //只剩一次
                    AudioSource sound = gameObject.GetComponent<AudioSource>();
                    sound.volume = UiManager._Instance.playerdata.AcctonArchive[0].Sound;
                    sound.Play();
                    //清除
                    toilstate = Toilstate.ToilFalse;
                    // This branch is the last harvest. toilstate has just been set to ToilFalse,
                    // so further calls are refused, and the same reward sequence as the unlimited
                    // case follows.
                    Tools.PlayerDeductEp(CostEp);//扣除体力
                    Tools.PlayerCosProp(PropId, PropQTY);//扣除采摘需要道具
                    for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
                    {
                        if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
                        {
                            if (ACC.Gold > 0)
                            {
                                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Gold += ACC.Gold;
                                Tools.HinGoldPanel(Tools.StrHin(106) + "+" + ACC.Gold);
                            }
                            if (ACC.Exp > 0 && UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                            {
                                DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp += ACC.Exp;
                                Tools.HinExpPanel(Tools.StrHin(107) + "+" + ACC.Exp);
                            }
                            if (ACC.BuffId > 0)
                            {
                                PlayerBuff playerBuff = new PlayerBuff();
                                playerBuff.Id = ACC.BuffId;
                                DataManager._Instance.Curret.AcctonData[i].PlayerBuff.Add(playerBuff);

                            }
                            break;

                        }

                    }//增加体力经验
                    Tools.PlayerIncreaseExp();//检测升级
                    if (ACC.DropNpc != 0)
                    {
                        for (int i = 0; i < DataManager._Instance.dropnpc.Count; i++)
                        {
                            if (DataManager._Instance.dropnpc[i].Id == ACC.DropNpc)
                            {
                                int ratio = Random.Range(0, 10000);
                                if (DataManager._Instance.dropnpc[i].Ratio >= ratio)
                                {
                                    if (DataManager._Instance.dropnpc[i].Type == 1)
                                    {
                                        GameObject npc = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[i].NpcId, transform.position, 0, 0, 0, null, null, null, 0);
                                        npc.transform.position = transform.position;
                                        npc.GetComponent<BoxCollider>().enabled = false;
                                        npc.AddComponent<DropEnemy>();
                                        npc.GetComponent<DropEnemy>().go = gameObject;
                                    }
                                    else if (DataManager._Instance.dropnpc[i].Type == 2)
                                    {
                                        GameObject npc = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[i].NpcId, transform.position, 0, 0, 0, null, null, null, 0);
                                        npc.transform.position = transform.position;
                                        Vector3 v3p = new Vector3(0, 3, 0);
                                        npc.GetComponent<BoxCollider>().enabled = false;
                                        npc.AddComponent<DropNpcH>();
                                        npc.GetComponent<DropNpcH>().go = gameObject;
                                        npc.GetComponent<DropNpcH>().openOffset = v3p;
                                    }
                                }
                            }
                        }//掉落动物

                    }
                    if (ACC.DropId != 0)
                    {
                        for (int i = 0; i < DataManager._Instance.drop.Count; i++)
                        {
                            if (DataManager._Instance.drop[i].Id == ACC.DropId)
                            {
                                Product pro = Tools.DropOutTWO(i);
                                if (pro == null)
                                {
                                    Debug.Log("掉落物品不存在！");
                                }
                                else
                                {
                                    Tools.PlayerGatherTWO(pro.PropId, pro.Amount);//采摘道具
                                    Tools.UpdateAccount(DataManager._Instance.Curret);
                                }
                            }
                        }
                    }//掉落物品
                    for (int i = 0; i < DataManager._Instance.guide.Count; i++)
                    {
                        if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                        {
                            if (DataManager._Instance.guide[i].Type == 1)
                            {
                                if (Id == DataManager._Instance.guide[i].ObjId)
                                {
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = UiManager._Instance.playerdata.AcctonArchive[0].GuidePar + 1;
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                                    {
                                        Tools.HinPanel(Tools.StrHin(619));
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                        UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                                        Invoke("GuideR", 1);
                                    }
                                }
                            }
                            break;
                        }
                    }//是否存在采摘道具指引

                }
                // The decrement comes before DieCancel, which acts only once the count is zero;
                // for counts above one it changes nothing.
                TimesNumber-=1;
                DieCancel();
            }

        }
    }

}
