/// <summary>
/// 服务器
/// </summary>
public class Server
{
    public int ServerId;
    public string ServerName;
}
