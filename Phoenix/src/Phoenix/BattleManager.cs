/*
 * Runs one battle from warm-up to result: it counts each side's scoring buildings, turns destroyed
 * buildings into score, star totals and league points, and decides who won and why. The game calls
 * InitializeFromGameData first, which zeroes scores, subscribes to actor destruction and enters
 * warm-up. ResetBattleManager then counts the starting buildings and sets up loot, and StartBattle
 * switches to Running and registers rune specials. Each Tick holds the warm-up clock until the map
 * has loaded, then checks the win rules in a fixed order. When one is met it queues a postponed
 * g_endBattle command and moves to Finishing; it also drives loot and rune specials.
 * GetBattleResultData packs the final figures for reporting.
 */
using System.Collections.Generic;
using UnityEngine;
using DalviVan;

namespace Phoenix
{
    public class BattleManager
    {
        /// <summary>
        /// Tick tests win rules only in Running, raises the warm-up-time-up event only in WarmUp,
        /// and returns at once in Finishing.
        /// </summary>
        public enum State
        {
            None,
            WarmUp,
            Running,
            Finishing,
            Finished
        }

        /// <summary>
        /// Which rule ended the battle; Tick sets it, and Cleanup puts it back to None.
        /// </summary>
        public enum FinishState
        {
            None,
            AllBuildings,
            Time,
            Score
        }

        public enum BattleWonPlayer
        {
            NoOne,
            Attacker,
            Defender
        }

        private PhoenixGame m_game = null;

        private int m_attackerScore;
        private int m_defenderScore;
        private int m_scoresToWin;
        /// <summary>
        /// Seconds of fixed game time after which Tick's time rules apply; negative lengths from
        /// game data are clamped to 0.
        /// </summary>
        private uint m_battleDuration;

        private State m_battleState;

        /// <summary>
        /// These four are filled by RecalculateBuildingsOnMap; each side's starting building score
        /// is the base of the opponent's win score.
        /// </summary>
        private int m_startupBuildingNumAttacker = 0;
        private int m_startupBuildingNumDefender = 0;
        private int m_startupBuildingScoreAttacker = 0;
        private int m_startupBuildingScoreDefender = 0;
        private float m_warmUpStartTime = 0.0f;

        private FinishState m_finishState;
        private TerritoryBorder m_territoryBorder = null;

        private BattleWonPlayer m_whoWon = BattleWonPlayer.NoOne;

        private bool m_timeIsUpEventInvoked = false;
        private long m_wallArchetype = 0;
        /// <summary>
        /// When set, Tick treats the battle clock as already at BattleLength, so the time-out rules
        /// can end the battle on the next Running tick.
        /// </summary>
        public bool m_endBattleWithCurrentState = false;
        private bool m_wasRetreat = false;
        /// <summary>
        /// Guards the ActorDestroyed subscription so repeated InitializeFromGameData calls do not
        /// add the handler twice.
        /// </summary>
        private bool m_eventAttached = false;
        private bool m_inPvp = false;
        private long m_battleStartTimestamp = 0;

        private int m_attackerBucket = 0;
        private int m_defenderBucket = 0;
        /// <summary>
        /// Derived in SetBuckets, and the two always add up to 100; UpdateLeaguePoints scales them
        /// by the score percentages.
        /// </summary>
        private int m_maxAttackerLeaguePointsToLoose = 0;
        private int m_maxAttackerLeaguePointsToWin = 0;
        private LootManager m_lootManager = null;

        public ulong BattleId { get; set; }
        public bool DevBattle { get; set; }

        public int TotalScore { get; set; }
        public int TotalAttackerScore { get; set; }
        public int TotalDefenderScore { get; set; }
        public ulong RevengeBattleId { get; set; }

        public int ItemReward { get; set; }
        public int RuneIdReward { get; set; }

        public bool ShowResupplyMana { get; set; }

        public State BattleState
        {
            get
            {
                return m_battleState;
            }
        }

        public int AttackerScore
        {
            get
            {
                return m_attackerScore;
            }
        }

        public int DefenderScore
        {
            get
            {
                return m_defenderScore;
            }
        }

        public FinishState BattleFinishState
        {
            get
            {
                return m_finishState;
            }
        }

        public BattleWonPlayer WhoWon
        {
            get
            {
                return m_whoWon;
            }
        }

        public int AttackerBuildingScore
        {
            get
            {
                return m_startupBuildingScoreAttacker;
            }
        }

        public int DefenderBuildingScore
        {
            get
            {
                return m_startupBuildingScoreDefender;
            }
        }

        public float WarmUpStartTime
        {
            get
            {
                return m_warmUpStartTime;
            }
        }

        public TerritoryBorder TerritoryBorder
        {
            get
            {
                return m_territoryBorder;
            }
        }

        public bool WasRetreat
        {
            get
            {
                return m_wasRetreat;
            }
        }

        public bool InPvp
        {
            get
            {
                return m_inPvp;
            }
        }

        public int AttackerLeaguePoints
        {
            get;
            private set;
        }

        public int DefenderLeaguePoints
        {
            get;
            private set;
        }

        public int MaxAttackerLeaguePointsToWin
        {
            get
            {
                return m_maxAttackerLeaguePointsToWin;
            }
        }

        public int MaxAttackerLeaguePointsTolLoose
        {
            get
            {
                return m_maxAttackerLeaguePointsToLoose;
            }
        }

        public int LootCollectedByAttacker(int resourceIndex)
        {
            return m_lootManager.GetAttackerLoot(resourceIndex);
        }

        public int LootCollectedByDefender(int resourceIndex)
        {
            return m_lootManager.GetDefenderLoot(resourceIndex);
        }

        public int AttackerTotalLoot(int index)
        {
            return m_lootManager.GetAttackerTotalLoot(index);
        }

        public int DefenderTotalLoot(int index)
        {
            return m_lootManager.GetDefenderTotalLoot(index);
        }

        /// <summary>
        /// In a solo mission (CurrentSoloMission is not -1) the attacker must reach the defender's
        /// full starting building score. Otherwise that score is scaled and rounded up, so 250
        /// points with a 0.55 multiplier gives 137.5, which becomes 138.
        /// </summary>
        public int AttackerWinScore
        {
            get
            {
                if (m_game.CurrentSoloMission != -1)
                {
                    return m_startupBuildingScoreDefender;
                }
                return Mathf.CeilToInt(m_startupBuildingScoreDefender * PhoenixGame.CurrentGameData.AttackerWinScoreMultiplier);
            }
        }

        /// <summary>
        /// Mirror of AttackerWinScore, based on the attacker's starting building score and the
        /// defender multiplier.
        /// </summary>
        public int DefenderWinScore
        {
            get
            {
                if (m_game.CurrentSoloMission != -1)
                {
                    return m_startupBuildingScoreAttacker;
                }
                return Mathf.CeilToInt(m_startupBuildingScoreAttacker * PhoenixGame.CurrentGameData.DefenderWinScoreMultiplier);
            }
        }

        /// <summary>
        /// Percentage of its win score a side has reached, rounded up and not capped at 100. For
        /// example, 90 points against a win score of 138 gives 65.2, which becomes 66.
        /// </summary>
        public int CalculateScore(bool attacker)
        {
            if (attacker)
            {
                int score = AttackerWinScore;
                return Mathf.CeilToInt((float)AttackerScore / (float)score * 100f);
            }
            else
            {
                int score = DefenderWinScore;
                return Mathf.CeilToInt((float)DefenderScore / (float)score * 100f);
            }
        }


        // Runes Specials

        class RuneSpecial
        {
            /// <summary>
            /// Recharge interval in seconds, compared against fixed game time in
            /// UpdateRuneSpecials.
            /// </summary>
            public Rune m_rune;
            public float m_interval;
            /// <summary>
            /// When this entry last queued an activation; it starts at the moment InitRuneSpecials
            /// registers it.
            /// </summary>
            public float m_lastActivationTime;
            /// <summary>
            /// Database ID of the unit carrying the rune, matched against unit slot entity IDs.
            /// </summary>
            public int m_unitWithRune;
            public int m_runeDBId;
            /// <summary>
            /// 0 for the local Player and 1 for EnemyPlayer, matching the loop index in
            /// InitRuneSpecials and UpdateRuneSpecials.
            /// </summary>
            public int m_playerIdx;
        };

        List<RuneSpecial> m_equippedRunesWithSpecials = new List<RuneSpecial>();
        /// <summary>
        /// While true, Tick keeps moving the warm-up start to the current time, so the warm-up
        /// countdown begins only once OnMapLoaded has run.
        /// </summary>
        private bool m_waitingForMapLoaded = true;

        /// <summary>
        /// Subscribes only to map loading here; the actor destruction handler is attached later by
        /// InitializeFromGameData.
        /// </summary>
        public BattleManager(PhoenixGame game)
        {
            m_game = game;
            m_inPvp = false;
            DevBattle = false;
            ShowResupplyMana = true;
            m_lootManager = new LootManager(game);
            m_waitingForMapLoaded = true;

            m_game.MapLoadedPrefabs += OnMapLoaded;            
        }

        /// <summary>
        /// Finalizer that removes the game event handlers through DettachEvents.
        /// </summary>
        ~BattleManager()
        {
            DettachEvents();
        }

        /// <summary>
        /// Removes the destruction handler only if it was attached and clears the flag, so a later
        /// InitializeFromGameData can attach it again. The map-load handler is removed whenever a
        /// game exists.
        /// </summary>
        public void DettachEvents()
        {
			if (m_eventAttached && m_game != null)
            {
                m_game.ActorDestroyed -= Instance_ActorDestroyed;
                m_eventAttached = false;
            }

            if (m_game != null)
            {
                m_game.MapLoadedPrefabs -= OnMapLoaded;
            }
        }

        public void SetPvp(bool val)
        {
            m_inPvp = val;
        }

        /// <summary>
        /// Cleanup runs before the null check, so a null gameData still zeroes the scores but
        /// leaves the state and event wiring unchanged.
        /// </summary>
        public void InitializeFromGameData(PhoenixGameData gameData)
        {
            Cleanup();

            m_wasRetreat = false;

            if (gameData == null)
            {
                return;
            }

            m_scoresToWin = gameData.MaxScores;

            // Casting a negative int straight to uint would wrap to a huge duration, so -5 is
            // turned into 0 first.
            m_battleDuration = (uint)(gameData.BattleLength < 0 ? 0 : gameData.BattleLength);

            if (!m_eventAttached)
            {
                m_game.ActorDestroyed += Instance_ActorDestroyed;
                m_eventAttached = true;
            }

            // Announces the zeroed scores that Cleanup produced.
            m_game.InvokeBattleScoreChanged(m_attackerScore, m_defenderScore);

            m_territoryBorder = new TerritoryBorder(m_game);

            m_battleState = State.WarmUp;

            // The Wall lookup comes last, so a missing archetype only logs an error; the warm-up
            // state and border above are already applied.
            ArchetypeData wallArchetype = PhoenixGame.ArchetypeDataManager.FindDataByName("Wall");
            if (wallArchetype == null)
            {
                PhoenixLog.LogError("Error: Cannot find Wall archetype in database!");
                return;
            }

            m_wallArchetype = ArchetypeData.IdToMask(wallArchetype.ID);
        }

        /// <summary>
        /// Relies on ResetBattleManager having set the start timestamp that the replay is
        /// initialized with. Replay recording is not started while the game is already playing a
        /// replay.
        /// </summary>
        public void StartBattle()
        {
            m_territoryBorder = new TerritoryBorder(m_game);
            m_battleState = State.Running;

            if (m_game.GlobalGameState != PhoenixGame.GameState.ReplayMode)
            {
                m_game.CommandsManager.EnableReplayQueue(true);
                m_game.ReplaysManager.InitializeReplay(m_battleStartTimestamp);
            }

            TotalScore = 0;

            // Must run after the state change; each rune's first activation comes at the earliest
            // one full interval after this moment.
            InitRuneSpecials();
        }

        /// <summary>
        /// CountBuildings adds to its ref argument, so both totals are zeroed before counting. Loot
        /// is initialized with the battle start timestamp, so that timestamp must be set before
        /// this runs.
        /// </summary>
        private void RecalculateBuildingsOnMap()
        {
            if (!DevBattle)
            {
                m_battleState = State.WarmUp;
                m_warmUpStartTime = m_game.Timer.FixedTimeInSeconds;
            }

            m_startupBuildingScoreDefender = 0;
            m_startupBuildingScoreAttacker = 0;
            m_startupBuildingNumAttacker = CountBuildings(true, ref m_startupBuildingScoreAttacker);
            m_startupBuildingNumDefender = CountBuildings(false, ref m_startupBuildingScoreDefender);
            m_warmUpStartTime = 0;

            m_lootManager.InitializeLoot(m_battleStartTimestamp);
        }
        /// <summary>
        /// A timestamp of 0 means use the current Unix time. It is stored before
        /// RecalculateBuildingsOnMap, which hands it to the loot manager. The warm-up clock and
        /// WarmUp state are then set last, whether or not this is a dev battle.
        /// </summary>
        public void ResetBattleManager(long timestamp = 0)
        {
            if (timestamp == 0)
            {
                timestamp = RealTime.UnixTimestamp;
            }
            m_battleStartTimestamp = timestamp;
            RecalculateBuildingsOnMap();
            m_warmUpStartTime = m_game.Timer.FixedTimeInSeconds;
            m_battleState = State.WarmUp;
        }
        /// <summary>
        /// Does not end anything at once: the next Running tick sees the flag and applies the
        /// time-out rules. A retreat also cuts the end-battle delay to 1.
        /// </summary>
        public void EndBattleTime(bool retreat = false)
        {
            m_endBattleWithCurrentState = true;
            m_wasRetreat = retreat;
        }

        /// <summary>
        /// With the state at None, Tick neither raises the warm-up event nor checks win rules until
        /// something sets a new state.
        /// </summary>
        public void StopWarmUp()
        {
            m_battleState=State.None;
            m_warmUpStartTime=m_game.Timer.FixedTimeInSeconds;
        }

        /// <summary>
        /// Also clears the warm-up event flag so the event can fire again. m_whoWon and
        /// m_endBattleWithCurrentState are left unchanged.
        /// </summary>
        public void Cleanup()
        {
            m_attackerScore = 0;
            m_defenderScore = 0;
            m_scoresToWin = 0;
            m_battleDuration = 0;
            m_finishState = FinishState.None;

            m_timeIsUpEventInvoked = false;

            m_game.InvokeBattleScoreChanged(m_attackerScore, m_defenderScore);
        }

        public void Tick()
        {
            PhoenixGame game = m_game;

            // Finishing stops all further updates, so loot and rune specials are processed for the
            // last time on the tick that set it.
            if (m_battleState == State.Finishing)
            {
                return;
            }

            if (m_battleState == State.None || m_battleState == State.WarmUp)
            {
                if (m_waitingForMapLoaded)
                {
                    m_warmUpStartTime = game.Timer.FixedTimeInSeconds;
                }
            }

            // Fires once per Cleanup, and never in replay mode. With a WarmUpDuration of 10, it
            // fires on the first tick at least 10 seconds after the warm-up start.
            if (m_battleState == State.WarmUp && !m_timeIsUpEventInvoked && (game.Timer.FixedTimeInSeconds - m_warmUpStartTime >= PhoenixGame.CurrentGameData.WarmUpDuration) && game.GlobalGameState != PhoenixGame.GameState.ReplayMode)
            {
                m_timeIsUpEventInvoked = true;
                game.InvokeBattleWarmUpTimeIsUp();
            }

            if (m_battleState != State.Running)
            {
                return;
            }

            float battleTime = game.Timer.FixedTimeInSeconds;

            // Since m_battleDuration is BattleLength clamped at 0, forcing the clock to
            // BattleLength makes every battleTime >= m_battleDuration test pass for non-negative
            // lengths.
            if(m_endBattleWithCurrentState)
            {
                battleTime = PhoenixGame.CurrentGameData.BattleLength;
            }

            //Update territory border

            if (m_territoryBorder != null)
            {
                m_territoryBorder.Update();
            }

            bool as_won = false;
            bool df_won = false;

            // The rules are tried in this order and the first one that holds wins, so the
            // attacker's rules take priority over the defender's on the same tick. If Scene is
            // null, CountBuildings returns 0 and this first check reports true.
            if (CheckBuildings(true)) // check if Attacker has destroyed all buildings
            {
                as_won = true;
                m_finishState = FinishState.AllBuildings;
            }
            else if (CheckSumBuildScore(true)) // check if Attacker has won by points
            {
                as_won = true;
                m_finishState = FinishState.Score;
            }
            else if (CheckScore(false, battleTime)) // check if Defender leads when time is up
            {
                df_won = true;
                m_finishState = FinishState.Time;
            }
            else if (CheckBuildings(false)) // check if Defender has destroyed all buildings
            {
                df_won = true;
                m_finishState = FinishState.AllBuildings;
            }
            else if (CheckSumBuildScore(false)) // check if Defender has won by points
            {
                df_won = true;
                m_finishState = FinishState.Score;
            }

            // A retreat ends after a delay of 1; otherwise the game data's DelayAfterBattle is
            // used.
            uint endBattleDelay = 1;
            if (!m_wasRetreat)
            {
                endBattleDelay = (uint)PhoenixGame.CurrentGameData.DelayAfterBattle;
            }

            if (as_won)
            {
                game.CommandsManager.QueueCommandLinePostponed(endBattleDelay, "g_endBattle attacker");

                m_battleState = State.Finishing;
                m_whoWon = BattleWonPlayer.Attacker;
            }
            else if (df_won)
            {
                game.CommandsManager.QueueCommandLinePostponed(endBattleDelay, "g_endBattle defender");

                m_battleState = State.Finishing;
                m_whoWon = BattleWonPlayer.Defender;
            }
            else if (battleTime >= m_battleDuration)
            {
                m_battleState = State.Finishing;
                if (m_game.Player.IsAttacker)
                {
                    m_whoWon = TotalScore > 0 ? BattleWonPlayer.Attacker : BattleWonPlayer.Defender;
                }
                else
                {
                    m_whoWon = TotalScore > -1 ? BattleWonPlayer.Defender : BattleWonPlayer.Attacker;
                }

                game.CommandsManager.QueueCommandLinePostponed(endBattleDelay, "g_endBattle " + (m_whoWon == BattleWonPlayer.Attacker ? "attacker" : "defender"));
                m_finishState = FinishState.Time;
            }

            // Loot is told whether this tick finished the battle. Production timestamps are
            // updated only on that final tick, because the next Tick returns early.
            m_lootManager.UpdateLoot(m_battleState == State.Finishing);
            UpdateRuneSpecials();

            if (m_battleState == State.Finishing)
            {
                m_lootManager.UpdateProductionTimestamps();
            }
        }

        /// <summary>
        /// Scales each raw score by its multiplier and divides by that side's win score, and only
        /// after the duration has passed. A tie returns false for both sides. For example, 40
        /// points with a 0.5 multiplier against a win score of 50 gives 0.4.
        /// </summary>
        private bool CheckScore(bool attacker, float fixedTime)
        {
            float scoreAttacker = m_attackerScore * PhoenixGame.CurrentGameData.AttackerWinScoreMultiplier;
            scoreAttacker /= AttackerWinScore;

            float scoreDefender = m_defenderScore * PhoenixGame.CurrentGameData.DefenderWinScoreMultiplier;
            scoreDefender /= DefenderWinScore;

            if (fixedTime >= m_battleDuration)
            {
                return attacker ? (scoreAttacker > scoreDefender) : (scoreDefender > scoreAttacker);
            }

            return false;
        }

        /// <summary>
        /// Counts the opponent's remaining scoring buildings; the score collected along the way is
        /// thrown away.
        /// </summary>
        private bool CheckBuildings(bool attacker)
        {
            int score = 0;
            int leftBuildingsCount = CountBuildings(!attacker, ref score);
            return leftBuildingsCount == 0;
        }

        /// <summary>
        /// Counts only buildings with positive ScorePoints whose BuildingEntityData exists and is
        /// AccountedForVictory, the same filter ApplyScore uses. Their points are added to
        /// cumulativeScore, which the caller must zero first.
        /// </summary>
        private int CountBuildings(bool attacker, ref int cumulativeScore)
        {
            if (m_game.Scene == null)
            {
                return 0;
            }

            List<PhoenixActor> controllableBuildings = new List<PhoenixActor>();
            m_game.Scene.GetUnits(controllableBuildings, attacker, PhoenixActorType.Building, true);

            int leftBuildingsCount = 0;

            for (int i = 0; i < controllableBuildings.Count; ++i)
            {
                BuildingData data = controllableBuildings[i].GetObjectData<BuildingData>();
                if (data != null && data.ScorePoints > 0)
                {
                    BuildingEntityData entity = PhoenixGame.BuildingEntityManager.FindDataByID(controllableBuildings[i].PlayerMapBuilding.ID);
                    if (entity == null)
                    {
                        continue;
                    }
                    if (!entity.AccountedForVictory)
                    {
                        continue;
                    }

                    cumulativeScore += data.ScorePoints;
                    ++leftBuildingsCount;
                }
            }

            return leftBuildingsCount;
        }

        /// <summary>
        /// True once a side's accumulated score reaches its win score; a win score of 0 is met at
        /// once.
        /// </summary>
        private bool CheckSumBuildScore(bool attacker)
        {
            if (!attacker)
            {

                return DefenderWinScore <= m_defenderScore;
            }
            return AttackerWinScore <= m_attackerScore;
        }

        /// <summary>
        /// Points count only while Running or Finishing, so the tick that set Finishing can still
        /// credit late destructions. In solo missions the destroyer's ScoreMultiplier applies, so a
        /// 20-point building destroyed with multiplier 3 gives 60. Actors without BuildingData, or
        /// not AccountedForVictory, add nothing.
        /// </summary>
        private void ApplyScore(PhoenixActor actorDestroyed, PhoenixActor attacker)
        {
            if (actorDestroyed == null || actorDestroyed.Player == null || (BattleState != State.Running && BattleState != State.Finishing))
            {
                return;
            }

            int scoreMultipliter = 1;

            if (attacker != null && m_game.CurrentSoloMission != -1)
            {
                AttackingObjectData attackingData = attacker.GetObjectData<AttackingObjectData>();
                if (attackingData != null)
                {
                    scoreMultipliter = attackingData.ScoreMultiplier;
                }
            }

            BuildingData data = actorDestroyed.GetObjectData<BuildingData>();
            if(data == null)
            {
                return;
            }

            BuildingEntityData entity = PhoenixGame.BuildingEntityManager.FindDataByID(actorDestroyed.PlayerMapBuilding.ID);
            if(entity == null)
            {
                return;
            }

            if(!entity.AccountedForVictory)
            {
                return;
            }
            
            // A destroyed attacker-owned building scores for the defender, and the other way
            // round.
            if (actorDestroyed.Player.IsAttacker)
            {
                m_defenderScore += (data.ScorePoints * scoreMultipliter);
            }
            else
            {
                m_attackerScore += (data.ScorePoints * scoreMultipliter);
            }

            m_game.InvokeBattleScoreChanged(m_attackerScore, m_defenderScore);

            UpdateTotalScore();
        }

        /// <summary>
        /// Turns each side's percentage into 0 to 3 stars using the game data thresholds, highest
        /// first. With thresholds of 30, 60 and 100, 72% gives 2 stars. TotalScore is attacker
        /// stars minus defender stars, so it ranges from -3 to 3.
        /// </summary>
        private void UpdateTotalScore()
        {
            int scoreAttacker = CalculateScore(true);
            int scoreDefender = CalculateScore(false);

            TotalAttackerScore = 0;
            if (scoreAttacker >= PhoenixGame.CurrentGameData.Star3Percents)
            {
                TotalAttackerScore = 3;
            }
            else if (scoreAttacker >= PhoenixGame.CurrentGameData.Star2Percents)
            {
                TotalAttackerScore = 2;
            }
            else if (scoreAttacker >= PhoenixGame.CurrentGameData.Star1Percents)
            {
                TotalAttackerScore = 1;
            }

            TotalDefenderScore = 0;
            if (scoreDefender >= PhoenixGame.CurrentGameData.Star3Percents)
            {
                TotalDefenderScore = 3;
            }
            else if (scoreDefender >= PhoenixGame.CurrentGameData.Star2Percents)
            {
                TotalDefenderScore = 2;
            }
            else if (scoreDefender >= PhoenixGame.CurrentGameData.Star1Percents)
            {
                TotalDefenderScore = 1;
            }

            TotalScore = TotalAttackerScore - TotalDefenderScore;
            UpdateLeaguePoints(scoreAttacker, scoreDefender);
        }

        /// <summary>
        /// Registers runes with a recharge time, equipped on a unit present in the deck, whose tier
        /// reaches EffectTier - 1. Entries from a previous battle are cleared first.
        /// </summary>
        private void InitRuneSpecials()
        {
            m_equippedRunesWithSpecials.Clear();

            // Player index 0 is the local Player and 1 is EnemyPlayer; the index is stored in each
            // entry for UpdateRuneSpecials.
            for (int pl = 0; pl < 2; ++pl)
            {
                Player player = (pl == 0) ? m_game.Player : m_game.EnemyPlayer;

                for (int r = 0; r < player.Inventory.Runes.Count; ++r)
                {
                    Rune rune = player.Inventory.Runes[r];
                    UnlockEntity entity = player.GetUnitWithRuneEquipped(rune.InventoryID);
                    if (entity != null)
                    {
                        ArmyData ad = player.Army.GetDeckDataByEntityID(entity.DatabaseID);
                        if (ad != null && ad.Amount != 0)
                        {
                            if (rune != null)
                            {
                                RuneEntityData re = null;
                                RuneData runeSpecial = null;
                                Rune runeUnused = null;

                                // re and runeSpecial are read only when this lookup succeeds.
                                if (player.GetRuneDatasFromInventoryID(rune.InventoryID, out runeUnused, out re, out runeSpecial, true))
                                {
                                    if (runeSpecial.SpecialRechargeTime != 0 && re.GetTierForXp(rune.Xp, PhoenixGame.RuneManager) >= (re.EffectTier - 1))
                                    {
                                        RuneSpecial rsp = new RuneSpecial();
                                        rsp.m_rune = rune;
                                        rsp.m_interval = runeSpecial.SpecialRechargeTime;
                                        // With a 30-second recharge registered at time 5, the
                                        // earliest activation is at time 35.
                                        rsp.m_lastActivationTime = m_game.Timer.FixedTimeInSeconds;
                                        rsp.m_unitWithRune = entity.DatabaseID;
                                        rsp.m_runeDBId = runeSpecial.ID;
                                        rsp.m_playerIdx = pl;

                                        m_equippedRunesWithSpecials.Add(rsp);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdateRuneSpecials()
        {
            float fix_time = m_game.Timer.FixedTimeInSeconds;

            Player[] players = { m_game.Player, m_game.EnemyPlayer };
            string[] suffix = { " true", " false" };

            // Every registered rune is checked against the player that owns it. The command
            // suffix tells which side is firing.
            for (int player_idx = 0; player_idx < 2; ++player_idx)
            {
                // An entry fires only when both the player's recorded activation time and the
                // entry's own time are at least one interval old. For example, with an interval of
                // 30, a player time of 40, an entry time of 20 and now at 65, the player delta is
                // 25, so nothing fires.
                for (int r = 0; r < m_equippedRunesWithSpecials.Count; ++r)
                {
                    RuneSpecial rsp = m_equippedRunesWithSpecials[r];

                    if (rsp.m_playerIdx != player_idx)
                    {
                        continue;
                    }

                    float last_activation_time = players[player_idx].GetRuneActivationTime(rsp.m_rune.InventoryID);
                    float delta = fix_time - last_activation_time;
                    float removeable_delta = fix_time - rsp.m_lastActivationTime;

                    if (delta >= rsp.m_interval && removeable_delta >= rsp.m_interval)
                    {
                        UnitActionSlot unitSlot = null;

                        foreach (var slot in players[player_idx].UnitSlotsManager.Slots)
                        {
                            UnitActionSlot target = (UnitActionSlot)slot;

                            if (rsp.m_unitWithRune == target.GetUnitEntityData().ID)
                            {
                                unitSlot = target;
                                break;
                            }
                        }

                        // The unit must have a slot and either remain in the deck with a nonzero
                        // amount or be on the scene carrying this rune. If not, the entry's time
                        // is not updated and the check repeats on the next tick.
                        if (unitSlot != null)
                        {
                            ArmyData ad = players[player_idx].Army.GetDeckDataByEntityID(rsp.m_unitWithRune);
                            if ((ad != null && ad.Amount != 0) || m_game.Scene.GetUnitsWithRuneCount(rsp.m_runeDBId, player_idx == 0) != 0)
                            {
                                m_game.CommandsManager.QueueCommandLine("g_runeUseSpecial " + rsp.m_rune.InventoryID + suffix[player_idx], null);
                                rsp.m_lastActivationTime = fix_time;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only buildings and units in battle mode count; destruction reported as coming from the
        /// map is ignored.
        /// </summary>
        private void Instance_ActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor attacker, bool fromMapDestroy)
        {
            if (actorDestroyed.ActorType != PhoenixActorType.Building && actorDestroyed.ActorType != PhoenixActorType.Unit)
            {
                return;
            }

            if (actorDestroyed.IsFromBattleMode && !fromMapDestroy)
            {
                ApplyScore(actorDestroyed, attacker);
            }
        }

        /// <summary>
        /// Releases the warm-up clock that Tick holds while the map is loading.
        /// </summary>
        private void OnMapLoaded()
        {
            m_waitingForMapLoaded = false;
        }

        /// <summary>
        /// Sets the state directly, with none of the timer or counting work that the other
        /// state-changing methods do.
        /// </summary>
        public void SetBattleState(State state)
        {
            m_battleState = state;
        }

        /// <summary>
        /// Worked example: BaseLeaguePoints 30, buckets 5 and 3 with BucketDifferencePoints 2, and
        /// town halls 4 and 6 with CastleLevelDifferencePoints 3. That gives 30 + 4 - 6 = 28 points
        /// to lose and 72 to win. The attacker then starts at -28 and the defender at the minimum
        /// gain.
        /// </summary>
        public void SetBuckets(int attackerBucket, int defenderBucket)
        {
            m_attackerBucket = attackerBucket;
            m_defenderBucket = defenderBucket;

            m_maxAttackerLeaguePointsToLoose = PhoenixGame.CurrentGameData.BaseLeaguePoints +
            ((attackerBucket - defenderBucket) * PhoenixGame.CurrentGameData.BucketDifferencePoints) +
            ((m_game.Player.GetTownHallLevel() - m_game.EnemyPlayer.GetTownHallLevel()) * PhoenixGame.CurrentGameData.CastleLevelDifferencePoints);

            m_maxAttackerLeaguePointsToWin = 100 - m_maxAttackerLeaguePointsToLoose;

            DefenderLeaguePoints = PhoenixGame.CurrentGameData.MinDefenderLeaguePointsToGain;
            AttackerLeaguePoints = -m_maxAttackerLeaguePointsToLoose;
        }

        /// <summary>
        /// The attacker gains only with a strictly higher percentage than the defender and strictly
        /// above Star1Percents; casts truncate toward zero. With 72 to win, 80% against 10% gives
        /// the attacker 57 and the defender -64. Otherwise, with 28 to lose, 25% against 50% gives
        /// the attacker -21 and the defender 14, which is raised to the minimum gain if it is below
        /// it.
        /// </summary>
        public void UpdateLeaguePoints(int attackerPercentage, int defenderPercentage)
        {
            int attackerLeaguePoints = 0;
            int defenderLeaguePoints = 0;

            if (attackerPercentage > defenderPercentage && attackerPercentage > PhoenixGame.CurrentGameData.Star1Percents)
            {
                attackerLeaguePoints = (int)(m_maxAttackerLeaguePointsToWin * (attackerPercentage / 100f));
                defenderLeaguePoints = -(int)(m_maxAttackerLeaguePointsToWin * (1.0f - ((float)(defenderPercentage / 100f))));
            }
            else
            {
                attackerLeaguePoints = -(int)(m_maxAttackerLeaguePointsToLoose * (1.0f - ((float)attackerPercentage / 100.0f)));
                defenderLeaguePoints = (int)(m_maxAttackerLeaguePointsToLoose * (float)defenderPercentage / 100.0f);
                defenderLeaguePoints = (defenderLeaguePoints < PhoenixGame.CurrentGameData.MinDefenderLeaguePointsToGain) ? PhoenixGame.CurrentGameData.MinDefenderLeaguePointsToGain : defenderLeaguePoints;
            }

            AttackerLeaguePoints = attackerLeaguePoints;
            DefenderLeaguePoints = defenderLeaguePoints;
            m_game.InvokeBattleLeaguePointsUpdated();
        }

        /// <summary>
        /// Attacker loot is filled in only when TotalScore is above 0 and otherwise stays 0.
        /// Resource index 0 fills the gold fields and index 1 the elixir fields. The percentages
        /// are recomputed at call time.
        /// </summary>
        public BattleResultData GetBattleResultData()
        {
            BattleResultData retVal = new BattleResultData();
            retVal.BattleId = BattleId;
            retVal.DefenderId = m_game.EnemyPlayer.ServerID;
            retVal.AttackerWon = (WhoWon == BattleWonPlayer.Attacker);
            retVal.IsGhost = m_game.EnemyPlayer.IsGhost;

            if(TotalScore > 0)
            {
                retVal.AttackerGoldContainersLoot = m_lootManager.GetAttackerContainerLoot(0);
                retVal.AttackerElixirContainersLoot = m_lootManager.GetAttackerContainerLoot(1);
                retVal.AttackerGoldFactoriesLoot = m_lootManager.GetAttackerFactoriesLoot(0);
                retVal.AttackerElixirFactoriesLoot = m_lootManager.GetAttackerFactoriesLoot(1);
            }

            retVal.DefenderGoldContainersLoot = m_lootManager.GetDefenderContainerLoot(0);
            retVal.DefenderElixirContainersLoot = m_lootManager.GetDefenderContainerLoot(1);
            retVal.DefenderGoldFactoriesLoot = m_lootManager.GetDefenderFactoriesLoot(0);
            retVal.DefenderElixirFactoriesLoot = m_lootManager.GetDefenderFactoriesLoot(1);

            retVal.AttackerPercentage = CalculateScore(true);
            retVal.DefenderPercentage = CalculateScore(false);

            retVal.AttackerLootedBuildings = m_lootManager.AttackerLootableBuildings;
            retVal.DefenderLootedBuildings = m_lootManager.DefenderLootableBuildings;

            return retVal;
        }
    }

    /// <summary>
    /// Plain data holder filled by BattleManager.GetBattleResultData.
    /// </summary>
    public class BattleResultData
    {
        public ulong BattleId;
        public uint DefenderId;
        public bool AttackerWon;
        public bool IsGhost;

        public int AttackerGoldContainersLoot;
        public int AttackerElixirContainersLoot;

        public int AttackerGoldFactoriesLoot;
        public int AttackerElixirFactoriesLoot;

        public int DefenderGoldContainersLoot;
        public int DefenderElixirContainersLoot;

        public int DefenderGoldFactoriesLoot;
        public int DefenderElixirFactoriesLoot;

        public int AttackerPercentage;
        public int DefenderPercentage;

        public List<LootableBuilding> AttackerLootedBuildings;
        public List<LootableBuilding> DefenderLootedBuildings;
    }
}
