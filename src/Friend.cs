/// <summary>
/// NPC that can be befriended. MaxLv caps its friendship level.
/// </summary>
public class Friend
{
    public int Id;//ID
    public int NpcId;//Npcid
    public int NpcIcon;
    public int NpcName;
    public int MaxLv;//最高位置
}
