/*
 * Drives the player character in a Unity scene: it turns and moves the body from a joystick
 * listener registered in Init and from keyboard axes in Update, and runs scripted walks and turns.
 * It also tracks one interaction target in go. Trigger enter and exit events, plus downward sphere
 * casts in FindEB, choose that target, and FindOpt turns its tag and category into an Opt code,
 * name, id and GoType for the main panel. PlayerWork, PlayerAttack, PlayerArchery and PlayerFish
 * act only when isBusy is false, the player is not mounted and PlayerPower suffices; starting an
 * action sets isBusy, which only OutBusy clears here. The position is autosaved ten seconds after
 * start and then every sixty seconds while archive Hp is above 0. Init needs joystick assigned,
 * and SkillRelease calls Init again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMoveAi : MonoBehaviour
{
    /// <summary>
    /// SkillRelease(false) copies this into speed, so it is the speed restored when the crouch
    /// state ends; with the defaults the player goes from 2 back to 4.
    /// </summary>
    public float Ospeed=4;                                                                  //原始速度
    /// <summary>
    /// Speed used while SkillRelease(true) is in effect; with the default of 2 against Ospeed 4,
    /// crouched movement covers half the distance per second.
    /// </summary>
    float BuffSpeeed=2;
    /// <summary>
    /// Shared by joystick, keyboard and scripted walking, and fed to the Speed animator parameter.
    /// Mounted joystick movement overwrites it with the matching car's Speen value; in this class
    /// only SkillRelease writes it back.
    /// </summary>
    public float speed = 4;                                                                 //移动速度
    float Hspeed = 80;                                                                      //转头速度
    
    /// <summary>
    /// Init loads this from archive slot 0 and calls Tools.Dieing when it is zero or below.
    /// </summary>
    public int Hp = 10;                                                                     //玩家血量
    /// <summary>
    /// Each attack or aim deducts this from PlayerPower, and it is also the least PlayerPower those
    /// actions need; with the default 1, a player at 0 power cannot attack.
    /// </summary>
    public int SubtractPower = 1;                                                           //攻击时候要减小的体力值
    private InterludePlayer Interludeplayer;
    public bool isPlayerGatherL=true;                                                       //玩家是否选择打开采集
    /// <summary>
    /// Start and Init both fetch it. Moving sets FreezeRotation and standing still sets FreezeAll,
    /// so the resting body is held in place by physics while the transform itself is moved directly
    /// by Translate.
    /// </summary>
    public Rigidbody rig;                                                                       //获取角色刚体
    CapsuleCollider controller;                                                                 //角色胶囊碰撞器
    /// <summary>
    /// Layer 21 as a bit mask (1 &lt;&lt; 21 = 2097152). FindEB casts against it first, so an
    /// object on layer 21 anywhere in the cast wins over one on layer 22.
    /// </summary>
    LayerMask mask_e = 1 << 21;
    /// <summary>
    /// Layer 22 mask, tried by FindEB only when the layer 21 cast hits nothing.
    /// </summary>
    LayerMask mask_b = 1 << 22;
    /// <summary>
    /// Must be assigned before Init runs, since Init registers the movement listener on its
    /// OnValueChanged event.
    /// </summary>
    public Joystick joystick;                                                                        //获取摇杆
    /// <summary>
    /// Set true by FindOpt for attackable Enemy and Prey targets and false for the other target
    /// tags it handles.
    /// </summary>
    public bool isAttack;                                                                       //决定是攻击还是打开
    /// <summary>
    /// Written by Init and the action methods; nothing in this class reads it back.
    /// </summary>
    public Switch switcher;

    /// <summary>
    /// Every movement path and action method returns early while this is true, and starting a map
    /// shift or an action sets it. OutBusy is the only place in this class that clears it. In
    /// Update the busy check returns from the whole method, so scripted walking and turning also
    /// pause while busy.
    /// </summary>
    public bool isBusy;                                                                         //玩家是否是忙碌状态

    public bool isRide;
    bool isDie;
    public bool isShe;

    /// <summary>
    /// hit_e and hit_b receive the FindEB sphere cast results for layers 21 and 22.
    /// </summary>
    RaycastHit hit_e;
    RaycastHit hit_b;
    RaycastHit hit;
    /// <summary>
    /// Found as the child named Laser in Start and hidden there; Archery hides it again when a shot
    /// is released, and nothing in this class turns it on.
    /// </summary>
    public LineRenderer Laser;
    /// <summary>
    /// Switches Fish between its two phases: true means the next call casts, false means it pulls.
    /// LateUpdate sets it back to true after the 10 second timeout.
    /// </summary>
    bool isFish = true;
    /// <summary>
    /// While true, Update walks the player toward destination until it is within 0.1 units; plot()
    /// sets it and the walk clears it.
    /// </summary>
    public bool isPlot;

    /// <summary>
    /// Overwritten with speed on every scripted-walk frame, so setting it from outside does not
    /// change the walk.
    /// </summary>
    public float speedplot;
    /// <summary>
    /// World position the scripted walk heads for; set it before calling plot().
    /// </summary>
    public Vector3 destination;

    /// <summary>
    /// While true, Update rotates toward Rotdestination by Rotspeedplot each frame; Rotplot() sets
    /// it.
    /// </summary>
    public bool RotisPlot;

    /// <summary>
    /// Largest turn in degrees per frame. It is not scaled by Time.deltaTime, so turn time depends
    /// on frame rate: 3 degrees at 60 frames a second covers a 90 degree turn in 30 frames, half a
    /// second.
    /// </summary>
    public float Rotspeedplot;
    /// <summary>
    /// Target orientation as Euler angles in degrees, converted with Quaternion.Euler each frame.
    /// </summary>
    public Vector3 Rotdestination;

    /// <summary>
    /// False while a cast is waiting for a bite, and only then does LateUpdate advance FishTime.
    /// The pull in Fish and the timeout both set it back to true.
    /// </summary>
    public bool isFishNumber = true;
    //启动时触发
    private void Start()
    {
        // Fetched here as well as in Init, so rig is set even before Init runs.
        rig = this.gameObject.GetComponent<Rigidbody>();
        Laser = this.transform.Find("Laser").GetComponent<LineRenderer>();
        Laser.transform.parent.SetParent(this.transform);
        // Puts the laser origin half a unit above the player's pivot.
        Laser.transform.position = this.transform.position + (Vector3.up * 0.5f);
        // The laser starts hidden.
        Laser.enabled = false;
    }
    /// <summary>
    /// Clears isBusy, ending the lock that every movement path and action method checks.
    /// </summary>
    private void OutBusy()
    {
        isBusy = false;
    }
    //初始执行一次的
    public void Init()
    {
        // Init can run more than once, since SkillRelease calls it on every state change; each run
        // resets switcher to NormalIdle, re-registers the joystick listener and reloads Hp.
        switcher = Switch.NormalIdle;
        //获取刚体
        rig = this.gameObject.GetComponent<Rigidbody>();
        controller = GetComponent<CapsuleCollider>();
        // 移动
        joystick.OnValueChanged.RemoveAllListeners();
        // Clearing all listeners first keeps repeated Init calls from stacking handlers, which
        // would move the player once per registration. The handler moves the player only when the
        // joystick raises the event, scaled by that frame's Time.deltaTime.
        joystick.OnValueChanged.AddListener((v =>
        {
            // Any stick change, even a release to zero and even while busy, calls Back on the read
            // panel whenever one exists.
            if(UiManager._Instance.ReadPanel!=null)
            {
                UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
            }
            // A zero vector is the stick released; any other value turns and moves the player.
            if (v.magnitude != 0)
            {
                if (isBusy) { return; }
                if (UiManager._Instance.MainPanelManager.MainPanelctrl.isMove == false)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = true;
                }
                // Stick x maps to world x and stick y to world z; normalizing makes a half push
                // move as fast as a full one.
                Vector3 mov = new Vector3(v.x, 0, v.y);
                //跑步动画的参数
                mov = mov.normalized;
                // 相机上方为(0,0,1)的角度，摄影机运动朝向们前的角度
                rig.constraints = RigidbodyConstraints.FreezeRotation;
                // 获取弧度制角度，并将其换算成标准角度，加上摄影机水平角度
                float Number2 = Mathf.Atan2(mov.x, mov.z) * Mathf.Rad2Deg + Camera.main.transform.eulerAngles.y + 360;
                // 单独设置最终到player身上的旋转角度（标准角度范围）控制转向
                if (Number2 >= 360)
                { Number2 -= 360; }
                // Heading in degrees: stick angle from forward, plus camera yaw, plus 360 to keep
                // it positive, minus 360 once if at or above 360. Stick right (1,0) with camera
                // yaw 30 gives 90 + 30 + 360 = 480, then 120. Quaternion.Euler treats any value
                // left above 360 as the same heading.
                this.transform.rotation = Quaternion.Euler(0, Number2, 0);
                // isplayerMount 0 animates the Body child at walking speed; any other value looks
                // up the mounted car.
                if(UiManager._Instance.isplayerMount==0) {
                    this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", speed);
                }
                else
                {
                    // Linear search of the car table for the id in archive slot 0's Car; with no
                    // match, speed and the car animation stay as they were.
                    for (int  i = 0;i<DataManager._Instance.car.Count;i++)
                    {
                        if (DataManager._Instance.car[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Car)
                        {
                            // The car's Speen replaces speed, so the Translate below moves at the
                            // car's rate.
                            speed = DataManager._Instance.car[i].Speen;
                            this.transform.Find("Car").GetComponent<Animator>().SetFloat("Speed", speed);
                            break;
                        }
                    }
                    
                }
                    // 计算绝对的角度,将输入获得的运动方
                    // 向根据摄影机进行旋转，以便玩家可以走对方向
                    mov = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0) * mov;
                // 旋转角色朝向
                this.transform.Translate(mov * Time.deltaTime * speed, Space.World);

            }
            else
            {
                // The release branch checks isBusy too, so releasing the stick during an action
                // leaves the constraints and animation as the action set them.
                if (isBusy) { return; }
                if (UiManager._Instance.MainPanelManager.MainPanelctrl.isMove == true)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = false;
                }
                // FreezeAll at rest stops physics from moving or turning the idle body.
                rig.constraints = RigidbodyConstraints.FreezeAll;
                //动画处理
                if(UiManager._Instance.isplayerMount==0) {
                    // Needs a child named Body when on foot or Car when mounted; Update checks
                    // that the child exists, this handler reads its Animator directly.
                    this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0f);
                }
                else
                {
                    this.transform.Find("Car").GetComponent<Animator>().SetFloat("Speed", 0f);
                }
            }
        }
        ));
      
        // Hp comes from archive slot 0, so playerdata and its archive list must hold an entry when
        // Init runs.
        Hp = UiManager._Instance.playerdata.AcctonArchive[0].Hp;

        if(Hp<=0)
        {
            // A saved Hp of zero or less sends the player straight to Tools.Dieing on load.
            Tools.Dieing();
        }
        
    }
    /// <summary>
    /// Starts true so the first save happens once timeStorage runs out.
    /// </summary>
    public bool isStorageLocation=true;
    /// <summary>
    /// Seconds until the next save: 10 for the first one, then StorageLocation sets 60.
    /// </summary>
    float timeStorage = 10;
    /// <summary>
    /// The bite second of the current cast, 0 when no cast runs; the local float Number declared in
    /// Update is a separate variable.
    /// </summary>
    public int Number;
    // Update is called once per frame
    void Update()
    {
        // Autosave countdown; it runs before the busy checks, so saves continue during actions.
        if (isStorageLocation)
        {
            timeStorage -= Time.deltaTime;
            if(timeStorage<=0)
            {
                // The flag is cleared before the call, and StorageLocation sets it back with a 60
                // second countdown.
                isStorageLocation = false;
                StorageLocation();
            }
        }
        // Keyboard or gamepad axes drive the same turn-and-move logic as the joystick handler, but
        // on every frame they are nonzero.
        if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
        {
            // Returns from Update entirely, so scripted walking and turning are skipped for this
            // frame as well.
            if (isBusy) { return; }
            if (UiManager._Instance.MainPanelManager.MainPanelctrl.isMove == false)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = true;
            }
            // Moving leaves physics position free but locks rotation, so only the code below turns
            // the player.
            rig.constraints = RigidbodyConstraints.FreezeRotation;
            
            // The animator follows the mount state: Body on foot, Car when isplayerMount is 1; any
            // other value sets no animation. The null checks let the child be absent.
            if (UiManager._Instance.isplayerMount==0) {
                if (this.transform.Find("Body") != null)
                {
                    this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", speed);
                }
            }
            else if(UiManager._Instance.isplayerMount == 1) {
                if (this.transform.Find("Car") != null)
                {
                    this.transform.Find("Car").GetComponent<Animator>().SetFloat("Speed", speed);
                }
            }
            //用轴获取
            Vector3 mov = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            
            //跑步动画的参数
            mov = mov.normalized;
            // 相机上方为(0,0,1)的角度，摄影机运动朝向们前的角度
            // 获取弧度制角度，并将其换算成标准角度，加上摄影机水平角度
            float Number = Mathf.Atan2(mov.x, mov.z) * Mathf.Rad2Deg+Camera.main.transform.eulerAngles.y+360;
            // 单独设置最终到player身上的旋转角度（标准角度范围）控制转向
            if (Number>=360)
                { Number -= 360; }
            // The local float Number shadows the fishing field, so the fishing state is untouched.
            // Same heading formula as the joystick: up and right give atan2(0.707, 0.707) = 45,
            // plus yaw 0 plus 360 = 405, then 45.
            this.transform.rotation = Quaternion.Euler(0, Number, 0);
            // 计算绝对的角度,将输入获得的运动方
            // 向根据摄影机进行旋转，以便玩家可以走对方向
            mov = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0) * mov;
            // 旋转角色朝向
            this.transform.Translate(mov * Time.deltaTime * speed, Space.World);

        }
        // With both axes at zero this runs every frame, setting isMove false, FreezeAll and a zero
        // Speed on the active animator; a busy player returns here too.
        if(Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
        {
             if(isBusy) { return; }
            if (UiManager._Instance.MainPanelManager.MainPanelctrl.isMove == true)
            {
                UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = false;
            }
            rig.constraints = RigidbodyConstraints.FreezeAll;
            
            //动画处理
            if (UiManager._Instance.isplayerMount==0) {
                if (this.transform.Find("Body") != null)
                {
                    this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0f);
                }
            }
            else if (UiManager._Instance.isplayerMount == 1)
            {
                if (this.transform.Find("Car") != null)
                {
                    this.transform.Find("Car").GetComponent<Animator>().SetFloat("Speed", 0f);
                }
            }
        }

        // Scripted walk: face the destination, step along the normalized direction at speed, and
        // stop within 0.1 units. At speed 4 and 60 frames a second a step is about 0.067, shorter
        // than 0.1, so the walk lands inside the stop radius.
        if(isPlot)
        {
            // LookAt aims the whole transform, so a destination at another height tilts the
            // player.
            transform.LookAt(destination);
            Vector3 mov = destination - transform.position;
            mov = mov.normalized;

            speedplot = speed;
            this.transform.Translate(mov * Time.deltaTime * speedplot, Space.World);
            // This path animates Body even when the player is mounted.
            this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", speedplot);
            if (Vector3.Distance(transform.position, destination) < 0.100f)
            {
                this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0f);
                // Clearing the flag ends the walk; a new walk needs destination set and plot()
                // called again.
                isPlot = false;
            }
        }
        if(RotisPlot)
        {
            // Turns by at most Rotspeedplot degrees a frame toward the Euler angles Rotdestination.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z), Rotspeedplot);
            // Quaternion equality in Unity is a near-match on the dot product, so the turn stops
            // once the rotation has reached these Euler angles.
            if (transform.rotation == Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z)){
                RotisPlot = false;
            }
        }
    }
    /// <summary>
    /// Starts a scripted turn; set Rotdestination and Rotspeedplot first.
    /// </summary>
    public void Rotplot()
    {
        RotisPlot = true;
    }
    /// <summary>
    /// Starts a scripted walk toward destination.
    /// </summary>
    public void plot()
    {
        isPlot = true;
    }

    /// <summary>
    /// Seconds since the current cast, counted in LateUpdate while isFishNumber is false.
    /// </summary>
    public float FishTime = 0;
    /// <summary>
    /// Second at which LateUpdate shows the bite hint. FishNumber sets it to Number, and the pull
    /// sets it to 100, which the 10 second timeout keeps out of reach.
    /// </summary>
    public int DownCount = 100;
    /// <summary>
    /// Runs after every Update: advances the fishing timer and its timeout, re-snaps the held
    /// weapon on Q, and completes an enemy selection that was waiting for the enemy to come within
    /// attack range.
    /// </summary>
    void LateUpdate()
    {
        if (isFishNumber==false)
        {
            FishTime += Time.deltaTime;
            // The bite hint fires once: DownCount jumps to 100 right after, so FishTime never
            // passes it again before the reset at 10 s.
            if (FishTime > DownCount)
            {
                DownCount = 100;
                Tools.HinPanel(Tools.StrHin(517));
            }
            // Auto-reset after 10 seconds without a pull, once the Number + 2 window in Fish has
            // closed. DownCount is left at 0, which only matters again after FishNumber sets it.
            if (FishTime >= 10)
            {
                isFishNumber = true;
                isFish = true;
                //珊瑚值也应该归零，和计时器
                Number = 0;
                FishTime = 0;
                DownCount = 0;
                // Clears fishok on the Body animator so the timed-out cast leaves its animation
                // state.
                this.transform.Find("Body").GetComponent<Animator>().SetBool("fishok", false);
            }
        }

        // Q snaps the first child of the weapon slot back to the slot's position and rotation.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // The weapon slot under Body named by WeaponRig.
            GameObject slot = this.transform.Find("Body").Find(UiManager._Instance.WeaponRig).gameObject;
            // An empty slot is skipped, so Q does nothing without a held weapon object.
            if (slot.transform.childCount > 0)
            { 
                GameObject body = slot.transform.GetChild(0).gameObject;
                body.transform.position = slot.transform.position;
                body.transform.rotation = slot.transform.rotation;
            }
        }

        // Completes an enemy selection FindOpt put off because the enemy was beyond MaxAttRange:
        // each frame the distance is rechecked, and once inside, the same assignments as FindOpt's
        // in-range branch are made. A target with another tag makes the condition false.
        if (isEnemyName && go != null && go.tag == "Enemy")
        {
            if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < UiManager._Instance.playerdata.AcctonArchive[0].MaxAttRange)
            {
                isAttack = true;
                isEnemyName = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 1;
                goName = go.GetComponent<EnemyMoveAi>().Name;
                GoId = go.GetComponent<EnemyMoveAi>().Id;
                Tools.NameDialogue(0, go, goName);
                GoType = 1;
            }
        }
    }

    public bool SubtractPlayerHp;                                                                          //玩家被攻击减少血量

    /// <summary>
    /// Set by FindOpt when the chosen enemy is out of attack range; LateUpdate clears it once the
    /// enemy is close enough.
    /// </summary>
    bool isEnemyName=false;

    /// <summary>
    /// 无borders
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        // Colliders tagged Role, Untagged or Cover never become targets; the empty cases fall
        // through to the shared return.
        switch (other.tag)
        {
            case "Role":

            case "Untagged":

            case "Cover":
                return;
        }

        // A TZ trigger shifts maps: it turns off isWhetherAttack, locks the player with isBusy,
        // clears the panel option and the target, disables the trigger, saves the position, then
        // passes the trigger object's name to Tools.MapShift.
        if (other.tag == "TZ")
        {
            UiManager._Instance.isWhetherAttack = false;
            isBusy = true;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
            // The TZ object must carry a BoxCollider; disabling it stops a second enter while the
            // shift runs.
            other.GetComponent<BoxCollider>().enabled = false;
            if (go != null)
            {
                go = null;
                goName = 0;
                
            }
            // Saving before MapShift records the position at the trigger and restarts the autosave
            // countdown at 60 seconds.
            StorageLocation();
                Tools.MapShift(other.name);
            return;
        }
        // An enemy replaces the current target only if it is strictly closer; the old target loses
        // its children named ND before FindOpt reads the new one. Current target at 3 units and
        // new enemy at 2: it takes over; at exactly 3 it does not.
        if (other.tag == "Enemy")
        {
            if (go != null)
            {
                if (Vector3.Distance(this.transform.position, other.transform.position) < Vector3.Distance(this.transform.position, go.transform.position))
                {
                    for (int i = 0; i < go.transform.childCount; i++)
                    {
                        if (go.transform.GetChild(i).name == "ND")
                        {
                            Destroy(go.transform.GetChild(i).gameObject);
                        }
                    }
                    go = null;
                    go = other.gameObject;
                    FindOpt();
                }
            }
            else
            {
                go = other.gameObject;
                FindOpt();
            }

        }
        // Every other tag that gets here, including tags FindOpt has no case for, competes by the
        // same closer-wins rule, so an unhandled tag can still become go.
        if (other.tag != "Enemy")
        {
            if (go != null)
            {
                if (Vector3.Distance(this.transform.position, other.transform.position) < Vector3.Distance(this.transform.position, go.transform.position))
                {
                    for (int i = 0; i < go.transform.childCount; i++)
                    {
                        if (go.transform.GetChild(i).name == "ND")
                        {
                            Destroy(go.transform.GetChild(i).gameObject);
                        }
                    }
                    go = null;
                    go = other.gameObject;
                    FindOpt();
                }
                else
                    return;
            }
            else
            {
                go = other.gameObject;
                FindOpt();
            }

        }



    }
    /// <summary>
    /// 不在有无borders范围
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerExit(Collider other)
    {
        // With no target the method returns before the ND cleanup, so a leaving object keeps its
        // ND children.
        if (go == null)
        {

            return;
        }

        // ND children are removed from whatever collider leaves, target or not.
        for (int i = 0; i < other.transform.childCount; i++)
        {
            if (other.transform.GetChild(i).name == "ND")
            {
                Destroy(other.transform.GetChild(i).gameObject);
            }
        }
        // When the target itself leaves, FindEB searches under the player for a replacement or
        // clears the selection.
        if (other.gameObject == go)
        {
            FindEB();
        }
    }

    /// <summary>
    /// Current interaction target, read by every action method; null means nothing is selected.
    /// </summary>
    public GameObject go;
    /// <summary>
    /// The int value FindOpt takes from the target's Name and passes to Tools.NameDialogue.
    /// </summary>
    public int goName;
    /// <summary>
    /// Target kind set by FindOpt: 1 for an enemy in range, 2 for prey, 3 for Res or Fish, 0 for
    /// NPCs and objects. FindTool reads 2 and 3, so FindOpt sets it before calling FindTool.
    /// </summary>
    public int GoType;
    /// <summary>
    /// Id from the target's component; Farm, ShopNpc and out-of-range enemies keep the previous
    /// value.
    /// </summary>
    public int GoId;
    /// <summary>
    /// Picks a target from what lies under the player: a sphere of radius 0.8 is cast straight down
    /// for 40 units from height 30 above the player's x and z, reaching y = -10, first on layer 21
    /// and then on layer 22. A player at (5, 2, 8) casts from (5, 30, 8) to (5, -10, 8). With no
    /// hit the selection is cleared, the panel option and the archive's Tool reset to 0, and the
    /// account saved.
    /// </summary>
    public void FindEB()
    {
        Vector3 pos = new Vector3(this.transform.position.x, 30, this.transform.position.z);
        bool Stack = Physics.SphereCast(pos, 0.8f, Vector3.down, out hit_e, 40, mask_e);
        if (Stack)
        {
            go = null;
            go = hit_e.collider.gameObject;
            FindOpt();
        }
        else if (Physics.SphereCast(pos, 0.8f, Vector3.down, out hit_b, 40, mask_b))
        {
            go = null;
            go = hit_b.collider.gameObject;
            FindOpt();
        }
        else
        {
            go = null;
            UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = 0;
            // The cleared Tool is saved through Tools.UpdateAccount before the panel refresh.
            Tools.UpdateAccount(DataManager._Instance.Curret);
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        }



    }
    /// <summary>
    /// Runs FindEB half a second later through Invoke, which finds the method by its name string,
    /// so renaming FindEB means changing this string too.
    /// </summary>
    public void FindEBt()
    {
        Invoke("FindEB", 0.5f);
    }
    /// <summary>
    /// 找到以后判断类型
    /// </summary>
    public void FindOpt()
    {
        // Turns go into panel state: its tag chooses isAttack, the Opt code, GoType, the name and
        // id, and whether FindTool sets the archive's Tool; one Refresh at the end shows the
        // result. A null target changes nothing and skips the refresh.
        if (go == null)
        {
            return;
        }
         
        switch (go.tag)
        {
            case "Enemy":
                if (go != null)
                {
                    // Within MaxAttRange the enemy is selected for attack; farther away only
                    // isEnemyName is set, leaving Opt, goName, GoId and GoType from the previous
                    // target until LateUpdate completes the selection.
                    if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < UiManager._Instance.playerdata.AcctonArchive[0].MaxAttRange)
                    {
                        isAttack = true;
                        isEnemyName = false;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 1;
                        goName = go.GetComponent<EnemyMoveAi>().Name;
                        GoId = go.GetComponent<EnemyMoveAi>().Id;
                        Tools.NameDialogue(0, go, goName);
                        GoType = 1;
                    }
                    else
                    {
                        isEnemyName = true;
                    }
                }
                break;
            // GoType 3 is set before FindTool because FindTool picks the component to read from
            // GoType.
            case "Res":
                isAttack = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 2;
                goName = go.GetComponent<BotanyInteraction>().Name;
                GoId = go.GetComponent<BotanyInteraction>().Id;
                GoType = 3;
                FindTool();
                Tools.NameDialogue(1, go, goName);
                break;
            case "Prey":
                // Prey with Form 0 is fought (Opt 1); any other Form is gathered (Opt 2) and gets
                // its tool through FindTool.
                if(go.GetComponent<PreyMoveAi>().Form==0)
                {
                    isAttack = true;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 1;
                    goName = go.GetComponent<PreyMoveAi>().Name;
                    GoId = go.GetComponent<PreyMoveAi>().Id;
                    GoType = 2;
                }
                else
                {
                    isAttack = false;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 2;
                    goName = go.GetComponent<PreyMoveAi>().Name;
                    GoId = go.GetComponent<PreyMoveAi>().Id;
                    GoType = 2;
                    FindTool();
                }
                Tools.NameDialogue(0, go, goName);
                break;
            case "Npc":
                // NPC Category 1 to 7 map to Opt 3, 10, 14, 15, 16, 17 and 18; any other category
                // gives -1. GetComponent runs again for each comparison.
                if (go.GetComponent<NpcMoveAi>().Category == 1)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 3;
                }
                else if (go.GetComponent<NpcMoveAi>().Category == 2)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 10;
                }
                else if (go.GetComponent<NpcMoveAi>().Category == 3)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 14;
                }
                else if (go.GetComponent<NpcMoveAi>().Category == 4)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 15;
                }
                else if (go.GetComponent<NpcMoveAi>().Category == 5)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 16;
                }
                else if (go.GetComponent<NpcMoveAi>().Category == 6)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 17;
                }
                else if (go.GetComponent<NpcMoveAi>().Category == 7)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 18;
                }
                else
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = -1;
                }
                isAttack = false;
                GoType = 0;
                goName = go.GetComponent<NpcMoveAi>().Name;
                GoId= go.GetComponent<NpcMoveAi>().Id;
                Tools.NameDialogue(0, go, goName);
                break;
            case "Box":
                //存放物件点击
                isAttack = false;
                // Boxes use Opt 4 and take their name and id from ObjectControlManager.
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 4;
                GoType = 0;
                goName= go.GetComponent<ObjectControlManager>().Name;
                GoId = go.GetComponent<ObjectControlManager>().Id;
                Tools.NameDialogue(1, go, goName);
                break;
            case "Build":
                //存放物件点击
                isAttack = false;
                // Build Category 1 to 6 give Opt 5 to 10, 13 to 17 keep their own number, and 12
                // gives Opt 12 only while isResponse is true; 7 to 11, a 12 with isResponse false,
                // and any other category give -1.
                if (go.GetComponent<BuildAi>().Category == 1)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt =5;
                }
                else if (go.GetComponent<BuildAi>().Category == 2)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt =6;
                }
                else if (go.GetComponent<BuildAi>().Category == 3)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 7;
                }
                else if (go.GetComponent<BuildAi>().Category == 4)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt =8;
                }
                else if (go.GetComponent<BuildAi>().Category == 5)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 9;
                }
                else if (go.GetComponent<BuildAi>().Category == 6)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 10;
                }
                else if (go.GetComponent<BuildAi>().Category == 12&&go.GetComponent<BuildAi>().isResponse==true)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 12;
                }
                else if (go.GetComponent<BuildAi>().Category == 13)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 13;
                }
                else if (go.GetComponent<BuildAi>().Category == 14)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 14;
                }
                else if (go.GetComponent<BuildAi>().Category == 15)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 15;
                }
                else if (go.GetComponent<BuildAi>().Category == 16)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 16;
                }
                else if (go.GetComponent<BuildAi>().Category == 17)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 17;
                }
                else
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = -1;
                }
                goName = go.GetComponent<BuildAi>().Name;
                GoId= go.GetComponent<BuildAi>().Id;
                Tools.NameDialogue(1, go, goName);
                GoType = 0;
                break;
            case "BuildD":
                //存放物件点击
                isAttack = false;
                // BuildD has no final else: categories other than 1 to 6, 8 and 10 leave Opt at
                // its previous value. Category 3 also copies Grod into the panel's Type before
                // setting Opt 7; 8 gives Opt 4 and 10 gives Opt 8.
                if (go.GetComponent<ObjectControlManager>().Category == 1)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 5;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 2)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 6;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 3)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Type = go.GetComponent<ObjectControlManager>().Grod;
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 7;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 4)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 5)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 9;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 6)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 10;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 8)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 4;
                }
                else if (go.GetComponent<ObjectControlManager>().Category == 10)
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;
                }
                goName = go.GetComponent<ObjectControlManager>().Name;
                GoId = go.GetComponent<ObjectControlManager>().Id;
                Tools.NameDialogue(1, go, goName);
                GoType = 0;
                break;
            case "Farm":
                //存放物件点击
                isAttack = false;
                // Farm sets Opt 8 and the name but not GoId, which keeps the previous target's id.
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 8;
                goName = go.GetComponent<ObjectControlManager>().Name;
                Tools.NameDialogue(1, go, goName);
                GoType = 0;
                break;
            case "Fish":
                //存放物件点击
                isAttack = false;
                // Fish targets carry BotanyInteraction like Res and get GoType 3 and a tool, but
                // use Opt 11.
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 11;
                goName = go.GetComponent<BotanyInteraction>().Name;
                GoId = go.GetComponent<BotanyInteraction>().Id;
                GoType = 3;
                FindTool();
                Tools.NameDialogue(1, go, goName);
                break;
            case "ShopNpc":
                isAttack = false;
                GoType = 0;
                // ShopNpc sets only Opt 18, isAttack and GoType; it shows no name dialogue and
                // keeps goName and GoId as before.
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 18;
                break;
        }
        // Refresh runs for every non-null target, including tags no case matches, whose Opt stays
        // as it was.
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
    }
    /// <summary>
    /// 找道具
    /// '战斗' 道具,
    /// '装备1',
    /// '装备2',
    /// '装备3',
    /// '装备4',
    /// '装备5',
    /// '装备6',
    /// '装备7',
    /// '装备8',
    /// '装备9',
    /// '装备10',
    /// '装备11',
    /// '采集' 铲子,
    /// '种植' 种子,
    /// '种植' 带种子的道具,
    /// '钓鱼' 渔具,
    /// '科技' 资料,
    /// '科技' 造物的道具,
    /// '科技' 造物的材料
    /// </summary>
    public void FindTool()
    {
        // Copies the target's ToolId into archive slot 0's Tool for gatherable targets (GoType 3
        // from BotanyInteraction, GoType 2 from PreyMoveAi) and saves the account; with any other
        // GoType it saves without changing Tool.
        if (go == null)
        {
            return;
        }
        if (GoType == 3)
        {
            //装备到快速合作栏上 就是保存这么多数据
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = go.GetComponent<BotanyInteraction>().ToolId;
        }
        else if(GoType==2)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = go.GetComponent<PreyMoveAi>().ToolId;
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }
    /// <summary>
    /// 生物可交互方法
    /// </summary>
    public void PlayerWork()
    {
        
        // Gathers from a Res or Prey target by checking, in order, busy, mount, target, depletion,
        // PlayerPower against CostEp, a distance under 2, talent and carried items. The first
        // three return silently, the others show a hint and return, and success starts the toil's
        // animation. Other target tags do nothing.
        if (isBusy){
            return;
        }
        if(UiManager._Instance.isplayerMount==1) {
            return;
        }
        if (go == null)
        {
            return;
        }
        if (go.tag.Equals("Res"))
        {
            var res = go.GetComponent<BotanyInteraction>();
            // A target is refused when TimesNumber is 0, its toilstate is ToilFalse or
            // CountFrequency is 1.
            if(res.TimesNumber==0||res.toilstate==Toilstate.ToilFalse || go.GetComponent<BotanyInteraction>().CountFrequency == 1) {
                Tools.HinPanel(Tools.StrHin(516));
                return; 
            }
            // PlayerPower must be at least CostEp, so equal is enough; this method deducts no
            // power itself.
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<BotanyInteraction>().CostEp)
            {

                // Distance must be strictly under 2 units. The player turns to face the target
                // before the talent check, so the turn happens even when that check fails.
                if (Vector3.Distance(transform.position, go.transform.position) < 2f)
                {
                    transform.LookAt(go.transform);
                        // Tools.PlayerTalentWork decides from the target's TalentLv; on failure
                        // the else branch names the missing talent.
                        if (Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv))
                        {
                            // Tools.PlayerPackMackNumber checks for PropQTY of PropId; a shortfall
                            // gives hint 511.
                            if (Tools.PlayerPackMackNumber(go.GetComponent<BotanyInteraction>().PropId, go.GetComponent<BotanyInteraction>().PropQTY))
                            {

                            var toil = go.GetComponent<BotanyInteraction>().ToilId;
                             // Finds the toil row matching the target's ToilId; if none matches,
                             // the method returns without setting isBusy or showing a hint.
                             for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                             {
                                    if (DataManager._Instance.toil[i].Id == toil)
                                    {

                                        isBusy = true;
                                        this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0f);
                                        // A CostTime of zero or less completes at once: trigger
                                        // the toil's Action and, when the target's Number is
                                        // nonzero, append a RecordMaterials entry and save. A
                                        // positive CostTime sets Action as a bool and hands the
                                        // toil row and the target to the read panel's countdown.
                                        if (DataManager._Instance.toil[i].CostTime <= 0)
                                        {
                                            //动画执行
                                            this.transform.Find("Body").GetComponent<Animator>().SetTrigger(DataManager._Instance.toil[i].Action);
                                            if (go.GetComponent<BotanyInteraction>().Number != 0)
                                            {
                                                // The record carries the target's Id, its Number,
                                                // and getintid as Sole, and the account is saved
                                                // right after it is added.
                                                RecordMaterials r = new RecordMaterials();
                                                r.Id = go.GetComponent<BotanyInteraction>().Id;
                                                r.Number = go.GetComponent<BotanyInteraction>().Number;
                                                r.Sole = go.GetComponent<BotanyInteraction>().getintid;
                                                UiManager._Instance.playerdata.recordMaterials.Add(r);
                                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                            }
                                        }
                                        else
                                        {
                                            this.transform.Find("Body").GetComponent<Animator>().SetBool(DataManager._Instance.toil[i].Action, true);
                                            // Opens the read panel, then starts its countdown with
                                            // the toil row and the target.
                                            UiManager._Instance.InitReadPanel();
                                            UiManager._Instance.ReadPanelManager.ReadPanelctrl.ReadCountDown(DataManager._Instance.toil[i],go);
                                        }
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        // Work_Pick is set only after a matching toil has started.
                                        switcher = Switch.Work_Pick;
                                        return;
                                }

                            }

                            return;
                            }
                            else
                            {
                                Debug.Log(Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv));
                                Tools.HinPanel(Tools.StrHin(511));
                                return;
                            }
                        }
                        else
                        {
                            //去库里找才艺名称
                            for (int i = 0; i < DataManager._Instance.study.Count; i++)
                            {
                                // Talent name lookup: the study row whose Id equals TalentLv gives
                                // a Type, and the talent row with that Id gives NameTX, shown
                                // followed by hint 515. If either row is missing, no hint appears.
                                if (DataManager._Instance.study[i].Id == go.GetComponent<BotanyInteraction>().TalentLv)
                                {
                                    for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                                    {
                                        if (DataManager._Instance.talent[j].Id == DataManager._Instance.study[i].Type)
                                        {
                                            Tools.HinPanel(Tools.StrHin(DataManager._Instance.talent[j].NameTX)+Tools.StrHin(515));
                                            return;
                                        }
                                    }
                                    break;
                                }
                            }
                            return;
                        }
                    
                    
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(514));
                    return;
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
                return;
            }

        }
        else if (go.tag.Equals("Prey"))
        {
            
                // Prey follows the Res path except that CountFrequency is not checked and every
                // value comes from PreyMoveAi.
                var pre = go.GetComponent<PreyMoveAi>();

            Debug.Log(go.name);
            if (pre.TimesNumber == 0 || pre.toilstate == Toilstate.ToilFalse)
            {
                Tools.HinPanel(Tools.StrHin(516));
                return;
            }
            if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<PreyMoveAi>().CostEp)
            {
                
                if (Vector3.Distance(transform.position, go.transform.position) < 2)
                {
                    transform.LookAt(go.transform);
                    if (Tools.PlayerTalentWork(go.GetComponent<PreyMoveAi>().TalentLv))
                    {
                        if (Tools.PlayerPackMackNumber(go.GetComponent<PreyMoveAi>().PropId, go.GetComponent<PreyMoveAi>().PropQTY))
                        {
                            
                            var toil = go.GetComponent<PreyMoveAi>().ToilId;
                            for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                            {
                                if (DataManager._Instance.toil[i].Id == toil)
                                {
                                    
                                    isBusy = true;
                                    this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0f);
                                    if (DataManager._Instance.toil[i].CostTime <= 0)
                                    {
                                        //动画执行
                                        this.transform.Find("Body").GetComponent<Animator>().SetTrigger(DataManager._Instance.toil[i].Action);
                                        if (go.GetComponent<PreyMoveAi>().Number != 0)
                                        {
                                            RecordMaterials r = new RecordMaterials();
                                            r.Id = go.GetComponent<PreyMoveAi>().Id;
                                            r.Number = go.GetComponent<PreyMoveAi>().Number;
                                            r.Sole = go.GetComponent<PreyMoveAi>().getintid;
                                            UiManager._Instance.playerdata.recordMaterials.Add(r);
                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                        }
                                        
                                    }
                                    else
                                    {
                                        this.transform.Find("Body").GetComponent<Animator>().SetBool(DataManager._Instance.toil[i].Action, true);
                                        UiManager._Instance.InitReadPanel();
                                        UiManager._Instance.ReadPanelManager.ReadPanelctrl.ReadCountDown(DataManager._Instance.toil[i],go);
                                    }
                                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    switcher = Switch.Work_Pick;
                                    return;
                                }

                            }

                            return;
                        }
                        else
                        {
                            Debug.Log(Tools.PlayerTalentWork(go.GetComponent<PreyMoveAi>().TalentLv));
                            Tools.HinPanel(Tools.StrHin(511));
                            return;
                        }
                    }
                    else
                    {
                        //去库里找才艺名称
                        for (int i = 0; i < DataManager._Instance.study.Count; i++)
                        {
                            if (DataManager._Instance.study[i].Id == go.GetComponent<PreyMoveAi>().TalentLv)
                            {
                                for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                                {
                                    if (DataManager._Instance.talent[j].Id == DataManager._Instance.study[i].Type)
                                    {
                                        Tools.HinPanel(Tools.StrHin(DataManager._Instance.talent[j].NameTX) + Tools.StrHin(515));
                                        return;
                                    }
                                }
                                break;
                            }
                        }
                        return;
                    }


                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(514));
                    return;
                }
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(513));
                return;
            }

        }
        


    }

    public bool isYuan = false;
    public int BuffAttack = 1;
    /// <summary>
    /// 点击攻击player攻击生物
    /// </summary> 
    public void PlayerAttack()
    {
        // Melee attack with the equipped weapon, or with bare hands when archive Weapon is 1. Each
        // swing sets isBusy, writes Attack times BuffAttack into the Body's PlayerAction, triggers
        // Attack on the animator and subtracts SubtractPower; weapons with a PropId also need
        // PropNum of that prop and use it up.
        if (isBusy)
        {
            return;
        }
        if(UiManager._Instance.isplayerMount==1) {
            return;
        }
        // Equal power is enough: with 1 power and SubtractPower 1 the swing goes ahead and leaves
        // 0.
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= SubtractPower)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon != 1)
            {

                // The weapon must be in the player's AcctonWeapon list and in the weapon table; if
                // either lookup fails nothing happens and no hint is shown.
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                    {
                        for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                        {
                            if (DataManager._Instance.weapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                            {
                                // Type 2 weapons are refused here with hint 507; PlayerArchery
                                // handles them and refuses Type 1.
                                if (DataManager._Instance.weapon[j].Type == 2)
                                {
                                    if (isYuan == false)
                                    {
                                        Tools.HinPanel(Tools.StrHin(507));
                                        isYuan = false;
                                    }
                                    return;
                                }
                                // PropId 0 means the weapon needs no prop; otherwise PropNum of
                                // PropId must be carried, and Tools.PlayerCosProp spends it once
                                // the swing starts.
                                if (DataManager._Instance.weapon[j].PropId != 0)
                                {
                                    if (Tools.PlayerPackMackNumber(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum))
                                    {
                                        if (go != null)
                                        {
                                            // Enemy and Prey targets are attacked; a selected
                                            // target with any other tag refuses the swing with
                                            // hint 512.
                                            if (go.tag == "Enemy" || go.tag == "Prey")
                                            {
                                                // The player turns to the target only when its
                                                // distance is strictly between MinRange and
                                                // MaxRange, but the swing happens at any distance.
                                                // With MinRange 1 and MaxRange 3, a target at 2 is
                                                // faced and one at 4 is not.
                                                if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange && Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) > DataManager._Instance.weapon[j].MinRange)
                                                {
                                                    transform.LookAt(go.transform);
                                                }
                                                isBusy = true;
                                                // Damage is archive Attack times BuffAttack: Attack
                                                // 5 while crouched, with BuffAttack 3, gives 15.
                                                this.transform.Find("Body").GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack*BuffAttack;
                                                // Weapon Type 1 and 3 set the animator's Type to
                                                // match; other types leave the previous value.
                                                if (DataManager._Instance.weapon[j].Type == 1)
                                                {
                                                    this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 1);
                                                }
                                                else if (DataManager._Instance.weapon[j].Type == 3)
                                                {
                                                    this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 3);
                                                }
                                                this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                                // CrounchPlayer runs 1.5 seconds later and clears
                                                // the Crouch bool.
                                                Invoke("CrounchPlayer", 1.5f);
                                                Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            }
                                            else
                                            {
                                                Tools.HinPanel(Tools.StrHin(512));
                                                return;
                                            }

                                        }
                                        else
                                        {
                                            // With no target selected the swing still happens and
                                            // still costs power and props.
                                            isBusy = true;
                                            this.transform.Find("Body").GetComponent<PlayerAction>().Attack =UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                            if (DataManager._Instance.weapon[j].Type == 1)
                                            {
                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 1);
                                            }
                                            else if (DataManager._Instance.weapon[j].Type == 3)
                                            {
                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 3);
                                            }
                                            this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                            switcher = Switch.Fight_Attack;
                                            Invoke("CrounchPlayer", 1.5f);
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // Missing props show hint 511 together with the prop's
                                        // name.
                                        Tools.HinPanel(Tools.StrHin(511)+" : "+ Tools.StrHin(Tools.PropName(DataManager._Instance.weapon[j].PropId)));
                                        return;
                                    }

                                }
                                else
                                {
                                    // A weapon with no prop follows the same target rules, but a
                                    // target with another tag only writes a log line and returns,
                                    // with no hint.
                                    if (go != null)
                                    {
                                        if (go.tag == "Enemy" || go.tag == "Prey")
                                        {
                                            if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange && Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) > DataManager._Instance.weapon[j].MinRange)
                                            {
                                                transform.LookAt(go.transform);
                                            }
                                            isBusy = true;
                                            this.transform.Find("Body").GetComponent<PlayerAction>().Attack =UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                            if (DataManager._Instance.weapon[j].Type == 1)
                                            {
                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 1);
                                            }
                                            else if (DataManager._Instance.weapon[j].Type == 3)
                                            {
                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 3);
                                            }
                                            this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                            switcher = Switch.Fight_Attack;
                                            Invoke("CrounchPlayer", 1.5f);
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }
                                        else
                                        {
                                            //无目标
                                            Debug.Log("目标无敌");
                                            return;
                                        }
                                    }
                                        else
                                        {

                                            isBusy = true;
                                            Debug.Log("无目标攻击");
                                            this.transform.Find("Body").GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                                            if (DataManager._Instance.weapon[j].Type == 1)
                                            {
                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 1);
                                            }
                                            else if (DataManager._Instance.weapon[j].Type == 3)
                                            {
                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 3);
                                            }
                                            this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }

                                }
                                break;
                            }
                           

                        }
                        break;
                    }
                    

                }
               
            }
            else
            {
                // Bare hands: the player turns toward an Enemy or Prey only when it is closer than
                // 2 units, the animator Type is 9, and any other tag makes the press do nothing.
                if (go != null)
                {
                    if (go.tag == "Enemy" || go.tag == "Prey")
                    {
                        if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < 2)
                        {
                            transform.LookAt(go.transform);
                        }
                        isBusy = true;
                        this.transform.Find("Body").GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                        this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 9);
                        this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                        switcher = Switch.Fight_Attack;
                        Invoke("CrounchPlayer", 1.5f);
                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {

                    // A bare-handed swing with no target also costs SubtractPower.
                    isBusy = true;

                    Debug.Log("徒手攻击");
                    this.transform.Find("Body").GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
                    this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 9);
                    this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                    Invoke("CrounchPlayer", 1.5f);
                    switcher = Switch.Fight_Attack;
                    UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                }
                
                
                
            }


        }
        else
        {
            // Too little PlayerPower shows hint 513 and nothing else happens.
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }

    }
    /// <summary>
    /// Clears the Body animator's Crouch bool; attacks run it through Invoke after 1.5 seconds.
    /// speed and BuffAttack keep their crouch values until SkillRelease(false) runs.
    /// </summary>
    public void CrounchPlayer()
    {
        this.transform.Find("Body").GetComponent<Animator>().SetBool("Crouch", false);
    }
    /// <summary>
    /// 保存位置
    /// </summary>
    public void StorageLocation()
    {
        // Saves the local position into the account data entry whose Id equals AcctonDataId, only
        // while archive Hp is above 0, then saves the account. Both branches restart the 60 second
        // countdown, so a player at 0 Hp keeps being rescheduled without saving.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Hp > 0)
        {
            // Every matching entry is written; archive slot 0 of that entry holds PlaceX, PlaceY
            // and PlaceZ.
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
                {
                    // localPosition matches the world position only when the player has no parent.
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlaceX = this.transform.localPosition.x;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlaceY = this.transform.localPosition.y;
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlaceZ = this.transform.localPosition.z;
                }
            }
            Tools.UpdateAccount(DataManager._Instance.Curret);
            timeStorage = 60;
            isStorageLocation = true;
        }
        else
        {
            timeStorage = 60;
            isStorageLocation = true;
        }
        
    }
   
    /// <summary>
    /// Releases an aimed shot: hides the laser, hands the main panel's longPress value to
    /// PlayerAction.Range together with the current damage, lowers the She bool, then zeroes
    /// longPress. Range must be read before that reset, or every shot would get 0.
    /// </summary>
    public void Archery()
    {
        Laser.enabled = false;
        this.transform.Find("Body").GetComponent<PlayerAction>().Range = UiManager._Instance.MainPanelManager.MainPanelctrl.longPress;
        this.transform.Find("Body").GetComponent<PlayerAction>().Attack = UiManager._Instance.playerdata.AcctonArchive[0].Attack * BuffAttack;
        this.transform.Find("Body").GetComponent<Animator>().SetBool("She", false);
        UiManager._Instance.MainPanelManager.MainPanelctrl.longPress = 0;
    }
    /// <summary>
    /// 瞄射一下
    /// </summary>
    public void PlayerArchery()
    {
        // Starts aiming with a ranged weapon. It mirrors PlayerAttack's checks but refuses Type 1
        // weapons with hint 508, sets animator Type 2 and raises She, which Archery lowers on
        // release. Bare hands (Weapon 1) and too little PlayerPower do nothing here and show no
        // hint.
        if (isBusy)
        {
            return;
        }
        if(UiManager._Instance.isplayerMount==1) {
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= SubtractPower)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon != 1)
            {

                for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                    {
                        for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                        {
                            if (DataManager._Instance.weapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                            {
                                if (DataManager._Instance.weapon[j].Type == 1)
                                {
                                    Tools.HinPanel(Tools.StrHin(508));
                                    return;
                                }
                                if (DataManager._Instance.weapon[j].PropId != 0)
                                {
                                    if (Tools.PlayerPackMackNumber(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum))
                                    {
                                        if (go != null)
                                        {
                                            if (go.tag == "Enemy" || go.tag == "Prey")
                                            {
                                                // Only MaxRange decides the turn here; unlike
                                                // PlayerAttack there is no MinRange check.
                                                if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange)
                                                {
                                                    transform.LookAt(go.transform);
                                                }
                                                isBusy = true;

                                                this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 2);
                                                this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                                this.transform.Find("Body").GetComponent<Animator>().SetBool("She", true);
                                                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                                Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                                Tools.UpdateAccount(DataManager._Instance.Curret);
                                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                            }
                                            else
                                            {
                                                Tools.HinPanel(Tools.StrHin(512));
                                                return;
                                            }

                                        }
                                        else
                                        {
                                            isBusy = true;
                                            this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 2);
                                            this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                            this.transform.Find("Body").GetComponent<Animator>().SetBool("She", true);
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            Tools.PlayerCosProp(DataManager._Instance.weapon[j].PropId, DataManager._Instance.weapon[j].PropNum);
                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // Missing props show hint 509 with the prop's name.
                                        Tools.HinPanel(Tools.StrHin(509) + " : " + Tools.StrHin(Tools.PropName(DataManager._Instance.weapon[j].PropId)));
                                        return;
                                    }

                                }
                                else
                                {
                                    if (go != null)
                                    {
                                        if (go.tag == "Enemy" || go.tag == "Prey")
                                        {
                                            if (Vector3.Distance(UiManager._Instance.player.transform.position, go.transform.position) < DataManager._Instance.weapon[j].MaxRange)
                                            {
                                                transform.LookAt(go.transform);
                                            }
                                            isBusy = true;
                                            this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 2);
                                            this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                            this.transform.Find("Body").GetComponent<Animator>().SetBool("She", true);
                                            UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        }
                                        else
                                        {
                                            //无目标
                                            Debug.Log("目标无敌");
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        isBusy = true;
                                        this.transform.Find("Body").GetComponent<Animator>().SetInteger("Type", 2);
                                        this.transform.Find("Body").GetComponent<Animator>().SetTrigger("Attack");
                                        this.transform.Find("Body").GetComponent<Animator>().SetBool("She", true);
                                        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= SubtractPower;
                                        Tools.UpdateAccount(DataManager._Instance.Curret);
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                    }
                                    break;
                                }
                            }


                        }
                        break;
                    }


                }

            }


        }

    }
    /// <summary>
    /// 钓鱼
    /// </summary>
    public void PlayerFish()
    {
        // Casts at a fishing target with the same busy, mount, depletion, power, distance, talent
        // and item checks as PlayerWork's Res path, then sets isBusy and triggers the toil's
        // Action. go must carry BotanyInteraction, since every check reads it without a null test.
        if (isBusy)
        {
            return;
        }
        if(UiManager._Instance.isplayerMount==1) {
            return;
        }
        if (go == null)
        {
            return;
        }
        if (go.GetComponent<BotanyInteraction>().TimesNumber == 0 || go.GetComponent<BotanyInteraction>().toilstate == Toilstate.ToilFalse || go.GetComponent<BotanyInteraction>().CountFrequency == 1)
        {
            Tools.HinPanel(Tools.StrHin(516));
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= go.GetComponent<BotanyInteraction>().CostEp)
        {
            Debug.Log("体力够");

            if (Vector3.Distance(transform.position, go.transform.position) < 2f)
            {
                transform.LookAt(go.transform);
                // A failed talent check shows only hint 515 here, without looking up the talent
                // name.
                if (Tools.PlayerTalentWork(go.GetComponent<BotanyInteraction>().TalentLv))
                {
                    Debug.Log("才艺够");
                    if (Tools.PlayerPackMackNumber(go.GetComponent<BotanyInteraction>().PropId, go.GetComponent<BotanyInteraction>().PropQTY))
                    {
                        Debug.Log("物品够");
                        var toil = go.GetComponent<BotanyInteraction>().ToilId;
                        for (int i = 0; i < DataManager._Instance.toil.Count; i++)
                        {
                            if (DataManager._Instance.toil[i].Id == toil)
                            {
                                
                                isBusy = true;
                                this.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed", 0f);
                                this.transform.Find("Body").GetComponent<Animator>().SetTrigger(DataManager._Instance.toil[i].Action);
                                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                return;
                            }
                                
                        }
                        // Reached when no toil row matches ToilId; the only result is a log line.
                        Debug.Log("Toil中没有对应的交互");
                        return;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(511));
                        return;
                    }

                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(515));
                    return;
                }

            }
            else
            {
                Tools.HinPanel(Tools.StrHin(514));
                return;
            }
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }

    }
    /// <summary>
    /// 钓鱼算法
    /// </summary>
    public void Fish()
    {
        // Two calls make one catch: the first starts the wait and the second pulls. A pull
        // succeeds when FishTime lies between Number and Number + 2 inclusive: with Number 5, a
        // pull from 5.0 to 7.0 seconds calls Tools.PlayerFishing with the target's Id, while one
        // at 4.2 or 7.5 catches nothing. Either way the state resets for the next cast.
        if (isFish)
        {

            // FishNumber picks the bite second and starts the LateUpdate timer.
            FishNumber();
            //珊瑚值也应该归零，和计时器
            isFish = false;
            Debug.Log("钓鱼中...");
            isFishNumber = false;

            switcher = Switch.NormalLockout;
        }
        else
        {
            Debug.Log("起杆");
            this.transform.Find("Body").GetComponent<Animator>().SetBool("fishok", false);
            // go must still be a BotanyInteraction target when the pull lands inside the window.
            if (FishTime >= Number && FishTime <= (Number + 2))
            {
                Tools.PlayerFishing(go.GetComponent<BotanyInteraction>().Id);
            }
            isFish = true;
            isFishNumber = true;
            Number = 0;
            FishTime = 0;
            // DownCount goes to 100 so no bite hint appears until the next FishNumber.
            DownCount = 100;
            switcher = Switch.NormalIdle;
        }

    }
    /// <summary>
    /// 钓鱼计时器
    /// </summary>
    public void FishNumber()
    {
        // Random.Range with int arguments excludes the upper bound, so Number is 2 to 8 whole
        // seconds and the Number + 2 window closes by the reset at 10 s. DownCount takes the same
        // value so LateUpdate shows the bite hint at that moment.
        Number = UnityEngine.Random.Range(2, 9);
        DownCount = Number;
        
        isFishNumber = false;


    }
    /// <summary>
    /// 进入地图
    /// </summary>
    public void Into()
    {
        
        // Map shift started from this object rather than a trigger: it locks the player, clears
        // the panel option, saves the position and passes this object's name to Tools.MapShift.
        // Unlike the TZ trigger, it keeps the current target.
        isBusy = true;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
        StorageLocation();
        Tools.MapShift(this.name);
    }

    /// <summary>
    /// Enters (true) or leaves (false) the crouch state: sets the Crouch bool, speed to 2 or
    /// Ospeed, BuffAttack to 3 or 1, and calls Init. switcher must be set after Init, because Init
    /// resets it to NormalIdle; Init also reloads Hp, so a saved Hp of 0 or below reaches
    /// Tools.Dieing here too.
    /// </summary>
    public void SkillRelease(bool type)
    {
        if(type==true)
        {
            this.transform.Find("Body").GetComponent<Animator>().SetBool("Crouch",true);
            speed = BuffSpeeed;
            Init();
            BuffAttack = 3;
            switcher = Switch.Crouch;
        }
        else
        {
            this.transform.Find("Body").GetComponent<Animator>().SetBool("Crouch", false);
            speed = Ospeed;
            Init();
            BuffAttack = 1;
            switcher = Switch.NormalIdle;
        }
    }


    public void Buff()
    {

    }
}
