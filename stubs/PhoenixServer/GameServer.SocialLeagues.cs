// Stand-in for the game's server: the league and the global rankings (from the accounts and the PvP battles the server
// keeps), league seasons and their reward mail, town previews, the protection shop, the inbox, social gifts and the
// summoners camp. Rewards and protection durations come from the game data when it is loaded (LoadGameData).
using System;
using System.Collections.Generic;
using System.IO;
using DalviVan;
using Phoenix;
using Phoenix.NetProtocol;

namespace PhoenixServer
{
    public class SocialGift
    {
        public ulong RecipientId;
        public long Time;
    }

    public partial class GameServer
    {
        public const long SeasonDuration = 7 * 24 * 3600;
        public const float LeagueTopRatio = 0.2f;
        public const float LeagueBottomRatio = 0.2f;

        private readonly Dictionary<uint, List<MailItem>> m_mail = new Dictionary<uint, List<MailItem>>();
        private readonly Dictionary<uint, ulong> m_facebookIds = new Dictionary<uint, ulong>();
        private readonly Dictionary<uint, List<SocialGift>> m_gifts = new Dictionary<uint, List<SocialGift>>();
        private readonly Dictionary<uint, long> m_protectionEnd = new Dictionary<uint, long>();
        private readonly Dictionary<uint, int> m_lastLeague = new Dictionary<uint, int>();
        private readonly Dictionary<uint, KeyValuePair<int, uint>> m_summonersCamp = new Dictionary<uint, KeyValuePair<int, uint>>();
        private List<LeagueEntry> m_previousLeague = new List<LeagueEntry>();
        private long m_seasonStart = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        private uint m_seasonNumber = 1;
        private ulong m_nextMailId = 1;
        private ObjectDataManager<ProtectionShopData> m_protectionShop;
        private ObjectDataManager<LeaguesData> m_leagues;
        private ObjectDataManager<LeaguesRewardsData> m_leaguesRewards;

        partial void RegisterLeagues()
        {
            HandleSocial<CClient_GetPlayerLeagueData>(EMessageType.eClient_GetPlayerLeagueData, (s, m) =>
            {
                CheckSeason();
                CServer_PlayerLeagueData result = new CServer_PlayerLeagueData { SessionInfo = m.SessionInfo, PlayerId = s.Account.Id, Current = m.Current };
                result.LeagueEntries.AddRange(m.Current ? Standings() : m_previousLeague);
                s.Send(EMessageType.eServer_PlayerLeagueData, result);
            });
            HandleSocial<CClient_GetPlayerGlobalRankData>(EMessageType.eClient_GetPlayerGlobalRankData, (s, m) =>
            {
                List<KeyValuePair<Account, int>> players = new List<KeyValuePair<Account, int>>();
                foreach (Account account in Players())
                    players.Add(new KeyValuePair<Account, int>(account, LeagueScore(account, 0).Key));
                players.Sort((a, b) => a.Value != b.Value ? b.Value.CompareTo(a.Value) : a.Key.Id.CompareTo(b.Key.Id));
                CServer_PlayerGlobalRankData result = new CServer_PlayerGlobalRankData { SessionInfo = m.SessionInfo };
                foreach (KeyValuePair<Account, int> p in players)
                {
                    Guild guild = Social(p.Key).Guild;
                    result.GlobalPlayerEntries.Add(new GlobalPlayerEntry
                    {
                        PlayerId = p.Key.Id, PlayerName = DisplayName(p.Key), Badges = (uint)p.Value, LeagueType = 0, GuildName = guild != null ? guild.Name : ""
                    });
                }
                s.Send(EMessageType.eServer_PlayerGlobalRankData, result);
            });
            HandleSocial<CClient_GetGuildGlobalRankData>(EMessageType.eClient_GetGuildGlobalRankData, (s, m) =>
            {
                List<Guild> guilds = new List<Guild>(m_guilds);
                Dictionary<Guild, uint> fame = new Dictionary<Guild, uint>();
                foreach (Guild guild in guilds)
                {
                    uint total = 0;
                    foreach (GuildMemberEntry member in guild.Members)
                        total += MemberFame(guild, member, true);
                    fame[guild] = total;
                }
                guilds.Sort((a, b) => fame[a] != fame[b] ? fame[b].CompareTo(fame[a]) : a.Id.CompareTo(b.Id));
                CServer_GuildGlobalRankData result = new CServer_GuildGlobalRankData { SessionInfo = m.SessionInfo };
                foreach (Guild guild in guilds)
                    result.GlobalGuildEntries.Add(new GlobalGuildEntry
                    {
                        GuildId = guild.Id, GuildName = guild.Name, TotalFame = fame[guild], Members = (uint)guild.Members.Count, Banner = guild.Banner
                    });
                s.Send(EMessageType.eServer_GuildGlobalRankData, result);
            });
            HandleSocial<CClient_GetPlayerLeagueDetails>(EMessageType.eClient_GetPlayerLeagueDetails, (s, m) =>
            {
                CheckSeason();
                int last;
                s.Send(EMessageType.eServer_PlayerLeagueDetails, new CServer_PlayerLeagueDetails
                {
                    SessionInfo = m.SessionInfo, LeagueId = m_seasonNumber, LeagueType = 0, LeagueStartTime = (uint)m_seasonStart,
                    SeasonNumber = m_seasonNumber, SeasonDuration = (uint)SeasonDuration, SeasonCooldown = 0,
                    PreviousLeagueType = m_lastLeague.TryGetValue(s.Account.Id, out last) && last > 0 ? (uint)(last - 1) : 0,
                    LeagueSize = (uint)Players().Count, TopRatio = LeagueTopRatio, BottomRatio = LeagueBottomRatio
                });
            });
            HandleSocial<CClient_GetGuildPlayer>(EMessageType.eClient_GetGuildPlayer, (s, m) =>
            {
                Account player = FindAccount(m.PlayerId);
                s.Send(EMessageType.eServer_GetGuildPlayerResult, new CServer_GetGuildPlayerResult
                {
                    SessionInfo = m.SessionInfo, Blob = player != null && player.Blob != null ? player.Blob : new byte[0]
                });
            });
            HandleSocial<CClient_GetPlayerMailList>(EMessageType.eClient_GetPlayerMailList, (s, m) =>
            {
                if (m.FacebookId != 0)
                    m_facebookIds[s.Account.Id] = m.FacebookId;
                CServer_PlayerMailList result = new CServer_PlayerMailList { SessionInfo = m.SessionInfo };
                List<MailItem> mail = Mail(s.Account.Id);
                for (int i = 0; i < mail.Count && (m.Limit == 0 || i < m.Limit); i++)
                    result.MailList.Add(mail[i]);
                s.Send(EMessageType.eServer_PlayerMailList, result);
            });
            HandleSocial<CClient_GetSocialRecipients>(EMessageType.eClient_GetSocialRecipients, (s, m) =>
            {
                CServer_SocialRecipients result = new CServer_SocialRecipients { SessionInfo = m.SessionInfo };
                foreach (SocialGift gift in Gifts(s.Account.Id))
                    if (gift.Time >= m.SocialTimestamp)
                        result.SocailRecipientsIds.Add(gift.RecipientId);
                s.Send(EMessageType.eServer_SocialRecipients, result);
            });
            HandleSocial<CClient_SendSocialGifts>(EMessageType.eClient_SendSocialGifts, SendSocialGifts);
            HandleSocial<CClient_GetSummonersCampDetails>(EMessageType.eClient_GetSummonersCampDetails, (s, m) =>
            {
                KeyValuePair<int, uint> camp;
                m_summonersCamp.TryGetValue(s.Account.Id, out camp);
                s.Send(EMessageType.eServer_SummonersCampDetails, new CServer_SummonersCampDetails
                {
                    SessionInfo = m.SessionInfo, RecruitmentsSinceReset = camp.Key, RecruitmentsFirst = camp.Value
                });
            });
            HandleSocial<CClient_SummonersCampRecruit>(EMessageType.eClient_SummonersCampRecruit, (s, m) =>
            {
                // A day from the first recruitment, as the client counts it.
                KeyValuePair<int, uint> camp;
                m_summonersCamp.TryGetValue(s.Account.Id, out camp);
                m_summonersCamp[s.Account.Id] = Now() - camp.Value > 86400 ? new KeyValuePair<int, uint>(1, (uint)Now()) : new KeyValuePair<int, uint>(camp.Key + 1, camp.Value);
            });

            m_commands["g_buyProtection"] = (s, args) => { lock (m_social) BuyProtection(s, args); };
            m_commands["g_consumeMailReward"] = (s, args) => { lock (m_social) ConsumeMail(s, args); };
            m_commands["g_collectSocialReward"] = (s, args) => { lock (m_social) ConsumeMail(s, args); };
            m_commands["g_setPlayerLastLeague"] = (s, args) =>
            {
                int league;
                if (args.Length > 1 && int.TryParse(args[1], out league))
                    lock (m_social)
                        m_lastLeague[s.Account.Id] = league;
            };
        }

        /// <summary>Puts a mail into the account's inbox; returns its id.</summary>
        public ulong AddMail(uint accountId, EMailType type, string title, MailBlob reward, ulong facebookSenderId)
        {
            MemoryStream data = new MemoryStream();
            new PhoenixSerializer().Serialize(data, reward);
            lock (m_social)
            {
                MailItem mail = new MailItem
                {
                    MailId = m_nextMailId++, MailTitle = title, MailType = type, CreateTime = (uint)Now(), MailData = data.ToArray(),
                    FacebookSenderId = facebookSenderId
                };
                Mail(accountId).Add(mail);
                return mail.MailId;
            }
        }

        private List<MailItem> Mail(uint accountId)
        {
            List<MailItem> mail;
            if (!m_mail.TryGetValue(accountId, out mail))
                m_mail[accountId] = mail = new List<MailItem>();
            return mail;
        }

        private List<SocialGift> Gifts(uint accountId)
        {
            List<SocialGift> gifts;
            if (!m_gifts.TryGetValue(accountId, out gifts))
                m_gifts[accountId] = gifts = new List<SocialGift>();
            return gifts;
        }

        /// <summary>The accounts that have a town (the players of the league).</summary>
        private List<Account> Players()
        {
            List<Account> players = new List<Account>();
            lock (m_accountsByAnonymousId)
                foreach (Account account in m_accountsByAnonymousId.Values)
                    if (account.Blob != null && account.Blob.Length > 0)
                        players.Add(account);
            players.Sort((a, b) => a.Id.CompareTo(b.Id));
            return players;
        }

        /// <summary>League points (the stars of the attacks won) and victories of the account since the time.</summary>
        private KeyValuePair<int, int> LeagueScore(Account account, long since)
        {
            int points = 0, victories = 0;
            lock (m_battles)
                foreach (Battle battle in m_battles)
                    if (battle.HasResult && battle.Attacker == account && battle.AttackerWon && battle.EndTime >= since)
                    {
                        points += battle.AttackerStars;
                        victories++;
                    }
            return new KeyValuePair<int, int>(points, victories);
        }

        /// <summary>The players of the current season, best first (the client ranks them in this order).</summary>
        private List<LeagueEntry> Standings()
        {
            List<LeagueEntry> entries = new List<LeagueEntry>();
            foreach (Account account in Players())
            {
                KeyValuePair<int, int> score = LeagueScore(account, m_seasonStart);
                entries.Add(new LeagueEntry { PlayerId = account.Id, PlayerName = DisplayName(account), LeaguePoints = (uint)score.Key, Victories = (uint)score.Value });
            }
            entries.Sort((a, b) => a.LeaguePoints != b.LeaguePoints ? b.LeaguePoints.CompareTo(a.LeaguePoints)
                : a.Victories != b.Victories ? b.Victories.CompareTo(a.Victories) : a.PlayerId.CompareTo(b.PlayerId));
            return entries;
        }

        private void CheckSeason()
        {
            if (Now() >= m_seasonStart + SeasonDuration)
                EndLeagueSeason();
        }

        /// <summary>
        /// Ends the league season: its standings become the previous league, and each player gets the reward of their
        /// place as mail (the league's reward table in the game data; a mail without a reward when there is none).
        /// </summary>
        public void EndLeagueSeason()
        {
            lock (m_social)
            {
                List<LeagueEntry> standings = Standings();
                ObjectDataManager<LeaguesData> leagues = SocialTable(ref m_leagues, "Leagues.db", PhoenixGame.LeaguesDataManager);
                ObjectDataManager<LeaguesRewardsData> rewards = SocialTable(ref m_leaguesRewards, "LeaguesRewards.db", PhoenixGame.LeaguesRewardsDataManager);
                LeaguesData league = leagues != null ? leagues.FindDataByID(1) : null;
                for (int place = 1; place <= standings.Count; place++)
                {
                    LeaguesRewardsData reward = null;
                    int rewardId = league != null && league.ID != 0 ? league.GetRewardIdForPlace(place, standings.Count) : -1;
                    if (rewardId != -1 && rewards != null)
                        reward = rewards.FindDataByID(rewardId);
                    MailBlob blob = reward != null
                        ? (MailBlob)new PhoenixSerializer().Deserialize(new MemoryStream(reward.ToMessageBlob(0)), null, typeof(MailBlob))
                        : new MailBlob { LeagueType = 0 };
                    AddMail(standings[place - 1].PlayerId, EMailType.eLeagueReward, "Season " + m_seasonNumber + ": place " + place, blob, 0);
                }
                m_previousLeague = standings;
                m_seasonNumber++;
                m_seasonStart = Now();
            }
        }

        // g_consumeMailReward <mail id> / g_collectSocialReward <mail id> ...: the (first) mail leaves the inbox, as in the game.
        private void ConsumeMail(Session s, string[] args)
        {
            ulong id;
            List<MailItem> mail = Mail(s.Account.Id);
            int index = args.Length > 1 && ulong.TryParse(args[1], out id) ? mail.FindIndex(m => m.MailId == id) : -1;
            if (index < 0)
            {
                Log(s, "no mail " + (args.Length > 1 ? args[1] : ""));
                return;
            }
            mail.RemoveAt(index);
            Log(s, "consumed mail " + args[1]);
        }

        // g_buyProtection <protection shop id>: the protection end grows by the item's duration, as in the game (779),
        // from now when no protection runs.
        private void BuyProtection(Session s, string[] args)
        {
            int id;
            ObjectDataManager<ProtectionShopData> shop = SocialTable(ref m_protectionShop, "ProtectionShop.db", PhoenixGame.ProtectionShopDataManager);
            ProtectionShopData item = shop != null && args.Length > 1 && int.TryParse(args[1], out id) ? shop.FindDataByID(id) : null;
            if (item == null)
            {
                Log(s, "no protection item " + (args.Length > 1 ? args[1] : ""));
                return;
            }
            long end;
            m_protectionEnd.TryGetValue(s.Account.Id, out end);
            m_protectionEnd[s.Account.Id] = end = Math.Max(end, Now()) + item.Duration;
            s.Send(EMessageType.eServer_UpdateProtectionTime, new CServer_UpdateProtectionTime { SessionInfo = new CSessionInfo { sessionToken = s.Token }, PlayerId = s.Account.Id, ProtectionTimeEnd = end });
        }

        /// <summary>
        /// Gifts to friends: noted for the sender (838), and a social reward mail to the accounts with those Facebook ids,
        /// carrying the summoner dust of a gift to a playing friend (the game data's SummonerDustGiftForPlayingPlayers).
        /// </summary>
        private void SendSocialGifts(Session s, CClient_SendSocialGifts m)
        {
            uint dust = PhoenixGame.CurrentGameData != null ? (uint)PhoenixGame.CurrentGameData.SummonerDustGiftForPlayingPlayers : 0;
            foreach (ulong recipient in m.RecipientsIds)
            {
                Gifts(s.Account.Id).Add(new SocialGift { RecipientId = recipient, Time = Now() });
                foreach (KeyValuePair<uint, ulong> facebook in m_facebookIds)
                    if (facebook.Value == recipient && recipient != 0)
                        AddMail(facebook.Key, EMailType.eSocialReward, DisplayName(s.Account), new MailBlob { SummonerDust = dust }, m.FacebookId);
            }
        }
    }
}
