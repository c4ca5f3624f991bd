/// <summary>
/// Tech-tree node drawn at UiX, UiY. Unlocking needs PreAId and PreBId plus PropQTY of PropId.
/// </summary>
public class Tree
{
    public int Group; //分类
    public int Id;
    public int NameTX; //标题文字
    public int IconId;//图标
    public int TipsTX;//描述文字
    public int ShowTX;
    public int UiX;
    public int UiY;
    public int PreAId;//前置条件1
    public int PreBId;//前置条件2
    public int State;//是否显示图纸
    public int PropId; //消耗道具ID
    public int PropQTY; //消耗道具数量
}
