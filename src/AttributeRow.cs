/// <summary>
/// 属性表 (DataManager.attribute)
/// </summary>
public class AttributeRow
{
    public int Id;
    public int DropId;//死亡掉落ID
}
