using System;
using System.Linq;
using DalviVan;
using PhoenixStart;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The base and army pop-ups, pushed from their flows on the booted game and pressed as the start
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

        // Presses the button once the game shows it (a menu makes its buttons in a coroutine); else says what was answered and shown.
        private static void PressShown(string name)
        {
            string answer = null;
            Assert.True(GameFixture.RunUntil(() => (answer = Press(name)) == "Pressed " + name + ".", 5), answer + "\n" + UiPrefabs.Describe());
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
            PressShown("RecruitInfantry");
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
            PressShown("RecruitInfantry");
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

        // The unit's requirement tree asks for the army camp, so the pop-up's upgrade button is enabled.
        [Fact]
        public void TheUnitUpgradePopUpsButtonUpgradesTheSwordsmanOnTheArmyCamp()
        {
            int camp = ArmyJobTests.Building(2005);
            int elixir = Game.Player.Bank.SoftCurrency2;
            GameFixture.Run("g_selectBuilding " + camp);
            PressShown("ArmyCamp");
            Assert.True(Opens("armyCamp"));
            Assert.Equal("Pressed BGButton.", Press("BGButton"));   // the swordsman's row
            Assert.True(Opens("unitUpgrade"));

            PressShown("upgradeButton");
            Assert.True(GameFixture.RunUntil(() => Game.Scene.FindActorByUniqueBuildingID(camp).PlayerMapBuilding.Action
                == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP, 5));
            Assert.Equal(elixir - 100, Game.Player.Bank.SoftCurrency2);
            long offset = RealTime.ServerOffset;
            try
            {
                RealTime.ServerOffset += 61;   // the level's 60 s on the game's timer, then the camp's tree ends it
                Assert.True(Opens("unitUnlocked"));
            }
            finally
            {
                RealTime.ServerOffset = offset;
            }
            Assert.Equal(1, Game.Player.GetUnitEntityByDatabaseID(2001).Level);
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("unitLevel: 2"), 5), UiPrefabs.Describe());
        }

        [Fact]
        public void TheEditScreensButtonsStayInReachUnderABuildingsMenu()
        {
            GameFixture.Run("g_selectBuilding 1");
            Assert.Contains("UICircularContextMenuBehaviour", UiPrefabs.Describe().Split('\n')[0]);
            Assert.Equal("Pressed RotateSelection (UIEditModeBehaviour.RotateSelection).", Press("RotateSelection"));
        }

        [Fact]
        public void TheTreesMenuRemovesItAndItsSpeedUpEndsTheRemoval()
        {
            int gold = Game.Player.Bank.SoftCurrency1, gems = Game.Player.Bank.HardCurrency;
            GameFixture.Run("g_selectBuilding 2");   // the new player's tree
            PressShown("Remove");
            // The menu's buttons come again for the removal: its speed-up.
            PressShown("Accelerate");
            Assert.True(GameFixture.RunUntil(() => !Game.Player.Map.Buildings.Exists(b => b.UniqueID == 2), 5));
            Assert.Equal(gold - 50, Game.Player.Bank.SoftCurrency1);
            Assert.Equal(gems - 1, Game.Player.Bank.HardCurrency);   // 5 s left: one gem
        }

        [Fact]
        public void TheMoveButtonPutsTheBaseInMoveModeUntilItsAccept()
        {
            GameFixture.Run("g_selectBuilding 1");   // the town hall
            try
            {
                PressShown("Move");
                Assert.True(GameFixture.RunUntil(() => UIEditModeBehaviour.Instance.IsInMoveMode, 5));
            }
            finally
            {
                Press("AcceptAndCloseMoveMode");
            }
            Assert.True(GameFixture.RunUntil(() => !UIEditModeBehaviour.Instance.IsInMoveMode, 5));
        }

        [Fact]
        public void TheSummonersCampsButtonOpensItsPopUpWhoseTrainingTextsGoOnceTheSummonIsTrained()
        {
            int camp = ArmyJobTests.Building(2004);
            ArmyJobTests.SetBank(() => Game.Player.GetUnitEntityByDatabaseID(2007).Level = 0);   // the golem, unlocked
            GameFixture.Run("g_setResourcesFromServer 1000 1000 0 100 100");   // summoner robes for any day's price
            GameFixture.Run("g_selectBuilding " + camp);
            PressShown("SummonersCamp");
            Assert.True(Opens("summonersCamp"));
            // The pop-up sets its recruit button's call on the game's tick.
            PressShown("recruitButton");
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("unitInTraining: 1"), 5));
            // One summon at most (SummonersCampMaxUnits): the one in training counts, so the button turns a second down.
            GameFixture.RunUntil(() => false, 0.5);
            Assert.Equal("recruitButton is disabled: nothing happens.", Press("recruitButton"));
            long offset = RealTime.ServerOffset;
            try
            {
                RealTime.ServerOffset += 6;   // the golem's 5 s of training on the game's timer
                Assert.True(GameFixture.RunUntil(() => Game.Player.Army.GetArmyDataByUnitEntity(2007) != null
                    && !UiPrefabs.Describe().Contains("unitInTraining") && !UiPrefabs.Describe().Contains("totalTimeLeftText"), 5));
            }
            finally
            {
                RealTime.ServerOffset = offset;
            }
            Assert.True(UIBehaviour.Instance.IsPopUpOpened("summonersCamp"));

            // A recruitment without the robes for its price is refused and not counted: the next price stays.
            GameFixture.Run("g_setResourcesFromServer 1000 1000 0 0 100");
            int recruited = Game.Player.SummonersCampRecruitmentsSinceReset;
            GameFixture.Run("g_addUnitsToFactory 2007 1");
            Assert.Equal(recruited, Game.Player.SummonersCampRecruitmentsSinceReset);
        }

        [Fact]
        public void ThePreparationsUnitGoesIntoADeckSlotWhoseCancelTakesItOut()
        {
            GameFixture.Run("g_addUnits 2001 1");
            GameFixture.Run("g_pushPopUp preparation battle");   // as the mission brief's start button
            Assert.True(Opens("preparation"));

            Assert.Equal("Pressed prepBtn.", Press("prepBtn"));
            Assert.True(GameFixture.RunUntil(() => Game.Player.Army.DeckCount == 1, 5));
            Assert.Equal("Pressed cancelBtn.", Press("cancelBtn"));
            Assert.True(GameFixture.RunUntil(() => Game.Player.Army.DeckCount == 0, 5));
            Assert.Equal("cancelBtn is hidden: nothing happens.", Press("cancelBtn"));   // the emptied slot hides its cancel
        }

        [Fact]
        public void TheMagicSchoolsDeckHoldsTheStartingSpellsAndASlotTakesAnother()
        {
            GameFixture.Run("g_selectBuilding " + ArmyJobTests.Building(2006));
            PressShown("ManageDeck");
            Assert.True(Opens("manageDeck"));
            Assert.Contains("Text: Lightning\n  Text: Fireball", UiPrefabs.Describe());

            Assert.StartsWith("Pressed ManageSlot", UiPrefabs.Press("ManageSlot", 0, new[] { "0" }));
            Assert.True(Opens("selectSpell"));
            // Fireball, the tab's second spell, into slot 0 (the tab fills its slots once shown).
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Press("changeBtn", 1, new string[0]) == "Pressed changeBtn.", 5));
            Assert.True(GameFixture.RunUntil(() => Game.Player.Decks[Game.Player.ActiveDeck].SpellsIndexes[0] == 1, 5));

            // A locked spell gets no button: with Lightning locked, Fireball is the tab's only one.
            Assert.True(GameFixture.RunUntil(() => !UIBehaviour.Instance.IsPopUpOpened("selectSpell"), 5));
            ArmyJobTests.SetBank(() => Game.Player.GetSpellEntityByDatabaseID(2001).Level = -1);
            Assert.StartsWith("Pressed ManageSlot", UiPrefabs.Press("ManageSlot", 0, new[] { "1" }));
            Assert.True(Opens("selectSpell"));
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("Fireball"), 5));
            Assert.DoesNotContain("Lightning", UiPrefabs.Describe());
            GameFixture.Run("g_popPopUp");
        }

        [Fact]
        public void TheBunkersSwitchListShowsEachInfantryTroopInItsOwnRowWithItsInfo()
        {
            int bunker = ArmyJobTests.Building(2007);
            GameFixture.RunUntil(() => false, 3);   // the bunker's tutorial opens its waves once it is built
            GameFixture.Run("g_popAllPopUps");
            GameFixture.Run("g_selectBuilding " + bunker);
            PressShown("Bunker");
            Assert.True(Opens("bunker"));
            Assert.Equal("Pressed assignUnit.", Press("assignUnit"));
            Assert.True(Opens("switchTroop"));
            Assert.Contains("Text: Swordsman\n  LevelText: 1\n  Text: Soldier", UiPrefabs.Describe());

            Assert.Equal("Pressed InfoBtn.", UiPrefabs.Press("InfoBtn", 1, new string[0]));
            Assert.True(Opens("unitDescription"));
            var description = UiPrefabs.Describe();
            Assert.Contains("name: Soldier", description);
            Assert.Contains("damageHealLabel: Icon_Damage", description);
            Assert.Contains("damage: 50", description);
        }
    }
}
