/*
 * TCP client that exchanges framed, XOR-scrambled, serialized protocol messages with the game
 * server. Connect resolves the host, opens the socket, and resets the key positions and the
 * receive buffer. SendMessage serializes an object, prefixes a 4-byte header (body size, message
 * type), XORs the frame and sends it asynchronously. Tick must be called regularly: it polls the
 * socket, appends new bytes to m_recvBuffer and lets ProcessBuffer cut out complete frames, which
 * HandleNetMessage decrypts, deserializes and raises through ReceivedNetMessage on the calling
 * thread. Key positions advance per byte, so frames must be encrypted in send order and decrypted
 * in arrival order.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using DalviVan;
using Phoenix.NetProtocol;
using ProtoBuf.Meta;

namespace Phoenix.Network
{
    public class ServerClient
    {
        /// <summary>
        /// Handler signature: the decoded message type code and the deserialized object, whose
        /// runtime type is the one registered for that code.
        /// </summary>
        public delegate void ReceivedNetMessageDelegate(EMessageType msgType, object netMessage);

        private ReceivedNetMessageDelegate m_receivedNetMessage;

        /// <summary>
        /// Explicit add/remove over m_receivedNetMessage lets HandleNetMessage test the private
        /// field for null and invoke it directly. With no subscriber, incoming messages are logged
        /// as errors and dropped.
        /// </summary>
        public event ReceivedNetMessageDelegate ReceivedNetMessage
        {
			add { m_receivedNetMessage += value; }
			remove { m_receivedNetMessage -= value; }
        }
		
		/// <summary>
		/// Two bytes of body size followed by two bytes of message type, each a ushort in
		/// BitConverter's machine byte order.
		/// </summary>
		private const int NET_MESSAGE_HEADER_SIZE = 4;
		private const int MAX_BUFFER_SIZE = 4096;
		
		private Socket m_socket = null;
		/// <summary>
		/// Bytes received but not yet consumed. It can hold a partial frame across Tick calls, or
		/// several frames at once.
		/// </summary>
		private List<byte> m_recvBuffer = new List<byte>(MAX_BUFFER_SIZE);
		private PhoenixSerializer m_serializer = null;
		/// <summary>
		/// Maps a message type code, used as the index, to the CLR type to deserialize. Entries
		/// left null are rejected as unknown on receipt. Only incoming frames consult this table;
		/// sending takes the code straight from the caller.
		/// </summary>
		private Type[] m_netMessageTypes = new Type[65535];
        /// <summary>
        /// XOR key applied cyclically over each direction's byte stream; its length is the period
        /// at which both key positions wrap.
        /// </summary>
        public static byte[] xorKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		/// <summary>
		/// Position in xorKey for the next outgoing byte. EncryptMessage advances it, it carries
		/// over across frames, and only Connect resets it.
		/// </summary>
		private int m_outXorIndex = 0;
		/// <summary>
		/// Position in xorKey for the next incoming byte. Only permanent DecryptMessage calls
		/// advance it, so peeking at a header leaves it unchanged.
		/// </summary>
		private int m_inXorIndex = 0;

        public bool Connected { get { return m_socket != null && m_socket.Connected; } }

        /// <summary>
        /// Creates the serializer and fills the type table with both client-to-server and
        /// server-to-client codes.
        /// </summary>
        public ServerClient()
		{
			m_serializer = new PhoenixSerializer();

			RegisterMessage(EMessageType.eClient_Hello, typeof(CClient_Hello));
			RegisterMessage(EMessageType.eClient_Ping, typeof(CClient_Ping));
			RegisterMessage(EMessageType.eServer_Pong, typeof(CServer_Pong));
			RegisterMessage(EMessageType.eClient_KeepAlive, typeof(CClient_KeepAlive));
			RegisterMessage(EMessageType.eServer_Disconnect, typeof(CServer_Disconnect));
			
			RegisterMessage(EMessageType.eServer_Hello, typeof(CServer_Hello));
			RegisterMessage(EMessageType.eServer_WrongClient, typeof(CServer_WrongClient));
			RegisterMessage(EMessageType.eClient_TryLogin, typeof(CClient_TryLogin));
			RegisterMessage(EMessageType.eServer_LoginFailed, typeof(CServer_LoginFailed));
			RegisterMessage(EMessageType.eServer_LoginSucceeded, typeof(CServer_LoginSucceeded));
			RegisterMessage(EMessageType.eClient_GetPlayerBlob, typeof(CClient_GetPlayerBlob));
			RegisterMessage(EMessageType.eServer_PlayerBlob, typeof(CServer_PlayerBlob));
			RegisterMessage(EMessageType.eServer_UpdateResources, typeof(CServer_UpdateResources));
			RegisterMessage(EMessageType.eServer_UpdateProtectionTime, typeof(CServer_UpdateProtectionTime));
			RegisterMessage(EMessageType.eServer_ProductRecived, typeof(CServer_ProductRecived));
			RegisterMessage(EMessageType.eClient_ExecCommand, typeof(CClient_ExecCommand));
			RegisterMessage(EMessageType.eServer_AsyncPvPLock, typeof(CServer_AsyncPvPLock));
			RegisterMessage(EMessageType.eServer_GetPlayerSummary, typeof(CServer_GetPlayerSummary));
			RegisterMessage(EMessageType.eServer_PlayerSummary, typeof(CServer_PlayerSummary));
			RegisterMessage(EMessageType.eClient_BattleResult, typeof(CClient_BattleResult));
			
			RegisterMessage(EMessageType.eClient_PvPGetRandomPlayerBlob, typeof(CClient_PvPGetRandomPlayerBlob));
			RegisterMessage(EMessageType.eServer_PvPPlayerBlob, typeof(CServer_PvPPlayerBlob));
			RegisterMessage(EMessageType.eClient_PvPSendReplay, typeof(CClient_PvPSendReplay));
			RegisterMessage(EMessageType.eClient_PvPGetReplay, typeof(CClient_PvPGetReplay));
			RegisterMessage(EMessageType.eServer_PvPReplay, typeof(CServer_PvPReplay));
			RegisterMessage(EMessageType.eClient_PvPGetBattlesLog, typeof(CClient_PvPGetBattlesLog));
			RegisterMessage(EMessageType.eServer_PvPBattlesLog, typeof(CServer_PvPBattlesLog));
			RegisterMessage(EMessageType.eClient_PvPStartBattle, typeof(CClient_PvPStartBattle));
			RegisterMessage(EMessageType.eServer_PvPBattleStarted, typeof(CServer_PvPBattleStarted));
			
			RegisterMessage(EMessageType.eClient_CreateGuild, typeof(CClient_CreateGuild));
			RegisterMessage(EMessageType.eServer_GuildCreated, typeof(CServer_GuildCreated));
			RegisterMessage(EMessageType.eClient_DisbandGuild, typeof(CClient_DisbandGuild));
			RegisterMessage(EMessageType.eServer_GuildDisbanded, typeof(CServer_GuildDisbanded));
			RegisterMessage(EMessageType.eClient_GetPlayerGuild, typeof(CClient_GetPlayerGuild));
			RegisterMessage(EMessageType.eServer_PlayerGuildData, typeof(CServer_PlayerGuildData));
			RegisterMessage(EMessageType.eClient_GuildRemoveMember, typeof(CClient_GuildRemoveMember));
			RegisterMessage(EMessageType.eServer_GuildMemberRemoved, typeof(CServer_GuildMemberRemoved));
			RegisterMessage(EMessageType.eClient_GuildPromoteMember, typeof(CClient_GuildPromoteMember));
			RegisterMessage(EMessageType.eServer_GuildMemberPromoted, typeof(CServer_GuildMemberPromoted));
			RegisterMessage(EMessageType.eClient_GuildDemoteMember, typeof(CClient_GuildDemoteMember));
			RegisterMessage(EMessageType.eServer_GuildMemberDemoted, typeof(CServer_GuildMemberDemoted));
			RegisterMessage(EMessageType.eClient_GuildSendRequest, typeof(CClient_GuildSendRequest));
			RegisterMessage(EMessageType.eServer_GuildRequestSend, typeof(CServer_GuildRequestSend));
			RegisterMessage(EMessageType.eClient_GuildRejectRequest, typeof(CClient_GuildRejectRequest));
			RegisterMessage(EMessageType.eServer_GuildRequestRejected, typeof(CServer_GuildRequestRejected));
			RegisterMessage(EMessageType.eClient_GuildAcceptRequest, typeof(CClient_GuildAcceptRequest));
			RegisterMessage(EMessageType.eServer_GuildRequestAccepted, typeof(CServer_GuildRequestAccepted));
			RegisterMessage(EMessageType.eClient_GuildGetPendingRequests, typeof(CClient_GuildGetPendingRequests));
			RegisterMessage(EMessageType.eServer_GuildPendingRequests, typeof(CServer_GuildPendingRequests));
			RegisterMessage(EMessageType.eClient_GuildGetMembers, typeof(CClient_GetGuildMembers));
			RegisterMessage(EMessageType.eServer_GuildMembers, typeof(CServer_GuildMembers));
			RegisterMessage(EMessageType.eClient_GuildSearchRequest, typeof(CClient_GuildSearchRequest));
			RegisterMessage(EMessageType.eServer_GuildSearchResult, typeof(CServer_GuildSearchResult));
			RegisterMessage(EMessageType.eClient_GetGuildPlayer, typeof(CClient_GetGuildPlayer));
			RegisterMessage(EMessageType.eServer_GetGuildPlayerResult, typeof(CServer_GetGuildPlayerResult));
			RegisterMessage(EMessageType.eClient_GetGuildPlayerFame, typeof(CClient_GetGuildPlayerFame));
			RegisterMessage(EMessageType.eClient_OpenGuildChest, typeof(CClient_OpenGuildChest));
			RegisterMessage(EMessageType.eServer_GuildPlayerFameResult, typeof(CServer_GuildPlayerFameResult));
			RegisterMessage(EMessageType.eClient_GetGuildChestState, typeof(CClient_GetGuildChestState));
			RegisterMessage(EMessageType.eServer_GuildChestStateResult, typeof(CServer_GuildChestStateResult));
			RegisterMessage(EMessageType.eClient_GuildGetPlayerGuildReq, typeof(CClient_GuildGetPlayerGuildReq));
			RegisterMessage(EMessageType.eServer_GuildPlayerReqResult, typeof(CServer_GuildPlayerReqResult));
			RegisterMessage(EMessageType.eClient_GuildChestOpened, typeof(CClient_GuildChestOpened));
			RegisterMessage(EMessageType.eClient_GuildLeave, typeof(CClient_GuildLeave));
			RegisterMessage(EMessageType.eClient_GuildChangeOptions, typeof(CClient_GuildChangeOptions));
			RegisterMessage(EMessageType.eServer_GuildOptionsChanged, typeof(CServer_GuildOptionsChanged));
			RegisterMessage(EMessageType.eClient_GuildPlayerGetGuildReq, typeof(CClient_GuildPlayerGetGuildReq));
			RegisterMessage(EMessageType.eServer_GuildPlayerGetGuildReqResult, typeof(CServer_GuildPlayerGetGuildReqResult));
			RegisterMessage(EMessageType.eClient_GuildPlayerCancelGuildReq, typeof(CClient_GuildPlayerCancelGuildReq));
			
			RegisterMessage(EMessageType.eServer_PlayerGetRunesResult, typeof(CServer_PlayerGetRunesResult));
			RegisterMessage(EMessageType.eServer_PlayerGetSoloRewards, typeof(CServer_PlayerGetSoloRewards));
			
			RegisterMessage(EMessageType.eClient_GetChatPassword, typeof(CClient_GetChatPassword));
			RegisterMessage(EMessageType.eServer_ChatPasswordResult, typeof(CServer_ChatPasswordResult));
			RegisterMessage(EMessageType.eServer_Maintenance, typeof(CServer_Maintenance));
			RegisterMessage(EMessageType.eServer_PreMaintenance, typeof(CServer_PreMaintenance));
			
			RegisterMessage(EMessageType.eClient_GenerateMergingCode, typeof(CClient_GenerateMergingCode));
			RegisterMessage(EMessageType.eServer_MergingCode, typeof(CServer_MergingCode));
			RegisterMessage(EMessageType.eClient_SendMergeCode, typeof(CClient_SendMergeCode));
			RegisterMessage(EMessageType.eServer_MergeTryResult, typeof(CServer_MergeTryResult));
			RegisterMessage(EMessageType.eClient_ApproveMerging, typeof(CClient_ApproveMerging));
			RegisterMessage(EMessageType.eServer_MergeAccountsResult, typeof(CServer_MergeAccountsResult));
			
			RegisterMessage(EMessageType.eClient_GetPlayerMailList, typeof(CClient_GetPlayerMailList));
			RegisterMessage(EMessageType.eServer_PlayerMailList, typeof(CServer_PlayerMailList));
			RegisterMessage(EMessageType.eClient_GetPlayerLeagueDetails, typeof(CClient_GetPlayerLeagueDetails));
			RegisterMessage(EMessageType.eServer_PlayerLeagueDetails, typeof(CServer_PlayerLeagueDetails));
			RegisterMessage(EMessageType.eClient_GetPlayerLeagueData, typeof(CClient_GetPlayerLeagueData));
			RegisterMessage(EMessageType.eServer_PlayerLeagueData, typeof(CServer_PlayerLeagueData));
			RegisterMessage(EMessageType.eClient_GetPlayerGlobalRankData, typeof(CClient_GetPlayerGlobalRankData));
			RegisterMessage(EMessageType.eServer_PlayerGlobalRankData, typeof(CServer_PlayerGlobalRankData));
			RegisterMessage(EMessageType.eClient_GetGuildGlobalRankData, typeof(CClient_GetGuildGlobalRankData));
			RegisterMessage(EMessageType.eServer_GuildGlobalRankData, typeof(CServer_GuildGlobalRankData));
			RegisterMessage(EMessageType.eClient_GetSocialRecipients, typeof(CClient_GetSocialRecipients));
			RegisterMessage(EMessageType.eServer_SocialRecipients, typeof(CServer_SocialRecipients));
			RegisterMessage(EMessageType.eClient_SendSocialGifts, typeof(CClient_SendSocialGifts));
			RegisterMessage(EMessageType.eClient_GetCallToArmsStatus, typeof(CClient_GetCallToArmsStatus));
			RegisterMessage(EMessageType.eServer_CallToArmsStatus, typeof(CServer_CallToArmsStatus));
			RegisterMessage(EMessageType.eClient_SendCallToArms, typeof(CClient_SendCallToArms));
			RegisterMessage(EMessageType.eClient_UseCallToArms, typeof(CClient_UseCallToArms));
			RegisterMessage(EMessageType.eClient_GetSummonersCampDetails, typeof(CClient_GetSummonersCampDetails));
			RegisterMessage(EMessageType.eServer_SummonersCampDetails, typeof(CServer_SummonersCampDetails));
			RegisterMessage(EMessageType.eClient_SummonersCampRecruit, typeof(CClient_SummonersCampRecruit));
			RegisterMessage(EMessageType.eClient_GetGuildProperties, typeof(CClient_GetGuildProperties));
			RegisterMessage(EMessageType.eServer_GuildProperties, typeof(CServer_GuildProperties));
			RegisterMessage(EMessageType.eClient_GetGuildTasks, typeof(CClient_GetGuildTasks));
			RegisterMessage(EMessageType.eServer_GuildTasks, typeof(CServer_GuildTasks));
			RegisterMessage(EMessageType.eClient_ResetGuildChest, typeof(CClient_ResetGuildChest));
		}

        public bool Connect(string host, int port)
        {
            // Closes a live connection first; a socket that is no longer connected is simply
            // replaced below.
            Disconnect();

            IPHostEntry hostEntry = null;
            
            try
            {
                hostEntry = Dns.GetHostEntry(host);
            }
            catch (Exception ex)
            {
                PhoenixLog.LogError(string.Format("Cannot connect to server: {0}", ex));
                
                return false;
            }
            
            if (hostEntry == null || hostEntry.AddressList.Length == 0)
            {
                return false;
            }
            
            // Only the first resolved address is tried, with no fallback to the others. Its
            // address family decides which socket type is created.
            IPAddress ipAddress = hostEntry.AddressList[0];
            string hostName = ipAddress.ToString();
            
            if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
            {
                m_socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                return false;
            }
            
            if (m_socket == null)
                return false;
            
            try
            {
				// Reset for each connection so the new stream is scrambled and unscrambled from
				// key position 0, and so no leftover bytes from an earlier connection are read as
				// part of a frame.
				m_outXorIndex = 0;
				m_inXorIndex = 0;
				m_recvBuffer.Clear();
                m_socket.NoDelay = false;
                m_socket.Connect(hostName, port);
            }
            catch
            {
                // A failed connect is only logged; the method still returns the socket's Connected
                // state, which is false here.
                PhoenixLog.LogError(string.Format("Cannot connect to server: {0}:{1}", hostName, port));
            }
            
            return m_socket.Connected;
        }
        
        public void Disconnect()
        {
            if (m_socket == null || !m_socket.Connected) 
                return;
            
            // Disconnect(false) leaves the socket unusable. The field is nulled so Connected turns
            // false and the next Connect builds a fresh socket.
            m_socket.Disconnect(false);
            m_socket = null;
        }
		
        /// <summary>
        /// Nonblocking receive step for the caller's update loop. It waits at most 10 microseconds
        /// for readability, reads whatever bytes are available and processes every complete frame,
        /// raising ReceivedNetMessage synchronously inside this call.
        /// </summary>
        public void Tick()
        {
            if (m_socket == null || !m_socket.Connected) 
                return;
            
            try
            {
                // Poll in read mode also reports true when the peer has closed the connection,
                // which then shows up as a zero-byte Receive.
                if (m_socket.Poll(10, SelectMode.SelectRead))
                {
                    byte[] recvBuffer = new byte[m_socket.Available];
                
                    // Zero bytes after a successful poll means the peer closed the connection. The
                    // socket is closed and dropped, and any partial frame stays in m_recvBuffer
                    // until Connect clears it.
                    if (m_socket.Receive(recvBuffer, 0, recvBuffer.Length, SocketFlags.None) == 0)
                    {
                        m_socket.Close();
                        m_socket = null;
                    }
                    else
                    {
                        m_recvBuffer.AddRange(recvBuffer);
                        ProcessBuffer();
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_socket.Connected)
                {
                    PhoenixLog.LogError(ex.ToString());
                }
                else
                {
                    PhoenixLog.LogWarning("Disconnected");
                }
            }
        }
        
        /// <summary>
        /// Builds the wire frame for one message. Example: a 10-byte serialized body gives a
        /// 14-byte frame (size 10, type code, body), and all 14 bytes are XORed. Because this
        /// advances m_outXorIndex, frames must be sent in the order they are prepared.
        /// </summary>
        public byte[] PrepareSendBuffer(EMessageType msgType, object netMessage)
        {
            byte[] msgBuff = SerializeMessage(netMessage);
            if (msgBuff == null)
                return null;

            // The size field counts only the body, not the four header bytes; the receiver adds
            // NET_MESSAGE_HEADER_SIZE back.
            byte[] msgSizeBuff = BitConverter.GetBytes((ushort)msgBuff.Length);
            byte[] msgTypeBuff = BitConverter.GetBytes((ushort)msgType);
            List<byte> sendBuff = new List<byte>(MAX_BUFFER_SIZE);
            
            sendBuff.AddRange(msgSizeBuff);
            sendBuff.AddRange(msgTypeBuff);
            sendBuff.AddRange(msgBuff);

            return EncryptMessage(sendBuff.ToArray());
        }
		
		/// <summary>
		/// XORs the array in place and returns the same array, continuing from m_outXorIndex so the
		/// outgoing stream follows one unbroken key sequence across frames. With the 8-byte key, a
		/// 14-byte frame started at position 0 leaves the index at 14 % 8 = 6 for the next frame.
		/// </summary>
		public byte[] EncryptMessage(byte[] message)
		{
			for (int i = 0; i < message.Length; i++)
			{
				message[i] = (byte)(message[i] ^ xorKey[m_outXorIndex]);
				m_outXorIndex = (m_outXorIndex + 1) % xorKey.Length;
			}

            return message;
		}
        
		/// <summary>
		/// XORs the array in place starting at m_inXorIndex. With permanent true, the stored
		/// position advances byte by byte. With false, only a local copy advances, which lets
		/// GetMessageSize read a header before the whole frame is decrypted. XOR is its own
		/// inverse, so this undoes EncryptMessage when both sides start from the same position.
		/// </summary>
		public byte[] DecryptMessage(byte[] message, bool permanent = true)
		{
            int textIndex = m_inXorIndex;

			for (int i = 0; i < message.Length; i++)
			{
				message[i] = (byte)(message[i] ^ xorKey[textIndex]);
				textIndex = (textIndex + 1) % xorKey.Length;

                if (permanent)
                    m_inXorIndex = textIndex;
			}

            return message;
		}
        
        /// <summary>
        /// Returns early when not connected, so no key bytes are used for an unsent message. If
        /// SendAsync completes synchronously, it returns false and Completed is not raised for that
        /// send.
        /// </summary>
        public void SendMessage(EMessageType msgType, object netMessage)
        {
            if (m_socket == null || !m_socket.Connected) 
                return;
            
            byte[] msgBuff = PrepareSendBuffer(msgType, netMessage);
            
            SocketAsyncEventArgs socketEventArg = new SocketAsyncEventArgs();
            socketEventArg.SetBuffer(msgBuff, 0, msgBuff.Length);
            socketEventArg.Completed += new EventHandler<SocketAsyncEventArgs>(OnSendCompleted);
            m_socket.SendAsync(socketEventArg);
        }
        
        /// <summary>
        /// Stores the type under the code's numeric value; a second call for the same code
        /// overwrites the first.
        /// </summary>
        protected void RegisterMessage(EMessageType messageType, Type type)
        {
            m_netMessageTypes[(int)messageType] = type;
        }
        
        /// <summary>
        /// Serializes into a growable memory stream with a 32 KB initial capacity, and returns a
        /// copy of exactly the written bytes.
        /// </summary>
        private byte[] SerializeMessage(object netMessage)
        {
			using (MemoryStream memoryStream = new MemoryStream(1024 * 32)) 
			{
                m_serializer.Serialize(memoryStream, netMessage);
            
                return memoryStream.ToArray();
			}
        }
        
        /// <summary>
        /// Any send error is logged and the connection dropped; a successful send needs no further
        /// action.
        /// </summary>
        private void OnSendCompleted(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                PhoenixLog.LogError(string.Format("Send ErrorCode: {0}", e.SocketError.ToString()));

                Disconnect();
            }
        }
        
        /// <summary>
        /// Reads the body size without consuming key bytes. It copies the first two bytes and
        /// decrypts the copy with permanent false, so m_inXorIndex still points at the frame start
        /// for the later full decrypt.
        /// </summary>
        private ushort GetMessageSize(byte[] buff)
        {
            byte[] sizeBuff = new byte[2];
            Array.Copy(buff, 0, sizeBuff, 0, 2);
            
            return BitConverter.ToUInt16(DecryptMessage(sizeBuff, false), 0);
        }
        
        /// <summary>
        /// Cuts complete frames off the front of m_recvBuffer. Example: with 20 bytes buffered and
        /// a decoded size of 10, one 14-byte frame is handled and 6 bytes remain. If those decode
        /// to size 12, the 16 bytes needed exceed the 6 held, so the loop stops and waits for a
        /// later Tick.
        /// </summary>
        private void ProcessBuffer()
        {
            while (m_recvBuffer.Count >= NET_MESSAGE_HEADER_SIZE)
            {
                byte[] msgBuff = m_recvBuffer.ToArray();
                UInt16 msgSize = GetMessageSize(msgBuff);
                
                if (m_recvBuffer.Count < msgSize + NET_MESSAGE_HEADER_SIZE)
                    break;
				
                // The frame is handled before it is removed. HandleNetMessage's permanent decrypt
                // moves m_inXorIndex past this frame, so the next size peek starts at the correct
                // key position.
                HandleNetMessage(m_recvBuffer.GetRange(0, msgSize + NET_MESSAGE_HEADER_SIZE).ToArray());
                
                m_recvBuffer.RemoveRange(0, msgSize + NET_MESSAGE_HEADER_SIZE);
            }
        }
        
        /// <summary>
        /// Decrypts a complete frame, consuming its key bytes, then deserializes the body with the
        /// type registered for its code. Unknown codes and missing subscribers are logged and the
        /// frame dropped, but its key bytes are already consumed, so later frames stay aligned.
        /// </summary>
        private void HandleNetMessage(byte[] msgBuff)
        {
            msgBuff = DecryptMessage(msgBuff, true);
            UInt16 msgSize = BitConverter.ToUInt16(msgBuff, 0);
            UInt16 msgType = BitConverter.ToUInt16(msgBuff, 2);

            try
            {
				if (m_netMessageTypes[msgType] == null)
				{
                    PhoenixLog.LogError("Message type unkown");
					return;
				}
				
                if (m_receivedNetMessage == null)
				{
					PhoenixLog.LogError("m_receivedNetMessage is null");
					return;
				}
			
                // A read-only view of exactly msgSize bytes after the 4-byte header of the
                // decrypted frame.
                using (MemoryStream memoryStream = new MemoryStream(msgBuff, NET_MESSAGE_HEADER_SIZE, (int)msgSize, false))
                {
				    object msg = new PhoenixSerializer().Deserialize(memoryStream, null, m_netMessageTypes[msgType]);
                    if (msg != null)
                    {
					    m_receivedNetMessage((EMessageType)msgType, msg);
                    }
				}
            }
            catch (Exception ex)
            {
                // Deserialization and handler exceptions are caught here, so one failing message
                // does not stop the remaining frames in ProcessBuffer from being handled.
                PhoenixLog.LogError(string.Format("HandleNetMessage: MsgType={0}, MsgSize={1}", (EMessageType)msgType, msgSize));
                PhoenixLog.LogError(ex.ToString());
            }
        }
    }
}
