/// <summary>
/// Rebuild placement. Only three rotation components are kept here, while MapProp also stores W.
/// </summary>
public class MapReB
{
    public int Id;
    public int MapId; //ID
    public int NpcId; //NPCID
    public float PositionX; //转置X
    public float PositionY; //转置Y
    public float PositionZ; //偏移Z
    public float RotationX; //四元数旋转X
    public float RotationY; //四元数旋转Y
    public float RotationZ; //四元数旋转Z
    public int State; //状态
    public string ShopA;//装修规格
}
