/*
 * Drives one object on the map, whether a building, a resource or a walking unit, through
 * selection, drag placement, wandering, target pickup, combat or work, death and respawn. Update
 * is the hub: for the object that the player's PlayerMoveAi.go points to it handles clicks. Then
 * it either runs MotionAttack on the engaged target, or it probes four directions and hands a
 * found object to Search. Search picks an action and BehaviorCut routes it to AttackEnemy,
 * WorkPlayer or WorkTalk, each of which records the target with AddEnemy and sets isAttack.
 * Instances share state directly by reading and writing each other's Enemy, AttackTarget, HP,
 * switcher and Response fields. Types 1 and 2 start walking while 3 and above start still, and
 * placement and loot are written back to the account data in DataManager through Tools.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Most motion acts on transform.parent, while the Animator, the Rigidbody and the collider that
/// receives the OnMouse callbacks sit on this object. Pointer clicks arrive through
/// IPointerClickHandler.
/// </summary>
public class ObjectControlManager : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Replaced by Camera.main in Start, so any inspector value is overwritten. Its ScaleAndMove
    /// component follows this object while it is selected.
    /// </summary>
    public Camera _currentCamera;
    /// <summary>
    /// Set to the parent in Start. Dragging moves this transform, so the unit and the BuildingSize
    /// child of the parent move together.
    /// </summary>
    public Transform _target;
    /// <summary>
    /// True while this object is the drag target. OnMouseDrag only moves it while set, and Update
    /// and OnPointerClick clear it on deselection.
    /// </summary>
    public bool isTarget;
    /// <summary>
    /// Read in SubtractHp: a type 1 or 2 unit that dies with this set gets isClock cleared, so its
    /// countdown is not started there.
    /// </summary>
    public bool RebornType;
    /// <summary>
    /// Object that OnPointerClick and Onpointer store as the UI selection when this one is clicked.
    /// </summary>
    public GameObject House;
    /// <summary>
    /// One RaycastHit shared by the click ray and by each of the four wander probes in turn, so
    /// after a scan it holds only the last successful probe's hit.
    /// </summary>
    RaycastHit hit;
    /// <summary>
    /// Filled by the ground probe in RanMove_Player; its distance decides whether the step ahead
    /// counts as blocked.
    /// </summary>
    RaycastHit hit_walk;
    /// <summary>
    /// Its Image fillAmount shows the remaining respawn time in Clock for every type except 3.
    /// </summary>
    public Button CountDownBtn;
    /// <summary>
    /// Current wander destination: three units away from where Stochastic last rolled, or WorkRange
    /// ahead after a blocked turn.
    /// </summary>
    Vector3 Place;
    bool isEngaged;
    /// <summary>
    /// Gate for Stochastic: a new direction is rolled only while this is true, and each roll clears
    /// it, so a caller must set it again before the next roll.
    /// </summary>
    private bool isspeed = true;
    public bool isNo;
    /// <summary>
    /// Uniform local scale applied once in Start.
    /// </summary>
    public float Scale;
    /// <summary>
    /// Targets this unit is engaged with, held to five by AddEnemy and by Update's check; index 0
    /// is the one approached, animated against and damaged. MotionAttack sets the list to null when
    /// its target carries none of the accepted tags.
    /// </summary>
    public List<GameObject> Enemy = new List<GameObject>();
    /// <summary>
    /// Units that have taken this one as a target, filled by their AddEnemy calls and cleared when
    /// this unit is defeated.
    /// </summary>
    public List<GameObject> AttackTarget = new List<GameObject>();
    /// <summary>
    /// Counts arrivals at wander destinations in RanMove_Player and is reset at five.
    /// </summary>
    private int Number;
    /// <summary>
    /// Update runs the wander scan only while both this and iskai are true; every shown method sets
    /// or clears the two together.
    /// </summary>
    bool iswalk;
    /// <summary>
    /// Mesh that is shown while this object is selected and hidden again on deselection.
    /// </summary>
    public GameObject Building;//建筑物
    public int ItemId;
    public int ItemType;
    //ID
    public int Id;
    /// <summary>
    /// Drives behavior: 1 and 2 walk and can be talked to, 3 and 4 are products that WorkPlayer can
    /// mark busy, 3 and above start still, 3 and 4 skip Update's account check, and 5 walks again
    /// after respawn.
    /// </summary>
    public int type;
    /// <summary>
    /// Tested against each relation row's CMin to CMax range in Search; type 4 with Category 101
    /// spawns scenery in Start.
    /// </summary>
    public int Category;
    /// <summary>
    /// While false, wandering units that probe this object treat it as an obstacle instead of
    /// engaging it. WorkTalk clears it, and MotionAttack's disengage sets it again. If true when
    /// Start runs, AttackPoint computes the standing angles.
    /// </summary>
    public bool Response;
    /// <summary>
    /// AreaX and AreaY are half extents for the scenery spawned by Rand_Generate, less a 0.2
    /// margin: AreaX 2 places copies at local x from -1.8 to 1.8.
    /// </summary>
    public float AreaX;
    public float AreaY;
    public int Grid;
    public int Grod;
    //属性ID
    public int AttributeId;
    //国家
    public float Nation;
    //名称
    public int Name;
    //生命上限
    public float HP;
    /// <summary>
    /// SubtractHp deals this minus the target's Defense per hit.
    /// </summary>
    public float Attack;
    //防御力
    public float Defense;

    public float AttackSpeed;
    //行走速度
    public float WalkSpeed;
    //奔跑速度
    public float RunSpeed;
    //攻击上限
    public float MaxAttRange;
    //攻击下限
    public float MinAttRange;
    //缓冲区
    public float Suffer;
    public float LookRange;
    /// <summary>
    /// Length of the four wander probes in Update, and the distance Place is set ahead after a
    /// blocked turn.
    /// </summary>
    public float WorkRange;
    /// <summary>
    /// HP captured in Start, before any damage, so that ResurGence can restore it.
    /// </summary>
    private float MaxHp;
    //战斗点位组ID
    public int ActionId;
    //战斗力
    public int AbilityId;
    //绑定账户ID
    public int GetIntId;
    /// <summary>
    /// Cleared on each drag frame. OnMouseUp restarts walking only while it is false and then sets
    /// it to true; it also starts false, so the first release restarts walking even without a drag.
    /// </summary>
    bool isDrag;
    /// <summary>
    /// World directions captured once in Start. Update and AutomaticPathfinding declare locals with
    /// the same names, so their probes do not use these fields.
    /// </summary>
    Vector3 fwd;
    Vector3 left;
    Vector3 right;
    Vector3 back;
    /// <summary>
    /// Standing angles in radians around this object, filled by AttackPoint. Units attacking it
    /// read angleA to choose their spot on a circle around it.
    /// </summary>
    public float angleA;
    public float angleB;
    public float angleC;
    public float angleD;
    //抗击次数
    public int CrashNumber;
    //复活时间
    public float RebornTime;
    /// <summary>
    /// Running respawn countdown in seconds; Clock decrements it and ResurGence resets it to
    /// RebornTime.
    /// </summary>
    float RTime;
    bool iskai;
    /// <summary>
    /// Separate model whose Animator plays Die for type 3 objects, in place of this object's own
    /// Animator.
    /// </summary>
    public GameObject Materia;
    /// <summary>
    /// Behavior state that other instances also read and write. BusyState makes an object count as
    /// an obstacle in scans, and the two Dormant states suspend the ground probe and the sleep
    /// check.
    /// </summary>
    public Switcher switcher;
    /// <summary>
    /// Point the unit walks to when engaging; MotionAttack and PlayerMove recompute it each frame.
    /// </summary>
    public Vector3 gongji;
    /// <summary>
    /// Drag anchor in world space. It is set in OnMouseDown and advanced by whole steps in
    /// OnMouseDrag.
    /// </summary>
    public Vector3 dian;
    /// <summary>
    /// While true, Update runs Clock each frame; SubtractHp sets it when a type 3 object dies.
    /// </summary>
    public bool isClock;
    /// <summary>
    /// Set by AttackEnemy, WorkPlayer and WorkTalk and cleared by RanMove_Player. Update runs
    /// MotionAttack only while it is true.
    /// </summary>
    private bool isAttack;
    /// <summary>
    /// Last object picked by a probe scan. Update passes this field to MotionAttack rather than
    /// Enemy[0], and BehaviorCut tests its state.
    /// </summary>
    public GameObject go;
    GameObject UpAndDown_Player;
    /// <summary>
    /// Results of the last probe scan, kept in fields so that AutomaticPathfinding called with
    /// isDirection false reuses them.
    /// </summary>
    private bool fwd_yes;
    private bool right_yes;
    private bool left_yes;
    private bool back_yes;
    /// <summary>
    /// Footprint object under the parent, linked back to this object in Start. Its material colour
    /// is read when the selection changes.
    /// </summary>
    public GameObject BuildingSize;
    /// <summary>
    /// Set during a drag so that OnMouseUp updates the account once on release.
    /// </summary>
    private bool isToolsAccout;
    /// <summary>
    /// Action code chosen through BehaviorCut; PlayerAttack maps it to an animator trigger.
    /// </summary>
    int ActionType;
    /// <summary>
    /// CheckTime accumulates seconds toward the 20-second account check.
    /// </summary>
    float CheckTime;
    /// <summary>
    /// BlockedSteps counts consecutive blocked steps.
    /// </summary>
    int BlockedSteps;
    public int BuilInt;
    /// <summary>
    /// Local position of the parent when Start ran.
    /// </summary>
    public Vector3 BuilPos;

    // Start is called before the first frame update
    public void Start()
    {

            // Needs a child named BuildingSize under the parent that carries a BuildingSize
            // component; without it Find returns null and the next line throws.
            BuilPos = transform.parent.localPosition;
            BuildingSize = transform.parent.Find("BuildingSize").gameObject;
            BuildingSize.GetComponent<BuildingSize>().ObjectControl = gameObject;

        //使用主相机
        _currentCamera = Camera.main;

        _target = transform.parent;

        MaxHp = HP;

        RTime = RebornTime;

        transform.localScale = new Vector3(Scale,Scale,Scale);
        //获取建筑物方位
        fwd = transform.TransformDirection(Vector3.forward);

        left = transform.TransformDirection(Vector3.left);
        right = transform.TransformDirection(Vector3.right);
        back = transform.TransformDirection(Vector3.back);
        // Types 3 and above stand still, and 1 and 2 start wandering with a first random
        // direction; isspeed starts true, so that first Stochastic call always rolls. Other type
        // values keep the flags' defaults.
        if (type>=3)
        {
            iswalk = false;
            iskai = false;
        }
        else if (type == 1 || type == 2)
        {
            iswalk = true;
            iskai = true;
            Stochastic();
        }
        // Only responsive objects get standing angles, and AttackPoint does nothing when ActionId
        // is 0 or below.
        if (Response)
        {
            AttackPoint();
        }
        // Scenery is spawned once here, as children of this object.
        if (type==4&&Category==101)
        {
            Rand_Generate();
        }

    }

    private void OnMouseDown()
    {
        // Depth of the parent along the camera's view axis, so ScreenToWorldPoint returns a point
        // in the plane through the object: an object 10 units ahead gives a z of 10.
        float distance_to_screen = Vector3.Dot(_target.position - _currentCamera.transform.position, _currentCamera.transform.forward);
        //(规定Z轴)得到鼠标点击的屏幕坐标三维坐标→对应的世界坐标
        dian = _currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));

        
    }
    private void OnMouseDrag()
    {
        
        //调整建筑放置位置
        if (isTarget)
        {
            // Uses the same depth as OnMouseDown, so the cursor point and the anchor in dian lie
            // in one plane.
            float distance_to_screen = Vector3.Dot(_target.position - _currentCamera.transform.position, _currentCamera.transform.forward);

            int num=0;
            float nunber = 1;
           //(规定Z轴)得到鼠标拖拽到的屏幕坐标三维坐标→对应的世界坐标
           Vector3 pos_world = _currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance_to_screen));

            // Set on every drag frame, so any release after a drag saves the account.
            isToolsAccout = true;
            // Height is kept at the parent's local y, so dragging only moves the object across its
            // current level.
            pos_world.y = transform.parent.localPosition.y;
            // Snaps movement to whole units. Cursor travel under one unit from dian leaves the
            // axis unchanged; otherwise num whole steps are added to the current position.
            // Example: 2.7 past dian gives num = (int)1.7 + 1 = 2, and -2.7 gives (int)-3.7 + 1 =
            // -2.
            if (Mathf.Abs(pos_world.x - dian.x) < 1)
            {
                pos_world.x = _target.position.x;
            }
            else
            {
                num = (int)((pos_world.x - dian.x-1) / nunber)+1;
                pos_world.x = (num * nunber)+_target.position.x;
                // Advancing the anchor by the same steps makes the next frame measure from the new
                // spot; without it the object would keep stepping every frame while the cursor is
                // held still.
                dian.x = dian.x + (num * nunber);
                num = 0;
            }
            if (Mathf.Abs(pos_world.z - dian.z) < 1)
            {

                pos_world.z = _target.position.z;

            }
            else
            {
                num = (int)((pos_world.z - dian.z-1) / nunber)+1;

                pos_world.z = (num * nunber) + _target.position.z;
                dian.z = dian.z + (num * nunber);
                num = 0;
            }
            _target.position = pos_world;

            // Marks that a drag happened, so OnMouseUp restarts walking on release.
            isDrag = false;

            if (HP>=1)
            {
                
                // A living walking unit that is being dragged stops wandering and its walk
                // animation.
                if (type == 1 || type == 2)
                {
                    iswalk = false;
                    iskai = false;
                    isspeed = false;

                    gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                }
            }
            // Gravity stays off until OnMouseUp, so the held object does not drop while being
            // moved.
            GetComponent<Rigidbody>().useGravity = false;
        }


    }
    private void OnMouseUp()
    {
        //普通单位行走
        if (HP>=1)
        {
            if(!isDrag)
            {

            if (type == 1 || type == 2)
            {

                if (switcher != Switcher.Dormant_Coma && switcher != Switcher.Dormant_Wake)
                {
                        // Snaps to one decimal by formatting and parsing: 3.46 becomes 3.5. The
                        // parent's world coordinates are written back as its local position.
                        transform.parent.localPosition = new Vector3(float.Parse(transform.parent.position.x.ToString("F1")), float.Parse(transform.parent.position.y.ToString("F1")), float.Parse(transform.parent.position.z.ToString("F1")));

                    isspeed = true;

                    Stochastic();

                    iswalk = true;

                    iskai = true;

                    isDrag = true;
                }

                }
            }

        }
        //建筑物放置后的数据更新

        if (isToolsAccout)
        {
            Tools.UpdateAccount(DataManager._Instance.Curret);
            isToolsAccout = false;
        }
        // Restores the gravity that OnMouseDrag switched off.
        GetComponent<Rigidbody>().useGravity = true;
    }
    /// <summary>
    /// Runs each frame while engaged. It picks a standing point gongji near go, then triggers the
    /// action animation if the unit is inside the attack ring and in a stand state, otherwise steps
    /// toward the point or drops a target that got too far away. The parameter hides the go field,
    /// and Update passes that field in.
    /// </summary>
    public void MotionAttack(GameObject go)
    {
        // No target: walking resumes and the unit goes idle.
        if (go==null)
        {
            
            Debug.Log("没有目标");
            iswalk = true;

            iskai = true;
            if (switcher!=Switcher.NormalIdle)
            {
                switcher = Switcher.NormalIdle;

            }
            return;
        }
        // Only these tags are engaged. Any other object ends combat in the final else, which nulls
        // Enemy.
        if (go.tag == "Player"|| go.tag== "Role" || go.tag == "Source" || go.tag == "BuildD" || go.tag == "MoveUnit")
        {
            // A target with standing spots gets a point on a circle of radius (MaxAttRange +
            // MinAttRange) / 2 plus the target's Suffer, at the target's angleA. Ranges 3 and 1,
            // Suffer 0.5 and angleA 0 put the point 2.5 units along +x from the target.
            if (go.GetComponent<ObjectControlManager>().ActionId > 0)
            {
                //方案一进入范围之后不再动摇


                gongji = new Vector3((((MaxAttRange + MinAttRange) / 2) + go.GetComponent<ObjectControlManager>().Suffer) * Mathf.Cos(go.GetComponent<ObjectControlManager>().angleA) + go.transform.position.x, go.transform.parent.position.y, (((MaxAttRange + MinAttRange) / 2) + go.GetComponent<ObjectControlManager>().Suffer) * Mathf.Sin(go.GetComponent<ObjectControlManager>().angleA) + go.transform.position.z);
                transform.parent.LookAt(gongji);
            }
            else
            {
                // An attacker standing exactly on its target is split off by instance ID: a higher
                // ID aims 0.01 to +x of the target and a lower one to -x.
                if (transform.parent.position == go.transform.parent.position)
                {
                    if (gameObject.GetInstanceID() > go.gameObject.GetInstanceID())
                    {

                        gongji = new Vector3(go.transform.parent.position.x + 0.01f, go.transform.parent.position.y, go.transform.parent.position.z);

                    }
                    else
                    {
                        gongji = new Vector3(go.transform.parent.position.x - 0.01f, go.transform.parent.position.y, go.transform.parent.position.z);
                    }
                }
                else if (Vector3.Distance(transform.parent.position, go.transform.parent.position) < MinAttRange + go.GetComponent<ObjectControlManager>().Suffer)
                {
                    var b = transform.parent.position - go.transform.parent.position;
                    b = b.normalized * (go.GetComponent<ObjectControlManager>().Suffer + MinAttRange);
                    gongji = new Vector3(go.transform.parent.position.x + b.x, go.transform.parent.position.y + b.y, go.transform.parent.position.z + b.z);

                }
                else
                {

                    gongji = go.transform.parent.position;
                }

                //方案一进入范围之后不再动摇
               
                transform.parent.LookAt(gongji);
            }
            // isEngaged marks an engaged target. While it is set, RanMove_Player rolls a new
            // direction instead of walking to Place.
            isEngaged = true;
            // In range means from MinAttRange + Suffer up to MaxAttRange + Suffer from the target,
            // with the target alive. Ranges 1 and 3 with Suffer 0.5 accept distances of 1.5 to
            // 3.5.
            if (Vector3.Distance(transform.parent.position, go.transform.parent.position) <= MaxAttRange + go.GetComponent<ObjectControlManager>().Suffer && go.GetComponent<ObjectControlManager>().HP >= 1&& Enemy!=null&& Vector3.Distance(transform.parent.position, go.transform.parent.position)>=MinAttRange + go.GetComponent<ObjectControlManager>().Suffer)//攻击距离判定
            {
                // A target with spots also requires the unit to stand exactly on gongji, and those
                // branches zero the local rotation before facing it. The four branches differ only
                // in that test and in which stand state they accept.
                if (go.GetComponent<ObjectControlManager>().ActionId > 0 && transform.parent.position == gongji && go.GetComponent<ObjectControlManager>().HP >= 1 && Enemy != null&& switcher == Switcher.Work_Stand)
                {
                        transform.localRotation = Quaternion.Euler(0f, 0f, 0.0f);
                        transform.parent.LookAt(go.transform.parent.position);
                        PlayerAttack();//攻击
                    return;
                }else if (go.GetComponent<ObjectControlManager>().ActionId>0&& transform.parent.position == gongji && go.GetComponent<ObjectControlManager>().HP >= 1 && Enemy != null && switcher == Switcher.Fight_Stand)
                {
                        transform.localRotation = Quaternion.Euler(0f, 0f, 0.0f);
                        transform.parent.LookAt(go.transform.parent.position);
                        PlayerAttack();//攻击
                    return;
                }
                else if (go.GetComponent<ObjectControlManager>().ActionId <= 0 &&go.GetComponent<ObjectControlManager>().HP >= 1 && Enemy != null && switcher == Switcher.Work_Stand)
                {
                        transform.parent.LookAt(go.transform.parent.position);
                        PlayerAttack();//攻击
                    return;
                }
                else if (go.GetComponent<ObjectControlManager>().ActionId <= 0 && go.GetComponent<ObjectControlManager>().HP >= 1 && Enemy != null && switcher == Switcher.Fight_Stand)
                {
                        transform.parent.LookAt(go.transform.parent.position);
                        PlayerAttack();//攻击
                    return ;
                }

                // In range but not in Work_Stand or Fight_Stand, or not yet on the spot: keep
                // stepping toward it.
                PlayerMove(go);
                return;
            }
            else//不在攻击范围内随机游走准备进攻
            {
                // Out of range, this is handled only while the first Enemy is alive; otherwise the
                // frame does nothing more.
                if (Enemy.Count > 0 && Enemy[0].GetComponent<ObjectControlManager>().HP >= 1)
                {

                    // Drops the target when it is 8 or more units away beyond its Suffer, or when
                    // this unit is more than 2 above it. Both sides go idle and the target becomes
                    // responsive again. Suffer 0.5 at distance 8.5 gives 8.0 and triggers the
                    // drop.
                    if (Vector3.Distance(transform.parent.position, go.transform.parent.position) - go.GetComponent<ObjectControlManager>().Suffer >= 8 || transform.parent.position.y - go.transform.parent.position.y > 2)
                    {
                        isAttack = false;
                        Enemy.Remove(go);
                        go.GetComponent<ObjectControlManager>().switcher = Switcher.NormalIdle;
                        if (!go.GetComponent<ObjectControlManager>().Response)
                        {
                            go.GetComponent<ObjectControlManager>().Response = true;
                        }
                        switcher = Switcher.NormalIdle;
                    }
                    else
                    {
                        PlayerMove(go);
                        gameObject.GetComponent<Animator>().SetFloat("Speed", WalkSpeed);

                    }

                }

            }
        }
        else
        {
            // Untagged target: combat ends and Enemy becomes null, so Update's combat branch is
            // skipped while it stays null.
            if (switcher!=Switcher.NormalIdle)
            {

                switcher = Switcher.NormalIdle;
            }
            Enemy = null;
            isEngaged = false;
            Stochastic();
            Debug.Log(1);
        }
    }
    /// <summary>
    /// Steps one frame toward a standing point chosen by the same rules as MotionAttack, at
    /// WalkSpeed units per second: WalkSpeed 2 at 50 frames per second moves 0.04 per frame.
    /// MoveTowards lands exactly on gongji instead of overshooting it, which MotionAttack's
    /// equality test depends on.
    /// </summary>
    public void PlayerMove(GameObject go)
    {

        //调整角色攻击移动限制

        if (go.GetComponent<ObjectControlManager>().ActionId > 0)
        {
            gongji = new Vector3((((MaxAttRange + MinAttRange) / 2) + go.GetComponent<ObjectControlManager>().Suffer) * Mathf.Cos(go.GetComponent<ObjectControlManager>().angleA) + go.transform.position.x, go.transform.parent.position.y, (((MaxAttRange + MinAttRange) / 2) + go.GetComponent<ObjectControlManager>().Suffer) * Mathf.Sin(go.GetComponent<ObjectControlManager>().angleA) + go.transform.position.z);
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, gongji, WalkSpeed * Time.deltaTime);
        }
        else
        {
            if (transform.parent.position == go.transform.parent.position)
            {
                if (gameObject.GetInstanceID() > go.gameObject.GetInstanceID())
                {

                    gongji = new Vector3(go.transform.parent.position.x + 0.01f, go.transform.parent.position.y, go.transform.parent.position.z);

                }
                else
                {
                    gongji = new Vector3(go.transform.parent.position.x - 0.01f, go.transform.parent.position.y, go.transform.parent.position.z);
                }
            }
            else if (Vector3.Distance(transform.parent.position, go.transform.parent.position) < MinAttRange + go.GetComponent<ObjectControlManager>().Suffer)
            {
                var b = transform.parent.position - go.transform.parent.position;
                b = b.normalized * (go.GetComponent<ObjectControlManager>().Suffer + MinAttRange);
                gongji = new Vector3(go.transform.parent.position.x + b.x, go.transform.parent.position.y + b.y, go.transform.parent.position.z + b.z);

            }
            else
            {

                gongji = go.transform.parent.position;
            }
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, gongji, WalkSpeed * Time.deltaTime);
        }
    }
    /// <summary>
    /// Raycasts the given GraphicRaycaster at the cursor; any result means the press is over UI,
    /// and Update then ignores it for the world.
    /// </summary>
    private bool IsUI(GraphicRaycaster _raycaster)
    {
        //实例化点击事件
        PointerEventData eventData = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        //将点击位置的屏幕坐标赋值给点击事件
        eventData.pressPosition = Input.mousePosition;
        eventData.position = Input.mousePosition;
        //向点击处发射射线
        List<RaycastResult> list = new List<RaycastResult>();
        _raycaster.Raycast(eventData, list);
        return list.Count > 0;

    }

    // Update is called once per frame
    void Update()
    {
        // Click handling runs only on the object referenced by the player's PlayerMoveAi.go; every
        // instance still runs the combat, wander, clock and account steps below.
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go == gameObject)
        {

            if (Input.GetMouseButtonDown(0) && !IsUI(UiManager._Instance.GetComponent<GraphicRaycaster>()))
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                {
                    //碰撞物体
                    var rayhit = hit.collider.gameObject;

                    // Clicks on BuildD or Box end this Update early, so for that frame combat and
                    // wandering are skipped as well.
                    if (rayhit.tag == "BuildD" || rayhit.tag=="Box")
                    {
                        return;
                    }
                    // Clicking this unit itself while it sleeps starts waking it.
                    if (gameObject == hit.collider.gameObject)
                    {
                        if (rayhit.tag == "Player" || rayhit.tag == "Role")
                        {
                            if (rayhit.GetComponent<ObjectControlManager>().switcher == Switcher.Dormant_Coma)
                            {
                                BlockedSteps = 0;
                                DormantWake();
                            }

               
                        }
                    }
                   
                        // An existing selection takes the click: it is marked as the drag target
                        // and Update returns, so the deselect branch below runs only when nothing
                        // is selected. Both colour branches do the same thing.
                        if (UiManager._Instance.OptForObject !=null)
                        {
                        if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuildingSize.GetComponent<BuildingSize>().GetComponent<Renderer>().material.color==Color.red)
                        {
                           
                            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = true;
                            return;
                            }else
                        {

                            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = true;
                            return;
                        }
                      

                    }
                    
                        // Reached only with no selection, so every inequality holds and the test
                        // reduces to the tag list; BuildD and Box have already returned above.
                        if (rayhit.tag == "land" && rayhit != UiManager._Instance.OptForObject || (rayhit.tag == "Player" && rayhit != UiManager._Instance.OptForObject || (rayhit.tag == "Role" && rayhit != UiManager._Instance.OptForObject || (rayhit.tag == "Source" && rayhit != UiManager._Instance.OptForObject) || (rayhit.tag == "StillUnit" && rayhit != UiManager._Instance.OptForObject) || (rayhit.tag == "MoveUnit" && rayhit != UiManager._Instance.OptForObject) || (rayhit.tag == "Box" && rayhit != UiManager._Instance.OptForObject) || (rayhit.tag == "BuildD" && rayhit != UiManager._Instance.OptForObject))))
                        {

                            // Closes the build panel, hides the selection mesh and stops the
                            // camera follow, while MainPanelctrl.Temp keeps the clicked object.
                            UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = false;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Temp = rayhit;
                            isTarget = false;
                            if (UiManager._Instance.BuildPanel)
                            {
                                UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                            }

                            Building.GetComponent<MeshRenderer>().enabled = false;
                            _currentCamera.GetComponent<ScaleAndMove>().istrue = false;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
                            if (UiManager._Instance.OptForObject != null)
                            {
                                Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                                UiManager._Instance.OptForObject = null;
                            }
                        }

                    // A click on a BeiJiChuan object, or on Ground while the main panel reports
                    // the mouse held down, also clears the selection state.
                    if (rayhit.tag=="BeiJiChuan" ||(rayhit.name=="Ground" && UiManager._Instance.MainPanelManager.MainPanelview.isMouseDown))
                    {
                        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                        Building.GetComponent<MeshRenderer>().enabled = false;
                        isTarget = false;
                        _currentCamera.GetComponent<ScaleAndMove>().istrue = false;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
                        Debug.Log(1);
                    }

                }
            }
        }

            // An engaged unit fights and skips wandering, the respawn clock and the account check
            // for this frame. This test needs HP above 1, so a unit at exactly 1 HP, which passes
            // the HP >= 1 tests elsewhere, does not run MotionAttack.
            if (Enemy != null && Enemy.Count > 0 && isAttack && Enemy[0] != null && HP > 1)
            {
                MotionAttack(go);
                return;
            }
            // Wander scan: four probes around the unit, where the first hit in the order forward,
            // right, left, back becomes go.
            if (iswalk &&iskai)
            {
                GameObject gameObject_fwd = null;
                GameObject gameObject_right = null;
                GameObject gameObject_left = null;
                GameObject gameObject_back = null;
                //是否产生接触
                fwd_yes = false;
                right_yes = false;
                left_yes = false;
                back_yes = false;
                //自动寻路设置
              
                Vector3 fwd = new Vector3(0, 0, 0.6f);
                Vector3 right = new Vector3(0.6f, 0, 0);
                Vector3 left = new Vector3(-0.6f, 0, 0);
                Vector3 back = new Vector3(0, 0, -0.6f);

                fwd = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * fwd;
                right = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * right;
                left = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * left;
                back = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * back;

                // 7 << 12 covers layers 12 to 14, and 7 << 16 covers layers 16 to 18.
                LayerMask layer = 7 << 12 | 7 << 16;
                // Each probe starts 0.6 out along its direction and 0.45 above the parent, and
                // runs WorkRange further.
                Vector3 tfwd = new Vector3(transform.parent.position.x + fwd.x , transform.parent.position .y+ fwd.y + 0.45f, transform.parent.position.z + (fwd.z));
                Vector3 tright = new Vector3(transform.parent.position.x + right.x, transform.parent.position.y + right.y + 0.45f, transform.parent.position.z + right.z);
                Vector3 tleft = new Vector3(transform.parent.position.x + left.x, transform.parent.position.y + left.y + 0.45f, transform.parent.position.z + left.z);
                Vector3 tback = new Vector3(transform.parent.position.x + back.x, transform.parent.position.y + back.y + 0.45f, transform.parent.position.z + (back.z));
                fwd_yes = Physics.Raycast(tfwd, fwd, out hit,WorkRange ,layer);
                
                if (fwd_yes)
                {
                    gameObject_fwd = hit.collider.gameObject;
                }
                right_yes = Physics.Raycast(tright, right, out hit, WorkRange, layer);
                if (right_yes)
                {

                    gameObject_right = hit.collider.gameObject;

                }
                left_yes = Physics.Raycast(tleft, left, out hit, WorkRange, layer);
                if (left_yes)
                {


                    gameObject_left = hit.collider.gameObject;

                }
                back_yes = Physics.Raycast(tback, back, out hit, WorkRange, layer);
                if (back_yes)
                {

                    gameObject_back = hit.collider.gameObject;

                }

                if (fwd_yes|| right_yes || left_yes || back_yes)
                {
                    if (fwd_yes)
                    {
                        go = gameObject_fwd;
                    }
                    else if (right_yes)
                    {
                        go = gameObject_right;
                    }
                    else if (left_yes)
                    {
                        go = gameObject_left;
                    }
                    else if (back_yes)
                    {
                        go = gameObject_back;
                    }
                    // An unresponsive or busy object counts as an obstacle. If forward is clear
                    // the unit keeps going; otherwise it rotates toward a clear side and sets
                    // Place WorkRange ahead. With all four sides blocked it calls DormantWake.
                    if (go.GetComponent<ObjectControlManager>().Response == false || go.GetComponent<ObjectControlManager>().switcher == Switcher.BusyState)
                    {




                        if (fwd_yes == false)
                        {
                            RanMove_Player(Place);
                        }
                        else if (right_yes == false)
                        {

                            // Rotate adds to the parent's yaw, and Place is computed from
                            // transform.forward after the turn, so the new destination lies along
                            // the new facing.
                            transform.parent.Rotate(Vector3.up * 270f);
                            Place = transform.parent.position + transform.forward * WorkRange;
                            RanMove_Player(Place);
                        }
                        else if (left_yes == false)
                        {

                            transform.parent.Rotate(Vector3.up * 90f);
                            Place = transform.parent.position + transform.forward * WorkRange;
                            RanMove_Player(Place);

                        }
                        else if (back_yes == false)
                        {

                            transform.parent.Rotate(Vector3.up * 180f);
                            Place = transform.parent.position + transform.forward * WorkRange;
                            RanMove_Player(Place);
                        }
                        else
                        {
                            DormantWake();
                        }

                    }
                    else if (go.GetComponent<ObjectControlManager>().HP > 0)
                    {

                        if (Enemy != null)
                        {
                            int num = 0;

                            for (int i = 0; i < Enemy.Count; i++)
                            {
                                if (Enemy[i] == go)
                                {
                                    num++;

                                }
                            }
                            if (num == 0)
                            {
                                if (Enemy.Count < 5)
                                {
                                    Search(go);
                                }



                            }
                        }

                    }
                    else
                    {
                        RanMove_Player(Place);
                    }
                }
                else if (Enemy == null || Enemy.Count <= 0)
                {
                    RanMove_Player(Place);

                }


            }
            // The respawn countdown advances while isClock is set, whether or not the unit walks.
            if (isClock)
            {

                Clock();
            }
           
            // Types 3 and 4 skip both the 20 second account check and the sleep check.
            if (type != 4&&type!=3)
            {
                CheckTime += Time.deltaTime;
                if (CheckTime >= 20f)
                {
                    //绑定对象消失之后直接验证绑定对象状态
                    Tools.AccoutRotEnd(GetIntId, gameObject);
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    CheckTime = 0f;
                }

                // More than three blocked steps in a row put a unit to sleep unless it is already
                // dormant or waking: the fourth consecutive block makes BlockedSteps 4 and calls
                // Decrease.
                if (BlockedSteps > 3 && switcher != Switcher.Dormant_Coma && switcher!= Switcher.Dormant_Wake)
                {

                    Decrease();
                }
            }


    }
    /// <summary>
    /// 碰撞物体处理
    /// </summary>
    /// <param name="gameObject_fwd"></param>
    /// <param name="gameObject_right"></param>
    /// <param name="gameObject_left"></param>
    /// <param name="gameObject_back"></param>
    private void AutomaticPathfinding(GameObject gameObject_fwd, GameObject gameObject_right, GameObject gameObject_left, GameObject gameObject_back,bool isDirection)
    {


        // Same probe layout as Update's scan.
        Vector3 fwd = new Vector3(0, 0, 0.6f);
        Vector3 right = new Vector3(0.6f, 0, 0);
        Vector3 left = new Vector3(-0.6f, 0, 0);
        Vector3 back = new Vector3(0, 0, -0.6f);

        fwd = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * fwd;
        right = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * right;
        left = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * left;
        back = Quaternion.Euler(0, transform.parent.localEulerAngles.y, 0) * back;
        Vector3 tfwd = new Vector3(transform.parent.position.x + fwd.x, transform.parent.position.y + fwd.y + 0.45f, transform.parent.position.z + (fwd.z));
        Vector3 tright = new Vector3(transform.parent.position.x + right.x, transform.parent.position.y + right.y + 0.45f, transform.parent.position.z + right.z);
        Vector3 tleft = new Vector3(transform.parent.position.x + left.x, transform.parent.position.y + left.y + 0.45f, transform.parent.position.z + left.z);
        Vector3 tback = new Vector3(transform.parent.position.x + back.x, transform.parent.position.y + back.y + 0.45f, transform.parent.position.z + (back.z));
        // Only isDirection true casts the rays, with 31 << 16 widening the second mask to layers
        // 16 to 20. With false, the _yes fields keep the last scan's results and the object
        // arguments are used as passed.
        if (isDirection)
        {
            LayerMask layer = 7 << 12 | 31 << 16;

            fwd_yes = Physics.Raycast(tfwd, fwd, out hit, WorkRange, layer);
            if (isDirection == fwd_yes)
            {
                gameObject_fwd = hit.collider.gameObject;
            }
            right_yes = Physics.Raycast(tright, right, out hit, WorkRange, layer);
            if (isDirection == right_yes)
            {

                gameObject_right = hit.collider.gameObject;

            }
            left_yes = Physics.Raycast(tleft, left, out hit, WorkRange, layer);
            if (isDirection == left_yes)
            {


                gameObject_left = hit.collider.gameObject;

            }
            back_yes = Physics.Raycast(tback, back, out hit, WorkRange, layer);
            if (isDirection == back_yes)
            {

                gameObject_back = hit.collider.gameObject;

            }


        }

        // Unlike Update's scan, this does not engage responsive objects, sets Place only 0.5 ahead
        // after a turn, and calls Decrease when all four sides are blocked.
        if (fwd_yes || right_yes || left_yes || back_yes)
        {
            if (fwd_yes)
            {
                go = gameObject_fwd;
            }
            else if (right_yes)
            {
                go = gameObject_right;
            }
            else if (left_yes)
            {
                go = gameObject_left;
            }
            else if (back_yes)
            {
                go = gameObject_back;
            }
            Debug.Log(go.name);
            if (go.GetComponent<ObjectControlManager>().Response == false||go.GetComponent<ObjectControlManager>().switcher==Switcher.BusyState)
            {




                if (fwd_yes == false)
                {
                    RanMove_Player(Place);
                }
                else if (right_yes == false)
                {

                    transform.parent.Rotate(Vector3.up * 270f);
                    Place = transform.parent.position + transform.forward * 0.5f;
                    RanMove_Player(Place);
                }
                else if (left_yes == false)
                {

                    transform.parent.Rotate(Vector3.up * 90f);
                    Place = transform.parent.position + transform.forward * 0.5f;
                    RanMove_Player(Place);

                }
                else if (back_yes == false)
                {

                    transform.parent.Rotate(Vector3.up * 180f);
                    Place = transform.parent.position + transform.forward * 0.5f;
                    RanMove_Player(Place);

                }
                else
                {
                    Decrease();
                }


            }
            

        }

    }
    /// <summary>
    /// 随机导航
    /// </summary>
    /// <param name="Destination"></param>
    public void RanMove_Player(Vector3 Destination)
    {
        // Leaving combat: Update's MotionAttack branch stays off until an action sets isAttack
        // again.
        isAttack = false;
        //前方两个半单位单位方向射线测试
        if (switcher != Switcher.Dormant_Coma && switcher != Switcher.Dormant_Wake)
        {

            // Probe of length 2.236 starting 1.5 above this object and pitched 63 degrees down.
            // Its end lies about 1.0 unit ahead and 2.0 below the start, which is roughly 0.5
            // below the object.
            float f = 2.236f;


            Vector3  fwd = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z);
            Vector3 fwdvc = new Vector3(0, 0, f);
            // Yaw sweeps from -20 to +20 degrees around the parent's heading: Mathf.Repeat(40 *
            // time, 40) climbs from 0 to 40 once per second, so successive calls sample different
            // angles.
            fwdvc = Quaternion.Euler(63, transform.parent.localEulerAngles.y-20 +Mathf.Repeat(40*Time.time,40), 0) * fwdvc;

            // 15 << 8 covers layers 8 to 11, and 1 << 15 adds layer 15.
            LayerMask layer = 15 << 8 | 1 << 15;
            Debug.DrawRay(fwd, fwdvc, Color.green);
            // No hit within the probe length: rotate 270 degrees about Y and aim WorkRange along
            // the new facing.
            if (!Physics.Raycast(fwd, fwdvc, out hit_walk, f, layer))
            {
                transform.parent.Rotate(Vector3.up * 270f);
                Place = transform.parent.position + transform.forward * WorkRange;
                // BlockedSteps counts consecutive blocked steps. Update puts the unit to sleep once
                // it exceeds 3.
                BlockedSteps++;
            }
            else if (hit_walk.distance <= f / 2)
            {
                // A hit within half the probe length, 1.118 units, also counts as a blocked step.
                BlockedSteps++;
                transform.parent.Rotate(Vector3.up * 270f);
                Place = transform.parent.position + transform.forward * WorkRange;

            }
            else
            {

                // A hit further out ends the run of blocked steps.
                BlockedSteps = 0;

            }
        }

        // A Place changed above takes effect only on the next call, because this call still moves
        // toward Destination.
        if (!isEngaged)
        {

           
            transform.parent.position = Vector3.MoveTowards(transform.parent.position, Destination, WalkSpeed * Time.deltaTime);
            gameObject.GetComponent<Animator>().SetFloat("Speed", WalkSpeed);
            // On arrival isspeed is set so Stochastic can roll. Every fifth arrival zeroes Speed
            // instead of rolling; the next call at the same Destination counts one and rolls.
            if (transform.parent.position == Destination)
            {

                isspeed = true;
                Number += 1;
                if (Number >= 5)
                {

                    gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                    Number = 0;
                }
                else
                {
                    Stochastic();

                }

            }
        }
        else
        {
            // While engaged, a fresh direction is rolled instead of moving, and that roll clears
            // isEngaged.
            isspeed = true;
            Stochastic();
        }


    }
    /// <summary>
    /// 进入睡眠状态
    /// </summary>
    
    public void Decrease()
    {
        // Sleep: the walk animation stops, the Dormant flag goes on, and types 1 and 2 stop
        // running the wander scan.
        gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        gameObject.GetComponent<Animator>().SetBool("Dormant", true);
        switcher= Switcher.Dormant_Coma;
        if (type == 1 || type == 2)
        {
            iswalk = false;
            iskai = false;
        }
    }
    /// <summary>
    /// 从睡眠状态退出
    /// </summary>
    public void DormantWake()
    {
        // Only begins waking: the Dormant flag goes off and switcher becomes Dormant_Wake, but the
        // walk flags stay off. SleepWake is what sets NormalIdle and turns walking back on.
        gameObject.GetComponent<Animator>().SetBool("Dormant", false);
        switcher = Switcher.Dormant_Wake;
        BlockedSteps = 0;
    }
    /// <summary>
    /// 强制睡眠唤醒
    /// </summary>
    public void SleepWake()
    {
        BlockedSteps = 0;
        switcher = Switcher.NormalIdle;
        gameObject.GetComponent<Animator>().SetFloat("Speed", WalkSpeed);
        if (type == 1 || type == 2)
        {
            iswalk = true;
            iskai = true;
        }
    }
    /// <summary>
    /// 建筑物触发响应
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {

        // A different AtPresentObj is destroyed together with its parent before the click is
        // handled.
        if (UiManager._Instance.AtPresentObj!=null&&UiManager._Instance.AtPresentObj.transform.position != transform.position)
        {
            Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
        }
        // A click on the object that is already the drag target does nothing.
        if (!isTarget)
        {

            // With no selection, House becomes the selection and is tinted. The Building mesh is
            // shown, the camera's ScaleAndMove follows this transform at the current offset, and
            // UpBtn fills the build panel.
            if (UiManager._Instance.OptForObject == null || UiManager._Instance.OptForObject==transform)
            {
                UiManager._Instance.OptForObject = House.transform.gameObject;
                
               
                Tools.MaterColor(UiManager._Instance.OptForObject);
                isTarget = true;
                Building.GetComponent<MeshRenderer>().enabled = true;
                _currentCamera.GetComponent<ScaleAndMove>().istrue = true;

                _currentCamera.GetComponent<ScaleAndMove>().bolltransform = transform;
                _currentCamera.GetComponent<ScaleAndMove>().offset = _currentCamera.transform.position - transform.position;
                UpBtn();
            }
            else
            {
                // Another object was selected: it is deselected, its footprint hidden and the
                // selection cleared. Unlike Onpointer, which keeps the selection while the
                // footprint is red, both colour branches here clear it, so a second click is
                // needed to select this one.
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
               UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>()._currentCamera.GetComponent<ScaleAndMove>().istrue = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
                UiManager._Instance.OptForObject.transform.parent.Find("BuildingSize").GetComponent<MeshRenderer>().enabled = false; 
                Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                if (UiManager._Instance.OptForObject!=null)
                {
                    if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuildingSize.GetComponent<BuildingSize>().GetComponent<Renderer>().material.color==Color.red)
                    {
                        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                        UiManager._Instance.OptForObject = null;
                    }
                    else
                    {
                        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                        UiManager._Instance.OptForObject = null;
                    }
                }
            }
        }

    }
    /// <summary>
    /// 建筑触发方法已弃用转移至OnPointerClick方法
    /// </summary>
    public void Onpointer()
    {
        // Same flow as OnPointerClick, without destroying AtPresentObj or hiding the footprint,
        // and the selection is cleared only while the footprint colour is not red.
        if (!isTarget)
        {
            if (UiManager._Instance.OptForObject == null || UiManager._Instance.OptForObject == transform)
            {
                UiManager._Instance.OptForObject = House.transform.gameObject;


                Tools.MaterColor(UiManager._Instance.OptForObject);
                isTarget = true;
                Building.GetComponent<MeshRenderer>().enabled = true;
                _currentCamera.GetComponent<ScaleAndMove>().istrue = true;

                _currentCamera.GetComponent<ScaleAndMove>().bolltransform = transform;
                _currentCamera.GetComponent<ScaleAndMove>().offset = _currentCamera.transform.position - transform.position;
                Debug.Log(1);
                UpBtn();


            }
            else
            {

                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
                UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>()._currentCamera.GetComponent<ScaleAndMove>().istrue = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
                Tools.MaterColorEntity(UiManager._Instance.OptForObject);
                Debug.Log(1);
                if (UiManager._Instance.OptForObject != null)
                {
                    if (UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuildingSize.GetComponent<BuildingSize>().GetComponent<Renderer>().material.color != Color.red)
                    {
                        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
                        UiManager._Instance.OptForObject = null;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 生成菜单按钮
    /// </summary>
    public void UpBtn()
    {

        // Every data entry whose AttributeId equals this Id gets its button shown, with a flag
        // that is true only when HP is 0 or below.
        for (int i = 0; i < DataManager._Instance.Object.Count; i++)
        {
            if (DataManager._Instance.Object[i].AttributeId == Id)
            {
                if (HP<=0)
                {
                    UiManager._Instance.BuildPanelManager.BuildPanelctrl.ShowBtn(DataManager._Instance.Object[i].ButtonId, true);
                }
                else
                {
                    UiManager._Instance.BuildPanelManager.BuildPanelctrl.ShowBtn(DataManager._Instance.Object[i].ButtonId, false);
                }
            }
        }

    }
    /// <summary>
    /// 随机游走
    /// </summary>
    public void Stochastic()
    {
        // Speed is zeroed on every call, even when isspeed blocks a new roll.
        gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
        if (isspeed)
        {
            // The integer Range excludes 4, so a is 0 to 3 with equal chance: 0 faces +z at yaw 0,
            // 1 faces -x at yaw 270, 2 faces +x at yaw 90, and 3 faces -z at yaw 180, each aiming
            // three units away.
            int a = UnityEngine.Random.Range(0, 4);

            if (a >= 0 && a < 1)
            {

                Vector3 fwd = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z + 3);
                transform.parent.rotation = Quaternion.Euler(0f, 0, 0);
                Place = fwd;

                // Every roll clears isEngaged, so RanMove_Player moves toward Place again.
                isEngaged = false;
                isspeed = false;
            }
            else if (a >= 1 && a < 2)
            {

                Vector3 left = new Vector3(transform.parent.position.x - 3, transform.parent.position.y, transform.parent.position.z);
                transform.parent.rotation = Quaternion.Euler(0f, 270f, 0);
                Place = left;
                isEngaged = false;
                isspeed = false;
            }
            else if (a >= 2 && a < 3)
            {

                Vector3 right = new Vector3(transform.parent.position.x + 3, transform.parent.position.y, transform.parent.position.z);
                transform.parent.rotation = Quaternion.Euler(0f, 90f, 0);
                Place = right;

                isEngaged = false;
                isspeed = false;
            }
            else
            {

                Vector3 back = new Vector3(transform.parent.position.x, transform.parent.position.y, transform.parent.position.z - 3);
                transform.parent.rotation = Quaternion.Euler(0f, 180f, 0);
                Place = back;

                isEngaged = false;
                isspeed = false;
            }
        }
    }
    /// <summary>
    /// 战斗，抗击时触发的人物扣血
    /// </summary>
    public void SubtractHp()
    {
        // Applies one hit to Enemy[0], and only while that target has at least 1 HP.
        if (Enemy.Count > 0 && Enemy[0] != null && Enemy[0].GetComponent<ObjectControlManager>().HP >= 1)
        {
            // Damage is Attack minus Defense and is not clamped: Attack 10 against Defense 4
            // removes 6, and a Defense above Attack adds HP.
            Enemy[0].GetComponent<ObjectControlManager>().HP -= Attack - Enemy[0].GetComponent<ObjectControlManager>().Defense;
            // On defeat the target stops walking and rolling. Type 3 plays Die on its Materia
            // model and starts the countdown, while types 1 and 2 fire Die on their own Animator.
            if (Enemy[0].GetComponent<ObjectControlManager>().HP <= 0)
            {
                Enemy[0].GetComponent<ObjectControlManager>().iswalk = false;
                Enemy[0].GetComponent<ObjectControlManager>().isspeed = false;
                if (Enemy[0].GetComponent<ObjectControlManager>().type == 3)
                {
                    Enemy[0].GetComponent<ObjectControlManager>().Materia.GetComponent<Animator>().SetBool("Die", true);
                    Enemy[0].GetComponent<ObjectControlManager>().isClock = true;
                }
                else if (Enemy[0].GetComponent<ObjectControlManager>().type == 1 || Enemy[0].GetComponent<ObjectControlManager>().type == 2)
                {
                Enemy[0].GetComponent<ObjectControlManager>().GetComponent<Animator>().SetTrigger("Die");
                    if (Enemy[0].GetComponent<ObjectControlManager>().RebornType)
                    {
                        Enemy[0].GetComponent<ObjectControlManager>().isClock = false;
                    }
                }

            //地块掉落
            DieDropOut(Enemy[0].GetComponent<ObjectControlManager>().Id);
            // The defeated target's own lists are cleared, so it no longer holds anyone.
            // The target's Enemy is null once it dropped combat with an untagged target.
            if (Enemy[0].GetComponent<ObjectControlManager>().Enemy != null)
            {
                Enemy[0].GetComponent<ObjectControlManager>().Enemy.Clear();
            }
            Enemy[0].GetComponent<ObjectControlManager>().AttackTarget.Clear();
            // Also removes the defeated object from this unit's own AttackTarget list.
            for (int i = 0; i < AttackTarget.Count; i++)
            {
                if (AttackTarget[i] == Enemy[0])
                {
                    AttackTarget.Remove(AttackTarget[i]);
                }
            }
                // After the removal the next Enemy, if any, becomes index 0.
                Enemy.Remove(Enemy[0]);
            
                gameObject.GetComponent<Animator>().SetBool("Combat", false);
                gameObject.GetComponent<Animator>().SetBool("Work", false);
                switcher = Switcher.NormalIdle;
                // Snaps the parent to whole units, because F0 rounds: 2.6 becomes 3. World
                // coordinates are written as the local position.
                transform.parent.localPosition = new Vector3(float.Parse(transform.parent.position.x.ToString("F0")), float.Parse(transform.parent.position.y.ToString("F0")), float.Parse(transform.parent.position.z.ToString("F0")));
            }
        }
    }
    /// <summary>
    /// 死亡后产品掉落处理
    /// </summary>
    /// <param name="id"></param>
    public void DieDropOut(float id)
    {
        // Chains the attribute row with this Id to its DropId, then the drop row to its ProductId,
        // then that product. The amount is credited to the current account entry whose Id equals
        // AcctonDataId. No loop breaks early, so repeated matching rows credit repeatedly.
        for (int i = 0; i < DataManager._Instance.attribute.Count; i++)
        {
            if (DataManager._Instance.attribute[i].Id == id)
            {

                for (int j = 0; j < DataManager._Instance.drop.Count; j++)
                {
                    if (DataManager._Instance.drop[j].Id == DataManager._Instance.attribute[i].DropId)
                    {

                        for (int k = 0; k < DataManager._Instance.product.Count; k++)
                        {
                            if (DataManager._Instance.product[k].Id == DataManager._Instance.drop[j].ProductId)
                            {



                                for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
                                {
                                    if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
                                    {
                                        string str3;
                                        // The product Id picks the resource: 1 Food, 2 Ore, 3
                                        // Wood, 4 Gold, and any other value Crystal. The hint text
                                        // names that resource and the amount.
                                        if (DataManager._Instance.product[k].Id == 1 )
                                        {

                                            DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Food += DataManager._Instance.product[k].Amount;
                                            str3 = "食物" + DataManager._Instance.product[k].Amount + "";
                                        }
                                        else if (DataManager._Instance.product[k].Id == 2)
                                        {
                                            DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Ore += DataManager._Instance.product[k].Amount;
                                            str3 = "氪石" + DataManager._Instance.product[k].Amount + "";
                                        }
                                        else if (DataManager._Instance.product[k].Id == 3)
                                        {
                                            DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Wood += DataManager._Instance.product[k].Amount;
                                            str3 = "橡木" + DataManager._Instance.product[k].Amount + "";
                                        }
                                        else if (DataManager._Instance.product[k].Id == 4)
                                        {
                                            DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Gold += DataManager._Instance.product[k].Amount;
                                            str3 = "海贝" + DataManager._Instance.product[k].Amount + "";
                                        }
                                        else
                                        {
                                            DataManager._Instance.Curret.AcctonData[a].AcctonArchive[0].Crystal += DataManager._Instance.product[k].Amount;
                                            str3 = "水晶" + DataManager._Instance.product[k].Amount + "";
                                        }
                                        UiManager._Instance.InitHintPanel();
                                        UiManager._Instance.HintPanelManager.HintPanelctrl.Hin("获得了：" + str3);
                                        // The whole account object is saved after each credit,
                                        // then the main panel redraws.
                                        string message = JsonConvert.SerializeObject(DataManager._Instance.acc);
                                        Tools.Save("Accout.txt", message);
                                       
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                                        
                                    }
                                }

                            }
                        }
                    }
                }
            }

        }
    }
    /// <summary>
    /// 死亡倒计时，用于倒计时后复活
    /// </summary>
    public void Clock()
    {

        // Counting stops once RTime reaches 0, until ResurGence resets it.
        if (RTime > 0)
        {
            RTime -= Time.deltaTime;

            // On the frame it crosses zero the death animation is reversed, and ResurGence is
            // scheduled by name 1.5 seconds later.
            if (RTime <= 0)
            {
                if (type == 3)
                {
                    Materia.GetComponent<Animator>().SetBool("Die", false);
                }
                else
                {
                    gameObject.GetComponent<Animator>().SetTrigger("Resurgence");

                }
                Invoke("ResurGence", 1.5f);

            }
            if (type != 3)
            {
                // Fill is the remaining fraction: RebornTime 10 with 2.5 seconds left gives 0.25.
                CountDownBtn.GetComponent<Image>().fillAmount = RTime / RebornTime;

            }

        }
    }
    /// <summary>
    /// 复活
    /// </summary>
    public void ResurGence()
    {

        // Full HP from the value captured in Start, plus a fresh countdown.
        HP = MaxHp;
        RTime = RebornTime;
        isClock = false;
        BlockedSteps = 0;
        // Types 1, 2 and 5 walk after respawn, and every other type stands still.
        if (type == 1 || type == 2||type==5)
        {
            iswalk = true;
            iskai = true;
        }
        else
        {
            iswalk = false;
            iskai = false;
        }
        isspeed = true;
        switcher = Switcher.NormalIdle;
        // Walking units take one wander step and snap to one decimal, as in OnMouseUp.
        if (type==1||type==2)
        {
            RanMove_Player(Place);
            transform.parent.localPosition = new Vector3(float.Parse(transform.parent.position.x.ToString("F1")), float.Parse(transform.parent.position.y.ToString("F1")), float.Parse(transform.parent.position.z.ToString("F1")));

        }


    }
    /// <summary>
    /// 战斗点位处理
    /// </summary>
    public void AttackPoint()
    {
        // For the action row with this ActionId, each spot of 0 or more becomes a radian angle
        // relative to the parent's yaw, and a negative spot leaves that angle unchanged.
        if (ActionId > 0)
        {
            for (int i = 0; i < DataManager._Instance.action.Count; i++)
            {
                if (ActionId == DataManager._Instance.action[i].Id)
                {
                    if (DataManager._Instance.action[i].SpotA >= 0)
                    {

                        // SpotA 90 with yaw 30 gives 420 degrees, about 7.33 radians, which the
                        // sin and cos in MotionAttack treat as 60 degrees.
                        angleA = (DataManager._Instance.action[i].SpotA - transform.parent.eulerAngles.y + 360) * Mathf.Deg2Rad;
                    }
                    if (DataManager._Instance.action[i].SpotB >= 0)
                    {

                        angleB = (DataManager._Instance.action[i].SpotB - transform.parent.eulerAngles.y + 360) * Mathf.Deg2Rad;
                    }
                    if (DataManager._Instance.action[i].SpotC >= 0)
                    {

                        angleC = (DataManager._Instance.action[i].SpotC - transform.parent.eulerAngles.y + 360) * Mathf.Deg2Rad;
                    }
                    if (DataManager._Instance.action[i].SpotD >= 0)
                    {

                        angleD = (DataManager._Instance.action[i].SpotD - transform.parent.eulerAngles.y + 360) * Mathf.Deg2Rad;
                    }


                }
            }
        }
    }
    /// <summary>
    /// 角色移动碰撞检测
    /// </summary>
    /// <param name="obj"></param>
    public void Search(GameObject obj)
    {

        // Indexes the ability table with AbilityId - 1, so AbilityId must be at least 1 and within
        // the table. For each relation row the slots are tried in a fixed order: FightA to FightD,
        // Hunt, Chop, Dig, Pick, Watchk, Pray, Talk. The first slot naming the row, where the row
        // also accepts obj by type, Category range and the nation test, decides the action and
        // ends the loop.
        for (int i = 0; i < DataManager._Instance.relation.Count; i++)
        {
            if (DataManager._Instance.ability[AbilityId - 1].FightA != null && DataManager._Instance.ability[AbilityId - 1].FightA == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                // The chosen action is stored on the shared UiManager, and BehaviorCut reads it
                // straight back.
                UiManager._Instance.work = work.FightA;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].FightB != null && DataManager._Instance.ability[AbilityId - 1].FightB == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.FightB;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].FightC != null && DataManager._Instance.ability[AbilityId - 1].FightC == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.FightC;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].FightD != null && DataManager._Instance.ability[AbilityId - 1].FightD == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.FightD;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Hunt != null && DataManager._Instance.ability[AbilityId - 1].Hunt == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Hunt;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Chop != null && DataManager._Instance.ability[AbilityId - 1].Chop == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Chop;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Dig != null && DataManager._Instance.ability[AbilityId - 1].Dig == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Dig;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Pick != null && DataManager._Instance.ability[AbilityId - 1].Pick == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Pick;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Watchk != null && DataManager._Instance.ability[AbilityId - 1].Watchk == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Watchk;
                BehaviorCut(obj);
                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Pray != null && DataManager._Instance.ability[AbilityId - 1].Pray == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Pray;
                BehaviorCut(obj);
                Debug.Log("祭拜");

                break;
            }
            else if (DataManager._Instance.ability[AbilityId - 1].Talk != null && DataManager._Instance.ability[AbilityId - 1].Talk == DataManager._Instance.relation[i].Name && (obj.GetComponent<ObjectControlManager>().type == DataManager._Instance.relation[i].Type && obj.GetComponent<ObjectControlManager>().Category >= DataManager._Instance.relation[i].CMin && obj.GetComponent<ObjectControlManager>().Category <= DataManager._Instance.relation[i].CMax && obj.GetComponent<ObjectControlManager>().Nation == Nation == DataManager._Instance.relation[i].Nation))
            {
                UiManager._Instance.work = work.Talk;
                BehaviorCut(obj);
                break;
            }
        }
    }
    /// <summary>
    /// 任务切分
    /// </summary>
    /// <param name="obj"></param>
    public void BehaviorCut(GameObject obj)
    {
        // Tests the go field rather than obj; on Update's path Search is called with go, so both
        // are the same object. A busy object sends the unit back to wandering.
        if (go.GetComponent<ObjectControlManager>().switcher != Switcher.BusyState)
        {
            // Action codes: Talk is 1 through WorkTalk; Pray 2, Watchk 3, Pick 4, Dig 5, Chop 6
            // and week 7 go through WorkPlayer; Hunt 1 and FightA to FightD 2 to 5 go through
            // AttackEnemy. Any other value does nothing.
            switch (UiManager._Instance.work)
            {
                case work.Talk:
                    WorkTalk(obj, 1);
                    break;
                case work.Pray:

                    Debug.Log("祭拜开始");

                    WorkPlayer(obj, 2);
                    break;
                case work.Watchk:

                    WorkPlayer(obj, 3);
                    break;
                case work.Pick:
                    WorkPlayer(obj, 4);
                    break;
                case work.Dig:
                    WorkPlayer(obj, 5);
                    break;
                case work.week:
                    WorkPlayer(obj, 7);
                    break;
                case work.Chop:
                    WorkPlayer(obj, 6);
                    break;
                case work.Hunt:
                    AttackEnemy(obj, 1);
                    break;
                case work.FightA:
                    AttackEnemy(obj, 2);
                    break;
                case work.FightB:
                    AttackEnemy(obj, 3);
                    break;
                case work.FightC:
                    AttackEnemy(obj, 4);
                    break;
                case work.FightD:
                    AttackEnemy(obj, 5);
                    break;
                default:

                    break;
            }


        }
        else
        {
            RanMove_Player(Place);
        }
    }
    /// <summary>
    /// 攻击敌人
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="actionType"></param>
    public void AttackEnemy(GameObject obj, int actionType)
    {
        // Combat mode: Fight_Stand lets MotionAttack attack, obj is recorded, and isAttack makes
        // the next Update run MotionAttack.
        gameObject.GetComponent<Animator>().SetBool("Combat", true);
        switcher = Switcher.Fight_Stand;
        AddEnemy(obj);
        ActionType = actionType;
        isAttack = true;
    }
    /// <summary>
    /// 执行动作状态触发、继承角色状态、动作优先级检测
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="actionType"></param>
    public void WorkPlayer(GameObject obj, int actionType)
    {

        //处事状态处理
        gameObject.GetComponent<Animator>().SetBool("Work", true);
        // Work_Stand lets MotionAttack play the work animation once the unit is in range.
        switcher = Switcher.Work_Stand;
        AddEnemy(obj);
        //产品类
        if (obj.GetComponent<ObjectControlManager>().type == 3 || obj.GetComponent<ObjectControlManager>().type == 4)
        {
            // A responsive product that is being worked becomes BusyState, so other units' scans
            // treat it as an obstacle and BehaviorCut refuses it.
            if (obj.GetComponent<ObjectControlManager>().Response == true)
            {
                obj.GetComponent<ObjectControlManager>().switcher = Switcher.BusyState;

            }

        }
        ActionType = actionType;
        isAttack = true;
    }
    /// <summary>
    /// 处理沟通类的事情
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="actionType"></param>
    public void WorkTalk(GameObject obj, int actionType)
    {
        //处事状态处理
        gameObject.GetComponent<Animator>().SetBool("Work", true);
        switcher = Switcher.Work_Stand;

        AddEnemy(obj);
        //人类
        if (obj.GetComponent<ObjectControlManager>().type == 2 || obj.GetComponent<ObjectControlManager>().type == 1)
        {
            // A responsive person that is being talked to loses Response, so other units' scans
            // avoid it until MotionAttack's disengage sets it back.
            if (obj.GetComponent<ObjectControlManager>().Response == true)
            {
                obj.GetComponent<ObjectControlManager>().Response = false;

            }

        }
        ActionType = actionType;
        isAttack = true;
    }
    /// <summary>
    /// 告诉敌人被谁打了（ai数据判断）
    /// </summary>
    /// <param name="obj"></param>
    public void AddEnemy(GameObject obj)
    {

        //告诉敌人进行反击准备
        if (Enemy.Count <= 0)
        {
            // An empty list simply takes obj. In both branches, each time obj is added this unit
            // is entered once in obj's AttackTarget, skipped when it is already there.
            Enemy.Add(obj.gameObject);
            int i = 0;
            for (int j = 0; j < obj.GetComponent<ObjectControlManager>().AttackTarget.Count; j++)
            {


                if (obj.GetComponent<ObjectControlManager>().AttackTarget[j] == gameObject)
                {
                    i++;
                    break;
                }

            }
            if (i == 0)
            {
                obj.GetComponent<ObjectControlManager>().AttackTarget.Add(gameObject);

            }
        }
        else
        {

            int i = 0;

            for (int j = 0; j < Enemy.Count; j++)
            {
                Debug.Log(j);
                if (Enemy[j].gameObject == obj.gameObject)
                {

                    i++;
                }
            }

            // Adds obj only when it is absent and fewer than five are held: with five entries a
            // sixth object is ignored and its AttackTarget is left unchanged.
            if (i == 0 && Enemy.Count < 5)
            {
                Enemy.Add(obj.gameObject);

                int j = 0;
                for (int k = 0; k < obj.GetComponent<ObjectControlManager>().AttackTarget.Count; k++)
                {
                    if (obj.GetComponent<ObjectControlManager>().AttackTarget[k] == gameObject)
                    {
                        j++;
                        break;
                    }

                }
                if (j == 0)
                {
                    obj.GetComponent<ObjectControlManager>().AttackTarget.Add(gameObject);

                }

            }

        }

    }
    /// <summary>
    /// 角色攻击动画
    /// </summary>
    void PlayerAttack()
    {
        // Fires one trigger per call; MotionAttack calls this on every frame the unit is in
        // position.
        if (Enemy[0] != null || Enemy.Count > 0)
        {
            // Fight_Stand always plays Attack. In work, ActionType picks the trigger, Chop (6)
            // reuses Attack, and 7 or any other value plays week.
            if (switcher == Switcher.Fight_Stand)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("Attack");
            }
            else if (ActionType == 1)
            {
                // Talking, code 1, also clears Work and Combat before firing its trigger.
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetBool("Work", false);
                gameObject.GetComponent<Animator>().SetBool("Combat", false);
                gameObject.GetComponent<Animator>().SetTrigger("message");
            }
            else if (ActionType == 2)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("pray");
            }
            else if (ActionType == 3)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("watchk");
            }
            else if (ActionType == 4)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("Pick");
            }
            else if (ActionType == 5)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("Dig");
            }
            else if (ActionType == 6)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("Attack");
            }
            else
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                gameObject.GetComponent<Animator>().SetTrigger("week");
            }
        }

    }
    /// <summary>
    /// 随机生成
    /// </summary>
    public void Rand_Generate()
    {
        // For every scenery row with this Id, spawns Random.Range(Min, Max) copies. The integer
        // form excludes Max, so Min 2 and Max 5 give 2, 3 or 4, and Min equal to Max gives Min.
        for (int i = 0; i < DataManager._Instance.scenery.Count; i++)
        {
            if (DataManager._Instance.scenery[i].ObjectId == gameObject.GetComponent<ObjectControlManager>().Id)
            {

                int number = UnityEngine.Random.Range(DataManager._Instance.scenery[i].Min,DataManager._Instance.scenery[i].Max);
                if (number > 0)
                {

                    for (int j = 0; j < number; j++)
                    {
                        //配置
                        UnityEngine.Object a = Resources.Load(DataManager._Instance.scenery[i].SceneryId);
                        // Each copy becomes a child of this object, so the position set below is
                        // local to it; the prefab is loaded from Resources by SceneryId on every
                        // iteration.
                        GameObject b = Instantiate(a, transform) as GameObject;

                        float x = UnityEngine.Random.Range(-(AreaX-0.2f), AreaX-0.2f);
                        float z = UnityEngine.Random.Range(-(AreaY - 0.2f), AreaY - 0.2f);
                        float num = UnityEngine.Random.Range(0.5f,0.8f);
                        // x and z are local offsets inside the area, but y is the parent's world
                        // height plus 2, applied as a local value.
                        Vector3 vector3 = new Vector3(x, transform.parent.position.y+2, z);
                        // The integer range gives a yaw from -180 to 179 degrees, and the scale is
                        // the prefab's own multiplied by 0.5 to 0.8.
                        int angle = UnityEngine.Random.Range(-180, 180);
                         b.transform.localRotation = Quaternion.Euler(0, angle, 0);
                        b.transform.localPosition = vector3;
                        b.transform.localScale = b.transform.localScale * num;




                    }
                }
            }
        }
    }
}
