using DalviVan;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The solo jobs as the game's buttons send them, on the booted game: chapter 0 with missions 30 and
    /// 31 (their maps GameData/PlayersMaps/solo_mission1/2, a town hall each; mission ids are bits of
    /// SoloMode.MissionProgress, so they stay below 256; record 0 is the finished start the first mission hangs on;
    /// mission 30's rune comes from gatcha machine 5001).
    /// The battle is fought with the soldiers of BattleJobTests.
    /// </summary>
    public class SoloJobTests
    {
        private static PhoenixGame Game { get { return GameFixture.Game; } }

        private static bool Cmd(string line)
        {
            ConsoleCommandArgs args = new ConsoleCommandArgs();
            Game.CommandsManager.QueueCommandLine(line, args);
            Assert.True(GameFixture.RunUntil(() => args.Args != null, 5), line + " did not run");
            return args.Result;
        }

        [Fact]
        public void FinishingAMissionMarksItDoneAndItsRewardAndChestAreCollectedOnce()
        {
            BattleJobTests.Prepare();
            SoloManager solo = Game.Player.SoloManager;
            Assert.False(solo.IsMissionAvailable(PhoenixGame.SoloMapsManager.FindDataByID(31)));   // its parent is not done
            Assert.False(Cmd("g_startMission 31"));
            Assert.False(Cmd("g_collectChest 0 1"));                                           // no stars yet

            int runes = Game.Player.Inventory.Runes.Count;
            Assert.True(Cmd("g_startMission 30"));
            Assert.True(GameFixture.RunUntil(() => Game.BattleManager != null && Game.BattleManager.BattleState == BattleManager.State.WarmUp
                && Game.EnemyPlayer != null && Game.CurrentSoloMission == 30, 10));
            Assert.False(Game.BattleManager.InPvp);
            Assert.True(Cmd("g_warmUpFinish 30"));
            Assert.True(Cmd("g_useUnitSlotAt 0 36 30"));
            Assert.True(GameFixture.RunUntil(() => Game.Player.SoloManager.WasMissionFinished(30), 30));
            Assert.Equal(BattleManager.BattleWonPlayer.Attacker, Game.BattleManager.WhoWon);
            solo = Game.Player.SoloManager;                                                       // the battle made the player anew
            Assert.Equal(3, solo.GetMissionScore(30));
            int gold, elixir;                                                                     // all its panel showed left: the map's bank, none looted before
            solo.GetMissionLoot(30, out gold, out elixir);
            Assert.Equal(new[] { 200, 100 }, new[] { gold, elixir });
            Assert.Equal(runes + 1, Game.Player.Inventory.Runes.Count);                          // the rune the server drew from the mission's gatcha machine (521)
            Assert.Equal(-1, Game.CurrentSoloMission);
            Assert.True(Cmd("g_switchMode edit"));

            int gems = Game.Player.Bank.HardCurrency;                                             // gold and elixir sit at the town hall's cap
            Assert.True(Cmd("g_collectMissionReward 30 mission"));
            Assert.Equal(gems + 5, Game.Player.Bank.HardCurrency);
            Assert.False(Cmd("g_collectMissionReward 30 mission"));
            Assert.Equal(gems + 5, Game.Player.Bank.HardCurrency);
            Assert.False(Cmd("g_collectMissionReward 30 chest"));

            Assert.True(Cmd("g_collectChest 0 1"));
            Assert.False(Cmd("g_collectChest 0 1"));
            Assert.False(Cmd("g_collectChest 0 2"));                                           // 6 stars needed
            Assert.False(Cmd("g_startMission 30"));                                               // finished
            Assert.True(Game.Player.SoloManager.IsMissionAvailable(PhoenixGame.SoloMapsManager.FindDataByID(31)));
            Assert.False(Cmd("g_finishCurrentMission 31 3"));                                     // not the current mission
        }

        [Fact]
        public void TaskDoneByItsTreeUnlocksPvPPaysOnceAndMissionsAreMarkedSeen()
        {
            // Task 1 (PhoenixGameData.TaskToUnlockPVP) is done when its tree (BehaviorTrees/task_pvp_unlock) finds mission 30 finished.
            if (!Game.Player.SoloManager.WasMissionFinished(30))
            {
                FinishingAMissionMarksItDoneAndItsRewardAndChestAreCollectedOnce();
            }
            Assert.True(GameFixture.RunUntil(() => Game.Player.SoloManager.IsPvpEnabled(), 10));
            Assert.Contains(1, Game.Player.SoloMode.TaskRewardsQueue);
            Assert.DoesNotContain(1, Game.Player.SoloManager.CurrentTasks);

            int gems = Game.Player.Bank.HardCurrency;
            Assert.True(Cmd("g_collectMissionReward 1 task"));
            Assert.Equal(gems + 3, Game.Player.Bank.HardCurrency);
            Assert.False(Cmd("g_collectMissionReward 1 task"));
            Assert.Equal(gems + 3, Game.Player.Bank.HardCurrency);

            Assert.True(Cmd("g_markAllMissionsSeen"));
            Assert.Equal(new[] { -1 }, Game.Player.SoloMode.CurrentTask.ToArray());
        }

        [Fact]
        public void PvpStarRewardIsAddedOnceAndTheLastSeenRewardIsKept()
        {
            GameFixture.Boot();
            int gems = Game.Player.Bank.HardCurrency;
            Assert.False(Game.Player.PvPManager.IsRewardCollected(70));
            Cmd("g_collectPvpReward 70");                                                          // stage 70: 7 gems
            Assert.True(Game.Player.PvPManager.IsRewardCollected(70));
            Assert.Equal(gems + 7, Game.Player.Bank.HardCurrency);
            Cmd("g_collectPvpReward 70");                                                          // collected: nothing more
            Assert.Equal(gems + 7, Game.Player.Bank.HardCurrency);

            int seen = Game.Player.PvPMode.PvPLastRewardSeen;
            Assert.True(Cmd("g_setLastRewardSeen 2"));
            Assert.Equal(2, Game.Player.PvPMode.PvPLastRewardSeen);
            Assert.False(Cmd("g_setLastRewardSeen -1"));
            Assert.Equal(2, Game.Player.PvPMode.PvPLastRewardSeen);
            ServerSecurityCheck.IsPlayerDataInitializing = true;                                   // -1 (none seen yet) is no value the command takes: restore it as the loader would
            try { Game.Player.PvPMode.PvPLastRewardSeen = seen; }
            finally { ServerSecurityCheck.IsPlayerDataInitializing = false; }
        }
    }
}
