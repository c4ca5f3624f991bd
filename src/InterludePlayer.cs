/*
 * Runs a scripted plot when the player enters this trigger. OnTriggerEnter finds the plot row
 * whose Area equals this object's name, returns if PlayerPlot already holds that plot, and
 * otherwise passes its id to Order. Order picks the starting step, and Sort runs every drama row
 * with that id and step through DramaOrder. DramaOrder makes the player, a named NPC or the main
 * camera speak, move or turn, or it spawns and destroys NPCs kept in Body. LateUpdate fires each
 * later step, counting down, once the plot clock passes NextTime. After the last step it gives
 * control back to the player and camera, records the plot and destroys this object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class InterludePlayer : MonoBehaviour
{
    public bool boss = false;
    public bool opentalk = false;
    public int talknum = 0;
    public int talkid = 0;
   
    public bool gameend = false;
    /// <summary>
    /// Holds the starting-step candidates that Order collects; NowStep is raised to the largest of
    /// them.
    /// </summary>
    public List<int> NumberStep = new List<int>();
    /// <summary>
    /// Sort sets this on its first matching row, which starts the clock in LateUpdate.
    /// </summary>
    public bool isPlot = false;
    /// <summary>
    /// The step Sort runs next. Each matched row lowers it by one, and 0 means the closing branch
    /// runs.
    /// </summary>
    public int NowStep = 0;
    /// <summary>
    /// Counts seconds only while isPlot is true and is never reset. BoTime values are therefore
    /// measured from the start of the plot, not from the previous step.
    /// </summary>
    public float TotalTime = 0;
    int PlotId = 0;
    /// <summary>
    /// The BoTime of the step that last ran; the next step waits until TotalTime reaches it.
    /// </summary>
    public float NextTime = 0;
    private Drama NumberList;
    /// <summary>
    /// NPCs spawned by ObjType 4 rows, keyed by their Name. ObjType 2 and 5 rows and Look targets
    /// read them from here.
    /// </summary>
    public Dictionary<string, GameObject> Body = new Dictionary<string, GameObject>();

    void LateUpdate()
    {
        if (isPlot == true)
        {
            TotalTime += Time.deltaTime;
            // Example rows: step 3 with BoTime 2, step 2 with BoTime 5, step 1 with BoTime 8. Step
            // 3 runs on entry. Step 2 runs once TotalTime reaches 2, step 1 at 5, and the closing
            // branch at 8. If no row matches NowStep, Sort changes nothing and the same step is
            // searched again each frame.
            if (TotalTime >= NextTime)
            {
                // NowStep reaches 0 only after step 1 has run, which leads to the closing branch.
                if (NowStep != 0)
                {
                    Sort(PlotId, NowStep);
                }
                else
                {
                    // The closing steps undo what OnTriggerEnter changed: player movement flags,
                    // position saving and the camera mode.
                    UiManager._Instance.InitMainPanel();
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().RotisPlot = false;
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().isPlot = false;
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = true;
                    // Puts the player back at the position stored in the first AcctonArchive
                    // entry, whatever the plot moves did.
                    UiManager._Instance.player.transform.position = new Vector3(UiManager._Instance.playerdata.AcctonArchive[0].PlaceX, UiManager._Instance.playerdata.AcctonArchive[0].PlaceY, UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ);
                    UnityEngine.Camera.main.GetComponent<ScaleAndMove>().istrue = false;
                    UnityEngine.Camera.main.GetComponent<MainCameraNove>().isPolat = true;
                    // Sets Speed to 0 so the player's model is not left in a moving pose.
                    UiManager._Instance.player.transform.Find("Body").GetComponent<Animator>().SetFloat("Speed",0);
                    // Recording PlotId in PlayerPlot makes OnTriggerEnter skip this plot from now on.
                    // It is saved before the trigger object is destroyed.
                    PlayerPloat list = new PlayerPloat();
                    list.ID = PlotId;
                    UiManager._Instance.playerdata.PlayerPlot.Add(list);
                    // Saves the account after PlayerPlot changes, so the seen record outlasts the
                    // session.
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    // Destroying the trigger ends this LateUpdate loop. NPCs in Body are removed
                    // only by ObjType 5 rows, so any still standing remain in the scene.
                    Destroy(gameObject);
        }
            }
        }
    }
    public void PanelOpen()
    {
        UiManager._Instance.InitMainPanel();
    }
    /// <summary>
    /// Hides the object of MakePanel.
    /// </summary>
    public void PanelOperation()
    {
        UiManager._Instance.MakePanel.gameObject.SetActive(false);
    }
    public void Dialogue()
    {
    }
    public void NpcAndEnemy()
    {
       
    }
    public void Music()
    {

    }
    public void Recover()
    {

    }

    void OnTriggerEnter(Collider other)
    {
      
        // Only a collider tagged Role and named Player starts a plot. Other role objects are
        // ignored.
        if (other.tag == "Role")
        {
            if (other.transform.name == "Player")
            {
                // The camera switches to scripted mode and position saving stops before the seen
                // check. The early return below switches both back when the plot is already
                // recorded.
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
                UnityEngine.Camera.main.GetComponent<ScaleAndMove>().istrue = true;
                UnityEngine.Camera.main.GetComponent<MainCameraNove>().isPolat = false;
                for (int i = 0; i < DataManager._Instance.plot.Count; i++)
                {
                    // Only the first plot row with this Area is considered, because both branches
                    // below return.
                    if (DataManager._Instance.plot[i].Area == gameObject.name)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.PlayerPlot.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.PlayerPlot[j].ID == DataManager._Instance.plot[i].Id)
                            {
                                UnityEngine.Camera.main.GetComponent<ScaleAndMove>().istrue = false;
                                UnityEngine.Camera.main.GetComponent<MainCameraNove>().isPolat = true;
                                UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = true;
                                return;
                            }
                        }
                        // Turning off the collider keeps the player from restarting the plot by
                        // leaving and re-entering while it runs.
                        gameObject.GetComponent<BoxCollider>().enabled = false;
                        UiManager._Instance.MainPanelManager.MainPanelctrl.Back();
                        // PlotId keeps the plot id for the later Sort calls from LateUpdate and for
                        // the PlayerPlot record.
                        PlotId = DataManager._Instance.plot[i].Id;
                        Order(DataManager._Instance.plot[i].Id);
                        return;
                    }                
                    
                }
                
              
            }
        }

    }
    /// <summary>
    /// Only the first drama row with this id supplies the starting Step, so that row must carry the
    /// plot's highest step. Steps then run downward until NowStep hits 0.
    /// </summary>
    public void Order(int id)
    {
        for (int i = 0; i < DataManager._Instance.drama.Count; i++)
        {
            if (DataManager._Instance.drama[i].Id ==id)
            {
                Debug.Log("存步");
                NumberStep.Add(DataManager._Instance.drama[i].Step);
                break;
            }
        }
        if (NumberStep != null)
        {
            // NowStep starts at 0, so it becomes the largest entry. For example, a first row with
            // Step 4 gives NowStep 4. If no drama row has the id, NumberStep stays empty and
            // NowStep stays 0. Sort then matches only Step 0 rows, and without one isPlot stays
            // false and the closing branch never runs.
            for (int i = 0; i < NumberStep .Count; i++)
            {
                if (NowStep<NumberStep[i])
                {
                    NowStep = NumberStep[i];
                }
            }
            Sort(id, NowStep);
        }
        else {
            Debug.Log("数据错误");
        }
    }
    /// <summary>
    /// Every drama row matching id and step runs, and each match decrements NowStep. A step number
    /// should therefore sit on one row only, or the following step numbers are skipped. NextTime takes
    /// the BoTime of the last match.
    /// </summary>
    public void Sort(int id,int step)
    {
        for (int i = 0; i < DataManager._Instance.drama.Count; i++)
        {
            if (DataManager._Instance.drama[i].Id ==id &&DataManager._Instance.drama[i].Step ==step)
            {
                DramaOrder(DataManager._Instance.drama[i]);
                 // If several rows match, NextTime is overwritten each time and the last row's
                 // BoTime wins.
                 NextTime = DataManager._Instance.drama[i].BoTime;
                NowStep--;
                isPlot = true;
            }
        }
       
    }
    /// <summary>
    /// ObjType picks what a drama row acts on: 0 does nothing, 1 the player, 2 the NPC in Body
    /// under Name, 3 the main camera, 4 spawns an NPC and 5 destroys one. For types 1 and 2, Speak,
    /// Move, Turn and Look are applied in that order, and each only when set.
    /// </summary>
    public void DramaOrder(Drama am) {

        switch (am.ObjType)
        {
            case 0:
              
                break;
            case 1:

                // A Speak value of 0 means this row has no line to show.
                if (am.Speak !=0)
                {
                      Tools.HinSpeakPanel(UiManager._Instance.player,am.Speak);
                }

                // The target position is handed to PlayerMoveAi together with MSpeed, and plot()
                // starts the move.
                if (am.Move != null)
                {
                    Vector3 end = SiteMove(am.Move);

                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().destination = end;
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().speedplot = am.MSpeed;
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().plot();
                }

                if (am.Turn != null)
                {
                    Vector3 end = SiteMove(am.Turn);
                    // A TSpeed of 0 snaps the facing at once. Any other value hands the turn to
                    // the movement component.
                    if (am.TSpeed ==0)
                    {
                        UiManager._Instance.player.transform.LookAt(end);
                    }
                    else {
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Rotdestination= end;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Rotspeedplot = am.MSpeed;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Rotplot();
                    }

                 
                }
            
                // Look names a key in Body. An unknown key, or a destroyed object, leaves the
                // switch with no turn.
                if (am.Look != null)
                {
                    GameObject GO;
                    // Unity's overloaded == treats a destroyed object as null, so entries removed
                    // by ObjType 5 fail this check.
                    if (!Body.TryGetValue(am.Look, out GO) || GO == null)
                    {
                        break;
                    }
                    UiManager._Instance.player.transform.LookAt(GO.transform);
                }
                break;

            case 2:

                GameObject BO;
                // If the NPC is missing, the whole row is skipped. Sort still advances NowStep and
                // NextTime.
                if (!Body.TryGetValue(am.Name, out BO) || BO == null)
                {
                    Debug.Log("没找到");
                    return;
                }

                if (am.Speak != 0)
                {
                    Tools.HinSpeakPanel(BO, am.Speak);
                }

                if (am.Move != null)
                {
                    Vector3 end = SiteMove(am.Move);
                    BO.GetComponent<NpcMoveAi>().destination = end;
                    Debug.Log(end);
                    BO.GetComponent<NpcMoveAi>().speedplot = am.MSpeed;
                    BO.GetComponent<NpcMoveAi>().plot();
                }
                if (am.Turn != null)
                {
                    Vector3 end = SiteMove(am.Turn);
                    if (am.TSpeed == 0)
                    {
                        BO.transform.LookAt(end);
                    }
                    else
                    {
                        BO.GetComponent<NpcMoveAi>().Rotdestination = end;
                        BO.GetComponent<NpcMoveAi>().Rotspeedplot = am.MSpeed;
                        BO.GetComponent<NpcMoveAi>().Rotplot();
                    }

                }
                if (am.Look != null)
                {
                    // "Player" is a reserved Look name that turns the NPC toward the player
                    // instead of a Body entry.
                    if (am.Look == "Player")
                    {
                        BO.transform.LookAt(UiManager._Instance.player.transform);
                        return;
                    }

                    GameObject GO;
                    if (!Body.TryGetValue(am.Look, out GO) || GO == null)
                    {
                        break;
                    }

                    BO.transform.LookAt(GO.transform);
                }
                break;
            case 3:
                if (am.Move != null)
                {
                    Vector3 end = SiteMove(am.Move);                   
                    // Only ScaleAndMove is given the destination. OnTriggerEnter already switched
                    // the camera to it by setting istrue.
                    UnityEngine.Camera.main.GetComponent<ScaleAndMove>().destination = end;
                    UnityEngine.Camera.main.GetComponent<ScaleAndMove>().speedplot = am.MSpeed;
                    UnityEngine.Camera.main.GetComponent<ScaleAndMove>().isPlot = true;
                }
                if (am.Turn != null)
                {
                    Vector3 end = SiteMove(am.Turn);
                    if (am.TSpeed == 0)
                    {
                        UnityEngine.Camera.main.transform.LookAt(end);
                    }
                    else
                    {
                        UnityEngine.Camera.main.GetComponent<ScaleAndMove>().Rotdestination = end;
                        UnityEngine.Camera.main.GetComponent<ScaleAndMove>().Rotspeedplot = am.MSpeed;
                        UnityEngine.Camera.main.GetComponent<ScaleAndMove>().RotisPlot = true;
                    }

                }
                break;
            case 4:
                if (am.Move != null)
                {

                    Vector3 end = SiteMove(am.Move);
                    // Turn is parsed like Move and supplies the three numbers passed after the
                    // position. Without Turn they are all 0.
                    Vector3 turn = new Vector3(0, 0, 0);
                    if (am.Turn != null)
                    {
                        turn = SiteMove(am.Turn);
                    }
                    GameObject GO = Tools.GenerateTWO(1, am.NpcId, end, turn.x, turn.y, turn.z,UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj,0);
                    GO.name = am.Name;
                    GO.transform.name = am.Name;
                    // If Name is already a key, the new object is still spawned but not stored.
                    // Later rows keep addressing the earlier object.
                    if (!Body.ContainsKey(am.Name))
                    {
                        Body.Add(am.Name, GO);
                        Debug.Log(Body[am.Name]);
                    }

                        
                }


                break;
            case 5:
                GameObject DO;
                // The key stays in Body after Destroy, so later lookups find a destroyed object,
                // which the null checks then skip.
                if (Body.TryGetValue(am.Name, out DO) && DO != null)
                {
                    Destroy(DO);
                }
                break;

        }
    }
    /// <summary>
    /// Parses "x,y,z" whole numbers into a Vector3; for example, "3,0,-5" gives (3,0,-5).
    /// Int32.Parse throws FormatException on decimals such as "1.5". Fewer than three parts throw
    /// IndexOutOfRangeException, and extra parts are ignored.
    /// </summary>
    public Vector3 SiteMove(string end)
    {
        Vector3 enda;
        enda = new Vector3();
        string[] args = end.Split(',');
        enda.x = Int32.Parse(args[0]);
        enda.y = Int32.Parse(args[1]);
        enda.z = Int32.Parse(args[2]);
        Debug.Log(enda);
        return enda;
    }

}
