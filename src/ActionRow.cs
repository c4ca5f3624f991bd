/// <summary>
/// 战斗点位组 (DataManager.action): the four spots' angles.
/// </summary>
public class ActionRow
{
    public int Id;
    public float SpotA;
    public float SpotB;
    public float SpotC;
    public float SpotD;
}
