using System;

/// <summary>
/// Farm job at NpcId. It takes OutPN of OutP and yields up to MaxNum after Time.
/// </summary>
public class Farm
{
    public int Id;
    public int Type; //加工类型
     //加工组
    public int OutP;//输入道具
    public int OutPN;//输入数量
    public int MaxNum;//产量
   
    public int InAP;
    public int InAPN;

    public int Time;//加工时间

    public int NpcId;//加工NPC
    public int CostEp;//加工消耗
    public int CostNum;
}
