/*
 * Drives one inn guest from arrival to departure. FixedUpdate first walks the guest to isTerminus,
 * takes a seat there from ShopDeal.Init, records the order in DealGoods, and then follows the
 * entry path in Move. At the end of the path the guest waits for a seat trigger and sits in
 * OnTriggerStay. It then waits for DoThing, whose countdown calls OpenGo to free the seat and
 * raise Leave. LeaveMove follows the exit path and destroys the guest; with no entry path, GoOut
 * walks it back to the spawn point instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopNpcMove : MonoBehaviour
{
    public float speed = 0.8f;//速度
    public bool isGoods;
    /// <summary>
    /// Copied from ShopDeal.Positions on arrival; index is the next waypoint in it.
    /// </summary>
    private Vector3[] positions;
    public Vector3[] LeavePositions;
    private int index = 0;
    private int Leaveindex = 0;
    private bool isInteraction;
    public bool isMove;
    public int id;//有的店位置
    public int shopid;//物品
    /// <summary>
    /// Target of the first walk. It is zero until Init sets it to (47, 2, 31).
    /// </summary>
    private Vector3 isTerminus;
    public bool Leave;
    private bool isGoOut;//出门
    private int RebMapId;//npc任务栏id
    public bool isTrigger;
    private GameObject stay;
    public GameObject chair;
    /// <summary>
    /// Set by DoThing: with 0, OpenGo calls NpcSpeak after half a second; with 1, OpenGo calls
    /// HinSpeakPanel with 639 at once.
    /// </summary>
    private int overType;//npc完成提示
    private string ShopA;
    public void Init()
    {
        isTerminus = new Vector3(47, 2, 31);
    }

    void FixedUpdate()
    {
        if (isMove)
        {
            if (transform.localPosition == isTerminus)
            {
                // Order matters here. ShopDeal.Init fills the shared statics, which are read at
                // once, and DealGoods needs id and RebMapId to be set already.
                ShopDeal.Init();
                id = ShopDeal.id;
                RebMapId = ShopDeal.RebMapId;
                DealGoods();
                positions = ShopDeal.Positions;
                LeavePositions = ShopDeal.LeavePositions;
                // Clearing isMove ends the arrival walk, and isInteraction makes the block below
                // run Move from this frame on.
                isMove = false;
                isInteraction = true;
            }
            else
            {
                transform.LookAt(isTerminus);
                gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
                // MoveTowards returns the target itself once the remaining distance is within one
                // step, so the equality test above does come true.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, isTerminus, speed * Time.deltaTime);//动画位置
            }
        }

        if (isInteraction && isMove == false)//执行路线
        {
            Move();
        }

        if (Leave == true)//离开路线
        {
            LeaveMove();
        }

        if (isGoOut)
        {
            // isGoOut is set by Move when there is no entry path. The walk out is started once:
            // from 1.5 s on GoOut takes a step each frame until the guest reaches the spawn point.
            isGoOut = false;
            InvokeRepeating("GoOut", 1.5f, Time.deltaTime);
        }
    }

    void OutBusy()
    {

    }

    /// <summary>
    /// Shows the "Tm" child added by ShopDeal.Generate; Find returns null and this throws if that
    /// child is missing.
    /// </summary>
    void ShuiJiao()
    {
        if (transform.Find("Tm").gameObject.activeSelf == false)
        {
            transform.Find("Tm").gameObject.SetActive(true);
        }
    }

    void QiChuang()
    {
        if (transform.Find("Tm").gameObject.activeSelf == true)
        {
            transform.Find("Tm").gameObject.SetActive(false);
        }
    }

    void OverFish()
    {

    }

    void OutAtt()
    {

    }

    void GoOut()
    {
        // The same point at which ShopDeal.Generate spawned the guest.
        Vector3 target = new Vector3(50f, 2f, 31f);
        transform.LookAt(target);
        gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
        // Runs as a repeating Invoke, and destroying the object ends the repeats.
        if (Vector3.Distance(target, transform.position) < 0.2f)
        {
            Debug.Log("删除自身");
            isGoOut = false;
            Destroy(gameObject);
        }
    }
    private void Move()
    {
        // Reached on the first call when the entry path is empty, for example when ShopDeal.Init
        // found no seat after Generate had emptied Positions.
        if (index > positions.Length - 1)
        {
        
            Tools.HinSpeakPanel(gameObject, 640); 
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            isGoOut = true;
            isInteraction = false;
            return;
        }
        // The facing target uses the guest's own height so it stays upright, while the move below
        // aims at the full waypoint.
        Vector3 target = new Vector3(positions[index].x, transform.position.y, positions[index].z);
        transform.LookAt(target);
        gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, positions[index], speed * Time.deltaTime);//动画位置
        // A waypoint counts as reached within 0.2 units, and then index moves on to the next one.
        if (Vector3.Distance(positions[index], transform.position) < 0.2f)
        {
            index++;
        }
        if (index > positions.Length - 1)
        {
            // Snaps onto the last waypoint, since the 0.2 tolerance can leave the guest short of
            // it.
            transform.position = positions[index - 1];
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
            isGoods = true;
            isInteraction = false;
            // Lets OnTriggerStay seat the guest on the next Build collider it touches.
            isTrigger = true;         
            displayStatus(); 
        }
    }

    public void displayStatus()
    {
        var flie = (GameObject)Instantiate(Resources.Load("DisplayStatus"));
        stay = flie;
       // The bubble floats 1.5 above the guest and takes the camera's rotation so it faces the
       // view.
       var position = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z);
        flie.transform.localPosition = position;
        flie.transform.rotation = Camera.main.transform.rotation;
        // Looks up the dish chosen in DealGoods. If no innmenu row has that Id, the prefab's own
        // sprite stays.
        for (int i = 0; i < DataManager._Instance.innmenu.Count; i++)
        {
            if(DataManager._Instance.innmenu[i].Id == shopid)
            {
              flie.transform.Find ("NBack").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.innmenu[i].PropId));
                break;
            }
        }
    }

    public void DesStatus()
    {
        Destroy(stay);
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Build" && isTrigger == true)
        {
            Debug.Log(gameObject);
            Debug.Log(other.tag);
            // Turning off the chair's collider keeps other guests from taking it; OpenGo turns it
            // back on through chair.
            other.GetComponent<BoxCollider>().enabled = false;
            chair = other.gameObject;
            var yi = other.transform.Find("hang_yizi").gameObject;

            // ShopA names the animator bool for this building's sitting pose. If no mapreb row
            // matches, the previous value is used.
            for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
            {
                if (DataManager._Instance.mapreb[i].Id == other.GetComponent<BuildAi>().ReBuildId)
                {
                     ShopA = DataManager._Instance.mapreb[i].ShopA;
                    Debug.Log(ShopA); 
                    break;
                }
            }
            gameObject.GetComponent<Animator>().SetBool(ShopA, true);
            // Parents the guest to the seat anchor, a direct child of the chair, so DoThing can
            // reach the chair as transform.parent.parent.
            transform.parent = yi.transform;
            transform.position = yi.transform.position;
            transform.rotation = yi.transform.rotation;
            // Clearing isTrigger makes the seating happen only once per guest.
            isTrigger = false;
        }
    }
    private void LeaveMove()
    {
        isGoods = false;
        // Nothing moves once the exit path is done. With an empty exit path this returns every
        // frame and the guest stays where it is.
        if (Leaveindex > LeavePositions.Length - 1)
        {
            return;
        }
        // The guest is placed straight onto the first exit waypoint; it walks only from the second
        // waypoint on.
        if (Leaveindex == 0)
        {
            gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
            transform.position = new Vector3(LeavePositions[Leaveindex].x, LeavePositions[Leaveindex].y, LeavePositions[Leaveindex].z);
            Leaveindex++;
        }
        else
        {
            Vector3 target = new Vector3(LeavePositions[Leaveindex].x, transform.position.y, LeavePositions[Leaveindex].z);
            transform.LookAt(target);
            gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, LeavePositions[Leaveindex], speed * Time.deltaTime);
            if (Vector3.Distance(LeavePositions[Leaveindex], transform.position) < 0.2f)
            {
                Leaveindex++;
            }
        }

        if (Leaveindex > LeavePositions.Length - 1)
        {
            Debug.Log("离开  删除自身");
            gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            Destroy(gameObject);
        }
    }

    private void DealGoods()
    {
        // For the guest's mission, finds the first innorder row for its Npcid whose level range
        // holds the player's level, both ends included.
        for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
        {
            if (UiManager._Instance.playerdata.completed[i].Id == RebMapId)
            {
                for (int j = 0; j < DataManager._Instance.innorder.Count; j++)
                {
                    if (DataManager._Instance.innorder[j].NpcId == UiManager._Instance.playerdata.completed[i].Npcid &&
                         UiManager._Instance.playerdata.AcctonArchive[0].LV >= DataManager._Instance.innorder[j].MinLv &&
                          UiManager._Instance.playerdata.AcctonArchive[0].LV <= DataManager._Instance.innorder[j].MaxLv
                        )
                    {
                        // State 2 marks the mission as in use, and OpenGo sets it back to 1.
                        if (UiManager._Instance.playerdata.completed[i].State == 1)
                        {
                            UiManager._Instance.playerdata.completed[i].State = 2;
                        }
                        // Integer Random.Range excludes the max, hence the + 1: MinFood 3 and
                        // MaxFood 5 give 3, 4 or 5.
                        shopid = Random.Range(DataManager._Instance.innorder[j].MinFood, DataManager._Instance.innorder[j].MaxFood + 1);
                        Debug.Log("获取需要的物品");
                        break;
                    }
                }
            }
        }
        for (int i = 0; i < UiManager._Instance.playerdata.shopinn.Count; i++)
        {
            if (UiManager._Instance.playerdata.shopinn[i].Id == id)
            {
                // State 3 keeps this seat out of ShopDeal.Init's search, which accepts only State
                // 0, until OpenGo resets it.
                UiManager._Instance.playerdata.shopinn[i].State = 3;
                UiManager._Instance.playerdata.shopinn[i].NpcId = DataManager._Instance.innguest[ShopDeal.GuestIndex].NpcId;
                UiManager._Instance.playerdata.shopinn[i].OrderDishes = shopid;
                UiManager._Instance.playerdata.shopinn[i].Index = id;
                Debug.Log("更改座位属性");
                break;
            }
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }

    /// <summary>
    /// Called once the guest is served. With over_type 1 the guest must already be seated, because
    /// transform.parent.parent has to be the chair.
    /// </summary>
    public void DoThing(int Time, int over_type)
    {
        gameObject.GetComponent<CapsuleCollider>().enabled = false;
        DesStatus();
        overType = over_type;
        if (over_type == 1)
        {
          Tools.HinSpeakPanel(transform.parent.parent.gameObject, 639);
        }
        // Time counts whole seconds, and the countdown ends in OpenGo.
        StartCoroutine(byTimeSubtract(Time));
    }

    void NpcSpeak()
    {
        Tools.HinSpeakPanel(gameObject, 638);
    }

    /// <summary>
    /// Example with T = 3: it waits one second three times, writing 2, 1 and 0 to the seat's T,
    /// then calls OpenGo. With T at or below 0, OpenGo runs at once.
    /// </summary>
    IEnumerator byTimeSubtract(int T)
    {
        while (T > 0)
        {

            yield return new WaitForSeconds(1.0F);
            T--;
            for (int i = 0; i < UiManager._Instance.playerdata.shopinn.Count; i++)
            {
                if (UiManager._Instance.playerdata.shopinn[i].Id == id)
                {
                    UiManager._Instance.playerdata.shopinn[i].T = T;
                    break;
                }
            }
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
        OpenGo();
        // This also stops any other coroutine running on this component.
        StopAllCoroutines();
    }

    void OpenGo()
    {
        // Unparenting before Leave is raised makes localPosition in LeaveMove the same as the
        // world position.
        transform.parent = null;
        gameObject.GetComponent<Animator>().SetBool(ShopA, false);
        gameObject.GetComponent<Animator>().SetBool("Repast", false);
        gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
        Leave = true;
        if (chair != null)
        {
            chair.GetComponent<BoxCollider>().enabled = true;
        }
        if (overType == 0)
        {
            Invoke("NpcSpeak", 0.5f);
        }
        else if (overType == 1)
        {
            Tools.HinSpeakPanel(gameObject, 639);
        }

        // Reverses DealGoods. The mission goes from State 2 back to 1, and the seat is emptied to
        // State 0 so ShopDeal.Init can offer it again.
        for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
        {
            if (UiManager._Instance.playerdata.completed[i].Id == RebMapId)
            {
                if (UiManager._Instance.playerdata.completed[i].State == 2)
                {
                    UiManager._Instance.playerdata.completed[i].State = 1;
                }
                break;
            }
        }

        for (int i = 0; i < UiManager._Instance.playerdata.shopinn.Count; i++)
        {
            if (UiManager._Instance.playerdata.shopinn[i].Id == id)
            {
                UiManager._Instance.playerdata.shopinn[i].State = 0;
                UiManager._Instance.playerdata.shopinn[i].NpcId = 0;
                UiManager._Instance.playerdata.shopinn[i].OrderDishes = 0;
                UiManager._Instance.playerdata.shopinn[i].T = 0;
                break;
            }
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }
}
