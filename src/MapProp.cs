/// <summary>
/// One placed object on a map: ids, count, position and a four-part X/Y/Z/W rotation.
/// </summary>
public class MapProp
{
    public int GetIntID;
    public int Id; //ID
    public int MapId; //ID
    public int NpcId; //ID
    public int Num;
    public float PositionX;
    public float PositionY;
    public float PositionZ;
    public float RotationX;
    public float RotationY;
    public float RotationZ;
    public float RotationW;
}
