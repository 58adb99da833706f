using System.Linq;
using PhoenixStart;
using UnityEngine;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The battle, solo, shop and rune pop-ups as the start program's "press" line reaches them: each group
    /// from the screen that pushes it, through its buttons, on the booted game; each test leaves the base screen with
    /// no pop-up open. Chapter 1 (id 0) is the adventure's first chapter, its chest 5 needs no star (GatchaForChest01).
    /// </summary>
    public class BattleSoloShopPopUpTests
    {
        private static PhoenixGame Game { get { return GameFixture.Game; } }

        /// <summary>Presses the button (or calls the method) on the top screen.</summary>
        private static void Press(string name, int row = 0, params string[] args)
        {
            string pressed = UiPrefabs.Press(name, row, args);
            Assert.True(pressed.StartsWith("Pressed"), pressed);
        }

        /// <summary>Presses the button once it has its calls (its screen sets them a few frames later).</summary>
        private static void PressWhenReady(string name)
        {
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Press(name, 0, new string[0]).StartsWith("Pressed"), 10), name + " has no calls");
        }

        /// <summary>Runs frames until the top screen carries the behaviour.</summary>
        private static T OnTop<T>() where T : Component
        {
            T top = null;
            Assert.True(GameFixture.RunUntil(() => (top = UiPrefabs.OpenScreens().Last().GetComponentInChildren<T>()) != null, 10),
                typeof(T).Name + " is not on top of " + string.Join(", ", UiPrefabs.OpenScreens().Select(screen => screen.name)));
            return top;
        }

        /// <summary>The base screen with no pop-up (a message the base pushes by itself, as pvpUnlocked, is closed too).</summary>
        private static void BackToBase()
        {
            GameFixture.Run("g_clearSelection");
            Assert.True(GameFixture.RunUntil(() =>
            {
                if (UIBehaviour.Instance.IsAnyPopUpOpened())
                    GameFixture.Game.CommandsManager.QueueCommandLine("g_popAllPopUps");
                return Game.GlobalGameState == PhoenixGame.GameState.EditMode && !UIBehaviour.Instance.IsAnyPopUpOpened();
            }, 10));
            GameFixture.BaseAlone();
            OnTop<UIEditModeBehaviour>();
        }

        [Fact]
        public void PlayAttacksThenRetreatsAndTheVictoryScreenGoesBackToTheBase()
        {
            BattleJobTests.Prepare();
            BackToBase();
            Press("playButton");
            OnTop<UIPlayPopUpBehaviour>();
            // With no deck to fill (UIShowAdventureButtonBehaviour), the battle starts from the preparation.
            bool prepares = !Game.Player.IsArmyAutosetupPossible();
            Press("PvPButton");
            if (prepares)
            {
                OnTop<UIPreparationPopUpBehaviour>();
                Press("StartBattle");
            }
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager != null && Game.BattleManager.BattleState == BattleManager.State.WarmUp && Game.EnemyPlayer != null, 10));
            Assert.True(Game.BattleManager.InPvp);
            // The warm-up's start button starts the battle (the map's cinematics, after the camera's glide).
            OnTop<UIWarmUpBehaviour>();
            Press("OnClickStart");
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Running, 5));

            Press("retreatButton");
            OnTop<UIRetreatPopUpBehaviour>();
            Press("YesButton");
            OnTop<UIVictoryScreenBehaviour>();
            Assert.True(Game.BattleManager.WasRetreat);

            Press("OnOKButtonPressed");
            BackToBase();
        }

        [Fact]
        public void AdventureOpensTheChapterWhoseChestGivesARuneAndWhoseMissionBriefPreparesTheMission()
        {
            BattleJobTests.Prepare();
            ShopJobTests.ServerReadsTheGameData();
            BackToBase();
            int runes = Game.Player.Inventory.Runes.Count;
            try
            {
                Press("playButton");
                OnTop<UIPlayPopUpBehaviour>();
                Press("AdventureButton");
                OnTop<UIAttackPreviewPopUpBehaviour>();
                Press("Continue");
                UIAdventurePopUpBehaviour adventure = OnTop<UIAdventurePopUpBehaviour>();
                // The map's opening animation ends before a chapter can be chosen.
                GameFixture.RunUntil(() => false, 1.5);
                Press("Chapter1Button");
                Assert.True(GameFixture.RunUntil(() => adventure.CurrentChapter == 0, 10));

                // The chest's rune comes from the server: it is shown, then added.
                PressWhenReady("Chest5");
                OnTop<UIRuneDiscoveredPopUpBehaviour>();
                Assert.True(GameFixture.RunUntil(() => Game.Player.Inventory.Runes.Count == runes + 1, 10));
                Assert.True(Game.Player.SoloManager.IsChestCollected(0, 5));
                Press("button");
                Assert.True(GameFixture.RunUntil(() => !UIBehaviour.Instance.IsAnyPopUpOpened(), 10));

                Press("BriefButton");
                OnTop<UIMissionBriefPopUpBehaviour>();
                Press("actionButton");
                OnTop<UIPreparationPopUpBehaviour>();
                Assert.Equal(30, Game.CurrentSoloMission);
            }
            finally
            {
                Game.CurrentSoloMission = -1;
                GameFixture.Run("g_popAllPopUps");
                UiPrefabs.Press("HomeButton", 0, new string[0]);
            }
            BackToBase();
        }

        [Fact]
        public void TheShopButtonsRowPlacesItsBuildingsGhostWhoseConfirmBuildsIt()
        {
            GameFixture.Boot();
            BaseJobTests.ReloadPlayer();   // the new player: a free builder, the elixir for a gold mine
            BackToBase();
            int mines = Game.Player.Map.Buildings.Count(b => b.ID == 1001);
            try
            {
                Press("shopButton");
                OnTop<UIShopItemsPanelBehaviour>();
                Press("OnChangeCategory", 0, "1");   // Resources: the rune lab, the gold mine, ...
                // The lists fill their rows a frame later.
                Assert.True(GameFixture.RunUntil(() => UiPrefabs.Press("OnClick", 1, new string[0]).StartsWith("Pressed"), 5));
                // Its ghost is placed and the shop closes: the edit screen's confirm builds it there.
                Assert.True(GameFixture.RunUntil(() => UIEditModeBehaviour.Instance.ShopBuilding != null && UiPrefabs.OpenScreens().Count == 1, 5));
                Press("confirmBuildButton");
                Assert.True(GameFixture.RunUntil(() => Game.Player.Map.Buildings.Count(b => b.ID == 1001) == mines + 1, 5));
            }
            finally
            {
                UiPrefabs.Press("AcceptAndCloseMoveMode", 0, new string[0]);   // the move mode that the ghost opened
                BaseJobTests.ReloadPlayer();
                BackToBase();
            }
        }

        [Fact]
        public void TheShopsCloseButtonClosesItWithoutBuying()
        {
            GameFixture.Boot();
            BackToBase();
            Press("shopButton");
            OnTop<UIShopItemsPanelBehaviour>();
            Press("Close");
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.OpenScreens().Count == 1, 5));
            OnTop<UIEditModeBehaviour>();
        }

        [Fact]
        public void ManyRunesDiscoveredShowsOnlyTheStatsTheRuneChanges()
        {
            GameFixture.Boot();
            BackToBase();
            try
            {
                // Swiftness (5002) changes the attack speed, not the health or damage (their mods stay 1, adds 0).
                GameFixture.Run("g_appendPopUp multiRunesDiscovered 5002");
                OnTop<UIManyRunesDiscoveredPopUpBehaviour>();
                string shown = UiPrefabs.Describe();
                Assert.Contains("attackPerSecondValue: ", shown);
                Assert.DoesNotContain("healthValue: ", shown);
                Assert.DoesNotContain("damageValue: ", shown);
            }
            finally
            {
                BackToBase();
            }
        }

        [Fact]
        public void RuneShopChestBoughtWithGemsThenWithAKeyShowsTheServersRuneAndAddsIt()
        {
            GameFixture.Boot();
            ShopJobTests.ServerReadsTheGameData();
            BackToBase();
            GameFixture.Run("g_setResourcesFromServer 1000 1000 0 0 100");
            bool built = !Game.Player.Map.Buildings.Exists(b => b.ID == PhoenixGame.CurrentGameData.RuneLabBuilding);
            for (int x = 24; x < 36 && !Game.Player.Map.Buildings.Exists(b => b.ID == PhoenixGame.CurrentGameData.RuneLabBuilding); x += 3)
                GameFixture.Run("g_buildBuilding 5003 " + x + " 26");
            int runes = Game.Player.Inventory.Runes.Count;
            try
            {
                PressWhenReady("runesButton");
                OnTop<UIRuneLabPopUpBehaviour>();
                Press("ToggleShop");
                OnTop<UIRuneShopPopUpBehaviour>();

                Press("Open");   // the silver chest, for 20 gems
                OnTop<UIRuneDiscoveredPopUpBehaviour>();
                Assert.True(GameFixture.RunUntil(() => Game.Player.Inventory.Runes.Count == runes + 1, 10));
                Assert.Equal(80, Game.Player.Bank.HardCurrency);
                Press("button");
                OnTop<UIRuneShopPopUpBehaviour>();

                GameFixture.Run("g_itemAdd 1");   // a silver key opens it instead
                Press("Open");
                OnTop<UIRuneDiscoveredPopUpBehaviour>();
                Assert.True(GameFixture.RunUntil(() => Game.Player.Inventory.Runes.Count == runes + 2, 10));
                Assert.Null(Game.Player.FindItemOfType(1));
                Assert.Equal(80, Game.Player.Bank.HardCurrency);
            }
            finally
            {
                BackToBase();
                // The shop's tests count the labs they build.
                if (built)
                    BaseJobTests.ReloadPlayer();
            }
        }
    }
}
