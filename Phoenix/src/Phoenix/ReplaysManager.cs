/*
 * Records, caches and plays back battle replays and tracks which defense replays the player has
 * seen. InitializeReplay starts a recording by snapshotting both players. StoreReplay finishes it
 * by appending the command queue's replay commands and queuing the replay for upload. Replay bytes
 * fetched from the server are cached under the battle log ID set by RequestReplay. The watched
 * list and the last defense battle ID persist in GameSettings, are loaded in the constructor, and
 * are reconciled with the game's DefenseLog by UpdateWatchedReplays to find new attacks. A
 * separate tutorial path loads a bundled replay, puts the current player in as defender and
 * inserts a matching battle log entry.
 */
using DalviVan;
using static DalviVan.GameFramework.GameBase;
using LocalizationKit;
using Newtonsoft.Json;
using ProtoBuf.Meta;
using Phoenix.NetProtocol;
using System;
using System.Collections.Generic;
using System.IO;

namespace Phoenix
{
    public class ReplaysManager
    {
        PhoenixGame m_game;
        Replay m_currentReplay;

        /// <summary>
        /// Replays keyed by battle log ID. This class never removes entries, so a replay fetched
        /// once is played from memory afterwards.
        /// </summary>
        Dictionary<ulong, Replay> m_cachedReplays;
        /// <summary>
        /// Battle log ID of the latest server fetch. CreateAndAddToCache files whatever bytes
        /// arrive next under this ID.
        /// </summary>
        ulong m_requestedBattleLogId;

        // all these for battle log
        List<ulong> m_newAttacks;                   // all new defenderLogs (after the last battle we watched)

        List<ulong> m_replaysWatched;               // this is for battle log - if one replay from defense log has not been watched, offer "new attacks" (eye) button, only locally

        /// <summary>
        /// Set when the tutorial replay starts with the player as defender. It makes the next
        /// switch to edit mode open the inbox once.
        /// </summary>
        bool m_initialReplayOpenLogs;
        /// <summary>
        /// Newest defense battle ID seen at the last check, persisted under LAST_DEFENSE_BATTLE.
        /// Only IDs above it count as new attacks.
        /// </summary>
        ulong m_lastDefenseBattle;

        public Replay LastReplay { get; set; }
        public bool IsDefending { get; set; }
        public List<ulong> NewAttacks { get { return m_newAttacks; } private set { m_newAttacks = value; } }
        /// <summary>
        /// Returns the battle log ID of the last server fetch request; a cache hit in RequestReplay
        /// leaves it unchanged.
        /// </summary>
        public ulong LastWatchedReplayId { get { return m_requestedBattleLogId; } }

        /// <summary>
        /// Persisted state is loaded before the state-change subscription, which lets the tutorial
        /// inbox popup be shown on entering edit mode.
        /// </summary>
        public ReplaysManager(PhoenixGame game)
        {
            m_game = game;
            m_cachedReplays = new Dictionary<ulong, Replay>();
            m_replaysWatched = new List<ulong>();
            m_newAttacks = new List<ulong>();

            LoadReplaysWatched();
            LoadLastDefenseBattle();

            m_game.GlobalGameStateChanged += OnGlobalGameStateChanged;
        }

        /// <summary>
        /// Starts a recording by serializing both players as they are now and storing their names,
        /// server IDs and the battle time; StoreReplay adds the commands later. The security flag
        /// stays raised for the whole snapshot and is lowered at the end.
        /// </summary>
        public void InitializeReplay(long battleTimestamp)
        {
            //avoid serialization checks
            global::ServerSecurityCheck.IsPlayerDataInitializing = true;

            m_currentReplay = new Replay();
            m_currentReplay.Attacker = m_game.Player.SerializeToBytes();
            m_currentReplay.Defender = m_game.EnemyPlayer.SerializeToBytes();
            m_currentReplay.AttackerName = m_game.Player.Name;
            m_currentReplay.DefenderName = m_game.EnemyPlayer.Name;
            m_currentReplay.AttackerId = m_game.Player.ServerID;
            m_currentReplay.DefenderId = m_game.EnemyPlayer.ServerID;
            m_currentReplay.Timestamp = battleTimestamp;

            if (m_game.Player.GuildID != 0)
            {
                // The level is set only when the player has a guild and its data is loaded.
                var guildLevel = m_game.GuildManager?.CurrentGuildData?.Level;
                if (guildLevel != null)
                {
                    m_currentReplay.AttackerGuildLevel = (uint)guildLevel;
                }
            }

            //put serialization checks back
            global::ServerSecurityCheck.IsPlayerDataInitializing = false;
        }

        /// <summary>
        /// Ends a recording. If there are no replay commands, or no replay was initialized, it logs
        /// a warning and returns, keeping any initialized replay. Otherwise it copies each command
        /// with its execution frame cast to int, moves the replay to LastReplay, turns off the
        /// replay queue and queues the upload with the current BattleId.
        /// </summary>
        public void StoreReplay()
        {
            List<CommandQueueItem> replayCommands = m_game.CommandsManager.GetReplayCommands();

            if (replayCommands.Count == 0)
            {
                PhoenixLog.LogWarning("No replay commands to store");
                return;
            }

            if (m_currentReplay == null)
            {
                PhoenixLog.LogWarning("Replay not initialized");
                return;
            }

            //avoid check
            global::ServerSecurityCheck.IsPlayerDataInitializing = true;

            for (int i = 0; i < replayCommands.Count; ++i)
            {
               m_currentReplay.Commands.Add(new ReplayCommand() { Command = replayCommands[i].Command, Frame = (int)replayCommands[i].FrameToExecute });
            }
            
            //return the check
            global::ServerSecurityCheck.IsPlayerDataInitializing = false;

            // cache last replay
            LastReplay = m_currentReplay;
            // With the current replay cleared, calling StoreReplay again without a new
            // InitializeReplay only logs a warning.
            m_currentReplay = null;
            
            m_game.CommandsManager.EnableReplayQueue(false);
            m_game.CommandsManager.QueueCommandLine("g_sendReplayToServer", new global::ReplayCommandArgs() { Replay = LastReplay, BattleLogId = m_game.BattleManager.BattleId });
        }

        /// <summary>
        /// Plays from the cache when it can; otherwise it records the ID and asks the server, whose
        /// reply goes through CreateAndAddToCache. Viewing as defender marks the battle watched and
        /// saves the list at once.
        /// </summary>
        public void RequestReplay(ulong battleLogId, uint replayStorageId, bool asAttacker)
        {
            IsDefending = !asAttacker;

            if (!asAttacker && !m_replaysWatched.Contains(battleLogId))
            {
                m_replaysWatched.Add(battleLogId);
                SaveReplaysWatched();
            }

            if (m_cachedReplays.ContainsKey(battleLogId))
            {
                m_game.PlayReplay(m_cachedReplays[battleLogId]);
            }
            else
            {
                m_requestedBattleLogId = battleLogId;
                m_game.GetReplayFromServer(replayStorageId, battleLogId);
            }
        }

        /// <summary>
        /// Returns null and leaves the cache unchanged when the bytes fail to parse or a replay is
        /// already cached under the requested ID.
        /// </summary>
        public Replay CreateAndAddToCache(byte[] replayData)
        {
            Replay resultReplay = ReplayFromBytes(replayData);
            if (resultReplay == null || m_cachedReplays.ContainsKey(m_requestedBattleLogId))
            {
                return null;
            }

            m_cachedReplays.Add(m_requestedBattleLogId, resultReplay);

            return resultReplay;
        }

        public bool WasReplayWatched(ulong battleId)
        {
            return m_replaysWatched.Contains(battleId);
        }

        /// <summary>
        /// First drops watched IDs that no longer appear in DefenseLog, stepping i back after each
        /// removal so the next entry is not skipped. Then it adds every entry with an incompatible
        /// replay version to the watched list, so those count toward the total HaveReplaysUnwatched
        /// compares. The list is saved even when DefenseLog is null, and the result comes from
        /// UpdateNewDefenseBattles.
        /// </summary>
        public bool UpdateWatchedReplays()
        {
            if (m_game.DefenseLog != null)
            {
                for (int i = 0; i < m_replaysWatched.Count; i++)
                {
                    bool defenseLogsContained = false;
                    for (int j = 0; j < m_game.DefenseLog.Count; ++j)
                    {
                        if (m_game.DefenseLog[j].BattleId == m_replaysWatched[i])
                        {
                            defenseLogsContained = true;
                            break;
                        }
                    }

                    if (!defenseLogsContained)
                    {
                        m_replaysWatched.RemoveAt(i);
                        --i;
                    }
                }

                for (int i = 0; i < m_game.DefenseLog.Count; ++i)
                {
                    if (!PhoenixGame.CurrentGameData.IsReplayCompatible((uint)m_game.DefenseLog[i].ReplayVersion) &&
                        !m_replaysWatched.Contains(m_game.DefenseLog[i].BattleId))
                    {
                        m_replaysWatched.Add(m_game.DefenseLog[i].BattleId);
                     }
                }
            }

            SaveReplaysWatched();
            return UpdateNewDefenseBattles();
        }

        /// <summary>
        /// Compares counts only. Once UpdateWatchedReplays has trimmed the list to IDs present in
        /// DefenseLog, a lower watched count means some entry is unwatched. The tutorial path adds
        /// ID 0 to both sides.
        /// </summary>
        public bool HaveReplaysUnwatched()
        {
            if (m_game.DefenseLog == null)
            {
                return false;
            }

            return (m_replaysWatched.Count != m_game.DefenseLog.Count);
        }

        void SaveReplaysWatched()
        {
            // Stored as an indented JSON array of IDs.
            string replaysWatched = JsonConvert.SerializeObject(m_replaysWatched, Formatting.Indented);
            GameSettings.SetString(SettingsKey.REPLAYS_WATCHED, replaysWatched);
        }

        /// <summary>
        /// An empty or missing setting keeps the empty list created in the constructor.
        /// </summary>
        void LoadReplaysWatched()
        {
            string replaysWatched = GameSettings.GetString(SettingsKey.REPLAYS_WATCHED, "");

            if (string.IsNullOrEmpty(replaysWatched))
            {
                return;
            }

            m_replaysWatched = JsonConvert.DeserializeObject<List<ulong>>(replaysWatched);
        }

        void LoadLastDefenseBattle()
        {
            string lastBattle = GameSettings.GetString(SettingsKey.LAST_DEFENSE_BATTLE, "0");
            // A setting that fails to parse leaves the field at 0, so every positive battle ID
            // counts as newer.
            ulong.TryParse(lastBattle, out m_lastDefenseBattle);
        }

        /// <summary>
        /// Scans DefenseLog from index 0 and keeps entries whose IDs are above both the stored last
        /// defense battle and the player's LastWatchedReplay and whose replay version is
        /// compatible. The first entry that fails any test ends the scan. Entry 0's ID is then
        /// stored as the new last defense battle, so the same attacks are not reported again.
        /// Example: stored 100, watched 95 and log IDs 120, 110, 90 give new attacks 120 and 110
        /// and store 120. If any were found, entry 0's replay is requested as defender and true is
        /// returned.
        /// </summary>
        bool UpdateNewDefenseBattles()
        {
            if (m_game.DefenseLog == null || m_game.DefenseLog.Count == 0)
            {
                return false;
            }

            // With no live Player, the player is rebuilt from the stored blob.
            Player player = m_game.Player;
            if (player == null)
            {
                player = Player.CreateFromBytes(m_game.PlayerBlob);
            }

            ulong lastWatchedBattle = player.LastWatchedReplay;
            ulong lastDefenseBattle = m_game.DefenseLog[0].BattleId;

            m_newAttacks.Clear();

            for (int i = 0; i < m_game.DefenseLog.Count; ++i)
            {
                if (m_game.DefenseLog[i].BattleId > m_lastDefenseBattle && m_game.DefenseLog[i].BattleId > lastWatchedBattle &&
                    PhoenixGame.CurrentGameData.IsReplayCompatible((uint)m_game.DefenseLog[i].ReplayVersion))
                {
                    m_newAttacks.Add(m_game.DefenseLog[i].BattleId);
                }
                else
                {
                    break;
                }
            }

            m_lastDefenseBattle = lastDefenseBattle;
            GameSettings.SetString(SettingsKey.LAST_DEFENSE_BATTLE, m_lastDefenseBattle.ToString());

            if (m_newAttacks.Count > 0)
            {
                RequestReplay(m_game.DefenseLog[0].BattleId, m_game.DefenseLog[0].ReplayStorageId, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the tutorial flag is set and not 1 (a missing flag counts as 1) and more
        /// than CustomReplayTime has passed since REPLAY_INITIALBATTLETIME, measured against
        /// RealTime.UnixTimestamp.
        /// </summary>
        public bool IsCustomReplayAvailable()
        {
            if (GameSettings.GetInt(SettingsKey.REPLAY_INITIALBATTLEPLAYED, 1) == 1)
            {
                return false;
            }

            long timeSets = long.Parse(GameSettings.GetString(SettingsKey.REPLAY_INITIALBATTLETIME, "0"));

            if (RealTime.UnixTimestamp - timeSets > PhoenixGame.CurrentGameData.CustomReplayTime)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Setting the flag to 1 first makes IsCustomReplayAvailable return false from now on;
        /// loading the bundled replay asset is then handed to the game.
        /// </summary>
        public void RequestCustomReplay()
        {
            GameSettings.SetInt(SettingsKey.REPLAY_INITIALBATTLEPLAYED, 1);
            IsDefending = true;

            AssetPath defaultReplay = new AssetPath() { BundleName = "PlayersMaps", Path = "BattleReplay.replay.bytes" };

            m_game.InvokeLoadReplayBytes(defaultReplay);
        }

        /// <summary>
        /// A null replay sends the game back to edit mode. With replaceDefender, the recorded
        /// defender is swapped for the current player and the player's two soft currencies are
        /// saved for InsertBaseBattleLog. Then PlayReplay(null) is called, the tutorial log entry
        /// is added and ID 0 is marked watched.
        /// </summary>
        public void SetCustomReplay(Replay _replay, bool replaceDefender)
        {
            if (_replay == null)
            {
                m_game.CommandsManager.QueueCommandLine("g_switchMode edit", null);
                return;
            }

            LastReplay = _replay;
            
            if (replaceDefender)
            {
                //set up player data, but without checks
                global::ServerSecurityCheck.IsPlayerDataInitializing = true;

                LastReplay.Defender = m_game.Player.SerializeToBytes();
                GameSettings.SetInt(SettingsKey.REPLAY_INITIALBATTLEGOLD, m_game.Player.Bank.SoftCurrency1);
                GameSettings.SetInt(SettingsKey.REPLAY_INITIALBATTLEELIXIR, m_game.Player.Bank.SoftCurrency2);

                //put data security back
                global::ServerSecurityCheck.IsPlayerDataInitializing = false;

                m_initialReplayOpenLogs = true;
                m_game.PlayReplay(null);
                InsertBaseBattleLog();

                m_replaysWatched.Add(0);
                SaveReplaysWatched();
            }
        }

        /// <summary>
        /// Does nothing while the tutorial flag is 0 (a missing flag counts as 0). Otherwise it
        /// builds a lost defense entry with ID 0 and opponent score 3. The saved gold and elixir
        /// amounts, 500 each if unsaved, are subtracted from the entry's values, and the tutorial
        /// time becomes its end time. DefenseLog is created if needed.
        /// </summary>
        public void InsertBaseBattleLog()
        {
            if (GameSettings.GetInt(SettingsKey.REPLAY_INITIALBATTLEPLAYED, 0) == 0)
            {
                return;
            }

            //set battle log data, but without security checks
            global::ServerSecurityCheck.IsPlayerDataInitializing = true;

            CBattleLog battleLog = new CBattleLog();
            battleLog.BattleId = 0;
            battleLog.AttackerId = 0;
            battleLog.DefenderId = 0;
            battleLog.OpponentName = Loc._("tuto_attacker_name");
            battleLog.PlayerWon = false;
            battleLog.OpponentScore = 3;
            battleLog.PlayerGold -= GameSettings.GetInt(SettingsKey.REPLAY_INITIALBATTLEGOLD, 500);
            battleLog.PlayerElixir -= GameSettings.GetInt(SettingsKey.REPLAY_INITIALBATTLEELIXIR, 500);
            battleLog.EndTime = long.Parse(GameSettings.GetString(SettingsKey.REPLAY_INITIALBATTLETIME, "0"));

            if (m_game.DefenseLog == null)
            {
                m_game.DefenseLog = new List<CBattleLog>();
            }

            m_game.DefenseLog.Add(battleLog);

            //put data security back
            global::ServerSecurityCheck.IsPlayerDataInitializing = false;
        }

        /// <summary>
        /// Consumes the one-shot flag and queues the inbox popup postponed by 2.
        /// </summary>
        public void CheckCustomReplayPlayed()
        {
            if (m_initialReplayOpenLogs)
            {
                m_initialReplayOpenLogs = false;
                m_game.CommandsManager.QueueCommandLinePostponed(2, "g_pushPopUp inbox");
            }
        }

        void OnGlobalGameStateChanged(PhoenixGame.GameState state)
        {
            if (state == PhoenixGame.GameState.EditMode)
            {
                CheckCustomReplayPlayed();
            }
        }

        /// <summary>
        /// Writes into a memory stream with an initial capacity of 1024 bytes, which grows as
        /// needed, and returns a copy of the written bytes.
        /// </summary>
        public static byte[] SerializeToBytes(Replay replay)
        {
            using (MemoryStream m = new MemoryStream(1024))
            {
                PhoenixSerializer serializer;
                serializer = new PhoenixSerializer();
                serializer.Serialize(m, replay);
                return m.ToArray();
            }
        }

        /// <summary>
        /// Deserializes with the security flag raised. On any exception it logs the message and
        /// returns null; the finally block lowers the flag on every path.
        /// </summary>
        public static Replay ReplayFromBytes(byte[] bytes)
        {
            Replay data = null;
            using (MemoryStream m = new MemoryStream(bytes, false))
            {
                //avoid check because of deserialization, blocks server from sending info for placing buildings
                global::ServerSecurityCheck.IsPlayerDataInitializing = true;

                PhoenixSerializer serializer = new PhoenixSerializer();

                try
                {
                    data = (Replay)serializer.Deserialize(m, null, typeof(Replay));
                }
                catch (System.Exception ex)
                {
                    global::ServerSecurityCheck.IsPlayerDataInitializing = false;
                    PhoenixLog.LogError("Error: Cannot load replay data! [" + ex.Message + "]");
                    return null;
                }
                finally
                {
                    //return safety check
                    global::ServerSecurityCheck.IsPlayerDataInitializing = false;
                }
            }

            return data;
        }
    }
}
