/*
 * Console command handlers on the game object for the army, decks, production queues, missions,
 * PvP results, bunkers, battle end and server-sent balances, plus guild-request events. Each
 * handler reads its arguments from commandArgs.Args starting at index 1. On bad input it sets
 * Result to false, usually after logging, and returns; a successful run sets Result from the
 * operation it calls or leaves it alone. ExecuteCommand_EndBattle ties several of them together by
 * queuing loot, mission-finish and PvP-result command lines that are handled here.
 */
using System;
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    public partial class PhoenixGame
    {
        /// <summary>
        /// Starts false and is flipped by each toggle command, so the first one logs "Console
        /// opened".
        /// </summary>
        private bool m_consoleVisible;

        /// <summary>
        /// Member ids of the guild accepts and rejects sent and not answered yet, in send order.
        /// The server's replies carry no member id and come back in the same order.
        /// </summary>
        private Queue<uint> m_pendingGuildAccepts = new Queue<uint>();
        private Queue<uint> m_pendingGuildRejects = new Queue<uint>();

        /// <summary>
        /// Private backing delegates for the three events below; the explicit add and remove
        /// accessors store subscribers here so that the Invoke methods can read them inside
        /// deferred closures.
        /// </summary>
        private GuildRequestAnsweredDelegate m_guildRequestAccepted;
        private GuildRequestAnsweredDelegate m_guildRequestRejected;
        private GuildRequestStatusChangedDelegate m_guildRequestStatusChanged;

        public delegate void GuildRequestAnsweredDelegate(bool success, uint memberId);
        public delegate void GuildRequestStatusChangedDelegate();

        public event GuildRequestAnsweredDelegate GuildRequestAccepted
        {
            add { m_guildRequestAccepted += value; }
            remove { m_guildRequestAccepted -= value; }
        }

        public event GuildRequestAnsweredDelegate GuildRequestRejected
        {
            add { m_guildRequestRejected += value; }
            remove { m_guildRequestRejected -= value; }
        }

        public event GuildRequestStatusChangedDelegate GuildRequestStatusChanged
        {
            add { m_guildRequestStatusChanged += value; }
            remove { m_guildRequestStatusChanged -= value; }
        }

        internal void InvokeGuildRequestAccepted(bool success, uint memberId)
        {
            // Handlers are not called here. The closure is queued on m_cachedEvents with success
            // and memberId captured now, while the delegate is read and null-checked only when the
            // closure runs, so subscribers added before then are called.
            m_cachedEvents.Add(() =>
            {
                if (m_guildRequestAccepted != null)
                    m_guildRequestAccepted(success, memberId);
            });
        }

        internal void InvokeGuildRequestRejected(bool success, uint memberId)
        {
            m_cachedEvents.Add(() =>
            {
                if (m_guildRequestRejected != null)
                    m_guildRequestRejected(success, memberId);
            });
        }

        internal void InvokeGuildRequestStatusChanged()
        {
            m_cachedEvents.Add(() =>
            {
                if (m_guildRequestStatusChanged != null)
                    m_guildRequestStatusChanged();
            });
        }

        /// <summary>
        /// The tutorial sequence the player is in; a player who has none starts with the battle
        /// tutorial.
        /// </summary>
        public string CurrentSoloSequenceName
        {
            get
            {
                // A null Player, a null SoloMode and a null or empty TutorialSequence all fall
                // back to TutorialManager.BattleTutorial.
                if (Player == null || Player.SoloMode == null || string.IsNullOrEmpty(Player.SoloMode.TutorialSequence))
                {
                    return TutorialManager.BattleTutorial;
                }
                return Player.SoloMode.TutorialSequence;
            }
        }

        #region Console commands
        void ExecuteCommand_Toggle(ConsoleCommandArgs commandArgs)
        {
            m_consoleVisible = !m_consoleVisible;
            PhoenixLog.Log("Console " + (m_consoleVisible ? "opened" : "closed"));
        }

        // g_setLanguage <lang>
        void ExecuteCommand_SetLanguage(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // The language must be a non-empty second token; g_setLanguage on its own, or with an
            // empty token, fails.
            if (args.Length < 2 || string.IsNullOrEmpty(args[1]))
            {
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            // Language is assigned before both events so their handlers read the new value, and
            // the pre-change event is raised before the change event.
            Language = args[1];
            InvokePreLanguageChanged(Language);
            InvokeLanguageChanged(Language);
        }

        // g_addUnits <ueid> <amount>
        void ExecuteCommand_AddUnits(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int ueid = -1;
            int amount = 0;
            // Both numbers must parse and amount must be positive: g_addUnits 12 0 and g_addUnits
            // 12 x both fail, while the unit ID is not range-checked here.
            if (Player == null || args.Length < 3 || !int.TryParse(args[1], out ueid) || !int.TryParse(args[2], out amount) || amount <= 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            Player.Army.AddArmyData(ueid, amount);
        }

        // g_addUnitsToDeck <ueid>
        void ExecuteCommand_AddUnitsTDeck(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int ueid = -1;
            if (Player == null || args.Length < 2 || !int.TryParse(args[1], out ueid))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // Result comes from AddToDeck, and the slot event is raised only when AddToDeck
            // reports success.
            commandArgs.Result = Player.Army.AddToDeck(ueid);
            if (commandArgs.Result)
            {
                InvokeArmyCampUnitSlotUsed(ueid);
            }
        }

        // g_removeUnitsFromDeck <slotIndex> <ueid>
        void ExecuteCommand_RemoveUnitsFromDeck(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int ueid = -1;
            // The unit ID is the last of up to two tokens: g_removeUnitsFromDeck 3 17 reads 17
            // from args[2], and g_removeUnitsFromDeck 17 reads it from args[1].
            if (Player == null || args.Length < 2 || !int.TryParse(args[args.Length > 2 ? 2 : 1], out ueid))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = Player.Army.RemoveFromDeck(ueid);
            if (commandArgs.Result)
            {
                InvokeArmyCampUnitSlotUsed(ueid);
            }
        }

        // g_addUnitsToFactory <ueid> <amount>
        void ExecuteCommand_AddUnitsToFactory(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int ueid = -1;
            // Amount defaults to 1 when omitted, so g_addUnitsToFactory 5 queues one unit; an
            // amount that is given must parse and be positive.
            int amount = 1;
            if (Player == null || args.Length < 2 || !int.TryParse(args[1], out ueid) || (args.Length > 2 && !int.TryParse(args[2], out amount)) || amount <= 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = Player.Army.AddToQueue(ueid, amount);
        }

        // g_buyCurrencyAndAddUnits <resIndex> <resAmount> <ueid> <amount>
        void ExecuteCommand_BuyCurrencyAndAddUnits(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // Four arguments are needed after the command name, and this is checked before any
            // parsing.
            if (Player == null || args.Length < 5)
            {
                PhoenixLog.LogError("Not enough params!");
                commandArgs.Result = false;
                return;
            }

            CurrencyType currencyType;
            int currencyAmount = -1;
            int ueid = -1;
            int amount = 0;
            // The currency may be a number or a name. A currency amount of exactly -1 is rejected
            // while other negative amounts get through, and the unit amount must be positive.
            if (!TryParseCurrency(args[1], out currencyType) || !int.TryParse(args[2], out currencyAmount) || currencyAmount == -1 ||
                !int.TryParse(args[3], out ueid) || !int.TryParse(args[4], out amount) || amount <= 0)
            {
                PhoenixLog.LogError("Invalid params!");
                commandArgs.Result = false;
                return;
            }

            // The currency is bought first and the units are queued only when that succeeded.
            commandArgs.Result = ExchangeCurrency(currencyType, currencyAmount, false);
            if (commandArgs.Result)
            {
                commandArgs.Result = Player.Army.AddToQueue(ueid, amount);
            }
        }

        /// <summary>
        /// A currency given by its number or by its name.
        /// </summary>
        private static bool TryParseCurrency(string text, out CurrencyType currencyType)
        {
            int value;
            // A numeric string is cast and then checked with Enum.IsDefined, so a number with no
            // CurrencyType member returns false even though currencyType still holds the cast
            // value. Any other text goes to Enum.TryParse, which matches member names
            // case-sensitively.
            if (int.TryParse(text, out value))
            {
                currencyType = (CurrencyType)value;
                return Enum.IsDefined(typeof(CurrencyType), currencyType);
            }
            return Enum.TryParse(text, out currencyType);
        }

        // g_removeUnitsFromFactory <type> <ueid>
        void ExecuteCommand_RemoveUnitsFromFactory(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int ueid = -1;
            // Enum.IsDefined with a string checks member names only, case-sensitively, so the
            // factory type must be given by name, not by number. This check is what lets
            // Enum.Parse below run without throwing.
            if (Player == null || args.Length < 3 || !Enum.IsDefined(typeof(UnitEntityData.UnitType), args[1]) || !int.TryParse(args[2], out ueid))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            UnitEntityData.UnitType factoryType = (UnitEntityData.UnitType)Enum.Parse(typeof(UnitEntityData.UnitType), args[1]);
            commandArgs.Result = Player.Army.RemoveFromQueue(factoryType, ueid);
        }

        // g_openFirstCamp
        void ExecuteCommand_OpenFirstCamp(ConsoleCommandArgs commandArgs)
        {
            if (Player == null)
            {
                commandArgs.Result = false;
                return;
            }

            // Enum.GetValues yields the types in value order, so the first type other than None
            // that has a building wins. Its popup is queued as a command line to run later, and
            // Result is left untouched on that path.
            foreach (UnitEntityData.UnitType type in Enum.GetValues(typeof(UnitEntityData.UnitType)))
            {
                if (type != UnitEntityData.UnitType.None && Player.GetPlayerBuildingForUnitType(type) != null)
                {
                    CommandsManager.QueueCommandLine("g_pushPopUp recruitmentCamp " + type);
                    return;
                }
            }

            // Reached only when no unit type has a building.
            PhoenixLog.Log("No recruitment camp built yet.");
            commandArgs.Result = false;
        }

        // g_startMission <id>
        void ExecuteCommand_StartMission(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int missionId = -1;
            if (Player == null || args.Length < 2 || !int.TryParse(args[1], out missionId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = Player.SoloManager.StartMission(missionId);
        }

        // g_finishCurrentMission <missionID> <stars>
        void ExecuteCommand_FinishCurrentMission(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int missionId = -1;
            int stars = 0;
            // Stars are parsed but not range-checked here; RegisterMissionFinished receives them
            // as given.
            if (Player == null || args.Length < 3 || !int.TryParse(args[1], out missionId) || !int.TryParse(args[2], out stars))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // Only the mission being played can be finished.
            if (CurrentSoloMission == -1 || CurrentSoloMission != missionId)
            {
                PhoenixLog.LogError("Error: Mission " + missionId + " is not the current mission!");
                commandArgs.Result = false;
                return;
            }

            // Rewards are handed out only when RegisterMissionFinished succeeds.
            commandArgs.Result = Player.SoloManager.RegisterMissionFinished(missionId, stars);
            if (!commandArgs.Result)
            {
                return;
            }

            // The rune and item the server drew for this mission are handed out with the win.
            if (Player.CurrentSoloMissionRune != 0)
            {
                // A rune ID with no data is skipped silently, and an ID of 0 skips the lookup
                // altogether.
                RuneEntityData rune = RuneEntityManager.FindDataByID(Player.CurrentSoloMissionRune);
                if (rune != null)
                {
                    Player.AddRune(rune);
                }
            }
            if (Player.CurrentSoloMissionItem != 0)
            {
                Player.AddItem(Player.CurrentSoloMissionItem);
            }
            // The battle's reward fields are written even when both IDs are 0, which overwrites
            // whatever they held.
            if (BattleManager != null)
            {
                BattleManager.RuneIdReward = Player.CurrentSoloMissionRune;
                BattleManager.ItemReward = Player.CurrentSoloMissionItem;
            }
        }

        // g_collectMissionReward <mID> <task/mission>
        void ExecuteCommand_CollectMissionReward(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int missionId = -1;
            if (Player == null || args.Length < 3 || !int.TryParse(args[1], out missionId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            string type = args[2];
            // The reward type must be exactly "mission" or "task", and the ID is passed to the
            // matching collect call.
            if (type == "mission")
            {
                commandArgs.Result = Player.SoloManager.CollectMissionReward(missionId);
            }
            else if (type == "task")
            {
                commandArgs.Result = Player.SoloManager.CollectTaskReward(missionId);
            }
            else
            {
                PhoenixLog.LogError("Error: Unknown reward type " + type + "!");
                commandArgs.Result = false;
                return;
            }

            if (commandArgs.Result)
            {
                // The collected event carries the same type string the command was given.
                InvokeMissionRewardCollected(missionId, type);
            }
        }

        // g_registerPvPBattle
        void ExecuteCommand_RegisterPvPBattle(ConsoleCommandArgs commandArgs)
        {
            // Only a PvP battle is registered; the server keeps the record.
            if (Player == null || BattleManager == null || !BattleManager.InPvp || CurrentSoloMission != -1)
            {
                // The handler changes nothing. It only reports failure when there is no player, no
                // battle, the battle is not PvP, or a solo mission is current (not -1).
                commandArgs.Result = false;
            }
        }

        // g_registerPvPBattleResult battleId won|lost defenderId attackerStars attackerGold attackerElixir defenderStars defenderGold defenderElixir isGhost
        void ExecuteCommand_RegisterPvPBattleResult(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            ulong battleId = 0;
            uint defenderId = 0;
            int attackerStars = 0, attackerGold = 0, attackerElixir = 0;
            int defenderStars = 0, defenderGold = 0, defenderElixir = 0;
            bool isGhost = false;
            // Eleven tokens are required, with the ten values at indexes 1 to 10 in the order
            // ExecuteCommand_EndBattle formats them and args[2] exactly "won" or "lost".
            // bool.TryParse accepts the "True" or "False" that formatting a bool produces.
            if (Player == null || args.Length < 11 || (args[2] != "won" && args[2] != "lost") ||
                !ulong.TryParse(args[1], out battleId) || !uint.TryParse(args[3], out defenderId) ||
                !int.TryParse(args[4], out attackerStars) || !int.TryParse(args[5], out attackerGold) || !int.TryParse(args[6], out attackerElixir) ||
                !int.TryParse(args[7], out defenderStars) || !int.TryParse(args[8], out defenderGold) || !int.TryParse(args[9], out defenderElixir) ||
                !bool.TryParse(args[10], out isGhost))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            bool won = args[2] == "won";
            if (won)
            {
                // A win adds one to PvPWon and the attacker's stars to PvPStarCount; a loss only
                // counts in PvPLost, and the stars are then ignored.
                Player.PvPManager.PvPWon++;
                Player.PvPManager.PvPStarCount += attackerStars;
            }
            else
            {
                Player.PvPManager.PvPLost++;
            }

            // Destruction percentages come from the live BattleManager, or are 0 for both sides
            // when there is none.
            int attackerPercentage = BattleManager != null ? BattleManager.CalculateScore(true) : 0;
            int defenderPercentage = BattleManager != null ? BattleManager.CalculateScore(false) : 0;
            InvokeRegisterPvpBattleResult(battleId, isGhost, won, defenderId, attackerGold, attackerElixir, attackerStars,
                                          defenderGold, defenderElixir, defenderStars, attackerPercentage, defenderPercentage);
        }

        // g_clearBunker <buildingUniqueId>
        void ExecuteCommand_ClearBunker(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int uniqueId = -1;
            // Needs a scene and an integer building ID; the building must then exist, have map
            // data and not be busy.
            if (Scene == null || args.Length < 2 || !int.TryParse(args[1], out uniqueId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            PhoenixActor actor = Scene.FindActorByUniqueBuildingID(uniqueId);
            if (actor == null || actor.PlayerMapBuilding == null)
            {
                PhoenixLog.LogError("No such a bulding in scene with uniqueID=" + uniqueId + "!");
                commandArgs.Result = false;
                return;
            }
            if (actor.IsBusy)
            {
                PhoenixLog.LogWarning("Cannot clear! Building is busy with some action!");
                commandArgs.Result = false;
                return;
            }

            // -1 marks a wave with no unit; wave 0 is mirrored in UnitEntityID.
            SecurityCheckList<int> waves = actor.PlayerMapBuilding.BunkerWaveUnits;
            // Every wave is emptied and announced with its index: waves [4, 7, -1] become [-1, -1,
            // -1] and three events are raised, including one for the wave that was already empty.
            for (int i = 0; i < waves.Count; i++)
            {
                waves[i] = -1;
                InvokeBunkerUnitSwitched(uniqueId, -1, i);
            }
            actor.PlayerMapBuilding.UnitEntityID = -1;

            UpdatePlayerBytes();
        }

        // g_retreatFromBattle
        void ExecuteCommand_RetreatFromBattle(ConsoleCommandArgs commandArgs)
        {
            // Only a running battle can be retreated from; a Finishing or Finished battle fails.
            if (BattleManager == null || BattleManager.BattleState != BattleManager.State.Running)
            {
                commandArgs.Result = false;
                return;
            }

            // The battle ends on the next tick with the state it has now.
            BattleManager.EndBattleTime(true);
            InvokeBattleRetreated();
        }

        /// <summary>
        /// Stars for a destruction percentage: one per threshold reached.
        /// </summary>
        private static int StarsForPercentage(int percentage)
        {
            // The three thresholds are tested independently. With thresholds of 50, 75 and 100, a
            // score of 80 passes two of them and earns 2 stars, and a score below all three earns
            // 0.
            int stars = 0;
            if (percentage >= CurrentGameData.Star1Percents) stars++;
            if (percentage >= CurrentGameData.Star2Percents) stars++;
            if (percentage >= CurrentGameData.Star3Percents) stars++;
            return stars;
        }

        // g_endBattle attacker|defender|draw
        void ExecuteCommand_EndBattle(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // A missing winner token fails without logging, unlike an unknown one.
            if (BattleManager == null || Player == null || args.Length < 2)
            {
                commandArgs.Result = false;
                return;
            }

            BattleManager.BattleWonPlayer winner;
            // The winner token must be exactly attacker, defender or draw, and a draw maps to
            // NoOne.
            switch (args[1])
            {
                case "attacker": winner = BattleManager.BattleWonPlayer.Attacker; break;
                case "defender": winner = BattleManager.BattleWonPlayer.Defender; break;
                case "draw": winner = BattleManager.BattleWonPlayer.NoOne; break;
                default:
                    PhoenixLog.LogError("Error: Invalid arguments for command!");
                    commandArgs.Result = false;
                    return;
            }

            // The state becomes Finished before the replay check, so it applies to replays as
            // well.
            BattleManager.SetBattleState(BattleManager.State.Finished);

            // A replay only shows the battle again: nothing is recorded.
            if (GlobalGameState == GameState.ReplayMode)
            {
                InvokeReplayEnded();
                return;
            }

            bool attackerWon = winner == BattleManager.BattleWonPlayer.Attacker;
            // Only the winning side's stars are computed: a draw gives 0 to both sides, and the
            // loser always gets 0 whatever its score.
            int attackerStars = attackerWon ? StarsForPercentage(BattleManager.CalculateScore(true)) : 0;
            int defenderStars = winner == BattleManager.BattleWonPlayer.Defender ? StarsForPercentage(BattleManager.CalculateScore(false)) : 0;
            // Attacker loot is read whatever the outcome and is queued for collection below, even
            // after a loss.
            int gold = BattleManager.LootCollectedByAttacker((int)EResource.Gold);
            int elixir = BattleManager.LootCollectedByAttacker((int)EResource.Elixir);

            // The flag is raised only around the free-squad calculation and then restored to its
            // previous value rather than to false, so a caller that had already set it keeps it
            // set.
            bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            Player.FreeSquads.Calculate(BattleManager.InPvp, attackerWon, attackerStars);
            ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;

            // The results go through the server-flagged commands, so both sides record the same.
            // The loot is booked before the mission is finished, while the mission is current.
            if (CurrentSoloMission >= 0)
            {
                // missionId is captured once, so both queued lines name the same mission; the
                // finish line is queued only on an attacker win.
                int missionId = CurrentSoloMission;
                CommandsManager.QueueCommandLine(string.Format("g_collectLootAfterBattle {0} {1} {2}", missionId, gold, elixir));
                if (attackerWon)
                {
                    CommandsManager.QueueCommandLine(string.Format("g_finishCurrentMission {0} {1}", missionId, attackerStars));
                }
            }
            else if (BattleManager.InPvp && EnemyPlayer != null)
            {
                BattleResultData result = BattleManager.GetBattleResultData();
                SendBattleResults(result);
                // In this branch CurrentSoloMission is negative, since the branch above takes
                // every value from 0 up, and that negative value goes out as the mission argument.
                CommandsManager.QueueCommandLine(string.Format("g_collectLootAfterBattle {0} {1} {2}", CurrentSoloMission, gold, elixir));
                // The ten values must stay in the order ExecuteCommand_RegisterPvPBattleResult
                // parses them: battle ID, won or lost, defender ID, attacker stars, gold and
                // elixir, defender stars, gold and elixir, then the ghost flag.
                CommandsManager.QueueCommandLine(string.Format("g_registerPvPBattleResult {0} {1} {2} {3} {4} {5} {6} {7} {8} {9}",
                    BattleManager.BattleId, attackerWon ? "won" : "lost", EnemyPlayer.ServerID,
                    attackerStars, gold, elixir,
                    defenderStars, BattleManager.LootCollectedByDefender((int)EResource.Gold), BattleManager.LootCollectedByDefender((int)EResource.Elixir),
                    EnemyPlayer.IsGhost));
                ReplaysManager.StoreReplay();
            }

            // Raised for every ending that is not a replay, including battles that are neither a
            // solo mission nor PvP with an enemy, which record nothing above.
            InvokeBattleEnd(winner);
        }

        // g_loadBattle [attackerName [attackerBundle [defenderName defenderBundle]]]
        void ExecuteCommand_LoadBattle(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // The token count picks the call. Five or more load a custom battle from two name and
            // bundle pairs, two to four load one battle with an optional bundle (a fourth token is
            // ignored), and the bare command loads the default; only the middle case sets Result.
            if (args.Length >= 5)
            {
                LoadCustomBattle(args[1], args[2], args[3], args[4]);
            }
            else if (args.Length >= 2)
            {
                commandArgs.Result = LoadBattle(args[1], args.Length > 2 ? args[2] : null);
            }
            else
            {
                LoadBattle();
            }
        }

        // g_setResourcesFromServer <soft1> <soft2> <soft3> <soft4> <hard>
        void ExecuteCommand_SetResourcesFromServer(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int soft1, soft2, soft3, soft4, hard;
            // All five balances must parse, in the order soft1 to soft4 and then hard; a missing
            // player or resource manager fails the same way.
            if (Player == null || Player.ResourceManager == null || args.Length < 6 ||
                !int.TryParse(args[1], out soft1) || !int.TryParse(args[2], out soft2) || !int.TryParse(args[3], out soft3) ||
                !int.TryParse(args[4], out soft4) || !int.TryParse(args[5], out hard))
            {
                commandArgs.Result = false;
                return;
            }

            // The server's balance is the saved one, so it is written as the server would.
            bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            Player.ResourceManager.SetResourcesFromServer(soft1, soft2, soft3, soft4, hard);
            ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;

            // The sync event follows the write and the restoring of the initializing flag.
            InvokeResourcesSynchedWithServer();
        }

        // g_setPvpProtectionTimeEndFromServer <pvpProtectionEndTime>
        void ExecuteCommand_SetPvpProtectionTimeEndFromServer(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            long protectionEnd = 0;
            if (args.Length < 2 || !long.TryParse(args[1], out protectionEnd))
            {
                commandArgs.Result = false;
                return;
            }

            // The parsed value is stored as given, with no check against the current time.
            PvPLocalPlayerProtectionEndTime = protectionEnd;
        }

        // g_recivedProductFromServer <packId>
        void ExecuteCommand_RecivedProductFromServer(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            // The pack ID is passed on as text, unparsed.
            if (args.Length < 2)
            {
                commandArgs.Result = false;
                return;
            }

            // The resources bought arrive with the server's balance; here the purchase is only
            // announced.
            InvokeGameProductBought(args[1]);
        }

        // s_forceActivity
        void ExecuteCommand_ForceActivity(ConsoleCommandArgs commandArgs)
        {
            InvokeForcePlayerActivity();
        }

        // s_serverDebug <anything>
        void ExecuteCommand_serverDebug(ConsoleCommandArgs commandArgs)
        {
            // Logs every Args entry joined by single spaces, however many there are.
            PhoenixLog.Log("serverDebug: " + string.Join(" ", commandArgs.Args));
        }

        // g_addSpellToDeck <spellEntId>
        void ExecuteCommand_AddSpellToDeck(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int spellEntityId = -1;
            if (Player == null || args.Length < 2 || !int.TryParse(args[1], out spellEntityId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // A spell counts as unlocked when the player has an entry for it with a Level of 0 or
            // more.
            UnlockEntity unlock = Player.GetSpellEntityByDatabaseID(spellEntityId);
            if (unlock == null || unlock.Level < 0)
            {
                PhoenixLog.LogError("Error: Spell " + spellEntityId + " is not unlocked!");
                commandArgs.Result = false;
                return;
            }

            PlayerDeck deck = Player.Decks[Player.ActiveDeck];
            // Only the active deck is changed. A spell already in it, or a deck that already fills
            // the available spell slots, fails without logging: with 3 slots and 3 spells the add
            // is refused.
            if (deck.SpellsIndexes.Contains(spellEntityId) || deck.SpellsIndexes.Count >= Player.Army.GetAvailableSpellSlotsCount())
            {
                commandArgs.Result = false;
                return;
            }

            deck.SpellsIndexes.Add(spellEntityId);
            // Slots are rebuilt from the changed deck before the event, which passes -1 in place
            // of a unit ID.
            Player.RecreateSpellSlots();
            InvokeArmyCampUnitSlotUsed(-1);
        }

        // g_removeSpellFromDeck <spellEntId>
        void ExecuteCommand_RemoveSpellFromDeck(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            int spellEntityId = -1;
            if (Player == null || args.Length < 2 || !int.TryParse(args[1], out spellEntityId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // Remove reports false when the spell is not in the active deck, so that case fails
            // without logging and without rebuilding the slots.
            commandArgs.Result = Player.Decks[Player.ActiveDeck].SpellsIndexes.Remove(spellEntityId);
            if (commandArgs.Result)
            {
                Player.RecreateSpellSlots();
                InvokeArmyCampUnitSlotUsed(-1);
            }
        }
        #endregion
    }
}
