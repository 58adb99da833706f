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
        public delegate void ReceivedNetMessageDelegate(EMessageType msgType, object netMessage);

        private ReceivedNetMessageDelegate m_receivedNetMessage;

        public event ReceivedNetMessageDelegate ReceivedNetMessage
        {
			add { m_receivedNetMessage += value; }
			remove { m_receivedNetMessage -= value; }
        }
		
		private const int NET_MESSAGE_HEADER_SIZE = 4;
		private const int MAX_BUFFER_SIZE = 4096;
		
		private Socket m_socket = null;
		private List<byte> m_recvBuffer = new List<byte>(MAX_BUFFER_SIZE);
		private PhoenixSerializer m_serializer = null;
		private Type[] m_netMessageTypes = new Type[65535];
        public static byte[] xorKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private int m_outXorIndex = 0;
		private int m_inXorIndex = 0;

        public bool Connected { get { return m_socket != null && m_socket.Connected; } }

        public ServerClient()
		{
			m_serializer = new PhoenixSerializer();

			RegisterMessage(EMessageType.CClient_Hello, typeof(CClient_Hello));
			RegisterMessage(EMessageType.CClient_Ping, typeof(CClient_Ping));
			RegisterMessage(EMessageType.CServer_Pong, typeof(CServer_Pong));
			RegisterMessage(EMessageType.CClient_KeepAlive, typeof(CClient_KeepAlive));
			RegisterMessage(EMessageType.CServer_Disconnect, typeof(CServer_Disconnect));
			
			RegisterMessage(EMessageType.CServer_Hello, typeof(CServer_Hello));
			RegisterMessage(EMessageType.CServer_WrongClient, typeof(CServer_WrongClient));
			RegisterMessage(EMessageType.CClient_TryLogin, typeof(CClient_TryLogin));
			RegisterMessage(EMessageType.CServer_LoginFailed, typeof(CServer_LoginFailed));
			RegisterMessage(EMessageType.CServer_LoginSucceeded, typeof(CServer_LoginSucceeded));
			RegisterMessage(EMessageType.CClient_GetPlayerBlob, typeof(CClient_GetPlayerBlob));
			RegisterMessage(EMessageType.CServer_PlayerBlob, typeof(CServer_PlayerBlob));
			RegisterMessage(EMessageType.CServer_UpdateResources, typeof(CServer_UpdateResources));
			RegisterMessage(EMessageType.CServer_UpdateProtectionTime, typeof(CServer_UpdateProtectionTime));
			RegisterMessage(EMessageType.CServer_ProductRecived, typeof(CServer_ProductRecived));
			RegisterMessage(EMessageType.CClient_ExecCommand, typeof(CClient_ExecCommand));
			RegisterMessage(EMessageType.CServer_AsyncPvPLock, typeof(CServer_AsyncPvPLock));
			RegisterMessage(EMessageType.CServer_GetPlayerSummary, typeof(CServer_GetPlayerSummary));
			RegisterMessage(EMessageType.CServer_PlayerSummary, typeof(CServer_PlayerSummary));
			RegisterMessage(EMessageType.CClient_BattleResult, typeof(CClient_BattleResult));
			
			RegisterMessage(EMessageType.CClient_PvPGetRandomPlayerBlob, typeof(CClient_PvPGetRandomPlayerBlob));
			RegisterMessage(EMessageType.CServer_PvPPlayerBlob, typeof(CServer_PvPPlayerBlob));
			RegisterMessage(EMessageType.CClient_PvPSendReplay, typeof(CClient_PvPSendReplay));
			RegisterMessage(EMessageType.CClient_PvPGetReplay, typeof(CClient_PvPGetReplay));
			RegisterMessage(EMessageType.CServer_PvPReplay, typeof(CServer_PvPReplay));
			RegisterMessage(EMessageType.CClient_PvPGetBattlesLog, typeof(CClient_PvPGetBattlesLog));
			RegisterMessage(EMessageType.CServer_PvPBattlesLog, typeof(CServer_PvPBattlesLog));
			RegisterMessage(EMessageType.CClient_PvPStartBattle, typeof(CClient_PvPStartBattle));
			RegisterMessage(EMessageType.CServer_PvPBattleStarted, typeof(CServer_PvPBattleStarted));
			
			RegisterMessage(EMessageType.CClient_CreateGuild, typeof(CClient_CreateGuild));
			RegisterMessage(EMessageType.CServer_GuildCreated, typeof(CServer_GuildCreated));
			RegisterMessage(EMessageType.CClient_DisbandGuild, typeof(CClient_DisbandGuild));
			RegisterMessage(EMessageType.CServer_GuildDisbanded, typeof(CServer_GuildDisbanded));
			RegisterMessage(EMessageType.CClient_GetPlayerGuild, typeof(CClient_GetPlayerGuild));
			RegisterMessage(EMessageType.CServer_PlayerGuildData, typeof(CServer_PlayerGuildData));
			RegisterMessage(EMessageType.CClient_GuildRemoveMember, typeof(CClient_GuildRemoveMember));
			RegisterMessage(EMessageType.CServer_GuildMemberRemoved, typeof(CServer_GuildMemberRemoved));
			RegisterMessage(EMessageType.CClient_GuildPromoteMember, typeof(CClient_GuildPromoteMember));
			RegisterMessage(EMessageType.CServer_GuildMemberPromoted, typeof(CServer_GuildMemberPromoted));
			RegisterMessage(EMessageType.CClient_GuildDemoteMember, typeof(CClient_GuildDemoteMember));
			RegisterMessage(EMessageType.CServer_GuildMemberDemoted, typeof(CServer_GuildMemberDemoted));
			RegisterMessage(EMessageType.CClient_GuildSendRequest, typeof(CClient_GuildSendRequest));
			RegisterMessage(EMessageType.CServer_GuildRequestSend, typeof(CServer_GuildRequestSend));
			RegisterMessage(EMessageType.CClient_GuildRejectRequest, typeof(CClient_GuildRejectRequest));
			RegisterMessage(EMessageType.CServer_GuildRequestRejected, typeof(CServer_GuildRequestRejected));
			RegisterMessage(EMessageType.CClient_GuildAcceptRequest, typeof(CClient_GuildAcceptRequest));
			RegisterMessage(EMessageType.CServer_GuildRequestAccepted, typeof(CServer_GuildRequestAccepted));
			RegisterMessage(EMessageType.CClient_GuildGetPendingRequests, typeof(CClient_GuildGetPendingRequests));
			RegisterMessage(EMessageType.CServer_GuildPendingRequests, typeof(CServer_GuildPendingRequests));
			RegisterMessage(EMessageType.CClient_GetGuildMembers, typeof(CClient_GetGuildMembers));
			RegisterMessage(EMessageType.CServer_GuildMembers, typeof(CServer_GuildMembers));
			RegisterMessage(EMessageType.CClient_GuildSearchRequest, typeof(CClient_GuildSearchRequest));
			RegisterMessage(EMessageType.CServer_GuildSearchResult, typeof(CServer_GuildSearchResult));
			RegisterMessage(EMessageType.CClient_GetGuildPlayer, typeof(CClient_GetGuildPlayer));
			RegisterMessage(EMessageType.CServer_GetGuildPlayerResult, typeof(CServer_GetGuildPlayerResult));
			RegisterMessage(EMessageType.CClient_GetGuildPlayerFame, typeof(CClient_GetGuildPlayerFame));
			RegisterMessage(EMessageType.CClient_OpenGuildChest, typeof(CClient_OpenGuildChest));
			RegisterMessage(EMessageType.CServer_GuildPlayerFameResult, typeof(CServer_GuildPlayerFameResult));
			RegisterMessage(EMessageType.CClient_GetGuildChestState, typeof(CClient_GetGuildChestState));
			RegisterMessage(EMessageType.CServer_GuildChestStateResult, typeof(CServer_GuildChestStateResult));
			RegisterMessage(EMessageType.CClient_GuildGetPlayerGuildReq, typeof(CClient_GuildGetPlayerGuildReq));
			RegisterMessage(EMessageType.CServer_GuildPlayerReqResult, typeof(CServer_GuildPlayerReqResult));
			RegisterMessage(EMessageType.CClient_GuildChestOpened, typeof(CClient_GuildChestOpened));
			RegisterMessage(EMessageType.CClient_GuildLeave, typeof(CClient_GuildLeave));
			RegisterMessage(EMessageType.CClient_GuildChangeOptions, typeof(CClient_GuildChangeOptions));
			RegisterMessage(EMessageType.CServer_GuildOptionsChanged, typeof(CServer_GuildOptionsChanged));
			RegisterMessage(EMessageType.CClient_GuildPlayerGetGuildReq, typeof(CClient_GuildPlayerGetGuildReq));
			RegisterMessage(EMessageType.CServer_GuildPlayerGetGuildReqResult, typeof(CServer_GuildPlayerGetGuildReqResult));
			RegisterMessage(EMessageType.CClient_GuildPlayerCancelGuildReq, typeof(CClient_GuildPlayerCancelGuildReq));
			
			RegisterMessage(EMessageType.CServer_PlayerGetRunesResult, typeof(CServer_PlayerGetRunesResult));
			RegisterMessage(EMessageType.CServer_PlayerGetSoloRewards, typeof(CServer_PlayerGetSoloRewards));
			
			RegisterMessage(EMessageType.CClient_GetChatPassword, typeof(CClient_GetChatPassword));
			RegisterMessage(EMessageType.CServer_ChatPasswordResult, typeof(CServer_ChatPasswordResult));
			RegisterMessage(EMessageType.CServer_Maintenance, typeof(CServer_Maintenance));
			RegisterMessage(EMessageType.CServer_PreMaintenance, typeof(CServer_PreMaintenance));
			
			RegisterMessage(EMessageType.CClient_GenerateMergingCode, typeof(CClient_GenerateMergingCode));
			RegisterMessage(EMessageType.CServer_MergingCode, typeof(CServer_MergingCode));
			RegisterMessage(EMessageType.CClient_SendMergeCode, typeof(CClient_SendMergeCode));
			RegisterMessage(EMessageType.CServer_MergeTryResult, typeof(CServer_MergeTryResult));
			RegisterMessage(EMessageType.CClient_ApproveMerging, typeof(CClient_ApproveMerging));
			RegisterMessage(EMessageType.CServer_MergeAccountsResult, typeof(CServer_MergeAccountsResult));
			
			RegisterMessage(EMessageType.CClient_GetPlayerMailList, typeof(CClient_GetPlayerMailList));
			RegisterMessage(EMessageType.CServer_PlayerMailList, typeof(CServer_PlayerMailList));
			RegisterMessage(EMessageType.CClient_GetPlayerLeagueDetails, typeof(CClient_GetPlayerLeagueDetails));
			RegisterMessage(EMessageType.CServer_PlayerLeagueDetails, typeof(CServer_PlayerLeagueDetails));
			RegisterMessage(EMessageType.CClient_GetPlayerLeagueData, typeof(CClient_GetPlayerLeagueData));
			RegisterMessage(EMessageType.CServer_PlayerLeagueData, typeof(CServer_PlayerLeagueData));
			RegisterMessage(EMessageType.CClient_GetPlayerGlobalRankData, typeof(CClient_GetPlayerGlobalRankData));
			RegisterMessage(EMessageType.CServer_PlayerGlobalRankData, typeof(CServer_PlayerGlobalRankData));
			RegisterMessage(EMessageType.CClient_GetGuildGlobalRankData, typeof(CClient_GetGuildGlobalRankData));
			RegisterMessage(EMessageType.CServer_GuildGlobalRankData, typeof(CServer_GuildGlobalRankData));
			RegisterMessage(EMessageType.CClient_GetSocialRecipients, typeof(CClient_GetSocialRecipients));
			RegisterMessage(EMessageType.CServer_SocialRecipients, typeof(CServer_SocialRecipients));
			RegisterMessage(EMessageType.CClient_SendSocialGifts, typeof(CClient_SendSocialGifts));
			RegisterMessage(EMessageType.CClient_GetCallToArmsStatus, typeof(CClient_GetCallToArmsStatus));
			RegisterMessage(EMessageType.CServer_CallToArmsStatus, typeof(CServer_CallToArmsStatus));
			RegisterMessage(EMessageType.CClient_SendCallToArms, typeof(CClient_SendCallToArms));
			RegisterMessage(EMessageType.CClient_UseCallToArms, typeof(CClient_UseCallToArms));
			RegisterMessage(EMessageType.CClient_GetSummonersCampDetails, typeof(CClient_GetSummonersCampDetails));
			RegisterMessage(EMessageType.CServer_SummonersCampDetails, typeof(CServer_SummonersCampDetails));
			RegisterMessage(EMessageType.CClient_SummonersCampRecruit, typeof(CClient_SummonersCampRecruit));
			RegisterMessage(EMessageType.CClient_GetGuildProperties, typeof(CClient_GetGuildProperties));
			RegisterMessage(EMessageType.CServer_GuildProperties, typeof(CServer_GuildProperties));
			RegisterMessage(EMessageType.CClient_GetGuildTasks, typeof(CClient_GetGuildTasks));
			RegisterMessage(EMessageType.CServer_GuildTasks, typeof(CServer_GuildTasks));
			RegisterMessage(EMessageType.CClient_ResetGuildChest, typeof(CClient_ResetGuildChest));
		}

        public bool Connect(string host, int port)
        {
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
				m_outXorIndex = 0;
				m_inXorIndex = 0;
                m_socket.NoDelay = false;
                m_socket.Connect(hostName, port);
            }
            catch
            {
                PhoenixLog.LogError(string.Format("Cannot connect to server: {0}:{1}", hostName, port));
            }
            
            return m_socket.Connected;
        }
        
        public void Disconnect()
        {
            if (m_socket == null || !m_socket.Connected) 
                return;
            
            m_socket.Disconnect(false);
            m_socket = null;
        }
		
        public void Tick()
        {
            if (m_socket == null || !m_socket.Connected) 
                return;
            
            try
            {
                if (m_socket.Poll(10, SelectMode.SelectRead))
                {
                    byte[] recvBuffer = new byte[m_socket.Available];
                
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
        
        public byte[] PrepareSendBuffer(EMessageType msgType, object netMessage)
        {
            byte[] msgBuff = SerializeMessage(netMessage);
            if (msgBuff == null)
                return null;

            byte[] msgSizeBuff = BitConverter.GetBytes((ushort)msgBuff.Length);
            byte[] msgTypeBuff = BitConverter.GetBytes((ushort)msgType);
            List<byte> sendBuff = new List<byte>(MAX_BUFFER_SIZE);
            
            sendBuff.AddRange(msgSizeBuff);
            sendBuff.AddRange(msgTypeBuff);
            sendBuff.AddRange(msgBuff);

            return EncryptMessage(sendBuff.ToArray());
        }
		
		public byte[] EncryptMessage(byte[] message)
		{
			for (int i = 0; i < message.Length; i++)
			{
				message[i] = (byte)(message[i] ^ xorKey[m_outXorIndex]);
				m_outXorIndex = (m_outXorIndex + 1) % xorKey.Length;
			}

            return message;
		}
        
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
        
        protected void RegisterMessage(EMessageType messageType, Type type)
        {
            m_netMessageTypes[(int)messageType] = type;
        }
        
        private byte[] SerializeMessage(object netMessage)
        {
			using (MemoryStream memoryStream = new MemoryStream(1024 * 32)) 
			{
                m_serializer.Serialize(memoryStream, netMessage);
            
                return memoryStream.ToArray();
			}
        }
        
        private void OnSendCompleted(object sender, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                PhoenixLog.LogError(string.Format("Send ErrorCode: {0}", e.SocketError.ToString()));

                Disconnect();
            }
        }
        
        private ushort GetMessageSize(byte[] buff)
        {
            byte[] sizeBuff = new byte[2];
            Array.Copy(buff, 0, sizeBuff, 0, 2);
            
            return BitConverter.ToUInt16(DecryptMessage(sizeBuff, false), 0);
        }
        
        private void ProcessBuffer()
        {
            while (m_recvBuffer.Count >= NET_MESSAGE_HEADER_SIZE)
            {
                byte[] msgBuff = m_recvBuffer.ToArray();
                UInt16 msgSize = GetMessageSize(msgBuff);
                
                if (m_recvBuffer.Count < msgSize + NET_MESSAGE_HEADER_SIZE)
                    break;
				
                HandleNetMessage(msgBuff);
                
                m_recvBuffer.RemoveRange(0, msgSize + NET_MESSAGE_HEADER_SIZE);
            }
        }
        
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
                PhoenixLog.LogError(string.Format("HandleNetMessage: MsgType={0}, MsgSize={1}", (EMessageType)msgType, msgSize));
                PhoenixLog.LogError(ex.ToString());
            }
        }
    }
}
