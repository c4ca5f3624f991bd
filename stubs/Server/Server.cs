// The game server's stand-in (not the real server): it listens on this machine at the port of
// src/Resources/Settings/Network.json (or the one given) and prints each command line it receives.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

public static class Server
{
    public static void Main(string[] args)
    {
        string setting = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../../src/Resources/Settings/Network.json"));
        int port = args.Length > 0 ? int.Parse(args[0]) : JsonDocument.Parse(setting).RootElement.GetProperty("Port").GetInt32();
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() =>
            {
                using StreamReader reader = new StreamReader(client.GetStream());
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    Console.WriteLine("command " + line);
                }
            });
        }
    }
}
