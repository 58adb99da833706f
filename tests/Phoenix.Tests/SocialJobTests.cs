/*
 * Every test here runs against the one booted game and its single account, so each undoes what it
 * changed: guild membership (Dispose), resources, league, mails, console output, analytics and the
 * player's base. A test queues the same command lines the screens queue through GameFixture.Run,
 * then polls frames with GameFixture.RunUntil until the game's handlers have applied the server's
 * reply or the time in seconds runs out. OtherPlayer is a second logged-in account whose messages
 * go straight to the server, so guild applications, acceptances and attacks can come from "someone
 * else". CreateGuildInGame is internal because other test classes build their guild with it too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix.NetProtocol;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// Guilds, leagues, town preview, protection shop, inbox, social gifts, summoners camp, news and analytics on the
    /// booted game (GameFixture) against the server stand-in: the lines the game's screens queue, the server's replies
    /// through the game's own handlers. A second account is a second connection of the game's ServerClient.
    /// </summary>
    public class SocialJobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so this runs before every test
        /// and Dispose runs after it.
        /// </summary>
        public SocialJobTests()
        {
            GameFixture.Boot();
        }

        /// <summary>Each test ends with the game's account in no guild (also when it failed half-way).</summary>
        public void Dispose()
        {
            // Already guildless: nothing to undo.
            if (Game.Player.GuildID == 0)
                return;
            // A test that failed early may have left no guild data loaded; it is fetched and
            // waited on, up to 5 s, before the guild is left.
            if (Game.GuildManager.CurrentGuildData == null)
            {
                GameFixture.Run("g_getGuildData");
                GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData != null, 5);
            }
            // A leader disbands the guild; any other rank leaves it. The wait's result is not
            // asserted, so a slow reply cannot make Dispose throw.
            GameFixture.Run(Game.Player.GuildRank == GuildRank.Leader ? "g_guildDisband" : "g_guildLeave");
            GameFixture.RunUntil(() => Game.Player.GuildID == 0, 5);
        }

        /// <summary>
        /// Read from the fixture on every use rather than kept in a field.
        /// </summary>
        private static PhoenixGame Game { get { return GameFixture.Game; } }

        /// <summary>Another player: a second login on the server stand-in through the game's ServerClient.</summary>
        private sealed class OtherPlayer : ServerConnection
        {
            /// <summary>
            /// The base constructor logs in with this name; Guild is then called with the account's
            /// own id, as Leave does again after leaving.
            /// </summary>
            public OtherPlayer(string name) : base(GameFixture.Port, name)
            {
                Guild(Id);
            }

            /// <summary>
            /// SendMessage does not wait for an answer, unlike Ask, which waits for the named reply
            /// type.
            /// </summary>
            public void Leave(uint guildId)
            {
                Net.SendMessage(EMessageType.eClient_GuildLeave, new CClient_GuildLeave { SessionInfo = Session, PlayerId = Id, GuildId = guildId });
                Guild(Id);
            }

            /// <summary>A won 3-star attack, reported as its game reports one; then its battle log (the reply: all is stored).</summary>
            public void WinAttack(uint defenderId)
            {
                // The battle id from the server's reply ties the result message, the registered
                // result line and the battle log request to one battle.
                ulong battleId = Ask<CServer_PvPBattleStarted>(EMessageType.eClient_PvPStartBattle, new CClient_PvPStartBattle { SessionInfo = Session, DefenderId = defenderId },
                    EMessageType.eServer_PvPBattleStarted).BattleId;
                Net.SendMessage(EMessageType.eClient_BattleResult, new CClient_BattleResult { SessionInfo = Session, BattleId = battleId, AttackerWon = true, AttackerPercentage = 100 });
                Command("g_registerPvPBattleResult " + battleId + " won " + defenderId + " 3 0 0 0 0 0 False");
                Ask<CServer_PvPBattlesLog>(EMessageType.eClient_PvPGetBattlesLog, new CClient_PvPGetBattlesLog { SessionInfo = Session, PlayerId = Id }, EMessageType.eServer_PvPBattlesLog);
            }
        }

        /// <summary>
        /// The game's account creates a guild through its own line (g_guildCreate) and becomes its leader; the gems it pays
        /// (CreateGuildPrice) are given before and taken back after, as the server's balance (515).
        /// </summary>
        internal static uint CreateGuildInGame(string name)
        {
            // Each of the four soft currencies is followed by a space, so appending one gem count
            // completes the five-number line. Example: balances 1000 2000 300 40 with 50 gems and
            // a price of 100 give "1000 2000 300 40 150".
            ResourceManager bank = Game.Player.ResourceManager;
            string balance = bank.GetResource(CurrencyType.Soft1) + " " + bank.GetResource(CurrencyType.Soft2) + " " + bank.GetResource(CurrencyType.Soft3) + " "
                + bank.GetResource(CurrencyType.Soft4) + " ";
            int gems = bank.GetResource(CurrencyType.Hard1);
            // The player gets exactly the creation price on top of the current gems, so the
            // purchase cannot be refused for lack of gems.
            GameFixture.Run("g_setResourcesFromServer " + balance + (gems + PhoenixGame.CurrentGameData.CreateGuildPrice));
            GameFixture.Run("g_guildCreate " + name + " 0 0 7 false true welcome all");
            Assert.True(GameFixture.RunUntil(() => Game.Player.GuildID != 0, 5));
            // Setting the gems back to the saved count makes the net cost zero, whatever the
            // creation took.
            GameFixture.Run("g_setResourcesFromServer " + balance + gems);
            // Callers read CurrentGuildData straight after this returns, so the guild data is
            // fetched and waited for here.
            GameFixture.Run("g_getGuildData");
            Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData != null, 5));
            return Game.Player.GuildID;
        }

        /// <summary>
        /// Unlike Dispose, this asserts that the guild is really gone within 5 s.
        /// </summary>
        private static void DisbandGuildInGame()
        {
            GameFixture.Run("g_guildDisband");
            Assert.True(GameFixture.RunUntil(() => Game.Player.GuildID == 0, 5));
        }

        [Fact]
        public void GuildIsFoundByItsName()
        {
            uint guildId = CreateGuildInGame("Ravens");
            // The search is by name prefix; "Rav" matches the guild just made.
            GameFixture.Run("g_guildGetGuilds 0 10 name 0 Rav");
            Assert.True(GameFixture.RunUntil(() => Game.GuildManager.FindCachedGuildByID(guildId) != null, 5));
            // A new search that finds other guilds empties the list but keeps the player's own guild.
            GameFixture.Run("g_guildGetGuilds 0 10 name 0 Zzz");
            // Assert.False over a 2 s wait means the condition has to stay false the whole time:
            // the player's guild data and its cached entry both survive the second search.
            Assert.False(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData == null || Game.GuildManager.FindCachedGuildByID(guildId) == null, 2));
            DisbandGuildInGame();
        }

        [Fact]
        public void ApplicationAcceptedMakesAMemberWhoIsPromotedDemotedAndRemoved()
        {
            uint guildId = CreateGuildInGame("Owls");
            using (OtherPlayer other = new OtherPlayer("Hoot"))
            {
                Assert.True(other.Apply(guildId));
                GameFixture.Run("g_guildGetPendingRequests");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindPendingPlayerByID(other.Id) != null, 5));
                Assert.Equal("let me in", Game.GuildManager.CurrentGuildData.FindPendingPlayerByID(other.Id).RequestMessge);

                // Null means no answer yet, so the wait can end on a refusal as well as an
                // acceptance.
                bool? accepted = null;
                PhoenixGame.GuildRequestAnsweredDelegate onAccepted = (ok, id) => accepted = ok;
                Game.GuildRequestAccepted += onAccepted;
                GameFixture.Run("g_guildAcceptRequest " + other.Id);
                Assert.True(GameFixture.RunUntil(() => accepted.HasValue, 5));
                Game.GuildRequestAccepted -= onAccepted;
                Assert.True(accepted.Value);

                // The guild window asks again for the guild and its members.
                GameFixture.Run("g_getGuildData");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData != null, 5));
                GameFixture.Run("g_guildGetMembers");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id) != null, 5));
                // Two members: the leader (the game's account) and the accepted player.
                Assert.Equal(2, Game.GuildManager.CurrentGuildData.Members.Count);
                Assert.Equal("Hoot", Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id).Name);

                // Each rank change is waited on before the next, so promote, demote and remove are
                // seen in that order.
                GameFixture.Run("g_guildPromotePlayer " + other.Id);
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id).RankInGuild == GuildRank.Officer, 5));
                GameFixture.Run("g_guildDemotePlayer " + other.Id);
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id).RankInGuild == GuildRank.Member, 5));
                GameFixture.Run("g_guildRemovePlayer " + other.Id);
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id) == null, 5));
            }
            // After the second connection has closed, the guild data is fetched again so the
            // disband runs with fresh data.
            GameFixture.Run("g_getGuildData");
            Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData != null, 5));
            DisbandGuildInGame();
        }

        [Fact]
        public void PlayerAppliesCancelsAppliesIsAcceptedAndLeaves()
        {
            // Here the roles are reversed: the other account leads and the game's account applies.
            using (OtherPlayer other = new OtherPlayer("Leader"))
            {
                uint guildId = other.CreateGuild("Hawks");
                GameFixture.Run("g_guildApplyRequest " + guildId + " please take me");
                GameFixture.Run("g_guildGetPlayersPendingRequests");
                // CachedGuildPlayerApplyedTo holds the guild the player has a pending request
                // with, and 0 once it is cancelled.
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CachedGuildPlayerApplyedTo == guildId, 5));
                GameFixture.Run("g_guildCancelPendingRequest " + guildId);
                GameFixture.Run("g_guildGetPlayersPendingRequests");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CachedGuildPlayerApplyedTo == 0, 5));

                GameFixture.Run("g_guildApplyRequest " + guildId + " please take me");
                GameFixture.Run("g_guildGetPlayersPendingRequests");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CachedGuildPlayerApplyedTo == guildId, 5));
                // The leader accepts by the game's account id; the game learns of its guild only
                // through the server's message.
                Assert.True(other.Accept(NetworkManager.Singleton.AccountId));
                // The server tells the game of its new guild.
                Assert.True(GameFixture.RunUntil(() => Game.Player.GuildID == guildId && Game.GuildManager.CurrentGuildData != null, 5));
                Assert.Equal(GuildRank.Member, Game.Player.GuildRank);
                Assert.Equal("Hawks", Game.GuildManager.CurrentGuildData.Name);

                GameFixture.Run("g_guildLeave");
                // Leaving clears the guild id and data as soon as the line runs, with no wait; the
                // later fetch checks the server agrees after 0.5 s.
                Assert.Equal(0u, Game.Player.GuildID);
                Assert.Null(Game.GuildManager.CurrentGuildData);
                GameFixture.Run("g_getGuildData");
                GameFixture.RunUntil(() => false, 0.5);
                Assert.Equal(0u, Game.Player.GuildID);
                // The leader leaves too before its connection closes.
                other.Leave(guildId);
            }
        }

        [Fact]
        public void GuildChestLevelsTasksFameAndCallToArms()
        {
            using (OtherPlayer other = new OtherPlayer("Mate"))
            {
                uint guildId = CreateGuildInGame("Wolves");
                Assert.True(other.Apply(guildId));
                GameFixture.Run("g_guildGetPendingRequests");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindPendingPlayerByID(other.Id) != null, 5));
                GameFixture.Run("g_guildAcceptRequest " + other.Id);
                GameFixture.Run("g_getGuildData");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData != null, 5));

                Game.GuildManager.CurrentChestData = null;
                GameFixture.Run("g_guildGetChestState");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentChestData != null, 5));
                Assert.True(Game.GuildManager.CurrentChestData.EndTimestamp > RealTime.UnixTimestamp);

                Game.GuildManager.MaxGuildLevels = 0;
                GameFixture.Run("g_getGuildProperties 1");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.MaxGuildLevels != 0, 5));
                Assert.True(Game.GuildManager.GetGuildProperties(1).MaxMembers >= 2);

                GameFixture.Run("g_getGuildTasks");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.GetTaskByType(GuildTaskType.DonateGold) != null, 5));
                int gold = Game.Player.ResourceManager.GetResource(CurrencyType.Soft1);
                // The 100 gold is taken locally as soon as the line runs, so it is checked without
                // waiting.
                GameFixture.Run("g_guildDonateTask 2 100 0 0");
                Assert.Equal(gold - 100, Game.Player.ResourceManager.GetResource(CurrencyType.Soft1));
                Assert.Equal(100, Game.GuildManager.GetTaskByType(GuildTaskType.DonateGold).CurrentValue);
                // The server kept the donation.
                GameFixture.Run("g_getGuildTasks");
                // Refetching after 0.5 s shows the server's stored value, not only the local one.
                GameFixture.RunUntil(() => false, 0.5);
                Assert.Equal(100, Game.GuildManager.GetTaskByType(GuildTaskType.DonateGold).CurrentValue);
                // More gold than the player has: refused, nothing taken.
                GameFixture.Run("g_guildDonateTask 2 100000000 0 0");
                Assert.Equal(gold - 100, Game.Player.ResourceManager.GetResource(CurrencyType.Soft1));

                GameFixture.Run("g_guildGetMembers");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id) != null, 5));
                Game.WaitingForPlayerFame = true;
                GameFixture.Run("g_guildGetPlayerFame " + other.Id);
                Assert.True(GameFixture.RunUntil(() => !Game.WaitingForPlayerFame, 5));
                Assert.Equal(0u, Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(other.Id).FameContrib);

                Game.WaitingForCTADetails = true;
                GameFixture.Run("g_getCallToArmsStatus");
                Assert.True(GameFixture.RunUntil(() => !Game.WaitingForCTADetails, 5));
                Assert.Contains(other.Id, Game.GuildManager.CallToArms.CanReceive);
                // The sent list changes at once; the next status reply no longer lists the mate
                // among those who can receive.
                GameFixture.Run("g_sendCallToArms " + other.Id);
                Assert.Contains(other.Id, Game.GuildManager.CallToArms.Sent);
                Game.WaitingForCTADetails = true;
                GameFixture.Run("g_getCallToArmsStatus");
                Assert.True(GameFixture.RunUntil(() => !Game.WaitingForCTADetails, 5));
                Assert.DoesNotContain(other.Id, Game.GuildManager.CallToArms.CanReceive);

                // The mate's two 3-star wins (150 fame each) reach the first fame level: the chest opens once, its reward to the inbox.
                int elixir = Game.Player.ResourceManager.GetResource(CurrencyType.Soft2), gems = Game.Player.ResourceManager.GetResource(CurrencyType.Hard1);
                other.WinAttack(Game.Player.ServerID);
                other.WinAttack(Game.Player.ServerID);
                GameFixture.Run("g_getGuildData");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.ChestState == (uint)EGuildChestState.eChestUnlocked, 5));
                GameFixture.Run("g_guildOpenChest");
                GameFixture.Run("g_guildGetMembers");
                Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData.FindGuildPlayerByID(Game.Player.ServerID).ChestState == (uint)EGuildChestState.eChestCollected, 5));
                GameFixture.Run("g_requestMailList");
                Assert.True(GameFixture.RunUntil(() => Game.MailsManager.Mails.Exists(m => m.Title == "Wolves"), 5));
                // The reward is credited as the line runs, so the gem count is checked with no
                // wait.
                GameFixture.Run("g_consumeMailReward " + Game.MailsManager.Mails.Find(m => m.Title == "Wolves").ID);
                Assert.Equal(gems + 2, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));

                DisbandGuildInGame();
                // Leave the resources as they were.
                GameFixture.Run("g_setResourcesFromServer " + gold + " " + elixir + " "
                    + Game.Player.ResourceManager.GetResource(CurrencyType.Soft3) + " " + Game.Player.ResourceManager.GetResource(CurrencyType.Soft4) + " " + gems);
            }
        }

        [Fact]
        public void LeagueAndRankingRepliesFillTheLeagueData()
        {
            uint me = NetworkManager.Singleton.AccountId;
            uint guildId = CreateGuildInGame("Lions");
            // Ending a season on the server gives the account a previous season's entry and moves
            // the season number to at least 2.
            GameFixture.Server.EndLeagueSeason();
            GameFixture.Run("g_getPlayerLeagueData true");
            GameFixture.Run("g_getPlayerLeagueData false");
            GameFixture.Run("g_getPlayersGlobalRanking");
            GameFixture.Run("g_getGuildsGlobalRanking");
            GameFixture.Run("g_getPlayerLeagueDetails");
            LeaguesManager leagues = Game.LeagueManager;
            // One wait covers all five replies; any order of arrival satisfies it.
            Assert.True(GameFixture.RunUntil(() => leagues.CurrentLeagueData.Exists(e => e.PlayerId == me) && leagues.PreviousLeagueData.Exists(e => e.PlayerId == me)
                && leagues.GlobalPlayerRankingData.Exists(e => e.PlayerId == me) && leagues.GlobalGuildRankingData.Exists(e => e.GuildId == guildId)
                && leagues.CurrentSeason >= 2, 5));
            Assert.Equal("Lions", leagues.GlobalPlayerRankingData.Find(e => e.PlayerId == me).GuildName);
            Assert.Equal(1, leagues.CurrentLeague);
            Assert.True(leagues.LeagueSize >= 1);

            // Asked again within LeagueMinRefreshTime: the game's throttle keeps the request back.
            leagues.PreviousLeagueData.Clear();
            GameFixture.Run("g_getPlayerLeagueData maybe");
            GameFixture.Run("g_getPlayerLeagueData false");
            GameFixture.RunUntil(() => false, 0.5);
            Assert.Empty(leagues.PreviousLeagueData);

            // The last league is set to 2, checked, and put back to the saved value.
            int league = Game.Player.PvPMode.League;
            GameFixture.Run("g_setPlayerLastLeague 2");
            Assert.Equal(2, Game.Player.PvPMode.League);
            GameFixture.Run("g_setPlayerLastLeague " + league);
            DisbandGuildInGame();
            // The season's reward mail stays out of the other tests.
            GameFixture.Run("g_requestMailList");
            GameFixture.RunUntil(() => false, 0.5);
            // The mails are copied into a new list first, because consuming a reward can change
            // Mails during the loop.
            foreach (MailData mail in new List<MailData>(Game.MailsManager.Mails))
                GameFixture.Run("g_consumeMailReward " + mail.ID);
        }

        [Fact]
        public void TownPreviewShowsTheOtherPlayersTown()
        {
            using (OtherPlayer other = new OtherPlayer("Neighbour"))
            {
                // The preview replaces the shown player with the other town; its name reads
                // "preview" until edit mode loads the own base.
                GameFixture.Run("g_guildPreviewTown " + other.Id);
                Assert.True(GameFixture.RunUntil(() => !Game.WaitingForTownPreview, 5));
                Assert.Equal(PhoenixGame.GameState.PreviewMode, Game.GlobalGameState);
                Assert.Equal("preview", Game.Player.Name);
                Assert.Contains(Game.Player.Map.Buildings, b => b.ID == PhoenixGame.CurrentGameData.TownHallBuilding);

                // Up to 10 s for edit mode with the player's own base back in place.
                GameFixture.Run("g_switchMode edit");
                Assert.True(GameFixture.RunUntil(() => Game.GlobalGameState == PhoenixGame.GameState.EditMode && Game.Player.Name != "preview", 10));
            }
        }

        // A protection bought is MailLeaguePopUpTests' (the protection shop's Buy).
        [Fact]
        public void ProtectionTooDearTakesNothingAndTheEndStays()
        {
            // Gems and protection end time are saved so the refused purchase can be shown to
            // change neither.
            int gems = Game.Player.ResourceManager.GetResource(CurrencyType.Hard1);
            long end = Game.PvPLocalPlayerProtectionEndTime;
            GameFixture.Run("g_buyProtection 4001");   // 100000 gems
            Assert.Equal(gems, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));
            Assert.Equal(end, Game.PvPLocalPlayerProtectionEndTime);
        }

        [Fact]
        public void GiftsGoToTheServerAndSummonersCampCountsRecruitments()
        {
            // Facebook answers "not logged in": no friends; the lines still go to the server. With no social
            // timestamp yet (set when the summoners camp is built) the gifts are counted from now on.
            int invites = Game.FriendsManager.InvitesUsed;
            // One gifted id counts as one invite; the malformed line with "x" is refused and
            // counts nothing.
            GameFixture.Run("g_sendFacebookGifts 0 777001");
            Assert.Equal(invites + 1, Game.FriendsManager.InvitesUsed);
            GameFixture.Run("g_sendFacebookGifts x");
            Assert.Equal(invites + 1, Game.FriendsManager.InvitesUsed);
            // The server's list then decides: invites used = the friends gifted in the period.
            bool fetched = false;
            PhoenixGame.SocialRecipientsFetchedDelegate onFetched = () => fetched = true;
            Game.SocialRecipientsFetched += onFetched;
            GameFixture.Run("g_getCurrentSocialRecipients");
            Assert.True(GameFixture.RunUntil(() => fetched, 5));
            Game.SocialRecipientsFetched -= onFetched;
            // Once the server's list arrives, the count of gifted friends replaces the local
            // count.
            Assert.Equal(Game.FriendsManager.GiftedFriends.Count, Game.FriendsManager.InvitesUsed);

            // The flag is raised by hand so the details reply lowering it marks its arrival; the
            // recruitment must add exactly one.
            Game.WaitingForSCDetails = true;
            GameFixture.Run("g_getSCDetails");
            Assert.True(GameFixture.RunUntil(() => !Game.WaitingForSCDetails, 5));
            int recruited = Game.Player.SummonersCampRecruitmentsSinceReset;
            GameFixture.Run("g_scRecruit");
            Game.WaitingForSCDetails = true;
            GameFixture.Run("g_getSCDetails");
            Assert.True(GameFixture.RunUntil(() => !Game.WaitingForSCDetails, 5));
            Assert.Equal(recruited + 1, Game.Player.SummonersCampRecruitmentsSinceReset);
            GameFixture.Run("g_popAllPopUps");   // the refused queueing offered its price (refillResources)
        }

        [Fact]
        public void PlayingFriendsPagesLeaveOutGiftedFriendsAndRepeatNone()
        {
            // The invite pop-up's pages of playing friends (UISocialSendInvitePopUpBehaviour): friends 1 and 2 were gifted.
            FriendsManager friends = new FriendsManager { GiftedFriends = new List<ulong> { 1, 2 } };
            for (int id = 1; id <= 6; id++)
                friends.AddFriend(id.ToString(), "Friend " + id, "", true);

            // Friends 1 and 2 are skipped, so page 0 of size 2 holds 3 and 4 and page 1 holds 5
            // and 6, with none repeated.
            Assert.Equal(new[] { "3", "4" }, friends.GetFriendsPage(true, 0, 2).ConvertAll(f => f.ID));
            Assert.Equal(new[] { "5", "6" }, friends.GetFriendsPage(true, 1, 2).ConvertAll(f => f.ID));
        }

        [Fact]
        public void NewsDataLoadsFromLoopback()
        {
            // The news list is loaded while the game boots; the test only waits for entry 4000 to
            // be there.
            Assert.True(GameFixture.RunUntil(() => PhoenixGame.NewsDataManager.FindDataByID(4000) != null, 5));
            Assert.Equal("Welcome", PhoenixGame.NewsDataManager.FindDataByID(4000).Name);
            // The edit screen shows the news it loaded (g_pushPopUp newsScreen 4000), which marks it shown.
            Assert.True(GameFixture.RunUntil(() => GameBase.GameSettings.GetString("NewsLastShown_4000", "") != "", 5));
        }

        [Fact]
        public void BuildingStartedSchedulesItsLocalNotification()
        {
            // The platform's notifications are the empty implementation: the proxy's log line is what they receive.
            StringWriter log = new StringWriter();
            TextWriter output = Console.Out;
            // The capture is wrapped with TextWriter.Synchronized so writes from several threads
            // to it are serialized.
            Console.SetOut(TextWriter.Synchronized(log));
            try
            {
                GameFixture.Run("g_buildBuilding 1001 30 30");
                Assert.Contains("Call to schedule notification: GoldMine level 1 is ready!. To send in: 6", log.ToString());
            }
            finally
            {
                // Console output is restored first, so a failed assert does not leave it captured;
                // reloading the player then removes the started building.
                Console.SetOut(output);
                // The server's copy of the player again (the base as it started).
                Player before = Game.Player;
                Game.SendGetPlayerData();
                Assert.True(GameFixture.RunUntil(() => Game.Player != before && Game.GlobalGameState == PhoenixGame.GameState.EditMode
                    && !((PhoenixGameFramworkBehavior)GameFrameworkBehavior<PhoenixGame>.Instance).IsMapLoading, 20));
            }
        }

        /// <summary>
        /// Records only event names; the data argument is ignored and CreateData returns an empty
        /// object.
        /// </summary>
        private sealed class RecordingAnalytics : IAnalytics
        {
            public readonly List<string> Events = new List<string>();
            public void Initialize() { }
            public void SendEvent(string eventName, IAnalyticsData data = null) { Events.Add(eventName); }
            public IAnalyticsData CreateData() { return new EmptyData(); }
        }

        [Fact]
        public void AnalyticEventLineReachesTheConfiguredAnalytics()
        {
            // The global analytics are swapped for the recorder and always put back in the finally
            // block.
            IAnalytics configured = GameBase.Analytics;
            RecordingAnalytics analytics = new RecordingAnalytics();
            GameBase.Analytics = analytics;
            try
            {
                GameFixture.Run("g_sendAnalyticEvent tutorialStep step 3");
                GameFixture.Run("g_sendAnalyticEvent");
                GameFixture.Run("g_sendAnalyticEvent tutorialStep step x");
                // Only the well-formed first line reaches SendEvent: the line with no arguments
                // and the one with "x" for a number are refused, so exactly one event is recorded.
                Assert.Equal(new[] { "tutorialStep" }, analytics.Events);
            }
            finally
            {
                GameBase.Analytics = configured;
            }
        }
    }
}
