/*
 * Console-command handlers for a game instance. Each handler reads its tokens from
 * commandArgs.Args, where args[0] is the command name and later tokens are parameters. It checks
 * them and the needed game state, then either changes the player, mail, guild or resource state
 * directly, or queues further command lines through CommandsManager. Those queued lines run later,
 * not inside the calling handler. On any failure a handler sets commandArgs.Result to false; on
 * success most handlers leave Result as it was or copy in the result of the call they make. A few
 * query helpers at the end return building levels and rune storage capacity for a player.
 */
using DalviVan;
using DalviVan.GameFramework;
using System;
using System.Collections.Generic;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {        
        /// <summary>
        /// Acts only on the first selected building, even when several are selected. It queues a
        /// g_performBuildingAction line rather than removing the building directly, so the removal
        /// happens later when the queue runs.
        /// </summary>
        private void ExecuteCommand_RemoveSelection(ConsoleCommandArgs commandArgs)
        {
            if (Selection == null || Selection.Count < 1)
            {
                PhoenixLog.LogError("Error: Nothing selected!");
                commandArgs.Result = false;
                return;
            }

            // The unique ID goes into the command text as the second token, which is where
            // ExecuteCommand_PerformBuildingAction reads it with Int32.TryParse.
            int uid = Selection[0].PlayerMapBuilding.UniqueID;

            string cmd = "g_performBuildingAction " + uid.ToString() + " remove";

            CommandsManager.QueueCommandLine(cmd);
        }

        /// <summary>
        /// Expects args[1] to name a UnitEntityData.UnitType member, and returns whatever the
        /// army's AccelerateFactory reports.
        /// </summary>
        private void ExecuteCommand_AccelerateRecruitment(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (Player == null)
            {
                commandArgs.Result = false;
                return;
            }
            if (args.Length < 2 || String.IsNullOrEmpty(args[1]))
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            string parsableStr = args[1];
            // Enum.IsDefined with a string checks member names exactly and case-sensitively.
            // Numeric text such as "3" is rejected here, so the Enum.Parse below cannot throw.
            if (!Enum.IsDefined(typeof(UnitEntityData.UnitType), parsableStr))
            {
                PhoenixLog.LogError("Error: invalid argument (factory type)");
                commandArgs.Result = false;
                return;
            }

            UnitEntityData.UnitType factoryType = (UnitEntityData.UnitType)Enum.Parse(typeof(UnitEntityData.UnitType), parsableStr);

            commandArgs.Result = Player.Army.AccelerateFactory(factoryType);
        }

        /// <summary>
        /// Fails without logging when no player is loaded; otherwise Result is whatever
        /// RecruitBuilder reports.
        /// </summary>
        private void ExecuteCommand_RecruitBuilder(ConsoleCommandArgs commandArgs)
        {
            if(Player == null)
            {
                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = Player.RecruitBuilder();
        }

        private void ExecuteCommand_PerformBuildingAction(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // Needs at least the command name and a unique ID. Extra tokens are not checked here.
            if (args.GetLength(0) < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments!");
                commandArgs.Result = false;
                return;
            }
            int uid = -1;

            if (!Int32.TryParse(args[1], out uid))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // Passes the whole args array, command name included, so PerformBuildingAction sees
            // the action word at args[2]. For example, "g_performBuildingAction 42 upgrade" gives
            // uid 42 with the action in args[2].
            commandArgs.Result = PerformBuildingAction(uid, args);
        }

        /// <summary>
        /// The worker check is made once for the whole selection, not once per building. If it
        /// passes, every selected building gets its own queued upgrade line.
        /// </summary>
        private void ExecuteCommand_UpgradeSelection(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (Selection == null || Selection.Count < 1)
            {
                PhoenixLog.LogError("Error: No building selected!");
                commandArgs.Result = false;
                return;
            }
            else if (args.GetLength(0) < 1)
            {
                PhoenixLog.LogError("Error: Invalid arguments!");
                commandArgs.Result = false;
                return;
            }
            else if (!Player.CheckWorkers())
            {
                // On a worker shortage a popup command is queued instead of an upgrade, and the
                // handler reports failure.
                CommandsManager.QueueCommandLine("g_pushPopUp workers default upgradeSelection -1");
                PhoenixLog.Log("Error: No workers available!");
                commandArgs.Result = false;
                return;
            }

            // Each iteration only queues a command, so the upgrades themselves run later, one
            // queued line per selected building.
            for (int i = 0; i < Selection.Count; i++)
            {
                int uid = Selection[i].PlayerMapBuilding.UniqueID;

                string cmd = "g_performBuildingAction " + uid.ToString() + " upgrade";

                CommandsManager.QueueCommandLine(cmd);
            }
        }

        /// <summary>
        /// Takes a solo chapter ID in args[1] and a chest index in args[2], both of which must be
        /// non-negative integers.
        /// </summary>
        private void ExecuteCommand_CollectChest(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 3)
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            int solo, chest;
            solo = -1;
            chest = -1;

            if (!Int32.TryParse(args[1], out solo) || solo < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            if (!Int32.TryParse(args[2], out chest) || chest < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // The analytics event is sent only when collection succeeds and the chapter data can
            // be found. A missing chapter record leaves Result unchanged and sends no event.
            if (Player.SoloManager.CollectChest(solo, chest))
            {
                SoloChapterData chapter = SoloChapterManager.FindDataByID(solo);
                if (chapter != null)
                {
                    GameBase.Analytics.SendEvent("chestCollected",
                        GameBase.Analytics.CreateData().AddParam("chapter", chapter.Name).AddParam("chestId", chest));
                }
            }
            else
            {
                commandArgs.Result = false;
            }
        }

        /// <summary>
        /// Adds one consumable per unit of quantity by calling Player.AddItem repeatedly. The count
        /// defaults to 1 when args[2] is absent, so "g_itemAdd 5" adds one item with ID 5 and
        /// "g_itemAdd 5 3" adds three.
        /// </summary>
        private void ExecuteCommand_AddItem(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }
            if (Player == null)
            {
                PhoenixLog.LogError("Error: Player not set!");
                commandArgs.Result = false;
                return;
            }
            if (Player.Inventory == null)
            {
                PhoenixLog.LogError("Error: Inventory not created!");
                commandArgs.Result = false;
                return;
            }

            int consumableID = -1;
            if (!Int32.TryParse(args[1], out consumableID) || consumableID < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            int quantity = 1;

            if (args.Length > 2 && !Int32.TryParse(args[2], out quantity) || quantity < 0)
            {
                quantity = 1;
                return;
            }

            // A quantity of 0 runs the loop zero times, so nothing is added and Result is left as
            // it was.
            for(int i = 0; i < quantity; ++i) Player.AddItem(consumableID);
        }

        /// <summary>
        /// Result is whatever ConsumeItem reports for the parsed ID. Negative IDs are rejected
        /// before that call.
        /// </summary>
        private void ExecuteCommand_ConsumeItem(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }
            int consumableID = -1;
            if (!Int32.TryParse(args[1], out consumableID) || consumableID < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }
                                    
            commandArgs.Result = Player.ConsumeItem(consumableID);
        }

        /// <summary>
        /// Any integer ID is accepted here, including negative values; further checks are left to
        /// PvPManager.CollectReward.
        /// </summary>
        private void ExecuteCommand_CollectPvpReward(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }
            int id = -1;
            if (!Int32.TryParse(args[1], out id))
            {
                PhoenixLog.LogError("Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            Player.PvPManager.CollectReward(id);
        }

        /// <summary>
        /// Sets or clears the New flag on one rune in the player's inventory, looked up by its
        /// inventory ID.
        /// </summary>
        private void ExecuteCommand_RuneSetNewStatus(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 3)
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }
            int runeInvID = -1;
            if (!Int32.TryParse(args[1], out runeInvID))
            {
                PhoenixLog.LogError("Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }
            // Only the text "true", in any letter case, sets the flag. Any other token, such as
            // "1" or "yes", clears it.
            bool isNew = args[2].ToLower() == "true";

            Rune rune = Player.GetRuneByInventoryId(runeInvID);
            if(rune == null)
            {
                PhoenixLog.LogError(String.Format("Rune with invID {0} not found!", runeInvID));
                commandArgs.Result = false;
                return;
            }
            rune.New = isNew;
        }

        /// <summary>
        /// Replaces the current task list with the single entry -1. The list object itself is kept;
        /// only its contents change.
        /// </summary>
        private void ExecuteCommand_MarkMissionsSeen(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if(Player == null || Player.SoloMode == null || Player.SoloMode.CurrentTask == null)
            {
                PhoenixLog.LogError("Error: Cannot mark missions seen");
                commandArgs.Result = false;
                return;
            }

            Player.SoloMode.CurrentTask.Clear();
            Player.SoloMode.CurrentTask.Add(-1);
        }

        /// <summary>
        /// Starts the summoners-camp details request and reports nothing back through Result.
        /// </summary>
        private void ExecuteCommand_GetSummonersCampDetails(ConsoleCommandArgs commandArgs)
        {
            SendGetSummonersCampDetailsRequest();
        }

        /// <summary>
        /// Starts the summoners-camp recruit request; no arguments are read.
        /// </summary>
        private void ExecuteCommand_SummonersCampRecruit(ConsoleCommandArgs commandArgs)
        {
            SendSummonersCampRecruit();
        }

        /// <summary>
        /// Takes a tutorial sequence name in args[1] and an optional silent flag in args[2].
        /// </summary>
        private void ExecuteCommand_SetTutorialProgress(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (Player == null)
            {
                commandArgs.Result = false;
                return;
            }
            if (args.Length < 2 || String.IsNullOrEmpty(args[1]))
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            string progress = args[1];

            // The literal token "NULL" stands for no sequence, because a null value cannot be
            // typed as a console token.
            if (progress == "NULL")
                progress = null;

            // A sequence that was already started is refused, so each sequence is applied at most
            // once.
            if (Player.TutorialManager.TutorialStarted(progress))
            {
                PhoenixLog.Log("Tutorial already played: " + progress);
                commandArgs.Result = false;
                return;
            }

            // The sequence is stored and marked started before the silent flag is parsed. An
            // unparsable flag therefore still leaves it marked, only suppressing the change event
            // and setting Result to false.
            Player.SoloMode.TutorialSequence = progress;
            Player.TutorialManager.MarkTutorialStarted(progress);

            bool silent = false;
            
            // Boolean.TryParse accepts "true" or "false" in any case. When args[2] is missing,
            // silent stays false and the event fires.
            if (args.Length > 2 && !Boolean.TryParse(args[2], out silent))
            {
                PhoenixLog.LogError("Error: Invalid argument from command!");
                commandArgs.Result = false;
                return;
            }

            if (!silent)
            {
                InvokeTutorialProgressChanged(progress);
            }
        }

        /// <summary>
        /// Also stores the name in m_temporaryPlayerName. ExecuteCommand_PlayerBytesLoaded passes
        /// that field to CreatePlayer, so the name survives when the player is rebuilt from loaded
        /// bytes.
        /// </summary>
        private void ExecuteCommand_SetPlayerName(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2 || String.IsNullOrEmpty(args[1]))
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            Player.Name = args[1];
            m_temporaryPlayerName = args[1];
            InvokePlayerNameChanged(Player.Name);
        }

        /// <summary>
        /// Takes a currency type as an integer in args[1], the amount in args[2], and an optional
        /// flag in args[3]. Only the value -1 is rejected for either number; other negative values
        /// pass on to ExchangeCurrency.
        /// </summary>
        private void ExecuteCommand_BuyResources(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if(args.Length < 3)
            {
                PhoenixLog.LogError("Not enough params!");
                commandArgs.Result = false;
                return;
            }

            int resourceType = -1;
            if(!int.TryParse(args[1], out resourceType) || resourceType == -1)
            {
                PhoenixLog.LogError("Invalid params!");
                commandArgs.Result = false;
                return;
            }
            int input = -1;
            if (!int.TryParse(args[2], out input) || input == -1)
            {
                PhoenixLog.LogError("Invalid params!");
                commandArgs.Result = false;
                return;
            }

            // The integer is cast straight to CurrencyType, so any parsed value reaches
            // ExchangeCurrency as that enum type. Result is whatever the exchange reports.
            commandArgs.Result = ExchangeCurrency((CurrencyType)resourceType, input, true);

            if (commandArgs.Result)
            {
                bool silent = false;
                if(args.Length > 3 && bool.TryParse(args[3], out silent) && silent)
                {
                    InvokeResourcesRefilled((CurrencyType)resourceType, input);
                }
            }
        }

        /// <summary>
        /// Starts the call-to-arms status request and passes no arguments.
        /// </summary>
        private void ExecuteCommand_GetCallToArmsStatus(ConsoleCommandArgs commandArgs)
        {
            SendGetCallToArmsStatus();
        }

        /// <summary>
        /// Takes a non-zero unsigned ID in args[1]; text that does not parse as an unsigned number,
        /// including a negative one, fails here.
        /// </summary>
        private void ExecuteCommand_SendCallToArms(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Not enough params!");
                commandArgs.Result = false;
                return;
            }

            uint id = 0;
            if (!uint.TryParse(args[1], out id) || id == 0)
            {
                PhoenixLog.LogError("Invalid params!");
                commandArgs.Result = false;
                return;
            }

            // The ID is recorded in the Sent list before the request goes out and before listeners
            // are notified, so handlers of the event already see it there.
            GuildManager.CallToArms.Sent.Add(id);
            SendCallToArms(id);

            InvokeGuildCallToArmsSend();
        }

        /// <summary>
        /// Needs five tokens: owner ID in args[1], then x and y in args[3] and args[4]. args[2] is
        /// not read. The command is only allowed during an attack or a replay.
        /// </summary>
        private void ExecuteCommand_UseCallToArms(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 5 ||
                (m_globalGameState != GameState.AttackMode && m_globalGameState != GameState.ReplayMode))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            int ownerId = 0;

            if (!int.TryParse(args[1], out ownerId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            int x = 0;
            if (!int.TryParse(args[3], out x))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            int y = 0;
            if (!int.TryParse(args[4], out y))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // If the owner ID matches the local player's server ID, the call applies to the local
            // player; any other ID applies to EnemyPlayer.
            Player callPlayer = (long)Player.ServerID == ownerId ? Player : EnemyPlayer;

            if (GuildManager.CallToArms.UseAtLocation(callPlayer, x, y))
            {
                InvokeCallToArmsUsed(callPlayer, x, y);

                // A successful use is sent to the server only in attack mode. In replay mode it is
                // applied locally and the event is raised, but nothing is sent.
                if (m_globalGameState == GameState.AttackMode)
                {
                    SendUseCallToArms();
                }
            }
            else
            {
                commandArgs.Result = false;
                return;
            }
        }

        private void ExecuteCommand_AddProduct(ConsoleCommandArgs commandArgs)
        {
        }

        /// <summary>
        /// Only accepts the PlayerLoadedCommandArgs subtype; plain ConsoleCommandArgs fail the cast
        /// and the handler reports failure.
        /// </summary>
        private void ExecuteCommand_PlayerBytesLoaded(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            PlayerLoadedCommandArgs commandParams = commandArgs as PlayerLoadedCommandArgs;
            if (commandParams == null)
            {
                PhoenixLog.LogError("CommandArgs are not valid for this command");
                commandArgs.Result = false;
                return;
            }

            // Player and enemy bytes are handled independently, so a load can replace one side or
            // both. Creating a new Player discards the previous Player object reference.
            if (commandParams.Player != null)
            {
                // The raw bytes are kept in m_playerBytes as well as being used to build the
                // Player.
                m_playerBytes = commandParams.Player;
                Player = CreatePlayer(m_temporaryPlayerName, m_playerBytes, true);

                InvokePlayerLoaded();
            }

            if (commandParams.Enemy != null)
            {
                EnemyPlayer = CreatePlayer(m_temporaryEnemyName, commandParams.Enemy, false);
            }
            
            // Runs whenever the cast succeeds, even when neither Player nor Enemy bytes were
            // supplied.
            PlayerBytesLoaded(commandParams.ForBattle);
        }

        /// <summary>
        /// Only accepts the ReplayCommandArgs subtype, then hands its replay and ReplaceDefender
        /// flag to ReplaysManager.
        /// </summary>
        private void ExecuteCommand_ReplayBytesLoaded(ConsoleCommandArgs commandArgs)
        {
            ReplayCommandArgs commandParams = commandArgs as ReplayCommandArgs;

            if(commandParams == null)
            {
                PhoenixLog.LogError("CommandArgs are not valid for this command");
                commandArgs.Result = false;
                return;
            }

            ReplaysManager.SetCustomReplay(commandParams.Replay, commandParams.ReplaceDefender);

        }

        /// <summary>
        /// Takes an event name in args[1], an optional parameter name in args[2], and an optional
        /// integer value in args[3].
        /// </summary>
        private void ExecuteCommand_SendAnalyticsEvent(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (args.Length < 2)
            {
                PhoenixLog.LogError("Invalid number of arguments for AnalyticsEvent");
                commandArgs.Result = false;
                return;
            }

            int progress = -1; // if not provided
            IAnalyticsData data = null;
            // The value is only read when exactly four tokens are given. With three or five tokens
            // no parameter data is built.
            if(args.Length == 4 && !Int32.TryParse(args[3], out progress))
            {
                PhoenixLog.LogError("Invalid progress argument");
                commandArgs.Result = false;
                return;
            }

            // A parsed value of -1 is treated as if none was supplied. For example, "evt levelUp
            // level 7" sends data {level: 7}, while "evt levelUp level -1" sends null data.
            if (progress != -1)
            {
                data = GameBase.Analytics.CreateData().AddParam(args[2], progress);
            }

            AnalyticsDataCommandArgs commandParams = commandArgs as AnalyticsDataCommandArgs;
            // Data attached to an AnalyticsDataCommandArgs takes precedence over anything built
            // from the tokens.
            InvokeAnalyticsEvent(args[1], (commandParams != null) ? commandParams.Data : data);
        }

        /// <summary>
        /// Charges the cost of switching to the next PvP opponent in the Soft1 currency. The
        /// outcome of RemoveResource is not passed back through Result.
        /// </summary>
        private void ExecuteCommand_PvpPlayerSwitched(ConsoleCommandArgs commandArgs)
        {
            int cost = Player.GetPvpNextPlayerCost();
            Player.ResourceManager.RemoveResource(CurrencyType.Soft1, cost, TransactionType.NotDefined, true);
        }

        /// <summary>
        /// Stores a non-negative reward rank from args[1] as the last PvP reward seen.
        /// </summary>
        private void ExecuteCommand_SetLastRewardSeen(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            int rank = -1;
            if (!Int32.TryParse(args[1], out rank) || rank < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            Player.PvPMode.PvPLastRewardSeen = rank;
        }

        /// <summary>
        /// Accepts only replay IDs greater than the stored one, so the value can only increase. For
        /// example, with LastWatchedReplay at 10, passing 7 or 10 fails, while 12 stores 12. An ID
        /// of 0 is rejected.
        /// </summary>
        private void ExecuteCommand_SetLastReplayWatched(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            ulong replayID = 0;
            if(!ulong.TryParse(args[1], out replayID) || replayID == 0)
            {
                commandArgs.Result = false;
                return;
            }

            if(replayID > Player.LastWatchedReplay)
            {
                Player.LastWatchedReplay = replayID;
            }
            else
            {
                commandArgs.Result = false;
            }
        }

        /// <summary>
        /// Looks up the protection offer by its ID and pays its price in Hard1. If no offer has
        /// that ID, nothing is charged and Result is left unchanged.
        /// </summary>
        private void ExecuteCommand_BuyProtection(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            int protectionTypeID = -1;
            if (!Int32.TryParse(args[1], out protectionTypeID) || protectionTypeID < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            ProtectionShopData protectionData = ProtectionShopDataManager.FindDataByID(protectionTypeID);
            if(protectionData != null)
            {
                if(Player.ResourceManager.RemoveResource(CurrencyType.Hard1, protectionData.Price, TransactionType.NotDefined, true))
                {
                    // The duration is added to the existing end time, so repeated purchases extend
                    // protection rather than restarting it.
                    PvPLocalPlayerProtectionEndTime += protectionData.Duration;
                    PhoenixLog.Log("Bought protection for " + protectionData.Price + " gems");
                }
                else
                {
                    PhoenixLog.LogError("Not enough resources to buy protection!");
                    commandArgs.Result = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends the merge code given in args[1]; the text is passed on without further checks.
        /// </summary>
        private void ExecuteCommand_SendMergeAccountsCode(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendMergeAccountsCode(args[1]);
        }

        /// <summary>
        /// Requests a new merge-accounts code; no arguments are read.
        /// </summary>
        private void ExecuteCommand_GetMergeAccountsCode(ConsoleCommandArgs commandsArgs)
        {
            SendRequestMergeAccountsCode();
        }

        /// <summary>
        /// Sends a merge request with the token in args[1], passed on as given.
        /// </summary>
        private void ExecuteCommand_MergeAccounts(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            SendMergeAccountsRequest(args[1]);
        }

        /// <summary>
        /// The optional args[1] is an unsigned mail ID. Without it, the request is sent with ID 0.
        /// The batch size always comes from CurrentGameData.MaxMailItemsToFetch.
        /// </summary>
        private void ExecuteCommand_RequestMailList(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            ulong id = 0;
            if (args.Length > 1 && !ulong.TryParse(args[1], out id))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }
            SendGetMailsRequest((uint)CurrentGameData.MaxMailItemsToFetch, id);
        }

        /// <summary>
        /// Grants every reward held in one mail, then removes the mail and raises the consumed
        /// event. A mail whose rune ID is unknown is kept and its currency is taken back.
        /// </summary>
        private void ExecuteCommand_ConsumeMailReward(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Invalid arguments for " + args[0]);
                commandArgs.Result = false;
                return;
            }

            ulong id = 0;
            // For a ulong, id <= 0 only matches 0, so the only rejected value is ID 0.
            if (!ulong.TryParse(args[1], out id) || id <= 0)
            {
                PhoenixLog.LogError("Error: Cannot read id from consume command!");
                commandArgs.Result = false;
                return;
            }

            MailData mailData = MailsManager.GetMailById(id);

            if (mailData == null)
            {
                PhoenixLog.LogError("Error: Mail to consume does not exists");
                commandArgs.Result = false;
                return;
            }

            // Currency rewards are granted before the rune lookup. If that lookup fails below, the
            // currency is taken back and the mail is kept.
            Bill rewardBill = new Bill(mailData.Gems, mailData.Gold, mailData.Elixir, mailData.RuneDust, mailData.SummonerDust);
            // The true flag adds the bill to the player's resources; the same call with false at
            // the rune step below reverses it.
            Player.ResourceManager.ProcessBill(rewardBill, true, TransactionType.NotDefined, true);

            // Process Rune reward
            if (mailData.RuneId > 0)
            {
                RuneEntityData runeData = RuneEntityManager.FindDataByID(mailData.RuneId);

                if (runeData == null)
                {
                    PhoenixLog.LogError("Error: Rune Entity id not found in database!");
                    Player.ResourceManager.ProcessBill(rewardBill, false, TransactionType.NotDefined, true);
                    commandArgs.Result = false;
                    return;
                }

                Player.AddRune(runeData);
            }

            // Add gold and silver keys to player
            if (mailData.GoldKey > 0)
            {
                // Keys are added by queuing item commands, so they arrive only when the queue
                // runs, after this handler has returned.
                CommandsManager.QueueCommandLine("g_itemAdd 2 " + mailData.GoldKey);
            }
            if (mailData.SilverKey > 0)
            {
                CommandsManager.QueueCommandLine("g_itemAdd 1 " + mailData.SilverKey);
            }

            // Remove mail from inbox
            MailsManager.RemoveMail(id);
            InvokeMailRewardConsumed(id);
        }

        /// <summary>
        /// Every token after the command name must parse as an unsigned ID, otherwise nothing is
        /// collected. Only the mail with the first ID is consumed, and only its summoner dust is
        /// granted. The full list is passed to the social-reward event.
        /// </summary>
        private void ExecuteCommand_CollectSocialReward(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                PhoenixLog.LogError("Error: Invalid arguments for " + args[0]);
                commandArgs.Result = false;
                return;
            }
            List<ulong> ids = new List<ulong>();
            for (int i = 1; i < args.Length; ++i)
            {
                ulong input = 0;
                if (!ulong.TryParse(args[i], out input))
                {
                    PhoenixLog.LogError("Error: Failed parsing data");
                    commandArgs.Result = false;
                    return;
                }
                ids.Add(input);
            }

            // This branch is not reached in practice, because the length check above guarantees at
            // least one parsed ID.
            if(ids.Count == 0)
            {
                PhoenixLog.LogError("Error: CollectSocialReward no valid id passed");
                commandArgs.Result = false;
                return;
            }

            MailData mailData = MailsManager.GetMailById(ids[0]);
            if (mailData == null)
            {
                PhoenixLog.LogError("Error: CollectSocialReward: Mail to consume does not exists");
                commandArgs.Result = false;
                return;
            }

            // Only summoner dust is taken from the mail; the other four bill amounts are zero.
            Bill rewardBill = new Bill(0, 0, 0, 0, mailData.SummonerDust);
            Player.ResourceManager.ProcessBill(rewardBill, true, TransactionType.NotDefined, true);
            MailsManager.RemoveMail(ids[0]);
            InvokeMailRewardConsumed(ids[0]);

            InvokeSocialRewardCollected(ids);
        }

        /// <summary>
        /// Writes a diagnostic dump to the log: counts for each data manager, battle state, null
        /// checks on major objects, then the player's unlocks, runes, deck and IDs. It changes no
        /// state.
        /// </summary>
        private void ExecuteCommand_PrintStatus(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            PhoenixLog.Log("Debug game info:");

            PhoenixLog.Log("ConfigsManager: " + (ConfigsManager == null ? "NULL" : "Items Count: " + ConfigsManager.ItemsCount));
            PhoenixLog.Log("UnitsDataManager: " + (UnitsDataManager == null ? "NULL" : "Items Count: " + UnitsDataManager.ItemsCount));
            PhoenixLog.Log("BuildingsDataManager: " + (BuildingsDataManager == null ? "NULL" : "Items Count: " + BuildingsDataManager.ItemsCount));
            PhoenixLog.Log("BulletsDataManager: " + (BulletsDataManager == null ? "NULL" : "Items Count: " + BulletsDataManager.ItemsCount));
            PhoenixLog.Log("GameDataManager: " + (GameDataManager == null ? "NULL" : "Items Count: " + GameDataManager.ItemsCount));
            PhoenixLog.Log("DamageDataManager: " + (DamageDataManager == null ? "NULL" : "Items Count: " + DamageDataManager.ItemsCount));
            PhoenixLog.Log("ArmorDataManager: " + (ArmorDataManager == null ? "NULL" : "Items Count: " + ArmorDataManager.ItemsCount));
            PhoenixLog.Log("ArchetypeDataManager: " + (ArchetypeDataManager == null ? "NULL" : "Items Count: " + ArchetypeDataManager.ItemsCount));
            PhoenixLog.Log("SpellsDataManager: " + (SpellsDataManager == null ? "NULL" : "Items Count: " + SpellsDataManager.ItemsCount));
            PhoenixLog.Log("BuffsDataManager: " + (BuffsDataManager == null ? "NULL" : "Items Count: " + BuffsDataManager.ItemsCount));
            PhoenixLog.Log("ShopDataManager: " + (ShopDataManager == null ? "NULL" : "Items Count: " + ShopDataManager.ItemsCount));


            if (BattleManager == null)
            {
                PhoenixLog.Log("BattleManager: NULL");
            }
            else
            {
                PhoenixLog.Log("BattleManager:");
                PhoenixLog.Log("-BattleState: " + BattleManager.BattleState.ToString());
                PhoenixLog.Log("-AttackerScore: " + BattleManager.AttackerScore);
                PhoenixLog.Log("-DefenderScore: " + BattleManager.DefenderScore);
                PhoenixLog.Log("-BattleFinishState: " + BattleManager.BattleFinishState.ToString());
                PhoenixLog.Log("-AttackerBuildingScore: " + BattleManager.AttackerBuildingScore);
                PhoenixLog.Log("-DefenderBuildingScore: " + BattleManager.DefenderBuildingScore);
                // Loot is printed for resource indices 0 to 3, on one line per side.
                PhoenixLog.Log("-LootCollectedByAttacker: " + BattleManager.LootCollectedByAttacker(0) + " " + BattleManager.LootCollectedByAttacker(1) + " " + BattleManager.LootCollectedByAttacker(2) + " " + BattleManager.LootCollectedByAttacker(3));
                PhoenixLog.Log("-LootCollectedByDefender: " + BattleManager.LootCollectedByDefender(0) + " " + BattleManager.LootCollectedByDefender(1) + " " + BattleManager.LootCollectedByDefender(2) + " " + BattleManager.LootCollectedByDefender(3));
                PhoenixLog.Log("-WarmUpStartTime: " + BattleManager.WarmUpStartTime);
                PhoenixLog.Log("-TerritoryBorder: " + (BattleManager.TerritoryBorder == null ? "NULL" : "OK"));
            }

            PhoenixLog.Log("CurrentGameData: " + (CurrentGameData == null ? "NULL" : "OK"));
            PhoenixLog.Log("Map: " + (Map == null ? "NULL" : "OK"));
            PhoenixLog.Log("Player: " + (Player == null ? "NULL" : "OK"));
            PhoenixLog.Log("EnemyPlayer: " + (EnemyPlayer == null ? "NULL" : "OK"));
            PhoenixLog.Log("Scene: " + (Scene == null ? "NULL" : "OK"));
            PhoenixLog.Log("Selection: " + Selection.Count + " valid:" + IsSelectionValid);
            PhoenixLog.Log("GlobalGameState: " + (GlobalGameState.ToString()));
            PhoenixLog.Log("IsPlayerLoaded: " + (IsPlayerLoaded.ToString()));
            // The per-unit, rune, spell and deck listings and the player and guild ids are printed
            // only when the player, its unlocks and its inventory exist.
            if (Player != null && Player.Unlocks != null && Player.Inventory != null)
            {
                string msg = "Military school units: \n";
                for (int i = 0; i < Player.Unlocks.Units.Count; ++i)
                {
                    msg += "lvl(" + Player.Unlocks.Units[i].Level + ") ";
                    msg += "db(" + Player.Unlocks.Units[i].DatabaseID + ") ";
                    msg += "r(" + Player.Unlocks.Units[i].Rune + ")\n";
                }
                PhoenixLog.Log(msg);

                msg = "Runes: ";
                for (int i = 0; i < Player.Inventory.Runes.Count; ++i)
                {
                    msg += "inv(" + Player.Inventory.Runes[i].InventoryID + ")";
                    msg += "db(" + Player.Inventory.Runes[i].DatabaseID + ") ";
                }
                PhoenixLog.Log(msg);

                msg = "Magic school spells: \n";
                for (int i = 0; i < Player.Unlocks.Spells.Count; ++i)
                {
                    msg += "lvl(" + Player.Unlocks.Spells[i].Level + ") ";
                    msg += "db(" + Player.Unlocks.Spells[i].DatabaseID + ") ";
                    msg += "r(" + Player.Unlocks.Spells[i].Rune + ")\n";
                }
                PhoenixLog.Log(msg);

                msg = "Spells in deck: \n";
                // Deck entries are read through the DeckInstance indexer, from 0 up to
                // SpellsCount.
                for (int i = 0; i < Player.DeckInstance.SpellsCount; ++i)
                {
                    msg += Player.DeckInstance[i].Name + " (" + Player.DeckInstance[i].ID + ") \n";
                }
                PhoenixLog.Log(msg);
                PhoenixLog.Log("Player ID: " + Player.ServerID);
                PhoenixLog.Log("Guild ID: " + Player.GuildID);
            }
            else
            {
                PhoenixLog.Log("Inventory not initialized!");
            }
        }

        /// <summary>
        /// Parses every token from startIdx onward as an integer and silently skips tokens that
        /// fail. For example, ["cmd","3","x","7"] with startIdx 1 gives [3, 7]. Returns null only
        /// for null args; a startIdx past the end gives an empty list.
        /// </summary>
        private List<int> ParseArgsToIds(int startIdx, string[] args)
        {
            if(args == null)
            {
                return null;
            }

            List<int> IDs = new List<int>();
            for(int i = startIdx; i < args.Length; ++i)
            {
                int x = 0;
                if(Int32.TryParse(args[i], out x))
                {
                    IDs.Add(x);
                }
            }

            return IDs;
        }

        /// <summary>
        /// Plain accessor over m_isSelectionValid; nothing here updates it from the selection
        /// itself.
        /// </summary>
        public bool IsSelectionValid
        {
            get
            {
                return m_isSelectionValid;
            }
            set
            {
                m_isSelectionValid = value;
            }
        }

        /// <summary>
        /// With no player given, uses the local Player. Returns 0 when neither is available.
        /// </summary>
        public int GetTownHallLevel(Player player = null)
        {
            if (player == null)
            {
                player = Player;
            }
            return player == null ? 0 : player.GetTownHallLevel();
        }

        /// <summary>
        /// Looks for the first building on the player's map whose ID matches the rune-lab building
        /// data, and returns its level. Returns 0 when the data, the player, the map or the
        /// building is missing.
        /// </summary>
        public int GetRuneMasterLevel(Player player = null)
        {
            if (player == null)
            {
                player = Player;
            }

            BuildingEntityData runeMasterData = BuildingEntityManager.FindDataByID(CurrentGameData.RuneLabBuilding);
            if (runeMasterData != null)
            {
                if (player == null || player.Map == null)
                {
                    return 0;
                }
                for (int i = 0; i < player.Map.Buildings.Count; ++i)
                {
                    if (runeMasterData.ID == player.Map.Buildings[i].ID)
                    {
                        return player.Map.Buildings[i].BuildingLevel;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns MaxInventorySize when the rune-lab data, the player or the map is missing. When
        /// the map has no rune-lab building, it returns 0 instead.
        /// </summary>
        public int GetRuneStorage()
        {
            BuildingEntityData runeMasterData = BuildingEntityManager.FindDataByID(CurrentGameData.RuneLabBuilding);
            if (runeMasterData == null)
            {
                return CurrentGameData.MaxInventorySize;
            }

            if (Player == null || Player.Map == null)
            {
                return CurrentGameData.MaxInventorySize;
            }

            for (int i = 0; i < Player.Map.Buildings.Count; ++i)
            {
                if (runeMasterData.ID == Player.Map.Buildings[i].ID)
                {
                    // GetLevel turns the building's level into a level-data ID, which
                    // BuildingsDataManager then resolves to read the storage capacity.
                    int level = runeMasterData.GetLevel(Player.Map.Buildings[i].BuildingLevel);
                    return BuildingsDataManager.FindDataByID(level).StorageCapacity;
                }
            }

            return 0;
        }
    }
}
