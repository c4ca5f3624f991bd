/// <summary>
/// 工作类型, one per column of the ability table
/// </summary>
public enum work
{
    Talk,//交谈
    FightA,
    FightB,
    FightC,
    FightD,
    Hunt,//狩猎
    Chop,//砍伐
    Dig,//挖掘
    Pick,//采摘
    Watchk,//观察
    Pray,//祈祷
    week,//休息
}
