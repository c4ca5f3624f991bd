using System;

/// <summary>
/// Vendor NpcId offers up to four slots, A to D. Each slot has an item id, a count and a gold
/// price.
/// </summary>
public class Pedlar
{
    public int Id;//ID
    public int Type; //类型
    public int NpcId;//商贩ID
    public int APropId;    //物品ID
    public int APropNum;    //物品数量
    public int AGold;    //物品价值
    public int BPropId;    //物品ID
    public int BPropNum;    //物品数量
    public int BGold;    //物品价值
    public int CPropId;    //物品ID
    public int CPropNum;    //物品数量
    public int CGold;    //物品价值
    public int DPropId;    //物品ID
    public int DPropNum;    //物品数量
    public int DGold;    //物品价值
}
