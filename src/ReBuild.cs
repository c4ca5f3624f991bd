/*
 * Rebuild recipe row: map, two NPC ids, four InXP/InXPN integer pairs, Mw, type and resulting
 * Thing.
 */
using System;

public class ReBuild
{
    public int Id;//重建ID
    public int MapId; //地图ID
    public int NpcIdA;
    public int NpcIdB;
    public int InNum; //所需资源数量
    public int InAP;
    public int InAPN;
    public int InBP;
    public int InBPN;
    public int InCP;
    public int InCPN;
    public int InDP;
    public int InDPN;
    public int Mw;  //国
    public int Type;//类型
    public int Thing;//要创造的东西
}
