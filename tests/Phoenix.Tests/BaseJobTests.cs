using System;
using System.IO;
using DalviVan;
using UnityEngine;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The base jobs, each through the command lines the game's buttons send, on the game booted against
    /// the server stand-in. Every test starts from the new player the server keeps (town hall uid 1 at 10,10, a tree
    /// uid 2 at 20,20, 1000 gold, 1000 elixir, 100 gems, one builder) by asking the server for the player again, as
    /// the loading screen does, and leaves the game that way. Data: GameData records 1001-1005 (gold mine, elixir
    /// collector, tree), shop items 1001-1002, PhoenixGameData worker count and price.
    /// </summary>
    public class BaseJobTests : IDisposable
    {
        private const int TownHall = 1, Tree = 2, FirstNew = 3;
        private const int ShopGoldMine = 1001, ShopElixirCollector = 1002;

        private readonly StringWriter m_log = new StringWriter();
        private readonly TextWriter m_out = Console.Out, m_error = Console.Error;

        private static PhoenixGame Game { get { return GameFixture.Game; } }
        private static Player Player { get { return Game.Player; } }
        private static ResourcesBank Bank { get { return Game.Player.Bank; } }

        public BaseJobTests()
        {
            GameFixture.Boot();
            ReloadPlayer();
            // The game's log and the server's log (it runs in this process) are read by the tests.
            TextWriter log = TextWriter.Synchronized(m_log);
            Console.SetOut(log);
            Console.SetError(log);
        }

        public void Dispose()
        {
            Console.SetOut(m_out);
            Console.SetError(m_error);
            ReloadPlayer();
        }

        /// <summary>The server's copy of the player again (it keeps the new player): the base as it started.</summary>
        internal static void ReloadPlayer()
        {
            Player before = Game.Player;
            GameFixture.Run("g_clearSelection");   // a selected building's context menu closes with its selection
            // Loads still under way from the boot (or the last test) settle first: a new map asked for
            // while they run never finishes loading.
            GameFixture.RunUntil(() => false, 3);
            if (UIEditModeBehaviour.Instance != null && UIEditModeBehaviour.Instance.IsInMoveMode)
                UIEditModeBehaviour.Instance.CancelAndCloseMoveMode();   // a placement or move that a test left open
            Game.SendGetPlayerData();
            Assert.True(GameFixture.RunUntil(() => Game.Player != null && Game.Player != before && Game.Scene != null
                && Game.GlobalGameState == PhoenixGame.GameState.EditMode && Game.Scene.FindActorByUniqueBuildingID(TownHall) != null
                && !((PhoenixGameFramworkBehavior)GameFramework).IsMapLoading, 20), "the base did not load again");
            // The HUD learns the player's power as the edit screen shows it (its OnEnable), not at a reload: a level
            // that a test reached comes back here as the level-up pop-up of its change, popped with the others.
            int level = PlayerProgressBehaviour.Level;
            GameObject hud = UIEditModeBehaviour.Instance.GetComponentInChildren<PowerIndicatorBehaviour>().gameObject;
            hud.SetActive(false);
            hud.SetActive(true);
            GameFixture.RunUntil(() => false, 0.1);   // the game raises its power update on its next tick
            if (PlayerProgressBehaviour.Level != level)
                GameFixture.RunUntil(() => UIBehaviour.Instance.IsPopUpOpened("levelUp"), 5);
            GameFixture.Run("g_popAllPopUps");   // what a refused build offered (workers, buyResources)
        }

        private static DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame> GameFramework
        {
            get { return DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance; }
        }

        private string Log { get { return m_log.ToString(); } }

        /// <summary>Waits for the server stand-in to log the forwarded line (522).</summary>
        private void AssertSentToServer(string line)
        {
            Assert.True(GameFixture.RunUntil(() => Log.Contains("exec " + line + Environment.NewLine), 5), "not sent: " + line);
        }

        private static PlayerMapBuilding Building(int uniqueId)
        {
            return Player.Map.Buildings.Find(b => b.UniqueID == uniqueId);
        }

        /// <summary>The game's clock (server time) moves on: what the server's timestamp does while the player waits.</summary>
        private static void TimePasses(int seconds)
        {
            RealTime.ServerOffset += seconds;
            GameFixture.Run("d_printStatus");
        }

        /// <summary>The balance as the server sets it (its resources push).</summary>
        private static void SetBank(int gold, int elixir, int gems)
        {
            GameFixture.Run(string.Format("g_setResourcesFromServer {0} {1} 0 0 {2}", gold, elixir, gems));
        }

        [Fact]
        public void SelectUnselectAndClearSelection()
        {
            GameFixture.Run("g_selectBuilding 1");
            Assert.Equal(TownHall, Assert.Single(Game.Selection.GetList()).PlayerMapBuilding.UniqueID);

            // Without wall multi-select a second building replaces the selection.
            GameFixture.Run("g_selectBuilding 2");
            Assert.Equal(Tree, Assert.Single(Game.Selection.GetList()).PlayerMapBuilding.UniqueID);

            GameFixture.Run("g_unselectBuilding 2");
            Assert.Equal(0, Game.Selection.Count);

            GameFixture.Run("g_selectBuilding 1");
            GameFixture.Run("g_clearSelection");
            Assert.Equal(0, Game.Selection.Count);
            Assert.False(Game.Scene.FindActorByUniqueBuildingID(TownHall).IsSelected);
        }

        [Fact]
        public void BuildingTakesThePriceAndABuilderAndIsBuiltWhenItsTimeHasPassed()
        {
            GameFixture.Run("g_buildBuilding 1001 18 15");

            PlayerMapBuilding mine = Building(FirstNew);
            Assert.Equal(1001, mine.ID);
            Assert.Equal(18, mine.X);
            Assert.Equal(PlayerMapBuilding.BuildingAction.BUILDING, mine.Action);
            Assert.Equal(1000 - 150, Bank.SoftCurrency2);
            Assert.False(Player.CheckWorkers());
            AssertSentToServer("g_buildBuilding 1001 18 15");

            // The gold mine takes 600 s; then its edit-mode tree finishes it and it starts producing.
            TimePasses(580);
            Assert.Equal(PlayerMapBuilding.BuildingAction.BUILDING, Building(FirstNew).Action);
            TimePasses(25);
            Assert.True(GameFixture.RunUntil(() => Building(FirstNew).Action == PlayerMapBuilding.BuildingAction.PRODUCTION, 3));
            Assert.True(Player.CheckWorkers());
        }

        [Fact]
        public void BuildingIsRefusedOnAnOccupiedPlaceWithTooLittleCurrencyOrWithoutAFreeBuilder()
        {
            // The town hall covers 10..13.
            GameFixture.Run("g_buildBuilding 1001 12 12");
            Assert.Null(Building(FirstNew));
            Assert.Contains("Error: Cannot place building at this position!", Log);

            SetBank(1000, 149, 100);
            GameFixture.Run("g_buildBuilding 1001 18 15");
            Assert.Null(Building(FirstNew));
            Assert.Equal(149, Bank.SoftCurrency2);

            GameFixture.Run("g_buildBuilding 1002 15 15");
            GameFixture.Run("g_buildBuilding 1002 18 15");
            Assert.NotNull(Building(FirstNew));
            Assert.Null(Building(FirstNew + 1));
            Assert.Equal(1000 - 150, Bank.SoftCurrency1);
            Assert.Contains("Error: No workers available!", Log);
            Assert.DoesNotContain("exec g_buildBuilding 1001", Log);
        }

        [Fact]
        public void BuyCurrencyAndBuildBuyingTheMissingElixirWithGems()
        {
            SetBank(1000, 100, 100);
            GameFixture.Run("g_buyCurrencyAndBuildBuilding 2 50 1001 18 15");

            Assert.Equal(1001, Building(FirstNew).ID);
            Assert.Equal(0, Bank.SoftCurrency2);
            Assert.Equal(100 - 1, Bank.HardCurrency);
            AssertSentToServer("g_buyCurrencyAndBuildBuilding 2 50 1001 18 15");
        }

        [Fact]
        public void MoveBuildingAndMoveOrRotateTheSelection()
        {
            GameFixture.Run("g_moveBuilding 2 25 25");
            Assert.Equal(25, Building(Tree).X);
            Assert.Same(Game.Scene.FindActorByUniqueBuildingID(Tree), Game.Scene.StaticActors.GetActorAt(25, 25));
            AssertSentToServer("g_moveBuilding 2 25 25");

            GameFixture.Run("g_moveSelection 16 12 2");
            Assert.Equal(16, Building(Tree).X);
            Assert.Equal(12, Building(Tree).Y);
            AssertSentToServer("g_moveSelection 16 12 2");

            // A quarter turn around the first building (the town hall at 10,10): offset (6,2) becomes (2,-6).
            GameFixture.Run("g_rotateSelection 1 2");
            Assert.Equal(12, Building(Tree).X);
            Assert.Equal(4, Building(Tree).Y);
            Assert.Equal(10, Building(TownHall).X);
            AssertSentToServer("g_rotateSelection 1 2");
        }

        [Fact]
        public void MovesOntoAnotherBuildingAreRefused()
        {
            GameFixture.Run("g_moveSelection 11 11 2");
            GameFixture.Run("g_moveBuilding 2 12 10");
            Assert.Equal(20, Building(Tree).X);
            Assert.Equal(20, Building(Tree).Y);
            Assert.DoesNotContain("exec g_move", Log);

            // A quarter turn around the town hall that would put the tree off the map ((25,10) to (10,-5)) is refused, not sent.
            GameFixture.Run("g_moveBuilding 2 25 10");
            GameFixture.Run("g_rotateSelection 1 2");
            Assert.Equal(25, Building(Tree).X);
            Assert.DoesNotContain("exec g_rotateSelection", Log);
        }

        [Fact]
        public void StashAllOrTheSelectionAndBuildFromTheStash()
        {
            GameFixture.Run("g_selectBuilding 2");
            GameFixture.Run("g_stashSelection");
            GameFixture.Run("g_debugStash");
            Assert.Equal(0, Game.Selection.Count);
            Assert.Contains("Current stash: [2]", Log);

            GameFixture.Run("g_stashAll");
            Assert.Null(Game.Scene.StaticActors.GetActorAt(10, 10));
            Assert.Null(Game.Scene.StaticActors.GetActorAt(20, 20));

            GameFixture.Run("g_buildFromStash 1");
            Assert.Same(Game.Scene.FindActorByUniqueBuildingID(TownHall), Game.Scene.StaticActors.GetActorAt(10, 10));
            Assert.Null(Game.Scene.StaticActors.GetActorAt(20, 20));
        }

        [Fact]
        public void AccelerateWithGemsThenUpgradeTheSelectionUntilItsTimeHasPassed()
        {
            GameFixture.Run("g_buildBuilding 1001 18 15");
            GameFixture.Run("g_selectBuilding 3");
            GameFixture.Run("g_accelerateActionOnSelection");
            // 600 s left cost 3 gems (GemsCostRanges 60/3600 at 1/20 gems).
            Assert.Equal(PlayerMapBuilding.BuildingAction.PRODUCTION, Building(FirstNew).Action);
            Assert.Equal(100 - 3, Bank.HardCurrency);
            AssertSentToServer("g_performBuildingAction 3 accelerate");

            GameFixture.Run("g_upgradeSelection");
            Assert.Equal(PlayerMapBuilding.BuildingAction.UPGRADE, Building(FirstNew).Action);
            Assert.Equal(1000 - 150 - 300, Bank.SoftCurrency2);
            AssertSentToServer("g_performBuildingAction 3 upgrade");

            TimePasses(601);
            Assert.True(GameFixture.RunUntil(() => Building(FirstNew).BuildingLevel == 1, 3));
            Assert.Equal(PlayerMapBuilding.BuildingAction.PRODUCTION, Building(FirstNew).Action);
            Assert.Equal("GoldMine_L2", Game.Scene.FindActorByUniqueBuildingID(FirstNew).ObjectData.Name);

            // The last level has no next one.
            GameFixture.Run("g_performBuildingAction 3 upgrade");
            Assert.Equal(1, Building(FirstNew).BuildingLevel);
            Assert.Equal(1000 - 150 - 300, Bank.SoftCurrency2);
        }

        [Fact]
        public void UpgradeAndAccelerateAreRefusedWithoutBuilderOrGems()
        {
            // The gold mine is built at once; the elixir collector then keeps the only builder.
            GameFixture.Run("g_buildBuilding 1001 18 15");
            GameFixture.Run("g_performBuildingAction 3 accelerate");
            GameFixture.Run("g_buildBuilding 1002 15 15");
            GameFixture.Run("g_performBuildingAction 3 upgrade");
            Assert.Equal(PlayerMapBuilding.BuildingAction.PRODUCTION, Building(FirstNew).Action);
            Assert.Equal(850, Bank.SoftCurrency2);
            Assert.Contains("Error: No workers available!", Log);

            SetBank(850, 850, 0);
            GameFixture.Run("g_performBuildingAction 4 accelerate");
            Assert.Equal(PlayerMapBuilding.BuildingAction.BUILDING, Building(FirstNew + 1).Action);
            Assert.Contains("Cannot finish building - not enough gems!", Log);
        }

        [Fact]
        public void RemovingTheObstacleCostsGoldAndABuilderUntilItsTimeHasPassed()
        {
            GameFixture.Run("g_performBuildingAction 2 remove");
            Assert.Equal(PlayerMapBuilding.BuildingAction.REMOVING, Building(Tree).Action);
            Assert.Equal(1000 - 50, Bank.SoftCurrency1);
            Assert.False(Player.CheckWorkers());
            AssertSentToServer("g_performBuildingAction 2 remove");

            TimePasses(6);
            Assert.True(GameFixture.RunUntil(() => Building(Tree) == null, 3));
            Assert.Null(Game.Scene.FindActorByUniqueBuildingID(Tree));
            Assert.True(Player.CheckWorkers());
        }

        [Fact]
        public void AcceleratedRemovalPaysGemsAndIsRefusedWithoutThem()
        {
            SetBank(49, 1000, 100);
            GameFixture.Run("g_performBuildingAction 2 remove");
            Assert.Equal(PlayerMapBuilding.BuildingAction.NONE, Building(Tree).Action);

            SetBank(1000, 1000, 0);
            GameFixture.Run("g_performBuildingAction 2 remove");
            GameFixture.Run("g_performBuildingAction 2 accelerate");
            Assert.NotNull(Building(Tree));

            SetBank(950, 1000, 1);
            GameFixture.Run("g_performBuildingAction 2 accelerate");
            Assert.Null(Building(Tree));
            Assert.Equal(0, Bank.HardCurrency);
        }

        [Fact]
        public void RecruitBuilderBuysAWorkerForGemsUpToTheLimit()
        {
            GameFixture.Run("g_buildBuilding 1001 18 15");
            GameFixture.Run("g_recruitBuilder");
            Assert.Equal(2, Player.WorkerCount);
            Assert.Equal(100 - 50, Bank.HardCurrency);
            Assert.True(Player.CheckWorkers());
            AssertSentToServer("g_recruitBuilder");

            // Too few gems for the third, then the limit of three.
            SetBank(1000, 850, 49);
            GameFixture.Run("g_recruitBuilder");
            Assert.Equal(2, Player.WorkerCount);
            SetBank(1000, 850, 100);
            GameFixture.Run("g_recruitBuilder");
            GameFixture.Run("g_recruitBuilder");
            Assert.Equal(3, Player.WorkerCount);
            Assert.Equal(50, Bank.HardCurrency);
        }

        [Fact]
        public void CollectingMovesWhatWasProducedIntoTheBank()
        {
            GameFixture.Run("g_buildBuilding 1001 18 15");
            GameFixture.Run("g_performBuildingAction 3 accelerate");
            // 3600 gold an hour: 360 in 6 minutes, plus a gold a second of the real time the frames take (the mine
            // stores up to 500; the bank holds 1000 + 500).
            TimePasses(360);
            GameFixture.Run("g_collectResources 3");
            Assert.InRange(Bank.SoftCurrency1, 1360, 1370);
            AssertSentToServer("g_collectResources 3");

            // The town hall produces nothing; a full bank takes nothing more.
            GameFixture.Run("g_collectResources 1");
            SetBank(1500, 850, 97);
            TimePasses(60);
            GameFixture.Run("g_collectResources 3");
            Assert.Equal(1500, Bank.SoftCurrency1);
            // A bank the server set above the limit takes nothing more either and keeps what it holds.
            SetBank(1600, 850, 97);
            TimePasses(60);
            GameFixture.Run("g_collectResources 3");
            Assert.Equal(1600, Bank.SoftCurrency1);
            Assert.Contains("Error: Building not in production mode!", Log);
            Assert.Contains("Error: Resources reached max capacity!", Log);
        }

        [Fact]
        public void BuyResourcesExchangesGemsByTheDataRate()
        {
            GameFixture.Run("g_buildBuilding 1001 18 15");
            // 100 elixir for 1 gem, up to 1000 for 10.
            GameFixture.Run("g_buyResources 2 100");
            Assert.Equal(850 + 100, Bank.SoftCurrency2);
            Assert.Equal(100 - 1, Bank.HardCurrency);
            AssertSentToServer("g_buyResources 2 100");

            // Above the last tier its rate goes on: 20000 elixir would cost 200 gems.
            GameFixture.Run("g_buyResources 2 20000");
            Assert.Equal(950, Bank.SoftCurrency2);
            Assert.Equal(99, Bank.HardCurrency);
        }
    }
}
