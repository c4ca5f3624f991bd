using System;

/// <summary>
/// Item record. MaxQTY caps one stack, Vacancy is the slots a resource takes, and eating restores
/// Hp, Ep and Exp.
/// </summary>
public class Prop
{
    public int Id;
    public int Type;    //类型
    public int NameTX;  //标题文字
    public int IconId;  //图标
    public int TipsTX;  //描述文字
    public int ShowTX;
    public int MaxQTY;  //堆叠数量
    public int Hp;      //吃道具恢复HP
    public int Ep;      //吃道具恢复EP
    public int Exp;     //吃道具恢复EXP
    public int BuffId;  //吃道具获得BUFF
    public int Gold;    //卖出价格（GOLD）
    public int Money;    //花费（Money）
    public int DropId;  //掉落ID        
    public int Vacancy; //资源类所占格子
}
