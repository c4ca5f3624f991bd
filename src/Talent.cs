/*
 * Talent definition row: type, icon, name text id and level.
 */
using System;

public class Talent
{
    public int Id;
    public int Type;    //类型
    public int Icon;
    public int NameTX;
    public int Lv;
}
