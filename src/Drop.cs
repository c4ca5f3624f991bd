/// <summary>
/// Weighted drop entry. Ratio is a relative weight, and ProductId points to the reward.
/// </summary>
public class Drop
{
    public int Id; //ID
    public int Ratio; //概率比例权重
    public int ProductId; //奖励信息


}
