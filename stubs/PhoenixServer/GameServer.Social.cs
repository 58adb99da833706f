// Stand-in for the game's server: guilds (create, options, search, applications, members and ranks, leave, disband),
// the guild chest, guild levels and tasks, fame, call to arms and the chat password, kept in memory. Fame comes from
// the PvP battles the server keeps; chest rewards, task types, fame per star and the chest period come from the game
// data when it is loaded (LoadGameData), else from the stand-in's own values below.
using System;
using System.Collections.Generic;
using System.IO;
using DalviVan;
using DalviVan.GameFramework;
using Phoenix;
using Phoenix.NetProtocol;

namespace PhoenixServer
{
    public class GuildMemberEntry
    {
        public Account Account;
        public uint Rank;
        public long JoinTime;
    }

    public class GuildApplication
    {
        public Account Account;
        public string Message;
        public long Time;
    }

    public class GuildTaskState
    {
        public uint Type;
        public uint Level = 1;
        public uint CurrentValue;
    }

    public class Guild
    {
        public uint Id;
        public string Name;
        public uint MinPlayerRank;
        public uint MinCastleLevel;
        public ulong Banner;
        public string Message;
        public bool Private;
        public bool Open;
        public uint Level = 1;
        public uint XP;
        public long CreateTime;
        public long ChestPeriodStart;
        public readonly List<uint> ChestCollected = new List<uint>();
        public readonly List<GuildMemberEntry> Members = new List<GuildMemberEntry>();
        public readonly List<GuildApplication> Requests = new List<GuildApplication>();
        public readonly List<GuildTaskState> Tasks = new List<GuildTaskState>();
    }

    /// <summary>What the server keeps of one account for the social features.</summary>
    public class SocialAccount
    {
        public Guild Guild;
        public string ChatPassword;
        public int CallToArmsOwned;
        public uint CallToArmsFirst;
        public readonly List<uint> CallToArmsSent = new List<uint>();
    }

    public partial class GameServer
    {
        // GuildRank of the client: Member 0, Leader 10, Officer 30.
        public const uint RankMember = 0;
        public const uint RankLeader = 10;
        public const uint RankOfficer = 30;
        public const uint MaxGuildLevel = 10;
        private const long DefaultChestPeriod = 7 * 24 * 3600;
        private const long CallToArmsWindow = 24 * 3600;
        // The client's defaults for the chest's fame levels (GuildChestData), used by the server as well.
        private static readonly uint[] s_chestFameLevels = { 250, 500, 1500, 3000, 5000 };
        // Fame per attack by stars (1..3) when the game data gives none.
        private static readonly int[] s_defaultStarFame = { 50, 100, 150 };
        // Task types when the game data has no GuildTasksData: DonateGold, DonateElixir, DonateRuneDust.
        private static readonly uint[] s_defaultTaskTypes = { 2, 3, 5 };

        private readonly object m_social = new object();
        private readonly List<Guild> m_guilds = new List<Guild>();
        private readonly Dictionary<uint, SocialAccount> m_socialAccounts = new Dictionary<uint, SocialAccount>();
        private readonly Dictionary<uint, Session> m_sessionsByAccount = new Dictionary<uint, Session>();
        private uint m_nextGuildId = 1;

        /// <summary>Raised when an account is given its chat password (817), e.g. to register it with the chat server.</summary>
        public event Action<Account, string> ChatPasswordIssued;

        partial void RegisterSocial()
        {
            HandleSocial<CClient_CreateGuild>(EMessageType.eClient_CreateGuild, CreateGuild);
            HandleSocial<CClient_GuildChangeOptions>(EMessageType.eClient_GuildChangeOptions, ChangeGuildOptions);
            HandleSocial<CClient_GuildSearchRequest>(EMessageType.eClient_GuildSearchRequest, SearchGuilds);
            HandleSocial<CClient_GuildSendRequest>(EMessageType.eClient_GuildSendRequest, ApplyToGuild);
            HandleSocial<CClient_GuildPlayerCancelGuildReq>(EMessageType.eClient_GuildPlayerCancelGuildReq, (s, m) =>
                GuildRequests(s.Account).ForEach(r => { if (r.Key.Id == m.GuildId) r.Key.Requests.Remove(r.Value); }));
            HandleSocial<CClient_GuildPlayerGetGuildReq>(EMessageType.eClient_GuildPlayerGetGuildReq, (s, m) =>
            {
                CServer_GuildPlayerGetGuildReqResult result = new CServer_GuildPlayerGetGuildReqResult { SessionInfo = m.SessionInfo };
                foreach (KeyValuePair<Guild, GuildApplication> r in GuildRequests(s.Account))
                    result.Guilds.Add(r.Key.Id);
                s.Send(EMessageType.eServer_GuildPlayerGetGuildReqResult, result);
            });
            HandleSocial<CClient_GetPlayerGuild>(EMessageType.eClient_GetPlayerGuild, (s, m) =>
                s.Send(EMessageType.eServer_PlayerGuildData, PlayerGuildData(m.SessionInfo, m.PlayerId != 0 ? FindAccount(m.PlayerId) : s.Account, m.PlayerId)));
            HandleSocial<CClient_GetGuildMembers>(EMessageType.eClient_GuildGetMembers, (s, m) =>
            {
                CServer_GuildMembers result = new CServer_GuildMembers { SessionInfo = m.SessionInfo };
                Guild guild = FindGuild(m.GuildId);
                if (guild != null)
                    foreach (GuildMemberEntry member in guild.Members)
                        result.Members.Add(new GuildMember
                        {
                            PlayerId = member.Account.Id, GuildRank = member.Rank, Name = DisplayName(member.Account),
                            Fame = MemberFame(guild, member, false), FameTotal = MemberFame(guild, member, true),
                            ChestState = MemberChestState(guild, member), PvPBadges = (uint)LeagueScore(member.Account, 0).Key
                        });
                s.Send(EMessageType.eServer_GuildMembers, result);
            });
            HandleSocial<CClient_GuildGetPendingRequests>(EMessageType.eClient_GuildGetPendingRequests, (s, m) =>
            {
                CServer_GuildPendingRequests result = new CServer_GuildPendingRequests { SessionInfo = m.SessionInfo };
                Guild guild = FindGuild(m.GuildId);
                long since = m.Days > 0 ? Now() - m.Days * 86400L : 0;
                if (guild != null)
                    foreach (GuildApplication request in guild.Requests)
                        if (request.Time >= since)
                            result.Requests.Add(new GuildRequest
                            {
                                PlayerId = request.Account.Id, Message = request.Message, Name = DisplayName(request.Account),
                                PvPBadges = (uint)LeagueScore(request.Account, 0).Key
                            });
                s.Send(EMessageType.eServer_GuildPendingRequests, result);
            });
            HandleSocial<CClient_GuildAcceptRequest>(EMessageType.eClient_GuildAcceptRequest, AcceptRequest);
            HandleSocial<CClient_GuildRejectRequest>(EMessageType.eClient_GuildRejectRequest, (s, m) =>
            {
                Guild guild = OfficersGuild(s.Account);
                GuildApplication request = guild != null ? guild.Requests.Find(r => r.Account.Id == m.MemberId) : null;
                if (request != null)
                    guild.Requests.Remove(request);
                s.Send(EMessageType.eServer_GuildRequestRejected, new CServer_GuildRequestRejected { SessionInfo = m.SessionInfo, Success = request != null });
            });
            HandleSocial<CClient_GuildPromoteMember>(EMessageType.eClient_GuildPromoteMember, (s, m) =>
                ChangeRank(s, m.MemberId, RankMember, RankOfficer, EMessageType.eServer_GuildMemberPromoted,
                    (ok, session) => new CServer_GuildMemberPromoted { SessionInfo = session ?? m.SessionInfo, Success = ok, MemberId = m.MemberId }));
            HandleSocial<CClient_GuildDemoteMember>(EMessageType.eClient_GuildDemoteMember, (s, m) =>
                ChangeRank(s, m.MemberId, RankOfficer, RankMember, EMessageType.eServer_GuildMemberDemoted,
                    (ok, session) => new CServer_GuildMemberDemoted { SessionInfo = session ?? m.SessionInfo, Success = ok, MemberId = m.MemberId }));
            HandleSocial<CClient_GuildRemoveMember>(EMessageType.eClient_GuildRemoveMember, RemoveMember);
            HandleSocial<CClient_GuildLeave>(EMessageType.eClient_GuildLeave, (s, m) => LeaveGuild(s.Account));
            HandleSocial<CClient_DisbandGuild>(EMessageType.eClient_DisbandGuild, DisbandGuild);
            HandleSocial<CClient_GetGuildPlayerFame>(EMessageType.eClient_GetGuildPlayerFame, (s, m) =>
            {
                Guild guild = FindGuild(m.GuildId);
                GuildMemberEntry member = guild != null ? guild.Members.Find(e => e.Account.Id == m.PlayerId) : null;
                s.Send(EMessageType.eServer_GuildPlayerFameResult, new CServer_GuildPlayerFameResult
                {
                    SessionInfo = m.SessionInfo, GuildId = m.GuildId, PlayerId = m.PlayerId, Fame = member != null ? MemberFame(guild, member, false) : 0
                });
            });
            HandleSocial<CClient_GetGuildChestState>(EMessageType.eClient_GetGuildChestState, (s, m) =>
            {
                Guild guild = FindGuild(m.GuildId);
                CServer_GuildChestStateResult result = new CServer_GuildChestStateResult { SessionInfo = m.SessionInfo };
                result.FameLevels.AddRange(s_chestFameLevels);
                if (guild != null)
                {
                    result.ReachedStage = ChestStage(guild);
                    result.State = result.ReachedStage > 0 ? EGuildChestState.eChestUnlocked : EGuildChestState.eChestLocked;
                    result.OpenTime = (uint)(guild.ChestPeriodStart + ChestPeriod());
                }
                s.Send(EMessageType.eServer_GuildChestStateResult, result);
            });
            HandleSocial<CClient_ResetGuildChest>(EMessageType.eClient_ResetGuildChest, (s, m) =>
            {
                Guild guild = FindGuild(m.GuildId);
                if (guild != null && guild.Members.Exists(e => e.Account == s.Account) && Now() >= guild.ChestPeriodStart + ChestPeriod())
                {
                    guild.ChestPeriodStart = Now();
                    guild.ChestCollected.Clear();
                    Log(s, "guild " + guild.Id + " chest reset");
                }
            });
            HandleSocial<CClient_GetGuildProperties>(EMessageType.eClient_GetGuildProperties, (s, m) =>
            {
                uint level = Math.Max(1, Math.Min(m.GuildLevel, MaxGuildLevel));
                s.Send(EMessageType.eServer_GuildProperties, new CServer_GuildProperties
                {
                    SessionInfo = m.SessionInfo, GuildLevel = level, MaxMembers = MaxMembers(level), MaxOfficers = MaxOfficers(level),
                    MaxXP = MaxXP(level), ChestLevel = level, MaxLevel = MaxGuildLevel, MaxCTA = (uint)MaxCallToArms(level)
                });
            });
            HandleSocial<CClient_GetGuildTasks>(EMessageType.eClient_GetGuildTasks, (s, m) =>
            {
                CServer_GuildTasks result = new CServer_GuildTasks { SessionInfo = m.SessionInfo, GuildId = m.GuildId };
                Guild guild = FindGuild(m.GuildId);
                if (guild != null)
                    foreach (GuildTaskState task in guild.Tasks)
                        result.GuildTasks.Add(new Phoenix.NetProtocol.GuildTask
                        {
                            Level = task.Level, Type = task.Type, Xp = TaskXp(task.Level), CurrentValue = task.CurrentValue, TargetValue = TaskTarget(task.Level)
                        });
                s.Send(EMessageType.eServer_GuildTasks, result);
            });
            HandleSocial<CClient_GetCallToArmsStatus>(EMessageType.eClient_GetCallToArmsStatus, (s, m) =>
                s.Send(EMessageType.eServer_CallToArmsStatus, CallToArmsStatus(m.SessionInfo, s.Account)));
            HandleSocial<CClient_SendCallToArms>(EMessageType.eClient_SendCallToArms, SendCallToArms);
            HandleSocial<CClient_UseCallToArms>(EMessageType.eClient_UseCallToArms, (s, m) =>
            {
                SocialAccount social = Social(s.Account);
                if (social.CallToArmsOwned > 0)
                    social.CallToArmsOwned--;
                Log(s, "used call to arms, " + social.CallToArmsOwned + " left");
            });
            HandleSocial<CClient_GetChatPassword>(EMessageType.eClient_GetChatPassword, (s, m) =>
            {
                SocialAccount social = Social(s.Account);
                bool issued = social.ChatPassword == null;
                if (issued)
                    social.ChatPassword = Guid.NewGuid().ToString("N");
                if (issued && ChatPasswordIssued != null)
                    ChatPasswordIssued(s.Account, social.ChatPassword);
                s.Send(EMessageType.eServer_ChatPasswordResult, new CServer_ChatPasswordResult { SessionInfo = m.SessionInfo, Password = social.ChatPassword });
            });

            m_commands["g_guildOpenChest"] = (s, args) => { lock (m_social) OpenGuildChest(s); };
            m_commands["g_guildDonateTask"] = (s, args) => { lock (m_social) DonateTask(s, args); };
            RegisterLeagues();
        }

        partial void RegisterLeagues();

        /// <summary>A handler of the social area: run under the social lock, and the session noted as the account's, for pushes.</summary>
        private void HandleSocial<T>(EMessageType type, Action<Session, T> handler)
        {
            Handle<T>(type, (s, m) =>
            {
                lock (m_social)
                {
                    m_sessionsByAccount[s.Account.Id] = s;
                    handler(s, m);
                }
            });
        }

        /// <summary>Sends to the account's last session when it is still connected (the message made for that session).</summary>
        private void Push(Account account, EMessageType type, Func<CSessionInfo, object> message)
        {
            Session session;
            if (account == null || !m_sessionsByAccount.TryGetValue(account.Id, out session))
                return;
            try
            {
                session.Send(type, message(new CSessionInfo { sessionToken = session.Token }));
            }
            catch (IOException)
            {
                m_sessionsByAccount.Remove(account.Id);
            }
            catch (ObjectDisposedException)
            {
                m_sessionsByAccount.Remove(account.Id);
            }
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private SocialAccount Social(Account account)
        {
            SocialAccount social;
            if (!m_socialAccounts.TryGetValue(account.Id, out social))
                m_socialAccounts[account.Id] = social = new SocialAccount();
            return social;
        }

        private Guild FindGuild(uint id)
        {
            return m_guilds.Find(g => g.Id == id);
        }

        private GuildMemberEntry Membership(Account account)
        {
            Guild guild = account != null ? Social(account).Guild : null;
            return guild != null ? guild.Members.Find(e => e.Account == account) : null;
        }

        /// <summary>The guild the account leads or is an officer of, else null.</summary>
        private Guild OfficersGuild(Account account)
        {
            GuildMemberEntry member = Membership(account);
            return member != null && member.Rank != RankMember ? Social(account).Guild : null;
        }

        /// <summary>The account's open applications, with their guilds.</summary>
        private List<KeyValuePair<Guild, GuildApplication>> GuildRequests(Account account)
        {
            List<KeyValuePair<Guild, GuildApplication>> requests = new List<KeyValuePair<Guild, GuildApplication>>();
            foreach (Guild guild in m_guilds)
                foreach (GuildApplication request in guild.Requests)
                    if (request.Account == account)
                        requests.Add(new KeyValuePair<Guild, GuildApplication>(guild, request));
            return requests;
        }

        private static uint MaxMembers(uint level) { return 20 + 5 * (level - 1); }
        private static uint MaxOfficers(uint level) { return 3 + (level - 1) / 2; }
        private static uint MaxXP(uint level) { return 1000 * level; }
        private static uint TaskTarget(uint taskLevel) { return 1000 * taskLevel; }
        private static uint TaskXp(uint taskLevel) { return 100 * taskLevel; }

        private static int MaxCallToArms(uint guildLevel)
        {
            PhoenixGameData data = PhoenixGame.CurrentGameData;
            if (data == null || data.CallToArmsMaxOwned.Count == 0)
                return 3;
            return data.CallToArmsMaxOwned[(int)Math.Min(guildLevel, (uint)data.CallToArmsMaxOwned.Count - 1)];
        }

        private static long ChestPeriod()
        {
            PhoenixGameData data = PhoenixGame.CurrentGameData;
            return data != null && data.ChestResetTime > 0 ? data.ChestResetTime : DefaultChestPeriod;
        }

        private static int StarFame(int stars)
        {
            if (stars <= 0)
                return 0;
            PhoenixGameData data = PhoenixGame.CurrentGameData;
            int[] fame = data != null && data.GuildFame.Exists(f => f > 0) ? data.GuildFame.ToArray() : s_defaultStarFame;
            return fame[Math.Min(stars, fame.Length) - 1];
        }

        /// <summary>Fame of a member: the stars of the attacks they won while in the guild, in this chest period or in all.</summary>
        private uint MemberFame(Guild guild, GuildMemberEntry member, bool total)
        {
            long since = total ? member.JoinTime : Math.Max(member.JoinTime, guild.ChestPeriodStart);
            int fame = 0;
            lock (m_battles)
                foreach (Battle battle in m_battles)
                    if (battle.HasResult && battle.Attacker == member.Account && battle.AttackerWon && battle.EndTime >= since)
                        fame += StarFame(battle.AttackerStars);
            return (uint)fame;
        }

        private uint GuildFame(Guild guild)
        {
            uint fame = 0;
            foreach (GuildMemberEntry member in guild.Members)
                fame += MemberFame(guild, member, false);
            return fame;
        }

        /// <summary>How many of the chest's fame levels the guild has reached in this period (0: the chest is locked).</summary>
        private uint ChestStage(Guild guild)
        {
            uint fame = GuildFame(guild), stage = 0;
            foreach (uint level in s_chestFameLevels)
                if (fame >= level)
                    stage++;
            return stage;
        }

        private uint MemberChestState(Guild guild, GuildMemberEntry member)
        {
            if (guild.ChestCollected.Contains(member.Account.Id))
                return (uint)EGuildChestState.eChestCollected;
            return (uint)(ChestStage(guild) > 0 ? EGuildChestState.eChestUnlocked : EGuildChestState.eChestLocked);
        }

        private CServer_PlayerGuildData PlayerGuildData(CSessionInfo sessionInfo, Account account, uint playerId)
        {
            GuildMemberEntry member = Membership(account);
            if (member == null)
                return new CServer_PlayerGuildData { SessionInfo = sessionInfo, GuildId = 0, PlayerId = (int)playerId };
            Guild guild = Social(account).Guild;
            return new CServer_PlayerGuildData
            {
                SessionInfo = sessionInfo, GuildId = guild.Id, PlayerGuildRank = member.Rank, PlayerId = (int)account.Id, Level = guild.Level,
                Name = guild.Name, MinPlayerRank = guild.MinPlayerRank, MinCastleLevel = guild.MinCastleLevel, Banner = guild.Banner,
                Message = guild.Message, Private = guild.Private, Members = (uint)guild.Members.Count, GuildFame = GuildFame(guild),
                ChestState = (uint)(ChestStage(guild) > 0 ? EGuildChestState.eChestUnlocked : EGuildChestState.eChestLocked),
                ChestOpenTime = guild.ChestPeriodStart, MaxMembers = MaxMembers(guild.Level), MaxOfficers = MaxOfficers(guild.Level), XP = guild.XP
            };
        }

        private void CreateGuild(Session s, CClient_CreateGuild m)
        {
            uint guildId = 0;
            if (Social(s.Account).Guild == null && !string.IsNullOrEmpty(m.Name) && !m_guilds.Exists(g => string.Equals(g.Name, m.Name, StringComparison.OrdinalIgnoreCase)))
            {
                Guild guild = new Guild
                {
                    Id = m_nextGuildId++, Name = m.Name, MinPlayerRank = m.MinPlayerRank, MinCastleLevel = m.MinCastleLevel, Banner = m.Banner,
                    Message = m.Message ?? "", Private = m.Private, Open = m.Open, CreateTime = Now(), ChestPeriodStart = Now()
                };
                foreach (uint type in GuildTaskTypes())
                    guild.Tasks.Add(new GuildTaskState { Type = type });
                m_guilds.Add(guild);
                Join(guild, s.Account, RankLeader);
                guildId = guild.Id;
                Log(s, "created guild " + guild.Id + " " + guild.Name);
            }
            s.Send(EMessageType.eServer_GuildCreated, new CServer_GuildCreated { SessionInfo = m.SessionInfo, GuildId = guildId, PlayerId = s.Account.Id });
        }

        /// <summary>The task types of the game data (GuildTasksData), else the donation tasks.</summary>
        private List<uint> GuildTaskTypes()
        {
            List<uint> types = new List<uint>();
            ObjectDataManager<GuildTaskData> tasks = SocialTable(ref m_guildTaskData, "GuildTasksData.db", PhoenixGame.GuildTaskDataManager);
            for (int i = 0; tasks != null && i < tasks.ItemsCount; i++)
            {
                GuildTaskData task = tasks.GetDataByIndex(i);
                if (task.ID != GuildTaskData.NullDataID && !types.Contains((uint)task.TaskType))
                    types.Add((uint)task.TaskType);
            }
            if (types.Count == 0)
                types.AddRange(s_defaultTaskTypes);
            return types;
        }

        private void Join(Guild guild, Account account, uint rank)
        {
            foreach (KeyValuePair<Guild, GuildApplication> r in GuildRequests(account))
                r.Key.Requests.Remove(r.Value);
            guild.Members.Add(new GuildMemberEntry { Account = account, Rank = rank, JoinTime = Now() });
            Social(account).Guild = guild;
        }

        private void ChangeGuildOptions(Session s, CClient_GuildChangeOptions m)
        {
            GuildMemberEntry member = Membership(s.Account);
            Guild guild = Social(s.Account).Guild;
            bool ok = member != null && member.Rank == RankLeader && guild.Id == m.GuildId && !string.IsNullOrEmpty(m.Name)
                && !m_guilds.Exists(g => g != guild && string.Equals(g.Name, m.Name, StringComparison.OrdinalIgnoreCase));
            if (ok)
            {
                guild.Name = m.Name;
                guild.Message = m.Message ?? "";
                guild.Private = m.Private;
                guild.Banner = m.Banner;
                guild.MinCastleLevel = m.MinCastleLevel;
                guild.MinPlayerRank = m.MinPlayerRank;
                guild.Open = m.Open;
            }
            s.Send(EMessageType.eServer_GuildOptionsChanged, new CServer_GuildOptionsChanged { SessionInfo = m.SessionInfo, Result = ok, ChangeCost = m.ChangeCost, PlayerId = s.Account.Id });
        }

        private void SearchGuilds(Session s, CClient_GuildSearchRequest m)
        {
            List<Guild> found = m_guilds.FindAll(g => (string.IsNullOrEmpty(m.Filter) || g.Name.IndexOf(m.Filter, StringComparison.OrdinalIgnoreCase) >= 0)
                && (m.PlayerRank == 0 || g.MinPlayerRank <= m.PlayerRank));
            switch (m.Order)
            {
                case EGuildSearchRequestOrder.eOrderByMembers: found.Sort((a, b) => b.Members.Count.CompareTo(a.Members.Count)); break;
                case EGuildSearchRequestOrder.eOrderByRankReq: found.Sort((a, b) => a.MinPlayerRank.CompareTo(b.MinPlayerRank)); break;
                case EGuildSearchRequestOrder.eOrderByCastleReq: found.Sort((a, b) => a.MinCastleLevel.CompareTo(b.MinCastleLevel)); break;
                default: found.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase)); break;
            }
            CServer_GuildSearchResult result = new CServer_GuildSearchResult { SessionInfo = m.SessionInfo, RangeFrom = m.RangeFrom };
            for (int i = (int)m.RangeFrom; i < found.Count && (m.Num == 0 || i < m.RangeFrom + m.Num); i++)
            {
                Guild g = found[i];
                result.Guilds.Add(new CServer_GuildSearchData
                {
                    GuildId = g.Id, Name = g.Name, MinPlayerRank = g.MinPlayerRank, MinCastleLevel = g.MinCastleLevel, Banner = g.Banner,
                    Message = g.Message, Members = (uint)g.Members.Count, Open = g.Open, Level = g.Level
                });
            }
            s.Send(EMessageType.eServer_GuildSearchResult, result);
        }

        private void ApplyToGuild(Session s, CClient_GuildSendRequest m)
        {
            Guild guild = FindGuild(m.GuildId);
            bool ok = guild != null && Social(s.Account).Guild == null && !guild.Requests.Exists(r => r.Account == s.Account);
            if (ok)
                guild.Requests.Add(new GuildApplication { Account = s.Account, Message = m.Message ?? "", Time = Now() });
            s.Send(EMessageType.eServer_GuildRequestSend, new CServer_GuildRequestSend { SessionInfo = m.SessionInfo, Success = ok });
        }

        private void AcceptRequest(Session s, CClient_GuildAcceptRequest m)
        {
            Guild guild = OfficersGuild(s.Account);
            GuildApplication request = guild != null ? guild.Requests.Find(r => r.Account.Id == m.MemberId) : null;
            bool ok = request != null && Social(request.Account).Guild == null && guild.Members.Count < MaxMembers(guild.Level);
            if (ok)
            {
                Join(guild, request.Account, RankMember);
                Log(s, "accepted " + request.Account.Id + " into guild " + guild.Id);
            }
            s.Send(EMessageType.eServer_GuildRequestAccepted, new CServer_GuildRequestAccepted { SessionInfo = m.SessionInfo, Success = ok });
            // The new member's game learns of its guild from the guild data (the client reads it for its own id).
            if (ok)
                Push(request.Account, EMessageType.eServer_PlayerGuildData, session => PlayerGuildData(session, request.Account, request.Account.Id));
        }

        /// <summary>Promote (Member → Officer) and demote (Officer → Member): the leader only, officers up to the level's cap.</summary>
        private void ChangeRank(Session s, uint memberId, uint from, uint to, EMessageType reply, Func<bool, CSessionInfo, object> message)
        {
            GuildMemberEntry actor = Membership(s.Account);
            Guild guild = Social(s.Account).Guild;
            GuildMemberEntry member = actor != null ? guild.Members.Find(e => e.Account.Id == memberId) : null;
            bool ok = member != null && actor.Rank == RankLeader && member.Rank == from
                && (to != RankOfficer || guild.Members.FindAll(e => e.Rank == RankOfficer).Count < MaxOfficers(guild.Level));
            if (ok)
                member.Rank = to;
            s.Send(reply, message(ok, null));
            if (ok)
                Push(member.Account, reply, session => message(true, session));
        }

        private void RemoveMember(Session s, CClient_GuildRemoveMember m)
        {
            GuildMemberEntry actor = Membership(s.Account);
            Guild guild = Social(s.Account).Guild;
            GuildMemberEntry member = actor != null ? guild.Members.Find(e => e.Account.Id == m.MemberId) : null;
            // The leader removes anyone else, an officer only members.
            bool ok = member != null && member != actor && (actor.Rank == RankLeader || (actor.Rank == RankOfficer && member.Rank == RankMember));
            if (ok)
            {
                guild.Members.Remove(member);
                Social(member.Account).Guild = null;
            }
            s.Send(EMessageType.eServer_GuildMemberRemoved, new CServer_GuildMemberRemoved { SessionInfo = m.SessionInfo, Success = ok, MemberId = m.MemberId });
            if (ok)
                Push(member.Account, EMessageType.eServer_GuildMemberRemoved, session => new CServer_GuildMemberRemoved { SessionInfo = session, Success = true, MemberId = m.MemberId });
        }

        /// <summary>A leader who leaves hands the guild to the first officer, else the longest member; the last one out ends it.</summary>
        private void LeaveGuild(Account account)
        {
            GuildMemberEntry member = Membership(account);
            if (member == null)
                return;
            Guild guild = Social(account).Guild;
            guild.Members.Remove(member);
            Social(account).Guild = null;
            if (guild.Members.Count == 0)
                m_guilds.Remove(guild);
            else if (member.Rank == RankLeader)
                (guild.Members.Find(e => e.Rank == RankOfficer) ?? guild.Members[0]).Rank = RankLeader;
        }

        private void DisbandGuild(Session s, CClient_DisbandGuild m)
        {
            GuildMemberEntry member = Membership(s.Account);
            Guild guild = Social(s.Account).Guild;
            bool ok = member != null && member.Rank == RankLeader && guild.Id == m.GuildId;
            if (ok)
            {
                m_guilds.Remove(guild);
                foreach (GuildMemberEntry e in guild.Members)
                {
                    Social(e.Account).Guild = null;
                    if (e != member)
                        Push(e.Account, EMessageType.eServer_GuildDisbanded, session => new CServer_GuildDisbanded { SessionInfo = session, Success = true });
                }
                Log(s, "disbanded guild " + guild.Id);
            }
            s.Send(EMessageType.eServer_GuildDisbanded, new CServer_GuildDisbanded { SessionInfo = m.SessionInfo, Success = ok });
        }

        // g_guildOpenChest: a member opens the unlocked chest once a period; the reward of the guild's level and stage
        // (GuildChestRewards) goes to the inbox and its rune to the client (816; 0 when there is none).
        private void OpenGuildChest(Session s)
        {
            GuildMemberEntry member = Membership(s.Account);
            Guild guild = Social(s.Account).Guild;
            if (member == null || MemberChestState(guild, member) != (uint)EGuildChestState.eChestUnlocked)
            {
                Log(s, "guild chest not open to the player");
                return;
            }
            guild.ChestCollected.Add(s.Account.Id);
            GuildChestRewardsData reward = null;
            ObjectDataManager<GuildChestRewardsData> rewards = SocialTable(ref m_guildChestRewards, "GuildChestRewards.db", PhoenixGame.GuildChestRewardsDataManager);
            for (int i = 0; rewards != null && i < rewards.ItemsCount && reward == null; i++)
            {
                GuildChestRewardsData data = rewards.GetDataByIndex(i);
                if (data.ID != GuildChestRewardsData.NullDataID && data.GuildLevel == guild.Level && data.LevelStep == ChestStage(guild))
                    reward = data;
            }
            int rune = 0;
            if (reward != null)
            {
                rune = reward.RuneId;
                // The rune goes to the game with 816; the mail carries the rest.
                MailBlob blob = (MailBlob)new PhoenixSerializer().Deserialize(new MemoryStream(reward.ToMessageBlob()), null, typeof(MailBlob));
                blob.RuneId = 0;
                AddMail(s.Account.Id, EMailType.eGuildChestReward, guild.Name, blob, 0);
            }
            Log(s, "opened guild chest, rune " + rune);
            s.Send(EMessageType.eClient_GuildChestOpened, new CClient_GuildChestOpened { RuneEntityID = rune });
        }

        // g_guildDonateTask <task type> <gold> <elixir> <rune dust>: the sum goes to the task; a task reaching its target
        // gives the guild its XP and starts its next level; the guild's XP past the level's cap raises the guild level.
        private void DonateTask(Session s, string[] args)
        {
            uint type;
            int gold, elixir, runeDust;
            Guild guild = Social(s.Account).Guild;
            if (guild == null || args.Length < 5 || !uint.TryParse(args[1], out type) || !int.TryParse(args[2], out gold)
                || !int.TryParse(args[3], out elixir) || !int.TryParse(args[4], out runeDust) || gold < 0 || elixir < 0 || runeDust < 0)
                return;
            GuildTaskState task = guild.Tasks.Find(t => t.Type == type);
            if (task == null)
                return;
            task.CurrentValue += (uint)(gold + elixir + runeDust);
            while (task.CurrentValue >= TaskTarget(task.Level))
            {
                task.CurrentValue -= TaskTarget(task.Level);
                guild.XP += TaskXp(task.Level);
                task.Level++;
            }
            while (guild.Level < MaxGuildLevel && guild.XP >= MaxXP(guild.Level))
            {
                guild.XP -= MaxXP(guild.Level);
                guild.Level++;
            }
            Log(s, "donated to guild task " + type + ": " + task.CurrentValue + "/" + TaskTarget(task.Level) + ", guild level " + guild.Level);
        }

        private CServer_CallToArmsStatus CallToArmsStatus(CSessionInfo sessionInfo, Account account)
        {
            SocialAccount social = Social(account);
            if (social.CallToArmsFirst != 0 && Now() - social.CallToArmsFirst > CallToArmsWindow)
            {
                social.CallToArmsFirst = 0;
                social.CallToArmsSent.Clear();
            }
            Guild guild = social.Guild;
            CServer_CallToArmsStatus status = new CServer_CallToArmsStatus
            {
                SessionInfo = sessionInfo, PlayerId = account.Id, CTACount = social.CallToArmsOwned, CTATime = social.CallToArmsFirst,
                GuildLevel = guild != null ? (int)guild.Level : 0
            };
            status.CTASentIds.AddRange(social.CallToArmsSent);
            if (guild != null)
                foreach (GuildMemberEntry member in guild.Members)
                    if (member.Account != account && !social.CallToArmsSent.Contains(member.Account.Id) && Social(member.Account).CallToArmsOwned < MaxCallToArms(guild.Level))
                        status.CTACanReceive.Add(member.Account.Id);
            return status;
        }

        /// <summary>One call to arms to a guild mate a day each, up to the receiver's cap; the receiver's game gets its new status.</summary>
        private void SendCallToArms(Session s, CClient_SendCallToArms m)
        {
            CServer_CallToArmsStatus status = CallToArmsStatus(null, s.Account);
            Account receiver = FindAccount(m.ReceiverPlayerId);
            if (receiver == null || !status.CTACanReceive.Contains(receiver.Id))
            {
                Log(s, "call to arms to " + m.ReceiverPlayerId + " refused");
                return;
            }
            SocialAccount social = Social(s.Account);
            if (social.CallToArmsFirst == 0)
                social.CallToArmsFirst = (uint)Now();
            social.CallToArmsSent.Add(receiver.Id);
            Social(receiver).CallToArmsOwned++;
            Log(s, "call to arms sent to " + receiver.Id);
            Push(receiver, EMessageType.eServer_CallToArmsStatus, session => CallToArmsStatus(session, receiver));
        }

        private ObjectDataManager<GuildTaskData> m_guildTaskData;
        private ObjectDataManager<GuildChestRewardsData> m_guildChestRewards;

        /// <summary>
        /// A table of the game data: the one the game has loaded in this process, else read from the server's data folder
        /// (LoadGameData) on first use; null while there is neither.
        /// </summary>
        private ObjectDataManager<T> SocialTable<T>(ref ObjectDataManager<T> table, string path, ObjectDataManager<T> loaded) where T : ObjectDataBase
        {
            if (loaded != null && loaded.ItemsCount > 0)
                return loaded;
            if (table == null && GameBase.FileSystem is DataFolderFileSystem)
                lock (s_gameDataLock)
                    table = LoadTable<T>(path);
            return table;
        }
    }
}
