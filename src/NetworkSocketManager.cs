using System;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 网络连接: sends the game's commands over TCP to the game server named by the setting
/// Resources/Settings/Network.json, one JSON line per command.
/// </summary>
public class NetworkSocketManager : MonoBehaviour
{
    public string Host;//服务器地址
    public int Port;//服务器端口
    private TcpClient client;

    private void Awake()
    {
        JsonConvert.PopulateObject(Resources.Load<TextAsset>("Settings/Network").text, this);
    }

    /// <summary>
    /// 发送命令; a failure is logged and the game goes on.
    /// </summary>
    public void Send(int id, string account)
    {
        try
        {
            if (client == null || !client.Connected)
            {
                client = new TcpClient(Host, Port);
            }
            byte[] line = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { id, account }) + "\n");
            client.GetStream().Write(line, 0, line.Length);
        }
        catch (Exception e)
        {
            client = null;
            Debug.Log("发送失败: " + e.Message);
        }
    }
}
