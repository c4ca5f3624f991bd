/*
 * Carries out the player's action moments through the shared PlayerMoveAi reached via UiManager.
 * Its methods clear busy and attack states, start harvesting on the current target, fire
 * projectiles along the parent's forward axis and spawn slash effects on the player. They also
 * step the attack combo on this object's Animator and advance the main panel's fishing stage.
 * SubtractHp deals damage to PlayerMoveAi.go, with GoType choosing between an enemy and a prey. A
 * kill counts toward active kill tasks, and the account is then saved.
 */
using UnityEngine;

public class PlayerAction : MonoBehaviour
{
    public bool isBusy;
    public int Attack;
    public int attnum;
    public int SubtractPower = 1;

    /// <summary>
    /// The distance ahead at which IsArchery places the projectile's target point.
    /// </summary>
    public float Range;
    void OnTriggerEnter(Collider other)
    {
        
    }
    /// <summary>
    /// Reverts to NormalIdle only from Fight_Attack, so any other state set in the meantime is
    /// kept.
    /// </summary>
    void OutAtt()
    {
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().switcher == Switch.Fight_Attack)
        {
            Debug.Log("改变");
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().switcher = Switch.NormalIdle;
        }
    }
    /// <summary>
    /// Clears the busy flag both here and on the player's PlayerMoveAi, since both are read
    /// separately.
    /// </summary>
    void OutBusy()
    {

        isBusy = false;
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().isBusy = false;
    }
    /// <summary>
    /// Dispatches on the target's tag. "Res" calls BotanyInteraction.BotanyOne, and "Prey" calls
    /// PreyMoveAi.BotanyOne and refreshes the main panel. No target, or any other tag, does
    /// nothing.
    /// </summary>
    void PlayerWork()
    {
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go==null)
        {
            return;
        }
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.tag == "Res")
        {
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<BotanyInteraction>().BotanyOne();
        }else if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.tag =="Prey")
        {
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().BotanyOne();
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        }

        
    }
    /// <summary>
    /// Starts the projectile 0.5 units ahead and 1 up, and aims 15.5 ahead at the same height, so
    /// the path stays level. For example, at the origin facing +z: from (0,1,0.5) to (0,1,15.5), at
    /// speed 50.
    /// </summary>
    void IsBullet()
    {
        Vector3 startOffset = transform.parent.forward;
        
        startOffset = startOffset.normalized * 0.5f;
        Vector3 temPos1 = new Vector3(transform.position.x + startOffset.x, transform.position.y + startOffset.y + 1, transform.position.z + startOffset.z);

        Vector3 targetOffset = transform.parent.forward;
    
        targetOffset = targetOffset.normalized * 15.5f;
        Vector3 temPos2 = new Vector3(transform.position.x + targetOffset.x, transform.position.y + targetOffset.y + 1, transform.position.z + targetOffset.z); 
        GameObject monsterAttack = GameObject.Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
        monsterAttack.transform.position = temPos1;
        monsterAttack.AddComponent<Trajectory>();
        monsterAttack.GetComponent<Trajectory>().harm = Attack;
        monsterAttack.GetComponent<Trajectory>().Pos = temPos2;
        monsterAttack.GetComponent<Trajectory>().height = 0.5f;
        monsterAttack.GetComponent<Trajectory>().speed  = 50;
        monsterAttack.GetComponent<Trajectory>().Type = 1;
        monsterAttack.GetComponent<Trajectory>().Init();
        monsterAttack.GetComponent<Trajectory>().iskai = true;
    }
    /// <summary>
    /// Aims Range units ahead but without the extra 1 of height, so the projectile drops one unit
    /// over its flight. For example, at the origin facing +z with Range 10: from (0,1,0.5) to
    /// (0,0,10). Speed is not set here, so Trajectory keeps its own value.
    /// </summary>
    void IsArchery()
    {
        Vector3 startOffset = transform.parent.forward;
        
        startOffset = startOffset.normalized * 0.5f;
        Vector3 temPos1 = new Vector3(transform.position.x + startOffset.x, transform.position.y + startOffset.y + 1, transform.position.z + startOffset.z);

        Vector3 targetOffset = transform.parent.forward;

        targetOffset = targetOffset.normalized * Range;
        Vector3 temPos2 = new Vector3(transform.position.x + targetOffset.x, transform.position.y + targetOffset.y, transform.position.z + targetOffset.z);
        GameObject monsterAttack = GameObject.Instantiate(Resources.Load("Obj/Npc/jian") as GameObject);
        monsterAttack.transform.position = temPos1;
        monsterAttack.AddComponent<Trajectory>();
        monsterAttack.GetComponent<Trajectory>().harm = Attack;
        monsterAttack.GetComponent<Trajectory>().Pos = temPos2;
        monsterAttack.GetComponent<Trajectory>().height = 0.5f;
        monsterAttack.GetComponent<Trajectory>().Type = 1;
        monsterAttack.GetComponent<Trajectory>().Init();
        monsterAttack.GetComponent<Trajectory>().iskai = true;
    }
    /// <summary>
    /// Steps the combo counter 0, 1, 2, 3, 4 and then back to 0. At 4 the test attnum &gt; 3 holds
    /// and resets it.
    /// </summary>
    private void AttUp()
    {
        if (attnum >3)
        {
            attnum = 0;
        }
        else {
            attnum += 1;
        }
        gameObject.GetComponent<Animator>().SetInteger("AttNum", attnum);
    }
    /// <summary>
    /// Ends the combo early by resetting the counter the Animator reads.
    /// </summary>
    private void AttOver()
    {
        attnum = 0;
        gameObject.GetComponent<Animator>().SetInteger("AttNum",attnum);
    }
    /// <summary>
    /// Spawns the dg_01 effect as a child of the player, matches its position and rotation, and
    /// plays the particle system on its first child. IsEffB to IsEffD do the same with dg_02 to
    /// dg_04.
    /// </summary>
    private void IsEffA()
    {
        GameObject MDU = (GameObject)(GameObject.Instantiate(Resources.Load("Obj/Effects/dg_01")));
        MDU.transform.SetParent(UiManager._Instance.player.transform);
        MDU.transform.position = UiManager._Instance.player.transform.position;
        MDU.transform.rotation = UiManager._Instance.player.transform.rotation;
        MDU.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }

    private void IsEffB()
    {
        GameObject MDU = (GameObject)(GameObject.Instantiate(Resources.Load("Obj/Effects/dg_02")));
        MDU.transform.SetParent(UiManager._Instance.player.transform);
        MDU.transform.position = UiManager._Instance.player.transform.position;
        MDU.transform.rotation = UiManager._Instance.player.transform.rotation;
        MDU.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }


    private void IsEffC()
    {
        GameObject MDU = (GameObject)(GameObject.Instantiate(Resources.Load("Obj/Effects/dg_03")));
        MDU.transform.SetParent(UiManager._Instance.player.transform);
        MDU.transform.position = UiManager._Instance.player.transform.position;
        MDU.transform.rotation = UiManager._Instance.player.transform.rotation;
        MDU.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }


    private void IsEffD()
    {
        GameObject MDU = (GameObject)(GameObject.Instantiate(Resources.Load("Obj/Effects/dg_04")));
        MDU.transform.SetParent(UiManager._Instance.player.transform);
        MDU.transform.position = UiManager._Instance.player.transform.position;
        MDU.transform.rotation = UiManager._Instance.player.transform.rotation;
        MDU.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// Fishing stages on MainPanelctrl.fish run 1 here, 2 in InFish, 3 in OutFish and 0 in
    /// OverFish.
    /// </summary>
    private void IsFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish =1;
    
        gameObject.GetComponent<Animator>().SetBool("fishok",true);
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Fish();
    }

    private void InFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 2;
    }
    private void OutFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 3;
    }
    /// <summary>
    /// Besides clearing the stage, this resets the combo counter so the next attack starts from 0.
    /// </summary>
    private void OverFish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 0;
        attnum = 0;
        gameObject.GetComponent<Animator>().SetInteger("AttNum", attnum);
    }
    /// <summary>
    /// The guards run in order: there must be a target, isAttack must be set, and the target must
    /// be within MaxAttRange from the first AcctonArchive entry. GoType 0 then deals nothing, 1
    /// damages an EnemyMoveAi and 2 a PreyMoveAi.
    /// </summary>
    private void SubtractHp()
    {
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go == null)
        {
            return;
        }
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().isAttack==false)
        {
            return;
        }
        // Out of range, the hit only logs the distance against the limit and deals no damage.
        if (Vector3.Distance(UiManager._Instance.player.transform.position, UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.position) > UiManager._Instance.playerdata.AcctonArchive[0].MaxAttRange)
        {
            Debug.Log(Vector3.Distance(UiManager._Instance.player.transform.position, UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.position) +"/"+ UiManager._Instance.playerdata.AcctonArchive[0].MaxAttRange);
            return;
        }
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoType == 0)
        {
            return;

        }
        else if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoType == 1)
        {
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go == null)
            {
                return;
            }
           
            // A target already at 0 Hp takes no damage, so a kill cannot be counted twice.
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp<1)
            {
                return;
            }

            // Damage is capped at the remaining Hp. For example, Attack 30 against Hp 12 leaves Hp
            // 0 and shows 12. The Attack field itself keeps the lowered value after this call.
            if (Attack >= UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp)
            {
                Attack = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp;
            }
            int add = Attack;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp -= add;
            Tools.SubtractHp(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.position, add, 0);

            // On a kill, every active task (State 1) whose definition has the same Id and whose
            // NpcId equals the target's Id gains one. Reaching NpcNum sets State 2; for example,
            // with NpcNum 5, a Number of 4 becomes 5 and completes.
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Hp < 1)
            {
                
                for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayrTask[i].State == 1)
                    {
                        for (int j = 0; j < DataManager._Instance.task.Count; j++)
                        {
                            if (DataManager._Instance.task[j].Id == UiManager._Instance.playerdata.PlayrTask[i].Id && DataManager._Instance.task[j].NpcId== UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<EnemyMoveAi>().Id)
                            {
                               // The assignment together with += adds one in total.
                               UiManager._Instance.playerdata.PlayrTask[i].Number = UiManager._Instance.playerdata.PlayrTask[i].Number+=1;
                                    Debug.Log( UiManager._Instance.playerdata.PlayrTask[i].Number);
                                    if (UiManager._Instance.playerdata.PlayrTask[i].Number >= DataManager._Instance.task[j].NpcNum)
                                {
                                    UiManager._Instance.playerdata.PlayrTask[i].State = 2;
                                }
                            }
                        }
                    }
                }
                // Saves the account once, after all matching tasks are updated.
                Tools.UpdateAccount(DataManager._Instance.Curret);
               
                
            }

        }
        else if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoType == 2)
        {
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go == null)
            {
                return;
            }
            
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp < 1)
            {
                return;
            }

            if (Attack>= UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp)
            {
                Attack = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp;
            }
            int add = Attack;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp -= add;
            // A hit prey is given the player as Go, FindEnd is called and isAtt is set before the
            // damage is shown.
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Go = UiManager._Instance.player;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().FindEnd();
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().isAtt = true;

            Tools.SubtractHp(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.position, add, 0);
            // Prey kills update kill tasks the same way as enemy kills, matched on PreyMoveAi.Id.
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Hp < 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.PlayrTask.Count; i++)
                {
                    if (UiManager._Instance.playerdata.PlayrTask[i].State == 1)
                    {
                        for (int j = 0; j < DataManager._Instance.task.Count; j++)
                        {
                            if (DataManager._Instance.task[j].Id == UiManager._Instance.playerdata.PlayrTask[i].Id && DataManager._Instance.task[j].NpcId == UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<PreyMoveAi>().Id)
                            {
                                UiManager._Instance.playerdata.PlayrTask[i].Number = UiManager._Instance.playerdata.PlayrTask[i].Number += 1;
                                Debug.Log(UiManager._Instance.playerdata.PlayrTask[i].Number);
                                if (UiManager._Instance.playerdata.PlayrTask[i].Number >= DataManager._Instance.task[j].NpcNum)
                                {
                                    UiManager._Instance.playerdata.PlayrTask[i].State = 2;
                                }
                            }
                        }
                    }
                }
                Tools.UpdateAccount(DataManager._Instance.Curret);
            }
        }



    }
}
