// Stand-in for the web hosts the game downloads from: its news table (LoadNewsData) and the news bundles beside it, the
// server lists (MultiplatformSDK.ServerRequests: tosters.txt, then api/gateways/...) and the payment verifier
// (api/verifypayment), which refuses every transaction. GameData/News and GameData/Servers/gateways.json served over
// HTTP on a free loopback port, which is the one toster too. The start program starts it (start/GameBoot.cs).
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;

namespace PhoenixServer
{
    public static class WebHost
    {
        /// <summary>Serves the game data folder's news and server lists; returns the host's address (http://127.0.0.1:port/).</summary>
        public static string Serve(string gameData)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = http.GetContext();
                    string path = context.Request.Url.AbsolutePath, self = "http://127.0.0.1:" + port + "/";
                    string file = Path.Combine(gameData, "News", Path.GetFileName(path));
                    byte[] bytes = File.Exists(file) ? File.ReadAllBytes(file) : null;
                    if (path == "/tosters.txt")
                        bytes = System.Text.Encoding.UTF8.GetBytes(self);
                    else if (path == "/api/verifypayment")
                        bytes = System.Text.Encoding.UTF8.GetBytes("1");   // never verified: no purchase is paid here
                    else if (path.StartsWith("/api/gateways/"))
                    {
                        Dictionary<string, string> lists = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Path.Combine(gameData, "Servers", "gateways.json")));
                        lists["tosters"] = self;
                        bytes = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(lists));
                    }
                    context.Response.StatusCode = bytes != null ? 200 : 404;
                    bytes = bytes ?? new byte[0];
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return "http://127.0.0.1:" + port + "/";
        }
    }
}
