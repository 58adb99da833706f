/*
 * Connects the game to an XMPP multi-user chat with three rooms (world, recruit and guild), keeps
 * a capped message history per room, and turns incoming chat traffic into queued game commands.
 * Login runs through a chain of gates in OnLoginRequest: game state, guild data, server info and
 * password. Each missing piece queues a request or sets a flag and returns, and the matching
 * callback re-enters the chain. Login builds the XMPPClient, and its config callbacks (OnConnected
 * with two parameters, OnMessageReceived, OnPresence, OnError) carry the session. Logout tears all
 * of this state down, so the next login starts from the guild-data gate again.
 */
using System;
using System.Collections.Generic;
using ZenbeRio;
using LocalizationKit;
using UnityEngine;
using Phoenix;
using DalviVan;
using MultiplatformSDK = DalviVan.MultiplatformSDK;
using System.Collections;

public class ChatClient : MonoBehaviour 
{
	/// <summary>
	/// Set only by GetInstance, so a ChatClient added to a scene some other way is not returned
	/// here.
	/// </summary>
	static ChatClient m_instance = null;

	/// <summary>
	/// Filled by OnLoginRequest. OnConnected and Logout walk it for the room values 0 to 2, and
	/// Logout clears it.
	/// </summary>
	Dictionary<ChatRoom, JId> m_chatJid = new Dictionary<ChatRoom, JId>();
	Dictionary<ChatRoom, List<ChatItem>> m_messages = new Dictionary<ChatRoom, List<ChatItem>>();
    Phoenix.PhoenixGame m_game = null;
    bool m_isConnected = false;
    XMPPClient m_client;
    XMPPClientConfiguration m_config;
    /// <summary>
    /// Occupants seen through presence. Only the first presence from a JID counts as a join, so
    /// repeated presence does not announce the user twice.
    /// </summary>
    List<JId> m_chatUsers = new List<JId>();

    /// <summary>
    /// Creates a new GameObject named "ChatClient" with this component on first use and returns
    /// that same instance afterwards.
    /// </summary>
    public static ChatClient GetInstance() 
	{
		if (m_instance == null) 
		{
			m_instance = new GameObject("ChatClient").AddComponent<ChatClient>();
		}

		return m_instance;
	}

	public bool IsConnected 
	{
		get { return m_isConnected; }
	}

    /// <summary>
    /// A room that has had no message or presence yet has no list, so it reports 0.
    /// </summary>
    public int GetTotalMessages(ChatRoom chatRoom)
    {
        if (m_messages.ContainsKey(chatRoom))
        {
            return m_messages[chatRoom].Count;
        }
        return 0;
     }

    /// <summary>
    /// Must run before any chat flow, because every handler below reaches the game through m_game.
    /// OnDestroy removes each subscription made here.
    /// </summary>
    public void Initialize(Phoenix.PhoenixGame game)
    {
        m_game = game;
        m_game.ChatLogin += OnLoginRequest;
        m_game.ChatDisconnected += OnLogoutRequest;
        m_game.ChatSendMessage += OnSendMessage;
        m_game.ChatPasswordRecived += OnPasswordRecived;
        m_game.RequestChatHistory += OnChatHistoryRequested;
        m_game.GuildDisbanded += OnGuildDisbanded;
        // ChatDisconnected also drives OnLogoutRequest above, so one disconnect notice both logs
        // out and stops the keep-alive.
        m_game.ChatDisconnected += OnChatDisconnected;
        m_game.ConnectedToChat += OnChatConnected;
        m_game.ChatLogout += OnChatLogout;
        m_game.GuildDataRecived += OnGuildDataRecived;
        // These bind the parameterless OnConnected overload. The XMPP config binds the
        // two-parameter one.
        NetworkManager.Singleton.Disconnected += OnDisconnected;
        NetworkManager.Singleton.Connected += OnConnected;
    }

    /// <summary>
    /// Resumes a login that OnLoginRequest parked while no server info was known.
    /// </summary>
    void SetServerInfo(MultiplatformSDK.ServerRequests.ChatServerInfo info)
    {
        m_serverInfo = info;

        if (m_awaitingServerInfo)
        {
            m_awaitingServerInfo = false;
            OnLoginRequest();
        }
    }

    /// <summary>
    /// Each gate either returns after asking for what is missing or falls through to the next one.
    /// Only when all gates pass does it call Login directly.
    /// </summary>
    void OnLoginRequest()
    {
        if (m_game == null || m_game.Player == null || m_game.GlobalGameState != Phoenix.PhoenixGame.GameState.EditMode)
        {
            PhoenixLog.LogError("Error: Game or player is not ready to login to chat");
            return;
        }

        // Until guild data has arrived once, a zero guild ID stops here and guild data is
        // requested. After that, OnGuildDataRecived sets the flag and calls back in, so a player
        // with no guild (ID 0) gets through.
        if (!m_guildDataReceived && (m_game?.GuildManager?.CurrentGuildData?.ID ?? 0) == 0)
        {
            m_game.CommandsManager.QueueCommandLine("g_getGuildData");
            return;
        }

        // Missing guild data counts as 2 members and triggers no request. A list of 0 or 1 members
        // asks for a refresh but does not block the login.
        if ((m_game.GuildManager.CurrentGuildData?.Members.Count ?? 2) <= 1)
        {
            m_game.CommandsManager.QueueCommandLine("g_guildGetMembers");
        }

        // SetServerInfo clears the flag and calls this method again.
        if (m_serverInfo == null)
        {
            PhoenixLog.Log("Server info not obtained!");
            m_awaitingServerInfo = true;
            return;
        }

        var accountId = NetworkManager.Singleton.AccountId;
        m_login = accountId.ToString();
        // The room nickname is "accountId.playerName", for example "1234.Hero". GetUserName and
        // GetUserId later split incoming resources at the first dot.
        m_userName = accountId + "." + m_game.Player.Name;

        if ((m_game?.GuildManager?.CurrentGuildData?.ID ?? 0) != 0)
        {
            // The player changed guild while connected. It leaves the old guild room, points the
            // guild entry at the new ID, drops the old history and joins the new room.
            if (m_isConnected && m_chatJid.ContainsKey(ChatRoom.Guild) && m_chatJid[ChatRoom.Guild].Node != m_game.GuildManager.CurrentGuildData.ID.ToString())
            {
                m_client.LeaveRoom(m_chatJid[ChatRoom.Guild].Node, m_userName);
                m_chatJid[ChatRoom.Guild] = new JId(m_game.GuildManager.CurrentGuildData.ID + "@" + m_serverInfo.MucHost);
                m_messages[ChatRoom.Guild].Clear();
                m_client.EnterRoom(m_chatJid[ChatRoom.Guild].Node, "ROOM_PASSWORD", m_userName);
                m_client.RequestInstantRoom(m_chatJid[ChatRoom.Guild].Node);
            }
            else
            {
                m_chatJid[ChatRoom.Guild] = new JId(m_game.GuildManager.CurrentGuildData.ID + "@" + m_serverInfo.MucHost);
            }
        }

        // The world and recruit rooms are set on every pass, whatever the guild state.
        m_chatJid[ChatRoom.World] = new JId(PhoenixGame.CurrentGameData.WorldChat + "@" + m_serverInfo.MucHost);
        m_chatJid[ChatRoom.Recruit] = new JId(PhoenixGame.CurrentGameData.RecruitChat + "@" + m_serverInfo.MucHost);

        if (string.IsNullOrEmpty(m_password))
        {
            // Throttles password requests. For example, a request at t=1000 blocks repeats at
            // t=1030, and the next request goes out after t=1060.
            if (!m_waitingForPassword || (RealTime.UnixTimestamp - m_passwordRequestTimestamp) > 60)
            {
                m_waitingForPassword = true;
                m_passwordRequestTimestamp = RealTime.UnixTimestamp;
                m_game.CommandsManager.QueueCommandLine("g_chatRequestPassword");
            }
        }
        else
        {
            Login();
        }
    }

    /// <summary>
    /// OnPasswordRecived stores the password and clears the wait flag, then calls Login directly,
    /// skipping the gates in OnLoginRequest.
    /// </summary>
    void OnPasswordRecived(string password)
    {
        if (m_isConnected)
        {
            PhoenixLog.LogWarning("User already connected to chat");
            return;
        }

        m_waitingForPassword = false;
        m_password = password;
        Login();
    }

    void Login()
    {
        if (string.IsNullOrEmpty(m_password))
        {
            Debug.Log("Password is empty");
            return;
        }

        // The timestamp starts at 0, so the first attempt passes. Later attempts within 60 seconds
        // are dropped unless TryReconnect resets it.
        if ((RealTime.UnixTimestamp - m_loginRequestTimestamp) < 60)
        {
            Debug.Log("login try in progres");
            return;
        }

        if (m_isConnected)
        {
            PhoenixLog.LogWarning("User already connected to chat");
            return;
        }

        // The config is built once per session and reused until Logout sets it to null. Only
        // creating the client follows, and the outcome comes back through the handlers wired
        // below.
        if (m_config == null) 
        {
            m_config = new XMPPClientConfiguration()
            {
                Host = m_serverInfo.Host.Host,
                Port = m_serverInfo.Host.Port,
                VirtualHost = m_serverInfo.Domain,
                MucVirtualHost = m_serverInfo.MucHost,
                UseAnonymousAuthorization = false,

                UserName = m_login,
                Password = m_password
            };

            // These bind the two-parameter OnConnected overload and the other session callbacks.
            // Logout unhooks them first.
            m_config.Connected += OnConnected;;
            m_config.MessageReceived += OnMessageReceived;
            m_config.PresenceReceived += OnPresence;
            m_config.ErrorOccured += OnError;
        }

        m_loginRequestTimestamp = RealTime.UnixTimestamp;
        m_client = new XMPPClient(m_config);
    }

    void OnLogoutRequest()
    {
        // Answers the disconnection notice (g_disconnectedFromChat), so it sends none again.
        Logout(false);
    }

    /// <summary>
    /// Uses the room's node from m_chatJid, so the room must have been mapped during login.
    /// </summary>
    void OnSendMessage(string message, ChatRoom chatType)
    {
        if (!m_isConnected)
        {
            PhoenixLog.LogError("No logged in to chat!");
            return;
        }

        m_client.SendRoomChatMessage(m_chatJid[chatType].Node, message);
    }

    /// <summary>
    /// A room with no history yet is answered with an empty list rather than with nothing.
    /// </summary>
    void OnChatHistoryRequested(ChatRoom chatType)
    {
        var chatHisotoryRecive = new ChatHistoryCommandArgs(chatType);

        if (m_messages.ContainsKey(chatType))
        {
            chatHisotoryRecive.ChatMessages = m_messages[chatType];
        }
        else
        {
            chatHisotoryRecive.ChatMessages = new List<ChatItem>();
        }

        m_game.CommandsManager.QueueCommandLine("g_chatHistoryRecived", chatHisotoryRecive);
    }

    /// <summary>
    /// Ignored outside EditMode. It sets the flag that lets OnLoginRequest pass its guild gate.
    /// </summary>
    void OnGuildDataRecived()
    {
        if (m_game == null || m_game.Player == null || m_game.GlobalGameState != Phoenix.PhoenixGame.GameState.EditMode)
            return;

        m_guildDataReceived = true;

        // If we dont have a list of servers, then were likely recovering from a disconnect and need to obtain the list again
        if (m_serverInfo == null)
        {
            // Taking the server list again refills m_serverInfo, and SetServerInfo then continues
            // the login.
            ObtainChatServerDetails();
        }
        else
        {
            OnLoginRequest();
        }
    }

    /// <summary>
    /// A successful disband logs out with the default notification, which queues
    /// g_disconnectedFromChat.
    /// </summary>
    void OnGuildDisbanded(bool success)
    {
        if (success)
        {
            Logout();
        }
    }

    /// <summary>
    /// Network reconnect: a chat login happens only if OnDisconnected marked a reconnect.
    /// </summary>
    void OnConnected()
    {
        if (m_reconnect)
            Login();
    }

    /// <summary>
    /// On a network drop during a chat session, it logs out without notifying the game and
    /// remembers to log in again.
    /// </summary>
    void OnDisconnected()
    {
        if (IsConnected)
        {
            Logout(false);
            m_reconnect = true;
        }
    }

    /// <summary>
    /// Uses the first server listed. With no list or an empty list, it logs an error and the login
    /// stays pending.
    /// </summary>
    void ObtainChatServerDetails()
    {
        if (MultiplatformSDK.ServerRequests.ChatServers?.Count > 0)
        {
            SetServerInfo(MultiplatformSDK.ServerRequests.ChatServers[0]);
        }
        else
        {
            PhoenixLog.LogError("Error: Chat details could not be obtained!");
        }
    }

    void OnChatLogout()
    {
        Logout(false);
    }

    void OnChatConnected()
    {
        StartCoroutine(KeepAlive());
    }
    void OnChatDisconnected()
    {
        StopCoroutine(KeepAlive());
    }

    /// <summary>
    /// Pings every 30 seconds. The loop ends on its own once Logout clears m_client or
    /// m_isConnected.
    /// </summary>
    IEnumerator KeepAlive()
    {
        while (m_client != null && m_client.Connected && m_isConnected)
        {
            yield return new WaitForSeconds(30);
            m_client.KeepAlive();
        }
    }


    /// <summary>
    /// Logs out without a notification, because the game may already be gone.
    /// </summary>
    void OnDestroy()
    {
        if (m_game != null)
        {
            m_game.ChatLogin -= OnLoginRequest;
            m_game.ChatDisconnected -= OnLogoutRequest;
            m_game.ChatSendMessage -= OnSendMessage;
            m_game.ChatPasswordRecived -= OnPasswordRecived;
            m_game.RequestChatHistory -= OnChatHistoryRequested;
            m_game.GuildDisbanded -= OnGuildDisbanded;
            m_game.ChatDisconnected -= OnChatDisconnected;
            m_game.ConnectedToChat -= OnChatConnected;
            m_game.ChatLogout -= OnChatLogout;
            m_game.GuildDataRecived -= OnGuildDataRecived;
            NetworkManager.Singleton.Disconnected -= OnDisconnected;
            NetworkManager.Singleton.Connected -= OnConnected;
        }
        Logout(false);
    }

	/// <summary>
	/// Unhooks the config callbacks before closing, so the closing client no longer reaches this
	/// instance. It leaves every mapped room, then clears the history, occupants and client state.
	/// Resetting m_guildDataReceived makes the next login fetch guild data again. sendNotification
	/// is false when answering a disconnect notice.
	/// </summary>
	void Logout(bool sendNotification = true)
	{
        if (m_config != null)
        {
            m_config.Connected -= OnConnected;
            m_config.MessageReceived -= OnMessageReceived;
            m_config.PresenceReceived -= OnPresence;
            m_config.ErrorOccured -= OnError;
        }

		if (m_isConnected && !string.IsNullOrEmpty(m_userName))
		{
            if (m_client != null)
            {
				// Casting 0 to 2 to ChatRoom covers the rooms whose enum values fall in that
				// range.
				for (int i = 0; i < 3; i++)
				{ 
					if (m_chatJid.ContainsKey((ChatRoom)i))
					{
						m_client.LeaveRoom(m_chatJid[(ChatRoom)i].Node, m_userName);
                    }
				}
			}

			m_chatJid.Clear();
			m_isConnected = false;
		}

        if (m_client != null)
        {
            m_client.Close();
        }

        m_chatUsers.Clear();
        m_messages.Clear();

        m_client = null;
        m_config = null;
        m_guildDataReceived = false;

        if (m_game != null && sendNotification)
            m_game.CommandsManager.QueueCommandLine("g_disconnectedFromChat");
    }

	/// <summary>
	/// The XMPP login succeeded. It joins every room mapped in m_chatJid, asks for each as an
	/// instant room, then queues g_connectedToChat.
	/// </summary>
	void OnConnected(XMPPClient xmppClient, JId asJid)
	{
		m_isConnected = true;

		for (int i = 0; i < 3; i++)
		{ 
			if (m_chatJid.ContainsKey((ChatRoom)i))
			{
				m_client.EnterRoom(m_chatJid[(ChatRoom)i].Node, "ROOM_PASSWORD", m_userName);
				m_client.RequestInstantRoom(m_chatJid[(ChatRoom)i].Node);
			}
		}

        m_game.CommandsManager.QueueCommandLine("g_connectedToChat");
	}

	/// <summary>
	/// The sender's resource has the form "accountId.name", and the sender's node identifies the
	/// room.
	/// </summary>
	void OnMessageReceived(XMPPClient xmppClient, JId from, JId to, string type, string message, bool delayed)
	{
        var user = GetUserName(from.Resource);
        var userId = GetUserId(from.Resource);

        var item = new ChatItem() { UserName = user, Message = message, UserId = userId };

        AddNewMessageToHistory(item, GetChatRoom(from.Node));

        m_game.CommandsManager.QueueCommandLine("g_chatMessageRecived", new ChatMessageCommandArgs(user, message, userId, GetChatRoom(from.Node)));
	}

	/// <summary>
	/// "unavailable" removes the occupant and announces a leave. The first presence from a new JID
	/// announces a join. Repeated presence is stored as a Normal item. Every presence adds a
	/// history entry.
	/// </summary>
	void OnPresence(XMPPClient xmppClient, JId from, JId to, string type)
	{
        var messageType = ChatMessageType.Normal;
        var user = GetUserName(from.Resource);
        var userId = GetUserId(from.Resource);

        if (type == "unavailable")
		{
            m_chatUsers.Remove(from);
            m_game.CommandsManager.QueueCommandLine("g_chatUserLeft " + user + " " + (int)GetChatRoom(from.Node));
            messageType = ChatMessageType.UserLeft;
        }
		else if (!m_chatUsers.Contains(from))
		{
            m_chatUsers.Add(from);
            m_game.CommandsManager.QueueCommandLine("g_chatUserJoined " + user + " " + (int)GetChatRoom(from.Node));
            messageType = ChatMessageType.UserJoined;
        }

        var item = new ChatItem() { UserName = user, MessageType = messageType, UserId = userId };

        AddNewMessageToHistory(item, GetChatRoom(from.Node));
    }

    /// <summary>
    /// Set when OnLoginRequest stops for lack of server info.
    /// </summary>
    volatile bool m_awaitingServerInfo;
    MultiplatformSDK.ServerRequests.ChatServerInfo m_serverInfo = null;
    string m_login;
    string m_userName;
    string m_password;
    bool m_reconnect = false;

    // UI can request login multiple times, we want to make sure that we limit the number of requests we make to the server
    long m_passwordRequestTimestamp = 0;
    bool m_waitingForPassword = false;
    long m_loginRequestTimestamp = 0;

    /// <summary>
    /// Set by OnGuildDataRecived and reset by Logout.
    /// </summary>
    bool m_guildDataReceived = false;

    /// <summary>
    /// On a connect failure it shows the localized error and retries in 30 seconds. Other client
    /// errors rerun the whole OnLoginRequest chain.
    /// </summary>
    void OnError(XMPPClient xmppClient, Exception e)
	{
        PhoenixLog.LogError("Chat Exception: " + e);
        if (e is XMPPClientConnectException)
		{
            m_game.CommandsManager.QueueCommandLine("g_chatError " + Loc._("Chat_ErrorMsg"));
            StartCoroutine(TryReconnect());
		}
        else if (e is XMPPClientException)
		{
            OnLoginRequest();
		}
	}

	/// <summary>
	/// Removes at most one old entry per add. For example, with MaxChatHistory 50, the 51st item
	/// drops index 0 and the list stays at 50.
	/// </summary>
	void AddNewMessageToHistory(ChatItem item, ChatRoom chatRoom)
	{
		if (item == null)
			return;

		if (!m_messages.ContainsKey(chatRoom))
		{
			m_messages.Add(chatRoom, new List<ChatItem>());
		}

		m_messages[chatRoom].Add(item);

        // Make sure we are not keeping to many messages in the history
        if (m_messages[chatRoom].Count > PhoenixGame.CurrentGameData.MaxChatHistory)
            m_messages[chatRoom].RemoveAt(0);
    }

    /// <summary>
    /// Clearing the timestamp lets Login pass its 60-second throttle on this retry.
    /// </summary>
    IEnumerator TryReconnect()
    {
        yield return new WaitForSeconds(30);
        m_loginRequestTimestamp = 0;
        Login();
    }

	/// <summary>
	/// Compares the JID node with lowercased room names. A node that matches nothing falls back to
	/// World.
	/// </summary>
	ChatRoom GetChatRoom(string resource)
	{
		if (resource == PhoenixGame.CurrentGameData.WorldChat.ToLowerInvariant())
		{
			return ChatRoom.World;
		}
        else if (resource == PhoenixGame.CurrentGameData.RecruitChat.ToLowerInvariant())
		{
			return ChatRoom.Recruit;
		}
        else if (resource == m_game.GuildManager.CurrentGuildData.ID.ToString().ToLowerInvariant())
		{
            return ChatRoom.Guild;
		}

		return ChatRoom.World;
	}

	/// <summary>
	/// Returns lowercased names that match what GetChatRoom compares against. Unknown values give
	/// the world room.
	/// </summary>
	string GetRoomName(ChatRoom chatType)
	{
        switch (chatType)
        {
            case ChatRoom.Guild:
                return m_game.GuildManager.CurrentGuildData.ID.ToString().ToLowerInvariant();
            case ChatRoom.Recruit:
                return PhoenixGame.CurrentGameData.RecruitChat.ToLowerInvariant();
            case ChatRoom.World:
                return PhoenixGame.CurrentGameData.WorldChat.ToLowerInvariant();
            default:
                return PhoenixGame.CurrentGameData.WorldChat.ToLowerInvariant();

        }
	}

    /// <summary>
    /// Returns the text after the first dot, for example "1234.Hero" gives "Hero". Without a dot,
    /// IndexOf returns -1, so the whole string comes back.
    /// </summary>
    string GetUserName(string resource)
    {
        return resource.Substring(resource.IndexOf('.') + 1);
    }

    /// <summary>
    /// Returns the digits before the first dot, for example "1234.Hero" gives 1234. Without a dot
    /// it returns 0, and a prefix that is not numeric makes long.Parse throw.
    /// </summary>
    long GetUserId(string resource)
    {
        if (!resource.Contains("."))
            return 0;

        return long.Parse(resource.Substring(0, resource.IndexOf('.')));
    }
}
