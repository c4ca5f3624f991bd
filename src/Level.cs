/// <summary>
/// One row per level. Exp is a running total, not the step from the previous level.
/// </summary>
public class Level
{
    public int Lv;//等级
    public int Exp;  //总经验量
    public int Att;    //攻击   
    public int Hp;    //血量
    public int Ep;  //体力
}
