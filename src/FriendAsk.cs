using System;

/// <summary>
/// A request an NPC makes. AskTX is the text id of the line spoken.
/// </summary>
public class FriendAsk
{
    /// <summary>
    /// ID号 按顺序1-10，NPC对应ID 对应后面10个好感度ID
    /// </summary>
    public int Id;
    public int Type; //请求的类型1讨厌、2尊敬麻烦、3倾心依赖
    /// <summary>
    /// 说的那句话
    /// </summary>
    public int AskTX;//请求语句文字
}
