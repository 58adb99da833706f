// Stand-in for the game's server (not rebuilt): a plain TCP server on 127.0.0.1 that speaks the client's framing
// (u16 LE payload length, u16 LE message type, PhoenixSerializer payload) with the 004 protocol classes and answers
// from the accounts it keeps in memory.
// Usage: PhoenixServer [--port N] [--map <new player's PlayerData file>] [--data <game data folder holding ObjectsData>]
//        [--min-build N: older clients are answered WrongClient]
//        [--chat-prosody <prosody config>: each chat password given out is registered with that XMPP server, on the
//         domain chat.local, by `prosodyctl --config <it> register <account id> chat.local <password>`]
// Console lines on stdin: accounts, maintenance <minutes>|off, premaintenance [off], kick <account id>, endseason,
// replay <battle id> <file>.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PhoenixServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameServer server = Host(args);
            for (string line; (line = Console.ReadLine()) != null; )
                Console.WriteLine(server.ExecuteConsoleLine(line));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>The server of the options (see Usage) listening on 127.0.0.1, each connection served on a thread of its own.</summary>
        public static GameServer Host(string[] args)
        {
            int port = 7777;
            string map = null;
            string data = null;
            uint minBuild = 0;
            string prosody = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--map") map = args[i + 1];
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--min-build") minBuild = uint.Parse(args[i + 1]);
                else if (args[i] == "--chat-prosody") prosody = args[i + 1];
            }
            GameServer server = new GameServer(map) { MinBuild = minBuild };
            if (data != null) server.LoadGameData(data);
            if (prosody != null)
                server.ChatPasswordIssued += (account, password) =>
                {
                    using (Process process = Process.Start("prosodyctl", new[] { "--config", prosody, "register", account.Id.ToString(), "chat.local", password }))
                        process.WaitForExit();
                };
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("PhoenixServer listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => server.Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return server;
        }
    }
}
