using System;

/// <summary>
/// Prayer step that moves a rank from NowLv to MaxLv. It costs Gold and is gated by four ability
/// level and value pairs.
/// </summary>
public class PrayGods
{
    public int Id;
    public int Type;   //类型
    public int NowLv; //当前等级，转换前
    public int MaxLv; //当前等级，转换后
    public int Renown;//声望
    public int Talent;//天赋
    public int Rank;//等级加成
    public int Tips;   //对应提示
    public int Gold;//金
    public int NpcId;  //执行人
    public int InNum; //执行时间
    public int InAP;//能力等级
    public int InAPN;//能力数值
    public int InBP;//同上其他2种能力值
    public int InBPN;
    public int InCP;
    public int InCPN;
    public int InDP;
    public int InDPN;
}
