/// <summary>
/// 物体类型
/// </summary>
public enum ObjType
{
    Building = 5,//建筑
}
