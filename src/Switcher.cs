/// <summary>
/// 场景物体状态
/// </summary>
public enum Switcher
{
    /// <summary>
    /// Values follow declaration order from 0; reordering changes each state's number.
    /// </summary>
    NormalIdle,//待机
    BusyState,//忙碌
    Dormant_Coma,//休眠
    Dormant_Wake,//苏醒
    Fight_Stand,//战斗
    Work_Stand,//工作
}
