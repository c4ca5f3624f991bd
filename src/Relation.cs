using System;


/// <summary>
/// CMin and CMax bound the level this relation applies to. Nation marks it as varying with the
/// current map.
/// </summary>
public class Relation
{
    public string Name;
    public int Id;
    public bool Nation; //国家化，是否根据当前地图变化П
    public int Type;  //类型
    public int CMin;    //限制等级
    public int CMax;    //限制等级
}
