using System;

/// <summary>
/// Weapon with right and left hand models. Use consumes PropNum of PropId, and durability caps at
/// MaxDp.
/// </summary>
public class Weapon
{
    public int Id;
    public int Type; //类型
    public int NameTX; //标题文字
    public int IconId;//图标
    public string ZModel;//右手武器
    public string FModel;//左手武器
    public int TipsTX;//描述文字
    public int ShowTX;
    public int MaxDp;//耐久上限
    public int PropId;//消耗道具ID
    public int PropNum;//消耗道具数量
    public int Hurt;//伤害
    /// <summary>
    /// 武器攻击范围最小距离
    /// </summary>
    public float MinRange;
    /// <summary>
    /// 武器攻击范围最大距离
    /// </summary>
    public float MaxRange;
    public int State;
}
