/*
 * Drives one enemy from Update. A trigger contact with the player sets the target Go and, unless
 * the player crouches, an alert state; the alert becomes a chase within 6 units, and EnemtMover
 * then walks toward the player and starts attacks through Animator parameters. isBusy, set when an
 * attack starts, halts walking until OutBusy clears it, and none of InBusy, OutBusy, AttNumUp,
 * IsArchery or SubtractHp is called within this class. At 0 Hp, HpInsufficient plays the death
 * animation, grants experience and drops, and the object is destroyed 10 seconds later.
 */
using System;
using UnityEngine;

/// <summary>
/// 敌人移动
/// </summary>
public class EnemyMoveAi : MonoBehaviour
{
    //-------------------------------数据库
    public int Id;
    public int Type;
    public int Category;//种类
    public float Speed;
    public int DieDropId;//drop_id
    public int DieDropNpc;//掉落id
    public int DieExp;//掉落经验
    public int AttNum = 0;//攻击招式次数
    public int Name;//名字
    public bool isKZ;//是否空中
    //-------------------------------数据库
    public GameObject Go;
    /// <summary>
    /// Attack is the damage per hit in SubtractHp and the harm given to arrows spawned by
    /// IsArchery.
    /// </summary>
    public int Hp = 10;
    public int Attack = 1;//攻击
    /// <summary>
    /// Set to false whenever an attack starts; SubtractHp deals damage only while it is false.
    /// </summary>
    private bool SubtractPlayerHp;//是否减去角色血量
    private bool isTrue = true;
    public bool IsFollow;//是否跟随主角
    /// <summary>
    /// True from the start of an attack until OutBusy; while set, EnemtMover neither walks nor
    /// follows its detour, though it still turns to face the target.
    /// </summary>
    private bool isBusy;
    /// <summary>
    /// Alert state set by the trigger callbacks: the enemy faces the player but stands still until
    /// the player comes within 6 units or moves beyond 8.
    /// </summary>
    private bool isYd;
    System.Random random;
    //-------------------------------
    private float OverTime = 10;
    /// <summary>
    /// While true, EnemtMover walks toward End instead of the player, and it clears the flag once
    /// within 0.5 units of End.
    /// </summary>
    private bool Dbzudang;//被击退
    /// <summary>
    /// Detour point written by FindOther and FindLeave, always at y = 2.
    /// </summary>
    private Vector3 End;
    private bool Over;

    // Update is called once per frame
    void Update()
    {
        // Death handling runs once, guarded by isTrue. Over then starts a 10-second countdown to
        // Destroy. A dead enemy drops its target, so no check below starts a chase again.
        if (Hp <= 0)
        {
            IsFollow = false;
            isYd = false;
            Go = null;
            if (isTrue)
            {
                //死亡
                HpInsufficient();
            }
        }
        #region 移动
        if (isYd)
        {
            // An enemy that is already chasing leaves the alert state at once.
            if (IsFollow)
            {
                isYd = false;
            }
            else
            {
                // Between 6 and 8 units the enemy keeps watching with Speed 0; closer starts the
                // chase, farther drops the target. At 7 units it keeps facing the player, at 9 it
                // forgets them.
                if (Vector3.Distance(transform.position, Go.transform.position) < 6f)
                {
                    isYd = false;
                    IsFollow = true;
                    gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                }
                else
                {
                    transform.LookAt(Go.transform);
                    gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    if (Vector3.Distance(transform.position, Go.transform.position) > 8f)
                    {
                        isYd = false;
                        Go = null;
                        gameObject.GetComponent<Animator>().SetBool("isAtt", false);
                    }
                    else
                    {
                        gameObject.GetComponent<Animator>().SetBool("isAtt", true);

                    }
                }
            }
        }
        if (IsFollow)
        {
            // The chase advances only while UiManager allows attacks; otherwise IsFollow stays set
            // but the enemy does not move.
            if (UiManager._Instance.isWhetherAttack)
            {
                EnemtMover(Go);
                // When the saved player Hp falls below 1, the enemy stops and clears its target.
                if (UiManager._Instance.playerdata.AcctonArchive[0].Hp < 1)
                {
                    Go = null;
                    IsFollow = false;
                    gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    gameObject.GetComponent<Animator>().SetBool("isAtt", false);
                }
            }
        }
        // A target remembered without an alert, as when a crouching player entered the trigger,
        // can still start a chase by standing inside a 60-degree sector 3 units deep in front of
        // the enemy.
        if (!isYd && Go != null && !IsFollow)
        {
            if (SectorDetect.UmbrellaAttact(transform, Go.transform, 60f, 3f))
            {
                IsFollow = true;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Skill();
            }
        }
        #endregion
        // Over is set only by HpInsufficient, so this countdown runs only for a dead enemy.
        if (Over)
        {
            OverTime -= Time.deltaTime;
            if (OverTime <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
    //对主角触发事件
    private void OnTriggerEnter(Collider other)
    {

        // Only a collider tagged Role and named Player, met while this enemy has Hp above 0,
        // becomes the target; a crouching player is remembered but raises no alert.
        if (other.tag == "Role")
        {
            if (Hp > 0)
            {
                if (other.transform.name == "Player")
                {
                    Go = other.gameObject;
                    if (Go.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                    {
                        isYd = false;
                    }
                    else
                    {
                        isYd = true;
                    }
                    gameObject.GetComponent<Animator>().SetBool("isDel", false);
                }
            }
        }
    }

    /// <summary>
    /// Runs on each physics step while the player stays inside, so a player who stands up from a
    /// crouch inside the trigger raises the alert without a new entry; unlike entry, it leaves
    /// isDel alone.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {

        if (other.tag == "Role")
        {
            if (Hp > 0)
            {
                if (other.transform.name == "Player")
                {
                    Go = other.gameObject;
                    if (Go.gameObject.GetComponent<PlayerMoveAi>().switcher == Switch.Crouch)
                    {
                        isYd = false;
                    }
                    else
                    {
                        isYd = true;
                    }
                }
            }

        }
    }
    /// <summary>
    /// Sets End 5 units toward the enemy's right at y = 2. EnemtMover walks there before it
    /// resumes the chase.
    /// </summary>
    public void FindOther(GameObject ZD)
    {
        // The right vector is flattened before normalizing so the detour covers 5 units on the
        // ground even if the enemy is tilted; an enemy at (10, 0, 3) facing +z gets End (15, 2,
        // 3).
        Vector3 dir = new Vector3(transform.right.x, 0, transform.right.z);
        dir = dir.normalized;
        dir = dir * 5f;
        End = new Vector3(transform.position.x + dir.x, 2, transform.position.z + dir.z);
        transform.LookAt(End);
        Dbzudang = true;
    }

    /// <summary>
    /// Picks a point 5 units away on both x and z, on the far side from ZD. With ZD at higher x and
    /// higher z, an enemy at (0, 0, 0) heads for (-5, 2, -5). An equal x or z counts as ZD being on
    /// the lower side, which gives +5 on that axis.
    /// </summary>
    public void FindLeave(GameObject ZD)
    {
        Vector3 dir = transform.position;
        if (ZD.transform.position.x > transform.position.x)
        {
            if (ZD.transform.position.z > transform.position.z)
            {

                dir = new Vector3(dir.x - 5f, dir.y, dir.z - 5f);
            }
            else
            {

                dir = new Vector3(dir.x - 5f, dir.y, dir.z + 5f);
            }

        }
        else
        {
            if (ZD.transform.position.z > transform.position.z)
            {
                dir = new Vector3(dir.x + 5f, dir.y, dir.z - 5f);

            }
            else
            {
                dir = new Vector3(dir.x + 5f, dir.y, dir.z + 5f);
            }

        }
        End = new Vector3(dir.x, 2, dir.z);
        transform.LookAt(End);
        Dbzudang = true;
    }

    /// <summary>
    /// 敌人 移动
    /// </summary>
    public void EnemtMover(GameObject end)
    {
        // A pending detour takes priority over the chase and heads for End instead of end.
        if (Dbzudang)
        {
            if (!isBusy)
            {
                gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                gameObject.GetComponent<Animator>().SetFloat("Speed", 4);
                transform.position = Vector3.MoveTowards(transform.position, End, 4 * Time.deltaTime);
            }
            if (Vector3.Distance(transform.position, End) < 0.5f)
            {
                Dbzudang = false;
            }
        }
        else
        {

            // Category 2 has a longer reach: it stops within 6 units and attacks in a 60-degree
            // sector 7 deep, while other categories stop within 2 units and use a sector 3 deep.
            if (Category != 2)//大部分npc
            {
                if (Vector3.Distance(transform.position, end.transform.position) < 2)
                {
                    gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    transform.LookAt(end.transform);
                    if (SectorDetect.UmbrellaAttact(transform, end.transform, 60f, 3f))
                    {
                        // Starting an attack rearms SubtractHp and sets isBusy, so the enemy
                        // stands still until OutBusy. AttType is 1, 4 or 2 for Category 1, 2 or 3
                        // and is left unchanged for other categories.
                        SubtractPlayerHp = false;
                        isBusy = true;
                        gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                        gameObject.GetComponent<Animator>().SetTrigger("Attack");
                        if (Category == 1)
                        {
                            gameObject.GetComponent<Animator>().SetInteger("AttType", 1);
                        }
                        else if (Category == 2)
                        {
                            gameObject.GetComponent<Animator>().SetInteger("AttType", 4);
                        }
                        else if (Category == 3)
                        {
                            gameObject.GetComponent<Animator>().SetInteger("AttType", 2);
                        }
                    }
                    else
                    {
                        transform.LookAt(end.transform);
                    }
                }
                else
                {
                    // Out of reach, the enemy faces Go but walks toward end at 4 units per second,
                    // unless an attack is still in progress.
                    transform.LookAt(Go.transform);
                    if (!isBusy)
                    {
                        gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                        gameObject.GetComponent<Animator>().SetFloat("Speed", 4);
                        transform.position = Vector3.MoveTowards(transform.position, end.transform.position, 4 * Time.deltaTime);
                    }
                }
            }
            else
            {
                if (Vector3.Distance(transform.position, end.transform.position) < 6f)
                {
                    gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    transform.LookAt(end.transform);
                    if (SectorDetect.UmbrellaAttact(transform, end.transform, 60f, 7f))
                    {
                        SubtractPlayerHp = false;
                        isBusy = true;
                        gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                        gameObject.GetComponent<Animator>().SetTrigger("Attack");
                        if (Category == 1)
                        {
                            gameObject.GetComponent<Animator>().SetInteger("AttType", 1);
                        }
                        else if (Category == 2)
                        {
                            gameObject.GetComponent<Animator>().SetInteger("AttType", 4);
                        }
                        else if (Category == 3)
                        {
                            gameObject.GetComponent<Animator>().SetInteger("AttType", 2);
                        }
                    }
                    else
                    {
                        transform.LookAt(end.transform);
                    }
                }
                else
                {
                    transform.LookAt(Go.transform);
                    if (!isBusy)
                    {
                        gameObject.GetComponent<Animator>().SetBool("isAtt", true);
                        gameObject.GetComponent<Animator>().SetFloat("Speed", 4);
                        transform.position = Vector3.MoveTowards(transform.position, end.transform.position, 4 * Time.deltaTime);
                    }
                }
            }
        }

    }


    //已进入繁忙状态
    private void InBusy()
    {
        isBusy = true;
    }

    void OutAtt()
    {
    }

    private void OutBusy()
    {
        isBusy = false;
    }

    void AttNumUp()
    {

        // AttNum climbs by one per call up to 3. From 3 it jumps to a random 0, 1 or 2, since Next
        // excludes its upper bound, with the Random reseeded from the whole seconds of Time.time;
        // so 2 goes to 3, and 3 goes to 0, 1 or 2.
        if (AttNum == 3)
        {
            random = new System.Random((int)Time.time);
            AttNum = random.Next(0, 3);
        }
        else
        {
            AttNum++;
        }
        gameObject.GetComponent<Animator>().SetInteger("AttNum", AttNum);
    }
    void IsArchery()
    {
        // The arrow starts 0.5 units from the enemy toward the player and 1 unit higher.
        Vector3 dir = UiManager._Instance.player.transform.position - transform.position;
        dir = dir.normalized;
        dir = dir * 0.5f;
        Vector3 star = new Vector3(transform.position.x + dir.x, transform.position.y + dir.y + 1, transform.position.z + dir.z);
        GameObject go = Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
        go.transform.position = star;
        if (Go != null)
        {
            go.transform.LookAt(Go.transform);
        }
        go.AddComponent<Trajectory>();
        go.GetComponent<Trajectory>().harm = Attack;
        // The Trajectory aims at where the player stands at the moment of firing, with height 0.5,
        // or 1.2 when isplayerMount is not 0; Init is called only after harm, Pos, height and Type
        // are set.
        go.GetComponent<Trajectory>().Pos = UiManager._Instance.player.transform.position;
        if (UiManager._Instance.isplayerMount == 0)
        {
            go.GetComponent<Trajectory>().height = 0.5f;
        }
        else
        {
            go.GetComponent<Trajectory>().height = 1.2f;
        }
        go.GetComponent<Trajectory>().Type = 2;
        go.GetComponent<Trajectory>().Init();
        go.GetComponent<Trajectory>().iskai = true;
    }
    /// <summary>
    /// 减去主角血量
    /// </summary>
    public void SubtractHp()
    {
        // Skips the hit when there is no target or the player's Hp is already below 1. Otherwise
        // the same Attack comes off both the live PlayerMoveAi Hp and the saved account Hp, and Hp
        // can pass 0, as in 5 - 8 = -3. The account is then saved and the panel refreshed before
        // the damage number shows.
        if (!SubtractPlayerHp)
        {
            if (Go == null)
            {
                return;
            }
            if (Go.GetComponent<PlayerMoveAi>().Hp < 1)
            {
                return;
            }
            // An open ReadPanel is closed through Back before the damage is applied.
            if (UiManager._Instance.ReadPanel)
            {
                UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
            }
            Go.GetComponent<PlayerMoveAi>().Hp -= Attack;
            UiManager._Instance.playerdata.AcctonArchive[0].Hp -= Attack;
            Tools.UpdateAccount(DataManager._Instance.Curret);
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
            Tools.SubtractHp(Go.transform.position, Attack, 1);
            Tools.Dieing();
        }
        else
        {
            Debug.Log("攻击目标丢失");
        }
    }
    /// <summary>
    /// 生命值为0
    /// </summary>
    public void HpInsufficient()
    {
        gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        gameObject.GetComponent<Animator>().SetBool("isDel", true);
        gameObject.GetComponent<Animator>().SetBool("isAtt", false);
        gameObject.GetComponent<Animator>().SetTrigger("Die");
        gameObject.GetComponent<Animator>().SetBool("isSuf", false);
        // Destroy takes effect at the end of the frame, so childCount and the child indexes stay
        // stable during this loop.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == "ND")
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }

        // Only a CapsuleCollider is removed; other colliders on the object stay.
        Collider collider = gameObject.GetComponent<CapsuleCollider>();
        if (collider != null)
        {
            Destroy(collider);
        }
        // DieDrop runs before isTrue is cleared, and the cleared isTrue keeps later frames from
        // repeating it; Over starts the 10-second removal.
        DieDrop();
        isTrue = false;
        Over = true;
    }
    /// <summary>
    /// 死亡掉落
    /// </summary>
    public void DieDrop()
    {
        // Experience goes to the account entry whose Id matches AcctonDataId, and only when DieExp
        // is positive and the level in UiManager's player data is below MaxLV. The loop stops at
        // the first match, and PlayerIncreaseExp runs after it in every case.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                if (DieExp > 0 && UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
                {
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp += DieExp;
                    Tools.HinExpPanel(Tools.StrHin(107) + "+" + DieExp);
                }
                break;
            }
        }
        Tools.PlayerIncreaseExp();
        if (DieDropNpc > 0)
        {
            // Each dropnpc entry with a matching Id rolls on its own, so duplicate entries can
            // spawn several drops.
            for (int j = 0; j < DataManager._Instance.dropnpc.Count; j++)
            {
                if (DataManager._Instance.dropnpc[j].Id == DieDropNpc)
                {
                    // Ratio is out of 10000. num is 0 to 9999 and the drop happens when Ratio >
                    // num, so Ratio 2500 gives 2500/10000, and Ratio 0 never drops.
                    int num = UnityEngine.Random.Range(0, 10000);
                    if (DataManager._Instance.dropnpc[j].Ratio > num)
                    {
                        // The spawned drop starts with its BoxCollider off; DropEnemy, given this
                        // enemy as go, hops it outward from here and enables the collider once it
                        // comes to rest.
                        GameObject createGo = Tools.GenerateTWO(0, DataManager._Instance.dropnpc[j].NpcId, transform.position, 0f, 0f, 0f, null, null, null, 0);
                        createGo.transform.position = transform.position;
                        createGo.GetComponent<BoxCollider>().enabled = false;
                        createGo.AddComponent<DropEnemy>();
                        createGo.GetComponent<DropEnemy>().go = gameObject;
                    }
                }
            }
        }
        if (DieDropId > 0)
        {
            // Every drop entry with a matching Id is rolled through DropOutTWO; a null product
            // gives nothing, otherwise the item is added to the player and the account saved.
            for (int k = 0; k < DataManager._Instance.drop.Count; k++)
            {
                if (DataManager._Instance.drop[k].Id == DieDropId)
                {
                    Product product = Tools.DropOutTWO(k);
                    if (product != null)
                    {
                        Tools.PlayerGatherTWO(product.PropId, product.Amount);
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                    }
                }
            }
        }
    }
    public void BUff()
    {
    }


}
