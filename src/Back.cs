using System;

/// <summary>
/// Back-slot attachment record with the same fields as Suit.
/// </summary>
public class Back
{
    public int Id;
    public int Type; //类型
    public int NameTX; //标题文字
    public int IconId;//图标
    public string Model;//模型
    public int TipsTX;//描述文字
    public int ShowTX;
    public int State;
}
