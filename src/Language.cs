/// <summary>
/// Text row: StrShow is the string displayed for text id Id.
/// </summary>
public class Language
{
    /// <summary>
    /// 文字ID
    /// </summary>
    public int Id;
    /// <summary>
    /// 文字内容
    /// </summary>
    public string StrShow;
}
