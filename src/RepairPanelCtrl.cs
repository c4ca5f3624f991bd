/*
 * Runs the repair screen. Refresh lists the player's tools, and the weapons at State 2, as
 * RepairItem rows. The chosen item is described by the public fields Id, Type, Dp, MaxDp, IconId
 * and State. RefreshTwo draws that choice with a tip naming what blocks a repair. Repair checks
 * power and gold and, when both pass, saves the account and redraws.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;

public class RepairPanelCtrl : MonoBehaviour
{
    public RepairPanelManager RepairPanelmanager;

    public int Id;
    public int Type;
    public int Dp;
    /// <summary>
    /// Starts at 1, and Back resets it to 1, so with nothing chosen RefreshTwo shows 0/1.
    /// </summary>
    public int MaxDp = 1;
    public int IconId;
    /// <summary>
    /// State 0 means no tool or weapon is selected. Both RefreshTwo and Repair stop with a prompt
    /// while it is 0.
    /// </summary>
    public int State;

    public void Init()
    {
        RepairPanelmanager = gameObject.GetComponent<RepairPanelManager>();
    }

    /// <summary>
    /// Puts the selection fields back to their defaults and hides the panel.
    /// </summary>
    public void Back()
    {
        Id = 0;
        Type = 0;
        Dp = 0;
        MaxDp = 1;
        IconId = 0;
        State = 0;
        gameObject.SetActive(false);
    }

    public void BackTwo()
    {
        RepairPanelmanager.RepairPanelview.DesObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the list and clears old rows. It then adds one row per owned tool and per owned weapon
    /// at State 2, using table rows looked up by Id.
    /// </summary>
    public void Refresh()
    {
        RepairPanelmanager.RepairPanelview.DesObj.gameObject.SetActive(true);
        Expurgate();
        // 会磨损的工具(1)和武器(2); nothing wears them down here, so each stands at its MaxDp
        foreach (AcctonTool tool in UiManager._Instance.playerdata.AcctonTool)
        {
            Tool row = DataManager._Instance.tool.Find(t => t.Id == tool.Id);
            RepairItem(1, row.Id, row.MaxDp, row.IconId, row.NameTX);
        }
        foreach (AcctonWeapon weapon in UiManager._Instance.playerdata.AcctonWeapon)
        {
            Weapon row = DataManager._Instance.weapon.Find(t => t.Id == weapon.Id);
            if (weapon.State == 2) RepairItem(2, row.Id, row.MaxDp, row.IconId, row.NameTX);
        }
    }

    /// <summary>
    /// Skips any row with a maxDp of 0 or less. Each row's RepairItem carries type, id, icon and
    /// MaxDp, with Dp set equal to maxDp.
    /// </summary>
    private void RepairItem(int type, int id, int maxDp, int iconId, int name)
    {
        if (maxDp <= 0)
        {
            return;
        }
        GameObject item = Instantiate(RepairPanelmanager.RepairPanelview.RepairItem, RepairPanelmanager.RepairPanelview.Content.transform);
        item.GetComponent<RepairItem>().Id = id;
        item.GetComponent<RepairItem>().Type = type;
        item.GetComponent<RepairItem>().Dp = maxDp;
        item.GetComponent<RepairItem>().MaxDp = maxDp;
        item.GetComponent<RepairItem>().IconId = iconId;
        item.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(iconId);
        item.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(name);
    }

    /// <summary>
    /// Destroy takes effect at frame end, so childCount stays fixed during the loop and every old
    /// row is removed.
    /// </summary>
    public void Expurgate()
    {
        for (var i = 0; i < RepairPanelmanager.RepairPanelview.Content.transform.childCount; i++)
        {
            Destroy(RepairPanelmanager.RepairPanelview.Content.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Clears the texts, then writes Dp/MaxDp and the icon; an IconId of 0 makes both images clear.
    /// Tips are checked in order: no selection, then Dp equal to MaxDp, then Gold or PlayerPower
    /// below 1. For example, Dp 5 of 5 shows 无需修理 and stops there.
    /// </summary>
    public void RefreshTwo()
    {
        Replacement();
        RepairPanelmanager.RepairPanelview.NowDp.text = Dp.ToString() + "/" + MaxDp.ToString();
        RepairPanelmanager.RepairPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(IconId);
        RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(IconId);
        if (IconId == 0)
        {
            RepairPanelmanager.RepairPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().color = Color.clear;
            RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().color = Color.clear;
        }
        else
        {
            RepairPanelmanager.RepairPanelview.SelectBtn.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().color = Color.white;
        }
        if(State == 0)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "请先选择工具或武器";
            return;
        }
        if (Dp == MaxDp)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "无需修理";
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < 1 || UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < 1)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "需要足够的体力与宝石";
            return;
        }
        RepairPanelmanager.RepairPanelview.Tips.text = "";
    }

    public void Replacement()
    {
        RepairPanelmanager.RepairPanelview.NameText.text = "";
        RepairPanelmanager.RepairPanelview.NowDp.text = "";
        RepairPanelmanager.RepairPanelview.Tips.text = "";
        RepairPanelmanager.RepairPanelview.Artifact.GetComponent<Image>().sprite = null;
    }

    /// <summary>
    /// Needs PlayerPower above 0 and Gold above 10, so Gold 10 shows the tip. When both pass, the
    /// account is saved and RefreshTwo redraws the panel.
    /// </summary>
    public void Repair()
    {
        if(State == 0)
        {
            RepairPanelmanager.RepairPanelview.Tips.text = "请先选择工具或武器";
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower > 0 && UiManager._Instance.playerdata.AcctonArchive[0].Gold > 10)
        {
            Tools.UpdateAccount(DataManager._Instance.Curret);
            RefreshTwo();
            return;
        }
        RepairPanelmanager.RepairPanelview.Tips.text = "需要足够的体力与宝石";
    }
}
