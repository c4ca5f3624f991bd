using System;

/// <summary>
/// Weighted entry for picking an NPC. Ratio is relative to the other entries of the same Type.
/// </summary>
public class DropNpc
{
    public int Id; //ID
    public int Type; //类型
    public int Ratio; //概率比例权重
    public int NpcId;//npcid
}
