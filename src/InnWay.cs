/// <summary>
/// One inn move point: an Id and three float coordinates.
/// </summary>
public class InnWay
{
    public int Id;
    public float WayX; //食客移动点
    public float WayY;
    public float WayZ;
}
