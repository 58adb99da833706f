using System;
using System.IO;
using System.Net;
using DalviVan.GameFramework.Unity;
using Phoenix;
using PhoenixServer;
using PhoenixStart;
using UnityEngine;

namespace Phoenix.Tests
{
    /// <summary>
    /// One booted game per test process, as the start program boots it (start/GameBoot.cs): the bundles built from
    /// GameData/ into a fresh temporary data folder, the server stand-in in this process on a free loopback port
    /// (its new players get GameData/PlayersMaps/newplayer.player.json), the launcher scene, then frames until the
    /// player's base is on screen (edit mode, its map loaded); then the server reads GameData/ as the start program's
    /// does (--data). Commands run as the game's buttons send them.
    /// </summary>
    public static class GameFixture
    {
        private static readonly object s_lock = new object();
        private static bool s_booted;
        private static string s_bootFailure = "The boot failed";

        public static GameServer Server { get; private set; }
        public static int Port { get; private set; }

        public static PhoenixGame Game { get { return GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance; } }

        /// <summary>Boots once; later calls return at once. Throws when the base screen is not reached.</summary>
        public static void Boot()
        {
            lock (s_lock)
            {
                if (s_booted && s_bootFailure != null)
                    throw new TimeoutException(s_bootFailure);
                if (s_booted)
                    return;
                s_booted = true;

                string root = Path.Combine(Path.GetTempPath(), "phoenix-tests-" + Guid.NewGuid().ToString("N"));
                Application.SetDataPath(Path.Combine(root, "Data"));
                Application.SetPersistentDataPath(Path.Combine(root, "Persistent"));
                GameBoot.BuildAssets(GameBoot.FindGameData(), LauncherBehaviour.GetAssetBundlesPath());

                Server = new GameServer(Path.Combine(LauncherBehaviour.GetAssetBundlesPath(), GameBoot.NEW_PLAYER_MAP));
                GameBoot.FrameLock = Server.RequestLock;
                // As the server's --chat-prosody does: the chat server learns each password the game server gives out.
                if (File.Exists(ServerChatTests.ProsodyConfig))
                    Server.ChatPasswordIssued += (account, password) => ServerChatTests.Prosody("register", account.Id.ToString(), "chat.local", password);
                Port = ((IPEndPoint)ServerConnection.Serve(Server).LocalEndpoint).Port;

                PlayerPrefs.SetString(SettingsKey.PHOENIX_SERVER_HOST, IPAddress.Loopback.ToString());
                PlayerPrefs.SetInt(SettingsKey.PHOENIX_SERVER_PORT, Port);
                GameBoot.ServeNews(GameBoot.FindGameData());
                GameBoot.StartEngine();
                s_bootFailure = RunUntil(() => GameBoot.GameReady && Game.GlobalGameState == PhoenixGame.GameState.EditMode && !BaseLoading, 30)
                    ? null : "The game did not reach its base screen";
                if (s_bootFailure != null)
                    throw new TimeoutException(s_bootFailure);
                Server.LoadGameData(GameBoot.FindGameData());
                // Two seconds after it opens the edit screen shows the news of GameData/News; closed as the user would.
                if (RunUntil(() => UIBehaviour.Instance.IsPopUpOpened("newsScreen"), 5))
                    Run("g_popPopUp");
            }
        }

        private static bool BaseLoading
        {
            get { return ((PhoenixGameFramworkBehavior)GameFrameworkBehavior<PhoenixGame>.Instance).IsMapLoading; }
        }

        /// <summary>
        /// The base alone on screen, as other tests or a reconnect may leave it otherwise: no building selected nor
        /// placed, the shop closed, the pop-ups popped, and what no command takes away gone (menus of buildings that
        /// left the map while selected, windows whose Initialize threw).
        /// </summary>
        public static void BaseAlone()
        {
            Run("g_clearSelection");
            if (UIEditModeBehaviour.Instance != null && UIEditModeBehaviour.Instance.IsInMoveMode)
                UIEditModeBehaviour.Instance.CancelAndCloseMoveMode();   // a placement or move left open
            Run("g_showShopUI false");
            Run("g_popAllPopUps");
            foreach (GameObject screen in UiPrefabs.OpenScreens())
                if (screen.GetComponent<UIEditModeBehaviour>() == null)
                    UnityEngine.Object.Destroy(screen);
            RunUntil(() => false, 0.1);
        }

        /// <summary>The balance as the server sends it (515): the gems given, the rest as it is.</summary>
        public static void SetGems(int gems)
        {
            ResourceManager bank = Game.Player.ResourceManager;
            Run(string.Format("g_setResourcesFromServer {0} {1} {2} {3} {4}", bank.GetResource(CurrencyType.Soft1), bank.GetResource(CurrencyType.Soft2),
                bank.GetResource(CurrencyType.Soft3), bank.GetResource(CurrencyType.Soft4), gems));
        }

        /// <summary>Runs frames until the condition holds (true) or the seconds are up (false).</summary>
        public static bool RunUntil(Func<bool> condition, double seconds)
        {
            return GameBoot.RunUntil(condition, seconds);
        }

        /// <summary>Queues a command line as a button does and runs frames (half a second) so the game runs it.</summary>
        public static void Run(string commandLine)
        {
            GameBoot.Execute(commandLine);
            DateTime end = DateTime.UtcNow.AddSeconds(0.5);
            GameBoot.RunUntil(() => DateTime.UtcNow > end, 1);
        }
    }
}
