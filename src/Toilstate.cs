/// <summary>
/// 采集状态
/// </summary>
public enum Toilstate
{
    ToilTrue,//可采集
    ToilFalse,//不可采集
}
