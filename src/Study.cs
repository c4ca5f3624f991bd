using System;


/// <summary>
/// Study task. It costs Ep and Gold, grants between MinExp and MaxExp, and needs up to four ability
/// level and value pairs, InAP/InAPN to InDP/InDPN.
/// </summary>
public class Study
{
    public int Id;
    public int Type;   //类型
    public int Lv;    //等级
    public int NameTX;//对应标题
    public int Exp; //满值
    public int Cn;     //国
    public int Tips;   //对应提示
    public int Ep;     //完成花费
    public int Gold;//金
    public int Result;//结果
    public int NpcId;  //执行人
    public int MinExp;//可获得经验下限
    public int MaxExp;//上限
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
