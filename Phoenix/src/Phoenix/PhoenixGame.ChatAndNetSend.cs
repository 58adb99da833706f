/*
 * Exposes chat events and wraps outgoing network requests for the game class. Chat subscriptions
 * are stored in backing delegate fields. The Invoke methods do not raise the events right away:
 * each adds a closure to m_cachedEvents, and handlers run only when that list is executed. The Net
 * methods forward their arguments to NetworkManager.Singleton, and several first raise a Waiting
 * flag that marks which reply is expected. The Protocol handlers react to server notices, and a
 * fresh connection starts by requesting the player's data.
 */
using System.Collections.Generic;

using DalviVan.GameFramework;
using static DalviVan.GameFramework.GameBase;
using Phoenix.NetProtocol;
using UnityEngine.SceneManagement;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        #region Events

        /// <summary>
        /// Every event here uses explicit accessors that add to or remove from a private delegate
        /// field, because the queued closures below read those fields directly rather than the
        /// events.
        /// </summary>
        public event ChatLoginDelegate ChatLogin
        {
            add { m_chatLogin += value; }
            remove { m_chatLogin -= value; }
        }

        public event ChatLogoutDelegate ChatLogout
        {
            add { m_chatLogout += value; }
            remove { m_chatLogout -= value; }
        }

        public event ChatDisconnectedDelegate ChatDisconnected
        {
            add { m_disconnectedFromChat += value; }
            remove { m_disconnectedFromChat -= value; }
        }

        public event ChatSendMessageDelegate ChatSendMessage
        {
            add { m_chatSendMessage += value; }
            remove { m_chatSendMessage -= value; }
        }

        public event ChatMessageRecivedDelegate ChatMessageRecived
        {
            add { m_chatMessageRecived += value; }
            remove { m_chatMessageRecived -= value; }
        }
        public event ConnectedToChatDelegate ConnectedToChat
        {
            add { m_connectedToChat += value; }
            remove { m_connectedToChat -= value; }
        }
        public event UserJoinedChatDelegate UserJoinedChat
        {
            add { m_userJoinedChat += value; }
            remove { m_userJoinedChat -= value; }
        }
        public event UserLeftChatDelegate UserLeftChat
        {
            add { m_userLeftChat += value; }
            remove { m_userLeftChat -= value; }
        }
        public event ChatPasswordRecivedDelegate ChatPasswordRecived
        {
            add { m_chatPasswordRecived += value; }
            remove { m_chatPasswordRecived -= value; }
        }
        public event RequestChatHistoryDelegate RequestChatHistory
        {
            add { m_requestChatHistory += value; }
            remove { m_requestChatHistory -= value; }
        }
        public event ChatHistoryDelegate ChatHistory
        {
            add { m_chatHistory += value; }
            remove { m_chatHistory -= value; }
        }
        public event ChatErrorDelegate ChatError
        {
            add { m_chatError += value; }
            remove { m_chatError -= value; }
        }

        /// <summary>
        /// The Invoke methods here are internal, so code in the same assembly can queue chat
        /// notifications that only subscribers outside it can observe.
        /// </summary>
        internal void InvokeChatLogin()
        {
            // The closure reads m_chatLogin when it runs, not when it is queued. A handler added
            // after this call but before the queue runs is still called, and one removed in
            // between is not. The null check covers the case where no handler is subscribed at
            // that moment.
            m_cachedEvents.Add(() => { if (m_chatLogin != null) m_chatLogin(); });
        }
        internal void InvokeChatLogout()
        {
            m_cachedEvents.Add(() => { if (m_chatLogout != null) m_chatLogout(); });
        }
        internal void InvokeChatSendMessage(string message, ChatRoom chatType)
        {
            // The message and chatType arguments are captured when the closure is created, so each
            // queued entry keeps its own values even if the method is called many times before the
            // queue runs.
            m_cachedEvents.Add(() => { if (m_chatSendMessage != null) m_chatSendMessage(message, chatType); });
        }
        internal void InvokeDisconnectedFromChat()
        {
            m_cachedEvents.Add(() => { if (m_disconnectedFromChat != null) m_disconnectedFromChat(); });
        }
        internal void InvokeChatMessageRecived(string from, string message, long userId, ChatRoom chatType)
        {
            // userId is passed through unchanged beside the display name, so handlers can tell
            // senders apart even when two share a from string.
            m_cachedEvents.Add(() => { if (m_chatMessageRecived != null) m_chatMessageRecived(from, message, userId, chatType); });
        }
        internal void InvokeConnectedToChat()
        {
            m_cachedEvents.Add(() => { if (m_connectedToChat != null) m_connectedToChat(); });
        }
        internal void InvokeUserJoinedChat(string userName, ChatRoom chatType)
        {
            m_cachedEvents.Add(() => { if (m_userJoinedChat != null) m_userJoinedChat(userName, chatType); });
        }
        internal void InvokeUserLeftChat(string userName, ChatRoom chatType)
        {
            m_cachedEvents.Add(() => { if (m_userLeftChat != null) m_userLeftChat(userName, chatType); });
        }
        internal void InvokeChatPasswordRecived(string password)
        {
            m_cachedEvents.Add(() => { if (m_chatPasswordRecived != null) m_chatPasswordRecived(password); });
        }
        internal void InvokeRequestChatHistory(ChatRoom chatType)
        {
            m_cachedEvents.Add(() => { if (m_requestChatHistory != null) m_requestChatHistory(chatType); });
        }
        internal void InvokeChatHistory(List<ChatItem> items, ChatRoom chatType)
        {
            // Only the list reference is captured. Handlers see the list as it is when the queued
            // action runs, so changes made to items after this call still reach them.
            m_cachedEvents.Add(() => { if (m_chatHistory != null) m_chatHistory(items, chatType); });
        }
        internal void InvokeChatError(string errorMsg)
        {
            m_cachedEvents.Add(() => { if (m_chatError != null) m_chatError(errorMsg); });
        }

        #endregion

        #region Net


        /// <summary>
        /// Each Waiting flag is set to true by the send method below that requests the matching
        /// data. It is set before or just after the request goes out, so callers can check whether
        /// that kind of reply has been asked for.
        /// </summary>
        public bool WaitingForPlayerBlob { get; set; }
        public bool WaitingForPvPBlob { get; set; }
       
        public bool WaitingForReplay { get; set; }
        public bool WaitingForTownPreview { get; set; }
        public bool WaitingForAsyncPvPLockEnds { get; set; }
        public long AsyncPvPLockEndTime { get; set; }

        /// <summary>
        /// In ReplayMode the command is dropped without notice and nothing is sent, so commands
        /// produced while a replay plays never reach the server.
        /// </summary>
        public override void SendCommandToServer(string commandLine)
        {
            if (GlobalGameState != GameState.ReplayMode)
             NetworkManager.Singleton.SendCommandToServer( commandLine );
        }

        public void SendReplayToServer(byte[] replay, ulong battleLogId, uint defenderId)
        {
            NetworkManager.Singleton.SendReplayToServer(replay, battleLogId, defenderId);
        }

        public void GetReplayFromServer(uint replayStorageId, ulong battleLogId)
        {
            // The flag is raised before the request is sent, so it is already true if the reply is
            // handled during or right after the call.
            WaitingForReplay = true;
            NetworkManager.Singleton.GetReplayFromServer(replayStorageId, battleLogId);
        }
        public void SendPvPLogRequest()
        {
            NetworkManager.Singleton.SendPvPLogsRequest();
        }

        public void SendStartBattle(uint defenderId, ulong revengeBattleId, uint attackerTHLevel, uint defenderTHLevel, bool withGhost)
        {
            NetworkManager.Singleton.SendStartBattle(defenderId, revengeBattleId, attackerTHLevel, defenderTHLevel, withGhost);
        }

        public void SendBattleResults(BattleResultData resultData)
        {
            NetworkManager.Singleton.SendBattleResults(resultData);
        }

        public void SendPvPBattleRequest(uint opponentId)
        {
            WaitingForPvPBlob = true;
            NetworkManager.Singleton.SendRequestPvPBattle(opponentId);
        }

        public void SendPvPGetRandomPlayerBlob(uint lastOpponentID)
        {
            // Asking for a random opponent clears any wait on the async PvP lock before raising
            // the PvP blob flag. The two flags are changed in that order, so afterwards only the
            // blob request counts as expected.
            WaitingForAsyncPvPLockEnds = false;

            WaitingForPvPBlob = true;
            NetworkManager.Singleton.SendPvPGetRandomPlayerBlob(lastOpponentID);
        }

        public void SendGetPlayerData()
        {
            // Also reached from Net_Connected, so every new connection raises this flag and
            // requests the player data.
            WaitingForPlayerBlob = true;
            NetworkManager.Singleton.SendGetPlayerData();
        }

        public void SendCreateGuild(string name, uint minPlayerRank, uint minCastleLevel, ulong banner, bool isPrivate, string message, bool isOpen)
        {
            NetworkManager.Singleton.SendCreateGuild(name, minPlayerRank, minCastleLevel, banner, isPrivate, message, isOpen);
        }

        public void SendDisbandGuild()
        {            
            // The guild to disband comes from Player.GuildID and not from a parameter, so this
            // always acts on the current player's guild.
            NetworkManager.Singleton.SendDisbandGuild(Player.GuildID);
        }

        public void SendGetPlayerGuild(uint playerId)
        {
            NetworkManager.Singleton.SendGetPlayerGuild(playerId);
        }

        public void SendGuildRemovePlayer(uint memberToRemove)
        {
            NetworkManager.Singleton.SendGuildRemovePlayer(memberToRemove);
        }

        public void SendGuildDemotePlayer(uint memberToDemote)
        {
            NetworkManager.Singleton.SendGuildDemotePlayer(memberToDemote);
        }

        public void SendGuildPromotePlayer(uint memberToPromote)
        {
            NetworkManager.Singleton.SendGuildPromotePlayer(memberToPromote);
        }

        public void SendApplyToGuild(uint guildId, string message)
        {
            NetworkManager.Singleton.SendApplyToGuild(guildId, message);
        }

        public void SendGuildAcceptRequest(uint memberToBeId)
        {
            NetworkManager.Singleton.SendGuildAcceptRequest(memberToBeId);
        }

        public void SendGuildRejectRequest(uint memberToRejectId)
        {
            NetworkManager.Singleton.SendGuildRejectRequest(memberToRejectId);
        }

        public void SendGuildGetPendingRequests(uint guildID)
        {
            // The day limit is not given by the caller; it is read from the current game data and
            // cast to uint for the request.
            NetworkManager.Singleton.SendGuildGetPendingRequests(guildID, (uint)CurrentGameData.GuildMaxDaysToFetchPendingRequests);
        }

        public void SendGuildGetMembers()
        {
            // Like SendDisbandGuild, the guild comes from Player.GuildID, so only the current
            // player's own guild members can be fetched this way.
            NetworkManager.Singleton.SendGuildGetMembers(Player.GuildID);
        }

        public void SendGetGuilds(uint from, uint num, EGuildSearchRequestOrder order, uint playerRank, string filter)
        {
            NetworkManager.Singleton.SendGetGuilds(from, num, order, playerRank, filter);
        }

        public void SendGetPlayerPreview(uint id)
        {
            WaitingForTownPreview = true;
            NetworkManager.Singleton.SendGetPlayerPreview(id);
        }

        public void SendGetPlayerFame(uint guildId, uint id)
        {
            // Raises WaitingForPlayerFame before sending; that property belongs to the class but
            // is declared outside this file.
            WaitingForPlayerFame = true;
            NetworkManager.Singleton.SendGetPlayerFame(guildId, id);
        }

        public void SendGetGuildChestState(uint playerId, uint guildId)
        {
            NetworkManager.Singleton.SendGetGuildChestState(playerId, guildId);
        }

        public void SendLeaveRequest(uint playerId, uint guildId)
        {
            NetworkManager.Singleton.SendLeaveRequest(playerId, guildId);
        }

        public void SendGetPlayersPendingRequests(uint playerId)
        {
            NetworkManager.Singleton.SendGetPlayersPendingRequests(playerId);
        }

        public void SendCancelPendingRequest(uint playerId, uint guildId)
        {
            NetworkManager.Singleton.SendCancelPendingRequest(playerId, guildId);
        }

        /// <summary>
        /// changeCost is forwarded with the new options, so whatever charge the caller computed
        /// travels with the request.
        /// </summary>
        public void SendGuildOptionsChange(uint guildId, string name, string message, bool isPrivate, ulong banner, uint minCastleLevel, uint minPlayerRank, uint changeCost, bool isOpen)
        {
            NetworkManager.Singleton.SendGuildOptionsChange(guildId, name, message, isPrivate, banner, minCastleLevel, minPlayerRank, changeCost, isOpen);
        }

        public void SendGuildGetProperties(int level)
        {
            NetworkManager.Singleton.SendGuildGetProperties(level);
        }

        public void SendGetGuildTasks(uint guildId)
        {
            NetworkManager.Singleton.SendGetGuildTasks(guildId);
        }

        public void SendTryLogin(ELoginContext loginContext)
        {
            NetworkManager.Singleton.SendTryLogin(loginContext);
        }

        /// <summary>
        /// From here on the methods have no access modifier, so they are private and can only be
        /// called from inside PhoenixGame.
        /// </summary>
        void SendRequestChatPassword()
        {
            NetworkManager.Singleton.SendRequestChatPassword();
        }

        void SendRequestMergeAccountsCode() 
        { 
            NetworkManager.Singleton.SendRequestMergeAccountsCode(); 
        }

        void SendGetCallToArmsStatus()
        {
            // Raises WaitingForCTADetails before the status request, in the same way as the other
            // Waiting flags.
            WaitingForCTADetails = true;
            NetworkManager.Singleton.SendGetCallToArmsStatus();
        }

        void SendCallToArms(uint receiver)
        { 
            NetworkManager.Singleton.SendCallToArms(receiver); 
        }

        void SendUseCallToArms() 
        {
            NetworkManager.Singleton.SendUseCallToArms();
        }

        void SendMergeAccountsCode(string code)
        {
            NetworkManager.Singleton.SendMergeAccountsCode(code);
        }

        void SendMergeAccountsRequest(string code) 
        {
            NetworkManager.Singleton.SendMergeAccountsRequest(code);
        }

        /// <summary>
        /// The current flag is forwarded unchanged to SendRequestCurrentLeagueData, so one method
        /// requests either kind of league data.
        /// </summary>
        void SendRequestPlayerLeagueData(bool current) 
        {
            NetworkManager.Singleton.SendRequestCurrentLeagueData( current );
        }

        void SendRequestGlobalPlayerRankingData() 
        { 
            NetworkManager.Singleton.SendRequestGlobalPlayerRankingData(); 
        }

        void SendRequestGlobalGuildRankingData() 
        { 
            NetworkManager.Singleton.SendRequestGlobalGuildRankingData(); 
        }
        void SendGetLeagueDetailsRequest()
        {
            NetworkManager.Singleton.SendGetLeagueDetailsRequest();
        }
        /// <summary>
        /// facebookid defaults to 0 when callers pass only the limit.
        /// </summary>
        void SendGetMailsRequest(uint limit, ulong facebookid = 0) 
        { 
            NetworkManager.Singleton.SendGetMailsRequest( limit, facebookid );
        }

        void SendGetSocialRecipients(long timestamp) 
        { 
            NetworkManager.Singleton.SendGetSocialRecipients( timestamp ); 
        }

        void SendGiftsToFriends(ulong fbId, List<ulong> recipientsIds) 
        { 
            NetworkManager.Singleton.SendSocialSendGifts( fbId, recipientsIds );
        }

        void SendGetSummonersCampDetailsRequest()
        {
            NetworkManager.Singleton.SendGetSummonersCampDetailsRequest();
            // Here the flag is raised after the request call instead of before it.
            WaitingForSCDetails = true;
        }

        void SendSummonersCampRecruit() 
        {
            NetworkManager.Singleton.SendSummonersCampRecruit();
        }

        void SendResetGuildChest(uint guildId)
        {
            NetworkManager.Singleton.SendResetGuildChest(guildId);
        }

        #endregion

        #region Protocol

        /// <summary>
        /// Reports the event to Analytics with no extra parameters and does nothing else.
        /// </summary>
        private void Net_WrongClient()
        {
            Analytics.SendEvent("wrongClient", null);
        }
        private void Net_Maintenance(uint minutesToEnd)
        {
            // Loads the scene at build index 0, which replaces the current scene; minutesToEnd is
            // not used.
            SceneManager.LoadScene(0);
        }
        private void Net_LoginFailed(CServer_LoginFailed failMsg)
        {
            // Analytics is sent only when the failure carries no Name. A failure with a Name is
            // ignored here.
            if (string.IsNullOrEmpty(failMsg.Name))
            {
                Analytics.SendEvent("loginFailed", null);
            }
        }
        private void Net_Connected()
        {
            // Reacts to a new connection by requesting the player data, which also sets
            // WaitingForPlayerBlob to true.
            SendGetPlayerData();
        }

        #endregion
    }
}
