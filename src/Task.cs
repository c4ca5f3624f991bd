using System;
using System.Threading.Tasks;

/// <summary>
/// Quest taken from OpenNpc and handed in to EndNpc, with NpcNum of NpcId as its goal. Rewards are
/// Exp, Gold and PropNum of PropId.
/// </summary>
public class Task
{
    public int Id;//任务ID
    public int MinLv; //任务接取下限
    public int MaxLv; //任务接取上限
    public int PassId;//前置任务

    public int OpenNpc; //接取npc
    public int EndNpc;//结束人
    public int Type;//任务类型
    public int Title;//标题
    public int OnTX; //任务中文字
    public int OffTX;//结束文字
    public int TipsTX;//描述文字
    public int NpcId;//NPC
    public int NpcNum;//任务数量
    public int Exp; //奖励经验
    public int Gold;//奖励gold
    public int PropId;//奖励道具
    public int PropNum;//道具数量
    public int NpcIcon;
    public int NpcName;
    public int Loop;

}
