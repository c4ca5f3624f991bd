/// <summary>
/// Guest NpcId orders within MinLv to MaxLv and yields MinFood to MaxFood food.
/// </summary>
public class InnOrder
{
    public int Id;
    public int NpcId;
    public int MinLv;//到达下限
    public int MaxLv;//达到上限
    public int MinFood;//获得食物数量下限
    public int MaxFood;//获得食物数量上限
}
