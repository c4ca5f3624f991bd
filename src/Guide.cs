using System;

/// <summary>
/// Tutorial step. ObjId is a special key and Par its argument.
/// </summary>
public class Guide
{
    public int Id;//任务ID
    public int Type;
    public int TiTX;
    public int TaTX; //标题文字
    public int TipsTX; //任务文字
    public int ObjId; //特殊键值
    public int Par;//特殊键值参数
}
