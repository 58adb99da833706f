// The start program: the engine's part and no more. It builds the game's bundles from GameData/, loads the
// launcher scene, runs the engine's frame loop, and hands each line typed on standard input to the game
// (GameFrameworkBehavior.ExecuteCommand, as the game's buttons do); the game's log goes to the console.
// Usage: Start [<GameData folder>] [<server stand-in options>: --chat-prosody <config>, --min-build N]
//        (default: the repository's GameData)
// The game connects to the server named in the settings (Phoenix.ServerHost / Phoenix.ServerPort) or else in
// the game data (127.0.0.1:7777). Where that is a loopback address no server answers at, the program hosts the
// server stand-in there itself (its new players get the new player's map, it reads the game data) with the options
// given; "server <line>" goes to that server's console (accounts, maintenance, kick, endseason, replay).
// The chat panels (one a room: 0 guild, 1 world, 2 recruit) have no picture either: "say <room> <text>" types the
// text into that room's panel and presses its send button, and the rows the panels show are printed as they come.
// Nor do the screens: "screens" prints the open screens (top last) and the texts on the top one, "press <name> [row]
// [args]" presses a button of the screens a user reaches (the top pop-up, else all) unless it is hidden or disabled
// (or calls the public method of that name, as the prefab's button would), "type <field> <text>" types into an input
// field of those screens (see UiPrefabs), "key <KeyCode>" presses a key of the device (Escape: Android's back key).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using PhoenixServer;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PhoenixStart
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
            bool inputClosed = false;
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    lines.Enqueue(line);
                inputClosed = true;
            }) { IsBackground = true }.Start();

            string gameData = args.Length > 0 && !args[0].StartsWith("--") ? args[0] : GameBoot.FindGameData();
            GameServer server = null;
            // Before the launcher connects (the game scene loaded, its game data read).
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.buildIndex == 1 && server == null)
                    server = HostServer(gameData, args.SkipWhile(a => !a.StartsWith("--")).ToArray());
            };
            GameBoot.Boot(gameData);
            DateTime quitAt = DateTime.MaxValue;
            while (!Application.quitRequested && DateTime.UtcNow < quitAt)
            {
                GameBoot.RunFrame();
                string line;
                PhoenixGame game = GameBoot.GameReady ? GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance : null;
                foreach (string shown in UiPrefabs.NewChatLines())
                    Console.WriteLine(shown);
                while (game != null && lines.TryDequeue(out line))
                {
                    string[] say = line.Trim().Split(new[] { ' ' }, 3);
                    string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    int row = 0;
                    if (say[0] == "say" && say.Length > 1)
                        Console.WriteLine(UiPrefabs.Say((ChatRoom)int.Parse(say[1]), say.Length > 2 ? say[2] : ""));
                    else if (say[0] == "screens")
                        Console.WriteLine(UiPrefabs.Describe());
                    else if (say[0] == "press" && words.Length > 1)
                        Console.WriteLine(UiPrefabs.Press(words[1], words.Length > 2 && int.TryParse(words[2], out row) ? row : 0, words.Skip(3).ToArray()));
                    else if (say[0] == "key" && words.Length == 2)
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    else if (say[0] == "type" && say.Length == 3)
                        Console.WriteLine(UiPrefabs.TypeText(say[1], say[2]));
                    else if (say[0] == "server" && server != null)
                        Console.WriteLine(server.ExecuteConsoleLine(line.Trim().Substring("server".Length)));
                    else if (line.Trim().Length > 0)
                        GameBoot.Execute(line.Trim());
                }
                // End of input (Ctrl+D, or the end of a piped file): run on five seconds, then end.
                if (inputClosed && lines.IsEmpty && quitAt == DateTime.MaxValue)
                    quitAt = DateTime.UtcNow.AddSeconds(5);
                Thread.Sleep(15);
            }
            Application.Quit();
            return 0;
        }

        /// <summary>The server stand-in on the game's server address, when that is a loopback address no server answers at.</summary>
        private static GameServer HostServer(string gameData, string[] options)
        {
            string host = GameBase.GameSettings.GetString(SettingsKey.PHOENIX_SERVER_HOST, PhoenixGame.CurrentGameData.ServerUrl);
            int port = GameBase.GameSettings.GetInt(SettingsKey.PHOENIX_SERVER_PORT, PhoenixGame.CurrentGameData.ServerPort);
            IPAddress address;
            if (!IPAddress.TryParse(host, out address) || !IPAddress.IsLoopback(address))
                return null;
            try
            {
                using (new TcpClient(host, port))
                    return null;
            }
            catch (SocketException) { }
            GameServer server = PhoenixServer.Program.Host(new[] { "--port", port.ToString(), "--map", Path.Combine(gameData, GameBoot.NEW_PLAYER_MAP), "--data", gameData }
                .Concat(options).ToArray());
            GameBoot.FrameLock = server.RequestLock;
            return server;
        }
    }
}
