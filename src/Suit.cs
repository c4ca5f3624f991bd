using System;

/// <summary>
/// Outfit record. Model is a resource name, while NameTX and TipsTX are text ids.
/// </summary>
public class Suit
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
