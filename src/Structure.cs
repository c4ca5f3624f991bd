using System;

/// <summary>
/// Part ids for one assembled body: subject, left and right weapon, ornament and material.
/// </summary>
public class Structure
{
    public int Id;
    public int Type; //类型
    public int SubjectId; //主体
    public int LWeaponId; //左武器
    public int RWeaponId; //右武器
    public int OrnamentId; //装饰
    public int MaterialId; //材质

}
