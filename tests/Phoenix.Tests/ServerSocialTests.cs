using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Phoenix.NetProtocol;
using PhoenixServer;
using Xunit;

namespace Phoenix.Tests
{
    // Guilds, leagues and the inbox of the server stand-in (in this process on a free loopback port), reached through
    // the game's own ServerClient.
    public class ServerSocialTests : IDisposable
    {
        private readonly TcpListener m_listener;
        private readonly GameServer m_server;
        private readonly int m_port;

        public ServerSocialTests()
        {
            string map = Path.GetTempFileName();
            File.WriteAllBytes(map, new byte[] { 8, 1 });
            m_server = new GameServer(map);
            m_listener = ServerConnection.Serve(m_server);
            m_port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            m_listener.Stop();
        }

        private class Client : ServerConnection
        {
            public Client(int port, string name) : base(port, name)
            {
                // The game asks for its guild right after the login.
                Guild(Id);
            }

            public List<GuildMember> Members(uint guildId)
            {
                return Ask<CServer_GuildMembers>(EMessageType.eClient_GuildGetMembers, new CClient_GetGuildMembers { SessionInfo = Session, GuildId = guildId },
                    EMessageType.eServer_GuildMembers).Members;
            }

            public List<MailItem> Mail()
            {
                return Ask<CServer_PlayerMailList>(EMessageType.eClient_GetPlayerMailList, new CClient_GetPlayerMailList { SessionInfo = Session, PlayerId = Id, Limit = 20 },
                    EMessageType.eServer_PlayerMailList).MailList;
            }
        }

        [Fact]
        public void CreatedGuildShowsInTheGuildData()
        {
            Client alice = new Client(m_port, "Alice");

            uint guildId = alice.CreateGuild("Ravens");
            CServer_PlayerGuildData data = alice.Guild(alice.Id);

            Assert.NotEqual(0u, guildId);
            Assert.Equal(guildId, data.GuildId);
            Assert.Equal("Ravens", data.Name);
            Assert.Equal(GameServer.RankLeader, data.PlayerGuildRank);
            Assert.Equal(1u, data.Members);
        }

        [Fact]
        public void AcceptedApplicationMakesAMember()
        {
            Client alice = new Client(m_port, "Alice");
            Client bob = new Client(m_port, "Bob");
            uint guildId = alice.CreateGuild("Ravens");

            Assert.True(bob.Apply(guildId));
            List<GuildRequest> requests = alice.Ask<CServer_GuildPendingRequests>(EMessageType.eClient_GuildGetPendingRequests,
                new CClient_GuildGetPendingRequests { SessionInfo = alice.Session, GuildId = guildId }, EMessageType.eServer_GuildPendingRequests).Requests;
            Assert.Equal("Bob", Assert.Single(requests).Name);
            Assert.True(alice.Accept(bob.Id));

            // Bob's game is told of its guild.
            CServer_PlayerGuildData pushed = bob.Wait<CServer_PlayerGuildData>(EMessageType.eServer_PlayerGuildData);
            Assert.Equal(guildId, pushed.GuildId);
            Assert.Equal((int)bob.Id, pushed.PlayerId);
            Assert.Equal(GameServer.RankMember, pushed.PlayerGuildRank);
            Assert.Equal(new[] { "Alice", "Bob" }, alice.Members(guildId).ConvertAll(m => m.Name));
        }

        [Fact]
        public void LeavingClearsTheGuild()
        {
            Client alice = new Client(m_port, "Alice");
            Client bob = new Client(m_port, "Bob");
            uint guildId = alice.CreateGuild("Ravens");
            bob.Apply(guildId);
            alice.Accept(bob.Id);
            bob.Wait<CServer_PlayerGuildData>(EMessageType.eServer_PlayerGuildData);

            bob.Net.SendMessage(EMessageType.eClient_GuildLeave, new CClient_GuildLeave { SessionInfo = bob.Session, GuildId = guildId, PlayerId = bob.Id });

            Assert.Equal(0u, bob.Guild(bob.Id).GuildId);
            Assert.Equal("Alice", Assert.Single(alice.Members(guildId)).Name);
        }

        [Fact]
        public void LeagueListsTheStoredPlayersByTheirWins()
        {
            Client alice = new Client(m_port, "Alice");
            Client bob = new Client(m_port, "Bob");
            ulong battleId = bob.Ask<CServer_PvPBattleStarted>(EMessageType.eClient_PvPStartBattle,
                new CClient_PvPStartBattle { SessionInfo = bob.Session, AttackerId = bob.Id, DefenderId = alice.Id }, EMessageType.eServer_PvPBattleStarted).BattleId;
            bob.Net.SendMessage(EMessageType.eClient_BattleResult, new CClient_BattleResult
            {
                SessionInfo = bob.Session, AttackerId = bob.Id, DefenderId = alice.Id, BattleId = battleId, AttackerWon = true, AttackerPercentage = 100
            });
            bob.Command("g_registerPvPBattleResult " + battleId + " won " + alice.Id + " 3 0 0 0 0 0 False");
            bob.Guild(bob.Id);

            CServer_PlayerLeagueData league = alice.Ask<CServer_PlayerLeagueData>(EMessageType.eClient_GetPlayerLeagueData,
                new CClient_GetPlayerLeagueData { SessionInfo = alice.Session, PlayerId = alice.Id, Current = true }, EMessageType.eServer_PlayerLeagueData);

            Assert.True(league.Current);
            Assert.Equal(new[] { "Bob", "Alice" }, league.LeagueEntries.ConvertAll(e => e.PlayerName));
            Assert.Equal(3u, league.LeagueEntries[0].LeaguePoints);
            Assert.Equal(1u, league.LeagueEntries[0].Victories);
            Assert.Equal(0u, league.LeagueEntries[1].Victories);
        }

        [Fact]
        public void LeagueRewardMailIsConsumedOnce()
        {
            Client alice = new Client(m_port, "Alice");
            m_server.EndLeagueSeason();
            MailItem reward = Assert.Single(alice.Mail());
            Assert.Equal(EMailType.eLeagueReward, reward.MailType);

            alice.Command("g_consumeMailReward " + reward.MailId);
            alice.Command("g_consumeMailReward " + reward.MailId);

            Assert.Empty(alice.Mail());
            // The ended season is the previous league now.
            CServer_PlayerLeagueData previous = alice.Ask<CServer_PlayerLeagueData>(EMessageType.eClient_GetPlayerLeagueData,
                new CClient_GetPlayerLeagueData { SessionInfo = alice.Session, PlayerId = alice.Id, Current = false }, EMessageType.eServer_PlayerLeagueData);
            Assert.Equal("Alice", Assert.Single(previous.LeagueEntries).PlayerName);
        }

        [Fact]
        public void GuildRequestsRefusedByTheStateAnswerFailure()
        {
            Client alice = new Client(m_port, "Alice");
            Client bob = new Client(m_port, "Bob");
            Client carol = new Client(m_port, "Carol");
            uint guildId = alice.CreateGuild("Ravens");
            bob.Apply(guildId);
            alice.Accept(bob.Id);
            carol.Apply(guildId);

            // A taken name, a second application from a member, a plain member accepting, promoting and disbanding.
            Assert.Equal(0u, carol.CreateGuild("ravens"));
            Assert.False(bob.Apply(guildId));
            Assert.False(bob.Accept(carol.Id));
            Assert.False(bob.Ask<CServer_GuildMemberPromoted>(EMessageType.eClient_GuildPromoteMember,
                new CClient_GuildPromoteMember { SessionInfo = bob.Session, PlayerId = bob.Id, MemberId = bob.Id }, EMessageType.eServer_GuildMemberPromoted).Success);
            Assert.False(bob.Ask<CServer_GuildDisbanded>(EMessageType.eClient_DisbandGuild,
                new CClient_DisbandGuild { SessionInfo = bob.Session, GuildMasterId = bob.Id, GuildId = guildId }, EMessageType.eServer_GuildDisbanded).Success);
            Assert.Equal(guildId, bob.Guild(bob.Id).GuildId);
        }

        [Fact]
        public void DisbandingTellsTheOtherMembers()
        {
            Client alice = new Client(m_port, "Alice");
            Client bob = new Client(m_port, "Bob");
            uint guildId = alice.CreateGuild("Ravens");
            bob.Apply(guildId);
            alice.Accept(bob.Id);
            bob.Wait<CServer_PlayerGuildData>(EMessageType.eServer_PlayerGuildData);

            Assert.True(alice.Ask<CServer_GuildDisbanded>(EMessageType.eClient_DisbandGuild,
                new CClient_DisbandGuild { SessionInfo = alice.Session, GuildMasterId = alice.Id, GuildId = guildId }, EMessageType.eServer_GuildDisbanded).Success);

            Assert.True(bob.Wait<CServer_GuildDisbanded>(EMessageType.eServer_GuildDisbanded).Success);
            Assert.Equal(0u, bob.Guild(bob.Id).GuildId);
        }

        [Fact]
        public void DonationsFillTheGuildTaskAndGiveTheGuildXp()
        {
            Client alice = new Client(m_port, "Alice");
            uint guildId = alice.CreateGuild("Ravens");

            // Task 2 (gold): 1500 of the first level's 1000 completes it (100 XP) and leaves 500 toward the next.
            alice.Command("g_guildDonateTask 2 1200 300 0");
            CServer_GuildTasks tasks = alice.Ask<CServer_GuildTasks>(EMessageType.eClient_GetGuildTasks,
                new CClient_GetGuildTasks { SessionInfo = alice.Session, GuildId = guildId }, EMessageType.eServer_GuildTasks);

            Phoenix.NetProtocol.GuildTask gold = tasks.GuildTasks.Find(t => t.Type == 2);
            Assert.Equal(2u, gold.Level);
            Assert.Equal(500u, gold.CurrentValue);
            Assert.Equal(2000u, gold.TargetValue);
            Assert.Equal(100u, alice.Guild(alice.Id).XP);
        }

        [Fact]
        public void WonAttacksUnlockTheGuildChestOncePerMember()
        {
            Client alice = new Client(m_port, "Alice");
            Client bob = new Client(m_port, "Bob");
            uint guildId = alice.CreateGuild("Ravens");
            Func<CServer_GuildChestStateResult> chest = () => alice.Ask<CServer_GuildChestStateResult>(EMessageType.eClient_GetGuildChestState,
                new CClient_GetGuildChestState { SessionInfo = alice.Session, GuildId = guildId, PlayerId = alice.Id }, EMessageType.eServer_GuildChestStateResult);
            Assert.Equal(EGuildChestState.eChestLocked, chest().State);
            alice.Command("g_guildOpenChest");

            // Two 3-star wins: 2 x 150 fame reach the first of the chest's fame levels (250).
            for (int i = 0; i < 2; i++)
            {
                ulong battleId = alice.Ask<CServer_PvPBattleStarted>(EMessageType.eClient_PvPStartBattle,
                    new CClient_PvPStartBattle { SessionInfo = alice.Session, AttackerId = alice.Id, DefenderId = bob.Id }, EMessageType.eServer_PvPBattleStarted).BattleId;
                alice.Net.SendMessage(EMessageType.eClient_BattleResult, new CClient_BattleResult
                {
                    SessionInfo = alice.Session, AttackerId = alice.Id, DefenderId = bob.Id, BattleId = battleId, AttackerWon = true, AttackerPercentage = 100
                });
                alice.Command("g_registerPvPBattleResult " + battleId + " won " + bob.Id + " 3 0 0 0 0 0 False");
            }
            CServer_GuildChestStateResult state = chest();
            Assert.Equal(EGuildChestState.eChestUnlocked, state.State);
            Assert.Equal(1u, state.ReachedStage);
            Assert.Equal(300u, alice.Guild(alice.Id).GuildFame);

            alice.Command("g_guildOpenChest");
            alice.Command("g_guildOpenChest");

            // Opened once (816; no rune without the game data's chest rewards); the member shows it collected.
            Assert.Equal(0, alice.Wait<CClient_GuildChestOpened>(EMessageType.eClient_GuildChestOpened).RuneEntityID);
            Assert.Equal((uint)EGuildChestState.eChestCollected, Assert.Single(alice.Members(guildId)).ChestState);
            Assert.DoesNotContain(alice.Received, r => r.Key == EMessageType.eClient_GuildChestOpened);
        }
    }
}
