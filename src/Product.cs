using System;

/// <summary>
/// Reward line: Amount of item PropId, with its own Ratio chance.
/// </summary>
public class Product
{
    public int Id; //ID
    public int Type; //类型
    public int PropId; //道具编号
    public int Amount; //奖励信息
    public int Ratio; //概率
}
