using System;
/// <summary>
/// Possible answer to request AskId. It is graded correct, neutral or wrong, costs Ep, and grants
/// friendship Exp and PropN of Prop.
/// </summary>
public class FriendReply
{
    /// <summary>
    /// 回答对应Friend_ASK表
    /// </summary>
    public int Id;
    /// <summary>
    /// 回答对应Asked表
    /// </summary>
    public int AskId;
    /// <summary>
    /// 回答类型，正确/中立/错误
    /// </summary>
    public int Type;
    /// <summary>
    /// 回答文字
    /// </summary>
    public int ReplyTX;
    /// <summary>
    /// 花费体力
    /// </summary>
    public int Ep;
    /// <summary>
    /// 获得友好度经验
    /// </summary>
    public int Exp;
    /// <summary>
    /// 道具奖励，与Prop表对应
    /// </summary>
    public int Prop;
    /// <summary>
    /// 道具奖励数量
    /// </summary>
    public int PropN;
    /// <summary>
    /// 回答之后的文字
    /// </summary>
    public int AnswerTX;
}
