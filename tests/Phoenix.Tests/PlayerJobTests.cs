using System;
using System.Collections.Generic;
using System.IO;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using DalviVan.MultiplatformSDK;
using Phoenix.NetProtocol;
using PhoenixServer;
using PhoenixStart;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The player's own jobs on the booted game (GameFixture): level, sound and resolution settings, account merge,
    /// connection upkeep, tutorial, debug console (the name, the language, a kick and maintenance are
    /// PlayerConnectionPopUpTests'). Each leaves the game in edit mode as account 1.
    /// </summary>
    public class PlayerJobTests
    {
        // Player level from power: the HUD's power panel and level panel (as in the edit-mode HUD prefab).
        [Fact]
        public void ABuildingsPowerLevelsThePlayerUp()
        {
            GameFixture.Boot();
            PhoenixGame game = GameFixture.Game;
            GameObject hud = new GameObject("PlayerLevelHud");
            hud.SetActive(false);
            hud.AddComponent<PowerIndicatorBehaviour>();
            PlayerProgressBehaviour progress = hud.AddComponent<PlayerProgressBehaviour>();
            Text level = new GameObject("Level").AddComponent<Text>();
            EngineLoop.SetSerializedField(progress, "m_level", level);
            List<string> popUps = new List<string>();
            PhoenixGame.PopUpPushedDelegate pushed = name => popUps.Add(name);
            game.PopUpPushed += pushed;
            try
            {
                hud.SetActive(true);
                GameFixture.RunUntil(() => level.text != "", 2);
                // PlayerProgress data: XP 0 level 1, XP 50 level 2, XP 200 level 3; XP = power (multiplier 1).
                int power = game.Player.TotalPower;
                Assert.InRange(power, 0, 139);
                Assert.Equal(power < 50 ? "1" : "2", level.text);

                Assert.True(Exec("g_buildBuilding 6000 30 4"));
                GameFixture.RunUntil(() => popUps.Contains("levelUp"), 3);
                Assert.Equal(power + 60, game.Player.TotalPower);
                Assert.Equal(power + 60 < 200 ? "2" : "3", level.text);
                Assert.Equal(power < 50 || power + 60 >= 200, popUps.Contains("levelUp"));
            }
            finally
            {
                game.PopUpPushed -= pushed;
                UnityEngine.Object.Destroy(hud);
            }
        }

        [Fact]
        public void SoundMusicAndResolutionStayInPlayerPrefs()
        {
            GameFixture.Boot();
            // The settings pop-up's panels.
            GameObject panel = new GameObject("Settings");
            panel.SetActive(false);
            AudioSettingsBehaviour audio = panel.AddComponent<AudioSettingsBehaviour>();
            EngineLoop.SetSerializedField(audio, "m_mainAudioMixer", new AudioMixer());
            AnimationCurve linear = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
            EngineLoop.SetSerializedField(audio, "m_musicVolumeCurve", linear);
            EngineLoop.SetSerializedField(audio, "m_soundVolumeCurve", linear);
            ResolutionSettingsBehaviour resolution = panel.AddComponent<ResolutionSettingsBehaviour>();
            panel.SetActive(true);
            GameFixture.RunUntil(() => false, 0.1);
            try
            {
                audio.SoundsVolume = 0.25f;
                audio.MusicEnabled = false;
                Assert.Equal(0.25f, PlayerPrefs.GetFloat(SettingsKey.SOUNDS_VOLUME, -1));
                Assert.False(GameBase.GameSettings.GetBool(SettingsKey.MUSIC_ENABLED, true));
                // Turning music on again with its volume at 0 gives back the default volume.
                audio.MusicVolume = 0f;
                audio.MusicEnabled = true;
                Assert.Equal(0.9f, PlayerPrefs.GetFloat(SettingsKey.MUSIC_VOLUME, -1));

                // The windowed size steps to the next screen resolution and is kept once applied.
                List<string> sizes = new List<string>();
                foreach (Resolution r in Screen.resolutions)
                    sizes.Add(r.width + "x" + r.height + " " + r.refreshRate + "Hz");
                Resolution current = Screen.currentResolution;
                int index = sizes.IndexOf(PlayerPrefs.GetString(SettingsKey.RESOLUTION_WINDOWED, current.width + "x" + current.height + " " + current.refreshRate + "Hz"));
                resolution.SetNextWindowed();
                resolution.ApplyResolutions();
                Assert.Equal(sizes[(index + 1) % sizes.Count], PlayerPrefs.GetString(SettingsKey.RESOLUTION_WINDOWED, ""));
            }
            finally
            {
                UnityEngine.Object.Destroy(panel);
            }
        }

        // The sign-in stand-in answers "not signed in": the code's path is the anonymous account, linked to
        // another device through a merge code.
        [Fact]
        public void MergeMakesTheClientForgetItsIdAndLogInAsTheOtherAccount()
        {
            GameFixture.Boot();
            bool signedIn = true;
            PlatformConnector.ConnectToPlatform(new PlatformConnector.PlatformConnectorConfig { GameServices = true }, (ok, id, error) => signedIn = ok);
            Assert.False(signedIn);
            Assert.False(PlatformConnector.Connected);

            PhoenixGame game = GameFixture.Game;
            uint myAccount = NetworkManager.Singleton.AccountId;
            string myAnonymousId = GameBase.GameSettings.GetString(SettingsKey.ANONYMOUS_ID, "");
            List<string> results = new List<string>();
            PhoenixGame.MergeAccountsCodeDelegate codeObtained = (ok, code) => results.Add("code " + ok + " " + code);
            PhoenixGame.MergeDetailsObtainedDelegate details = (ok, name, castle) => results.Add("details " + ok + " " + name + " " + castle);
            PhoenixGame.MergedAccountsResult merged = ok => results.Add("merged " + ok);
            game.MergeAccountsCodeObtained += codeObtained;
            game.MergeDetailsObtained += details;
            game.AccountsMergedResult += merged;
            try
            {
                Assert.True(Exec("g_getMergeAccountsCode"));
                Assert.True(GameFixture.RunUntil(() => results.Count == 1, 5));
                Assert.StartsWith("code True ", results[0]);

                // Error paths: no code, a code the server does not know.
                Assert.False(Exec("g_sendMergeCode"));
                Assert.False(Exec("g_mergeAccounts"));
                Exec("g_sendMergeCode NOSUCH");
                Exec("g_mergeAccounts NOSUCH");
                Assert.True(GameFixture.RunUntil(() => results.Count == 3, 5));
                Assert.Equal(new[] { "details False  0", "merged False" }, results.GetRange(1, 2));
                Assert.Equal(myAccount, NetworkManager.Singleton.AccountId);

                // The other device shows its code; this one checks it (270 -> 271) and merges (268 -> 269).
                ulong otherAnonymousId;
                string otherCode = OtherDeviceCode(0, out otherAnonymousId);
                Exec("g_sendMergeCode " + otherCode);
                Assert.True(GameFixture.RunUntil(() => results.Count == 4, 5));
                Assert.StartsWith("details True", results[3]);
                Player before = game.Player;
                Exec("g_mergeAccounts " + otherCode);
                Assert.True(GameFixture.RunUntil(() => results.Count == 5, 5));
                Assert.Equal("merged True", results[4]);
                Assert.True(NewBase(before, 20));
                Assert.NotEqual(myAccount, NetworkManager.Singleton.AccountId);
                Assert.Equal(otherAnonymousId.ToString(), GameBase.GameSettings.GetString(SettingsKey.ANONYMOUS_ID, ""));
            }
            finally
            {
                // Back to account 1 the same way: its code, shown on "the other device".
                if (NetworkManager.Singleton.AccountId != myAccount)
                {
                    ulong ignored;
                    string code = OtherDeviceCode(ulong.Parse(myAnonymousId), out ignored);
                    Player before = game.Player;
                    Exec("g_mergeAccounts " + code);
                    NewBase(before, 20);
                }
                game.MergeAccountsCodeObtained -= codeObtained;
                game.MergeDetailsObtained -= details;
                game.AccountsMergedResult -= merged;
            }
            Assert.Equal(myAccount, NetworkManager.Singleton.AccountId);
        }

        [Fact]
        public void ConnectionKeepsLatencyAndReconnectsAfterADrop()
        {
            GameFixture.Boot();
            NetworkManager network = NetworkManager.Singleton;
            uint account = network.AccountId;

            // Ping every 10 s, the pong gives the round trip.
            network.Latency = -1;
            Assert.True(GameFixture.RunUntil(() => network.Latency >= 0, 12));

            // A dropped connection reconnects by itself (5 s later) and reloads the player.
            int disconnects = 0;
            NetworkManager.DisconnectedDelegate onDisconnected = () => disconnects++;
            network.Disconnected += onDisconnected;
            try
            {
                Player before = GameFixture.Game.Player;
                GameFixture.Server.ExecuteConsoleLine("maintenance 1");
                GameFixture.Server.ExecuteConsoleLine("maintenance off");
                Assert.True(GameFixture.RunUntil(() => disconnects == 1, 3));
                Assert.True(NewBase(before, 15));
                Assert.Equal(account, network.AccountId);
            }
            finally
            {
                network.Disconnected -= onDisconnected;
            }
        }

        // A new account (tutorial progress 0): the tutorial's script from the game data shows its step, restores the
        // base and waits for the player's name, which the base keeps; t_skipTutorial ends a second run.
        [Fact]
        public void NewAccountRunsTheTutorialScriptAndSkipEndsIt()
        {
            GameFixture.Boot();
            PhoenixGame game = GameFixture.Game;
            TutorialEngine tutorial = TutorialEngine.Instance;

            // A new account's blob comes at the start, before any base is shown: leave the base first.
            LeaveTheBase();
            SendNewPlayerBlob();
            Assert.True(GameFixture.RunUntil(() => tutorial.IsTutorial, 5));
            Assert.Equal(TutorialManager.BattleTutorial, game.Player.SoloMode.TutorialSequence);
            Assert.False(Exec("g_setTutorialProgress " + TutorialManager.BattleTutorial));   // already started
            // The base as the sequence began (the engine's snapshot), then the name chosen, which the base keeps.
            Assert.True(GameFixture.RunUntil(() => game.GlobalGameState == PhoenixGame.GameState.EditMode
                && !((PhoenixGameFramworkBehavior)GameFrameworkBehavior<PhoenixGame>.Instance).IsMapLoading, 10));
            Assert.True(tutorial.IsTutorial);                                               // waits for the name
            Assert.True(GameFixture.RunUntil(() => !UIBlackoutBehaviour.Instance.IsBlack, 5));   // the blackout ends clear, not black
            Assert.True(Exec("g_setPlayerName Newbie"));
            Assert.True(GameFixture.RunUntil(() => !tutorial.IsTutorial, 10));
            Assert.Equal("Newbie", game.Player.Name);
            Assert.Null(game.Player.SoloMode.TutorialSequence);

            LeaveTheBase();
            SendNewPlayerBlob();
            Assert.True(GameFixture.RunUntil(() => tutorial.IsTutorial, 5));
            Assert.True(Exec("t_skipTutorial"));
            Assert.True(GameFixture.RunUntil(() => !tutorial.IsTutorial && game.GlobalGameState == PhoenixGame.GameState.EditMode
                && !((PhoenixGameFramworkBehavior)GameFrameworkBehavior<PhoenixGame>.Instance).IsMapLoading, 10));
            Assert.Null(game.Player.SoloMode.TutorialSequence);

            // Back to the account's own base.
            Player tutorialPlayer = game.Player;
            game.SendGetPlayerData();
            Assert.True(NewBase(tutorialPlayer, 10));
        }

        [Fact]
        public void DebugConsoleCommandsAndConfigPropertiesByName()
        {
            GameFixture.Boot();
            PhoenixGame game = GameFixture.Game;
            foreach (string line in new[] { "g_toggle", "d_printStatus", "g_debugUnits", "g_debugBuilding 1", "g_debugSelection", "g_debugStash", "g_checkBuildingRequirements 1", "g_toggle" })
                Assert.True(Exec(line), line);
            Assert.False(Exec("g_debugBuilding"));
            Assert.False(Exec("g_checkBuildingRequirements"));
            Assert.False(Exec("g_getReward"));                 // no solo mission running
            Assert.False(Exec("g_loadPlayer newplayer"));       // no bundle named
            Assert.False(Exec("g_switchMode"));

            // Every Config property is a command of its name; the value reads back.
            bool damageNumbers = Config.Current.d_showDamageNumbers;
            int effects = Config.Current.c_bulletsAndEffects;
            float deadZone = Config.Current.i_mapDraggingDeadZone;
            try
            {
                Assert.True(Exec("d_showDamageNumbers " + !damageNumbers));
                Assert.Equal(!damageNumbers, Config.Current.d_showDamageNumbers);
                Exec("d_showDamageNumbers maybe");
                Assert.Equal(!damageNumbers, Config.Current.d_showDamageNumbers);
                Assert.True(Exec("c_bulletsAndEffects 3"));
                Assert.Equal(3, Config.Current.c_bulletsAndEffects);
                Assert.True(Exec("i_mapDraggingDeadZone 0.25"));
                Assert.Equal(0.25f, Config.Current.i_mapDraggingDeadZone);
                Assert.True(Exec("c_bulletsAndEffects"));      // prints the value
            }
            finally
            {
                Config.Current.d_showDamageNumbers = damageNumbers;
                Config.Current.c_bulletsAndEffects = effects;
                Config.Current.i_mapDraggingDeadZone = deadZone;
            }

            // Pop-up tools: a name the UI data does not map is refused, a known one opens.
            Exec("g_popAllPopUps");
            Exec("g_pushPopUp noSuchPopUp");
            Assert.False(UIBehaviour.Instance.IsAnyPopUpOpened());
            Exec("g_pushPopUp settings");
            Exec("g_appendPopUp quitGame");
            Assert.True(GameFixture.RunUntil(() => UIBehaviour.Instance.IsPopUpOpened("settings") && UIBehaviour.Instance.IsPopUpOpened("quitGame"), 3));
            Exec("g_popAllPopUps");
            GameFixture.RunUntil(() => false, 0.3);
            Assert.False(UIBehaviour.Instance.IsAnyPopUpOpened());

            // Start without the server: the local map, then edit mode.
            Player serverPlayer = game.Player;
            Assert.True(Exec("g_loadPlayer newplayer PlayersMaps"));
            Assert.True(Exec("g_switchMode edit"));
            Assert.True(NewBase(serverPlayer, 10));
            Assert.Contains(game.Scene.GetAllBuildings(0), b => b.PlayerMapBuilding.ID == PhoenixGame.CurrentGameData.TownHallBuilding);
            Player localPlayer = game.Player;
            game.SendGetPlayerData();
            Assert.True(NewBase(localPlayer, 10));
        }

        /// <summary>Frames until the server's player (a new Player object, not before) is on screen in edit mode.</summary>
        private static bool NewBase(Player before, double seconds)
        {
            return GameFixture.RunUntil(() => GameFixture.Game.Player != null && GameFixture.Game.Player != before && GameFixture.Game.IsPlayerLoaded
                && GameFixture.Game.GlobalGameState == PhoenixGame.GameState.EditMode
                && !((PhoenixGameFramworkBehavior)GameFrameworkBehavior<PhoenixGame>.Instance).IsMapLoading, seconds);
        }

        /// <summary>Runs a line as the game's buttons do; the handler's verdict.</summary>
        private static bool Exec(string line)
        {
            ConsoleCommandArgs args = new ConsoleCommandArgs();
            GameFixture.Game.CommandsManager.QueueCommandLine(line, args);
            GameFixture.RunUntil(() => args.Game != null, 5);
            GameFixture.RunUntil(() => false, 0.1);
            return args.Result;
        }

        /// <summary>
        /// Out of the base as before a start: the edit screen goes too, and edit mode opens a new one as at a start
        /// (one that saw the base left hears no game event again: the later tests' presses would do nothing).
        /// </summary>
        private static void LeaveTheBase()
        {
            Assert.True(Exec("g_switchMode preload"));
            UnityEngine.Object.Destroy(UIEditModeBehaviour.Instance.gameObject);
        }

        /// <summary>The blob of a brand-new account (tutorial not started) as the server sends it.</summary>
        private static void SendNewPlayerBlob()
        {
            string json = File.ReadAllText(Path.Combine(GameBoot.FindGameData(), "PlayersMaps", "newplayer.player.json"))
                .Replace("\"TutorialProgress\": 1", "\"TutorialProgress\": 0");
            Assert.Contains("\"TutorialProgress\": 0", json);
            Assert.True(GameFixture.Server.SendToAccount(NetworkManager.Singleton.AccountId, EMessageType.eServer_PlayerBlob, new CServer_PlayerBlob
            {
                Timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), Name = "", Blob = GameBoot.BuildPlayerMap(json), Language = "en"
            }));
        }

        /// <summary>A second device logs in (anonymous id 0: a new account) and asks for its merge code (266 -> 267).</summary>
        private static string OtherDeviceCode(ulong anonymousId, out ulong loggedInAs)
        {
            using (ServerConnection device = new ServerConnection(GameFixture.Port, null, anonymousId))
            {
                loggedInAs = device.Auth.AnonymousId;
                return device.Ask<CServer_MergingCode>(EMessageType.eClient_GenerateMergingCode, new CClient_GenerateMergingCode { SessionInfo = device.Session },
                    EMessageType.eServer_MergingCode).MergingCode;
            }
        }
    }
}
