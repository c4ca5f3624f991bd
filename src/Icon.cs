/// <summary>
/// 图标: the sprite Name in the sprite sheet Picture.
/// </summary>
public class Icon
{
    public int Id;
    public string Name;
    public string Picture;
}
