/// <summary>
/// Inn ordering spot. InWay and OutWay hold the entry and exit point ids.
/// </summary>
public class Inn
{
    public int Id;
    public int RebMapId; //点餐处位置内部编号
    public int InWay; //入口点
    public int OutWay; //出口点
}
