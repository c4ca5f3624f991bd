/*
 * Drives the workshop production panel. Refresh lists one selectable entry per farm recipe, and
 * RefreshTwo fills in the chosen recipe's product, material need and total time. ProductionMake
 * then spends the materials, spawns the growing object on the chosen plot and records the job in
 * the save data. The int State ties these steps together: RefreshTwo moves it to 1, and while it
 * is 2 or 3 both refresh methods refuse to change the recipe. RefreshTwo has to run before
 * ProductionMake, because it computes the GTime, CId, CNum and AEnough values that ProductionMake
 * relies on. Every method reaches the view through FarmPanelmanager, so Init must run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FarmPanelCtrl : MonoBehaviour
{
   public FarmPanelManager FarmPanelmanager;
    /// <summary>
    /// Plot whose transform parents the spawned object and whose colliders ProductionMake turns
    /// off; ProductionMake does nothing while it is null.
    /// </summary>
    public GameObject   Farm;// 被使用的工坊
    /// <summary>
    /// Going by the checks and log messages below, 0 means no recipe is chosen, 1 ready to produce,
    /// 2 producing, and 3 output waiting to be collected.
    /// </summary>
    public int State=0; // 生产 解锁 拿取物品
    /// <summary>
    /// Matched against a farm row's Id in RefreshTwo and Storage, and against a guide row's ObjId
    /// in ProductionMake.
    /// </summary>
    public int FarmId;// 配方ID
    public int MaxNum = 1;// 单个产出数目
    /// <summary>
    /// RefreshTwo sets this to Number times the row's Time, e.g. 3 × 20 = 60, and ProductionMake
    /// hands it to the spawned object as its countdown.
    /// </summary>
    public int GTime = 20;// 消耗时间
    public int FarmTime = 20;// 制造时间 注：生产类型的全部都为20
    /// <summary>
    /// How many batches to make; it multiplies both the total time and the material count.
    /// </summary>
    public int Number;
    /// <summary>
    /// worldnpc Id of the object ProductionMake spawns, also saved as MakingObj.
    /// </summary>
    public int Output;
    public bool AEnough;
    /// <summary>
    /// Material prop Id, copied from the row's InAP by RefreshTwo; ProductionMake consumes it.
    /// </summary>
    public int CId;
    public int CNum;// 单个材料数
    /// <summary>
    /// Caches the manager on the same GameObject; every other method dereferences it.
    /// </summary>
    public void Init()
    {
        FarmPanelmanager = this.gameObject.GetComponent<FarmPanelManager>();
    }
    // 返回到
    public void Back()// 关了就关了
    {
        FarmPanelmanager.FarmPanelview.PFtips.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }
    // 刷新
    public void Refresh()
    {
        // Only States 2 and 3 block; in State 0 or 1 the list may be rebuilt.
        if (State == 2)// 生产中不能改变配方
        {
            Debug.Log("生产中不能改变配方");
            return;
        }
        if (State == 3)
        {
            Debug.Log("拿出产物后才能进行新的生产");
            return;
        }
        
            // Switches from the tip view to the recipe list; BackTwo does the reverse.
            FarmPanelmanager.FarmPanelview.PFtips.gameObject.SetActive(false);
            FarmPanelmanager.FarmPanelview.DesObj.gameObject.SetActive(true);
            // Clears the previous list first so rows are not doubled.
            Expurgate();
            for (int i = 0; i < DataManager._Instance.farm.Count; i++)
            {
                // One grid cell per farm row, in farm list order.
                GameObject grid = Instantiate(FarmPanelmanager.FarmPanelview.Grid, FarmPanelmanager.FarmPanelview.Content.transform);
                GameObject item = Instantiate(FarmPanelmanager.FarmPanelview.MakeItem, grid.transform);
                // Fills the cell from the prop whose Id is the row's OutP; if none matches, the
                // item keeps its prefab's text and sprite and its MakeItem fields stay unset.
                for (int a = 0; a < DataManager._Instance.prop.Count; a++)
                {
                    if (DataManager._Instance.prop[a].Id == DataManager._Instance.farm[i].OutP)
                    {
                        item.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[a].NameTX);
                        item.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[a].IconId);
                        item.GetComponent<MakeItem>().id = DataManager._Instance.farm[i].Id;
                        item.GetComponent<MakeItem>().MaxNum = DataManager._Instance.farm[i].MaxNum;
                        item.GetComponent<MakeItem>().type = 1;
                        item.GetComponent<MakeItem>().output = DataManager._Instance.farm[i].NpcId;
                        break;
                    }
                }
            }
    }
    /// <summary>
    /// Unity's Destroy takes effect at end of frame, so childCount stays the same during the loop
    /// and every child gets removed.
    /// </summary>
    public void Expurgate()
    {
        for (int i = 0; i < FarmPanelmanager.FarmPanelview.Content.transform.childCount; i++)
        {
            Destroy(FarmPanelmanager.FarmPanelview.Content.transform.GetChild(i).gameObject);
        }
    }
    
    public void BackTwo()
    {
        FarmPanelmanager.FarmPanelview.PFtips.gameObject.SetActive(true);
        FarmPanelmanager.FarmPanelview.DesObj.gameObject.SetActive(false);
    }
   // 刷新二次
    public void RefreshTwo()
    {
        // Expects FarmId and Number to be set by the caller. Does nothing while producing or while
        // output waits.
        if(State == 2 || State == 3)
        {
            return;
        }
        Replacement();// 关于此页面 对数据的洗白
        MakeAmount();
        for (int i = 0; i < DataManager._Instance.farm.Count; i++)
        {
            // Only the farm row whose Id is FarmId is used; CId and CNum are kept for
            // ProductionMake.
            if(DataManager._Instance.farm[i].Id == FarmId)
            {
                CId = DataManager._Instance.farm[i].InAP;
                CNum = DataManager._Instance.farm[i].InAPN;
               
                    // Total time scales with batches: Time 20 and Number 3 give GTime 60, shown
                    // between two localized strings.
                    GTime = Number * DataManager._Instance.farm[i].Time;
                    FarmPanelmanager.FarmPanelview.LTime.text = Tools.StrHin(666)+ GTime.ToString()+Tools.StrHin(526);
                
            
                for (int a = 0; a < DataManager._Instance.prop.Count; a++)
                {
                    if (DataManager._Instance.prop[a].Id == DataManager._Instance.farm[i].OutP)// 输入数据
                    {
                        FarmPanelmanager.FarmPanelview.NameText.text = Tools.StrHin(DataManager._Instance.prop[a].NameTX);
                        // The product is shown gray, and the same icon goes on the first child of
                        // SelectBtn.
                        GameObject show = Instantiate(FarmPanelmanager.FarmPanelview.ShowItem, FarmPanelmanager.FarmPanelview.Artifact.transform);
                        show.transform.Find("Text").GetComponent<Text>().text = "";
                        show.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[a].IconId);
                        show.GetComponent<Image>().color = Color.gray;
                        FarmPanelmanager.FarmPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[a].IconId);
                        show.transform.localPosition = Vector3.zero;
                        break;
                    }
                }
                for (int d = 0; d < DataManager._Instance.prop.Count; d++)
                {
                    if (DataManager._Instance.prop[d].Id == DataManager._Instance.farm[i].InAP)// 材料数
                    {
                        GameObject show = Instantiate(FarmPanelmanager.FarmPanelview.ShowItem, FarmPanelmanager.FarmPanelview.MaterialsTwo.transform);
                        // The label shows the total need, Number × InAPN, so 3 batches needing 2
                        // each read "× 6".
                        show.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.farm[i].InAP)) + " × " + (Number * DataManager._Instance.farm[i].InAPN);
                        show.transform.localPosition = Vector3.zero;
                        show.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[d].IconId);
                        // AEnough gates ProductionMake. If no prop matches InAP, AEnough keeps its
                        // value from the previous call.
                        if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[d].Id, Number * DataManager._Instance.farm[i].InAPN))
                        {
                            // Red text marks a shortage, black an affordable count.
                            show.transform.Find("Text").GetComponent<Text>().color = Color.red;
                            AEnough = false;
                        }
                        else
                        {
                            show.transform.Find("Text").GetComponent<Text>().color = Color.black;
                            AEnough = true;
                        }

                        break;
                    }
                }
            }
        }
        // State becomes 1 whether or not FarmId matched a farm row.
        State = 1;
    }
    public void Replacement()// 刷新二次部分数据 ---清除上次遗留
    {
        FarmPanelmanager.FarmPanelview.NameText.text = "";
        FarmPanelmanager.FarmPanelview.NumberText.text = "";
        FarmPanelmanager.FarmPanelview.LTime.text = "";
        // RefreshTwo adds at most one child to each of MaterialsTwo and Artifact per call, so
        // removing child 0 clears the previous one.
        if (FarmPanelmanager.FarmPanelview.MaterialsTwo.transform.childCount >= 1)
        {
            Destroy(FarmPanelmanager.FarmPanelview.MaterialsTwo.transform.GetChild(0).gameObject);
        }
        if (FarmPanelmanager.FarmPanelview.Artifact.transform.childCount >= 1)
        {
            Destroy(FarmPanelmanager.FarmPanelview.Artifact.transform.GetChild(0).gameObject);
        }
    }
    public void MakeAmount()
    {
        FarmPanelmanager.FarmPanelview.NumberText.text=Number.ToString();
        
    }
    /// <summary>
    /// Starts production only when a plot is set, State is 1 and AEnough is true. Otherwise it only logs.
    /// </summary>
    public void ProductionMake()
    {
        if(Farm == null)
        {
            return;
        }
        if(State == 0)// 提示选择配方
        {
            Debug.Log("请先选择配方");
            return;
        }
        if (State == 2)// 生产中
        {
            Debug.Log("请稍等");
            return;
        }
        if (State == 1)// 生产
        {
           
            if(AEnough == false)
            {
                Debug.Log("背包材料不足");
            }
            else
            {
                // Consumes Number × InAPN of material CId, as checked and shown, e.g. 3 × 2 takes 6.
                Tools.PlayerCosProp(CId, CNum * Number);
                // Spawns from the first worldnpc row whose Id equals Output; with no match, the
                // materials are still spent and the job is still saved below.
                for (int i = 0; i < DataManager._Instance.worldnpc.Count; i++)
                {
                    if (DataManager._Instance.worldnpc[i].Id == Output)// 通过ID来获取制造物品的npcid外观
                    {
                        Vector3 V3 = this.Farm.transform.position;
                        // The spawned object is placed at the plot's position and parented under
                        // it, so it moves and is destroyed together with the plot.
                        GameObject plant = Tools.GenerateTWO(1, DataManager._Instance.worldnpc[i].Id, V3, 0, 0, 0, null, null, null, 0);
                        plant.transform.SetParent(this.Farm.transform);
                        // The countdown gets GTime, the total for all batches; isCountDown starts
                        // false, and CountFrequency 1 is mirrored into the Animator parameter of
                        // the same name.
                        plant.GetComponent<BotanyInteraction>().CountDownNumber = GTime;
                        plant.GetComponent<BotanyInteraction>().isCountDown = false;
                        plant.GetComponent<BotanyInteraction>().CountFrequency = 1;
                        plant.GetComponent<BotanyInteraction>().AcquisitionID = Output;
                        plant.GetComponent<Animator>().SetInteger("CountFrequency", plant.GetComponent<BotanyInteraction>().CountFrequency);
                        // Turns off the colliders of the plot's BuildingSize and Build children
                        // and the plot's own collider, and destroys any child named ND.
                        for (int a = 0; a < this.Farm.transform.childCount; a++)
                        {
                            if (this.Farm.transform.GetChild(a).name == "BuildingSize")
                            {
                                this.Farm.transform.GetChild(a).GetComponent<BoxCollider>().enabled = false;
                            }
                            if (this.Farm.transform.GetChild(a).name == "Build")
                            {
                                this.Farm.transform.GetChild(a).GetComponent<BoxCollider>().enabled = false;
                            }
                            if (this.Farm.transform.GetChild(a).name == "ND")
                            {
                                Destroy(this.Farm.transform.GetChild(a).gameObject);
                            }
                        }
                        this.Farm.GetComponent<BoxCollider>().enabled = false;
                        break;
                    }
                }
                //4.将这条数据写入存档
                Storage(1);
                // Storage finds the save record through PlayerMoveAi.go, so it must run before go
                // is cleared here.
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
                // Guide progress: only the guide row matching the current GuideId is checked, and
                // it counts only when its Type is 3 and its ObjId equals this FarmId.
                for (int i = 0; i < DataManager._Instance.guide.Count; i++)
                {
                    if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                    {
                        if (DataManager._Instance.guide[i].Type == 3 && FarmId == DataManager._Instance.guide[i].ObjId)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar += 1;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                            // The step is done when GuidePar reaches Par: with Par 2, the second
                            // matching production resets GuidePar to 0 and moves GuideId on by
                            // one.
                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                            {
                                Tools.HinPanel(Tools.StrHin(619));
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                // GuideR refreshes the diary again one second later, after GuideId
                                // has advanced.
                                Invoke("GuideR", 1);
                            }
                        }
                        break;
                    }
                }
                // The panel closes only on a successful start; on a shortage it stays open.
                Back();
            }
           
            
            
        }
    }
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }
    // 数据存取
    public void Storage(int order)
    {
        // Finds the PlayerArchitecture record for the building held in PlayerMoveAi.go by its
        // ObjectControlManager Id and an exact float match of its parent's x, y and z; with no
        // match, nothing is written or saved.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID &&
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x &&
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y &&
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                // order 1 records a started job; for any other order the matched record is saved
                // unchanged.
                if (order == 1)
                {
                    for (int k = 0; k < DataManager._Instance.farm.Count; k++)
                    {
                        if (DataManager._Instance.farm[k].Id == this.FarmId)
                        {
                            FarmTime = DataManager._Instance.farm[k].Time;
                            System.DateTime nowTime = System.DateTime.UtcNow;
                            // UpTime is in UTC seconds counted from DateTime's zero tick in year
                            // 1, not in Unix time.
                            System.TimeSpan timeSpan = new System.TimeSpan(nowTime.Ticks);
                            double curTimeSp = timeSpan.TotalSeconds;
                            UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 1;
                            UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime = curTimeSp;
                            // MakingTime = Number × Time, the same total that RefreshTwo put in
                            // GTime.
                            UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime = this.Number * this.FarmTime;
                            UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = this.Output;
                            UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = this.Number;
                            UiManager._Instance.playerdata.PlayerArchitecture[i].Farm = DataManager._Instance.farm[k].NpcId;
                            break;
                        }
                    }
                }
                   
              
                // Saves the current account once for each matching record.
                Tools.UpdateAccount(DataManager._Instance.Curret);
            }
        }
    }
}
