/// <summary>
/// Strings for each interaction kind keyed by Id: talk, pray, gather, dig, chop, hunt and four
/// fight entries.
/// </summary>
public class Ability
{
    public int Id;
    public string Talk; //对话动作
    public string Pray;//祈祷
    public string Watchk; //参拜
    public string Pick; //采集
    public string Dig; //挖掘
    public string Chop; //砍伐
    public string Hunt;	//围捕
    public string FightA;//挑战
    public string FightB;//攻击
    public string FightC;//防御
    public string FightD;//战斗值
}
