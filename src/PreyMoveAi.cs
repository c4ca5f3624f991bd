/*
 * Drives one creature or gatherable object: Update runs its per-frame movement, the trigger
 * callbacks and ByAtt decide how it reacts, BotanyOne handles harvesting and HpInsufficient
 * handles death rewards. The trigger callbacks and ByAtt set Go and isAtt, and for Category 1 they
 * also compute a flee point End through FindEnd. Update then moves toward End through PreyFlee, or
 * chases and strikes Go through PreyAtt, until the flee point is reached, Go is gone or the
 * player's archive Hp drops below 1. Init must run before BotanyOne or DieCancel, because both
 * read the Toil record cached in ACC. BotanyOne spends energy and props, counts TimesNumber down
 * and hands off to DieCancel, which removes the object or plays its death animation once no uses
 * remain.
 */
using UnityEngine;

public class PreyMoveAi : MonoBehaviour
{
    public int Id;   //Id
    public int Type; //类型
    public int Category; //类别
    public int Hp = 10; //Hp
    public int Attack = 1; //攻击力
    public float WalkSpeed; //走速
    public float RunSpeed; //跑速
    public int DieDropId; //死亡掉落ID
    public int DieDropNpc; //死亡NPC掉落ID
    public int DieExp;  //死亡经验
    public int Name; //名
    public int Form;  //形态
    /// <summary>
    /// Update calls HpInsufficient only while this is true, and HpInsufficient clears it, so death
    /// rewards are granted a single time.
    /// </summary>
    bool isTrue = true; //只执行一次
    /// <summary>
    /// BotanyOne does nothing at all unless this is true.
    /// </summary>
    public bool PlantKind;
    /// <summary>
    /// While true, PreyAtt will not move the creature toward an out-of-range target. It is set by a
    /// strike in range, by InBusy and by HpInsufficient, and only OutBusy clears it.
    /// </summary>
    bool isBusy;
    /// <summary>
    /// The object this creature flees from or chases. It is set by the trigger callbacks and ByAtt,
    /// cleared when the flee ends or the player's Hp falls below 1, and SubtractHp damages its
    /// PlayerMoveAi.
    /// </summary>
    public GameObject Go; //另一个
    /// <summary>
    /// Update moves the creature only while this is set. The Category 1 branches pick a new flee
    /// point only while it is false, so a flee already under way is not redirected.
    /// </summary>
    public bool isAtt; //攻击其他
    /// <summary>
    /// Copied from ACC.Num in Init. A negative value means a one-time harvest, zero means nothing
    /// is left, and a positive value counts the remaining uses.
    /// </summary>
    public int TimesNumber; //可交互次数
    public int PropId;  //消耗道具ID
    public int CostEp; //消耗精力值
    public int TalentLv; //技能要求
    public int ToilId; //工具ID
    public int ToolId; //采集物需求ID
    public int PropQTY; //需求道具数量
    /// <summary>
    /// Written by FindEnd, FindOther and FindLeave, always with y fixed at 2; PreyFlee moves toward
    /// it.
    /// </summary>
    Vector3 End;  //距离地点
    CharacterController Cc;
    public int Number; //引诱者种类
    public int getintid;
    /// <summary>
    /// Once this is ToilFalse, BotanyOne only logs and grants nothing.
    /// </summary>
    public Toilstate toilstate;
    /// <summary>
    /// Toil record loaded by Init; BotanyOne and DieCancel read its rewards, drops and Del flag
    /// from it.
    /// </summary>
    Toil ACC;
    /// <summary>
    /// Copies harvest requirements from the Toil looked up by ToilId, so ToilId must be set before
    /// this runs.
    /// </summary>
    public void Init()
    {
        ACC = Tools.PlayerToil(ToilId);
        TimesNumber = ACC.Num;
        PropId = ACC.PropId;
        ToolId = ACC.ToolId;
        CostEp = ACC.CostEp;
        TalentLv = ACC.Study;
        PropQTY = ACC.PropQTY;
    }
    void Update()
    {
        // Only a living object (Form 0) acts; once Form becomes 1, nothing in Update runs again.
        if (Form == 0)
        {
            // Death is detected here rather than where damage is applied. Setting Form to 1 and
            // moving to layer 22 before HpInsufficient means later frames skip this block, and the
            // return skips movement on the death frame.
            if (Hp <= 0)
            {
                Form = 1;  //0正常 1死亡
                this.gameObject.layer = 22;
                if (isTrue)
                {
                    HpInsufficient();
                }
                return;
            }
            if (isAtt)
            {
                // A Category 1 creature flees, and coming within 0.1 units of End ends the flee
                // and idles the animation. Because PreyFlee moves exactly onto End, this is
                // reached after enough frames.
                if (Category == 1)
                {
                    PreyFlee();
                    if (Vector3.Distance(transform.position, End) < 0.1f)
                    {
                        Go = null;
                        isAtt = false;
                        this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    }
                }
                else
                {
                    // The other categories chase Go; if Go was destroyed, the attack state is
                    // dropped.
                    if (Go == null)
                    {
                        isAtt = false;
                        return;
                    }
                    PreyAtt(Go);
                    if (UiManager._Instance.playerdata.AcctonArchive[0].Hp < 1) //角色挂了
                    {
                        Go = null;
                        isAtt = false;
                        this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    }
                } 
            }
            else
            {
                // With no reaction under way, the walk or run animation is held at zero speed.
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            }
        }
    }

    /// <summary>
    /// Reacts only to a "Role" collider while the player's archive Hp is above 0. A crouching
    /// player is noticed only if SectorDetect.UmbrellaAttact passes with arguments 60 and 3.
    /// Category 1 flees, Category 2 ignores the player and the rest chase; Skill() is called on
    /// every flee and whenever a crouching player is spotted, but not for a plain chase.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (Form == 0)
        {
            if (other.tag == "Role" && UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
            {
                if (Category == 1)  //胆小的
                {
                    if (other.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)  //潜行 
                    {
                        if (SectorDetect.UmbrellaAttact(transform, other.transform, 60, 3))
                        {
                            if (!isAtt)  //无其他欲望，纯逃跑
                            {
                                Go = other.gameObject;
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                                FindEnd();
                                isAtt = true;
                            }
                        }
                    }
                    else
                    {
                        if (!isAtt)  //无其他欲望，纯逃跑
                        {
                            Go = other.gameObject;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                            FindEnd();
                            isAtt = true;
                        }
                    }
                }
                else if (Category == 2)  //引诱者
                {
                }
                else
                {
                    if (other.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)  //潜行 
                    {
                        if (SectorDetect.UmbrellaAttact(transform, other.transform, 60, 3))
                        {
                            Go = other.gameObject;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                            isAtt = true;
                        }
                    }
                    else
                    {
                        Go = other.gameObject;
                        isAtt = true;
                    }
                }
            }
            else if (other.tag == "CJZD" && UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)  //采集者
            {
                FindOther(other.gameObject);
            }
        }
    }
    /// <summary>
    /// Repeats OnTriggerEnter's checks on every physics step while the collider stays inside. This
    /// lets a player who stands up, or walks into the detection sector, be noticed later. A "CJZD"
    /// collider goes to FindLeave instead of FindOther.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (Form == 0)
        {
            if (other.tag == "Role" && UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
            {
                if (Category == 1)  //胆小的
                {
                    if (other.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)  //潜行 
                    {
                        if (SectorDetect.UmbrellaAttact(transform, other.transform, 60, 3))
                        {
                            if (!isAtt)  //无其他欲望，纯逃跑
                            {
                                Go = other.gameObject;
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                                FindEnd();
                                isAtt = true;
                            }
                        }
                    }
                    else
                    {
                        if (!isAtt)  //无其他欲望，纯逃跑
                        {
                            Go = other.gameObject;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                            FindEnd();
                            isAtt = true;
                        }
                    }
                }
                else if (Category == 2)  //引诱者
                {
                }
                else
                {
                    if (other.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)  //潜行 
                    {
                        if(SectorDetect.UmbrellaAttact(transform, other.transform, 60, 3))
                        {
                            Go = other.gameObject;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
                            isAtt = true;
                        }
                    }
                    else
                    {
                        Go = other.gameObject;
                        isAtt = true;
                    }
                }
            }
            else if (other.tag == "CJZD" && UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)  //采集者
            {
                FindLeave(other.gameObject);
            }
        }
    }
    /// <summary>
    /// Reaction to a direct hit, which skips the crouch and sector checks. Category 1 flees, and
    /// every other category, Category 2 included, chases the attacker.
    /// </summary>
    public void ByAtt(GameObject other)
    {
        if (Form == 0)
        {
            if (other.tag == "Role" && UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
            {
                if (Category == 1)  //胆小的
                {
                    if (!isAtt)  //无其他欲望，纯逃跑
                    {
                        Go = other.gameObject;
                        FindEnd();
                        isAtt = true;
                    }
                }
                else
                {
                    Go = other.gameObject;
                    isAtt = true;
                }
            }
        }
    }
    void OutAtt() //离开范围
    {
    }
    public void PreyFlee()  //猎物逃离
    {
        // Each frame, moves at most RunSpeed * deltaTime toward End; for example, RunSpeed 4 at
        // 0.02 s per frame moves 0.08 units.
        transform.LookAt(End);
        gameObject.GetComponent<Animator>().SetBool("isAtt", true);
        this.gameObject.GetComponent<Animator>().SetFloat("Speed", RunSpeed);
        transform.position = Vector3.MoveTowards(transform.position, End, RunSpeed * Time.deltaTime);
    }
    public void FindOther(GameObject ZD)  //别人来到范围内
    {
        // Aims End 5 units along the object's right side. For example, at position (0,0,0) with
        // right (1,0,0), point becomes (5,0,0) and End is (5,2,0).
        Vector3 point = new Vector3(transform.right.x, transform.position.y, transform.right.z);
        point = point.normalized * 5;
        End = new Vector3(this.transform.position.x + point.x, 2f, this.transform.position.z + point.z);
        transform.LookAt(End);
    }
    public void FindLeave(GameObject ZD) //离开时看一样
    {
        // Picks the diagonal away from ZD's quadrant, 5 units on each axis, so about 7.07 units
        // horizontally. For example, ZD at larger x and larger z gives End = (x-5, 2, z-5).
        Vector3 can = transform.position;
        if (ZD.transform.position.x > transform.position.x)
        {
            if (ZD.transform.position.z > transform.position.z)
            {
                can = new Vector3(can.x - 5, can.y, can.z - 5);
            }
            else
            {
                can = new Vector3(can.x - 5, can.y, can.z + 5);
            }
        }
        else
        {
            if (ZD.transform.position.z > transform.position.z)
            {
                can = new Vector3(can.x + 5, can.y, can.z - 5);
            }
            else
            {
                can = new Vector3(can.x + 5, can.y, can.z + 5);
            }
        }
        End = new Vector3(can.x, 2f, can.z);
        transform.LookAt(End);
    }
    public void FindEnd()  //玩家被发现了
    {
        // Sets End 5 units directly away from Go, so Go must not be null. For example, with the
        // creature at (0,0,0) and Go at (3,0,4), point is (-3,0,-4), already of length 5, and End
        // is (-3,2,-4).
        Vector3 point = transform.position - Go.transform.position;
        point = point.normalized * 5;
        End = new Vector3(this.transform.position.x + point.x, 2f, this.transform.position.z + point.z);
        transform.LookAt(End);
    }
    public void PreyAtt(GameObject Go)  //猎物攻击
    {
        // The parameter hides the field of the same name. Within 2 units, the creature stops and
        // fires the Attack trigger on every frame and sets isBusy. Beyond that, it runs toward the
        // target only while isBusy is false, so after a strike it stays put until OutBusy runs.
        if (Vector3.Distance(transform.position, Go.transform.position) < 2) //击
        {
            transform.LookAt(Go.transform);
            this.isBusy = true;
            this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            this.gameObject.GetComponent<Animator>().SetTrigger("Attack");
            this.gameObject.GetComponent<Animator>().SetBool("Combat", true);
        }
        else  //赶
        {
            if (isBusy == false)   //Combat
            {
                transform.LookAt(Go.transform);
                this.gameObject.GetComponent<Animator>().SetFloat("Speed", RunSpeed);
                this.gameObject.GetComponent<Animator>().SetBool("Combat", true);
                transform.position = Vector3.MoveTowards(transform.position, Go.transform.position, RunSpeed * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// Together with OutBusy, brackets a strike: while isBusy is true, PreyAtt keeps the creature
    /// from chasing.
    /// </summary>
    void InBusy()  //攻击动画开始
    {
        isBusy = true;
    }
    void OutBusy() //攻击动画结束
    {
        isBusy = false;
    }

    void AttNumUp()  //遭到玩家攻击
    {
    }
    /// <summary>
    /// Harvests one use. A count of zero, or state ToilFalse, only logs. A negative count is a
    /// one-time harvest that grants rewards and sets ToilFalse but never decrements the count or
    /// calls DieCancel. A positive count pays costs on every call and grants rewards only on the
    /// last use. For example, with a count of 3, the first two calls only cost, and the third
    /// rewards, reaches 0 and lets DieCancel remove the object.
    /// </summary>
    public void BotanyOne()  //采集植物
    {
        if (PlantKind == true)
        {
            if (TimesNumber == 0 || toilstate == Toilstate.ToilFalse)
            {
                Debug.Log("它需要一段时间生长出来");
            }
            else if (TimesNumber < 0)  //-1一次性
            {
                // Volume is taken from the saved Sound setting before the harvest sound plays.
                AudioSource Audio = gameObject.GetComponent<AudioSource>();
                Audio.volume = UiManager._Instance.playerdata.AcctonArchive[0].Sound;
                Audio.Play();
                //成功采集就修改状态

                toilstate = Toilstate.ToilFalse;
                // Energy and props are deducted before any reward, with no check here that the
                // player has enough.
                Tools.PlayerDeductEp(CostEp);
                Tools.PlayerCosProp(PropId, PropQTY);
                // Finds the active account by AcctonDataId and credits gold, experience and a new
                // buff to it. The level check reads UiManager's playerdata, while the experience
                // is written to the DataManager account.
                for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
                {
                    if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
                    {
                        if (ACC.Gold > 0)
                        {
                            DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Gold += ACC.Gold;
                            Tools.HinGoldPanel(Tools.StrHin(106) + "+" + ACC.Gold);
                        }
                        if (ACC.Exp > 0)
                        {
                            if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                            {
                                DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Exp += ACC.Exp;
                                Tools.HinExpPanel(Tools.StrHin(107) + "+" + ACC.Exp);
                            }
                        }
                        if (ACC.BuffId > 0)
                        {
                            PlayerBuff BuffNew = new PlayerBuff();
                            BuffNew.Id = ACC.BuffId;
                            DataManager._Instance.Curret.AcctonData[a].PlayerBuff.Add(BuffNew);
                        }
                        break;
                    }
                }
                // Called after the experience has been credited.
                Tools.PlayerIncreaseExp();

                //DieDropNpc掉落生物 打怪生物掉落也用这个
                if (ACC.DropNpc != 0)
                {
                    for (int a = 0; a < DataManager._Instance.dropnpc.Count; a++)
                    {
                        if (DataManager._Instance.dropnpc[a].Id == ACC.DropNpc)
                        {
                            // Random.Range(0, 10000) returns 0 to 9999, and a drop spawns when
                            // Ratio >= num. So Ratio 2500 succeeds for 2501 of 10000 rolls, about
                            // 25%, and Ratio 0 still succeeds 1 time in 10000.
                            int num = UnityEngine.Random.Range(0, 10000);
                            if (DataManager._Instance.dropnpc[a].Ratio >= num)
                            {
                                // The spawned object has its BoxCollider disabled and receives a
                                // DropEnemy whose go points back at this object.
                                GameObject Pn = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[a].NpcId,
                                    this.transform.position, 0, 0, 0, null, null, null, 0);
                                Pn.transform.position = this.transform.position;
                                Pn.GetComponent<BoxCollider>().enabled = false;
                                Pn.AddComponent<DropEnemy>();
                                Pn.GetComponent<DropEnemy>().go = this.gameObject;
                            }
                        }
                    }
                }
                //DieDropId掉落物品
                if (ACC.DropId != 0)
                {
                    // With no break, every drop entry whose Id matches is rolled through
                    // DropOutTWO by its index; a null result only logs.
                    for (int a = 0; a < DataManager._Instance.drop.Count; a++)
                    {
                        if (DataManager._Instance.drop[a].Id == ACC.DropId)
                        {
                            Product pr = Tools.DropOutTWO(a);
                            if (pr == null)
                            {
                                UnityEngine.Debug.Log("掉落物品不存在！");
                            }
                            else
                            {
                                Tools.PlayerGatherTWO(pr.PropId, pr.Amount);
                                Tools.UpdateAccount(DataManager._Instance.Curret);
                            }
                        }
                    }
                }
                // Guide progress: when the current guide step is Type 1 and targets this Id,
                // GuidePar counts up. On reaching Par, it resets and GuideId advances, and the
                // diary refreshes again one second later.
                for (int a = 0; a < DataManager._Instance.guide.Count; a++)
                {
                    if (DataManager._Instance.guide[a].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                    {
                        if (DataManager._Instance.guide[a].Type == 1 &&
                            Id == DataManager._Instance.guide[a].ObjId)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[a].Par)
                            {
                                Tools.HinPanel(Tools.StrHin(619));
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                // Invoke finds GuideR by its name string, so renaming that method
                                // silently stops the delayed refresh.
                                Invoke("GuideR", 1);
                            }
                        }
                        // Ends BotanyOne at the first guide entry matching GuideId; the one-time
                        // branch has nothing left to do after it.
                        return;
                    }
                }
            }
            else  //多
            {
                // True for every use except the last, which is the one that grants the rewards
                // below.
                if (TimesNumber - 1 > 0)
                {
                    AudioSource Audio = gameObject.GetComponent<AudioSource>();
                    Audio.volume = UiManager._Instance.playerdata.AcctonArchive[0].Sound;
                    Audio.Play();
                    Tools.PlayerDeductEp(CostEp);
                    Tools.PlayerCosProp(PropId, PropQTY);
                }
                else
                {
                    AudioSource Audio = gameObject.GetComponent<AudioSource>();
                    Audio.volume = UiManager._Instance.playerdata.AcctonArchive[0].Sound;
                    Audio.Play();
                    toilstate = Toilstate.ToilFalse;
                    Tools.PlayerDeductEp(CostEp);
                    Tools.PlayerCosProp(PropId, PropQTY);
                    for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
                    {
                        if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
                        {
                            if (ACC.Gold > 0)
                            {
                                DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Gold += ACC.Gold;
                                Tools.HinGoldPanel(Tools.StrHin(106) + "+" + ACC.Gold);
                            }
                            if (ACC.Exp > 0)
                            {
                                if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                                {
                                    DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Exp += ACC.Exp;
                                    Tools.HinExpPanel(Tools.StrHin(107) + "+" + ACC.Exp);
                                }
                            }
                            if (ACC.BuffId > 0)
                            {
                                PlayerBuff BuffNew = new PlayerBuff();
                                BuffNew.Id = ACC.BuffId;
                                DataManager._Instance.Curret.AcctonData[a].PlayerBuff.Add(BuffNew);
                            }
                            break;
                        }
                    }
                    Tools.PlayerIncreaseExp();

                    //DieDropNpc掉落生物 打怪生物掉落也用这个
                    if (ACC.DropNpc != 0)
                    {
                        for (int a = 0; a < DataManager._Instance.dropnpc.Count; a++)
                        {
                            if (DataManager._Instance.dropnpc[a].Id == ACC.DropNpc)
                            {
                                int num = UnityEngine.Random.Range(0, 10000);
                                if (DataManager._Instance.dropnpc[a].Ratio >= num)
                                {
                                    GameObject Pn = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[a].NpcId,
                                        this.transform.position, 0, 0, 0, null, null, null, 0);
                                    Pn.transform.position = this.transform.position;
                                    Pn.GetComponent<BoxCollider>().enabled = false;
                                    Pn.AddComponent<DropEnemy>();
                                    Pn.GetComponent<DropEnemy>().go = this.gameObject;
                                }
                            }
                        }
                    }
                    //DieDropId掉落物品
                    if (ACC.DropId != 0)
                    {
                        for (int a = 0; a < DataManager._Instance.drop.Count; a++)
                        {
                            if (DataManager._Instance.drop[a].Id == ACC.DropId)
                            {
                                Product pr = Tools.DropOutTWO(a);
                                if (pr == null)
                                {
                                    UnityEngine.Debug.Log("掉落物品不存在！");
                                }
                                else
                                {
                                    Tools.PlayerGatherTWO(pr.PropId, pr.Amount);
                                    Tools.UpdateAccount(DataManager._Instance.Curret);
                                }
                            }
                        }
                    }
                    for (int a = 0; a < DataManager._Instance.guide.Count; a++)
                    {
                        if (DataManager._Instance.guide[a].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                        {
                            if (DataManager._Instance.guide[a].Type == 1 &&
                                Id == DataManager._Instance.guide[a].ObjId)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                                UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                                if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[a].Par)
                                {
                                    Tools.HinPanel(Tools.StrHin(619));
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                    Invoke("GuideR", 1);
                                }
                            }
                            // Uses break rather than return, because the decrement and DieCancel
                            // below must still run.
                            break;
                        }
                    }
                }
                // Reached only for positive counts; DieCancel acts only once this reaches 0.
                TimesNumber -= 1;
                DieCancel();
            }
        }
    }
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }
    /// <summary>
    /// Does nothing until TimesNumber is 0. With Del 0, it advances active tasks, saves, resets the
    /// player's target and UI, and destroys the object. With Del 1, the object stays on layer 30
    /// and plays a Die animation instead.
    /// </summary>
    public void DieCancel()
    {
        if (ACC.Del == 0 && TimesNumber == 0)
        {
            for (int a = 0; a < UiManager._Instance.playerdata.PlayrTask.Count; a++)
            {
                // Each task in State 1 whose NpcId matches the Id of the player's current target
                // gets Number + 1, and moves to State 2 once Number reaches NpcNum.
                if (UiManager._Instance.playerdata.PlayrTask[a].State == 1)
                {
                    for (int b = 0; b < DataManager._Instance.task.Count; b++)
                    {
                        if (DataManager._Instance.task[b].Id == UiManager._Instance.playerdata.PlayrTask[a].Id)
                        {
                            // Reads the player's go, so this loop must run before that reference
                            // is cleared below.
                            if (DataManager._Instance.task[b].NpcId == UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Id)
                            {
                                UiManager._Instance.playerdata.PlayrTask[a].Number += 1;
                                if (UiManager._Instance.playerdata.PlayrTask[a].Number >= DataManager._Instance.task[b].NpcNum)
                                {
                                    UiManager._Instance.playerdata.PlayrTask[a].State = 2;
                                }
                            }
                        }
                    }
                }
            }
            Tools.UpdateAccount(DataManager._Instance.Curret);
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
            this.gameObject.layer = 30;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
            //肯定是挖矿状态
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEBt();
            if (Type == 9 && Category == 3)
            {
                // Requires a parent with a BoxCollider; that collider is turned back on before
                // this object is destroyed.
                transform.parent.GetComponent<BoxCollider>().enabled = true;
            }
            Destroy(this.gameObject);
        }
        else if(TimesNumber == 0 && ACC.Del == 1)
        {
            // The Die bool goes on this object's own Animator for Type 9 Category 4, on no
            // Animator for Type 8, and otherwise on the first child's Animator, which must exist.
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
            if (Type == 9 && Category == 4)
            {
                transform.GetComponent<Animator>().SetBool("Die", true);
            }
            else if (Type == 8)
            {
            }
            else
            {
                transform.GetChild(0).GetComponent<Animator>().SetBool("Die", true);
            }
            this.gameObject.layer = 30;
            //肯定是挖矿状态
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEBt();
        }
    }
    /// <summary>
    /// Returns early with no target or a downed player. Otherwise it subtracts Attack from both the
    /// target's PlayerMoveAi.Hp and the saved archive Hp, then saves, refreshes the UI and shows
    /// the damage; for example, Attack 1 takes archive Hp from 10 to 9.
    /// </summary>
    public void SubtractHp()
    {
        if (Go == null)
        {
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Hp < 1) //角色挂了
        {
            return;
        }
        Go.GetComponent<PlayerMoveAi>().Hp -= Attack;
        UiManager._Instance.playerdata.AcctonArchive[0].Hp -= Attack;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Tools.SubtractHp(Go.transform.position, Attack, 1);
        Tools.Dieing();
    }
    //物体血量不够
    public void HpInsufficient()  //怪物死亡    
    {
        // Setting isBusy keeps PreyAtt from moving the dying creature. isTrue is cleared last,
        // after DieDrop, so the rewards are not granted twice.
        isBusy = true;
        this.gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        this.gameObject.GetComponent<Animator>().SetTrigger("Die");
        UnityEngine.Debug.Log("挂了");
        DieDrop();
        isTrue = false;
    }
    //死亡掉落信息
    public void DieDrop()
    {
        // Credits DieExp to the active account only while its level is below MaxLV. Drops use the
        // same 0 to 9999 roll as BotanyOne, but they fire only for positive ids, and a null
        // product is skipped without a log.
        for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
        {
            if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                if (DieExp > 0)
                {
                    if (DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].LV < DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].MaxLV)
                    {
                        DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Exp += DieExp;
                        Tools.HinExpPanel(Tools.StrHin(107) + "+" + DieExp);
                    }
                }
                break;
            }
        }
        Tools.PlayerIncreaseExp();
        if (DieDropNpc > 0)
        {
            for (int a = 0; a < DataManager._Instance.dropnpc.Count; a++)
            {
                if (DataManager._Instance.dropnpc[a].Id == DieDropNpc)
                {
                    int num = UnityEngine.Random.Range(0, 10000);
                    if (DataManager._Instance.dropnpc[a].Ratio >= num)
                    {
                        GameObject Pn = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[a].NpcId,
                            this.transform.position, 0, 0, 0, null, null, null, 0);
                        Pn.transform.position = this.transform.position;
                        Pn.GetComponent<BoxCollider>().enabled = false;
                        Pn.AddComponent<DropEnemy>();
                        Pn.GetComponent<DropEnemy>().go = this.gameObject;
                    }
                }
            }
        }
        if (DieDropId > 0)
        {
            for (int a = 0; a < DataManager._Instance.drop.Count; a++)
            {
                if (DataManager._Instance.drop[a].Id == DieDropId)
                {
                    Product pr = Tools.DropOutTWO(a);
                    if (pr != null)
                    {
                        Tools.PlayerGatherTWO(pr.PropId, pr.Amount);
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                    }
                }
            }
        }
    }
}
