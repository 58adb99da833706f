using System;
using System.Linq;
using PhoenixStart;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The base and army pop-ups (issue 21), pushed from their flows on the booted game and pressed as the start
    /// program's "press" line does (a reachable screen's button, or the public method its saved call runs). Each test
    /// starts from the new player the server keeps, with no pop-up open, and leaves the game that way.
    /// </summary>
    public class BaseArmyPopUpTests : IDisposable
    {
        private static PhoenixGame Game { get { return GameFixture.Game; } }

        public BaseArmyPopUpTests()
        {
            GameFixture.Boot();
            BaseJobTests.ReloadPlayer();
        }

        public void Dispose()
        {
            BaseJobTests.ReloadPlayer();
        }

        private static string Press(string name)
        {
            return UiPrefabs.Press(name, 0, new string[0]);
        }

        private static bool Opens(string popUp)
        {
            return GameFixture.RunUntil(() => UIBehaviour.Instance.IsPopUpOpened(popUp), 5);
        }

        [Fact]
        public void ABuildWithTheBuilderBusyAsksForWorkersWhoseButtonSpeedsUpTheBusyBuildAndBuilds()
        {
            GameFixture.Run("g_buildBuilding 1001 18 15");   // the gold mine keeps the one builder for 600 s
            GameFixture.Run("g_buildBuilding 1002 15 15");
            Assert.True(Opens("workers"));
            int gems = Game.Player.Bank.HardCurrency;

            Assert.Equal("Pressed actionButton.", Press("actionButton"));
            Assert.True(GameFixture.RunUntil(() => Game.Player.Map.Buildings.Exists(b => b.ID == 1002), 5));
            Assert.NotEqual(PlayerMapBuilding.BuildingAction.BUILDING, Game.Player.Map.Buildings.Find(b => b.ID == 1001).Action);
            Assert.Equal(gems - 3, Game.Player.Bank.HardCurrency);   // 600 s left: three gems
            Assert.False(UIBehaviour.Instance.IsPopUpOpened("workers"));
        }

        [Fact]
        public void TheCampsRecruitButtonOpensItsPopUpWhoseSlotRecruitsAndCancels()
        {
            GameFixture.Run("g_selectBuilding " + ArmyJobTests.Building(2001));
            // The context menu loads its buttons in a coroutine.
            Assert.True(GameFixture.RunUntil(() => Press("RecruitInfantry") == "Pressed RecruitInfantry.", 5));
            Assert.True(Opens("recruitmentCamp"));
            ArmyFactory infantry = Game.Player.Army.GetFactoryByUnityType(UnitEntityData.UnitType.Infantry);
            int elixir = Game.Player.Bank.SoftCurrency2;

            Assert.StartsWith("Pressed RecruitButton", Press("RecruitButton"));
            Assert.True(GameFixture.RunUntil(() => infantry.Queue.Sum(q => q.Amount) == 1, 5));

            Assert.StartsWith("Pressed CancelButton", Press("CancelButton"));
            Assert.True(GameFixture.RunUntil(() => infantry.Queue.Sum(q => q.Amount) == 0, 5));
            Assert.Equal(elixir, Game.Player.Bank.SoftCurrency2);
        }

        // The infantry camp has two units for the pop-up's four slots: the slots with none hear the deck change too.
        [Fact]
        public void ASquadPutInTheDeckWithTheRecruitPopUpOpenReachesEveryListener()
        {
            GameFixture.Run("g_selectBuilding " + ArmyJobTests.Building(2001));
            Assert.True(GameFixture.RunUntil(() => Press("RecruitInfantry") == "Pressed RecruitInfantry.", 5));
            Assert.True(Opens("recruitmentCamp"));
            int heard = 0;
            PhoenixGame.ArmyCampSlotUnitUsedDelegate onUsed = unit => heard = unit;
            Game.ArmyCampSlotUnitUsed += onUsed;
            try
            {
                GameFixture.Run("g_addUnits 1 5");
                GameFixture.Run("g_addUnitsToDeck 1");
                Assert.True(GameFixture.RunUntil(() => heard == 1, 5));
            }
            finally
            {
                Game.ArmyCampSlotUnitUsed -= onUsed;
            }
        }

        [Fact]
        public void TheEditScreensButtonsStayInReachUnderABuildingsMenu()
        {
            GameFixture.Run("g_selectBuilding 1");
            Assert.StartsWith("Screens: UIEditModeBehaviour, UICircularContextMenuBehaviour", UiPrefabs.Describe());
            Assert.Equal("Pressed RotateSelection (UIEditModeBehaviour.RotateSelection).", Press("RotateSelection"));
        }
    }
}
