/*
 * Adds to the game class the developer console commands for runes and social actions, the queued
 * social events, and the static table of data managers, enums and delegate types that other code
 * reads. Each command reads string arguments from ConsoleCommandArgs starting at index 1, checks
 * them, looks up runes through the player and the static managers, and then moves currency,
 * changes the inventory or rune state, or sends a request. On a failed check most commands log an
 * error and set Result to false; success leaves Result untouched. The social Invoke methods do not
 * call handlers directly; they add closures to m_cachedEvents. The static managers and
 * CurrentGameData start null and must be assigned before any command that reads them runs.
 */
using DalviVan;
using System;
using System.Collections.Generic;
using UnityEngine;
using DalviVan.GameFramework;


namespace Phoenix
{
    public partial class PhoenixGame : DalviVan.GameFramework.Game<PhoenixGame>
    {
        /// <summary>
        /// Because this is static readonly rather than const, the value is read at run time, so
        /// code that uses it sees the current string without being recompiled.
        /// </summary>
        public static readonly string OBJECTS_DATA_BUNDLE_NAME = "ObjectsData";

        //Console commands
        //Boost rune
        //Params: inventory id of rune, rune dust
        private void ExecuteCommand_BoostRune(ConsoleCommandArgs commandArgs)
        {
            // The command takes an inventory ID in Args[1] and a dust amount in Args[2], and it
            // runs only in EditMode with a player set. The elixir cost is the rune's BoostCost
            // times the XP that the dust converts to. If BoostCost is 2 and GetXpForDustAmount
            // returns 30 for 50 dust, the player pays 50 dust and 60 elixir and the rune gains 30
            // XP.
            var commandParams = commandArgs.Args;

            //Editor mode only
            if (GlobalGameState != GameState.EditMode)
            {
                PhoenixLog.LogError("Error: Game not in edit mode!");
                commandArgs.Result = false;
                return;
            }

            //Must be at least three

            if (commandParams.GetLength(0) < 3)
            {
                PhoenixLog.LogError("Error: Invalid arguments!");
                commandArgs.Result = false;
                return;
            }

            //Confirm player
            if (Player == null)
            {
                PhoenixLog.LogError("Error: Player not set!");
                commandArgs.Result = false;
                return;
            }

            // The out value is only trusted after the TryParse succeeds. Negative IDs are rejected
            // along with text that isn't a number.
            int inventoryIndex = -1;
            // Check Params
            if (!Int32.TryParse(commandParams[1], out inventoryIndex) || inventoryIndex < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            Rune rune = null;
            RuneData runeData = null;
            RuneEntityData runeEntityData = null;
            // This call passes false as its last argument, where the disenchant and special
            // commands pass true. Rune, runeEntityData and runeData are all filled from the same
            // inventory ID.
            if (!Player.GetRuneDatasFromInventoryID(inventoryIndex, out rune, out runeEntityData, out runeData, false)) 
            {
                PhoenixLog.LogError("Cannot get rune datas!");
                commandArgs.Result = false;
                return;
            }
            runeEntityData.GetMaxRune(RuneManager);

            int maxRuneDust = 0;
            // The dust amount is checked only after the rune lookup, so an unknown rune is
            // reported before a bad amount.
            if (!Int32.TryParse(commandParams[2], out maxRuneDust) || maxRuneDust < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }
            // The XP value is cast to Int32 before the multiply, so the cost is based on the same
            // whole XP number that is later added at the end of the method.
            int elixirAmount = runeData.BoostCost * (Int32)CurrentGameData.GetXpForDustAmount(maxRuneDust);
            // Dust is removed before elixir, so if the elixir charge fails the dust is given back
            // and the XP is not added.
            if (!Player.ResourceManager.RemoveResource(CurrencyType.Soft3, maxRuneDust, TransactionType.NotDefined, true))
            {
                PhoenixLog.LogError("Cannot charge player " + maxRuneDust + " rune dust.");
                commandArgs.Result = false;
                return;
            }

            if (!Player.ResourceManager.RemoveResource(CurrencyType.Soft2, elixirAmount, TransactionType.NotDefined, true))
            {
                PhoenixLog.LogError("Cannot charge player " + elixirAmount + " elixir.");
                Player.ResourceManager.AddResource(CurrencyType.Soft3, maxRuneDust, TransactionType.NotDefined, true);
                commandArgs.Result = false;
                return;
            }

            PhoenixLog.Log("Rune " + inventoryIndex + " xp boosted.");
            PhoenixLog.Log("Charging player " + elixirAmount + " elixir.");

            // The XP is computed again from the same dust amount, so it matches the figure that
            // was used to price the elixir.
            rune.Xp += (int)CurrentGameData.GetXpForDustAmount((Int32)maxRuneDust);
            // The event fires only after both charges succeed and the XP is applied. It carries
            // the rune's inventory ID and the dust spent.
            InvokeRuneBoosted(rune.InventoryID, maxRuneDust);
        }

        //Console Command
        //Use Rune special
        //Params: inventory id of rune, isPlayer [bool]
        private void ExecuteCommand_UseRuneSpecial(ConsoleCommandArgs commandArgs)
        {
            //Get Params
            var commandParams = commandArgs.Args;

            // Unlike the other rune commands, this one has no edit-mode or null-player check;
            // it needs at least three arguments.
            if (commandParams.Length < 3)
            {
                PhoenixLog.LogError("Error: Invalid arguments!");
                commandArgs.Result = false;
                return;
            }

            // Args[1] is the rune's inventory ID. Args[2] must parse as a bool and chooses the
            // local player (true) or the enemy player (false).
            int cmdInventoryID = -1;
            // Check Params
            if (!Int32.TryParse(commandParams[1], out cmdInventoryID) || cmdInventoryID < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            bool isPlayer = true;

            // bool.TryParse accepts only "true" or "false", ignoring case. Values such as "1" or
            // "yes" fail here.
            if (!bool.TryParse(commandParams[2], out isPlayer))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
                commandArgs.Result = false;
                return;
            }

            // This local shadows the Player property. Every later use of Player in this method
            // means the chosen side, which may be EnemyPlayer.
            var Player = isPlayer ? this.Player : this.EnemyPlayer;
            
            // If the chosen side has no rune with this ID, the method returns here without logging
            // and without setting Result.
            var rune = Player.GetRuneByInventoryId(cmdInventoryID);
            if (rune != null)
            {
                RuneEntityData runeEntityData = null;
                RuneData runeData = null;
                // The out parameter overwrites rune with the instance returned for the same
                // inventory ID. The data lookups must succeed before the cooldown is checked.
                if (Player.GetRuneDatasFromInventoryID(rune.InventoryID, out rune, out runeEntityData, out runeData, true))
                {
                    var curretTime = Timer.FixedTimeInSeconds;
                    // Cooldown check: the time elapsed since the stored activation time must reach
                    // SpecialRechargeTime. With a last activation at 10, a recharge of 15 and a
                    // current time of 24, the gap is 14 and the call is rejected; at 25 it passes.
                    if (curretTime - Player.GetRuneActivationTime(rune.InventoryID) >= runeData.SpecialRechargeTime)
                    {
                        if (runeEntityData.SpecialBehaviour == true)
                        {
                            // A negative SpecialBuff, or no scene, skips the buff, but the special
                            // still activates and its cooldown still restarts.
                            if (Scene != null && runeData.SpecialBuff >= 0)
                            {
                                Scene.ApplyBuffToActors(isPlayer, rune.InventoryID, runeData.SpecialBuff);
                            }

                            InvokeRuneSpecialActivated(rune, Player);
                            // Storing the current time restarts the cooldown measured above. This
                            // happens only on a successful activation.
                            Player.SetRuneActivationTime(rune.InventoryID, curretTime);

                            PhoenixLog.Log("Rune " + cmdInventoryID + " special used!");
                        }
                        else
                        {
                            PhoenixLog.LogError("Cannot activate special - rune doesn't have one!");
                            commandArgs.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        PhoenixLog.LogError("Cannot activate special - time hasn't passed!");
                        commandArgs.Result = false;
                        return;
                    }
                }
                else
                {
                    PhoenixLog.LogError("Invalid rune data!");
                    commandArgs.Result = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds several runes in one call. Args[1] through the second-to-last argument are rune
        /// entity IDs, and the last argument is the currency amount sent with every transaction.
        /// For example, the arguments 5 7 100 add entities 5 and 7, each recorded with "Gems" and
        /// 100.
        /// </summary>
        private void ExecuteCommand_AddMultipleRunes(ConsoleCommandArgs commandArgs)
        {
            string[] commandParams = commandArgs.Args;

            //Must be at least two
            if (commandParams.Length < 2)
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

            int amount = 0;
            // If the last argument doesn't parse, TryParse leaves amount at 0. With exactly two
            // arguments the only parameter is read as the amount and the loop adds nothing.
            Int32.TryParse(commandParams[commandParams.Length - 1], out amount);


            // Bad or unknown IDs are skipped without logging or setting Result, so one bad ID does
            // not stop the rest.
            for (var i = 1; i < (commandParams.Length - 1); i++)
            {
                //Get Params
                int loadID = -1;

                // Check Param
                if (Int32.TryParse(commandParams[i], out loadID) && loadID >= 0)
                {
                    // Save Player
                    RuneEntityData runeDataEntity = RuneEntityManager.FindDataByID(loadID);
                    if (runeDataEntity != null)
                    {
                        Player.AddRune(runeDataEntity);

                        // Each rune added here is recorded as bought with the fixed currency label
                        // "Gems".
                        SendRuneRecivedTransaction(loadID, true, "Gems", amount);
                    }
                }
            }
        }

        //Console Command
        //Add Specific Rune
        //Params: rune entity id
        private void ExecuteCommand_AddRune(ConsoleCommandArgs commandArgs)
        {
            //Get Params
            string[] commandParams = commandArgs.Args;

            //Must be at least two
            if (commandParams.Length < 2)
            {
                // Args[1] is the rune entity ID. The optional Args[2], Args[3] and Args[4] give
                // the source, the currency and the amount, and each defaults to "", "" and 0 when
                // missing.
                PhoenixLog.LogError("Error: Too few arguments passed to command!");
                commandArgs.Result = false;
                return;
            }

            int loadID = -1;

            // Check Param
            if (!Int32.TryParse(commandParams[1], out loadID) || loadID < 0)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");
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

            // The defaults matter for the transaction below, because only a source equal to
            // "bought" marks the rune as bought.
            string sourceWhere = "";
            if (commandParams.Length > 2)
            {
                sourceWhere = commandParams[2];
            }

            string currency = "";
            if (commandParams.Length > 3)
            {
                currency = commandParams[3];
            }

            int currencyAmount = 0;
            if (commandParams.Length > 4)
            {
                // An amount that doesn't parse leaves currencyAmount at 0, and the rune is still
                // added.
                Int32.TryParse(commandParams[4], out currencyAmount);
            }
            // Save Player
            RuneEntityData runeDataEntity = RuneEntityManager.FindDataByID(loadID);
            if (runeDataEntity == null)
            {
                PhoenixLog.LogError("Error: Rune Entity id not found in database!");
                commandArgs.Result = false;
                return;
            }

            Player.AddRune(runeDataEntity);
            // The check uses ==, which is case-sensitive. With the arguments 12 bought Gems 50,
            // entity 12 is added and sent with true, "Gems" and 50; with "Bought" it would be sent
            // with false.
            SendRuneRecivedTransaction(loadID, sourceWhere == "bought", currency, currencyAmount);
        }

        //Console Command
        //Mission Reward
        private void ExecuteCommand_GetReward(ConsoleCommandArgs commandArgs)
        {

            var commandParams = commandArgs.Args;

            // A value of -1 means there is no current solo mission. Like every failure in this
            // command, it sets Result to false without logging.
            int missionID = CurrentSoloMission;
            if (missionID == -1)
            {
                commandArgs.Result = false;
                return;
            }

            SoloMapData soloMapData = SoloMapsManager.FindDataByID(missionID);
            if (soloMapData == null)
            {
                commandArgs.Result = false;
                return;
            }

            // The reward comes from the gatcha machine that the mission's map data names, not from
            // an argument.
            int runesGatchaMachineID = soloMapData.GatchaMachine;

            RunesGatchaMachineData data = RunesGatchaMachinesManager.FindDataByID(runesGatchaMachineID);
            if (data == null)
            {
                commandArgs.Result = false;
                return;
            }

            // A new machine is built and initialized on each call, unlike the cache test below,
            // which asks the static RunesGatchaMachines cache.
            RunesGatchaMachine gatcha = new RunesGatchaMachine();
            gatcha.Initialize(data);

            RuneEntityData runeEntity = gatcha.GetResultForPlayer(this);
            if (runeEntity == null)
            {
                commandArgs.Result = false;
                return;
            }

            // A null result returns before this line, so only a real rune entity is added.
            Player.AddRune(runeEntity);
        }

        //Console Command
        //Cache Test
        //Params: runes gatcha machine id
        private void ExecuteCommand_RunesGatchaMachineCacheTest(ConsoleCommandArgs commandArgs)
        {
            // Args[1] is a gatcha machine ID. Bad input returns without logging or setting Result,
            // and negative IDs are not rejected here but passed on to the cache.
            string[] commandParams = commandArgs.Args;

            //Must be at least two
            if (commandParams.Length < 2)
            {
                return;
            }

            int cmdRunesGatchaMachinesID = -1;

            // Check Param
            if (!Int32.TryParse(commandParams[1], out cmdRunesGatchaMachinesID))
            {
                //Unable to parse. Just exit.
                return;
            }

            // This only logs the result; the looted rune is not added to the player.
            RuneEntityData result = RunesGatchaMachines.GetResultForPlayer(this, cmdRunesGatchaMachinesID);
            if (result == null)
            {
                PhoenixLog.Log("Not loot!!!");
                return;
            }

            PhoenixLog.Log("Looted rune: " + result.Name);
        }

        //Console Command
        //Rune Disenchance/Rune Dust
        //Params: rune inventory id
        private void ExecuteCommand_RuneDisenchance(ConsoleCommandArgs commandArgs)
        {
            // Turns the rune at inventory ID Args[1] into Soft3. Fewer than two arguments returns
            // silently, while a bad ID or failed lookup logs and sets Result to false.
            string[] commandParams = commandArgs.Args;

            //Must be at least two
            if (commandParams.Length < 2)
            {
                return;
            }

            //Read params:
            int inventoryID = -1;

            if (!Int32.TryParse(commandParams[1], out inventoryID) || inventoryID < 0)
            {
                PhoenixLog.LogError("RuneDisenchance: invalid rune inventory ID");
                commandArgs.Result = false;
                return;
            }

            RuneEntityData runeEntity = null;
            RuneData runeData = null;
            Rune rune = null;

            if (!Player.GetRuneDatasFromInventoryID(inventoryID, out rune, out runeEntity, out runeData, true))
            {
                PhoenixLog.LogError("RuneDisenchance: rune data error");
                commandArgs.Result = false;
                return;
            }

            // The dust amount is computed from the rune and both data objects before the rune is
            // removed, while it is still in the inventory.
            int runeDust = (int)CurrentGameData.GetRuneDustAmount(rune, runeEntity, runeData);
            Player.ResourceManager.AddResource(CurrencyType.Soft3, runeDust, TransactionType.NotDefined, true);
            // The rune leaves the inventory only after the dust has been credited. The event then
            // reports the amount credited.
            Player.Inventory.Runes.Remove(rune);

            InvokeRuneDisenhanced(runeDust);
        }

        private void ExecuteCommand_SetMinRuneDust(ConsoleCommandArgs commandArgs)
        {
            // Raises Soft3 to at least Args[1] and never lowers it. A negative or non-numeric
            // amount logs and sets Result to false.
            string[] commandParams = commandArgs.Args;

            //Must be at least two
            if (commandParams.Length < 2)
            {
                return;
            }

            //Read params:
            int amount = -1;

            if (!Int32.TryParse(commandParams[1], out amount) || amount < 0)
            {
                PhoenixLog.LogError("AddRuneDust: amount is not valid");
                commandArgs.Result = false;
                return;
            }

            //Set minimum amount of rune dust
            int currentDust = Player.ResourceManager.GetResource(CurrencyType.Soft3);
            // Only the shortfall is added. With 30 held and an amount of 100, 70 is added; with
            // 150 held, nothing changes.
            if (currentDust < amount)
            {
                int amountToSet = amount - currentDust;
                Player.ResourceManager.AddResource(CurrencyType.Soft3, amountToSet, TransactionType.NotDefined, true);
            }

        }

        #region Social

        /// <summary>
        /// Each social event below follows the same pattern: add and remove forward to a private m_
        /// delegate field, and the Invoke method queues a closure instead of calling handlers at
        /// once.
        /// </summary>
        public delegate void FetchPlayingFriendsDelegate(string page, int limit);
        public event FetchPlayingFriendsDelegate FetchPlayingFriends
        {
            add { m_fetchPlayingFriends += value; }
            remove { m_fetchPlayingFriends -= value; }
        }
        public void InvokeFetchPlayingFriends(string page, int limit)
        {
            // The null check runs when the queued closure runs, not when it is queued, so it uses
            // whatever handlers are subscribed at that moment. page and limit are captured by the
            // closure.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_fetchPlayingFriends != null)
                {
                    m_fetchPlayingFriends.Invoke(page, limit);
                }
            }));
        }

        public delegate void PlayingFriendsFetchedDelegate();
        public event PlayingFriendsFetchedDelegate PlayingFriendsFetched
        {
            add { m_playingFriendsFetched += value; }
            remove { m_playingFriendsFetched -= value; }
        }
        public void InvokePlayingFriendsFetched()
        {
            // There are no parameters to capture, so the queued closure only checks for
            // subscribers and calls them.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_playingFriendsFetched != null)
                {
                    m_playingFriendsFetched.Invoke();
                }
            }));
        }

        public delegate void FetchInvitableFriendsDelegate(string page, int limit);
        public event FetchInvitableFriendsDelegate FetchInvitableFriends
        {
            add { m_fetchInvitableFriends += value; }
            remove { m_fetchInvitableFriends -= value; }
        }
        public void InvokeFetchInvitableFriends(string page, int limit)
        {
            // This is the same deferred pattern as FetchPlayingFriends; page and limit are
            // captured values fixed at queue time.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_fetchInvitableFriends != null)
                {
                    m_fetchInvitableFriends.Invoke(page, limit);
                }
            }));
        }

        public delegate void InvitableFriendsFetchedDelegate();
        public event InvitableFriendsFetchedDelegate InvitableFriendsFetched
        {
            add { m_invitableFriendsFetched += value; }
            remove { m_invitableFriendsFetched -= value; }
        }
        public void InvokeInvitableFriendsFetched()
        {
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_invitableFriendsFetched != null)
                {
                    m_invitableFriendsFetched.Invoke();
                }
            }));
        }

        public delegate void ConnectedToFacebookDelegate(bool success);
        public event ConnectedToFacebookDelegate ConnectedToFacebook
        {
            add { m_connectedToFacebook += value; }
            remove { m_connectedToFacebook -= value; }
        }
        public void InvokeConnectedToFacebook(bool success)
        {
            // The success flag is captured when the event is queued, so handlers see the value
            // passed in even if the caller's state changes later.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_connectedToFacebook != null)
                {
                    m_connectedToFacebook.Invoke(success);
                }
            }));
        }

        public delegate void ConnectToFacebookDelegate();
        public event ConnectToFacebookDelegate ConnectToFacebook
        {
            add { m_connectToFacebook += value; }
            remove { m_connectToFacebook -= value; }
        }
        public void InvokeConnectToFacebook()
        {
            // Queued like the other social events. Calling this more than once queues one closure
            // per call.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_connectToFacebook != null)
                {
                    m_connectToFacebook.Invoke();
                }
            }));
        }

        public delegate void FriendsInvitedDelegate();
        public event FriendsInvitedDelegate FriendsInvited
        {
            add { m_friendsInvited += value; }
            remove { m_friendsInvited -= value; }
        }
        public void InvokeFriendsInvitedDelegate()
        {
            // Queued by the invite command after it has processed every ID.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_friendsInvited != null)
                {
                    m_friendsInvited.Invoke();
                }
            }));
        }

        public delegate void FriendsGiftedDelegate();
        public event FriendsGiftedDelegate FriendsGifted
        {
            add { m_friendsGifted += value; }
            remove { m_friendsGifted -= value; }
        }
        public void InvokeFriendsGiftedDelegate()
        {
            // Queued by the send-gifts command after the gift request has been sent.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_friendsGifted != null)
                {
                    m_friendsGifted.Invoke();
                }
            }));
        }

        public delegate void SocialRecipientsFetchedDelegate();
        public event SocialRecipientsFetchedDelegate SocialRecipientsFetched
        {
            add { m_socialRecipientsFetched += value; }
            remove { m_socialRecipientsFetched -= value; }
        }
        public void InvokeSocialRecipientsFetched()
        {
            // Queued the same way; no method in this file queues it.
            m_cachedEvents.Add(new CachedEventDelegate(() =>
            {
                if (m_socialRecipientsFetched != null)
                {
                    m_socialRecipientsFetched.Invoke();
                }
            }));
        }

        /// <summary>
        /// Registers three client-flagged console commands, each with its own help text, and binds
        /// them to the Execute methods that follow.
        /// </summary>
        private void RegisterSocialCommands()
        {
            CommandsManager.RegisterCommand("g_inviteFacebookFriends",
                                            ExecuteCommand_InviteFriends,
                                            "Send to server request to invite friends with id's\r\n" +
                                            "Example: \r\n" +
                                            "\tg_inviteFacebookFriends <id1> <id2> <id3> <id4> etc.\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_sendFacebookGifts",
                                            ExecuteCommand_SendGifts,
                                            "Send to server request to send gifts to friends with id's\r\n" +
                                            "Example: \r\n" +
                                            "\tg_sendFacebookGifts <id1> <id2> <id3> <id4> etc.\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_getCurrentSocialRecipients",
                                            ExecuteCommand_GetSocialRecipients,
                                            "Send to server request to get ids of all friends we've send gifts since timestamp\r\n" +
                                            "Example: \r\n" +
                                            "\tg_getCurrentSocialRecipients\r\n", EngineConsoleCommandFlags.Client);
        }

        /// <summary>
        /// Every argument after the command name is one friend ID. Each is removed from
        /// FriendsManager and adds one to InvitesUsed, so a repeated ID is counted twice.
        /// </summary>
        private void ExecuteCommand_InviteFriends(ConsoleCommandArgs commandArgs)
        {
            string[] commandParams = commandArgs.Args;
            if (commandParams.Length < 2)
            {
                PhoenixLog.LogError("Error: InviteFriends - invalid number of arguments");
                commandArgs.Result = false;
                return;
            }

            List<string> idList = new List<string>();
            for (int i = 1; i < commandParams.Length; i++)
            {
                idList.Add(commandParams[i]);

                FriendsManager.RemoveFriend(commandParams[i]);
                FriendsManager.InvitesUsed++;
            }

            // The event is queued once for the whole batch, after all IDs are processed.
            InvokeFriendsInvitedDelegate();
        }

        private void ExecuteCommand_SendGifts(ConsoleCommandArgs commandArgs)
        {
            // Args[1] is the sender's numeric ID, and Args[2] onward are the recipients, so at
            // least one recipient is required.
            string[] commandParams = commandArgs.Args;
            if (commandParams.Length < 3)
            {
                PhoenixLog.LogError("Error: SendGifts - invalid number of arguments");
                commandArgs.Result = false;
                return;
            }

            ulong fbUserID = 0;
            // Only the sender ID is required to parse. An invalid sender logs and sets Result to
            // false before any friend state changes.
            if (!ulong.TryParse(commandParams[1], out fbUserID))
            {
                PhoenixLog.LogError("Error: SendGifts - invalid Fb id passed!");
                commandArgs.Result = false;
                return;
            }

            List<ulong> idList = new List<ulong>();
            for (int i = 2; i < commandParams.Length; i++)
            {
                ulong tempVal = 0;
                // A recipient that fails to parse is still added as 0, and its string is still
                // removed from FriendsManager and counted.
                ulong.TryParse(commandParams[i], out tempVal);
                idList.Add(tempVal);

                FriendsManager.RemoveFriend(commandParams[i]);
                // Each gift recipient adds to InvitesUsed, the same counter that the invite
                // command raises.
                FriendsManager.InvitesUsed++;
            }

            // Friend state has already changed by the time this request goes out, and the event
            // below is queued after it.
            SendGiftsToFriends(fbUserID, idList);

            InvokeFriendsGiftedDelegate();
        }

        private void ExecuteCommand_GetSocialRecipients(ConsoleCommandArgs commandArgs)
        {
            // With no player, this logs and returns without setting Result.
            if (Player == null)
            {
                PhoenixLog.LogError("Error: GetSocialRecipients - fetch social recipients");
                return;
            }

            // The request asks for recipients since the player's 24-hour social timestamp minus
            // SocialResetTime. For example, 5000 - 1200 requests recipients since 3800.
            SendGetSocialRecipients(Player.Get24HSocialTimestamp() - CurrentGameData.SocialResetTime);
        }
        #endregion //Social

        #region DBManagers
        /// <summary>
        /// These managers are static and shared by every game instance. Each stays null until it is
        /// assigned, so lookups such as FindDataByID throw until then.
        /// </summary>
        public static DalviVan.ObjectDataManager<Config> ConfigsManager = null;

        //Battle Data
        public static DalviVan.ObjectDataManager<BuildingData> BuildingsDataManager = null;

        public static DalviVan.ObjectDataManager<UnitData> UnitsDataManager = null;
        public static DalviVan.ObjectDataManager<BulletData> BulletsDataManager = null;
        public static DalviVan.ObjectDataManager<PhoenixGameData> GameDataManager = null;
        public static DalviVan.ObjectDataManager<DamageTypeData> DamageDataManager = null;
        public static DalviVan.ObjectDataManager<ArmorTypeData> ArmorDataManager = null;
        public static DalviVan.ObjectDataManager<ArmorTypeData> ArmorModDataManager = null;
        public static DalviVan.ObjectDataManager<DamageTypeModData> DamageTypeModDataManager = null;
        public static DalviVan.ObjectDataManager<ArchetypeData> ArchetypeDataManager = null;
        public static DalviVan.ObjectDataManager<SpellData> SpellsDataManager = null;
        public static DalviVan.ObjectDataManager<BuffData> BuffsDataManager = null;
        public static DalviVan.ObjectDataManager<ShopData> ShopDataManager = null;

        //Rune Data
        public static DalviVan.ObjectDataManager<UnitEntityData> UnitEntityManager = null;

        /// <summary>
        /// The boost command passes this to GetMaxRune. The rune commands read RuneEntityManager
        /// for entity lookups.
        /// </summary>
        public static DalviVan.ObjectDataManager<RuneData> RuneManager = null;
        public static DalviVan.ObjectDataManager<RuneEntityData> RuneEntityManager = null;
        public static DalviVan.ObjectDataManager<SpellEntityData> SpellEntityManager = null;
        public static DalviVan.ObjectDataManager<BuildingEntityData> BuildingEntityManager = null;

        //Solo campaign
        public static DalviVan.ObjectDataManager<SoloMapData> SoloMapsManager = null;
        public static DalviVan.ObjectDataManager<SoloChapterData> SoloChapterManager = null;
        /// <summary>
        /// The reward command reads this manager directly to build a new machine for the mission's
        /// gatcha ID.
        /// </summary>
        public static DalviVan.ObjectDataManager<RunesGatchaMachineData> RunesGatchaMachinesManager = null;
        public static DalviVan.ObjectDataManager<RunesGatchaMachineLootTableData> RunesGatchaMachineLootTablesManager = null;
        public static DalviVan.ObjectDataManager<SoloTaskData> SoloTaskManager = null;

        //Ingame Data
        public static DalviVan.ObjectDataManager<RuneIconData> RuneIconDataManager = null;

        public static DalviVan.ObjectDataManager<RuneIconData> RuneIconFrameDataManager = null;
        public static DalviVan.ObjectDataManager<RuneIconData> RuneIconCenterDataManager = null;
        public static DalviVan.ObjectDataManager<RuneIconData> RuneIconGlowDataManager = null;
        public static DalviVan.ObjectDataManager<RuneIconAtlasData> RuneIconAtlasDataManager = null;
        public static DalviVan.ObjectDataManager<ChestData> ChestDataManager = null;
        public static DalviVan.ObjectDataManager<ItemData> ItemDataManager = null;
        public static DalviVan.ObjectDataManager<CharactersData> CharactersDataManager = null;
        public static DalviVan.ObjectDataManager<TutorialScriptData> TutorialScriptDataManager = null;
        public static DalviVan.ObjectDataManager<ProtectionShopData> ProtectionShopDataManager = null;
        public static DalviVan.ObjectDataManager<PvPProgressData> PvPProgressDataManager = null;
        public static DalviVan.ObjectDataManager<PvPProgressStageData> PvPProgressStageDataManager = null;
        public static DalviVan.ObjectDataManager<UIData> UIDataManager = null;
        public static DalviVan.ObjectDataManager<AchievementData> AchievementDataManager = null;
        public static DalviVan.ObjectDataManager<EnvironmentData> EnvironmentDataManager = null;
        public static DalviVan.ObjectDataManager<InAppProductData> InAppProductDataManager = null;
        public static DalviVan.ObjectDataManager<PlayerProgressData> PlayerProgressDataManager = null;
        public static DalviVan.ObjectDataManager<NewsData> NewsDataManager = null;
        public static DalviVan.ObjectDataManager<LeaguesData> LeaguesDataManager = null;
        public static DalviVan.ObjectDataManager<LeagueStageData> LeagueStageDataManager = null;
        public static DalviVan.ObjectDataManager<LeaguesRewardsData> LeaguesRewardsDataManager = null;
        public static DalviVan.ObjectDataManager<LeaguesTHLevelsData> LeaguesTHLevelsDataManager = null;
        public static DalviVan.ObjectDataManager<SocialObjectsData> SocialObjectsDataManager = null;
        public static DalviVan.ObjectDataManager<GuildChestRewardsData> GuildChestRewardsDataManager = null;
        public static DalviVan.ObjectDataManager<GuildTaskData> GuildTaskDataManager = null;

        /// <summary>
        /// Selects Protobuf as the internal binary format for DB objects.
        /// </summary>
        public static DalviVan.DBObjectInternalBinaryType DBBinaryType = DalviVan.DBObjectInternalBinaryType.Protobuf;

        /// <summary>
        /// This is the shared machine cache that the cache-test command asks for results by machine
        /// ID.
        /// </summary>
        public static RunesGatchaMachineCache RunesGatchaMachines = null;
        /// <summary>
        /// The rune and social commands read this for XP-for-dust, dust-for-rune and social reset
        /// time values.
        /// </summary>
        public static PhoenixGameData CurrentGameData = null;
        #endregion

        /// <summary>
        /// Is battle configuration on server is wrong (game should not start battle until this is false)
        /// </summary>
        public static bool IsBattleMaintenance { get; set; } = false;

        /// <summary>
        /// Holds one manager waiting to be loaded, with its bundle, its path inside that bundle and
        /// its load state.
        /// </summary>
        private class InitializeDBEntry
        {
            public IObjectDataManagerBase Manager { get; set; }
            public string Bundle { get; set; }
            public string Path { get; set; }
            public InitializeDBLoadProgress Progress { get; set; }
        }

        /// <summary>
        /// Static and false at start, so it is shared by all instances rather than set per game.
        /// </summary>
        private static bool m_DBsInitialized = false;

        /// <summary>
        /// 100 is only the starting capacity; the list grows if more entries are added.
        /// </summary>
        private static List<InitializeDBEntry> m_managersToLoad = new List<InitializeDBEntry>(100);

		private static int m_initializeDB_Progress = 0;
        #region addresses

        //Behavior tree event identifiers
        public static int BEHAVIOR_TREE_EVENT_CREATED = "Created".GetHashCode();
		/// <summary>
		/// Each identifier is the string hash code of its event name, computed once during static
		/// initialization. Compare events against these fields, not against names.
		/// </summary>
		public static int BEHAVIOR_TREE_EVENT_BUILDING_DESTROYED = "BuildingDestroyed".GetHashCode();
		public static int BEHAVIOR_TREE_EVENT_ATTACKED = "Attacked".GetHashCode();
		public static int BEHAVIOR_TREE_EVENT_TARGETED = "Targeted".GetHashCode();
		public static int BEHAVIOR_TREE_EVENT_UNTARGETED = "Untargeted".GetHashCode();
		public static int BEHAVIOR_TREE_EVENT_ACTION = "Action".GetHashCode();
		public static int BEHAVIOR_TREE_EVENT_SUPPLYCAPACITY_REFILLED = "SupplyCapacityRefilled".GetHashCode();
        public static int BEHAVIOR_TREE_EVENT_RUNE_SPECIAL_ACTIVATED = "RuneSpecialActivated".GetHashCode();

        #endregion

		/// <summary>
		/// The load state held by each InitializeDBEntry: still loading, finished, or failed.
		/// </summary>
		public enum InitializeDBLoadProgress
		{
			InProgress,
			Done,
			Error,
		}

        /// <summary>
        /// The current mode of the game. The boost command accepts only EditMode and rejects every
        /// other value, including None.
        /// </summary>
        public enum GameState
        {
            None,
            EditMode,
            AttackMode,
            ReplayMode,
            Preload,
            PreviewMode,
        }

        #region Delegates
        public delegate void ActionSlotReadyDelegate(ActionSlot slot);
        public delegate void ActorAnimtionTriggeredDelegate(PhoenixActor actorTargeted, string trigger);
        public delegate void ActorAttackStartDelegate(PhoenixActor actor, float length);
        /// <summary>
        /// damageDealt and healthLost are separate values, so handlers can tell the damage of a hit
        /// apart from the health actually removed.
        /// </summary>
        public delegate void ActorAttackedDelegate(PhoenixActor actorAttacked, PhoenixActor actorAttacking, float damageDealt, float healthLost);
        /// <summary>
        /// Unlike the start delegate, the end delegate also carries a timestamp and an integer
        /// parameter.
        /// </summary>
        public delegate void ActorBuildingActionEndDelegate(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, long timestamp, int param);
        public delegate void ActorBuildingActionStartDelegate(PhoenixActor actor, PlayerMapBuilding.BuildingAction action);
        public delegate void ActorBuildingMovingDelegate(PhoenixActor actorTargeted);
        public delegate void ActorBuildingMovingEndDelegate();
        public delegate void ActorBuildingUpgradedDelegate(PhoenixActor actor);
        public delegate void ActorBuildingsMovedDelegate();
        public delegate void ActorCreatedDelegate(PhoenixActor actor, bool asUpgrade);
        public delegate void ActorCriticalHitDelegate(PhoenixActor actor, float criticalVal);
        public delegate void ActorDestroyedDelegate(PhoenixActor actorDestroyed, PhoenixActor actorAttacking, bool fromMapDestroy);
        public delegate void ActorEvadeDelegate(PhoenixActor actor, float factor);
        public delegate void ActorRotatedDelegate(PhoenixActor actor);
        /// <summary>
        /// unselect defaults to false, so callers that invoke through this type may leave it out.
        /// </summary>
        public delegate void ActorSelectedDelegate(PhoenixActor actorTargeted, bool first, bool unselect = false);
        public delegate void ActorShowDelegate(PhoenixActor actorTargeted, bool state);
        public delegate void ActorTargetedDelegate(PhoenixActor actorTargeted, PhoenixActor actorTargeting);
        public delegate void ActorUntargetedDelegate(PhoenixActor actorTargeted, PhoenixActor actorUntargeting);
        public delegate void ActorVisibilityChangeDelegate(PhoenixActor actor, bool visible);
        /// <summary>
        /// The unit type is the nested UnitType of UnitEntityData.
        /// </summary>
        public delegate void AllUnitsRecroutedDelegate(UnitEntityData.UnitType unitType);
        public delegate void AnalyticsEventDelegate(string eventName, DalviVan.GameFramework.IAnalyticsData data);
        public delegate void ArmyCampSlotUnitUsedDelegate(int unitEntityID);
        public delegate void BattleEndDelegate(BattleManager.BattleWonPlayer player);
        public delegate void BattleLeaguePointsUpdatedDelegate();
        public delegate void BattleLogsObtainedDelegate();
        public delegate void BattleRetreatDelegate();
        public delegate void BattleScoreChangedDelegate(int attackerScore, int defenderScore);
        public delegate void BattleStartDelegate();
        public delegate void BattleWarmUpStartDelegate();
        public delegate void BattleWarmUpStoppedDelegate();
        public delegate void BattleWarmUpTimeIsUpDelegate();
        public delegate void BuildingActionTransactionFailedDelegate(int buildingUniqueId, string action, int h1Val, int s1Val, int s2Val);
        public delegate void BuildingCanceledDelegate();
        public delegate void BunkerAboutToSpawnDelegate(PhoenixActor actor, float timeLeft);
        public delegate void BunkerUnitSwitchedDelegate(int uniqueId, int unitEntityId, int waveId);
        public delegate void CallToArmsUsedDelegate(Player player, int mx, int my);
        public delegate void ChatDisconnectedDelegate();
        public delegate void ChatErrorDelegate(string errorMsg);
        /// <summary>
        /// global:: makes ChatItem and ChatRoom resolve to types in the global namespace rather
        /// than to any type of the same name in this namespace.
        /// </summary>
        public delegate void ChatHistoryDelegate(List<global::ChatItem> items, global::ChatRoom chatType);
        public delegate void ChatLoginDelegate();
        public delegate void ChatLogoutDelegate();
        public delegate void ChatMessageRecivedDelegate(string from, string message, long userId, global::ChatRoom chatType);
        public delegate void ChatPasswordRecivedDelegate(string password);
        public delegate void ChatSendMessageDelegate(string message, global::ChatRoom chatType);
        public delegate void ChooseChapterDelegate(int chapter);
        public delegate void ConnectedToChatDelegate();
        public delegate void CurrentLeagueDataDelegate();
        public delegate void EditModeStartDelegate();
        public delegate void ExpandSelectionDelegate();
        public delegate void ForcePlayerActivityDelegate();
        public delegate void GameProductBoughtDelegate(string productId);
        public delegate void GameStateChangedDelegate(GameState state);
        public delegate void GetCallToArmsDelegate();
        public delegate void GetSummonersCampDetailsDelegate();
        public delegate void GlobalGuildRankingDataDelegate();
        public delegate void GlobalPlayerRankingDataDelegate();
        public delegate void GotCallToArmsDetailsDelegate();
        public delegate void GotGuildMembersDelegate();
        public delegate void GotSoloMissionRewardDelegate(int missionId, int rune, int item);
        public delegate void GotSummonersCampDetailsDelegate(int recruitmentsSinceReset, uint firstRecruitmentTime);
        public delegate void GuildBannerUpdateDelegate();
        public delegate void GuildCallToArmsSendDelegate();
        public delegate void GuildChestOpenedDelegate(int runeEntityID);
        public delegate void GuildChestStateReceivedDelegate(GuildChestData chestData);
        public delegate void GuildCreatedDelegate(uint guildId);
        public delegate void GuildCreationFailedDelegate();
        public delegate void GuildDataRecivedDelegate();
        public delegate void GuildDisbandedDelegate(bool result);
        public delegate void GuildFameReceivedDelegate(uint guildID, uint fame);
        public delegate void GuildGotPendingRequestsDelegate(List<uint> guilds);
        public delegate void GuildListUpdatedDelegate();
        public delegate void GuildMemberRemovedDelegate(bool result, uint memberId);
        public delegate void GuildMembersDemotedDelegate(bool result, uint memberId);
        public delegate void GuildMembersPromotedDelegate(bool result, uint memberId);
        public delegate void GuildOptionsChangedDelegate(bool result);
        public delegate void GuildPlayerFameReceivedDelegate(uint playerID, uint fame);
        public delegate void GuildPlayerPreviewReceivedDelegate();
        public delegate void GuildPlayerPreviewStartDelegate();
        public delegate void GuildPropertiesRecivedDelegate();
        public delegate void GuildRequestsReceivedDelegate();
        public delegate void GuildTaskDonatedDelegate(int type, int gold, int elixir, int runeDust);
        public delegate void GuildTasksRecivedDelegate();
        public delegate void LanguageChangedDelegate(string language);
        public delegate void LeagueDetailsRecivedDelegate();
        public delegate void LoadBehaviorTreeRequestDelegate(DalviVan.AssetPath path);
        /// <summary>
        /// The attacker path is separate from the defender path and is named optional; forBattle
        /// tells handlers whether the load is for a battle.
        /// </summary>
        public delegate void LoadPlayerBytesDelegate(DalviVan.AssetPath defender, DalviVan.AssetPath optionalAttacker, bool forBattle);
        public delegate void LoadReplayBytesDelegate(DalviVan.AssetPath replay);
        public delegate void MailListRecivedDelegate();
        public delegate void MailRewardConsumedDelegate(ulong id);
        public delegate void MapLoadedDelegate();
        public delegate void MapLoadedPrefabsDelegate();
        public delegate void MapLoadingStartedDelegate();
        public delegate void MergeAccountsCodeDelegate(bool result, string code);
        public delegate void MergeDetailsObtainedDelegate(bool result, string name, int castleLevel);
        public delegate void MergedAccountsResult(bool result);
        public delegate void MissionRewardCollectedDelegate(int missionId, string type);
        /// <summary>
        /// secondary defaults to false, so a call through this type may pass only the task ID.
        /// </summary>
        public delegate void NewSoloTaskDelegate(int taskID, bool secondary = false);
        public delegate void OpenGuildChestDelegate();
        #endregion

    }
}
