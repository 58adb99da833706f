/*
 * Defers game notifications and handles the guild console commands. Each Invoke method appends a
 * closure to m_cachedEvents instead of calling its delegate field, so subscribers run only when
 * that queued work is later executed. The null check on the delegate also happens at that later
 * moment, not when the event is raised. A few Invoke methods act at once as well: rune activation
 * fires behavior-tree events on matching units, and map loading clears m_mapLoading.
 * RegisterGuildCommands binds console names to the ExecuteCommand handlers. Most handlers check
 * Player and GuildManager.CurrentGuildData, parse tokens and call a Send method; any failed check
 * sets commandArgs.Result to false and returns before sending.
 */
using DalviVan;
using DalviVan.GameFramework;
using System.Collections.Generic;

namespace Phoenix
{
    public partial class PhoenixGame
    {
        #region Dispath events

        /// <summary>
        /// Both arguments are captured when the call is made, so later changes by the caller cannot
        /// alter what subscribers receive; secondary is false when omitted.
        /// </summary>
        internal void InvokeNewSoloTask(int taskID, bool secondary = false)
        {
            // Queuing means the delegate field is read at dispatch time: a handler subscribed
            // after this call but before the queue runs still gets the event, and one removed in
            // between does not. The same holds for every method in this region.
            m_cachedEvents.Add(() =>
            {
                if (m_newSoloTask != null)
                    m_newSoloTask(taskID, secondary);
            });
        }

        /// <summary>
        /// Only the task ID travels with the completion; the secondary flag used for new tasks is
        /// not part of this event.
        /// </summary>
        internal void InvokeSoloTaskCompleted(int taskID)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_soloTaskCompleted != null)
                    m_soloTaskCompleted(taskID);
            });
        }

        /// <summary>
        /// reward is captured by reference, so subscribers see its state at dispatch time rather
        /// than at this call.
        /// </summary>
        internal void InvokeRuneRewardReceived(RuneEntityData reward)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_runeRewardReceived != null)
                    m_runeRewardReceived(reward);
            });
        }

        internal void InvokeRuneShopChestOpened(Chest chest)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_runeShopChestOpened != null)
                    m_runeShopChestOpened(chest);
            });
        }

        /// <summary>
        /// progress is passed through as the raw string; nothing here parses or validates it.
        /// </summary>
        internal void InvokeTutorialProgressChanged(string progress)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_tutorialProgressChanged != null)
                    m_tutorialProgressChanged(progress);
            });
        }

        internal void InvokePlayerNameChanged(string name)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_playerNameChanged != null)
                    m_playerNameChanged(name);
            });
        }

        internal void InvokeMissionRewardCollected(int missionId, string type)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_missionRewardCollected != null)
                    m_missionRewardCollected(missionId, type);
            });
        }

        /// <summary>
        /// Single-unit variant; InvokeAllUnitsRecrouted below raises a separate event keyed by unit
        /// type, and neither queues the other.
        /// </summary>
        internal void InvokeUnitRecrouted(int unitId)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_unitRecrouted != null)
                    m_unitRecrouted(unitId);
            });
        }

        internal void InvokeAllUnitsRecrouted(UnitEntityData.UnitType unitType)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_allUnitsRecrouted != null)
                    m_allUnitsRecrouted(unitType);
            });
        }

        /// <summary>
        /// Notifies each unit on the activating player's side whose attached rune resolves to the
        /// same inventory ID, right away, then queues the general notification. Example: if the
        /// player's units hold runes with inventory IDs 4 and 9 and rune 9 is activated, only the
        /// unit holding 9 receives BEHAVIOR_TREE_EVENT_RUNE_SPECIAL_ACTIVATED.
        /// </summary>
        internal void InvokeRuneSpecialActivated(Rune rune, Player playerObject)
        {
            // A fresh list on every call, filled by Scene.GetUnits with actors of type Unit from
            // the side given by playerObject.IsAttacker.
            List<PhoenixActor> units = new List<PhoenixActor>();
            Scene.GetUnits(units, playerObject.IsAttacker, PhoenixActorType.Unit, true);
            for (int i = 0; i < units.Count; i++)
            {
                PhoenixActor actor = units[i];
                // Units without an attached rune are skipped before any unlock or inventory
                // lookup.
                if (actor.AttachedRune != null)
                {
                    // The unlock entity is found by the unit's data ID; a null entity, or a Rune
                    // value of -1, is treated as no rune assigned and the unit is skipped.
                    UnlockEntity entity = FindUnitUnlockEntityByUnitDataID(playerObject, actor.ObjectData.ID);
                    if (entity != null && entity.Rune != -1)
                    {
                        RuneEntityData entityData = null;
                        RuneData runeData = null;
                        Rune actorRune = null;
                        // Resolves the entity's inventory ID into the Rune and its data. When
                        // retrieved is false, actorRune is never read because the && below
                        // short-circuits.
                        bool retrieved = playerObject.GetRuneDatasFromInventoryID(entity.Rune, out actorRune, out entityData, out runeData, true);
                        // Runes are matched by InventoryID, not by reference, so a different Rune
                        // instance with the same inventory ID still counts as a match.
                        if (retrieved && actorRune.InventoryID == rune.InventoryID)
                            actor.InvokeBehaviorTreeEvent(BEHAVIOR_TREE_EVENT_RUNE_SPECIAL_ACTIVATED);
                    }
                }
            }

            // The behavior-tree events above fire synchronously, while this broader notification
            // waits in the queue like the others.
            m_cachedEvents.Add(() =>
            {
                if (m_runeSpecialActivated != null)
                    m_runeSpecialActivated(rune);
            });
        }

        internal void InvokeResourcesSynchedWithServer()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_resourcesSynchedWithServer != null)
                    m_resourcesSynchedWithServer();
            });
        }

        /// <summary>
        /// Uses its own delegate, separate from InvokePreLanguageChanged below; queuing one does
        /// not queue the other.
        /// </summary>
        internal void InvokeLanguageChanged(string language)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_languageChanged != null)
                    m_languageChanged(language);
            });
        }

        internal void InvokePreLanguageChanged(string language)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_preLanguageChanged != null)
                    m_preLanguageChanged(language);
            });
        }

        /// <summary>
        /// Public, like the methods from here on, so code outside this assembly can raise these
        /// events too.
        /// </summary>
        public void InvokeChooseChapter(int chapter)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_chooseChapter != null)
                    m_chooseChapter(chapter);
            });
        }

        public void InvokeBuildingCanceled()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_buildingCanceled != null)
                    m_buildingCanceled();
            });
        }

        /// <summary>
        /// Every argument is optional. Defaults of null and false are captured as they are, so
        /// subscribers can receive null paths.
        /// </summary>
        public void InvokeLoadPlayerBytes(AssetPath defender = null, AssetPath attacker = null, bool forBattle = false)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_loadPlayerBytes != null)
                    m_loadPlayerBytes(defender, attacker, forBattle);
            });
        }

        /// <summary>
        /// A null replay path is forwarded unchanged when the argument is omitted.
        /// </summary>
        public void InvokeLoadReplayBytes(AssetPath replay = null)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_loadReplayBytes != null)
                    m_loadReplayBytes(replay);
            });
        }
        /// <summary>
        /// data is captured by reference, so changes made to it before the queue runs are visible
        /// to subscribers.
        /// </summary>
        public void InvokeAnalyticsEvent(string name, IAnalyticsData data)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_analyticsEventSend != null)
                    m_analyticsEventSend(name, data);
            });
        }

        public void InvokeGameProductBought(string productId)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_gameProductBought != null)
                    m_gameProductBought(productId);
            });
        }

        public void InvokeReplayEnded()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_replayEnded != null)
                    m_replayEnded();
            });
        }

        /// <summary>
        /// All twelve values are copied into the closure at call time and forwarded in the same
        /// order. Any change to this signature has to be mirrored in the delegate type of
        /// m_registerPvpBattleResult.
        /// </summary>
        public void InvokeRegisterPvpBattleResult(ulong battleID, bool isGhost, bool attackerWon, uint deffenderId,
                                                    int attackerGold, int attackerElexir, int attackerScore,
                                                    int defenderGold, int defenderElixir, int defenderScore, int attackerPercentage, int defenderPercentage)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_registerPvpBattleResult != null)
                    m_registerPvpBattleResult(battleID, isGhost, attackerWon, deffenderId, attackerGold, attackerElexir, attackerScore, defenderGold, defenderElixir, defenderScore, attackerPercentage, defenderPercentage);
            });
        }

        public void InvokeBattleLogsObtained()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_battleLogsObtained != null)
                    m_battleLogsObtained();
            });
        }

        public void InvokeBattleRetreated()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_battleRetreated != null)
                    m_battleRetreated();
            });
        }

        /// <summary>
        /// m_mapLoading is cleared immediately, before the queued notification runs, so code
        /// reading the flag sees loading as finished before subscribers have been told.
        /// </summary>
        public void InvokeMapLoadedPrefabs()
        {
            m_mapLoading = false;
            m_cachedEvents.Add(() =>
            {
                if (m_mapLoadedPrefabs != null)
                    m_mapLoadedPrefabs();
            });
        }

        public void InvokePaymentsInitialized()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_paymentsInitialized != null)
                    m_paymentsInitialized();
            });
        }

        /// <summary>
        /// Inside the closure the global subscribers run first and the actor's own
        /// InvokeVisibilityChanged second. The actor call does not depend on anyone being
        /// subscribed, so the actor is updated even with no listeners.
        /// </summary>
        public void InvokeActorVisibilityChanged(PhoenixActor actor, bool visible)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_actorVisibilityChanged != null)
                    m_actorVisibilityChanged(actor, visible);
                actor.InvokeVisibilityChanged(visible);
            });
        }

        public void InvokeExpandSelection()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_expandSelection != null)
                    m_expandSelection();
            });
        }

        public void InvokeActorRotated(PhoenixActor actor)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_actorRotated != null)
                    m_actorRotated(actor);
            });
        }

        public void InvokePowerUpdated()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_playerPowerUpdated != null)
                    m_playerPowerUpdated();
            });
        }

        /// <summary>
        /// currency and amount are copied at call time; nothing here changes resources, it only
        /// reports them.
        /// </summary>
        public void InvokeResourcesRefilled(CurrencyType currency, int amount)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_resourcesRefilled != null)
                    m_resourcesRefilled(currency, amount);
            });
        }

        /// <summary>
        /// runes is a List captured by reference. Items the caller adds, removes or clears before
        /// the queue runs change what subscribers receive.
        /// </summary>
        public void InvokeRunesFromChestReceived(int chestId, List<int> runes)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_runesFromChestReceived != null)
                    m_runesFromChestReceived(chestId, runes);
            });
        }

        /// <summary>
        /// rune and item are passed as plain ints alongside the mission ID; no lookup or check is
        /// made here.
        /// </summary>
        public void InvokeGotSoloMissionReward(int missionId, int rune, int item)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_gotSoloMissionReward != null)
                    m_gotSoloMissionReward(missionId, rune, item);
            });
        }

        public void InvokeForcePlayerActivity()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_forcePlayerActivity != null)
                    m_forcePlayerActivity();
            });
        }

        /// <summary>
        /// The success flag and the code travel together, so subscribers get the code even when
        /// result is false.
        /// </summary>
        public void InvokeMergeAccountsCodeObtained(bool result, string code)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_mergeAccountsCodeObtained != null)
                    m_mergeAccountsCodeObtained(result, code);
            });
        }

        public void InvokeRuneBoosted(int inventoryID, int dustAmount)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_runeBoosted != null)
                    m_runeBoosted(inventoryID, dustAmount);
            });
        }

        /// <summary>
        /// Same shape as the code event: result plus the details, forwarded even when result is
        /// false.
        /// </summary>
        public void InvokeMergeDetailsObtained(bool result, string name, int castleLevel)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_mergeDetailsObtained != null)
                    m_mergeDetailsObtained(result, name, castleLevel);
            });
        }

        public void InvokeAccountsMergedResult(bool result)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_mergedAccountsResult != null)
                    m_mergedAccountsResult(result);
            });
        }

        /// <summary>
        /// Private, like the mail and social methods below, so only code of PhoenixGame can queue
        /// these events.
        /// </summary>
        void InvokeRequestBehaviorTreeLoad(AssetPath path)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_loadBehaviorTreeRequest != null)
                    m_loadBehaviorTreeRequest(path);
            });
        }

        void InvokeMailListRecived()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_mailListRecived != null)
                    m_mailListRecived();
            });
        }

        void InvokeMailRewardConsumed(ulong id)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_mailRewardConsumed != null)
                    m_mailRewardConsumed(id);
            });
        }

        public void InvokeBattleLeaguePointsUpdated()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_battleLeaguePointsUpdated != null)
                    m_battleLeaguePointsUpdated();
            });
        }

        /// <summary>
        /// ids is a List captured by reference; changes to it before the queue runs are seen by
        /// subscribers.
        /// </summary>
        void InvokeSocialRewardCollected(List<ulong> ids)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_socialRewardCollected != null)
                    m_socialRewardCollected(ids);
            });
        }

        /// <summary>
        /// Carries the camp data to m_summonersCampDetails; InvokeGetSummonersCampDetails below
        /// carries none and uses a different delegate.
        /// </summary>
        public void InvokeGotSummonersCampDetails(int recruitmentsSinceReset, uint firstRecruitmentTime)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_summonersCampDetails != null)
                    m_summonersCampDetails(recruitmentsSinceReset, firstRecruitmentTime);
            });
        }

        public void InvokeGetSummonersCampDetails()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_getSummonersCampDetails != null)
                    m_getSummonersCampDetails();
            });
        }

        public void InvokeRuneDisenhanced(int amount)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_runeDisenhanced != null)
                    m_runeDisenhanced(amount);
            });
        }

        /// <summary>
        /// Reports by unit entity ID, not by actor, so subscribers resolve the unit themselves.
        /// </summary>
        public void InvokeUnitSpawned(int unitEntityId)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_unitSpawned != null)
                    m_unitSpawned(unitEntityId);
            });
        }

        #endregion

        #region Guilds

        /// <summary>
        /// Each registration pairs a console name with its handler and help text. All are flagged
        /// Client; g_guildOpenChest and g_guildDonateTask also carry Server.
        /// </summary>
        private void RegisterGuildCommands()
        {
            CommandsManager.RegisterCommand("g_guildCreate",
                            ExecuteCommand_CreateGuild,
                            "Send to server request to create new guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildCreate <guildName> <minPlayerRank> <minCastleLevel> <banner> <isPrivate> <message>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildDisband",
                            ExecuteCommand_DisbandGuild,
                            "Send to server request to disband existing guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildDisband\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_getGuildData",
                            ExecuteCommand_GetPlayerGuild,
                            "Send to server request to get details of players guild\r\n" +
                            "Example: \r\n" +
                            "\tg_getGuildData\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildRemovePlayer",
                            ExecuteCommand_GuildRemovePlayer,
                            "Send to server request to remove player from guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildRemovePlayer <playerId>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildPromotePlayer",
                            ExecuteCommand_GuildPromotePlayer,
                            "Send to server request to promote member of a  guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildPromotePlayer <playerId>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildDemotePlayer",
                            ExecuteCommand_GuildDemotePlayer,
                            "Send to server request to demote member of a  guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildDemotePlayer <playerId>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildApplyRequest",
                            ExecuteCommand_GuildApply,
                            "Send to server request to become guild member\r\n" +
                            "Example: \r\n" +
                            "\tg_guildApplyRequest <guildId> <message>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildAcceptRequest",
                            ExecuteCommand_GuildAcceptRequest,
                            "Send to server to accept specific request\r\n" +
                            "Example: \r\n" +
                            "\tg_guildAcceptRequest <memberWannabeId>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildRejectRequest",
                            ExecuteCommand_GuildRejectRequest,
                            "Send to server to reject specific request\r\n" +
                            "Example: \r\n" +
                            "\tg_guildRejectRequest <memberWannabeId>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildGetPendingRequests",
                            ExecuteCommand_GuildGetPendingRequests,
                            "Send to server to obtain pending requests for guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildGetPendingRequests\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildGetMembers",
                            ExecuteCommand_GuildGetMembers,
                            "Send to server to obtain guild members\r\n" +
                            "Example: \r\n" +
                            "\tg_guildGetMembers\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildGetGuilds",
                            ExecuteCommand_GetGuilds,
                            "Send to server to obtain guilds\r\n" +
                            "Example: \r\n" +
                            "\tg_guildGetGuilds\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildPreviewTown",
                            ExecuteCommand_GuildPreviewTown,
                            "Request player blob for preview\r\n" +
                            "Example: \r\n" +
                            "\tg_guildPreviewTown <playerID>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildGetPlayerFame",
                            ExecuteCommand_GetPlayerFame,
                            "Send to server to obtain guilds\r\n" +
                            "Example: \r\n" +
                            "\tg_guildGetPlayerFame\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildGetChestState",
                            ExecuteCommand_GetGuildChestState,
                            "Send to server request for guild chest state\r\n" +
                            "Example: \r\n" +
                            "\tg_guildGetChestState\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildLeave",
                            ExecuteCommand_GuildLeave,
                            "Send to server request to leave current guild\r\n" +
                            "Example: \r\n" +
                            "\tg_guildLeave\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildOpenChest",
                            ExecuteCommand_OpenGuildChest,
                            "Collects\r\n" +
                            "\tUsage:\r\n" +
                            "\t\tg_guildOpenChest\r\n", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_guildChangeOptions",
                            ExecuteCommand_GuildChangeOptions,
                            "Send to server request to change guild options\r\n" +
                            "Example: \r\n" +
                                        "\tg_guildChangeOptions GuildChangeOptionsCommandArgs\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildGetPlayersPendingRequests",
                            ExecuteCommand_GuildGetPlayersPendingRequests,
                            "Send to server request for list of guilds player applied to\r\n" +
                            "Example: \r\n" +
                            "\tg_guildGetPlayersPendingRequests\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildCancelPendingRequest",
                            ExecuteCommand_GuildCancelPendingRequest,
                            "Tell server to cancel players pending request\r\n" +
                            "Example: \r\n" +
                            "\tg_guildCancelPendingRequest\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_getGuildProperties",
                           ExecuteCommand_GetGuildProperties,
                           "Fetch from server properties for specific guild level\r\n" +
                           "Example: \r\n" +
                           "\tg_getGuildProperties <guildLevel>\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_guildDonateTask",
                            ExecuteCommand_GuildDonateTask,
                            "Donates specified amount of resources to guild task\r\n" +
                            "Example: \r\n" +
                            "\tg_guildDonateTask <taksID> <goldAmount> <elixirAmount>\r\n", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_getGuildTasks",
                            ExecuteCommand_GetGuildTasks,
                            "Get guild tasks from server\r\n" +
                            "Example: \r\n" +
                            "\tg_getGuildTasks\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_resetChestState",
                            ExecuteCommand_ResetGuildChest,
                            "Sends request to server to reset guild chest\r\n" +
                            "Example: \r\n" +
                            "\tg_resetChestState\r\n", EngineConsoleCommandFlags.Client);
        }

        /// <summary>
        /// Creates a guild only when Player exists and belongs to no guild; a CurrentGuildData with
        /// ID 0 counts as none. The tokens after the command name are name, minimum rank, minimum
        /// castle level, banner, private flag, application-based flag, then the message. Example:
        /// g_guildCreate Knights 3 5 12 true false Join us gives name Knights, rank 3, castle 5,
        /// banner 12, private true, application-based false and message 'Join us'.
        /// </summary>
        private void ExecuteCommand_CreateGuild(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || (GuildManager.CurrentGuildData != null && GuildManager.CurrentGuildData.ID != 0))
            {
                commandArgs.Result = false;
                return;
            }

            string[] args = commandArgs.Args;
            // Seven tokens cover the command name and six fixed fields. The message is checked
            // separately below, so exactly seven tokens pass here but then fail on the empty
            // message.
            if (args.Length < 7)
            {
                PhoenixLog.LogError("Error: Invalid number of arguments for command!");
                commandArgs.Result = false;
                return;
            }

            string guildName = args[1];
            if (string.IsNullOrEmpty(guildName))
            {
                PhoenixLog.LogError("Error: Name cannot be empty!");
                commandArgs.Result = false;
                return;
            }

            uint minPlayerRank = 0;
            // uint.TryParse rejects negative and non-numeric text, so a rank of -1 fails here
            // instead of wrapping around.
            if (!uint.TryParse(args[2], out minPlayerRank))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            uint minCastleLevel = 0;
            if (!uint.TryParse(args[3], out minCastleLevel))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            ulong banner = 0;
            // The banner is parsed as a 64-bit unsigned value; only its numeric form is checked
            // here.
            if (!ulong.TryParse(args[4], out banner))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            bool isPrivate = false;
            // bool.TryParse accepts only true or false, in any letter case; text such as 1 or yes
            // fails the command.
            if (!bool.TryParse(args[5], out isPrivate))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            bool isApplicationBased = false;
            if (!bool.TryParse(args[6], out isApplicationBased))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            string message = "";
            // Joins the remaining tokens with single spaces and no trailing space: tokens Join and
            // us give 'Join us'.
            for (int i = 7; i < args.Length; i++)
            {
                message += args[i];
                if (args.Length > i + 1)
                    message += " ";
            }

            if (string.IsNullOrEmpty(message))
            {
                PhoenixLog.LogError("Error: Message cannot be empty!");
                commandArgs.Result = false;
                return;
            }

            // The price comes from CurrentGameData.CreateGuildPrice. When CheckResources returns
            // false the command fails without a log line, unlike the parse errors above.
            if (!Player.ResourceManager.CheckResources(CurrentGameData.CreateGuildPrice, 0, 0, 0, 0))
            {
                commandArgs.Result = false;
                return;
            }

            // On success Result is not assigned here, so it keeps whatever value commandArgs
            // already held.
            SendCreateGuild(guildName, minPlayerRank, minCastleLevel, banner, isPrivate, message, isApplicationBased);
        }

        /// <summary>
        /// Requires current membership. GuildManager.Clear runs right after the request is sent, so
        /// the cached guild data is dropped without waiting for the server's answer.
        /// </summary>
        private void ExecuteCommand_DisbandGuild(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            SendDisbandGuild();
            GuildManager.Clear();
        }

        /// <summary>
        /// Looks up the guild of any account. No Player or membership check is made, so it also
        /// works for a player without a guild.
        /// </summary>
        private void ExecuteCommand_GetPlayerGuild(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // Defaults to the local account ID. A second token, when present and non-empty,
            // replaces it, and unparsable text fails the command.
            uint playerAccountID = NetworkManager.Singleton.AccountId;
            if (args.Length > 1 && !string.IsNullOrEmpty(args[1]))
            {
                if (!uint.TryParse(args[1], out playerAccountID))
                {
                    PhoenixLog.LogError("Error: Invalid arguments for command!");
                    commandArgs.Result = false;
                    return;
                }
            }

            SendGetPlayerGuild(playerAccountID);
        }

        /// <summary>
        /// Remove, demote and promote share one pattern: require membership, then take a uint
        /// account ID from the second token.
        /// </summary>
        private void ExecuteCommand_GuildRemovePlayer(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            string[] args = commandArgs.Args;
            uint playerAccountID = 0;
            // The length test comes first so the || short-circuits before args[1] is read; a bare
            // command would otherwise throw IndexOutOfRangeException.
            if (args.Length < 2 || !uint.TryParse(args[1], out playerAccountID))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendGuildRemovePlayer(playerAccountID);
        }

        private void ExecuteCommand_GuildDemotePlayer(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            string[] args = commandArgs.Args;
            uint playerAccountID = 0;
            // Same order of checks as in removal: length first, then parse, with 0 left in
            // playerAccountID only on the failing path.
            if (args.Length < 2 || !uint.TryParse(args[1], out playerAccountID))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendGuildDemotePlayer(playerAccountID);
        }

        private void ExecuteCommand_GuildPromotePlayer(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            string[] args = commandArgs.Args;
            uint playerAccountID = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out playerAccountID))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendGuildPromotePlayer(playerAccountID);
        }

        /// <summary>
        /// No Player or membership check is made here. Tokens are the command name, the guild ID,
        /// then a message of one or more words.
        /// </summary>
        private void ExecuteCommand_GuildApply(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // Three tokens guarantee at least one message token, so the empty-message check below
            // only trips when that token is itself empty.
            if (args.Length < 3)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            uint guildId = 0;
            if (!uint.TryParse(args[1], out guildId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            string message = "";
            // Same joining as for guild creation, starting at the third token: tokens Hello and
            // there give 'Hello there'.
            for (int i = 2; i < args.Length; i++)
            {
                message += args[i];
                if (args.Length > i + 1)
                    message += " ";
            }

            if (string.IsNullOrEmpty(message))
            {
                PhoenixLog.LogError("Error: Message cannot be empty");
                commandArgs.Result = false;
                return;
            }

            SendApplyToGuild(guildId, message);
        }

        /// <summary>
        /// Requires membership, then parses the applicant's account ID from the second token.
        /// </summary>
        private void ExecuteCommand_GuildAcceptRequest(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            string[] args = commandArgs.Args;
            uint wannabeMemberAccoundID = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out wannabeMemberAccoundID))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // The ID is queued before the request is sent, so m_pendingGuildAccepts keeps accepts
            // in send order, first in first out.
            m_pendingGuildAccepts.Enqueue(wannabeMemberAccoundID);
            SendGuildAcceptRequest(wannabeMemberAccoundID);
            // Clear runs right after the send, so the cached guild data is dropped independent of
            // the server's answer.
            GuildManager.Clear();
        }

        private void ExecuteCommand_GuildRejectRequest(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            string[] args = commandArgs.Args;
            uint wannabeMemberAccoundID = 0;
            if (args.Length < 2 || !uint.TryParse(args[1], out wannabeMemberAccoundID))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // Rejects use their own queue, m_pendingGuildRejects, so pending accepts and rejects
            // are tracked apart, each in send order.
            m_pendingGuildRejects.Enqueue(wannabeMemberAccoundID);
            SendGuildRejectRequest(wannabeMemberAccoundID);
            // As with accepts, the cached guild data is cleared as soon as the request leaves.
            GuildManager.Clear();
        }

        private void ExecuteCommand_GuildGetPendingRequests(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            // The request uses Player.GuildID, while the membership check above reads
            // GuildManager.CurrentGuildData.ID.
            SendGuildGetPendingRequests(Player.GuildID);
        }

        /// <summary>
        /// Requires membership and takes no arguments; any extra tokens are ignored.
        /// </summary>
        private void ExecuteCommand_GuildGetMembers(ConsoleCommandArgs commandArgs)
        {
            if (Player == null || GuildManager.CurrentGuildData == null || GuildManager.CurrentGuildData.ID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            SendGuildGetMembers();
        }

        #endregion Guilds
    }
}
