/*
 * Keeps one client connection to a game server and the login state that goes with it, shared
 * through a lazily created singleton. ConnectToServer stores the host and port and calls
 * Reconnect, which opens the socket on a background thread, either at once or after a delay.
 * NetworkTick, which the owner must call regularly, ticks the client, sends the hello once the
 * socket is up, detects drops and starts automatic reconnects, and sends throttled ping and
 * keep-alive messages while authenticated. m_serverClient_ReceivedNetMessage steps
 * NetworkClientState from Handshaking through Authenticating to Authenticated, stores the session
 * and authentication info, raises the connection events and then forwards other traffic to
 * ReceivedNetMessage subscribers. Most Send methods build one request stamped with the stored
 * session info and drop it silently unless a connected, authenticated client exists.
 */
namespace Phoenix
{
    using Phoenix.Network;
    using Phoenix.NetProtocol;
    using System;
    using System.Threading;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    /// <summary>
    /// The connection, handshake and login state machine: NetworkClientState holds the current
    /// phase, and m_wasConnected records whether a login has succeeded since the last fresh
    /// connect. That flag decides whether a dropped socket triggers an automatic delayed reconnect
    /// and whether a later login compares bundle versions.
    /// </summary>
    public class NetworkManager
    {
        /// <summary>
        /// Signatures for the lifecycle events below. Each event is stored in a private delegate
        /// field so that the matching Invoke method can test for null and raise it without any
        /// subscriber.
        /// </summary>
        public delegate void AuthenticationInfoChangedDelegate(CAuthenticationInfo authInfo);

        public delegate void ConnectedDelegate();

        public delegate void ConnectingDelegate();

        public delegate void ConnectingFailedDelegate();

        public delegate void DisconnectedDelegate();

        public delegate void LoginFailedDelegate(CServer_LoginFailed failMsg);

        public delegate void MaintenanceDelegate(uint minutesToEnd);

        public delegate void ReconnectingDelegate();

        public delegate void WrongClientDelegate();

        /// <summary>
        /// Created on the first read of Singleton and never replaced afterwards.
        /// </summary>
        private static NetworkManager m_singleton;
        /// <summary>
        /// Background thread running ConnectThreadProc. Reconnect starts no second attempt while
        /// this thread is still alive.
        /// </summary>
        private Thread m_connectThread;
        /// <summary>
        /// Set to true when a login succeeds. While it is true, NetworkTick treats a lost socket as
        /// a drop to recover from, and the login handler reloads scene 0 if the server's bundle
        /// version has changed. Reconnect and DisconnectFromServer overwrite it from their
        /// arguments.
        /// </summary>
        private bool m_wasConnected;
        /// <summary>
        /// Last port passed to ConnectToServer. ConnectThreadProc reads it together with m_lastHost
        /// on every attempt, including automatic reconnects.
        /// </summary>
        private int m_lastPort;
        /// <summary>
        /// Adding a handler only subscribes it; the event is raised by InvokeConnectiong, which
        /// Reconnect calls for a first connect (initialConnect true).
        /// </summary>
        public event ConnectingDelegate Connecting
        {
            add { m_connecting += value; }
            remove { m_connecting -= value; }
        }

        /// <summary>
        /// Raised from ConnectThreadProc when Connect returns false. That call runs on the
        /// background connect thread, so handlers run there and not on the thread calling
        /// NetworkTick.
        /// </summary>
        public event ConnectingFailedDelegate ConnectingFailed
        {
            add { m_connectingFailed += value; }
            remove { m_connectingFailed = (ConnectingFailedDelegate)Delegate.Remove(m_connectingFailed, value); }
        }

        /// <summary>
        /// Raised by Reconnect instead of Connecting when initialConnect is false, as in the
        /// automatic reconnect from NetworkTick after a drop.
        /// </summary>
        public event ReconnectingDelegate Reconnecting
        {
            add { m_reconnecting += value; }
            remove { m_reconnecting = (ReconnectingDelegate)Delegate.Remove(m_reconnecting, value); }
        }

        /// <summary>
        /// Raised after each successful login, and also by Reconnect when it finds the client
        /// already authenticated, so a listener may receive it more than once for the same session.
        /// </summary>
        public event ConnectedDelegate Connected
        {
            add { m_connected += value; }
            remove { m_connected -= value; }
        }

        /// <summary>
        /// Raised only by NetworkTick, when the socket is found closed after a login has succeeded
        /// and the state is not one that blocks reconnecting.
        /// </summary>
        public event DisconnectedDelegate Disconnected
        {
            add { m_disconnected += value; }
            remove { m_disconnected -= value; }
        }

        /// <summary>
        /// Raised with the server's failure message. During login the connection is closed first;
        /// once authenticated, the event fires and the connection is kept.
        /// </summary>
        public event LoginFailedDelegate LoginFailed
        {
            add { m_loginFailed += value; }
            remove { m_loginFailed -= value; }
        }

        /// <summary>
        /// Raised after the server rejects this client during handshake or login. The state becomes
        /// WrongClient, which stops NetworkTick after its Tick call and makes Reconnect refuse.
        /// </summary>
        public event WrongClientDelegate WrongClient
        {
            add { m_wrongClient += value; }
            remove { m_wrongClient -= value; }
        }

        /// <summary>
        /// Carries the estimated time taken from the server's maintenance message, in the unit of
        /// the delegate's minutesToEnd parameter.
        /// </summary>
        public event MaintenanceDelegate Maintenance
        {
            add { m_maintenance += value; }
            remove { m_maintenance = (MaintenanceDelegate)Delegate.Remove(m_maintenance, value); }
        }

        /// <summary>
        /// Raised only when a login-succeeded message arrives while the client is already
        /// authenticated. The first login raises Connected instead.
        /// </summary>
        public event AuthenticationInfoChangedDelegate AuthenticationInfoChanged
        {
            add { m_authenticationInfoChanged += value; }
            remove { m_authenticationInfoChanged -= value; }
        }

        /// <summary>
        /// Receives every incoming message that arrives after authentication and is not handled
        /// here (a repeated login reply, a login failure or a pong).
        /// </summary>
        public event ServerClient.ReceivedNetMessageDelegate ReceivedNetMessage;
        private ConnectingDelegate m_connecting;
        private ConnectingFailedDelegate m_connectingFailed;
        private ReconnectingDelegate m_reconnecting;
        private ConnectedDelegate m_connected;
        private DisconnectedDelegate m_disconnected;
        private LoginFailedDelegate m_loginFailed;
        private WrongClientDelegate m_wrongClient;
        private MaintenanceDelegate m_maintenance;
        private AuthenticationInfoChangedDelegate m_authenticationInfoChanged;
        /// <summary>
        /// Ping interval of 10,000 ms, the threshold SendPing compares its elapsed milliseconds
        /// against.
        /// </summary>
        private const int KEEP_PING_PERIOD_IN_MILISEC = 10000;
        /// <summary>
        /// Keep-alive interval of 30,000 ms, the threshold SendKeepAlive compares against.
        /// </summary>
        private const int KEEP_ALIVE_PERIOD_IN_MILISEC = 30000;
        /// <summary>
        /// Replaced with a new instance on every connection attempt that Reconnect actually starts.
        /// It stays null until the first attempt, and NetworkTick does nothing while it is null.
        /// </summary>
        private ServerClient m_serverClient;
        /// <summary>
        /// DateTime.Now ticks (100 ns units) of the last ping sent. It starts at 0, so the first
        /// authenticated tick always sends a ping because the current tick count is far beyond the
        /// interval.
        /// </summary>
        private long m_lastPingTimestamp;
        /// <summary>
        /// Same unit and start value as m_lastPingTimestamp, but used by SendKeepAlive.
        /// </summary>
        private long m_lastKeepAliveTimestamp;
        /// <summary>
        /// Taken from the server's hello reply during handshake and copied into every later
        /// request. Until then it holds the default value.
        /// </summary>
        private CSessionInfo m_sessionInfo;
        /// <summary>
        /// Set from each login-succeeded message that carries authentication info. It remains null
        /// until the first one, so members that read AccountId from it directly depend on a
        /// completed login.
        /// </summary>
        private CAuthenticationInfo m_authenticationInfo;
        /// <summary>
        /// Returns 0 when the state is anything other than Authenticated, so a caller never reads
        /// the account id of a lost session through this property.
        /// </summary>
        public uint AccountId
        {
            get { return !IsAuthenticated ?
                        0 :
                        m_authenticationInfo.AccountId; }
        }

        /// <summary>
        /// Updated from every first login reply. On a login after reconnecting (m_wasConnected
        /// true), a different value from the server reloads scene 0 before the new value is stored.
        /// </summary>
        public uint BundleVersion { get; set; }

        /// <summary>
        /// Created on first access by CreateSingleton. Later reads return the same instance.
        /// </summary>
        public static NetworkManager Singleton
        {
            get
            {
                if (m_singleton == null)
                {
                    CreateSingleton();
                }
                return m_singleton;
            }
        }

        /// <summary>
        /// Round-trip time in milliseconds, recomputed from each pong message while authenticated.
        /// </summary>
        public int Latency { get; set; }
        /// <summary>
        /// The identity values below can be set from outside but are only read inside this class,
        /// by SendTryLogin, where null strings become empty strings and unset numbers stay 0.
        /// </summary>
        public string GoogleId { private get; set; }
        public string AppleId { private get; set; }
        public ulong FacebookId { private get; set; }
        public ulong SteamId { private get; set; }
        public string Email { private get; set; }
        public string FullName { private get; set; }
        /// <summary>
        /// Current phase of the connection. Both the connect thread and the message handler write
        /// it, and most other members branch on it.
        /// </summary>
        public NetworkClientState NetworkClientState { get; set; }

        /// <summary>
        /// When true, every guarded Send method returns without sending. The handshake, login,
        /// ping, keep-alive and the unguarded blob requests still go out.
        /// </summary>
        public bool SkipSendingToServer { get; set; }

        /// <summary>
        /// Only the Authenticated state counts. A login-succeeded message sets that state even when
        /// it carries no authentication info.
        /// </summary>
        public bool IsAuthenticated
        {
            get { return NetworkClientState == NetworkClientState.Authenticated; }
        }

        /// <summary>
        /// False until authentication info has been stored by a login reply. After that it reflects
        /// the server's flag, even if the connection later drops.
        /// </summary>
        public bool IsMultiplatformAccount
        {
            get
            {
                return m_authenticationInfo == null ?
                        false :
                        m_authenticationInfo.Multiplatform;
            }
        }

        private static void CreateSingleton()
        {
            m_singleton = new NetworkManager();
        }

        /// <summary>
        /// Each Invoke method checks its delegate field for null before calling it, because raising
        /// an event with no subscribers would throw. Handlers run on whichever thread calls the
        /// Invoke method.
        /// </summary>
        internal void InvokeConnectiong()
        {
            if (m_connecting != null)
            {
                m_connecting.Invoke();
            }
        }

        /// <summary>
        /// Called from ConnectThreadProc, so subscribers run on the background connect thread.
        /// </summary>
        internal void InvokeConnectiongFailed()
        {
            if (m_connectingFailed != null)
            {
                m_connectingFailed.Invoke();
            }
        }

        internal void InvokeReconnectiong()
        {
            if (m_reconnecting != null)
            {
                m_reconnecting.Invoke();
            }
        }

        /// <summary>
        /// Reached from the login handler on a first successful login and from Reconnect when the
        /// client is already authenticated.
        /// </summary>
        internal void InvokeConnected()
        {
            if (m_connected != null)
            {
                m_connected.Invoke();
            }
        }

        /// <summary>
        /// Called only by NetworkTick, just before it starts a delayed reconnect.
        /// </summary>
        internal void InvokeDisconnected()
        {
            if (m_disconnected != null)
            {
                m_disconnected.Invoke();
            }
        }

        /// <summary>
        /// The message passed on is the server's failure message, cast from the incoming object.
        /// </summary>
        internal void InvokeLoginFailed(CServer_LoginFailed failMsg)
        {
            if (m_loginFailed != null)
            {
                m_loginFailed.Invoke(failMsg);
            }
        }

        internal void InvokeWrongClient()
        {
            if (m_wrongClient != null)
            {
                m_wrongClient();
            }
        }

        /// <summary>
        /// minutesToEnd is the server's EstimatedTime value from the maintenance message, passed
        /// through unchanged.
        /// </summary>
        internal void InvokeMaintenance(uint minutesToEnd)
        {
            if (m_maintenance != null)
            {
                m_maintenance(minutesToEnd);
            }
        }

        /// <summary>
        /// authInfo is the new authentication info from a repeated login reply. The same object has
        /// already been stored in m_authenticationInfo by ProcessLoginSucceeded.
        /// </summary>
        internal void InvokeAuthenticationInfoChanged(CAuthenticationInfo authInfo)
        {
            if (m_authenticationInfoChanged != null)
            {
                m_authenticationInfoChanged(authInfo);
            }
        }

        /// <summary>
        /// Empty until ConnectToServer receives a non-empty host. Every connection attempt,
        /// including automatic reconnects, uses this value.
        /// </summary>
        private string m_lastHost = "";
        /// <summary>
        /// Starts in state None, which Reconnect treats as neither busy nor refused, so the first
        /// connect can proceed.
        /// </summary>
        public NetworkManager()
        {
            NetworkClientState = NetworkClientState.None;
        }

        /// <summary>
        /// Logs first, then ignores a null or empty host or port 0 without raising any event. A
        /// valid call always starts with no delay and with m_wasConnected reset to false, so the
        /// next login is treated as a first login and skips the bundle version check.
        /// </summary>
        public void ConnectToServer(string host, int port)
        {
            Debug.Log($"NetworkManager.ConnectToServer: {host}:{port}");
            if (string.IsNullOrEmpty(host) || port == 0)
            {
                return;
            }
            m_lastHost = host;
            m_lastPort = port;
            Reconnect(true, false);
        }

        /// <summary>
        /// The guard tests m_serverClient for null before reading Connected. Each following Send
        /// method repeats the same four conditions, either as an early return or as a wrapping if.
        /// </summary>
        public void SendCommandToServer(string commandLine)
        {
            if (m_serverClient == null || !m_serverClient.Connected
               || SkipSendingToServer || !IsAuthenticated)
            {
                return;
            }

            // The command text is sent as given, together with the session info and the logged-in
            // account id.
            CClient_ExecCommand command = new CClient_ExecCommand();
            command.SessionInfo = m_sessionInfo;
            command.Command = commandLine;
            command.PlayerId = m_authenticationInfo.AccountId;
            // The message type is an integer cast to EMessageType. The value must match the one
            // the server expects for this request type.
            m_serverClient.SendMessage((EMessageType)522, command);
        }

        /// <summary>
        /// Sends a recorded battle replay for the battle log entry. The protocol version is read
        /// from the current game data at send time, not passed in by the caller.
        /// </summary>
        public void SendReplayToServer(byte[] replay, ulong battleLogId, uint defenderId)
        {
            if (m_serverClient == null || !m_serverClient.Connected
               || SkipSendingToServer || !IsAuthenticated)
            {
                return;
            }

            CClient_PvPSendReplay sendReplay = new CClient_PvPSendReplay();
            sendReplay.SessionInfo = m_sessionInfo;
            sendReplay.Replay = replay;
            sendReplay.BattleLogId = battleLogId;
            sendReplay.ReplayProtocolVer = PhoenixGame.CurrentGameData.ReplayProtocolVerAndPlatform;
            sendReplay.DefenderId = defenderId;
            m_serverClient.SendMessage((EMessageType)771, sendReplay);
        }

        /// <summary>
        /// Requests a stored replay by storage id and battle log id. Unlike most requests here, no
        /// player id is attached.
        /// </summary>
        public void GetReplayFromServer(uint replayStorageId, ulong battleLogId)
        {
            if (m_serverClient == null || !m_serverClient.Connected
               || SkipSendingToServer || !IsAuthenticated)
            {
                return;
            }

            CClient_PvPGetReplay getReplay = new CClient_PvPGetReplay();
            getReplay.SessionInfo = m_sessionInfo;
            getReplay.ReplayStorageId = replayStorageId;
            getReplay.BattleLogId = battleLogId;
            m_serverClient.SendMessage((EMessageType)772, getReplay);
        }

        /// <summary>
        /// Asks for the battle log of the logged-in account.
        /// </summary>
        public void SendPvPLogsRequest()
        {
            if (m_serverClient == null || !m_serverClient.Connected
               || SkipSendingToServer || !IsAuthenticated)
            {
                return;
            }

            CClient_PvPGetBattlesLog getLogs = new CClient_PvPGetBattlesLog();
            getLogs.SessionInfo = m_sessionInfo;
            getLogs.PlayerId = m_authenticationInfo.AccountId;
            m_serverClient.SendMessage((EMessageType)774, getLogs);
        }

        /// <summary>
        /// Copies the attacker and defender loot totals and percentages from resultData, with the
        /// logged-in account as attacker. Each looted-building list is then filtered so that only
        /// factory buildings are sent, as their unique id and updated production time.
        /// </summary>
        public void SendBattleResults(BattleResultData resultData)
        {
            if (m_serverClient == null || !m_serverClient.Connected
               || SkipSendingToServer || !IsAuthenticated)
            {
                return;
            }

            CClient_BattleResult battleResult = new CClient_BattleResult();
            battleResult.SessionInfo = m_sessionInfo;
            battleResult.AttackerId = m_authenticationInfo.AccountId;
            battleResult.DefenderId = resultData.DefenderId;
            battleResult.BattleId = resultData.BattleId;
            battleResult.IsGhost = resultData.IsGhost;
            battleResult.AttackerWon = resultData.AttackerWon;
            battleResult.AttackerContainerGoldLoot = resultData.AttackerGoldContainersLoot;
            battleResult.AttackerContainerElixirLoot = resultData.AttackerElixirContainersLoot;
            battleResult.AttackerFactoriesGoldLoot = resultData.AttackerGoldFactoriesLoot;
            battleResult.AttackerFactoriesElixirLoot = resultData.AttackerElixirFactoriesLoot;
            battleResult.AttackerPercentage = resultData.AttackerPercentage;
            battleResult.DefenderContainerGoldLoot = resultData.DefenderGoldContainersLoot;
            battleResult.DefenderContainerElixirLoot = resultData.DefenderElixirContainersLoot;
            battleResult.DefenderFactoriesGoldLoot = resultData.DefenderGoldFactoriesLoot;
            battleResult.DefenderFactoriesElixirLoot = resultData.DefenderElixirFactoriesLoot;
            battleResult.DefenderPercentage = resultData.DefenderPercentage;

            // Non-factory entries are skipped. For example, three attacker entries of which only
            // the second is a factory add exactly one LootedFactory to AttackerFactories.
            for (int i = 0; i < resultData.AttackerLootedBuildings.Count; i++)
            {
                if (resultData.AttackerLootedBuildings[i].IsFactory)
                {
                    LootedFactory looted = new LootedFactory();
                    looted.UniqueId = resultData.AttackerLootedBuildings[i].MapBuilding.UniqueID;
                    looted.UpdatedTimestamp = resultData.AttackerLootedBuildings[i].UpdatedProductionTime;
                    battleResult.AttackerFactories.Add(looted);
                }
            }

            // Same filtering for the defender's list, feeding DefenderFactories.
            for (int i = 0; i < resultData.DefenderLootedBuildings.Count; i++)
            {
                if (resultData.DefenderLootedBuildings[i].IsFactory)
                {
                    LootedFactory looted = new LootedFactory();
                    looted.UniqueId = resultData.DefenderLootedBuildings[i].MapBuilding.UniqueID;
                    looted.UpdatedTimestamp = resultData.DefenderLootedBuildings[i].UpdatedProductionTime;
                    battleResult.DefenderFactories.Add(looted);
                }
            }

            m_serverClient.SendMessage((EMessageType)523, battleResult);
        }

        /// <summary>
        /// Uses a positive condition instead of an early return, but the condition is the same four
        /// checks as the other guarded methods. The logged-in account is the attacker, and a
        /// revenge battle id is passed through as given.
        /// </summary>
        public void SendStartBattle(uint defenderId, ulong revengeBattleId,
                                    uint attackerTHLevel, uint defenderTHlevel, bool withGhost)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_PvPStartBattle startBattle = new CClient_PvPStartBattle();
                startBattle.SessionInfo = m_sessionInfo;
                startBattle.AttackerId = m_authenticationInfo.AccountId;
                startBattle.DefenderId = defenderId;
                startBattle.RevengeBattleId = revengeBattleId;
                startBattle.AttackerTHLevel = attackerTHLevel;
                startBattle.DefenderTHLevel = defenderTHlevel;
                startBattle.IsDefenderGhost = withGhost;
                m_serverClient.SendMessage((EMessageType)776, startBattle);
            }
        }

        /// <summary>
        /// Names an opponent for a battle on behalf of the logged-in account.
        /// </summary>
        public void SendRequestPvPBattle(uint opponentId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {                
                CClient_PvPBattleOponent pvpOponent = new CClient_PvPBattleOponent();
                pvpOponent.SessionInfo = m_sessionInfo;
                pvpOponent.PlayerId = m_authenticationInfo.AccountId;
                pvpOponent.OpponentId = opponentId;
                m_serverClient.SendMessage((EMessageType)778, pvpOponent);
            }
        }

        /// <summary>
        /// The creator is always the logged-in account. Every guild setting is passed through
        /// unchecked, so limits on name length, ranks or levels are left to the server.
        /// </summary>
        public void SendCreateGuild(string name, uint minPlayerRank, uint minCastleLevel,
                                    ulong banner, bool isPrivate, string message, bool isOpen)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_CreateGuild createGuild = new CClient_CreateGuild();
                createGuild.SessionInfo = m_sessionInfo;
                createGuild.PlayerId = m_authenticationInfo.AccountId;
                createGuild.Name = name;
                createGuild.MinPlayerRank = minPlayerRank;
                createGuild.MinCastleLevel = minCastleLevel;
                createGuild.Banner = banner;
                createGuild.Private = isPrivate;
                createGuild.Message = message;
                createGuild.Open = isOpen;
                m_serverClient.SendMessage((EMessageType)780, createGuild);
            }
        }

        /// <summary>
        /// The logged-in account is sent as the guild master of the guild being disbanded.
        /// </summary>
        public void SendDisbandGuild(uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_DisbandGuild disbandGuild = new CClient_DisbandGuild();
                disbandGuild.SessionInfo = m_sessionInfo;
                disbandGuild.GuildMasterId = m_authenticationInfo.AccountId;
                disbandGuild.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)782, disbandGuild);
            }
        }

        /// <summary>
        /// Looks up the guild of any player, identified by playerId, not only the logged-in one.
        /// </summary>
        public void SendGetPlayerGuild(uint playerId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetPlayerGuild getPlayerGuild = new CClient_GetPlayerGuild();
                getPlayerGuild.SessionInfo = m_sessionInfo;
                getPlayerGuild.PlayerId = playerId;
                m_serverClient.SendMessage((EMessageType)784, getPlayerGuild);
            }
        }

        /// <summary>
        /// The logged-in account is sent as the acting player and playerToRemove as the member
        /// affected. The demote, promote, accept and reject requests below use the same pairing.
        /// </summary>
        public void SendGuildRemovePlayer(uint playerToRemove)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildRemoveMember removePlayer = new CClient_GuildRemoveMember();
                removePlayer.SessionInfo = m_sessionInfo;
                removePlayer.PlayerId = m_authenticationInfo.AccountId;
                removePlayer.MemberId = playerToRemove;
                m_serverClient.SendMessage((EMessageType)786, removePlayer);
            }
        }

        public void SendGuildDemotePlayer(uint playerToDemote)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildDemoteMember demotePlayer = new CClient_GuildDemoteMember();
                demotePlayer.SessionInfo = m_sessionInfo;
                demotePlayer.PlayerId = m_authenticationInfo.AccountId;
                demotePlayer.MemberId = playerToDemote;
                m_serverClient.SendMessage((EMessageType)790, demotePlayer);
            }
        }

        public void SendGuildPromotePlayer(uint playerToPromote)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildPromoteMember promotePlayer = new CClient_GuildPromoteMember();
                promotePlayer.SessionInfo = m_sessionInfo;
                promotePlayer.PlayerId = m_authenticationInfo.AccountId;
                promotePlayer.MemberId = playerToPromote;
                m_serverClient.SendMessage((EMessageType)788, promotePlayer);
            }
        }

        /// <summary>
        /// Sends a join request with a free-text message from the logged-in account to the given
        /// guild.
        /// </summary>
        public void SendApplyToGuild(uint guildId, string message)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildSendRequest guildApply = new CClient_GuildSendRequest();
                guildApply.SessionInfo = m_sessionInfo;
                guildApply.PlayerId = m_authenticationInfo.AccountId;
                guildApply.GuildId = guildId;
                guildApply.Message = message;
                m_serverClient.SendMessage((EMessageType)792, guildApply);
            }
        }

        public void SendGuildAcceptRequest(uint memberToBeId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildAcceptRequest guildAccept = new CClient_GuildAcceptRequest();
                guildAccept.SessionInfo = m_sessionInfo;
                guildAccept.PlayerId = m_authenticationInfo.AccountId;
                guildAccept.MemberId = memberToBeId;
                m_serverClient.SendMessage((EMessageType)794, guildAccept);
            }
        }

        public void SendGuildRejectRequest(uint memberToRejectId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildRejectRequest rejectMember = new CClient_GuildRejectRequest();
                rejectMember.SessionInfo = m_sessionInfo;
                rejectMember.PlayerId = m_authenticationInfo.AccountId;
                rejectMember.MemberId = memberToRejectId;
                m_serverClient.SendMessage((EMessageType)796, rejectMember);
            }
        }

        /// <summary>
        /// withinDays is sent as the request's Days field, which limits the pending requests the
        /// server should return.
        /// </summary>
        public void SendGuildGetPendingRequests(uint guildId, uint withinDays)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildGetPendingRequests getRequests = new CClient_GuildGetPendingRequests();
                getRequests.SessionInfo = m_sessionInfo;
                getRequests.GuildId = guildId;
                getRequests.Days = withinDays;
                m_serverClient.SendMessage((EMessageType)798, getRequests);
            }
        }

        /// <summary>
        /// Requests the member list of a guild; only the session info and guild id are sent.
        /// </summary>
        public void SendGuildGetMembers(uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildMembers guildMembers = new CClient_GetGuildMembers();
                guildMembers.SessionInfo = m_sessionInfo;
                guildMembers.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)800, guildMembers);
            }
        }

        /// <summary>
        /// Paged search: RangeFrom is the starting offset and Num the page size, so from 20 with
        /// num 10 asks for the next ten results after the first twenty. The order, player rank and
        /// filter text are passed through unchanged.
        /// </summary>
        public void SendGetGuilds(uint from,
                                         uint num,
                                         EGuildSearchRequestOrder order,
                                         uint playerRank,
                                         string filter)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildSearchRequest getGuilds = new CClient_GuildSearchRequest();
                getGuilds.SessionInfo = m_sessionInfo;
                getGuilds.RangeFrom = from;
                getGuilds.Num = num;
                getGuilds.Order = order;
                getGuilds.PlayerRank = playerRank;
                getGuilds.Filter = filter;
                m_serverClient.SendMessage((EMessageType)804, getGuilds);
            }
        }

        /// <summary>
        /// Requests another player's preview by id; the logged-in account id is not attached.
        /// </summary>
        public void SendGetPlayerPreview(uint id)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildPlayer getPlayer = new CClient_GetGuildPlayer();
                getPlayer.SessionInfo = m_sessionInfo;
                getPlayer.PlayerId = id;
                m_serverClient.SendMessage((EMessageType)805, getPlayer);
            }
        }

        /// <summary>
        /// Requests the fame of a given player within a given guild.
        /// </summary>
        public void SendGetPlayerFame(uint guildId, uint id)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildPlayerFame getFame = new CClient_GetGuildPlayerFame();
                getFame.SessionInfo = m_sessionInfo;
                getFame.GuildId = guildId;
                getFame.PlayerId = id;
                m_serverClient.SendMessage((EMessageType)807, getFame);
            }
        }

        /// <summary>
        /// From here to SendCancelPendingRequest the player id is supplied by the caller rather
        /// than taken from the logged-in account.
        /// </summary>
        public void SendGetGuildChestState(uint playerId, uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildChestState state = new CClient_GetGuildChestState();
                state.SessionInfo = m_sessionInfo;
                state.PlayerId = playerId;
                state.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)812, state);
            }
        }

        /// <summary>
        /// Leaves the guild for the player id the caller passes in.
        /// </summary>
        public void SendLeaveRequest(uint playerId, uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildLeave leaveGuild = new CClient_GuildLeave();
                leaveGuild.SessionInfo = m_sessionInfo;
                leaveGuild.PlayerId = playerId;
                leaveGuild.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)819, leaveGuild);
            }
        }

        /// <summary>
        /// Asks for the guild join requests that the given player still has open.
        /// </summary>
        public void SendGetPlayersPendingRequests(uint playerId)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildPlayerGetGuildReq playerGetRequest = new CClient_GuildPlayerGetGuildReq();
                playerGetRequest.SessionInfo = m_sessionInfo;
                playerGetRequest.PlayerId = playerId;
                m_serverClient.SendMessage((EMessageType)822, playerGetRequest);
            }
        }

        /// <summary>
        /// Withdraws the given player's pending request to the given guild.
        /// </summary>
        public void SendCancelPendingRequest(uint playerId, uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected
                && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildPlayerCancelGuildReq cancelRequest = new CClient_GuildPlayerCancelGuildReq();
                cancelRequest.SessionInfo = m_sessionInfo;
                cancelRequest.PlayerId = playerId;
                cancelRequest.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)824, cancelRequest);
            }
        }

        /// <summary>
        /// Sends the full option set at once, with changeCost included, so a caller changing one
        /// option must resend the current values of all the others.
        /// </summary>
        public void SendGuildOptionsChange(uint guildId, string name, string message,
                                                        bool isPrivate, ulong banner, uint minCastleLevel,
                                                        uint minPlayerRank, uint changeCost, bool isOpen)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GuildChangeOptions changeOptions = new CClient_GuildChangeOptions();
                changeOptions.SessionInfo = m_sessionInfo;
                changeOptions.PlayerId = m_authenticationInfo.AccountId;
                changeOptions.GuildId = guildId;
                changeOptions.Name = name;
                changeOptions.Message = message;
                changeOptions.Private = isPrivate;
                changeOptions.Banner = banner;
                changeOptions.MinCastleLevel = minCastleLevel;
                changeOptions.MinPlayerRank = minPlayerRank;
                changeOptions.ChangeCost = changeCost;
                changeOptions.Open = isOpen;
                m_serverClient.SendMessage((EMessageType)820, changeOptions);
            }
        }

        /// <summary>
        /// The int level is cast to uint, so a negative value wraps around; for example -1 becomes
        /// 4294967295.
        /// </summary>
        public void SendGuildGetProperties(int level)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildProperties getProperties = new CClient_GetGuildProperties();
                getProperties.SessionInfo = m_sessionInfo;
                getProperties.GuildLevel = (uint)level;
                m_serverClient.SendMessage((EMessageType)843, getProperties);
            }
        }

        /// <summary>
        /// Requests the task list of one guild by id.
        /// </summary>
        public void SendGetGuildTasks(uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildTasks getTasks = new CClient_GetGuildTasks();
                getTasks.SessionInfo = m_sessionInfo;
                getTasks.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)845, getTasks);
            }
        }

        /// <summary>
        /// Asks the server for a chat password for the logged-in account. Any reply reaches
        /// ReceivedNetMessage subscribers.
        /// </summary>
        public void SendRequestChatPassword()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetChatPassword chatRequest = new CClient_GetChatPassword();
                chatRequest.SessionInfo = m_sessionInfo;
                chatRequest.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)817, chatRequest);
            }
        }

        /// <summary>
        /// One of three account-merge requests, each carrying the logged-in account id: this one
        /// requests a code, SendMergeAccountsCode submits a code and SendMergeAccountsRequest
        /// approves a merge with a code.
        /// </summary>
        public void SendRequestMergeAccountsCode()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GenerateMergingCode mergeAccRequest = new CClient_GenerateMergingCode();
                mergeAccRequest.SessionInfo = m_sessionInfo;
                mergeAccRequest.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)266, mergeAccRequest);
            }
        }

        /// <summary>
        /// The call-to-arms requests below all use the logged-in account as the sender or user.
        /// </summary>
        public void SendGetCallToArmsStatus()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetCallToArmsStatus callToArmsStatus = new CClient_GetCallToArmsStatus();
                callToArmsStatus.SessionInfo = m_sessionInfo;
                callToArmsStatus.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)840, callToArmsStatus);
            }
        }

        /// <summary>
        /// Names a receiving player and sends the logged-in account as SenderPlayerId.
        /// </summary>
        public void SendCallToArms(uint receiver)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_SendCallToArms callToArmsStatus = new CClient_SendCallToArms();
                callToArmsStatus.SessionInfo = m_sessionInfo;
                callToArmsStatus.SenderPlayerId = m_authenticationInfo.AccountId;
                callToArmsStatus.ReceiverPlayerId = receiver;
                m_serverClient.SendMessage((EMessageType)842, callToArmsStatus);
            }
        }

        public void SendUseCallToArms()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_UseCallToArms callToArmsConsume = new CClient_UseCallToArms();
                callToArmsConsume.SessionInfo = m_sessionInfo;
                callToArmsConsume.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)863, callToArmsConsume);
            }
        }

        /// <summary>
        /// Submits a merge code; the server's reply comes back through ReceivedNetMessage.
        /// </summary>
        public void SendMergeAccountsCode(string code)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_SendMergeCode mergeCode = new CClient_SendMergeCode();
                mergeCode.SessionInfo = m_sessionInfo;
                mergeCode.PlayerId = m_authenticationInfo.AccountId;
                mergeCode.MergingCode = code;
                m_serverClient.SendMessage((EMessageType)270, mergeCode);
            }
        }

        /// <summary>
        /// Approves a merge with the given code, using a different message type from
        /// SendMergeAccountsCode.
        /// </summary>
        public void SendMergeAccountsRequest(string code)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_ApproveMerging mergeRequest = new CClient_ApproveMerging();
                mergeRequest.SessionInfo = m_sessionInfo;
                mergeRequest.PlayerId = m_authenticationInfo.AccountId;
                mergeRequest.MergingCode = code;
                m_serverClient.SendMessage((EMessageType)268, mergeRequest);
            }
        }

        /// <summary>
        /// current is passed through as the request's Current flag.
        /// </summary>
        public void SendRequestCurrentLeagueData(bool current)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetPlayerLeagueData request = new CClient_GetPlayerLeagueData();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                request.Current = current;
                m_serverClient.SendMessage((EMessageType)827, request);
            }
        }

        /// <summary>
        /// Carries only the session info; no player id is attached.
        /// </summary>
        public void SendRequestGlobalPlayerRankingData()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetPlayerGlobalRankData request = new CClient_GetPlayerGlobalRankData();
                request.SessionInfo = m_sessionInfo;
                m_serverClient.SendMessage((EMessageType)829, request);
            }
        }

        /// <summary>
        /// Same shape as the player ranking request, but for guild rankings.
        /// </summary>
        public void SendRequestGlobalGuildRankingData()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetGuildGlobalRankData request = new CClient_GetGuildGlobalRankData();
                request.SessionInfo = m_sessionInfo;
                m_serverClient.SendMessage((EMessageType)831, request);
            }
        }

        /// <summary>
        /// Requests league details for the logged-in account.
        /// </summary>
        public void SendGetLeagueDetailsRequest()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetPlayerLeagueDetails request = new CClient_GetPlayerLeagueDetails();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)833, request);
            }
        }

        /// <summary>
        /// Requests the mail list of the logged-in account, capped at limit, with the caller's
        /// social id attached.
        /// </summary>
        public void SendGetMailsRequest(uint limit, ulong facebookId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetPlayerMailList request = new CClient_GetPlayerMailList();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                request.Limit = limit;
                request.FacebookId = facebookId;
                m_serverClient.SendMessage((EMessageType)825, request);
            }
        }

        /// <summary>
        /// timestamp is sent as SocialTimestamp alongside the logged-in account id.
        /// </summary>
        public void SendGetSocialRecipients(long timestamp)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetSocialRecipients request = new CClient_GetSocialRecipients();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                request.SocialTimestamp = timestamp;
                m_serverClient.SendMessage((EMessageType)838, request);
            }
        }

        /// <summary>
        /// Recipient ids are appended one by one to the request's own list, in the caller's order.
        /// An empty list still sends a request with no recipients.
        /// </summary>
        public void SendSocialSendGifts(ulong facebookId, System.Collections.Generic.List<ulong> recipientsIds)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_SendSocialGifts request = new CClient_SendSocialGifts();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                request.FacebookId = facebookId;
                for (int i = 0; i < recipientsIds.Count; i++)
                {
                    request.RecipientsIds.Add(recipientsIds[i]);
                }

                m_serverClient.SendMessage((EMessageType)524, request);
            }
        }

        /// <summary>
        /// Both summoners-camp requests carry only the session info and the logged-in account id.
        /// </summary>
        public void SendGetSummonersCampDetailsRequest()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_GetSummonersCampDetails request = new CClient_GetSummonersCampDetails();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)835, request);
            }
        }

        public void SendSummonersCampRecruit()
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_SummonersCampRecruit request = new CClient_SummonersCampRecruit();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                m_serverClient.SendMessage((EMessageType)837, request);
            }
        }

        /// <summary>
        /// Sends the logged-in account as the player and guildId as the guild whose chest is reset.
        /// </summary>
        public void SendResetGuildChest(uint guildId)
        {
            if (m_serverClient != null && m_serverClient.Connected && !SkipSendingToServer && IsAuthenticated)
            {
                CClient_ResetGuildChest request = new CClient_ResetGuildChest();
                request.SessionInfo = m_sessionInfo;
                request.PlayerId = m_authenticationInfo.AccountId;
                request.GuildId = guildId;
                m_serverClient.SendMessage((EMessageType)525, request);
            }
        }

        /// <summary>
        /// Closes the socket only if it is open, then sets the state to None. With keepWasConnected
        /// true, the next NetworkTick sees a closed socket after a login and starts a delayed
        /// reconnect with a Disconnected event. With false, that tick only moves the state to
        /// NotConnected. Either way, state None lets Reconnect start a new attempt, even after a
        /// refused login.
        /// </summary>
        public void DisconnectFromServer(bool keepWasConnected)
        {
            if ((m_serverClient != null) && m_serverClient.Connected)
            {
                m_serverClient.Disconnect();
            }

            m_wasConnected = keepWasConnected;
            NetworkClientState = NetworkClientState.None;
        }

        /// <summary>
        /// Subscribed by ConnectThreadProc to the client it has just connected. Before the state
        /// switch, it handles the one message type that is processed in every state.
        /// </summary>
        private void m_serverClient_ReceivedNetMessage(EMessageType msgType, object netMessage)
        {
            // Processed in any state: the game's battle-maintenance flag is set to the opposite of
            // the server's IsPvPEnabled value, and nothing else happens.
            if (msgType == (EMessageType)265)
            {
                PhoenixGame.IsBattleMaintenance = !((CServer_PreMaintenance)netMessage).IsPvPEnabled;
                return;
            }

            // Only the Handshaking, Authenticating and Authenticated states handle messages. In
            // any other state, such as Connecting or NotConnected, incoming messages are ignored.
            switch (NetworkClientState)
            {
                case NetworkClientState.Handshaking:
                    switch (msgType)
                    {
                        // The session info is stored before SendTryLogin runs, because that method
                        // copies m_sessionInfo into the login request.
                        case (EMessageType)258:
                            {
                                CServer_Hello serverHello = (CServer_Hello)netMessage;
                                m_sessionInfo = serverHello.SessionInfo;
                                NetworkClientState = NetworkClientState.Authenticating;
                                SendTryLogin();
                                return;
                            }
                        // The state is set before disconnecting, so NetworkTick returns early on
                        // WrongClient instead of treating the closed socket as a drop, and
                        // Reconnect refuses to start again.
                        case (EMessageType)259:
                            {
                                NetworkClientState = NetworkClientState.WrongClient;
                                m_serverClient.Disconnect();
                                InvokeWrongClient();
                                return;
                            }
                        // State Maintenance is excluded from the automatic reconnect in
                        // NetworkTick. EstimatedTime goes to the Maintenance subscribers.
                        case (EMessageType)264:
                            {
                                DalviVan.PhoenixLog.Log("Received Maintenance");
                                NetworkClientState = NetworkClientState.Maintenance;
                                m_serverClient.Disconnect();
                                CServer_Maintenance maintenance = (CServer_Maintenance)netMessage;
                                InvokeMaintenance(maintenance.EstimatedTime);
                                return;
                            }
                        // Any other message during handshake is discarded.
                        default:
                            {
                                return;
                            }
                    }
                case NetworkClientState.Authenticating:
                    switch (msgType)
                    {
                        // These two types break out of the inner switch to the outer break and are
                        // ignored while login is pending.
                        case (EMessageType)260:
                        case (EMessageType)263:
                            break;
                        // The state becomes Authenticated before the payload is checked, so
                        // Connected is raised and m_wasConnected set even when the reply carries
                        // no authentication info.
                        case (EMessageType)261:
                            {
                                NetworkClientState = NetworkClientState.Authenticated;
                                CServer_LoginSucceeded loginSucceeded = (CServer_LoginSucceeded)netMessage;
                                if (loginSucceeded != null && loginSucceeded.AuthenticationInfo != null)
                                {
                                    m_authenticationInfo = loginSucceeded.AuthenticationInfo;
                                    // The anonymous id is written here and again inside
                                    // ProcessLoginSucceeded. When it is 0, the setting is first
                                    // written as "0" and then deleted there, so the key ends up
                                    // removed.
                                    DalviVan.GameFramework.GameBase.GameSettings.SetString(SettingsKey.ANONYMOUS_ID,
                                                                                  loginSucceeded.AuthenticationInfo.AnonymousId.ToString());

                                    // Only on a login after a reconnect: if the server reports a
                                    // bundle version different from the one stored at the previous
                                    // login, scene 0 is loaded. On a first login (m_wasConnected
                                    // false), no comparison is made.
                                    if (m_wasConnected && loginSucceeded.BundleVersion != BundleVersion)
                                    {
                                        SceneManager.LoadScene(0);
                                    }

                                    // Stored after the comparison, so the next reconnect compares
                                    // against the version from this login.
                                    BundleVersion = loginSucceeded.BundleVersion;
                                    DalviVan.PhoenixLog.Log($"PlayerId: {m_authenticationInfo.AccountId}, bundleVersion: {loginSucceeded.BundleVersion}");
                                    ProcessLoginSucceeded(loginSucceeded);
                                }
                                // From here on, a lost socket leads NetworkTick to raise
                                // Disconnected and reconnect after a delay.
                                m_wasConnected = true;
                                InvokeConnected();
                                return;
                            }
                        // State NotAuthenticated makes NetworkTick skip the reconnect and makes
                        // Reconnect refuse, until DisconnectFromServer resets the state to None.
                        case (EMessageType)262:
                            {
                                NetworkClientState = NetworkClientState.NotAuthenticated;
                                m_serverClient.Disconnect();
                                InvokeLoginFailed((CServer_LoginFailed)netMessage);
                                return;
                            }
                        case (EMessageType)259:
                            {
                                NetworkClientState = NetworkClientState.WrongClient;
                                m_serverClient.Disconnect();
                                InvokeWrongClient();
                                return;
                            }
                        case (EMessageType)264:
                            {
                                DalviVan.PhoenixLog.Log("Received Maintenance");
                                NetworkClientState = NetworkClientState.Maintenance;
                                m_serverClient.Disconnect();
                                CServer_Maintenance maintenance2 = (CServer_Maintenance)netMessage;
                                InvokeMaintenance(maintenance2.EstimatedTime);
                                return;
                            }
                        default:
                            {
                                return;
                            }
                    }
                    break;
                // After login, two message types are still handled here; everything else goes
                // through the default branch.
                case NetworkClientState.Authenticated:
                    switch (msgType)
                    {
                        // A repeated login reply updates the stored info and raises
                        // AuthenticationInfoChanged. It leaves BundleVersion, the state and
                        // m_wasConnected as they are.
                        case (EMessageType)261:
                            {
                                CServer_LoginSucceeded loginSucceeded2 = (CServer_LoginSucceeded)netMessage;
                                ProcessLoginSucceeded(loginSucceeded2);
                                InvokeAuthenticationInfoChanged(loginSucceeded2.AuthenticationInfo);
                                break;
                            }
                        // Unlike during login, the state stays Authenticated and the connection is
                        // kept; only the event fires.
                        case (EMessageType)262:
                            {
                                InvokeLoginFailed((CServer_LoginFailed)netMessage);
                                break;
                            }
                        default:
                            {
                                // The pong echoes the ping's tick timestamp. Dividing the tick
                                // difference by 10,000 gives milliseconds, so a pong arriving
                                // 1,500,000 ticks after the ping sets Latency to 150. Pongs are
                                // not forwarded to subscribers.
                                if (msgType == (EMessageType)65282)
                                {
                                    ulong nowTicks = (ulong)DateTime.Now.Ticks;
                                    CServer_Pong message = (netMessage as CServer_Pong);
                                    Latency = (int)((nowTicks - message.Timestamp) / 10000L);
                                    break;
                                }
                                // All remaining message types are handed to subscribers with the
                                // type and the message object unchanged.
                                if (ReceivedNetMessage != null)
                                {
                                    ReceivedNetMessage(msgType, netMessage);
                                }
                                break;
                            }
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the authentication info and keeps the saved anonymous id in step with it: a
        /// non-zero id is written as a decimal string, and zero deletes the key. SendTryLogin then
        /// reads that key back as 0. A null reply or a reply without info changes nothing.
        /// </summary>
        private void ProcessLoginSucceeded(CServer_LoginSucceeded loginSucceeded)
        {
            if (loginSucceeded != null && loginSucceeded.AuthenticationInfo != null)
            {
                m_authenticationInfo = loginSucceeded.AuthenticationInfo;
                if (loginSucceeded.AuthenticationInfo.AnonymousId != 0)
                {
                    DalviVan.GameFramework.GameBase.GameSettings.SetString(SettingsKey.ANONYMOUS_ID,
                                                                  loginSucceeded.AuthenticationInfo.AnonymousId.ToString());
                    DalviVan.PhoenixLog.Log($"PlayerId: {m_authenticationInfo.AccountId}");
                }
                else
                {
                    DalviVan.GameFramework.GameBase.GameSettings.DeleteKey(SettingsKey.ANONYMOUS_ID);
                }
            }
        }

        /// <summary>
        /// Drives the connection and must be called regularly. It does nothing until Reconnect has
        /// created a client. The order of the checks matters: the Connecting branch runs before
        /// drop detection, so a client that is still connecting is not treated as dropped.
        /// </summary>
        public void NetworkTick()
        {
            if (m_serverClient == null)
            {
                return;
            }

            // Ticked even in WrongClient, but in that state nothing after this runs, so there is
            // no hello, no reconnect and no ping.
            m_serverClient.Tick();
            if (NetworkClientState == NetworkClientState.WrongClient)
            {
                return;
            }

            // While the connect thread has not yet succeeded, Connected is false and the method
            // falls through to the final switch, which does nothing in this state.
            if (NetworkClientState == NetworkClientState.Connecting)
            {
                if (m_serverClient.Connected)
                {
                    // The state moves to Handshaking before the hello is sent, so the next tick
                    // does not send a second hello.
                    NetworkClientState = NetworkClientState.Handshaking;

                    CClient_Hello hello = new CClient_Hello();
                    // The hello carries a fixed magic number, the build number and protocol
                    // version 0.1. The server answers it with a hello, wrong-client or maintenance
                    // message.
                    hello.MagicNumber = 2864443135u;
                    hello.BuildNumber = (uint)DalviVan.GameFramework.GameVersion.BUILD;
                    hello.ProtocolVersion = new CProtocolVersion
                    {
                        Major = 0u,
                        Minor = 1u
                    };
                    m_serverClient.SendMessage((EMessageType)257, hello);
                    return;
                }
            }
            else if (!m_serverClient.Connected)
            {
                // After a drop following a successful login, listeners are notified and a delayed
                // reconnect begins. The Connecting check avoids doing this twice; a Maintenance drop
                // is left to the maintenance handler (scene 0), which connects anew, and a refused
                // login or client stays refused, as Reconnect would refuse it.
                if (m_wasConnected)
                {
                    // Example: a reconnect attempt that fails leaves NotConnected, so if the
                    // client still reports not connected, the next tick raises Disconnected again
                    // and schedules another attempt after 5 seconds.
                    if (NetworkClientState != NetworkClientState.Connecting && NetworkClientState != NetworkClientState.Maintenance
                        && NetworkClientState != NetworkClientState.NotAuthenticated && NetworkClientState != NetworkClientState.WrongClient)
                    {
                        NetworkClientState = NetworkClientState.NotConnected;
                        InvokeDisconnected();
                        Reconnect(false, true);
                    }
                    return;
                }

                // A socket lost before any login has succeeded, while the login is pending, ends
                // in NotAuthenticated, which Reconnect refuses until the state is reset.
                if (NetworkClientState == NetworkClientState.Authenticating)
                {
                    NetworkClientState = NetworkClientState.NotAuthenticated;
                    return;
                }

                // Any other drop without a previous login only records NotConnected and raises no
                // event.
                NetworkClientState = NetworkClientState.NotConnected;
                return;
            }

            // Both senders throttle themselves, so calling them on every tick sends at most one
            // ping per 10 s and one keep-alive per 30 s.
            switch (NetworkClientState)
            {
                case NetworkClientState.Authenticated:
                    SendPing();
                    SendKeepAlive();
                    break;
            }
        }

        /// <summary>
        /// True for the three phases between starting a connection and finishing login, during
        /// which Reconnect must not start another attempt.
        /// </summary>
        private bool ConnectionProcessInProgress()
        {
            return ((NetworkClientState == NetworkClientState.Authenticating) ||
                    (NetworkClientState == NetworkClientState.Connecting)) ||
                    (NetworkClientState == NetworkClientState.Handshaking);
        }

        /// <summary>
        /// The checks run in order: already connected and authenticated, an attempt in progress, a
        /// refused client or login, then a state still marked Authenticated. Only after these does
        /// it raise Connecting or Reconnecting and start a thread. The connect delay is 0 ms for an
        /// initial connect and 5000 ms otherwise.
        /// </summary>
        public void Reconnect(bool initialConnect, bool wasConnected = false)
        {
            Debug.Log($"Reconnect: {initialConnect}, {wasConnected}");
            // IsAuthenticated is tested first, so Connected is read only after a connection has
            // existed.
            if (IsAuthenticated && m_serverClient.Connected)
            {
                InvokeConnected();
                return;
            }

            if (ConnectionProcessInProgress())
            {
                return;
            }

            if ((NetworkClientState == NetworkClientState.WrongClient)
                || (NetworkClientState == NetworkClientState.NotAuthenticated))
            {
                return;
            }

            // Reached when the state still says Authenticated but the socket is closed; listeners
            // are told they are connected and no new attempt starts.
            if (NetworkClientState == NetworkClientState.Authenticated)
            {
                InvokeConnected();
                return;
            }

            if (initialConnect)
            {
                InvokeConnectiong();
            }
            else
            {
                InvokeReconnectiong();
            }

            // Set before the thread check below, so even a call that finds a thread still running
            // overwrites m_wasConnected and has already raised its event.
            m_wasConnected = wasConnected;

            if ((m_connectThread != null) &&
                m_connectThread.IsAlive)
            {
                return;
            }

            // A fresh client is created for each attempt, and the state moves to Connecting on the
            // calling thread before the thread starts, so ConnectionProcessInProgress blocks
            // further calls at once.
            m_serverClient = new ServerClient();
            NetworkClientState = NetworkClientState.Connecting;

            // The lambda captures initialConnect and turns it into the delay for
            // ConnectThreadProc.
            m_connectThread = new Thread(() =>
            {
                ConnectThreadProc(initialConnect ? 
                                    0 :
                                    5000);
            });

            m_connectThread.Start();
        }

        /// <summary>
        /// Runs on the background thread: it sleeps for delay milliseconds, then connects to the
        /// stored host and port. The message handler is attached only after Connect succeeds.
        /// NetworkTick on the caller's thread then notices Connected and sends the hello.
        /// </summary>
        private void ConnectThreadProc(int delay)
        {
            Debug.Log($"ConnectThreadProc: {delay}");
            Thread.Sleep(delay);
            if (m_serverClient.Connect(m_lastHost, m_lastPort))
            {
                m_serverClient.ReceivedNetMessage += m_serverClient_ReceivedNetMessage;
                return;
            }

            // On failure the state becomes NotConnected on this thread, and ConnectingFailed is
            // raised from it.
            NetworkClientState = NetworkClientState.NotConnected;
            InvokeConnectiongFailed();
        }

        /// <summary>
        /// Called by the handshake with the default context once the hello reply has stored the
        /// session info. The saved anonymous id is parsed from settings; a missing or unparsable
        /// value leaves it 0, because TryParse sets its output to 0 on failure.
        /// </summary>
        public void SendTryLogin(ELoginContext loginContext = ELoginContext.eConnecting)
        {
            ulong anonymousId = 0;
            string anonymousString = DalviVan.GameFramework.GameBase.GameSettings.GetString(SettingsKey.ANONYMOUS_ID, "");
            if (!string.IsNullOrEmpty(anonymousString))
            {
                ulong.TryParse(anonymousString, out anonymousId);
            }

            CClient_TryLogin tryLogin = new CClient_TryLogin();
            tryLogin.SessionInfo = m_sessionInfo;
            // Null string identities are sent as empty strings, and numeric identities that were
            // never set are sent as 0.
            tryLogin.AuthenticationInfo = new CAuthenticationInfo
            {
                AnonymousId = anonymousId,
                GoogleId = GoogleId ?? "",
                AppleId = AppleId ?? "",
                SteamId = SteamId,
                FacebookId = FacebookId
            };
            tryLogin.FullName = FullName ?? "";
            tryLogin.Email = Email ?? "";
            tryLogin.LoginContext = loginContext;
            tryLogin.BuildNumber = (uint)DalviVan.GameFramework.GameVersion.BUILD;
            // The platform value is a fixed integer cast to EClientPlatform, and the build number
            // is the same one sent in the hello.
            tryLogin.ClientPlatform = (EClientPlatform)2;
            m_serverClient.SendMessage((EMessageType)260, tryLogin);
        }

        /// <summary>
        /// Has no connection or login guard and reads m_authenticationInfo directly, so it must
        /// only be called after a login has stored authentication info. Server notifications are
        /// requested on web platforms or for multiplatform accounts.
        /// </summary>
        public void SendGetPlayerData()
        {
            CClient_GetPlayerBlob getBlob = new CClient_GetPlayerBlob();
            getBlob.SessionInfo = m_sessionInfo;
            getBlob.PlayerId = m_authenticationInfo.AccountId;
            getBlob.ServerNotifications = Application.platform.IsWeb() || m_authenticationInfo.Multiplatform;
            m_serverClient.SendMessage((EMessageType)513, getBlob);
        }

        /// <summary>
        /// Elapsed ticks divided by 10,000 give milliseconds. With the last ping at 0 and now at
        /// 95,000,000 ticks, 9,500 ms have passed and nothing is sent; at 100,000,000 ticks exactly
        /// 10,000 ms have passed and a ping goes out.
        /// </summary>
        private void SendPing()
        {
            long nowTicks = DateTime.Now.Ticks;
            if ((nowTicks - m_lastPingTimestamp) / 10000L < 10000L)
            {
                return;
            }

            m_lastPingTimestamp = nowTicks;
            // The timestamp comes from a second clock read, which the pong echoes back for the
            // latency calculation in the message handler.
            CClient_Ping message = new CClient_Ping
            {
                Timestamp = (ulong)DateTime.Now.Ticks
            };
            m_serverClient.SendMessage((EMessageType)65281, message);
        }

        /// <summary>
        /// Like SendGetPlayerData, this has no guard and needs a client and stored authentication
        /// info. lastOpponentID is passed to the server alongside the logged-in account id.
        /// </summary>
        public void SendPvPGetRandomPlayerBlob(uint lastOpponentID)
        {
            CClient_PvPGetRandomPlayerBlob getBlob = new CClient_PvPGetRandomPlayerBlob();
            getBlob.SessionInfo = m_sessionInfo;
            getBlob.PlayerId = m_authenticationInfo.AccountId;
            getBlob.LastOpponentId = lastOpponentID;
            m_serverClient.SendMessage((EMessageType)769, getBlob);
        }

        /// <summary>
        /// Public, but still throttled, so extra calls within 30,000 ms of the last keep-alive send
        /// nothing. The message carries no fields and no session info.
        /// </summary>
        public void SendKeepAlive()
        {
            long nowTicks = DateTime.Now.Ticks;
            if ((nowTicks - m_lastKeepAliveTimestamp) / 10000L < 30000L)
            {
                return;
            }

            m_lastKeepAliveTimestamp = nowTicks;
            CClient_KeepAlive message = new CClient_KeepAlive();
            m_serverClient.SendMessage((EMessageType)65283, message);
        }
    }
}
