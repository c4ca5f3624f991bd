/// <summary>
/// 物体表 (DataManager.Object): kept row for row with the worldnpc table.
/// </summary>
public class ObjectRow
{
    public int Id;
    public float AreaX;//占地X
    public float AreaY;//占地Y
    public int AttributeId;//属性ID
    public int ButtonId;//按钮组ID
    public int Grid;//储物格子数
    public int Grod;//工坊配方组
}
