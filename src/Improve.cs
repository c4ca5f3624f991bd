using System;

/// <summary>
/// Upgrade of EqId at Lv. Rate is its chance, and each attempt spends Ep, Gold and AtNum of item
/// AtId.
/// </summary>
public class Improve
{
    public int Id;
    public int EqId;   //类型
    public int Type; //类型
    public int Lv;    //等级
    public int Rate;//几率
    public int InNum; //执行时间
    public int InAP;//能力等级
    public int InAPN;//能力数值
    public int InBP;//同上其他2种能力值
    public int InBPN;
    public int InCP;
    public int InCPN;
    public int InDP;
    public int InDPN;
    public int Ep;//消耗ep
    public int Gold;//消耗gold
    public int AtId;//道具消耗
    public int AtNum;//道具消耗数量
    public int Tips;//概率来源
}
