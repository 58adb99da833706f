using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DalviVan;
using DalviVan.BehaviorTree;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Phoenix.GatchaMachine.BehaviorTree;
using Phoenix.NetProtocol;
using Phoenix.Network;
using PhoenixServer;
using PhoenixStart;
using Xunit;

namespace Phoenix.Tests
{
    // The server stand-in in this process on a free loopback port, reached through the game's own ServerClient.
    public class ServerBattleTests : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly GameServer m_server;
        private readonly int m_port;

        public ServerBattleTests()
        {
            string map = Path.GetTempFileName();
            File.WriteAllBytes(map, PlayerBlob());
            m_server = new GameServer(map);
            m_listener = ServerConnection.Serve(m_server);
            m_port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            m_listener.Stop();
        }

        private static byte[] PlayerBlob()
        {
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                PlayerData data = new PlayerData { ID = 1, Map = new PlayerMap { NextUniqueID = 2 }, Bank = new ResourcesBank { SoftCurrency1 = 1000, HardCurrency = 100 } };
                data.Map.Buildings.Add(new PlayerMapBuilding { ID = 4, UniqueID = 1, X = 10, Y = 10 });
                using (MemoryStream m = new MemoryStream())
                {
                    new PhoenixSerializer().Serialize(m, data);
                    return m.ToArray();
                }
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = false;
            }
        }

        private class Client : ServerConnection
        {
            public Client(int port, string name, ulong anonymousId) : base(port, name, anonymousId) { }

            public CServer_PvPBattlesLog Logs()
            {
                return Ask<CServer_PvPBattlesLog>(EMessageType.eClient_PvPGetBattlesLog, new CClient_PvPGetBattlesLog { SessionInfo = Session, PlayerId = Id }, EMessageType.eServer_PvPBattlesLog);
            }
        }

        private Client Login(string name = null, ulong anonymousId = 0)
        {
            Client client = new Client(m_port, name, anonymousId);
            client.Logs();
            return client;
        }

        [Fact]
        public void RandomOpponentIsAnotherStoredPlayer()
        {
            Client alice = Login("Alice");
            Client bob = Login("Bob");

            CServer_PvPPlayerBlob opponent = bob.Ask<CServer_PvPPlayerBlob>(EMessageType.eClient_PvPGetRandomPlayerBlob,
                new CClient_PvPGetRandomPlayerBlob { SessionInfo = bob.Session, PlayerId = bob.Id }, EMessageType.eServer_PvPPlayerBlob);

            Assert.Equal(alice.Id, opponent.OpponentId);
            Assert.Equal("Alice", opponent.Name);
            Assert.Equal(PlayerBlob(), opponent.Blob);
            Assert.False(opponent.IsRevange);
        }

        [Fact]
        public void AlonePlayerGetsNoOpponent()
        {
            Client alone = Login("Alone");

            CServer_PvPPlayerBlob opponent = alone.Ask<CServer_PvPPlayerBlob>(EMessageType.eClient_PvPGetRandomPlayerBlob,
                new CClient_PvPGetRandomPlayerBlob { SessionInfo = alone.Session, PlayerId = alone.Id }, EMessageType.eServer_PvPPlayerBlob);
            CServer_PvPPlayerBlob self = alone.Ask<CServer_PvPPlayerBlob>(EMessageType.eClient_PvPBattleOponent,
                new CClient_PvPBattleOponent { SessionInfo = alone.Session, PlayerId = alone.Id, OpponentId = alone.Id }, EMessageType.eServer_PvPPlayerBlob);

            Assert.Equal(0u, opponent.OpponentId);
            Assert.Equal(0u, self.OpponentId);
        }

        private static ulong Attack(Client attacker, Client defender, ulong revengeBattleId, byte[] replay)
        {
            ulong battleId = attacker.Ask<CServer_PvPBattleStarted>(EMessageType.eClient_PvPStartBattle, new CClient_PvPStartBattle
            {
                SessionInfo = attacker.Session, AttackerId = attacker.Id, DefenderId = defender.Id, RevengeBattleId = revengeBattleId
            }, EMessageType.eServer_PvPBattleStarted).BattleId;
            attacker.Net.SendMessage(EMessageType.eClient_BattleResult, new CClient_BattleResult
            {
                SessionInfo = attacker.Session, AttackerId = attacker.Id, DefenderId = defender.Id, BattleId = battleId,
                AttackerWon = true, AttackerContainerGoldLoot = 300, AttackerFactoriesGoldLoot = 20, AttackerContainerElixirLoot = 50, AttackerPercentage = 80
            });
            attacker.Command("g_registerPvPBattleResult " + battleId + " won " + defender.Id + " 2 320 50 0 0 0 False");
            attacker.Net.SendMessage(EMessageType.eClient_PvPSendReplay, new CClient_PvPSendReplay
            {
                SessionInfo = attacker.Session, Replay = replay, BattleLogId = battleId, ReplayProtocolVer = 7, DefenderId = defender.Id
            });
            return battleId;
        }

        [Fact]
        public void UploadedReplayIsListedInTheBattleLogAndComesBackByteEqual()
        {
            Client alice = Login("Alice");
            Client bob = Login("Bob");
            byte[] replay = { 8, 1, 18, 3, 1, 2, 3, 0, 255 };

            ulong battleId = Attack(bob, alice, 0, replay);

            CBattleLog attack = Assert.Single(bob.Logs().AttackerLogs);
            CBattleLog defence = Assert.Single(alice.Logs().DefenderLogs);
            Assert.True(battleId > 0);
            Assert.Equal(battleId, attack.BattleId);
            Assert.Equal(battleId, defence.BattleId);
            Assert.NotEqual(0u, defence.ReplayStorageId);
            Assert.Equal(7u, defence.ReplayVersion);
            Assert.Equal("Alice", attack.OpponentName);
            Assert.Equal("Bob", defence.OpponentName);
            Assert.True(attack.PlayerWon);
            Assert.False(defence.PlayerWon);
            Assert.Equal(2, attack.PlayerScore);
            Assert.Equal(320, attack.PlayerGold);
            Assert.Equal(-320, defence.PlayerGold);

            CServer_PvPReplay back = alice.Ask<CServer_PvPReplay>(EMessageType.eClient_PvPGetReplay,
                new CClient_PvPGetReplay { SessionInfo = alice.Session, ReplayStorageId = defence.ReplayStorageId, BattleLogId = defence.BattleId }, EMessageType.eServer_PvPReplay);
            Assert.Equal(replay, back.Replay);
        }

        [Fact]
        public void RevengeAttacksTheAttackerAndMarksTheDefence()
        {
            Client alice = Login("Alice");
            Client bob = Login("Bob");
            ulong battleId = Attack(bob, alice, 0, new byte[] { 1 });

            CServer_PvPPlayerBlob opponent = alice.Ask<CServer_PvPPlayerBlob>(EMessageType.eClient_PvPBattleOponent,
                new CClient_PvPBattleOponent { SessionInfo = alice.Session, PlayerId = alice.Id, OpponentId = bob.Id }, EMessageType.eServer_PvPPlayerBlob);
            ulong revenge = Attack(alice, bob, battleId, new byte[] { 2 });

            Assert.Equal(bob.Id, opponent.OpponentId);
            Assert.True(opponent.IsRevange);
            Assert.NotEqual(battleId, revenge);
            Assert.True(Assert.Single(alice.Logs().DefenderLogs).Revenged);
        }

        [Fact]
        public void ReplayOfAnUnknownBattleComesBackEmpty()
        {
            Client alice = Login("Alice");
            Client bob = Login("Bob");
            ulong battleId = Attack(bob, alice, 0, new byte[] { 1, 2 });

            CServer_PvPReplay wrongStorage = alice.Ask<CServer_PvPReplay>(EMessageType.eClient_PvPGetReplay,
                new CClient_PvPGetReplay { SessionInfo = alice.Session, ReplayStorageId = 999, BattleLogId = battleId }, EMessageType.eServer_PvPReplay);
            CServer_PvPReplay unknown = alice.Ask<CServer_PvPReplay>(EMessageType.eClient_PvPGetReplay,
                new CClient_PvPGetReplay { SessionInfo = alice.Session, ReplayStorageId = 1, BattleLogId = battleId + 100 }, EMessageType.eServer_PvPReplay);

            Assert.Empty(wrongStorage.Replay);
            Assert.Empty(unknown.Replay);
        }

        [Fact]
        public void OnlyTheAttackerReportsTheResultOfABattle()
        {
            Client alice = Login("Alice");
            Client bob = Login("Bob");
            ulong battleId = bob.Ask<CServer_PvPBattleStarted>(EMessageType.eClient_PvPStartBattle,
                new CClient_PvPStartBattle { SessionInfo = bob.Session, AttackerId = bob.Id, DefenderId = alice.Id }, EMessageType.eServer_PvPBattleStarted).BattleId;

            alice.Net.SendMessage(EMessageType.eClient_BattleResult, new CClient_BattleResult { SessionInfo = alice.Session, AttackerId = alice.Id, DefenderId = bob.Id, BattleId = battleId, AttackerWon = true });

            Assert.Empty(alice.Logs().DefenderLogs);
            Assert.Empty(bob.Logs().AttackerLogs);
        }

        [Fact]
        public void AfterTheMergeTheClientLogsInAsTheOtherAccount()
        {
            Client alice = Login("Alice");
            Client device = Login("Device");
            string code = alice.Ask<CServer_MergingCode>(EMessageType.eClient_GenerateMergingCode,
                new CClient_GenerateMergingCode { SessionInfo = alice.Session, PlayerId = alice.Id }, EMessageType.eServer_MergingCode).MergingCode;

            CServer_MergeTryResult details = device.Ask<CServer_MergeTryResult>(EMessageType.eClient_SendMergeCode,
                new CClient_SendMergeCode { SessionInfo = device.Session, PlayerId = device.Id, MergingCode = code }, EMessageType.eServer_MergeTryResult);
            CServer_MergeAccountsResult merged = device.Ask<CServer_MergeAccountsResult>(EMessageType.eClient_ApproveMerging,
                new CClient_ApproveMerging { SessionInfo = device.Session, PlayerId = device.Id, MergingCode = code }, EMessageType.eServer_MergeAccountsResult);
            // As the client does after 269: disconnect, forget the anonymous id, log in again without one.
            device.Net.Disconnect();
            Client again = new Client(m_port, null, 0);

            Assert.Equal(EMergingAccountResult.eSuccess, details.Result);
            Assert.Equal("Alice", details.Name);
            Assert.Equal(EMergingAccountResult.eSuccess, merged.Result);
            Assert.Equal(alice.Id, again.Id);
            Assert.Equal(alice.Auth.AnonymousId, again.Auth.AnonymousId);
            Assert.NotEqual(alice.Id, new Client(m_port, null, 0).Id);
        }

        [Fact]
        public void WrongMergeCodesAreRefused()
        {
            Client alice = Login("Alice");
            string own = alice.Ask<CServer_MergingCode>(EMessageType.eClient_GenerateMergingCode,
                new CClient_GenerateMergingCode { SessionInfo = alice.Session, PlayerId = alice.Id }, EMessageType.eServer_MergingCode).MergingCode;

            CServer_MergeTryResult ownCode = alice.Ask<CServer_MergeTryResult>(EMessageType.eClient_SendMergeCode,
                new CClient_SendMergeCode { SessionInfo = alice.Session, PlayerId = alice.Id, MergingCode = own }, EMessageType.eServer_MergeTryResult);
            CServer_MergeTryResult unknown = alice.Ask<CServer_MergeTryResult>(EMessageType.eClient_SendMergeCode,
                new CClient_SendMergeCode { SessionInfo = alice.Session, PlayerId = alice.Id, MergingCode = "NOCODE" }, EMessageType.eServer_MergeTryResult);
            CServer_MergeAccountsResult approve = alice.Ask<CServer_MergeAccountsResult>(EMessageType.eClient_ApproveMerging,
                new CClient_ApproveMerging { SessionInfo = alice.Session, PlayerId = alice.Id, MergingCode = "NOCODE" }, EMessageType.eServer_MergeAccountsResult);

            Assert.Equal(EMergingAccountResult.eCodeInvalid, ownCode.Result);
            Assert.Equal(EMergingAccountResult.eCodeInvalid, unknown.Result);
            Assert.Equal(EMergingAccountResult.eUnableToMerge, approve.Result);
        }

        [Fact]
        public void ConsoleKicksAPlayerAndMaintenanceTurnsClientsAway()
        {
            Client alice = Login("Alice");

            Assert.Equal("account " + alice.Id + " disconnected", m_server.ExecuteConsoleLine("kick " + alice.Id));
            Assert.Equal(EDisconnectReason.eInactive, alice.Wait<CServer_Disconnect>(EMessageType.eServer_Disconnect).Reason);

            Client bob = Login("Bob");
            m_server.ExecuteConsoleLine("maintenance 15");
            ServerClient late = new ServerClient();
            List<object> received = new List<object>();
            late.ReceivedNetMessage += (type, message) => received.Add(message);
            Assert.True(late.Connect("127.0.0.1", m_port));
            late.SendMessage(EMessageType.eClient_Hello, new CClient_Hello { MagicNumber = 2864443135u, ProtocolVersion = new CProtocolVersion() });
            Stopwatch watch = Stopwatch.StartNew();
            while ((received.Count == 0 || bob.Net.Connected) && watch.ElapsedMilliseconds < 5000)
            {
                late.Tick();
                bob.Net.Tick();
                Thread.Sleep(5);
            }

            Assert.False(bob.Net.Connected);
            Assert.Equal(15u, Assert.IsType<CServer_Maintenance>(Assert.Single(received)).EstimatedTime);
            Assert.Equal("maintenance ended", m_server.ExecuteConsoleLine("maintenance off"));
        }

        // The ObjectsData bundle with the tables a rune chest reads, and the chest's gatcha machine tree.
        private static string RuneChestData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "server-battle-" + Guid.NewGuid().ToString("N"));
            string objects = Path.Combine(folder, "ObjectsData");
            Directory.CreateDirectory(objects);
            Directory.CreateDirectory(Path.Combine(folder, "GatchaTrees"));
            WriteTable(objects, "RuneEntityData.db", new RuneEntityData { ID = 11, Name = "fire" }, new RuneEntityData { ID = 12, Name = "ice" }, new RuneEntityData { ID = 13, Name = "never" });
            WriteTable(objects, "SoloMaps.db", Mission(3, 2), Mission(4, RunesGatchaMachineData.NullGatchaId));
            WriteTable(objects, "Chests.db", new ChestData { ID = 5, Name = "wooden", GatchaID = 2, RunesFromChest = 1 });
            WriteTable(objects, "RunesGatchaMachines.db", new RunesGatchaMachineData { ID = 2, Name = "wooden", BehaviorTreePath = new AssetPath<UnityEngine.TextAsset> { BundleName = "GatchaTrees", Path = "wooden" } });
            WriteTable(objects, "RunesGatchaMachineLootTables.db", new RunesGatchaMachineLootTableData
            {
                ID = 1, Name = "wooden", Mode = RunesGatchaMachineLootTableData.LootMode.ProbabilityTable,
                LootProbability = new Dictionary<int, float> { { 11, 1f }, { 12, 3f }, { 13, 0f } }
            });
            BehaviorTree tree = new BehaviorTree();
            tree.Root.Children.Add(new GetRuneLoot { LootTable = 1 });
            using (FileStream file = File.Create(Path.Combine(folder, "GatchaTrees", "wooden.json")))
            using (BsonWriter writer = new BsonWriter(file))
                new JsonSerializer { TypeNameHandling = TypeNameHandling.Auto }.Serialize(writer, tree);
            return folder;
        }

        private static SoloMapData Mission(int id, int gatchaMachine)
        {
            return new SoloMapData
            {
                ID = id, Name = "mission" + id, GatchaMachine = gatchaMachine, CharacterPosition01 = new AssetPath<UnityEngine.GameObject>(),
                CharacterPosition02 = new AssetPath<UnityEngine.GameObject>(), CharacterPosition03 = new AssetPath<UnityEngine.GameObject>()
            };
        }

        private static void WriteTable<T>(string folder, string name, params T[] items) where T : ObjectDataBase
        {
            ObjectDataManagerData<T> table = new ObjectDataManagerData<T>();
            table.m_data.AddRange(items);
            using (FileStream file = File.Create(Path.Combine(folder, name + ".json")))
                new PhoenixLibSerializer().Serialize(file, table);
        }

        [Fact]
        public void RuneChestAnswersRunesFromTheLootTable()
        {
            Assert.True(m_server.LoadGameData(RuneChestData()));
            Client alice = Login("Alice");

            alice.Command("g_getRunesFromChest 5 4");
            CServer_PlayerGetRunesResult runes = alice.Wait<CServer_PlayerGetRunesResult>(EMessageType.eServer_PlayerGetRunesResult);
            alice.Command("g_getRunesFromChest 77 2");
            CServer_PlayerGetRunesResult unknown = alice.Wait<CServer_PlayerGetRunesResult>(EMessageType.eServer_PlayerGetRunesResult);

            Assert.Equal(5, runes.ChestId);
            Assert.Equal(4, runes.Runes.Count);
            Assert.All(runes.Runes, id => Assert.Contains(id, new[] { 11, 12 }));
            Assert.Equal(77, unknown.ChestId);
            Assert.Empty(unknown.Runes);
        }

        [Fact]
        public void SoloMissionWarmUpAnswersTheRuneOfItsGatchaMachine()
        {
            Assert.True(m_server.LoadGameData(RuneChestData()));
            Client alice = Login("Alice");

            alice.Command("g_warmUpFinish -1");
            alice.Command("g_warmUpFinish 4");
            alice.Command("g_warmUpFinish 3");
            CServer_PlayerGetSoloRewards noRune = alice.Wait<CServer_PlayerGetSoloRewards>(EMessageType.eServer_PlayerGetSoloRewards);
            CServer_PlayerGetSoloRewards reward = alice.Wait<CServer_PlayerGetSoloRewards>(EMessageType.eServer_PlayerGetSoloRewards);

            Assert.Equal(4, noRune.MissionId);
            Assert.Equal(0, noRune.Rune);
            Assert.Equal(3, reward.MissionId);
            Assert.Contains(reward.Rune, new[] { 11, 12 });
        }

        [Fact]
        public void TheGameGetsRunesFromAChestOfItsData()
        {
            GameFixture.Boot();
            // The readable game data, as a person passes it with --data GameData (the built bundles are read in the test above).
            Assert.True(GameFixture.Server.LoadGameData(GameBoot.FindGameData()));
            int chestId = 0;
            List<int> runes = null;
            PhoenixGame.RunesFromChestReceivedDelegate received = (chest, ids) => { chestId = chest; runes = ids; };
            GameFixture.Game.RunesFromChestReceived += received;
            try
            {
                GameFixture.Run("g_getRunesFromChest 5002 3");
                Assert.True(GameFixture.RunUntil(() => runes != null, 5));
            }
            finally
            {
                GameFixture.Game.RunesFromChestReceived -= received;
            }

            Assert.Equal(5002, chestId);
            Assert.Equal(3, runes.Count);
            Assert.All(runes, id => Assert.NotNull(PhoenixGame.RuneEntityManager.FindDataByID(id)));
        }
    }
}
