/// <summary>
/// Dish that uses PropNum of PropId, cooks for Time and earns Gold.
/// </summary>
public class InnMenu
{
    public int Id;
    public int PropId;//对应ID
    public int PropNum;//对应Num
    public int Gold;
    public int Time;//加工时间
}
