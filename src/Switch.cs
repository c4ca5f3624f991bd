/// <summary>
/// 玩家状态
/// </summary>
public enum Switch
{
    NormalIdle,//待机
    NormalLockout,//锁定
    Crouch,//蹲下
    Fight_Attack,//攻击
    Work_Pick,//采集
}
