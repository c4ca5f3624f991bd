/// <summary>
/// Row of three integers, Id, Npcid and State, with no logic.
/// </summary>
public class Completed
{
    public int Id;
    public int Npcid;
    public int State;
}
