/// <summary>
/// Step Step of script Id, open between MinLv and MaxLv once script PassId reaches PassStep.
/// </summary>
public class Plot
{
    public int Id;//任务ID
    public int Step;
    public int MinLv; //任务接取下限
    public int MaxLv; //任务接取上限
    public int PassId;//任务前置

    public int PassStep;//前置剧本结束步骤ID
    public int OpenType; //开始类型
    public string Area; //触发范围
    public int NpcId; //npc
    public int NpcNum;//npcNum
    public string PlotName;//剧本名称
}
