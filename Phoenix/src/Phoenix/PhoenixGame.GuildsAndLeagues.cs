/*
 * Turns guild, league and rune console commands into server requests or local player changes, and
 * exposes the matching game events. Each handler reads its string tokens from
 * ConsoleCommandArgs.Args, checks them, and on any failure logs and sets Result to false before
 * returning; on success it calls a Send* request or changes Player, GuildManager or LeagueManager
 * state. Each public event stores subscribers on a private delegate field through explicit
 * add/remove accessors. The Invoke* methods do not call those delegates; they append closures to
 * m_cachedEvents, so subscribers run only when that list is later executed. League fetch commands
 * are throttled by pairing a LeagueManager ShouldFetch* check with an Update*FetchTime stamp
 * before the request is sent.
 */
using UnityEngine;

using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        #region guild properties

        /// <summary>
        /// Gets raised when guild is created
        /// </summary>
        public event GuildCreatedDelegate GuildCreated
        {
            // Handlers stored here are reached only through the closure queued by
            // InvokeGuildCreated, so subscribing never calls anything at once; the other event
            // accessors in this file follow the same pattern with their own fields.
            add { m_guildCreated += value; }
            remove { m_guildCreated -= value; }
        }

        /// <summary>
        /// Gets raised if guild creation failed
        /// </summary>
        public event GuildCreationFailedDelegate GuildCreationFailed
        {
            add { m_guildCreationFailed += value; }
            remove { m_guildCreationFailed -= value; }
        }

        /// <summary>
        /// Gets raised if we got our guild data
        /// </summary>
        public event GuildDataRecivedDelegate GuildDataRecived
        {
            add { m_guildDataRecived += value; }
            remove { m_guildDataRecived -= value; }
        }

        /// <summary>
        /// Gets raised if guild has been disbanded
        /// </summary>
        public event GuildDisbandedDelegate GuildDisbanded
        {
            add { m_guildDisbanded += value; }
            remove { m_guildDisbanded -= value; }
        }

        /// <summary>
        /// Gets raised when guild members has been promoted
        /// </summary>
        public event GuildMembersPromotedDelegate GuildMemberPromoted
        {
            add { m_guildMemberPromoted += value; }
            remove { m_guildMemberPromoted -= value; }
        }

        /// <summary>
        /// Gets raised when guild members have been demoted
        /// </summary>
        public event GuildMembersDemotedDelegate GuildMemberDemoted
        {
            add { m_guildMemberDemoted += value; }
            remove { m_guildMemberDemoted -= value; }
        }

        /// <summary>
        /// Gets raised when guild members have been removed
        /// </summary>
        public event GuildMemberRemovedDelegate GuildMemberRemoved
        {
            add { m_guildMemberRemoved += value; }
            remove { m_guildMemberRemoved -= value; }
        }

        /// <summary>
        /// Gets raised when guild properties have been changed
        /// </summary>
        public event GuildOptionsChangedDelegate GuildOptionsChanged
        {
            add { m_guildOptionsChanged += value; }
            remove { m_guildOptionsChanged -= value; }
        }

        /// <summary>
        /// Gets raised when guild banner has been updated
        /// </summary>
        public event GuildBannerUpdateDelegate GuildBannerUpdated
        {
            add { m_bannerUpdated += value; }
            remove { m_bannerUpdated -= value; }
        }

        /// <summary>
        /// Gets raised when the player's pending guild requests have been recived.
        /// </summary>
        public event GuildGotPendingRequestsDelegate GuildGotPendingRequests
        {
            add { m_guildGotPendingRequests += value; }
            remove { m_guildGotPendingRequests -= value; }
        }

        /// <summary>
        /// Gets raised if guild properties have been recived
        /// </summary>
        public event GuildPropertiesRecivedDelegate GuildProperitesRecived
        {
            add { m_guildPropertiesRecived += value; }
            remove { m_guildPropertiesRecived -= value; }
        }

        /// <summary>
        /// Gets raised when guild task is donated
        /// </summary>
        public event GuildTaskDonatedDelegate GuildTaskDonated
        {
            add { m_guildTaskDonated += value; }
            remove { m_guildTaskDonated -= value; }
        }

        /// <summary>
        /// Gets raised when we get guild tasks
        /// </summary>
        public event GuildTasksRecivedDelegate GuildTasksRecived
        {
            add { m_guildTasksRecived += value; }
            remove { m_guildTasksRecived -= value; }
        }

        /// <summary>
        /// Gets raised when guild call to arms has been send.
        /// </summary>
        public event GuildCallToArmsSendDelegate GuildCallToArmsSend
        {
            add { m_guildCallToArmsSend += value; }
            remove { m_guildCallToArmsSend -= value; }
        }

        #endregion
        #region guild methods

        #region console commands

        /// <summary>
        /// Token layout is: [1] begin index, [2] end index, [3] order keyword, [4] numeric query,
        /// [5] optional query text. Example: "x 0 10 castle 3 foo" sends begin 0, end 10, order by
        /// castle requirement, query 3 and text "foo".
        /// </summary>
        private void ExecuteCommand_GetGuilds(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // uint.TryParse always writes the out value, and every failure returns early, so none
            // of these starting values ever reaches SendGetGuilds.
            uint beginIndex = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out beginIndex))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            uint endIndex = 10;
            if (args.Length < 3 || !uint.TryParse(args[2], out endIndex))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            uint query = 0;
            // Requiring at least five tokens also guarantees that args[3], read below for the
            // order keyword, exists.
            if (args.Length < 5 || !uint.TryParse(args[4], out query))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            string queryString = "";
            // The text filter is optional and only the sixth token is used; any later tokens are
            // ignored.
            if (args.Length > 5)
            {
                queryString = args[5];
            }

            // Name order is the default, used for any keyword not matched below.
            Phoenix.NetProtocol.EGuildSearchRequestOrder order = Phoenix.NetProtocol.EGuildSearchRequestOrder.eOrderByName;
            // The argument "rank" orders by rank requirement and "castle" by castle requirement.
            // Any other argument keeps the order by name.
            if (args[3] == "rank")
            {
                order = Phoenix.NetProtocol.EGuildSearchRequestOrder.eOrderByRankReq;
            }
            else if (args[3] == "castle")
            {
                order = Phoenix.NetProtocol.EGuildSearchRequestOrder.eOrderByCastleReq;
            }

            SendGetGuilds(beginIndex, endIndex, order, query, queryString);
        }

        /// <summary>
        /// A negative or non-numeric id fails uint.TryParse and is rejected.
        /// </summary>
        private void ExecuteCommand_GuildPreviewTown(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            uint playerId = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out playerId))
            {
                PhoenixLog.LogError("Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendGetPlayerPreview(playerId);
        }

        private void ExecuteCommand_GetPlayerFame(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            uint playerId = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out playerId))
            {
                PhoenixLog.LogError("Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // The fame request is sent together with the local player's own guild ID and the
            // target player's ID.
            SendGetPlayerFame(Player.GuildID, playerId);
        }

        private void ExecuteCommand_GetGuildChestState(ConsoleCommandArgs commandArgs)
        {
            // Takes no arguments; the player's server ID and the current guild's ID come from
            // local state.
            SendGetGuildChestState(Player.ServerID, GuildManager.CurrentGuildData.ID);
        }

        private void ExecuteCommand_GuildLeave(ConsoleCommandArgs commandArgs)
        {
            // The leave request is sent first because it reads CurrentGuildData.ID, which
            // GuildManager.Clear would wipe. Local guild state is reset straight away without
            // waiting for a server reply, and a GuildID of 0 then marks the player as having no
            // guild.
            SendLeaveRequest(Player.ServerID, GuildManager.CurrentGuildData.ID);
            Player.GuildID = 0;
            GuildManager.Clear();
        }

        private void ExecuteCommand_OpenGuildChest(ConsoleCommandArgs commandArgs)
        {
            InvokeOpenGuildChest();
        }

        private void ExecuteCommand_GuildChangeOptions(ConsoleCommandArgs commandArgs)
        {
            // A guild ID of 0 counts as no guild, matching the value GuildLeave writes. This guard
            // sets Result to false without logging.
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            // The options arrive as a typed args subclass rather than string tokens, so a plain
            // ConsoleCommandArgs, such as one typed in the console, fails the cast and is
            // rejected.
            var cmd = commandArgs as GuildChangeOptionsCommandArgs;
            if (cmd == null)
            {
                PhoenixLog.LogError("Invalid command args for change guild options");
                commandArgs.Result = false;
                return;
            }

            // The change cost is only checked here, not removed; it is passed on inside the
            // request.
            if (!Player.ResourceManager.CheckResources((int) cmd.ChangeCost))
            {
                commandArgs.Result = false;
                return;
            }

            SendGuildOptionsChange(GuildManager.CurrentGuildData.ID, cmd.Name, cmd.Message, cmd.IsPrivate, cmd.Banner, cmd.MinCastleLevel, cmd.MinPlayerRank, cmd.ChangeCost, cmd.IsOpen);
        }

        private void ExecuteCommand_GuildGetPlayersPendingRequests(ConsoleCommandArgs commandArgs)
        {
            SendGetPlayersPendingRequests(Player.ServerID);
        }

        /// <summary>
        /// The id in args[1] is sent as the second argument, next to the local player's server ID.
        /// </summary>
        private void ExecuteCommand_GuildCancelPendingRequest(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            uint playerId = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out playerId))
            {
                PhoenixLog.LogError("Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendCancelPendingRequest(Player.ServerID, playerId);
        }

        private void ExecuteCommand_GetGuildProperties(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            int guildId = 0;
            // int.TryParse plus the > 0 test rejects non-numbers, zero and negative ids.
            if (args.Length < 2 || !int.TryParse(args[1], out guildId) || guildId <= 0)
            {
                PhoenixLog.LogError("GetGuildProperties: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendGuildGetProperties(guildId);
        }

        /// <summary>
        /// Tokens: [1] task type id (&gt; 0), [2] gold, [3] elixir, [4] rune dust (each &gt;= 0).
        /// Example: "x 2 100 0 50" removes 100 Soft1 and 50 Soft3, raises task 2 by 150 and queues
        /// the donated event.
        /// </summary>
        private void ExecuteCommand_GuildDonateTask(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 5)
            {
                PhoenixLog.LogError("GuildDonateTask: Invalid number of arguments");
                commandArgs.Result = false;
                return;
            }

            int id = 0;
            if (!int.TryParse(args[1], out id) || id <= 0)
            {
                PhoenixLog.LogError("GuildDonateTask: Invalid id argument!");
                commandArgs.Result = false;
                return;
            }

            int gold = 0;
            if (!int.TryParse(args[2], out gold) || gold < 0)
            {
                PhoenixLog.LogError("GuildDonatetask: Invalid gold passed");
                commandArgs.Result = false;
                return;
            }

            int elixir = 0;
            if (!int.TryParse(args[3], out elixir) || elixir < 0)
            {
                PhoenixLog.LogError("GuildDonatetask: Invalid elixir passed");
                commandArgs.Result = false;
                return;
            }

            int runeDust = 0;
            if (!int.TryParse(args[4], out runeDust) || runeDust < 0)
            {
                PhoenixLog.LogError("GuildDonatetask: Invalid rune dust passed");
                commandArgs.Result = false;
                return;
            }

            // The numeric id is cast straight to GuildTaskType; a value with no matching task
            // makes the lookup return null.
            GuildTask task = GuildManager.GetTaskByType((GuildTaskType) id);
            if (task == null)
            {
                PhoenixLog.LogError($"GuildDonateTask: task of id: {id} does not exits");
                commandArgs.Result = false;
                return;
            }

            // All three amounts are checked before anything is removed, so a false result returns
            // with every balance untouched.
            if (!Player.ResourceManager.CheckResources(0, gold, elixir, runeDust))
            {
                PhoenixLog.LogError("GuildDonateTask: not enough resources to donate");
                commandArgs.Result = false;
                return;
            }

            // Zero amounts are skipped. Gold, elixir and rune dust map to Soft1, Soft2 and Soft3,
            // following the token order above.
            if (gold > 0)
            { Player.ResourceManager.RemoveResource(CurrencyType.Soft1, gold); }
            if (elixir > 0)
            { Player.ResourceManager.RemoveResource(CurrencyType.Soft2, elixir); }
            if (runeDust > 0)
            { Player.ResourceManager.RemoveResource(CurrencyType.Soft3, runeDust); }
            // Progress is the plain sum of the three amounts with no weighting, so 100 gold and 50
            // rune dust add 150.
            task.CurrentValue += gold + elixir + runeDust;

            // This method sends no request itself; it only queues the GuildTaskDonated event with
            // the raw amounts.
            InvokeGuildTaskDonated(id, gold, elixir, runeDust);
        }

        private void ExecuteCommand_GetGuildTasks(ConsoleCommandArgs commandArgs)
        {
            if (GuildManager == null || GuildManager.CurrentGuildData == null)
            {
                commandArgs.Result = false;
                return;
            }

            SendGetGuildTasks(GuildManager.CurrentGuildData.ID);
        }

        /// <summary>
        /// The GuildChestReseted flag allows one reset: it is set before sending, so later calls
        /// return early without sending until something clears it. That early return leaves Result
        /// unchanged.
        /// </summary>
        private void ExecuteCommand_ResetGuildChest(ConsoleCommandArgs commandArgs)
        {
            if (GuildManager == null || GuildManager.CurrentGuildData == null || GuildManager.GuildChestReseted)
            {
                return;
            }

            GuildManager.GuildChestReseted = true;

            SendResetGuildChest(GuildManager.CurrentGuildData.ID);
        }

        #endregion
        #region GuildManager methods

        /// <summary>
        /// Each Invoke* captures its arguments in a closure and queues it. The null check on the
        /// delegate runs when the closure executes, not now, so a handler that subscribes after the
        /// Invoke but before the queue runs still receives the event.
        /// </summary>
        internal void InvokeGuildCreated(uint guildId) { m_cachedEvents.Add(() => { if (m_guildCreated != null) { m_guildCreated(guildId); } }); }
        internal void InvokeGuildCreationFailed() { m_cachedEvents.Add(() => { if (m_guildCreationFailed != null) { m_guildCreationFailed(); } }); }
        internal void InvokeGuildDataRecived() { m_cachedEvents.Add(() => { if (m_guildDataRecived != null) { m_guildDataRecived(); } }); }
        internal void InvokeGuildDisbanded(bool result) { m_cachedEvents.Add(() => { if (m_guildDisbanded != null) { m_guildDisbanded(result); } }); }
        internal void InvokeGuildMemberPromoted(bool result, uint memberId) { m_cachedEvents.Add(() => { if (m_guildMemberPromoted != null) { m_guildMemberPromoted(result, memberId); } }); }
        internal void InvokeGuildMemberDemoted(bool result, uint memberId) { m_cachedEvents.Add(() => { if (m_guildMemberDemoted != null) { m_guildMemberDemoted(result, memberId); } }); }
        internal void InvokeGuildMemberRemoved(bool result, uint memberId) { m_cachedEvents.Add(() => { if (m_guildMemberRemoved != null) { m_guildMemberRemoved(result, memberId); } }); }
        internal void InvokeGuildOptionsChanged(bool result) { m_cachedEvents.Add(() => { if (m_guildOptionsChanged != null) { m_guildOptionsChanged(result); } }); }
        public void InvokeBannerUpdated() { m_cachedEvents.Add(() => { if (m_bannerUpdated != null) { m_bannerUpdated(); } }); }
        /// <summary>
        /// The list is captured by reference, so handlers see its contents as they stand when the
        /// queue runs, not as they were at this call.
        /// </summary>
        public void InvokeGotPlayerPendingRequests(System.Collections.Generic.List<uint> guilds) { m_cachedEvents.Add(() => { if (m_guildGotPendingRequests != null) { m_guildGotPendingRequests(guilds); } }); }
        public void InvokeGuildPropertiesRecied() { m_cachedEvents.Add(() => { if (m_guildPropertiesRecived != null) { m_guildPropertiesRecived(); } }); }
        public void InvokeGuildTaskDonated(int type, int gold, int elixir, int runeDust) { m_cachedEvents.Add(() => { if (m_guildTaskDonated != null) { m_guildTaskDonated(type, gold, elixir, runeDust); } }); }
        public void InvokeGuildTasksRecived() { m_cachedEvents.Add(() => { if (m_guildTasksRecived != null) { m_guildTasksRecived(); } }); }
        public void InvokeGuildCallToArmsSend() { m_cachedEvents.Add(() => { if (m_guildCallToArmsSend != null) { m_guildCallToArmsSend(); } }); }

        #endregion

        #endregion
        #region league public

        /// <summary>
        /// Gets raised if leagues manager data is downloaded
        /// </summary>
        public event CurrentLeagueDataDelegate CurrentLeagueDataRecived
        {
            add { m_currentLeagueDataRecived += value; }
            remove { m_currentLeagueDataRecived -= value; }
        }

        /// <summary>
        /// Gets raised if previous leagues data are downloaded
        /// </summary>
        public event PreviousLeagueDataDelegate PreviousLeagueDataRecived
        {
            add { m_previousLeagueDataRecived += value; }
            remove { m_previousLeagueDataRecived -= value; }
        }

        /// <summary>
        /// Gets raised if global player ranking data is downloaded
        /// </summary>
        public event GlobalPlayerRankingDataDelegate GlobalPlayerRankingDataRecived
        {
            add { m_globalPlayerRankingDataRecived += value; }
            remove { m_globalPlayerRankingDataRecived -= value; }
        }

        /// <summary>
        /// Gets raised if global guild ranking data is downloaded
        /// </summary>
        public event GlobalGuildRankingDataDelegate GlobalGuildRankingDataRecived
        {
            add { m_globalGuildRankingDataRecived += value; }
            remove { m_globalGuildRankingDataRecived -= value; }
        }

        /// <summary>
        /// Get raised if league details data is recived
        /// </summary>
        public event LeagueDetailsRecivedDelegate LeagueDetailsRecived
        {
            add { m_leagueDetailsRecived += value; }
            remove { m_leagueDetailsRecived -= value; }
        }

        #endregion

        #region league methods
        private void RegisterLeagueCommands()
        {
            // The help text shows <current>, but the handler reads that token with bool.TryParse,
            // so it must be true or false.
            CommandsManager.RegisterCommand("g_getPlayerLeagueData", ExecuteCommand_GetPlayerLeagueData,
                                            "Send to server request to get current league data\r\n" +
                                            "Example:  g_getPlayerLeagueData <current>\r\n", EngineConsoleCommandFlags.Client);
            CommandsManager.RegisterCommand("g_getPlayersGlobalRanking", ExecuteCommand_GetPlayersGlobalRanking,
                                            "Send to server request to get players global ranking data\r\n" +
                                            "Example:  g_getPlayersGlobalRanking \r\n", EngineConsoleCommandFlags.Client);
            CommandsManager.RegisterCommand("g_getGuildsGlobalRanking", ExecuteCommand_GetGuildsGlobalRanking,
                                            "Send to server request to get guilds global ranking data\r\n" +
                                            "Example:  g_getGuildsGlobalRanking\r\n", EngineConsoleCommandFlags.Client);
            CommandsManager.RegisterCommand("g_getPlayerLeagueDetails", ExecuteCommand_GetPlayerLeagueDetails,
                                            "Sends request to obtain league details\r\n" +
                                            "Example:  g_getPlayerLeagueDetails\r\n", EngineConsoleCommandFlags.Client);
            // This is the only league command also flagged for the server.
            CommandsManager.RegisterCommand("g_setPlayerLastLeague", ExecuteCommand_SetPlayerLastLeague,
                                            "Sets last league seen by player\r\n" +
                                            "Example:  g_setPlayerLastLeague\r\n", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
            
        }

        private void ExecuteCommand_GetPlayerLeagueData(ConsoleCommandArgs commandArgs)
        {

            string[] args = commandArgs.Args;
            bool current = true;
            // bool.TryParse overwrites the starting true, so a missing or unparsable token is an
            // error rather than a default to the current league.
            if (args.Length < 2 || !bool.TryParse(args[1], out current))
            {
                PhoenixLog.LogError("Error: Invalid argument for command GetPlayerLeagueData!");
                commandArgs.Result = false;
                return;
            }

            // Each league kind has its own gate: true checks only ShouldFetchCurrent and false
            // checks only ShouldFetchPrevious, so throttling one does not block the other.
            if ((current && !LeagueManager.ShouldFetchCurrent()) || (!current && !LeagueManager.ShouldFetchPrevious()))
            {
                PhoenixLog.Log("Fetching too offten");
                commandArgs.Result = false;
                return;
            }

            // The fetch time is stamped before sending, so a repeat command straight after is
            // refused even if this request never gets an answer.
            if (current) { LeagueManager.UpdateCurrentLeagueFetchTime(); }
            else { LeagueManager.UpdatePreviousLeagueFetchTime(); }

            SendRequestPlayerLeagueData(current);
        }

        private void ExecuteCommand_GetPlayersGlobalRanking(ConsoleCommandArgs commandArgs)
        {
            if (!LeagueManager.ShouldFetchGlobalPlayer())
            {
                PhoenixLog.Log("Fetching too offten");
                commandArgs.Result = false;
                return;
            }

            LeagueManager.UpdateGlobalPlayerFetchTime();
            SendRequestGlobalPlayerRankingData();
        }

        private void ExecuteCommand_GetGuildsGlobalRanking(ConsoleCommandArgs commandArgs)
        {
            if (!LeagueManager.ShouldFetchGlobalGuild())
            {
                PhoenixLog.Log("Fetching too offten");
                commandArgs.Result = false;
                return;
            }

            LeagueManager.UpdateGlobalGuildsFetchTime();
            SendRequestGlobalGuildRankingData();
        }

        private void ExecuteCommand_GetPlayerLeagueDetails(ConsoleCommandArgs commandArgs)
        {
            // Unlike the other league requests, this one has no fetch throttle.
            SendGetLeagueDetailsRequest();
        }

        private void ExecuteCommand_SetPlayerLastLeague(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            int leagueD = 0;
            if (args.Length < 2 || !int.TryParse(args[1], out leagueD))
            {
                PhoenixLog.LogError("Error: Invalid argument for command SetPlayerLastLeague!");
                commandArgs.Result = false;
                return;
            }

            // Only the local value is set, with no server request and no range check on the
            // number.
            Player.PvPMode.League = leagueD;
        }
        #endregion
        #region league protected

        internal void InvokeCurrentLeagueDataRecived() { m_cachedEvents.Add(() => { if (m_currentLeagueDataRecived != null) { m_currentLeagueDataRecived(); } }); }
        internal void InvokePreviousLeagueDataRecived() { m_cachedEvents.Add(() => { if (m_previousLeagueDataRecived != null) { m_previousLeagueDataRecived(); } }); }
        internal void InvokeGlobalPlayerRankingDataRecived() { m_cachedEvents.Add(() => { if (m_globalPlayerRankingDataRecived != null) { m_globalPlayerRankingDataRecived(); } }); }
        internal void InvokeGlobalGuildRankingDataRecived() { m_cachedEvents.Add(() => { if (m_globalGuildRankingDataRecived != null) { m_globalGuildRankingDataRecived(); } }); }

        internal void InvokeLeagueDetailsRecived()
        {
            // This uses the same deferred pattern as the one-line Invoke methods above, written
            // out over several lines.
            m_cachedEvents.Add(() =>
            {
                if (m_leagueDetailsRecived != null)
                {
                    m_leagueDetailsRecived();
                }
            });
        }
        #endregion
        #region rune methods

        private void RegisterRuneCommands()
        {
            // This command is registered with the Server flag only, while most rune commands carry
            // both Client and Server.
            CommandsManager.RegisterCommand("g_getRunesFromChest", ExecuteCommand_GetRunesFromChest,
                                            "Command requests rune for chest from server\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_getRunesFromChest chestId\r\n",
                                             EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_runeEquip", ExecuteCommand_EquipRune,
                                            "Equips given rune to given unit.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeEquip <spell/rune> 0 123\r\n",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_runeBoost", ExecuteCommand_BoostRune,
                                            "Boosts rune sacrificing another rune. The id is id in the inventory.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeBoost <id> <amount>\r\n",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);


            CommandsManager.RegisterCommand("g_runeUseSpecial", ExecuteCommand_UseRuneSpecial,
                                            "Uses rune special.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeUseSpecial <rune inv id>\r\n",
                                         EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_runeAdd", ExecuteCommand_AddRune,
                                            "Adds rune of given database id to the inventory.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeAdd 0\r\n",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_runeAddMultiple", ExecuteCommand_AddMultipleRunes,
                                            "Adds runes of given database id to the inventory.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeAddMultiple 0 23 2 12 3 <currency>\r\n",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // This command is registered with no flags argument, unlike the others in this method.
            CommandsManager.RegisterCommand("g_getReward", ExecuteCommand_GetReward,
                                            "Adds rune of given database id to the inventory.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_getReward\r\n");
            
            CommandsManager.RegisterCommand("g_openRuneShopChest", ExecuteCommand_OpenRuneShopChest,
                                            "Opens chest and removes key or resource.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_openRuneShopChest <chest db id>\r\n",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
            
            CommandsManager.RegisterCommand("g_runeSetNewStatus", ExecuteCommand_RuneSetNewStatus,
                                            "Sets 'New' status of rune.\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeSetNewStatus <inventoryId> false\r\n",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);


			// A debug command available on the client only.
			CommandsManager.RegisterCommand("d_runesGatchaMachineCacheTest", ExecuteCommand_RunesGatchaMachineCacheTest,
											"Debug, test rune gatcha machine cache.\r\n" +
											"\tExample:\r\n" +
                                            "\t\td_runesGatchaMachineCacheTest <runeGatchaMachineId>",
											EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_runeDisenchance", ExecuteCommand_RuneDisenchance,
                                            "Turn rune into rune dust\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_runeDisenchance <runeInvId>",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_setMinRuneDust", ExecuteCommand_SetMinRuneDust,
                                            "Adds a rune dust amount\r\n" +
                                            "\tExample:\r\n" +
                                            "\t\tg_setMinRuneDust <amount>",
                                            EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
        }

        /// <summary>
        /// Elapsed time is the current Unix timestamp minus the chest's stored timestamp, clamped
        /// to 0 when the stored value lies in the future. The test allows opening up to 60 units
        /// early. Example: Cooldown 3600 and stored time now - 3545 gives 3545 + 60 = 3605 &gt;
        /// 3600, so it passes. With a stored time of 0, the elapsed value is the whole current
        /// timestamp.
        /// </summary>
        bool ChestCooldownPassed(Chest chest, RunesGatchaMachineData gatcha)
        {
            long timePassed = RealTime.UnixTimestamp - chest.Timestamp;
            if (timePassed < 0)
                timePassed = 0;

            return gatcha.Cooldown < timePassed + 60;
        }

        void ExecuteCommand_GetRunesFromChest(ConsoleCommandArgs commandArgs)
        {
        }

        /// <summary>
        /// Flow: parse the chest id; for the time chest only, find the player's chest record; load
        /// chest data and its gatcha machine. Machines with zero cooldown are paid for with a key
        /// item or hard currency. Other machines need the chest record and a passed cooldown, which
        /// then gets re-stamped. The opened event is queued only when a chest record exists.
        /// </summary>
        void ExecuteCommand_OpenRuneShopChest(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            int chestId = -1;
            if (!int.TryParse(args[1], out chestId))
            {
                PhoenixLog.LogError("Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            Chest chest = null;
            // Only the time chest has a per-player record looked up here; for any other id, chest
            // stays null.
            if (chestId == CurrentGameData.TimeChest)
            {
                chest = Player.FindChest(chestId);
                if (chest == null)
                {
                    PhoenixLog.LogError("Time chest not found in player blob!");
                    commandArgs.Result = false;
                    return;
                }
            }

            ChestData chestData = ChestDataManager.FindDataByID(chestId);
            if (chestData == null)
            {
                PhoenixLog.LogError("Chest data not found!");
                commandArgs.Result = false;
                return;
            }

            RunesGatchaMachineData gatcha = RunesGatchaMachinesManager.FindDataByID(chestData.GatchaID);
            if (gatcha == null)
            {
                PhoenixLog.LogError("Gatcha machine data not found!");
                commandArgs.Result = false;
                return;
            }

            bool withKey = false;
            // A cooldown of 0 marks a paid machine: a key item is used first, and hard currency
            // only when the player holds no key.
            if (gatcha.Cooldown == 0)
            {
                var itemList = new System.Collections.Generic.List<Item>();
                // Only the first matching key is consumed, by its inventory ID.
                Player.GetItemsOfType(itemList, chestData.KeyItem);
                if (itemList.Count > 0)
                {
                    withKey = true;
                    Player.ConsumeItem(itemList[0].InventoryID);
                }
                else if (Player.ResourceManager.CheckResources(gatcha.HardCurrencyPrice))
                {
                    Player.ResourceManager.RemoveResource(CurrencyType.Hard1, gatcha.HardCurrencyPrice, TransactionType.OpenChest);
                    PhoenixLog.Log("Opening chest for " + gatcha.HardCurrencyPrice + " gems");
                }
                else
                {
                    PhoenixLog.LogError("Opening chest failed: no key and not enough gems!");
                    commandArgs.Result = false;
                    return;
                }

                // The analytics event name is "opened" plus the chest name with spaces removed, so
                // a chest named "Rune Chest" sends "openedRuneChest", tagged withKey or withGems.
                IAnalyticsData data = GameBase.Analytics.CreateData();
                if (withKey)
                {
                    data.AddParam("withKey", true);
                }
                else
                {
                    data.AddParam("withGems", true);
                }
                GameBase.Analytics.SendEvent("opened" + chestData.Name.Replace(" ", ""), data);
            }
            else if (chest != null && ChestCooldownPassed(chest, gatcha)) //last chest open time isn't set or cooldown passed
            {
                // Stamping the current time restarts the cooldown measured by ChestCooldownPassed.
                chest.Timestamp = RealTime.UnixTimestamp;
                
                GameBase.Analytics.SendEvent("openedTimeChest", null);
            }
            else
            {
                PhoenixLog.LogError("Opening chest failed: cooldown time hasn't passed!");
                commandArgs.Result = false;
                return;
            }


            // For a paid opening of any chest other than the time chest, chest is null, so no
            // opened event is queued here.
            if (chest != null)
            {
                InvokeRuneShopChestOpened(chest);
            }
        }

        /// <summary>
        /// Exactly four tokens are expected: command, kind, character inventory id, rune inventory
        /// id. Only the kind "unit" passes true to EquipRune; any other word, such as "spell" from
        /// the help text, passes false. Result takes EquipRune's return value directly.
        /// </summary>
        void ExecuteCommand_EquipRune(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // For a one-dimensional array, GetLength(0) equals Length.
            if (args.GetLength(0) != 4)
            {
                PhoenixLog.LogError("Error: Invalid argument count!");
                commandArgs.Result = false;
                return;
            }

            int characterInventoryId = -1;
            int runeInventoryId = -1;
            // Both ids must parse and be non-negative; -1 as a starting value does not matter,
            // because TryParse overwrites it.
            if (!int.TryParse(args[2], out characterInventoryId) ||
                !int.TryParse(args[3], out runeInventoryId) ||
                characterInventoryId < 0 ||
                runeInventoryId < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments!");
                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = EquipRune(characterInventoryId, runeInventoryId, args[1] == "unit");
        }
        #endregion
    }
}
