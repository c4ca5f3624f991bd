using System;

/// <summary>
/// Blueprint. Building takes BuiNum time and BuiMJ land and consumes up to six item and quantity
/// pairs, A to F. PropTime and PropEp cover crafting the item.
/// </summary>
public class Book
{
    public int Id; //ID
    public int Type; //类型
    public int IconId; //图标
    public int NameTX; //标题文字
    public int BuiNum; //所需建筑工期
    public int BuiMJ; //建造占用土地
    public int State;//是否显示图纸
    public int Cn;  //国家
    public int PropAId; //消耗道具ID
    public int PropAQTY; //消耗道具数量
    public int PropBId; //消耗道具ID
    public int PropBQTY; //消耗道具数量
    public int PropCId; //消耗道具ID
    public int PropCQTY; //消耗道具数量
    public int PropDId; //消耗道具ID
    public int PropDQTY; //消耗道具数量
    public int PropEId; //消耗道具ID
    public int PropEQTY; //消耗道具数量
    public int PropFId; //消耗道具ID
    public int PropFQTY; //消耗道具数量
    public int BuildIcon;    //建筑IconID
    public int PropTime;    //制造道具时间
    public int PropEp;    //制造道具体力消耗
    public int TalentA;
    public int TalentB;
    public int FriendC;
    public int FriendD;
}
