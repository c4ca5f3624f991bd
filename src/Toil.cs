using System;

/// <summary>
/// Gathering action on NpcId. It needs Num of ToolId, costs CostEp and CostTime, and yields PropQTY
/// of PropId, with optional Hp, Ep, Exp, Gold and drops.
/// </summary>
public class Toil
{
    public int Id;
    public int Type; //类型
    public int NpcId;//npcid
    public int State; //状态
    public int ToolId; //工具id
    public int Num; //具数量
    public int CostEp; //耗体力
    public int CostTime; //耗时
    public int Study; //熟练度
    public int PropId; //道具id
    public int PropQTY;//数量
    public int Hp;//血量
    public int Ep;//体力
    public int BuffId;//buff
    public int Exp;//经验
    public int Gold;//金币
    public int DropNpc;//抽怪类型
    public int DropId;//掉落id
    public int Del;//是否刷新 0不刷新 1刷新
    public string Action;//动作
    public string Sound;//音效
}
