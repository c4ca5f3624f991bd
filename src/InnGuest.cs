/// <summary>
/// Row linking an inn guest Id to one NpcId.
/// </summary>
public class InnGuest
{
    public int Id;
    public int NpcId; //对应的NPC
}
