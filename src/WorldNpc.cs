using System;

/// <summary>
/// World NPC stats. Response says whether it reacts. Its attack range runs from MinAttRange to
/// MaxAttRange, with the max declared first.
/// </summary>
public class WorldNpc
{
    public int Id;//ID
    public int Type; //类型
    public int Category; //种族
    public bool Response;//反应
    public int StructureId;//结构编号
    public int NameTX; //标题文字
    //田野相关
    public int HP; //血量
    public int Attack; //攻击
    public int Defense;//防御
    public float AttackSpeed;   //攻击速度
    public float WalkSpeed;   //走速度
    public float RunSpeed;   //跑速度

    public float MaxAttRange;

    public float MinAttRange;


    public int Exp;//掉落得经验
    public int DropNpc;
    public int DropId;
    public string AudioRes;
}
