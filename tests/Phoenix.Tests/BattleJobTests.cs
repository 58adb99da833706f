using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DalviVan;
using Phoenix.NetProtocol;
using PhoenixServer;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The PvP and replay jobs as the game's buttons send them, on the booted game against a second player
    /// stored on the server stand-in: soldiers (unit entity 1, infantry, from the infantry camp 2001) sent at the
    /// opponent's town hall shoot it down and the battle ends; the battle log's replay of it ends the same; then the
    /// rules the commands check.
    /// </summary>
    public class BattleJobTests
    {
        private const int SOLDIER = 1;
        private const int SWORDSMAN = 2001;
        private const int INFANTRY_CAMP = 2001;
        private const int FIREBALL = 1;
        private const int LIGHTNING = 2001;
        private const int MIGHT_RUNE = 5001;

        private static PhoenixGame Game { get { return GameFixture.Game; } }

        /// <summary>Queues a line through the game's CommandsManager and runs frames until it has run; its result.</summary>
        private static bool Cmd(string line)
        {
            ConsoleCommandArgs args = new ConsoleCommandArgs();
            Game.CommandsManager.QueueCommandLine(line, args);
            Assert.True(GameFixture.RunUntil(() => args.Args != null, 5), line + " did not run");
            return args.Result;
        }

        /// <summary>
        /// Boots; a second player on the server (a login with its own anonymous id, as a second game makes one), an
        /// infantry camp on the map, five soldier squads in the deck, the fireball alone in the spell deck.
        /// </summary>
        internal static void Prepare()
        {
            GameFixture.Boot();
            SecondAccount();
            if (!Game.Player.Map.Buildings.Exists(b => b.ID == INFANTRY_CAMP))
            {
                for (int x = 30; x < 38 && !Game.Player.Map.Buildings.Exists(b => b.ID == INFANTRY_CAMP); x += 2)
                    Cmd("g_buildBuilding " + INFANTRY_CAMP + " " + x + " 34");
                PlayerMapBuilding camp = Game.Player.Map.Buildings.Find(b => b.ID == INFANTRY_CAMP);
                Assert.True(Cmd("g_performBuildingAction " + camp.UniqueID + " accelerate"));
            }
            Assert.True(Cmd("g_addUnits " + SOLDIER + " 5"));
            Cmd("g_addUnitsToDeck " + SOLDIER);
            Cmd("g_removeSpellFromDeck " + LIGHTNING);
            Cmd("g_addSpellToDeck " + FIREBALL);
            Cmd("g_addSpellToDeck " + LIGHTNING);
        }

        /// <summary>Preload, an opponent from the server, the warm-up finished: the battle runs with a battle id.</summary>
        private static void StartAttack()
        {
            Assert.True(Cmd("g_switchMode preload"));
            Assert.True(Cmd("g_loadBattle"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.WarmUp && Game.EnemyPlayer != null, 10));
            Assert.Equal(PhoenixGame.GameState.AttackMode, Game.GlobalGameState);
            Assert.True(Game.BattleManager.InPvp);
            Assert.True(Cmd("g_warmUpFinish -1"));
            Assert.Equal(BattleManager.State.Running, Game.BattleManager.BattleState);
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleId != 0, 5));
        }

        [Fact]
        public void SoldiersDestroyTheTownHallAndTheReplayEndsTheSame()
        {
            Prepare();
            int gold = Game.Player.Bank.SoftCurrency1;
            int stars = Game.Player.PvPManager.PvPStarCount;
            int won = Game.Player.PvPManager.PvPWon;
            StartAttack();
            ulong battleId = Game.BattleManager.BattleId;
            // The town hall is a container: what the attacker may loot is the opponent's gold times the risk factor.
            int lootable = (int)(Game.EnemyPlayer.ResourceManager.GetResource(CurrencyType.Soft1) * PhoenixGame.CurrentGameData.BaseRiskFactor);

            // Each spell of the deck (its tree's bullet) hits the town hall where it falls, the defender's half mirrored
            // (its 10,10 stands at 66,26); then the soldiers walk there.
            PhoenixActor townHall = Game.Scene.GetAllBuildings(1).Find(b => b.PlayerMapBuilding.ID == 1);
            foreach (int spell in new[] { FIREBALL, LIGHTNING })
            {
                float health = townHall.GetObjectData<LivingObjectData>().Health;
                int slot = Game.Player.SpellSlotsManager.Slots.FindIndex(s => ((SpellActionSlot)s).SpellEntityData.ID == spell);
                Assert.True(GameFixture.RunUntil(() => Game.Player.SpellSlotsManager.Slots[slot].CooldownFactor() >= 1f, 5));
                Assert.True(Cmd("g_useSpellSlotAt " + slot + " 67 27"));
                Assert.True(GameFixture.RunUntil(() => townHall.GetObjectData<LivingObjectData>().Health < health, 5));
            }
            Assert.True(Cmd("g_useUnitSlotAt 0 36 30"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 30));
            BattleManager battle = Game.BattleManager;
            Assert.Equal(BattleManager.BattleWonPlayer.Attacker, battle.WhoWon);
            Assert.Equal(BattleManager.FinishState.AllBuildings, battle.BattleFinishState);
            Assert.Equal(100, battle.CalculateScore(true));
            int score = battle.AttackerScore;
            GameFixture.RunUntil(() => Game.Player.PvPManager.PvPWon == won + 1, 5);
            Assert.Equal(won + 1, Game.Player.PvPManager.PvPWon);
            Assert.Equal(stars + 3, Game.Player.PvPManager.PvPStarCount);
            // The town hall went down whole, so all of it is looted and booked into the bank up to its limit.
            Assert.True(lootable > 0);
            Assert.Equal(lootable, battle.LootCollectedByAttacker((int)EResource.Gold));
            Assert.Equal(Math.Min(gold + lootable, Game.ResourceLimit(CurrencyType.Soft1)), Game.Player.Bank.SoftCurrency1);

            BackToTheBase(stars, won + 1);
            Assert.Equal(PhoenixGame.GameState.EditMode, Game.GlobalGameState);

            // The battle log lists the battle with its replay; watching it plays the recorded commands on their frames.
            Game.AttackLog = null;
            Assert.True(Cmd("g_pvpRequestLogs"));
            Assert.True(GameFixture.RunUntil(() => Game.AttackLog != null && Game.AttackLog.Exists(l => l.BattleId == battleId), 5));
            CBattleLog log = Game.AttackLog.Find(l => l.BattleId == battleId);
            Assert.True(log.PlayerWon);
            Assert.Equal(3, log.PlayerScore);
            Assert.NotEqual(0u, log.ReplayStorageId);

            Assert.True(Cmd("g_switchMode preload"));
            Assert.True(Cmd("g_playReplay " + log.BattleId + " " + log.ReplayStorageId + " true " + log.OpponentName));
            Assert.True(GameFixture.RunUntil(() => Game.GlobalGameState == PhoenixGame.GameState.ReplayMode && Game.BattleManager != battle
                && Game.BattleManager.BattleState == BattleManager.State.WarmUp, 10));
            Assert.Equal(battleId, Game.ReplaysManager.LastWatchedReplayId);   // fetched from the server, also for a name with spaces ("Player 2")
            Assert.True(Cmd("g_warmUpFinish"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 30));
            Assert.Equal(BattleManager.BattleWonPlayer.Attacker, Game.BattleManager.WhoWon);
            Assert.Equal(score, Game.BattleManager.AttackerScore);
            Assert.Equal(battle.TotalAttackerScore, Game.BattleManager.TotalAttackerScore);

            Assert.True(Cmd("g_endReplay"));
            Assert.True(GameFixture.RunUntil(() => Game.GlobalGameState == PhoenixGame.GameState.EditMode, 5));
            Assert.Equal(won + 1, Game.Player.PvPManager.PvPWon);
        }

        [Fact]
        public void RecruitedSwordsmenDestroyTheTownHall()
        {
            // Swordsmen (unit entity 2001, its level 1 record) beside Prepare's soldiers in the deck; only their slot is used.
            Prepare();
            Assert.True(Cmd("g_addUnits " + SWORDSMAN + " 5"));
            Cmd("g_addUnitsToDeck " + SWORDSMAN);
            Assert.True(Game.Player.Army.IsUnitInDeck(SWORDSMAN));
            int stars = Game.Player.PvPManager.PvPStarCount;
            int won = Game.Player.PvPManager.PvPWon;
            StartAttack();
            PhoenixActor townHall = Game.Scene.GetAllBuildings(1).Find(b => b.PlayerMapBuilding.ID == 1);
            float health = townHall.GetObjectData<LivingObjectData>().Health;
            int slot = Game.Player.UnitSlotsManager.Slots.FindIndex(s => ((UnitActionSlot)s).UnitEntity.ID == SWORDSMAN);
            Assert.True(GameFixture.RunUntil(() => Game.Player.UnitSlotsManager.Slots[slot].Validate(), 5));
            Assert.True(Cmd("g_useUnitSlotAt " + slot + " 36 30"));
            Assert.True(GameFixture.RunUntil(() => townHall.GetObjectData<LivingObjectData>().Health < health, 30));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 30));
            Assert.Equal(BattleManager.BattleWonPlayer.Attacker, Game.BattleManager.WhoWon);
            BackToTheBase(stars, won + 1);
            Cmd("g_removeUnitsFromDeck " + SWORDSMAN);
        }

        [Fact]
        public void RevengeAttacksThePlayerOfTheDefenceLog()
        {
            Prepare();
            // The second player attacks the first and loses.
            ulong attackId = 0;
            SecondAccount(other =>
            {
                attackId = other.Ask<CServer_PvPBattleStarted>(EMessageType.eClient_PvPStartBattle, new CClient_PvPStartBattle { SessionInfo = other.Session, DefenderId = Game.Player.ServerID },
                    EMessageType.eServer_PvPBattleStarted).BattleId;
                other.Net.SendMessage(EMessageType.eClient_BattleResult, new CClient_BattleResult { SessionInfo = other.Session, BattleId = attackId, AttackerWon = false });
                Thread.Sleep(200);
            });
            Game.DefenseLog = null;
            Assert.True(Cmd("g_pvpRequestLogs"));
            Assert.True(GameFixture.RunUntil(() => Game.DefenseLog != null && Game.DefenseLog.Exists(l => l.BattleId == attackId), 5));

            Assert.True(Cmd("g_switchMode preload"));
            Assert.True(Cmd("g_pvpBattleOpponent " + attackId));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.WarmUp && Game.EnemyPlayer != null, 10));
            Assert.Equal(Game.DefenseLog.Find(l => l.BattleId == attackId).AttackerId, Game.EnemyPlayer.ServerID);
            Assert.Equal(attackId, Game.BattleManager.RevengeBattleId);
            Assert.True(Cmd("g_warmUpFinish -1"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleId != 0, 5));
            Assert.True(Cmd("g_retreatFromBattle"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 10));
            Assert.True(Cmd("g_switchMode edit"));

            Assert.True(Cmd("g_pvpRequestLogs"));
            Assert.True(GameFixture.RunUntil(() => Game.DefenseLog.Find(l => l.BattleId == attackId).Revenged, 5));
        }

        /// <summary>
        /// Once the battle's result is registered (queued as it ends: the wins counted), the stars of before again, then
        /// the base: the edit screen that opens reads them, and the leagues test expects fewer than the leagues' 10.
        /// </summary>
        private static void BackToTheBase(int stars, int won)
        {
            GameFixture.RunUntil(() => Game.Player.PvPManager.PvPWon == won, 5);
            ArmyJobTests.SetBank(() => Game.Player.PvPMode.PvPStarCount = stars);
            Assert.True(Cmd("g_switchMode edit"));
        }

        /// <summary>The soldiers on the field once they have spawned.</summary>
        private static List<PhoenixActor> DeployedSoldiers()
        {
            List<PhoenixActor> soldiers = new List<PhoenixActor>();
            Assert.True(GameFixture.RunUntil(() => { soldiers.Clear(); Game.Scene.GetUnits(soldiers, true, PhoenixActorType.Unit); return soldiers.Count > 0; }, 5));
            return soldiers;
        }

        private static bool AllHaveHealth(List<PhoenixActor> units, float health)
        {
            return units.TrueForAll(u => u.GetObjectData<LivingObjectData>().Health == health);
        }

        [Fact]
        public void RuneSpecialStrengthensTheSoldiersCarryingTheRune()
        {
            Prepare();
            Assert.True(Cmd("g_runeAdd " + MIGHT_RUNE));
            int rune = Game.Player.Inventory.Runes[Game.Player.Inventory.Runes.Count - 1].InventoryID;
            Assert.True(Cmd("g_runeEquip unit " + SOLDIER + " " + rune));
            StartAttack();
            Assert.True(Cmd("g_useUnitSlotAt 0 36 30"));
            List<PhoenixActor> soldiers = DeployedSoldiers();
            float health = soldiers[0].GetObjectData<LivingObjectData>().Health;

            // The rune's special (buff 1101: 50 health for 8 s) goes to the soldiers that carry it; then it recharges (10 s).
            Assert.True(Cmd("g_runeUseSpecial " + rune + " true"));
            Assert.True(GameFixture.RunUntil(() => AllHaveHealth(soldiers, health + 50), 5));
            Assert.False(Cmd("g_runeUseSpecial " + rune + " true"));

            Assert.True(Cmd("g_retreatFromBattle"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 10));
            Assert.True(Cmd("g_switchMode edit"));
            Assert.True(Cmd("g_runeDisenchance " + rune));
        }

        [Fact]
        public void CallToArmsStrengthensTheSquadsAndTheReplayFileEndsTheSame()
        {
            Prepare();
            Assert.True(Cmd("g_getCallToArmsStatus"));
            Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CallToArms.Initialized, 5));
            int stars = Game.Player.PvPManager.PvPStarCount;
            int won = Game.Player.PvPManager.PvPWon;
            StartAttack();
            ulong battleId = Game.BattleManager.BattleId;
            uint attackerId = Game.Player.ServerID, defenderId = Game.EnemyPlayer.ServerID;
            Assert.True(Cmd("g_useUnitSlotAt 0 36 30"));
            List<PhoenixActor> soldiers = DeployedSoldiers();
            float health = soldiers[0].GetObjectData<LivingObjectData>().Health;

            // Call to arms gives the squads on the field the buff of the guild level (1102: 30 health for 15 s).
            Assert.True(Cmd("g_useCallToArmsAt " + Game.Player.ServerID + " 0 36 30"));
            Assert.True(GameFixture.RunUntil(() => AllHaveHealth(soldiers, health + 30), 5));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 30));
            BattleManager battle = Game.BattleManager;
            BackToTheBase(stars, battle.WhoWon == BattleManager.BattleWonPlayer.Attacker ? won + 1 : won);

            // The replay the game uploaded, written to a file by the server's console, plays the same battle again.
            string file = Path.Combine(Path.GetTempPath(), "battle" + battleId + ".replay");
            Assert.True(GameFixture.RunUntil(() => GameFixture.Server.ExecuteConsoleLine("replay " + battleId + " " + file).StartsWith("replay of"), 5));
            Assert.True(Cmd("g_playReplayFromFile " + file));
            Assert.True(GameFixture.RunUntil(() => Game.GlobalGameState == PhoenixGame.GameState.ReplayMode && Game.BattleManager != battle
                && Game.BattleManager.BattleState == BattleManager.State.WarmUp, 10));
            // Watched as its attacker, the replay gives each side the id it had in the battle.
            Assert.Equal(attackerId, Game.Player.ServerID);
            Assert.Equal(defenderId, Game.EnemyPlayer.ServerID);
            Assert.True(Cmd("g_warmUpFinish"));
            soldiers = DeployedSoldiers();
            Assert.True(GameFixture.RunUntil(() => AllHaveHealth(soldiers, health + 30), 10));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 30));
            Assert.Equal(battle.WhoWon, Game.BattleManager.WhoWon);
            Assert.Equal(battle.AttackerScore, Game.BattleManager.AttackerScore);
            Assert.True(Cmd("g_endReplay"));
            Assert.True(GameFixture.RunUntil(() => Game.GlobalGameState == PhoenixGame.GameState.EditMode, 5));
            File.Delete(file);
        }

        [Fact]
        public void BattleCommandsCheckTheStateAndTheirArguments()
        {
            Prepare();
            // Outside a battle
            Assert.False(Cmd("g_useUnitSlotAt 0 36 30"));
            Assert.False(Cmd("g_useSpellSlotAt 0 36 30"));
            Assert.False(Cmd("g_retreatFromBattle"));
            Assert.False(Cmd("g_switchMode"));

            // Warm-up: stop the counter, then the next opponent (allowed only once stopped)
            Assert.True(Cmd("g_switchMode preload"));
            Assert.True(Cmd("g_loadBattle"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.WarmUp && Game.EnemyPlayer != null, 10));
            Assert.False(Cmd("g_warmUpNextEnemy"));
            Assert.True(Cmd("g_warmUpStop"));
            Assert.Equal(BattleManager.State.None, Game.BattleManager.BattleState);
            Assert.False(Cmd("g_warmUpFinish -1"));
            Assert.True(Cmd("g_warmUpNextEnemy"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.WarmUp, 10));
            Assert.True(Cmd("g_switchMode edit"));

            StartAttack();
            Assert.True(Cmd("g_registerPvPBattle"));
            Assert.False(Cmd("g_warmUpFinish -1"));                // not in warm-up any more
            Assert.False(Cmd("g_warmUpStop"));
            Assert.False(Cmd("g_useUnitSlotAt 0 60 30"));          // beyond the territory border
            Assert.False(Cmd("g_useUnitSlotAt 9 36 30"));          // no such slot
            Assert.False(Cmd("g_useUnitSlotAt 0 x 30"));
            Assert.False(Cmd("g_endBattle nobody"));
            Assert.False(Cmd("g_registerPvPBattleResult 1 maybe 2 3 0 0 0 0 0 False"));
            Assert.False(Cmd("g_pvpBattleOpponent x"));
            Assert.True(Cmd("g_retreatFromBattle"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 10));
            Assert.True(Cmd("g_switchMode edit"));
        }

        /// <summary>A second player on the server stand-in: a login with a new anonymous id, as a second game would.</summary>
        private static void SecondAccount()
        {
            SecondAccount(other => { });
        }

        /// <summary>The second player logged in; then the requests of its game.</summary>
        private static void SecondAccount(Action<ServerConnection> requests)
        {
            using (ServerConnection other = new ServerConnection(GameFixture.Port, null, 424242))
                requests(other);
        }

        [Fact]
        public void AHigherTownHallLootsTheAdvantageShare()
        {
            Prepare();
            PlayerMapBuilding townHall = Game.Player.Map.Buildings.Find(b => b.ID == PhoenixGame.CurrentGameData.TownHallBuilding);
            int level = townHall.BuildingLevel;
            int stars = Game.Player.PvPManager.PvPStarCount;
            int won = Game.Player.PvPManager.PvPWon;
            try
            {
                // The player's town hall a level above the opponent's: the looter takes the lower share of advantage 1.
                ArmyJobTests.SetBank(() => townHall.BuildingLevel = level + 1);
                StartAttack();
                Assert.Equal(1, Game.Player.GetTownHallLevel() - Game.EnemyPlayer.GetTownHallLevel());
                float factor = PhoenixGame.CurrentGameData.AdvantageRiskFactor1;
                Assert.InRange(factor, 0.01f, PhoenixGame.CurrentGameData.BaseRiskFactor - 0.01f);
                int lootable = (int)(Game.EnemyPlayer.ResourceManager.GetResource(CurrencyType.Soft1) * factor);
                Assert.True(Cmd("g_useUnitSlotAt 0 36 30"));
                Assert.True(GameFixture.RunUntil(() => Game.BattleManager.BattleState == BattleManager.State.Finished, 60));
                Assert.Equal(BattleManager.BattleWonPlayer.Attacker, Game.BattleManager.WhoWon);
                Assert.True(lootable > 0);
                Assert.Equal(lootable, Game.BattleManager.LootCollectedByAttacker((int)EResource.Gold));
            }
            finally
            {
                ArmyJobTests.SetBank(() => townHall.BuildingLevel = level);
                BackToTheBase(stars, won + 1);
            }
        }
    }
}
