/// <summary>
/// Row of an Id with MinLv/MaxLv and MinLe/MaxLe integer bounds.
/// </summary>
public class Letter
{
    public int Id;
    public int MinLv;
    public int MaxLv;
    public int MinLe;
    public int MaxLe;
}
