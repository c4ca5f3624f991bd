/// <summary>
/// Fishing pool Id: the fish NPC living in it and the drop it gives.
/// </summary>
public class Fish
{
    public int Id;//钓鱼池id
    public int NpcId;//池子里的鱼npc id
    public int DropId;//掉落id
}
