/// <summary>
/// World map entry. MapName is text, while NameTX and RexTX are text ids.
/// </summary>
public class WMap
{
    public int Id; //ID
    public string MapName;
    public int NameTX; //标题文字
    public int RexTX;//描述文字
}
