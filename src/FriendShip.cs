/// <summary>
/// Friendship level Lv for FriendId. MaxExp is the experience that fills it, and Mv is how much a
/// request can change it.
/// </summary>
public class FriendShip
{
    public int Id;//ID
    public int FriendId;//主人ID
    public int Lv;//等级
    public int MaxExp; //最大等级
    public int OAsk;//Friend_ASK对应主人姓名
    public int PAsk;//对应好感度状态
    public int LvName;//等级名称
    public int Mv; //可请求好感度变化量变化量
}
