using System;
using System.Linq;
using DalviVan;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The army jobs as the game's buttons send them, on the booted game: recruit and cancel, speed up,
    /// the army camp deck, spells in the deck, troop and spell upgrades, bunker waves. The camps, army camp, magic
    /// school and bunker are built once through g_buildBuilding (records 2001-2007 in GameData).
    /// </summary>
    public class ArmyJobTests
    {
        private const int SWORDSMAN = 2001;   // Infantry, 10 elixir, 5 s
        private const int KNIGHT = 2003;      // Mounted, unlocked by the swordsman's first upgrade
        private const int LIGHTNING = 2001;   // spell entity
        private const int FIREBALL = 1;

        private static PhoenixGame Game { get { return GameFixture.Game; } }
        private static Player Player { get { return Game.Player; } }

        /// <summary>Queues a line through the game's CommandsManager and runs frames until it has run; its result.</summary>
        private static bool Cmd(string line)
        {
            ConsoleCommandArgs args = new ConsoleCommandArgs();
            Game.CommandsManager.QueueCommandLine(line, args);
            Assert.True(GameFixture.RunUntil(() => args.Args != null, 5), line + " did not run");
            return args.Result;
        }

        /// <summary>The unique id of the building of the entity on the map; built (shop id = entity id) and finished when missing.</summary>
        internal static int Building(int entityId)
        {
            GameFixture.Boot();
            PlayerMapBuilding pmb = Player.Map.Buildings.FirstOrDefault(b => b.ID == entityId);
            for (int x = 20; pmb == null && x < 38; x += 2)
            {
                for (int y = 24; pmb == null && y < 38; y += 2)
                {
                    if (Cmd("g_buildBuilding " + entityId + " " + x + " " + y))
                    {
                        pmb = Player.Map.Buildings.First(b => b.ID == entityId);
                        if (pmb.Action == PlayerMapBuilding.BuildingAction.BUILDING)
                            Cmd("g_performBuildingAction " + pmb.UniqueID + " accelerate");   // a building tree may finish it first
                        GameFixture.RunUntil(() => pmb.Action == PlayerMapBuilding.BuildingAction.NONE, 3);
                    }
                }
            }
            Assert.NotNull(pmb);
            Assert.Equal(PlayerMapBuilding.BuildingAction.NONE, pmb.Action);
            return pmb.UniqueID;
        }

        private static Queue FactoryQueue(UnitEntityData.UnitType type, int ueid)
        {
            return Player.Army.GetFactoryByUnityType(type).Queue.FirstOrDefault(q => q.UnitEntityID == ueid);
        }

        private static int Elixir { get { return Player.Bank.SoftCurrency2; } }
        private static int Gold { get { return Player.Bank.SoftCurrency1; } }
        private static int Gems { get { return Player.Bank.HardCurrency; } }

        [Fact]
        public void RecruitFillsTheQueueAndAfterItsTimeTheArmy()
        {
            Building(2001);
            int army = Player.Army[SWORDSMAN];
            int elixir = Elixir;

            Assert.True(Cmd("g_addUnitsToFactory " + SWORDSMAN + " 2"));
            Queue queue = FactoryQueue(UnitEntityData.UnitType.Infantry, SWORDSMAN);
            Assert.Equal(2, queue.Amount);
            Assert.Equal(elixir - 10, Elixir);   // the price of one recruitment, taken once per line
            Assert.Equal(army, Player.Army[SWORDSMAN]);

            long offset = RealTime.ServerOffset;
            try
            {
                RealTime.ServerOffset += 11;   // two recruit times of 5 s on the game's timer
                Assert.True(GameFixture.RunUntil(() => Player.Army[SWORDSMAN] == army + 2, 5));
                Assert.Null(FactoryQueue(UnitEntityData.UnitType.Infantry, SWORDSMAN));
            }
            finally
            {
                RealTime.ServerOffset = offset;
            }
        }

        [Fact]
        public void RecruitAndCancelRefuseWhatTheCodeChecks()
        {
            Building(2001);
            int elixir = Elixir;
            Assert.False(Cmd("g_addUnitsToFactory 999 1"));                       // no such unit
            Assert.False(Cmd("g_addUnitsToFactory " + SWORDSMAN + " 0"));           // amount must be positive
            Assert.False(Cmd("g_addUnitsToFactory 2005 1"));                       // the catapult is still locked (level -1)
            Assert.False(Cmd("g_removeUnitsFromFactory Infantry " + SWORDSMAN));    // nothing queued
            Assert.False(Cmd("g_removeUnitsFromFactory Archers " + SWORDSMAN));     // no such camp type
            Assert.Equal(elixir, Elixir);

            // An unlocked unit whose camp is not built finds no queue: refused, and its price is given back.
            UnlockEntity knight = Player.GetUnitEntityByDatabaseID(KNIGHT);
            int knightLevel = knight.Level;
            try
            {
                SetBank(() => knight.Level = 0);
                Assert.False(Cmd("g_addUnitsToFactory " + KNIGHT + " 1"));
                Assert.Equal(elixir, Elixir);
            }
            finally
            {
                SetBank(() => knight.Level = knightLevel);
            }

            // Not enough elixir: nothing is queued and nothing is taken.
            int saved = Player.Bank.SoftCurrency2;
            try
            {
                SetBank(() => Player.Bank.SoftCurrency2 = 5);
                Assert.False(Cmd("g_addUnitsToFactory " + SWORDSMAN + " 1"));
                Assert.Equal(5, Elixir);
                Assert.Null(FactoryQueue(UnitEntityData.UnitType.Infantry, SWORDSMAN));
            }
            finally
            {
                SetBank(() => Player.Bank.SoftCurrency2 = saved);
                Cmd("g_popAllPopUps");   // the refusals offer the missing elixir (refillResources)
            }
        }

        internal static void SetBank(Action set)
        {
            bool was = ServerSecurityCheck.IsExecutingOnServer;
            ServerSecurityCheck.IsExecutingOnServer = true;
            try { set(); } finally { ServerSecurityCheck.IsExecutingOnServer = was; }
        }

        [Fact]
        public void SpeedUpRecruitsTheQueueForGems()
        {
            Building(2001);
            int army = Player.Army[SWORDSMAN];
            int gems = Gems;
            Assert.False(Cmd("g_accelerateRecruitment Infantry"));   // nothing to speed up
            Assert.False(Cmd("g_accelerateRecruitment 1"));          // the type goes by name

            Assert.True(Cmd("g_addUnitsToFactory " + SWORDSMAN + " 3"));
            Assert.True(Cmd("g_accelerateRecruitment Infantry"));
            Assert.Equal(gems - 1, Gems);   // 15 s left: the first gem range
            Assert.True(GameFixture.RunUntil(() => Player.Army[SWORDSMAN] == army + 3, 2));
            Assert.Null(FactoryQueue(UnitEntityData.UnitType.Infantry, SWORDSMAN));
        }

        [Fact]
        public void DeckTakesRecruitedSquadsOnce()
        {
            Building(2001);
            if (Player.Army[SWORDSMAN] == 0)
                Assert.True(Cmd("g_addUnits " + SWORDSMAN + " 1"));
            Assert.False(Cmd("g_addUnitsToDeck " + KNIGHT));   // not in the army

            Assert.True(Cmd("g_addUnitsToDeck " + SWORDSMAN));
            Assert.True(Player.Army.IsUnitInDeck(SWORDSMAN));
            Assert.False(Cmd("g_addUnitsToDeck " + SWORDSMAN));   // already in the deck

            Assert.True(Cmd("g_removeUnitsFromDeck 0 " + SWORDSMAN));
            Assert.False(Player.Army.IsUnitInDeck(SWORDSMAN));
            Assert.False(Cmd("g_removeUnitsFromDeck 0 " + SWORDSMAN));
        }

        [Fact]
        public void SpellsGoIntoTheDeckAndOut()
        {
            GameFixture.Boot();
            PlayerDeck deck = Player.Decks[Player.ActiveDeck];
            Cmd("g_removeSpellFromDeck " + LIGHTNING);
            Cmd("g_removeSpellFromDeck " + FIREBALL);
            Assert.False(Cmd("g_addSpellToDeck 999"));   // not unlocked

            Assert.True(Cmd("g_addSpellToDeck " + LIGHTNING));
            Assert.False(Cmd("g_addSpellToDeck " + LIGHTNING));   // already in the deck
            int slot = deck.SpellsIndexes.IndexOf(LIGHTNING);
            Assert.True(Cmd("g_setSpellInDeck " + FIREBALL + " " + slot));
            Assert.Equal(FIREBALL, deck.SpellsIndexes[slot]);
            Assert.Equal(deck.SpellsIndexes.Count, Player.SpellSlotsManager.Slots.Count);

            Assert.True(Cmd("g_removeSpellFromDeck " + FIREBALL));
            Assert.DoesNotContain(FIREBALL, deck.SpellsIndexes);
            Assert.False(Cmd("g_removeSpellFromDeck " + FIREBALL));
        }

        [Fact]
        public void TroopUpgradeChargesElixirEndsOnTheTimerAndUnlocksTheNextRow()
        {
            int camp = Building(2005);
            UnlockEntity swordsman = Player.GetUnitEntityByDatabaseID(SWORDSMAN);
            if (swordsman.Level > 0)
                return;   // upgraded once already in this process
            Assert.Equal(-1, Player.GetUnitEntityByDatabaseID(KNIGHT).Level);
            int elixir = Elixir;

            Assert.True(Cmd("g_performBuildingAction " + camp + " upgradeTroop " + SWORDSMAN));
            Assert.Equal(elixir - 100, Elixir);
            Assert.Equal(PlayerMapBuilding.BuildingAction.UPGRADE_TROOP, Game.Scene.FindActorByUniqueBuildingID(camp).PlayerMapBuilding.Action);
            Assert.False(Cmd("g_performBuildingAction " + camp + " upgradeTroop " + KNIGHT));   // the camp is busy

            // The army camp's tree finishes the upgrade once the level's 60 s have passed on the game's timer.
            long offset = RealTime.ServerOffset;
            try
            {
                RealTime.ServerOffset += 61;
                Assert.True(GameFixture.RunUntil(() => swordsman.Level == 1, 5));
            }
            finally
            {
                RealTime.ServerOffset = offset;
            }
            Assert.Equal(0, Player.GetUnitEntityByDatabaseID(KNIGHT).Level);
            Assert.False(Cmd("g_performBuildingAction " + camp + " upgradeTroop " + SWORDSMAN));   // no level 3
        }

        [Fact]
        public void SpellUpgradeByMagicSchoolAndBySelection()
        {
            int school = Building(2006);
            UnlockEntity lightning = Player.GetSpellEntityByDatabaseID(LIGHTNING);
            if (lightning.Level > 0)
                return;
            int gold = Gold;

            Assert.True(Cmd("g_performBuildingAction " + school + " upgradeSpell " + LIGHTNING));
            Assert.Equal(gold - 100, Gold);
            int gems = Gems;
            Assert.True(Cmd("g_performBuildingAction " + school + " accelerate"));
            Assert.Equal(gems - 1, Gems);   // 60 s left: one gem
            Assert.Equal(1, lightning.Level);

            Cmd("g_clearSelection");
            Assert.False(Cmd("g_upgradeSpell " + LIGHTNING));   // nothing selected
            Assert.True(Cmd("g_selectBuilding " + school));
            Assert.True(Cmd("g_upgradeSpell " + LIGHTNING));
            Assert.Equal(PlayerMapBuilding.BuildingAction.UPGRADE_SPELL, Game.Scene.FindActorByUniqueBuildingID(school).PlayerMapBuilding.Action);
            long offset = RealTime.ServerOffset;
            try
            {
                RealTime.ServerOffset += 121;   // level 3's upgrade time, then the magic school's tree ends it
                Assert.True(GameFixture.RunUntil(() => lightning.Level == 2, 5));
            }
            finally
            {
                RealTime.ServerOffset = offset;
            }
            Cmd("g_clearSelection");
        }

        [Fact]
        public void BunkerWavesTakeUnitsAndClear()
        {
            int bunker = Building(2007);
            Assert.True(Cmd("g_setBunkerUnit " + bunker + " 1 " + SWORDSMAN));
            PlayerMapBuilding pmb = Game.Scene.FindActorByUniqueBuildingID(bunker).PlayerMapBuilding;
            Assert.Equal(SWORDSMAN, pmb.BunkerWaveUnits[1]);

            Assert.True(Cmd("g_switchTroop " + bunker + " " + KNIGHT + " 0"));
            Assert.Equal(KNIGHT, pmb.BunkerWaveUnits[0]);
            Assert.Equal(KNIGHT, pmb.UnitEntityID);   // wave 0 is the building's unit
            Assert.False(Cmd("g_switchTroop " + bunker + " 999 0"));   // no such unit
            Assert.False(Cmd("g_switchTroop 999 " + KNIGHT + " 0"));   // no such building

            Assert.True(Cmd("g_clearBunker " + bunker));
            Assert.All(pmb.BunkerWaveUnits, unit => Assert.Equal(-1, unit));
            Assert.Equal(-1, pmb.UnitEntityID);
            Assert.False(Cmd("g_clearBunker 999"));
        }
    }
}
