/*
 * Account record that pairs login fields with its list of save slots and the ID of the slot in
 * use.
 */
using System.Collections.Generic;

/// <summary>
/// 账号实体
/// </summary>
public class AcctonModel
{
    public string Account;//账号
    public string Passwode;//密码
    public int AcctonDataId;//当前存档ID
    public List<Data> AcctonData = new List<Data>();//存档

    public AcctonModel(string Account, string Passwode)
    {
        this.Account = Account;
        this.Passwode = Passwode;
    }
}
