using System;

/// <summary>
/// Track entry looked up by Id. Name is stored as text, not as an id.
/// </summary>
public class Music
{
    public int Id;
    public int Type; //类型
	public string Name; //音乐名称
}
