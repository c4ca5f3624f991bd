/*
 * Runs a crafting panel: it lists the recipes of one group, shows the chosen recipe's inputs,
 * output, duration and stamina cost, and runs one timed production job per facility. Progress is
 * held in the integer State. Back resets it to 0, RefreshTwo moves it to 1 once a recipe is shown,
 * ProductionMake consumes materials and stamina and moves it to 2, Update counts down to 3, and
 * ProductionMake in state 3 hands over the output and returns to 1. ADD and Subtract change the
 * batch size and re-check the per-slot flags that ProductionMake reads. Storage copies each
 * transition into the facility record in player data and saves the account, while CurrentTime and
 * ReMakePanel rebuild the panel from that record.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// All game data is read through the DataManager._Instance and UiManager._Instance singletons:
/// recipe rows come from makegroup, item rows from prop, and player progress from playerdata and
/// its first AcctonArchive entry.
/// </summary>
public class MakePanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Every method except Init reaches the view through this field and its MakePanelview, so it
    /// has to be set, by Init or otherwise, before any of them runs.
    /// </summary>
    public MakePanelManager MakePanelmanager;

    /// <summary>
    /// Id of the selected makegroup row. RefreshTwo looks the recipe up by it, ProductionMake
    /// compares it with guide targets, Storage writes it to the facility record, and ReMakePanel
    /// sets it from a saved record.
    /// </summary>
    public int MakeId;//制造ID
    /// <summary>
    /// Batch size. Material totals, stamina cost and duration are all multiplied by it. ADD and
    /// Subtract cycle it through 1..MaxNum, but RefreshTwo neither resets nor clamps it when the
    /// recipe changes.
    /// </summary>
    public int Number;//制造数量
    /// <summary>
    /// 0 after Back, 1 once a recipe is shown or output collected, 2 while a job runs, and 3 when
    /// the job is finished and waits for collection. SelectBtn and RefreshTwo act only in 0 and 1,
    /// and ADD and Subtract only in 1.
    /// </summary>
    public int State;//状态
    /// <summary>
    /// Per-item quantities of the four inputs, copied from InAPN..InDPN. Each is multiplied by
    /// Number when checked or consumed; for example, ANum 2 with Number 3 needs 6.
    /// </summary>
    public int ANum, BNum, CNum, DNum;//材料个数
    /// <summary>
    /// Input prop ids copied from the recipe. A slot is filled only when its id is positive. OId is
    /// the output prop passed to Tools.PlayerGatherTWO on collection.
    /// </summary>
    public int AId, BId, CId, DId, OId;//材料ID，产出ID
    /// <summary>
    /// Stamina per item, copied from CostEp by RefreshTwo. Ep × Number is compared with PlayerPower
    /// and subtracted from it when a job starts.
    /// </summary>
    public int Ep;//耗体
    /// <summary>
    /// One flag per input slot. A flag is true only when the pack holds enough of that input for
    /// Number items and stamina also covers the batch. ProductionMake reads only the first InNum
    /// flags, so values left in unused slots are never consulted.
    /// </summary>
    public bool AEnough, BEnough, CEnough, DEnough;

    /// <summary>
    /// Upper bound of Number. ADD wraps from it back to 1, and Subtract wraps from 1 up to it.
    /// </summary>
    public int MaxNum = 1;//最大默认
    /// <summary>
    /// Seconds per item, taken from the recipe's Time. A job lasts Number × MakeTime seconds; for
    /// example, 3 × 100 = 300.
    /// </summary>
    public int MakeTime = 100;//时间
    /// <summary>
    /// Recipe group filter. Refresh copies it from MainPanelctrl.Type each time it runs.
    /// </summary>
    public int Type;//类型
    /// <summary>
    /// While this is false, Update counts Ztime down every frame. Starting or restoring a job sets
    /// it to false, and finishing the job or closing the panel sets it back to true.
    /// </summary>
    public bool iskeepTiem = true;
    public bool isXin;
    /// <summary>
    /// Count of input slots in use, set by Poslocation from the recipe. ADD, Subtract and
    /// ProductionMake use it to pick which slots and flags to touch.
    /// </summary>
    public int InNum;//需求个数

    /// <summary>
    /// Seconds left in the running job. Update lowers it by Time.deltaTime, so on the last frame it
    /// can end slightly below zero.
    /// </summary>
    float Ztime;//定时器
    /// <summary>
    /// Full duration of the running job. Update divides by it to get the progress fraction.
    /// </summary>
    public float MaxT;

    public void Init()
    {
        // Picks up the MakePanelManager on the same GameObject. The panel only works once this has
        // run or the field has been set by other means.
        MakePanelmanager = this.gameObject.GetComponent<MakePanelManager>();
    }
    //返回键
    public void Back()
    {
        // Closes the panel and resets it to state 0, stopping the local countdown and clearing the
        // shown texts. The facility record is not changed here, so CurrentTime can still rebuild a
        // running job from its UpTime. The SelectBtn highlight is cleared only when no job is
        // running or waiting.
        if (State < 2)
        {
            MakePanelmanager.MakePanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().color = Color.clear;
        }
        // State is set to 0 whatever the current state was.
        State = 0;//如果是出于选择状态重置
        // The remaining steps hide the tips and the panel, clear the progress fill of JD and the
        // time, name and cost texts, and blank the selected product icon.
        MakePanelmanager.MakePanelview.PFtips.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
        iskeepTiem = true;
        isXin = false;
        MakePanelmanager.MakePanelview.JD.fillAmount = 0;
        UiManager._Instance.MakePanelManager.MakePanelview.LTime.text = "";
        UiManager._Instance.MakePanelManager.MakePanelview.NameText.text = "";
        UiManager._Instance.MakePanelManager.MakePanelview.CosEp.text = "";
        UiManager._Instance.MakePanelManager.MakePanelview.SelectBtn.transform.Find("Prop").GetComponent<Image>().color = Color.clear;
        // Puts back the production button caption that ProductionMake also sets after collecting
        // output.
        MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(527);


    }
    /// <summary>
    /// Reverses the view switch made by SelectBtn: PFtips is shown again and DesObj is hidden.
    /// </summary>
    public void BackTwo()
    {
        MakePanelmanager.MakePanelview.PFtips.gameObject.SetActive(true);
        MakePanelmanager.MakePanelview.DesObj.gameObject.SetActive(false);
    }


    #region MakePanel
    //选择部件
    public void SelectBtn()
    {
        // Opens the recipe list. It is ignored while a job is running or waiting to be collected,
        // so the chosen recipe cannot change under a job.
        if (State > 1)//如果是出于生产状态就跳出
        {
            return;
        }
        // DesObj is shown and PFtips hidden before Refresh fills Content. BackTwo undoes this
        // switch.
        MakePanelmanager.MakePanelview.DesObj.gameObject.SetActive(true);
        MakePanelmanager.MakePanelview.PFtips.gameObject.SetActive(false);
        Refresh();
    }

    //注入信息
    public void Refresh()
    {
        //正在进行生产时无法刷新
        if (State == 2)
        {
            // Refresh rebuilds the recipe list, and only in states 0 and 1. States 2 and 3 show a
            // hint and leave the list as it is.
            Tools.HinPanel(Tools.StrHin(531));
            return;
        }
        //完成后需要获取领取
        if (State == 3)
        {
            Tools.HinPanel(Tools.StrHin(532));
            return;
        }
        // Old cells are destroyed first. Destroy takes effect at the end of the frame, so until
        // then the old and new cells sit side by side under Content.
        Expurgate();
        UiManager._Instance.MakePanelManager.MakePanelview.NameText.text = Tools.StrHin(667);
        Type = UiManager._Instance.MainPanelManager.MainPanelctrl.Type;
        // For each makegroup row whose Group equals Type, and whose output prop exists, one Grid
        // cell is created, with a MakeItem inside it that carries the recipe id and MaxNum.
        for (int i = 0; i < DataManager._Instance.makegroup.Count; i++)
        {
            if (Type == DataManager._Instance.makegroup[i].Group)
            {
                for (int j = 0; j < DataManager._Instance.prop.Count; j++)
                {
                    // Only the first prop row with the output id is used. The break after it ends
                    // the prop search, so each recipe produces at most one cell.
                    if (DataManager._Instance.prop[j].Id == DataManager._Instance.makegroup[i].OutP)
                    {
                        GameObject go = Instantiate(MakePanelmanager.MakePanelview.Grid, MakePanelmanager.MakePanelview.Content.transform);
                        GameObject go_ = Instantiate(MakePanelmanager.MakePanelview.MakeItem, go.transform);
                        // The cell shows the output's localized name and icon. Which recipe it
                        // stands for is known only through MakeItem.id.
                        go_.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[j].NameTX);
                        go_.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                        go_.GetComponent<MakeItem>().id = DataManager._Instance.makegroup[i].Id;
                        go_.GetComponent<MakeItem>().MaxNum = DataManager._Instance.makegroup[i].MaxNum;
                        // The lookup stops at the first AcctonBook entry whose Id equals the
                        // recipe's BookId. When no entry matches, MakeItem.state and the color
                        // stay as the prefab set them.
                        for (int y = 0; y < UiManager._Instance.playerdata.AcctonBook.Count; y++)
                        {
                            if (DataManager._Instance.makegroup[i].BookId == UiManager._Instance.playerdata.AcctonBook[y].Id)
                            {
                                // Book state 2 makes the item white with state 2. Any other book
                                // state makes it gray with state 1.
                                if (UiManager._Instance.playerdata.AcctonBook[y].state == 2)
                                {
                                    go_.GetComponent<MakeItem>().state = 2;
                                    go_.GetComponent<Image>().color = Color.white;
                                }
                                else
                                {
                                    go_.GetComponent<MakeItem>().state = 1;
                                    go_.GetComponent<Image>().color = Color.gray;
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }
    }
    //去除
    public void Expurgate()
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink inside this
        // loop and every index stays valid.
        for (int i = 0; i < MakePanelmanager.MakePanelview.Content.transform.childCount; i++)
        {
            Destroy(MakePanelmanager.MakePanelview.Content.transform.GetChild(i).gameObject);
        }
    }

    //更新制造界面
    public void RefreshTwo()
    {
        // Shows the recipe whose Id equals MakeId, unless a job is running or waiting. The method
        // clears the slots, copies the recipe's ids, time and cost into fields, creates one
        // ShowItem under Artifact for the output and one under each slot with a positive input id,
        // sets each slot's flag, then lets Poslocation arrange the slots.
        if (State == 2 || State == 3)
        {
            return;
        }
        // Replacement removes the previous items so each slot ends up with one, and MakeAmount
        // shows the current Number.
        Replacement();
        MakeAmount();
        for (int i = 0; i < DataManager._Instance.makegroup.Count; i++)
        {
            if (DataManager._Instance.makegroup[i].Id == MakeId)
            {
                // These fields are later used by ADD, Subtract, ProductionMake and Storage without
                // looking the recipe up again.
                AId = DataManager._Instance.makegroup[i].InAP;
                BId = DataManager._Instance.makegroup[i].InBP;
                CId = DataManager._Instance.makegroup[i].InCP;
                DId = DataManager._Instance.makegroup[i].InDP;
                OId = DataManager._Instance.makegroup[i].OutP;
                MakeTime = DataManager._Instance.makegroup[i].Time;
                Ep = DataManager._Instance.makegroup[i].CostEp;
                // The shown totals scale with Number. For example, Number 3 with Time 100 and
                // CostEp 5 shows 300 and 15.
                MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(525) + (Number * MakeTime) + Tools.StrHin(526);
                MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(555) + (Number * Ep);
                for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                {
                    if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].OutP)
                    {
                        MakePanelmanager.MakePanelview.NameText.text = Tools.StrHin(DataManager._Instance.prop[y].NameTX);
                        // The output icon starts gray and is turned white by Update when the job
                        // finishes.
                        GameObject artifact = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.Artifact.transform);
                        artifact.transform.Find("Text").GetComponent<Text>().text = "";
                        artifact.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                        artifact.GetComponent<Image>().color = Color.gray;
                        //更改
                        MakePanelmanager.MakePanelview.SelectBtn.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                        MakePanelmanager.MakePanelview.SelectBtn.transform.Find("Prop").GetComponent<Image>().color = Color.white;

                        artifact.transform.localPosition = Vector3.zero;
                        break;
                    }
                }
                // Slot A is filled only when AId is positive and a prop row with that id exists.
                // If not, AEnough keeps whatever value it had before.
                if (AId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InAP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsOne.transform);
                            // ANum is stored for ADD, Subtract and ProductionMake, which multiply
                            // it by Number again.
                            ANum = DataManager._Instance.makegroup[i].InAPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.makegroup[i].InAP)) + " × " + (Number * ANum);
                            go.transform.localPosition = Vector3.zero;
                            // Tools.PlayerPackMackNumber is passed the total for the whole batch.
                            // A false result colors the slot text red and the icon gray, and
                            // clears AEnough.
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, Number * DataManager._Instance.makegroup[i].InAPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                AEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.white;
                                AEnough = true;
                            }
                            break;
                        }
                    }
                }
                // Slot B follows the same steps as slot A, with BId, BNum and MaterialsTwo.
                if (BId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InBP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsTwo.transform);
                            BNum = DataManager._Instance.makegroup[i].InBPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.makegroup[i].InBP)) + " × " + (Number * BNum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, Number * DataManager._Instance.makegroup[i].InBPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                BEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.white;
                                BEnough = true;
                            }
                            break;
                        }
                    }
                }
                // Slot C follows the same steps, with CId, CNum and MaterialsThree.
                if (CId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InCP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsThree.transform);
                            CNum = DataManager._Instance.makegroup[i].InCPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.makegroup[i].InCP)) + " × " + (Number * CNum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, Number * DataManager._Instance.makegroup[i].InCPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                CEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.white;
                                CEnough = true;
                            }
                            break;
                        }
                    }
                }
                // Slot D follows the same steps, with DId, DNum and MaterialsFour.
                if (DId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InDP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsFour.transform);
                            DNum = DataManager._Instance.makegroup[i].InDPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.makegroup[i].InDP)) + " × " + (Number * DNum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, Number * DataManager._Instance.makegroup[i].InDPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                DEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.white;
                                DEnough = true;
                            }
                            break;
                        }
                    }
                }
                // This check runs after all the slot checks, so a stamina shortfall clears every
                // flag even if it was set to true above. ProductionMake then tells the two cases
                // apart by checking stamina again. For example, 12 power against 3 × 5 = 15 fails.
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep * Number)
                {
                    AEnough = false;
                    BEnough = false;
                    CEnough = false;
                    DEnough = false;
                    MakePanelmanager.MakePanelview.CosEp.color = Color.red;
                }
                else
                {
                    MakePanelmanager.MakePanelview.CosEp.color = Color.black;
                }
                //位置调整
                Poslocation(DataManager._Instance.makegroup[i]);
            }
        }
        // State becomes 1 even when no recipe matched MakeId. In that case the slots are simply left
        // empty.
        State = 1;
    }

    //设置位置
    public void Poslocation(MakeGroup make)
    {
        // Stores the recipe's input count in InNum, then shows and places that many material
        // slots. One slot goes at (-620, -50). Two sit side by side at x -700 and -550. Three are
        // arranged as one above at y 20 and two below at y -120. Four form a 2 × 2 grid. Any other
        // count leaves slot visibility as it was but still sets InNum.
        InNum = make.InNum;
        //显示OBJ
        switch (make.InNum)
        {
            case 1:
                MakePanelmanager.MakePanelview.MaterialsOne.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsOne.transform.localPosition = new Vector3(-620, -50, 0);
                MakePanelmanager.MakePanelview.MaterialsTwo.gameObject.SetActive(false);
                MakePanelmanager.MakePanelview.MaterialsThree.gameObject.SetActive(false);
                MakePanelmanager.MakePanelview.MaterialsFour.gameObject.SetActive(false);
                break;
            case 2:
                MakePanelmanager.MakePanelview.MaterialsOne.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsTwo.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsOne.transform.localPosition = new Vector3(-700, -50, 0);
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.localPosition = new Vector3(-550, -50, 0);
                MakePanelmanager.MakePanelview.MaterialsThree.gameObject.SetActive(false);
                MakePanelmanager.MakePanelview.MaterialsFour.gameObject.SetActive(false);
                break;
            case 3:
                MakePanelmanager.MakePanelview.MaterialsOne.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsTwo.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsThree.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsOne.transform.localPosition = new Vector3(-620, 20, 0);
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.localPosition = new Vector3(-700, -120, 0);
                MakePanelmanager.MakePanelview.MaterialsThree.transform.localPosition = new Vector3(-550, -120, 0);
                MakePanelmanager.MakePanelview.MaterialsFour.gameObject.SetActive(false);
                break;
            case 4:
                MakePanelmanager.MakePanelview.MaterialsOne.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsTwo.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsThree.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsFour.gameObject.SetActive(true);
                MakePanelmanager.MakePanelview.MaterialsOne.transform.localPosition = new Vector3(-700, 20, 0);
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.localPosition = new Vector3(-550, 20, 0);
                MakePanelmanager.MakePanelview.MaterialsThree.transform.localPosition = new Vector3(-700, -120, 0);
                MakePanelmanager.MakePanelview.MaterialsFour.transform.localPosition = new Vector3(-550, -120, 0);
                break;

        }
    }
    //初始化数量
    public void MakeAmount()
    {
        // Only writes Number to NumberText. Totals and flags are updated by RefreshTwo, ADD and
        // Subtract.
        MakePanelmanager.MakePanelview.NumberText.text = Number.ToString();
    }
    //复位
    public void Replacement()
    {
        // Clears the four texts and destroys the first child of each material slot and of
        // Artifact. Only one child per slot is removed, which matches RefreshTwo and ReMakePanel
        // each creating at most one item per slot after calling this.
        MakePanelmanager.MakePanelview.NameText.text = "";
        MakePanelmanager.MakePanelview.NumberText.text = "";
        MakePanelmanager.MakePanelview.LTime.text = "";
        MakePanelmanager.MakePanelview.CosEp.text = "";
        // A slot that has no child is skipped, so calling this on an empty panel does nothing
        // beyond clearing texts.
        if (MakePanelmanager.MakePanelview.MaterialsOne.transform.childCount >= 1)
        {
            Destroy(MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).gameObject);
        }
        if (MakePanelmanager.MakePanelview.MaterialsTwo.transform.childCount >= 1)
        {
            Destroy(MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).gameObject);
        }
        if (MakePanelmanager.MakePanelview.MaterialsThree.transform.childCount >= 1)
        {
            Destroy(MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).gameObject);
        }
        if (MakePanelmanager.MakePanelview.MaterialsFour.transform.childCount >= 1)
        {
            Destroy(MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).gameObject);
        }
        if (MakePanelmanager.MakePanelview.Artifact.transform.childCount >= 1)
        {
            Destroy(MakePanelmanager.MakePanelview.Artifact.transform.GetChild(0).gameObject);
        }
    }

    #endregion
    //生产制造
    public void ProductionMake()
    {
        //需求部件未选择
        if (State == 0)
        {
            // ProductionMake's behaviour follows State: 0 and 2 each show their own hint and stop,
            // 3 collects the finished output, and 1 tries to start a job.
            Tools.HinPanel(Tools.StrHin(529));
            return;
        }
        //正在生产
        if (State == 2)
        {
            Tools.HinPanel(Tools.StrHin(530));
            return;
        }
        //生产完成需要获取
        if (State == 3)
        {
            // Collecting passes OId and Number to Tools.PlayerGatherTWO. Storage(3) then empties
            // the facility record, and RefreshTwo shows the same recipe again, ready for a new
            // job.
            Tools.PlayerGatherTWO(OId, Number);
            // State must be 1 before RefreshTwo, because RefreshTwo returns at once in states 2 and
            // 3. Storage(3) also sets State to 1, but only when a facility record matches.
            State = 1;
            Storage(3);
            RefreshTwo();
            MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(527);
            return;
        }
        // Starting a job: the branch is chosen by InNum, and only the flags of the slots in use
        // are checked. If a check fails, hint 513 is shown when stamina is short and hint 524
        // otherwise, and nothing is consumed.
        if (State == 1)//没有任何状态时
        {
            if (InNum == 4)
            {
                if (!(AEnough && BEnough && CEnough && DEnough))
                {
                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep * Number)
                    {
                        Tools.HinPanel(Tools.StrHin(513));
                        return;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(524));
                        return;
                    }
                }
                // Each input is removed at per-item count × Number; for example, ANum 2 with
                // Number 3 removes 6. Slots beyond InNum are not touched.
                Tools.PlayerCosProp(AId, ANum * Number);
                Tools.PlayerCosProp(BId, BNum * Number);
                Tools.PlayerCosProp(CId, CNum * Number);
                Tools.PlayerCosProp(DId, DNum * Number);
                // Ztime and MaxT both start at the full duration, for example 3 × 100 = 300
                // seconds.
                Ztime = Number * MakeTime;
                MaxT = Number * MakeTime;
                // The stamina cost Ep × Number is subtracted directly from the first archive
                // entry.
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= Ep * Number;
                State = 2;//生产状态
                MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(528);
                // When a facility record matches, Storage(1) records the start time and sets
                // iskeepTiem to false, which starts the countdown in Update. It also saves the
                // account.
                Storage(1);
            }
            else if (InNum == 3)
            {
                // Three inputs: the same start sequence as the four-input branch, without slot D.
                if (!(AEnough && BEnough && CEnough))
                {
                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep * Number)
                    {
                        Tools.HinPanel(Tools.StrHin(513));
                        return;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(524));
                        return;
                    }
                }
                Tools.PlayerCosProp(AId, ANum * Number);
                Tools.PlayerCosProp(BId, BNum * Number);
                Tools.PlayerCosProp(CId, CNum * Number);
                Ztime = Number * MakeTime;
                MaxT = Number * MakeTime;
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= Ep * Number;
                State = 2;//生产状态
                MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(528);
                Storage(1);
            }
            else if (InNum == 2)
            {
                // Two inputs: the same start sequence, with slots A and B only.
                if (!(AEnough && BEnough))
                {
                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep * Number)
                    {
                        Tools.HinPanel(Tools.StrHin(513));
                        return;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(524));
                        return;
                    }
                }
                Tools.PlayerCosProp(AId, ANum * Number);
                Tools.PlayerCosProp(BId, BNum * Number);
                Ztime = Number * MakeTime;
                MaxT = Number * MakeTime;
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= Ep * Number;
                State = 2;//生产状态
                MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(528);
                Storage(1);
            }
            else
            {
                // This branch handles InNum 1 and any value other than 2, 3 or 4, and checks and
                // consumes slot A only.
                if (!AEnough)
                {
                    if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < Ep * Number)
                    {
                        Tools.HinPanel(Tools.StrHin(513));
                        return;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(524));
                        return;
                    }
                }
                Tools.PlayerCosProp(AId, ANum * Number);
                Ztime = Number * MakeTime;
                MaxT = Number * MakeTime;
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= Ep * Number;
                State = 2;//生产状态
                MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(528);
                Storage(1);
            }
            // Guide progress is updated only after a job has actually started. Only the guide row
            // whose Id equals the archive's GuideId is examined, and the outer break stops the
            // loop at that row whatever its type.
            for (int i = 0; i < DataManager._Instance.guide.Count; i++)
            {
                if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
                {
                    if (DataManager._Instance.guide[i].Type == 2)
                    {
                        // A type 2 step that targets this MakeId gains one GuidePar per started
                        // job, and the diary is refreshed.
                        if (MakeId == DataManager._Instance.guide[i].ObjId)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar++;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
                            // When GuidePar reaches Par, hint 619 is shown, GuidePar is reset to
                            // 0, GuideId moves on by one, and GuideR is scheduled.
                            if (UiManager._Instance.playerdata.AcctonArchive[0].GuidePar >= DataManager._Instance.guide[i].Par)
                            {
                                Tools.HinPanel(Tools.StrHin(619));
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                                UiManager._Instance.playerdata.AcctonArchive[0].GuideId += 1;
                                // Invoke finds the method by its name string, so renaming GuideR
                                // would stop this call from reaching it.
                                Invoke("GuideR", 3f);
                            }
                            break;
                        }
                    }
                    break;
                }

            }
            //保存
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
    }
    /// <summary>
    /// Called through Invoke from ProductionMake three seconds after a guide step is completed. It
    /// refreshes the diary once more, after GuideId has moved on.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();
    }
    //制作数量加减
    public void ADD()
    {
        // Steps Number up and wraps from MaxNum back to 1; with MaxNum 3 this gives 1, 2, 3, 1. It
        // then updates the totals, slot texts, colors and flags. It works only in state 1.
        if (State != 1)
        {
            return;
        }
        if (Number < MaxNum)
        {
            Number += 1;
        }
        else
        {
            Number = 1;
        }
        MakePanelmanager.MakePanelview.NumberText.text = Number.ToString();
        // Duration and cost are recomputed from the stored MakeTime and Ep, with no recipe lookup.
        MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(525) + (Number * MakeTime) + Tools.StrHin(526);
        MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(555) + (Number * Ep);
        // Each slot's first child must exist, which RefreshTwo ensures before State becomes 1. Each
        // slot's flag combines the material check with the stamina check for Number × Ep.
        if (InNum >= 1)
        {
            // The slot text is replaced by the bare total, without the item name that RefreshTwo
            // wrote.
            MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * ANum).ToString();
            if (!Tools.PlayerPackMackNumber(AId, Number * ANum))
            {
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                AEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                // A slot with enough material is still flagged false when PlayerPower is below
                // Number × Ep.
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    AEnough = true;
                }
                else
                {
                    AEnough = false;
                }
            }
        }
        // Slots B, C and D repeat the slot A steps, each only when InNum reaches its position.
        if (InNum >= 2)
        {
            MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * BNum).ToString();
            if (!Tools.PlayerPackMackNumber(BId, Number * BNum))
            {
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                BEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    BEnough = true;
                }
                else
                {
                    BEnough = false;
                }
            }
        }
        if (InNum >= 3)
        {
            MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * CNum).ToString();
            if (!Tools.PlayerPackMackNumber(CId, Number * CNum))
            {
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                CEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    CEnough = true;
                }
                else
                {
                    CEnough = false;
                }
            }
        }
        if (InNum >= 4)
        {
            MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * DNum).ToString();
            if (!Tools.PlayerPackMackNumber(DId, Number * DNum))
            {
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                DEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    DEnough = true;
                }
                else
                {
                    DEnough = false;
                }
            }
        }
    }
    /// <summary>
    /// Mirror of ADD: steps Number down and wraps from 1 up to MaxNum; with MaxNum 3 this gives 3,
    /// 2, 1, 3. It then updates every slot in use exactly as ADD does. It works only in state 1.
    /// </summary>
    public void Subtract()
    {
        if (State != 1)
        {
            return;
        }
        // The wrap happens only at exactly 1, so the first press on 1 jumps straight to MaxNum.
        if (Number == 1)
        {
            Number = MaxNum;
        }
        else
        {
            Number -= 1;
        }
        MakePanelmanager.MakePanelview.NumberText.text = Number.ToString();
        MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(525) + (Number * MakeTime) + Tools.StrHin(526);
        MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(555) + (Number * Ep);
        //状态是否符合接下来的消耗
        if (InNum >= 1)
        {
            MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * ANum).ToString();
            if (!Tools.PlayerPackMackNumber(AId, Number * ANum))
            {
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                AEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsOne.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    AEnough = true;
                }
                else
                {
                    AEnough = false;
                }
            }
        }
        if (InNum >= 2)
        {
            MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * BNum).ToString();
            if (!Tools.PlayerPackMackNumber(BId, Number * BNum))
            {
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                BEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsTwo.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    BEnough = true;
                }
                else
                {
                    BEnough = false;
                }
            }
        }
        if (InNum >= 3)
        {
            MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * CNum).ToString();
            if (!Tools.PlayerPackMackNumber(CId, Number * CNum))
            {
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                CEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsThree.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    CEnough = true;
                }
                else
                {
                    CEnough = false;
                }
            }
        }
        if (InNum >= 4)
        {
            MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).Find("Text").GetComponent<Text>().text = (Number * DNum).ToString();
            if (!Tools.PlayerPackMackNumber(DId, Number * DNum))
            {
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).GetComponent<Image>().color = Color.gray;
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.red;
                DEnough = false;
            }
            else
            {
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                MakePanelmanager.MakePanelview.MaterialsFour.transform.GetChild(0).Find("Text").GetComponent<Text>().color = Color.black;
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower >= Number * Ep)
                {
                    DEnough = true;
                }
                else
                {
                    DEnough = false;
                }
            }
        }
    }
    //游戏读档判断时间
    public void CurrentTime(double T)
    {
        // Restores a job after loading. T must be in seconds on the same scale as the UpTime
        // written by Storage(1). The record used is the one whose ID equals the Id of the player's
        // current target object and whose x, y, z exactly equal the local position of that
        // object's parent. isManufacture is not checked here.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID)
            {
                if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.localPosition.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x && UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.localPosition.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y && UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.localPosition.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
                {
                    // Example: T = 1000 and UpTime = 879.5 give nowT = 120.5. With MakingTime 300,
                    // the job is still running.
                    double nowT = T - UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime;
                    if (nowT >= UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime)
                    {
                        // The finished branch sets State 3 and the finished texts without calling
                        // Storage(0), so the stored isManufacture stays as it was.
                        State = 3;
                        MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(546);
                        MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(532);
                        MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(532);
                        MakePanelmanager.MakePanelview.JD.fillAmount = 0;
                        iskeepTiem = true;
                    }
                    else
                    {
                        // The cast truncates the elapsed time, so the remaining time rounds up to
                        // whole seconds. In the example above, Ztime = 300 - 120 = 180.
                        Ztime = UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime - (int)nowT;
                        // MaxT is the full recorded duration, so the progress fill resumes
                        // partway; in the example, 1 − 180 / 300 = 0.4.
                        MaxT = UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime;
                        // Setting iskeepTiem to false restarts the countdown in Update.
                        iskeepTiem = false;
                        State = 2;
                        MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(528);

                    }
                }
            }
        }
    }
    /// <summary>
    /// This puts the panel into the finished state (State 3) without calling Storage. It also leaves
    /// the Artifact icon's color unchanged.
    /// </summary>
    public void Gather()
    {
        State = 3;
        MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(546);
        MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(532);
        MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(532);
        MakePanelmanager.MakePanelview.JD.fillAmount = 0;
        iskeepTiem = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Counts down the running job. The fill is 1 − Ztime / MaxT; for example, Ztime 75 of MaxT
        // 300 gives 0.75. The "f0" format rounds the remaining time to whole seconds, so 74.6
        // shows as 75.
        if (!iskeepTiem)
        {
            Ztime -= Time.deltaTime;
            MakePanelmanager.MakePanelview.JD.fillAmount = 1 - Ztime / MaxT;
            UiManager._Instance.MakePanelManager.MakePanelview.LTime.text = Tools.StrHin(525) + Ztime.ToString("f0") + Tools.StrHin(526);
            if (Ztime <= 0)
            {
                // At zero or below, the job is finished and the panel shows the collect caption
                // and the finished texts.
                State = 3;
                MakePanelmanager.MakePanelview.ProductionBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(546);
                MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(532);
                MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(532);
                MakePanelmanager.MakePanelview.JD.fillAmount = 0;
                // This turns the output icon white, so Artifact must hold the child that
                // RefreshTwo or ReMakePanel created.
                MakePanelmanager.MakePanelview.Artifact.transform.GetChild(0).GetComponent<Image>().color = Color.white;
                iskeepTiem = true;
                // Storage(0) marks the facility record finished and saves. The return skips the
                // running-time text below.
                Storage(0);
                return;
            }
            else
            {
                MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(525) + Ztime.ToString("f0") + Tools.StrHin(526);
            }
        }
    }
    /// <summary>
    /// 重制制造，优化
    /// </summary>
    public void ReMakePanel(Architecture numberId)
    {
        // Rebuilds the recipe view from a saved facility record, without checking State. MakeId
        // comes from MakingObj, and the time, cost and material totals use MakingNumberObj. The
        // output count in NameText and the per-slot stamina checks read the Number field instead.
        // Ep and State are not set here.
        Replacement();
        MakeAmount();
        // MakeAmount above has already shown the current Number before MakeId changes.
        MakeId = numberId.MakingObj;
        for (int i = 0; i < DataManager._Instance.makegroup.Count; i++)
        {
            if (DataManager._Instance.makegroup[i].Id == numberId.MakingObj)
            {
                AId = DataManager._Instance.makegroup[i].InAP;
                BId = DataManager._Instance.makegroup[i].InBP;
                CId = DataManager._Instance.makegroup[i].InCP;
                DId = DataManager._Instance.makegroup[i].InDP;
                OId = DataManager._Instance.makegroup[i].OutP;
                MakeTime = DataManager._Instance.makegroup[i].Time;
                // For example, MakingNumberObj 3 with Time 100 shows 300, and with CostEp 5 shows
                // 15.
                MakePanelmanager.MakePanelview.LTime.text = Tools.StrHin(525) + (numberId.MakingNumberObj * MakeTime) + Tools.StrHin(526);
                MakePanelmanager.MakePanelview.CosEp.text = Tools.StrHin(555) + (DataManager._Instance.makegroup[i].CostEp * numberId.MakingNumberObj);
                for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                {
                    if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].OutP)
                    {
                        // The output name is followed by OutPN × Number; for example, 2 × 3 shows
                        // 6.
                        MakePanelmanager.MakePanelview.NameText.text = Tools.StrHin(DataManager._Instance.prop[y].NameTX) + " × " + (DataManager._Instance.makegroup[i].OutPN * Number).ToString();
                        GameObject artifact = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.Artifact.transform);
                        artifact.transform.Find("Text").GetComponent<Text>().text = "";
                        artifact.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                        // As in RefreshTwo, the output starts gray, and Update turns it white when
                        // the countdown ends.
                        artifact.GetComponent<Image>().color = Color.gray;
                        //更改
                        MakePanelmanager.MakePanelview.SelectBtn.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                        MakePanelmanager.MakePanelview.SelectBtn.transform.Find("Prop").GetComponent<Image>().color = Color.white;
                        artifact.transform.localPosition = Vector3.zero;
                        break;
                    }
                }
                if (AId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InAP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsOne.transform);
                            ANum = DataManager._Instance.makegroup[i].InAPN;
                            // Inputs are named here through the prop row's NameTX, and counted by
                            // MakingNumberObj × per-item count.
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[y].NameTX) + " × " + (numberId.MakingNumberObj * ANum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, numberId.MakingNumberObj * DataManager._Instance.makegroup[i].InAPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                AEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.black;
                                // Here each slot's flag also requires PlayerPower of at least
                                // CostEp × Number.
                                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[i].CostEp * Number)
                                {
                                    AEnough = false;
                                }
                                else
                                {
                                    AEnough = true;
                                }
                            }
                            break;
                        }
                    }
                }
                if (BId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InBP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsTwo.transform);
                            BNum = DataManager._Instance.makegroup[i].InBPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[y].NameTX) + " × " + (numberId.MakingNumberObj * BNum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, numberId.MakingNumberObj * DataManager._Instance.makegroup[i].InBPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                BEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.black;
                                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[i].CostEp * Number)
                                {
                                    BEnough = false;
                                }
                                else
                                {
                                    BEnough = true;
                                }
                            }

                            break;
                        }
                    }
                }
                if (CId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InCP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsThree.transform);
                            CNum = DataManager._Instance.makegroup[i].InCPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[y].NameTX) + " × " + (numberId.MakingNumberObj * CNum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, numberId.MakingNumberObj * DataManager._Instance.makegroup[i].InCPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                CEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.black;
                                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[i].CostEp * Number)
                                {
                                    CEnough = false;
                                }
                                else
                                {
                                    CEnough = true;
                                }
                            }

                            break;
                        }
                    }
                }
                if (DId > 0)
                {
                    for (int y = 0; y < DataManager._Instance.prop.Count; y++)
                    {
                        if (DataManager._Instance.prop[y].Id == DataManager._Instance.makegroup[i].InDP)
                        {
                            GameObject go = Instantiate(MakePanelmanager.MakePanelview.ShowItem, MakePanelmanager.MakePanelview.MaterialsFour.transform);
                            DNum = DataManager._Instance.makegroup[i].InDPN;
                            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[y].NameTX) + " × " + (numberId.MakingNumberObj * DNum);
                            go.transform.localPosition = Vector3.zero;
                            go.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[y].IconId);
                            //判断多少足够材料消耗
                            if (!Tools.PlayerPackMackNumber(DataManager._Instance.prop[y].Id, numberId.MakingNumberObj * DataManager._Instance.makegroup[i].InDPN))
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.red;
                                go.GetComponent<Image>().color = Color.gray;
                                DEnough = false;
                            }
                            else
                            {
                                go.transform.Find("Text").GetComponent<Text>().color = Color.black;
                                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[i].CostEp * Number)
                                {
                                    DEnough = false;
                                }
                                else
                                {
                                    DEnough = true;
                                }
                            }

                            break;
                        }
                    }
                }
                //耗体
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.makegroup[i].CostEp * numberId.MakingNumberObj)
                {
                    // A shortfall against CostEp × MakingNumberObj clears all four flags,
                    // overriding the per-slot results above.
                    AEnough = false;
                    BEnough = false;
                    CEnough = false;
                    DEnough = false;
                    MakePanelmanager.MakePanelview.CosEp.color = Color.red;
                }
                else { MakePanelmanager.MakePanelview.CosEp.color = Color.white; }
                //位置调整
                Poslocation(DataManager._Instance.makegroup[i]);
            }
        }
    }
    //制造保存到设施上
    public void Storage(int order)
    {
        // Writes the panel's job into the matching facility record and saves the account. The
        // record must have an ID equal to the current target object's Id, and its x, y, z must
        // equal the world position of that object's parent. The loop does not stop at a match, so
        // every matching record is updated and saved. With no match, nothing is written and State
        // is left alone.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID)
            {
                if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x && UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y && UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
                {
                    // Order 1 records the start of a job, order 0 marks it finished, and any other
                    // value clears it. Each order also sets State so that the panel state follows the
                    // stored record.
                    if (order == 1)
                    {
                        // UpTime is the number of seconds since DateTime's zero point in UTC,
                        // derived from Ticks in 100 ns units. CurrentTime subtracts it from its
                        // argument.
                        System.DateTime time = System.DateTime.UtcNow;
                        System.TimeSpan span = new System.TimeSpan(time.Ticks);
                        double nowT = span.TotalSeconds;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 1;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime = nowT;
                        // MakingTime is the full duration in seconds, for example 3 × 100 = 300.
                        // CurrentTime compares the elapsed time with it.
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime = Number * MakeTime;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = MakeId;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = Number;
                        // Order 1 also starts the countdown in Update, whose Ztime and MaxT were
                        // set by ProductionMake just before.
                        iskeepTiem = false;
                        State = 2;
                    }
                    else if (order == 0)
                    {
                        // Finishing keeps UpTime and MakingTime and marks isManufacture 2,
                        // together with the recipe and count.
                        UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 2;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = MakeId;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = Number;
                        State = 3;
                    }
                    else
                    {
                        // Any other order, such as the 3 used on collection, empties the record
                        // back to isManufacture 0.
                        Debug.Log("A");
                        UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 0;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = 0;
                        UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = 0;
                        State = 1;
                    }
                    //保存
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                }
            }
        }
    }
}
