// The start program: the engine's part and no more. It builds the game's bundles from GameData/, loads the
// launcher scene, runs the engine's frame loop, and hands each line typed on standard input to the game
// (GameFrameworkBehavior.ExecuteCommand, as the game's buttons do); the game's log goes to the console.
// Usage: Start [<GameData folder>]   (default: the repository's GameData)
// The game connects to the server named in the settings (Phoenix.ServerHost / Phoenix.ServerPort) or else in
// the game data (127.0.0.1:7777): start the server stand-in first (see README, "Start").
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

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

            GameBoot.Boot(args.Length > 0 ? args[0] : GameBoot.FindGameData());
            DateTime quitAt = DateTime.MaxValue;
            while (!Application.quitRequested && DateTime.UtcNow < quitAt)
            {
                GameBoot.RunFrame();
                string line;
                while (GameBoot.GameReady && lines.TryDequeue(out line))
                {
                    if (line.Trim().Length > 0)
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
    }
}
