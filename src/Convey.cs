/// <summary>
/// 从NPC点传送
/// </summary>
public class Convey
{
    public int Id;
    public int NpcId; //需求NPCID
    /// <summary>
    /// Area around the NPC, kept as a string. The target position PosX to PosZ uses whole numbers.
    /// </summary>
    public string AreaO; //范围点
    public int MapId;//地图ID
    public int PosX;//传送点
    public int PosY;//传送点
    public int PosZ;//传送点
}
