using System;

/// <summary>
/// Vehicle record. Speen holds its speed as a float.
/// </summary>
public class Car
{
    public int Id;
    public int Type; //类型
    public int NameTX; //标题文字
    public int IconId;//图标
    public string Model;//模型
    public float Speen;//速度
    public int TipsTX;//描述文字
    public int ShowTX;
    public int State;

}
