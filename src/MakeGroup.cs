/*
 * Data row for one processing recipe: group, run count, one output and amount, four InXP/InXPN
 * integer pairs, time, book and cost. It holds no logic.
 */
using System;

public class MakeGroup
{
    public int Id;
    public int Type; //加工类型
    public int Group;  //加工组
    public int InNum; //加工次数
    public int OutP;//道具
    public int OutPN;//道具数量
    public int MaxNum;//产量


    public int InAP;
    public int InAPN;
    public int InBP;
    public int InBPN;
    public int InCP;
    public int InCPN;
    public int InDP;
    public int InDPN;
    public int Time;//加工时间
    public int BookId;//书本
    public int CostEp;//加工消耗
    public int CostNum;
}
