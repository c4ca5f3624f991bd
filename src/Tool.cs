using System;

/// <summary>
/// Tool record shaped like Weapon but with no damage, range or consumed item.
/// </summary>
public class Tool
{
    public int Id;
    public int Type; //显示类型
    public int NameTX; //标题文字
    public int IconId;//图标
    public string ZModel;//右手模型
    public string FModel;//左手模型
    public int TipsTX;//描述文字
    public int ShowTX;
    public int MaxDp;//耐久上限
    public int State;
}
