/// <summary>
/// 建筑物品表 (DataManager.item)
/// </summary>
public class Item
{
    public int Id;
    public int ObjectId;//物体ID
    public int Type;
}
