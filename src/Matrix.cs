using System;

/// <summary>
/// Links rebuilt building ReBID to a reporting NPC, a map and a position.
/// </summary>
public class Matrix
{
    public int Id;//序列ID
    public int Type; //类型
    public int NpcId;//执行回报的NpcID
    public int ReBID;//重建建筑的ID
    public int MapId; //地图ID
    public int PosX;
    public int PosY;
    public int PosZ;
    public int Ep;
}
