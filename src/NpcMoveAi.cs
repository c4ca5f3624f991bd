/*
 * Unity behaviour for a world NPC with independent movement modes, all driven from Update. It can
 * patrol between its start point and a point 3 units along +X. It turns to face a "Role"-tagged
 * collider while that collider stays in its trigger. It can also make scripted moves and turns,
 * started by plot() and Rotplot(), toward destination and Rotdestination. Init must run before
 * patrolling, because it records the patrol endpoints and enables Run when Speed is positive. Each
 * mode writes the Animator's "Speed" float, so the object needs an Animator component.
 */
using UnityEngine;

public class NpcMoveAi : MonoBehaviour
{
    public int Id;
    public int Type;
    public float Speed;
    public int DropId;
    /// <summary>
    /// Set and cleared only through InBusy and OutBusy; nothing in this class reads it.
    /// </summary>
    public bool isBusy;
    public int Name;
    public int Category = 1; //种族
    /// <summary>
    /// The trigger handlers react only while Hp is above 0; this class never changes it.
    /// </summary>
    public int Hp = 10;
    /// <summary>
    /// 攻击力
    /// </summary>
    public int Attack = 1;
    /// <summary>
    /// 触发状态
    /// </summary>
    GameObject Rlayer;
    /// <summary>
    /// 是否移动
    /// </summary>
    public bool Run;
    /// <summary>
    /// 是否朝向主角
    /// </summary>
    public bool Look;
    /// <summary>
    /// 起点终点
    /// </summary>
    private Transform NpcRoot;
    /// <summary>
    /// After Init this is the same Transform as NpcRoot, so the assignment in OnTriggerEnter writes
    /// the object's position back to itself.
    /// </summary>
    private Transform NpcNow;
    /// <summary>
    /// Only set on trigger enter; OnTriggerExit restores it.
    /// </summary>
    private Quaternion NpcRot;// 转向主角前的朝向
    private Vector3 Open;
    private Vector3 End;
    private Vector3 Now;

    public bool isPlot;
    public float speedplot;
    public Vector3 destination;

    public bool RotisPlot;
    public float Rotspeedplot;
    public Vector3 Rotdestination;
    public void Init()
    {
        NpcRoot = transform;
        NpcNow = transform; 
        Open = new Vector3(NpcRoot.position.x, NpcRoot.position.y, NpcRoot.position.z);
        End = new Vector3(NpcRoot.position.x + 3, NpcRoot.position.y, NpcRoot.position.z);
        // The first patrol leg heads to End. For example, spawning at (5, 0, 2) gives Open (5, 0,
        // 2) and End (8, 0, 2).
        Now = End;

        // With Speed 0 or below, Run stays false and the NPC stands still; OnTriggerExit uses the
        // same test before resuming.
        if (Speed > 0)
        {
            Run = true;
        }
    }
    private void OnTriggerEnter(Collider other)
    {

        // Stops the patrol, zeroes the animation speed, saves the current facing and turns toward
        // the role; Rlayer keeps the role so Update can keep facing it.
        if(other.tag == "Role"&& Hp > 0)
        {
            if (Run)
            {
                Run = false;
            } 
                Rlayer = other.gameObject;
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
            NpcNow.transform.position = transform.position;
            NpcRot = transform.rotation;
            transform.LookAt(other.transform);
                Look = true;
          
        }
    }

    private void OnTriggerExit(Collider other)
    {

        if (other.tag == "Role" && Hp > 0)
        {
            Look = false;
            transform.rotation = NpcRot;
            if (Speed > 0)
            {
                Run = true;
            }
        }
    }
    private void Update()
    {
        if (Run)
        {
            gameObject.GetComponent<Animator>().SetFloat("Speed", Speed);
            NpcMove();
        }
        if (Look)
        {
            // Look only becomes true in OnTriggerEnter, after Rlayer is assigned.
            transform.LookAt(Rlayer.transform);
        }

        // These blocks are not exclusive: with Run and isPlot both true, both moves apply in the
        // same frame.
        if (isPlot)
        {
            transform.LookAt(destination);
            Vector3 dir = destination - transform.position;
            dir = dir.normalized;
            // Moves speedplot units per second in a straight line; with speedplot 2 and 1 unit to
            // go, this takes about 0.5 seconds.
            this.transform.Translate(dir * Time.deltaTime * speedplot, Space.World);
            gameObject.GetComponent<Animator>().SetFloat("Speed", speedplot);
            // A 0.1 tolerance is used because fixed-size steps seldom land exactly on destination.
            if (Vector3.Distance(transform.position, destination) < 0.1F)
            {
                gameObject.GetComponent<Animator>().SetFloat("Speed", 0);
                isPlot = false;
            }
        }

        if (RotisPlot)
        {
            // Turns by at most Rotspeedplot degrees a frame toward the Euler angles of
            // Rotdestination. The turn ends when the rotation equals them.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z), Rotspeedplot);
            // Unity's Quaternion equality allows a tiny tolerance, so this test can succeed once
            // RotateTowards reaches the target.
            if (transform.rotation == Quaternion.Euler(Rotdestination.x, Rotdestination.y, Rotdestination.z))
            {
                RotisPlot = false;
            }

        }
    }
    

    /// <summary>
    /// Only raises the flag; set Rotdestination and Rotspeedplot first, or the turn uses whatever
    /// values they hold.
    /// </summary>
    public  void Rotplot()
    {
        RotisPlot = true;
    }

    /// <summary>
    /// Set destination and speedplot before calling; with speedplot 0 the NPC only stops if it is
    /// already within 0.1 units.
    /// </summary>
    public void plot()
    {
        isPlot = true;
    }
    /// <summary>
    /// MoveTowards never overshoots, so the position becomes exactly End or Open and the target
    /// flips. With Speed 1.5 and a 0.02 s frame, each step is 0.03 units, so one 3-unit leg takes
    /// 100 frames.
    /// </summary>
    public void NpcMove()
    {
        transform.LookAt(Now);
        transform.position = Vector3.MoveTowards(transform.position, Now, Speed * Time.deltaTime);
        if (transform.position == End)
        {
            Now = Open;
        }else if(transform.position == Open)
        {
            Now = End;
        }

    }
    public void InBusy()
    {
        isBusy = true;

    }
    public void OutBusy()
    {
        isBusy = false;
    }
    public void OutAtt()
    {
     
    }
    public void OverFish()
    {
    }


}
