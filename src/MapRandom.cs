/// <summary>
/// Spawns NpcNum of NpcId around the origin, within the Land radius on each axis.
/// </summary>
public class MapRandom
{
    public int MapId; //地图位置
    public int RandomType;//随机类型
    public int NpcId;//出生NpcID
    public int NpcNum;//刷新数量
    public float OriginX;//起点X
    public float OriginY;//起点Y
    public float OriginZ;//起点Z
    public float LandX;//落地半径X
    public float LandY;//落地半径Y
    public float LandZ;//落地半径Z
}
