// Stand-in for the game's server: PvP opponents, battles, battle results, replays and the battle log; rune chests and
// solo mission rewards drawn from the game data (the ObjectsData bundle under --data <folder>).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DalviVan;
using DalviVan.GameFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Phoenix;
using Phoenix.NetProtocol;
using UnityEngine;

namespace PhoenixServer
{
    /// <summary>One PvP battle as the server keeps it: opened by StartBattle, filled by the result and the replay.</summary>
    public class Battle
    {
        public ulong Id;
        public Account Attacker;
        public Account Defender;
        public ulong RevengeBattleId;
        public bool Revenged;
        public long EndTime;
        public bool AttackerWon;
        public int AttackerStars;
        public int DefenderStars;
        public int Gold;
        public int Elixir;
        public int AttackerPercentage;
        public int DefenderPercentage;
        public bool HasResult;
        public uint ReplayStorageId;
        public uint ReplayVersion;
        public byte[] Replay;
    }

    public partial class GameServer
    {
        private readonly List<Battle> m_battles = new List<Battle>();
        private ulong m_nextBattleId = 1;
        private uint m_nextReplayStorageId = 1;
        private static readonly object s_gameDataLock = new object();

        partial void RegisterBattle()
        {
            Handle<CClient_PvPGetRandomPlayerBlob>(EMessageType.eClient_PvPGetRandomPlayerBlob, (s, m) =>
                s.Send(EMessageType.eServer_PvPPlayerBlob, OpponentBlob(m.SessionInfo, RandomOpponent(s.Account, m.LastOpponentId), false)));
            Handle<CClient_PvPBattleOponent>(EMessageType.eClient_PvPBattleOponent, (s, m) =>
                s.Send(EMessageType.eServer_PvPPlayerBlob, OpponentBlob(m.SessionInfo, m.OpponentId != s.Account.Id ? FindAccount(m.OpponentId) : null, true)));
            Handle<CClient_PvPStartBattle>(EMessageType.eClient_PvPStartBattle, StartBattle);
            Handle<CClient_BattleResult>(EMessageType.eClient_BattleResult, BattleResult);
            Handle<CClient_PvPSendReplay>(EMessageType.eClient_PvPSendReplay, StoreReplay);
            Handle<CClient_PvPGetReplay>(EMessageType.eClient_PvPGetReplay, (s, m) =>
            {
                Battle battle = FindBattle(m.BattleLogId);
                byte[] replay = battle != null && battle.ReplayStorageId == m.ReplayStorageId && battle.Replay != null ? battle.Replay : new byte[0];
                s.Send(EMessageType.eServer_PvPReplay, new CServer_PvPReplay { SessionInfo = m.SessionInfo, Replay = replay });
            });
            Handle<CClient_PvPGetBattlesLog>(EMessageType.eClient_PvPGetBattlesLog, (s, m) =>
                s.Send(EMessageType.eServer_PvPBattlesLog, BattlesLog(m.SessionInfo, s.Account)));

            m_commands["g_registerPvPBattleResult"] = RegisterPvPBattleResult;
            m_commands["g_getRunesFromChest"] = GetRunesFromChest;
            m_commands["g_collectChest"] = CollectChest;
            m_commands["g_warmUpFinish"] = WarmUpFinish;
        }

        private Account FindAccount(uint id)
        {
            lock (m_accountsByAnonymousId)
                foreach (Account account in m_accountsByAnonymousId.Values)
                    if (account.Id == id)
                        return account;
            return null;
        }

        /// <summary>Another stored player with a base, not the last opponent when there is any other.</summary>
        private Account RandomOpponent(Account player, uint lastOpponentId)
        {
            List<Account> candidates = new List<Account>();
            lock (m_accountsByAnonymousId)
                foreach (Account account in m_accountsByAnonymousId.Values)
                    if (account != player && account.Blob != null && account.Blob.Length > 0)
                        candidates.Add(account);
            if (candidates.Count > 1)
                candidates.RemoveAll(a => a.Id == lastOpponentId);
            return candidates.Count > 0 ? candidates[m_random.Next(candidates.Count)] : null;
        }

        /// <summary>The opponent's stored blob; without an opponent the reply carries OpponentId 0 (the client: opponent not found).</summary>
        private static CServer_PvPPlayerBlob OpponentBlob(CSessionInfo sessionInfo, Account opponent, bool revenge)
        {
            if (opponent == null || opponent.Blob == null || opponent.Blob.Length == 0)
                return new CServer_PvPPlayerBlob { SessionInfo = sessionInfo };
            return new CServer_PvPPlayerBlob
            {
                SessionInfo = sessionInfo, OpponentId = opponent.Id, Blob = opponent.Blob, IsRevange = revenge, Name = DisplayName(opponent)
            };
        }

        /// <summary>The player's name; a player who never chose one shows as "Player &lt;id&gt;" (the client needs a name).</summary>
        private static string DisplayName(Account account)
        {
            return account.Name.Length > 0 ? account.Name : "Player " + account.Id;
        }

        private void StartBattle(Session s, CClient_PvPStartBattle m)
        {
            Battle battle = new Battle { Attacker = s.Account, Defender = FindAccount(m.DefenderId), RevengeBattleId = m.RevengeBattleId };
            lock (m_battles)
            {
                battle.Id = m_nextBattleId++;
                m_battles.Add(battle);
                Battle revenged = m.RevengeBattleId != 0 ? FindBattle(m.RevengeBattleId) : null;
                if (revenged != null && revenged.Defender == s.Account)
                    revenged.Revenged = true;
            }
            Log(s, "battle " + battle.Id + " against " + m.DefenderId);
            s.Send(EMessageType.eServer_PvPBattleStarted, new CServer_PvPBattleStarted { SessionInfo = m.SessionInfo, BattleId = battle.Id });
        }

        private Battle FindBattle(ulong id)
        {
            lock (m_battles)
                return m_battles.Find(b => b.Id == id);
        }

        /// <summary>The attacker's own battle by id; results and replays for battles of others are dropped.</summary>
        private Battle AttackersBattle(Session s, ulong battleId)
        {
            Battle battle = FindBattle(battleId);
            if (battle == null || battle.Attacker != s.Account)
            {
                Log(s, "no battle " + battleId);
                return null;
            }
            return battle;
        }

        private void BattleResult(Session s, CClient_BattleResult m)
        {
            Battle battle = AttackersBattle(s, m.BattleId);
            if (battle == null)
                return;
            lock (m_battles)
            {
                battle.HasResult = true;
                battle.EndTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                battle.AttackerWon = m.AttackerWon;
                battle.Gold = m.AttackerContainerGoldLoot + m.AttackerFactoriesGoldLoot;
                battle.Elixir = m.AttackerContainerElixirLoot + m.AttackerFactoriesElixirLoot;
                battle.AttackerPercentage = m.AttackerPercentage;
                battle.DefenderPercentage = m.DefenderPercentage;
            }
            Log(s, "battle " + battle.Id + (m.AttackerWon ? " won" : " lost") + " " + m.AttackerPercentage + "%");
        }

        // g_registerPvPBattleResult battleId won|lost defenderId attackerStars attackerGold attackerElixir defenderStars ...
        private void RegisterPvPBattleResult(Session s, string[] args)
        {
            ulong battleId;
            int attackerStars, defenderStars;
            if (args.Length < 8 || !ulong.TryParse(args[1], out battleId) || !int.TryParse(args[4], out attackerStars) || !int.TryParse(args[7], out defenderStars))
                return;
            Battle battle = AttackersBattle(s, battleId);
            if (battle == null)
                return;
            lock (m_battles)
            {
                battle.AttackerStars = attackerStars;
                battle.DefenderStars = defenderStars;
            }
        }

        private void StoreReplay(Session s, CClient_PvPSendReplay m)
        {
            Battle battle = AttackersBattle(s, m.BattleLogId);
            if (battle == null)
                return;
            lock (m_battles)
            {
                battle.Replay = m.Replay;
                battle.ReplayVersion = m.ReplayProtocolVer;
                battle.ReplayStorageId = m_nextReplayStorageId++;
            }
            Log(s, "replay of battle " + battle.Id + ", " + m.Replay.Length + " bytes");
        }

        /// <summary>Console line "replay &lt;battle id&gt; &lt;file&gt;": the stored replay of a battle written to a file, as the game uploaded it.</summary>
        private string WriteReplay(ulong battleId, string file)
        {
            Battle battle = FindBattle(battleId);
            if (battle == null || battle.Replay == null)
                return "no replay of battle " + battleId;
            File.WriteAllBytes(file, battle.Replay);
            return "replay of battle " + battleId + " written to " + file + " (" + battle.Replay.Length + " bytes)";
        }

        /// <summary>The finished battles of the account, newest first (the client reads the defence log that way).</summary>
        private CServer_PvPBattlesLog BattlesLog(CSessionInfo sessionInfo, Account account)
        {
            CServer_PvPBattlesLog log = new CServer_PvPBattlesLog { SessionInfo = sessionInfo };
            lock (m_battles)
                for (int i = m_battles.Count - 1; i >= 0; i--)
                {
                    Battle b = m_battles[i];
                    if (!b.HasResult)
                        continue;
                    if (b.Attacker == account)
                        log.AttackerLogs.Add(LogEntry(b, b.Defender, true));
                    if (b.Defender == account)
                        log.DefenderLogs.Add(LogEntry(b, b.Attacker, false));
                }
            return log;
        }

        private static CBattleLog LogEntry(Battle b, Account opponent, bool asAttacker)
        {
            return new CBattleLog
            {
                BattleId = b.Id, AttackerId = b.Attacker.Id, DefenderId = b.Defender != null ? b.Defender.Id : 0,
                OpponentName = opponent != null ? DisplayName(opponent) : "",
                EndTime = b.EndTime, ReplayStorageId = b.ReplayStorageId, ReplayVersion = b.ReplayVersion,
                PlayerWon = asAttacker == b.AttackerWon,
                PlayerGold = asAttacker ? b.Gold : -b.Gold, PlayerElixir = asAttacker ? b.Elixir : -b.Elixir,
                PlayerScore = asAttacker ? b.AttackerStars : b.DefenderStars, OpponentScore = asAttacker ? b.DefenderStars : b.AttackerStars,
                Revenged = b.Revenged
            };
        }

        /// <summary>True once LoadGameData has read the tables the rune draws need.</summary>
        public bool GameDataLoaded { get; private set; }

        private ObjectDataManager<ChestData> m_chests;
        private ObjectDataManager<SoloMapData> m_soloMaps;
        private ObjectDataManager<SoloChapterData> m_soloChapters;
        private RunesGatchaMachineCache m_gatchaMachines;

        /// <summary>
        /// Reads the tables the server answers from out of the ObjectsData bundle under folder (the bundles as the
        /// client reads them: folders or zip archives named ObjectsData, BehaviorTrees...) and builds the gatcha
        /// machines from them. The machines read the game's static tables while they are built; where the game itself
        /// runs in this process its file system and tables are put back afterwards.
        /// </summary>
        public bool LoadGameData(string folder)
        {
            lock (s_gameDataLock)
            {
                IFileSystem fileSystem = GameBase.FileSystem;
                ObjectDataManager<RuneEntityData> runeEntities = PhoenixGame.RuneEntityManager;
                ObjectDataManager<RunesGatchaMachineLootTableData> lootTables = PhoenixGame.RunesGatchaMachineLootTablesManager;
                ObjectDataManager<RunesGatchaMachineData> machines = PhoenixGame.RunesGatchaMachinesManager;

                GameBase.FileSystem = new DataFolderFileSystem(folder);
                m_chests = LoadTable<ChestData>("Chests.db");
                m_soloMaps = LoadTable<SoloMapData>("SoloMaps.db");
                m_soloChapters = LoadTable<SoloChapterData>("SoloChapters.db");
                PhoenixGame.RuneEntityManager = LoadTable<RuneEntityData>("RuneEntityData.db");
                PhoenixGame.RunesGatchaMachineLootTablesManager = LoadTable<RunesGatchaMachineLootTableData>("RunesGatchaMachineLootTables.db");
                PhoenixGame.RunesGatchaMachinesManager = LoadTable<RunesGatchaMachineData>("RunesGatchaMachines.db");
                // Draws per unit read the unit table; a merge code shows the town hall level from the game data.
                if (PhoenixGame.UnitEntityManager == null)
                    PhoenixGame.UnitEntityManager = LoadTable<UnitEntityData>("UnitEntityData.db");
                if (PhoenixGame.CurrentGameData == null)
                    PhoenixGame.CurrentGameData = LoadTable<PhoenixGameData>("PhoenixGame.db").GetDataByIndex(0);
                m_gatchaMachines = new RunesGatchaMachineCache();
                m_gatchaMachines.Initialize();
                GameDataLoaded = PhoenixGame.RuneEntityManager.ItemsCount > 0 && m_chests.ItemsCount > 0;
                Console.WriteLine("Game data from " + folder + ": " + PhoenixGame.RuneEntityManager.ItemsCount + " runes, "
                    + m_chests.ItemsCount + " chests, " + PhoenixGame.RunesGatchaMachinesManager.ItemsCount + " gatcha machines");

                if (fileSystem != null)
                    GameBase.FileSystem = fileSystem;
                if (runeEntities != null)
                    PhoenixGame.RuneEntityManager = runeEntities;
                if (lootTables != null)
                    PhoenixGame.RunesGatchaMachineLootTablesManager = lootTables;
                if (machines != null)
                    PhoenixGame.RunesGatchaMachinesManager = machines;
                return GameDataLoaded;
            }
        }

        /// <summary>
        /// A table of the bundle, built (protobuf) or readable (the Json.NET text under GameData/ObjectsData); a table
        /// that is missing stays empty (its answers then find nothing).
        /// </summary>
        private static ObjectDataManager<T> LoadTable<T>(string path) where T : ObjectDataBase
        {
            ObjectDataManager<T> manager = new ObjectDataManager<T> { InternalBinaryType = PhoenixGame.DBBinaryType };
            byte[] bytes = GameBase.FileSystem.ReadAllBytes(PhoenixGame.OBJECTS_DATA_BUNDLE_NAME, path + ".json");
            if (bytes != null && (DataFolderFileSystem.IsText(bytes) ? manager.LoadFromString(Encoding.UTF8.GetString(bytes)) : manager.LoadFromBytes(bytes)))
                manager.InitializeObjects();
            return manager;
        }

        /// <summary>Draws n runes from the gatcha machine of the chest for the account's player; fewer when draws fail.</summary>
        private List<int> DrawRunes(Account account, int gatchaMachineId, int n)
        {
            List<int> runes = new List<int>();
            if (!GameDataLoaded)
                return runes;
            lock (s_gameDataLock)
            {
                PhoenixGame game = new PhoenixGame();
                game.Player = Player.CreateFromBytes(account.Blob);
                for (int i = 0; i < n; i++)
                {
                    RuneEntityData rune = m_gatchaMachines.GetResultForPlayer(game, gatchaMachineId);
                    if (rune != null)
                        runes.Add(rune.ID);
                }
            }
            return runes;
        }

        // g_getRunesFromChest <chest database id> <n>
        private void GetRunesFromChest(Session s, string[] args)
        {
            int chestId, n = 1;
            if (args.Length < 2 || !int.TryParse(args[1], out chestId) || (args.Length > 2 && !int.TryParse(args[2], out n)))
                return;
            ChestData chest = GameDataLoaded ? m_chests.FindDataByID(chestId) : null;
            SendRunes(s, chestId, chest != null ? chest.GatchaID : RunesGatchaMachineData.NullGatchaId, n);
        }

        // g_collectChest <chapter> <chest> (collected on the client): a rune from the machine the chapter names for it.
        private void CollectChest(Session s, string[] args)
        {
            int chapterId, chestId;
            if (args.Length < 3 || !int.TryParse(args[1], out chapterId) || !int.TryParse(args[2], out chestId))
                return;
            SoloChapterData chapter = GameDataLoaded ? m_soloChapters.FindDataByID(chapterId) : null;
            SendRunes(s, chestId, chapter != null ? chapter.GetGatchaIdForChest(chestId) : RunesGatchaMachineData.NullGatchaId, 1);
        }

        /// <summary>The runes drawn for a chest (none without a machine), as the client's chest waits for them (520).</summary>
        private void SendRunes(Session s, int chestId, int gatchaMachineId, int n)
        {
            CServer_PlayerGetRunesResult result = new CServer_PlayerGetRunesResult { SessionInfo = new CSessionInfo { sessionToken = s.Token }, ChestId = chestId };
            if (gatchaMachineId != RunesGatchaMachineData.NullGatchaId)
                result.Runes.AddRange(DrawRunes(s.Account, gatchaMachineId, n));
            Log(s, "chest " + chestId + ": " + string.Join(" ", result.Runes));
            s.Send(EMessageType.eServer_PlayerGetRunesResult, result);
        }

        // g_warmUpFinish <solo mission id>: the rune of the mission's gatcha machine (521); PvP warm-ups send -1.
        private void WarmUpFinish(Session s, string[] args)
        {
            int missionId;
            if (args.Length < 2 || !int.TryParse(args[1], out missionId) || missionId < 0 || !GameDataLoaded)
                return;
            SoloMapData mission = m_soloMaps.FindDataByID(missionId);
            if (mission == null)
                return;
            List<int> runes = mission.GatchaMachine != RunesGatchaMachineData.NullGatchaId ? DrawRunes(s.Account, mission.GatchaMachine, 1) : new List<int>();
            s.Send(EMessageType.eServer_PlayerGetSoloRewards, new CServer_PlayerGetSoloRewards { SessionInfo = new CSessionInfo { sessionToken = s.Token }, MissionId = missionId, Rune = runes.Count > 0 ? runes[0] : 0 });
        }
    }

    /// <summary>
    /// The game data folder as the server reads it: each bundle is the folder or zip archive of its name under the
    /// folder (UnityEngine.AssetBundle). Either the bundles the asset build writes (tables in protobuf, behaviour trees
    /// in BSON) or the readable GameData folder (both as JSON text): a behaviour tree in text is handed over as BSON.
    /// </summary>
    public class DataFolderFileSystem : IFileSystem
    {
        private readonly string m_folder;
        private readonly Dictionary<string, AssetBundle> m_bundles = new Dictionary<string, AssetBundle>();

        public DataFolderFileSystem(string folder)
        {
            m_folder = folder;
        }

        private AssetBundle Bundle(string bundleName)
        {
            AssetBundle bundle;
            if (!m_bundles.TryGetValue(bundleName, out bundle))
                m_bundles[bundleName] = bundle = AssetBundle.LoadFromFile(Path.Combine(m_folder, bundleName));
            return bundle;
        }

        public T OpenTextAsset<T>(string bundleName, string filePath) where T : UnityEngine.Object
        {
            AssetBundle bundle = Bundle(bundleName);
            return bundle != null ? bundle.LoadAsset<T>(filePath.ToLower()) : null;
        }

        public byte[] ReadAllBytes(string bundleName, string filePath)
        {
            TextAsset asset = OpenTextAsset<TextAsset>(bundleName, filePath);
            if (asset == null)
                return null;
            if (bundleName == PhoenixGame.OBJECTS_DATA_BUNDLE_NAME || !IsText(asset.bytes))
                return asset.bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(stream))
                    new JsonSerializer { TypeNameHandling = TypeNameHandling.Auto }.Serialize(writer, JsonConvert.DeserializeObject(asset.text));
                return stream.ToArray();
            }
        }

        /// <summary>JSON text (an object or a list), not a binary table or BSON (which starts with its own length).</summary>
        public static bool IsText(byte[] bytes)
        {
            if (bytes.Length >= 4 && BitConverter.ToInt32(bytes, 0) == bytes.Length)
                return false;
            foreach (byte b in bytes)
                if (b != ' ' && b != '\t' && b != '\r' && b != '\n' && b != 0xEF && b != 0xBB && b != 0xBF)
                    return b == '{' || b == '[';
            return false;
        }

        public string ReadAllText(string bundleName, string filePath)
        {
            TextAsset asset = OpenTextAsset<TextAsset>(bundleName, filePath);
            return asset != null ? asset.text : null;
        }

        public Stream OpenFile(string bundleName, string filePath)
        {
            byte[] bytes = ReadAllBytes(bundleName, filePath);
            return bytes != null ? new MemoryStream(bytes) : null;
        }

        public Stream OpenFile(AssetPath path) { return OpenFile(path.BundleName, path.Path); }
        public byte[] ReadAllBytes(AssetPath path) { return ReadAllBytes(path.BundleName, path.Path); }
        public string ReadAllText(AssetPath path) { return ReadAllText(path.BundleName, path.Path); }
        public T OpenTextAsset<T>(AssetPath path) where T : UnityEngine.Object { return OpenTextAsset<T>(path.BundleName, path.Path); }

        public string[] GetAllAssetNames(string bundle)
        {
            AssetBundle b = Bundle(bundle);
            return b != null ? b.GetAllAssetNames() : null;
        }

        public void Tick() { }

        public object DeserializeProtobuf(byte[] data, Type t)
        {
            using (MemoryStream ms = new MemoryStream(data, false))
                return new PhoenixLibSerializer().Deserialize(ms, null, t);
        }

        public CheckAssetBundleResult CheckAssetBundle(string bundleName)
        {
            return Bundle(bundleName) != null ? CheckAssetBundleResult.Loaded : CheckAssetBundleResult.Error;
        }

        public WWW PrepareAssetBundle(string bundleName) { return null; }
        public UnityEngine.AsyncOperation OpenAssetAsync<T>(string bundleName, string filePath) where T : UnityEngine.Object { return null; }
        public UnityEngine.AsyncOperation OpenAssetAsync<T>(AssetPath path) where T : UnityEngine.Object { return null; }
    }
}
