using System;
using DalviVan.GameFramework.Unity;
using PhoenixStart;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The player, settings and connection pop-ups on the booted game (GameFixture), as the start program's user opens
    /// and presses them (UiPrefabs: screens, press, type). Each leaves the base on screen with no pop-up.
    /// </summary>
    public class PlayerConnectionPopUpTests : IDisposable
    {
        public PlayerConnectionPopUpTests()
        {
            GameFixture.Boot();
            BaseAlone();
        }

        public void Dispose()
        {
            GameFixture.Run("g_popAllPopUps");
        }

        private static PhoenixGame Game { get { return GameFixture.Game; } }

        /// <summary>
        /// The base alone on screen, once the game has pushed what it shows 2 s after a map load
        /// (UIEditModeBehaviour.UpdatePvPRewards: news, inbox).
        /// </summary>
        private static void BaseAlone()
        {
            GameFixture.RunUntil(() => false, 3);
            GameFixture.BaseAlone();
        }

        private static void Press(string name)
        {
            Assert.StartsWith("Pressed", UiPrefabs.Press(name, 0, new string[0]));
        }

        private static void Shows(string text)
        {
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains(text), 3), UiPrefabs.Describe());
        }

        /// <summary>After a login: the base of a new player blob on screen.</summary>
        private static bool BaseBack(Player before, double seconds)
        {
            return GameFixture.RunUntil(() => GameBoot.GameReady && Game.Player != null && Game.Player != before && Game.IsPlayerLoaded
                && Game.GlobalGameState == PhoenixGame.GameState.EditMode
                && !((PhoenixGameFramworkBehavior)GameFrameworkBehavior<PhoenixGame>.Instance).IsMapLoading, seconds);
        }

        // The name button of the edit screen asks a "Player..." for a name (too short refused); the options button
        // opens the settings, whose flags choose the language.
        [Fact]
        public void EnterNameRefusesAShortNameAndSetsTheNameSettingsFlagsSetTheLanguage()
        {
            string name = Game.Player.Name;
            if (!name.StartsWith("Player"))
                GameFixture.Run("g_setPlayerName Player" + NetworkManager.Singleton.AccountId);
            try
            {
                Press("ChangeName");
                Shows("UIEnterNamePopUpBehaviour");
                UiPrefabs.TypeText("inputField", "Al");
                Press("Accept");
                Shows("UI_NameToShort");
                UiPrefabs.TypeText("inputField", "Aria");
                Press("Accept");
                Assert.True(GameFixture.RunUntil(() => Game.Player.Name == "Aria" && !UiPrefabs.Describe().Contains("UIEnterNamePopUpBehaviour"), 3));

                Press("optionsButton");
                Shows("UISettingsPopUpBehaviour");
                Press("flag_en");
                Press("flag_de");
                Assert.True(GameFixture.RunUntil(() => Game.Language == "de", 3));
                Assert.Equal("Standbild", LocalizationKit.Loc._("Statue"));
            }
            finally
            {
                GameFixture.Run("g_setLanguage en");
                GameFixture.Run("g_setPlayerName " + name);
            }
        }

        // The server's kick, pre-maintenance and maintenance, each answered by its pop-up or the launcher.
        [Fact]
        public void KickedPlayerReconnectsWithItsLanguagePvPMaintenanceStopsAnAttackMaintenanceWaitsAtTheLauncher()
        {
            uint account = NetworkManager.Singleton.AccountId;
            GameFixture.Run("g_setLanguage de");
            try
            {
                Assert.Contains("disconnected", GameFixture.Server.ExecuteConsoleLine("kick " + account));
                Shows("UIDisconnectedByServerPopUpBehaviour");
                Player kicked = Game.Player;
                Press("OKClicked");
                Assert.True(BaseBack(kicked, 15));
                // The login gives back the language the player set.
                Assert.Equal("de", Game.Language);
                // The pop-ups that the reconnect closed come back (UIBehaviour.ReopenClosedPopUps).
                BaseAlone();
            }
            finally
            {
                GameFixture.Run("g_setLanguage en");
            }

            GameFixture.Server.ExecuteConsoleLine("premaintenance");
            try
            {
                Assert.True(GameFixture.RunUntil(() => PhoenixGame.IsBattleMaintenance, 3));
                Press("playButton");
                Shows("UIPlayPopUpBehaviour");
                Press("ShowPreparation");
                Shows("UIEditModeBehaviour, UIMessagePopUpBehaviour");
                Assert.Equal(PhoenixGame.GameState.EditMode, Game.GlobalGameState);
            }
            finally
            {
                GameFixture.Server.ExecuteConsoleLine("premaintenance off");
                GameFixture.Run("g_popAllPopUps");
            }

            // Maintenance: back at the launcher, which loads the game again seconds later, not at once.
            int gameLoads = 0;
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> loaded = (scene, mode) => { if (scene.buildIndex == LauncherBehaviour.GAME_SCENE) gameLoads++; };
            SceneManager.sceneLoaded += loaded;
            Player before = Game.Player;
            try
            {
                GameFixture.Server.ExecuteConsoleLine("maintenance 5");
                Assert.True(GameFixture.RunUntil(() => SceneManager.activeSceneIndex == 0, 15));
                Assert.False(GameFixture.RunUntil(() => gameLoads > 0, 3));
            }
            finally
            {
                GameFixture.Server.ExecuteConsoleLine("maintenance off");
                SceneManager.sceneLoaded -= loaded;
            }
            Assert.True(BaseBack(before, 30));
            Assert.Equal(account, NetworkManager.Singleton.AccountId);
        }
    }
}
