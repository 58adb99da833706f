// Stand-in for the game's server: the accounts it keeps and the answer to each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using Phoenix.NetProtocol;

namespace PhoenixServer
{
    public class Account
    {
        public uint Id;
        public ulong AnonymousId;
        public string Name = "";
        /// <summary>The language the player set (g_setLanguage); empty until then.</summary>
        public string Language = "";
        public byte[] Blob;
    }

    public class Session
    {
        public ulong Token;
        public Account Account;
        public Stream Stream;

        public void Send(EMessageType type, object message)
        {
            byte[] frame = GameServer.Frame(type, message);
            lock (this)
                Stream.Write(frame, 0, frame.Length);
        }
    }

    public partial class GameServer
    {
        public const uint BundleVersion = 1;
        public const uint HelloMagicNumber = 0xAABBEEFF;

        /// <summary>Clients with an older build are answered WrongClient (--min-build).</summary>
        public uint MinBuild;

        private readonly Dictionary<ulong, Account> m_accountsByAnonymousId = new Dictionary<ulong, Account>();
        private readonly Dictionary<EMessageType, Type> m_types = new Dictionary<EMessageType, Type>();
        private readonly Dictionary<EMessageType, Action<Session, object>> m_handlers = new Dictionary<EMessageType, Action<Session, object>>();
        /// <summary>Held while a request is handled; a host that runs the game in this process holds it for each frame.</summary>
        public readonly object RequestLock = new object();
        private readonly byte[] m_newPlayerBlob;
        private readonly Random m_random = new Random();
        private uint m_nextAccountId = 1;

        public GameServer(string newPlayerMap)
        {
            m_newPlayerBlob = newPlayerMap != null ? File.ReadAllBytes(newPlayerMap) : new byte[0];

            Handle<CClient_Hello>(EMessageType.eClient_Hello, (s, m) =>
            {
                if (m.MagicNumber != HelloMagicNumber || m.BuildNumber < MinBuild)
                    s.Send(EMessageType.eServer_WrongClient, new CServer_WrongClient { SessionInfo = new CSessionInfo { sessionToken = s.Token } });
                else
                    s.Send(EMessageType.eServer_Hello, new CServer_Hello { SessionInfo = new CSessionInfo { sessionToken = s.Token } });
            });
            Handle<CClient_TryLogin>(EMessageType.eClient_TryLogin, Login);
            Handle<CClient_GetPlayerBlob>(EMessageType.eClient_GetPlayerBlob, (s, m) => s.Send(EMessageType.eServer_PlayerBlob, new CServer_PlayerBlob
            {
                SessionInfo = m.SessionInfo, Timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), Name = DisplayName(s.Account),
                Blob = s.Account.Blob, Language = s.Account.Language, InitialBattleTrigger = false
            }));
            Handle<CClient_PvPGetBattlesLog>(EMessageType.eClient_PvPGetBattlesLog, (s, m) =>
                s.Send(EMessageType.eServer_PvPBattlesLog, new CServer_PvPBattlesLog { SessionInfo = m.SessionInfo }));
            Handle<CClient_GetPlayerMailList>(EMessageType.eClient_GetPlayerMailList, (s, m) =>
                s.Send(EMessageType.eServer_PlayerMailList, new CServer_PlayerMailList { SessionInfo = m.SessionInfo }));
            Handle<CClient_GetPlayerGuild>(EMessageType.eClient_GetPlayerGuild, (s, m) =>
                s.Send(EMessageType.eServer_PlayerGuildData, new CServer_PlayerGuildData { SessionInfo = m.SessionInfo, GuildId = 0 }));
            Handle<CClient_Ping>(EMessageType.eClient_Ping, (s, m) => s.Send(EMessageType.eServer_Pong, new CServer_Pong { Timestamp = m.Timestamp }));
            Handle<CClient_KeepAlive>(EMessageType.eClient_KeepAlive, (s, m) => { });
            Handle<CClient_ExecCommand>(EMessageType.eClient_ExecCommand, (s, m) => { Log(s, "exec " + m.Command); ExecCommand(s, m.Command); });
            RegisterSocial();
            RegisterBattle();
            RegisterAccount();
        }

        partial void RegisterSocial();
        partial void RegisterBattle();
        partial void RegisterAccount();

        /// <summary>Forwarded command lines (522) that the server answers, by command name; the others are only logged.</summary>
        private readonly Dictionary<string, Action<Session, string[]>> m_commands = new Dictionary<string, Action<Session, string[]>>();

        private void ExecCommand(Session s, string command)
        {
            string[] args = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Action<Session, string[]> handler;
            if (args.Length > 0 && m_commands.TryGetValue(args[0], out handler))
                handler(s, args);
        }

        private void Handle<T>(EMessageType type, Action<Session, T> handler)
        {
            m_types[type] = typeof(T);
            m_handlers[type] = (s, m) => handler(s, (T)m);
        }

        private void Login(Session s, CClient_TryLogin m)
        {
            ulong anonymousId = m.AuthenticationInfo != null ? m.AuthenticationInfo.AnonymousId : 0;
            Account account;
            lock (m_accountsByAnonymousId)
            {
                if (anonymousId == 0 || !m_accountsByAnonymousId.TryGetValue(anonymousId, out account))
                {
                    account = new Account { Id = m_nextAccountId++, Blob = m_newPlayerBlob };
                    account.AnonymousId = anonymousId != 0 ? anonymousId : ((ulong)m_random.Next() << 16) | account.Id;
                    m_accountsByAnonymousId[account.AnonymousId] = account;
                }
            }
            s.Account = account;
            Log(s, "login");
            s.Send(EMessageType.eServer_LoginSucceeded, new CServer_LoginSucceeded
            {
                SessionInfo = m.SessionInfo,
                AuthenticationInfo = new CAuthenticationInfo { AccountId = account.Id, AnonymousId = account.AnonymousId, Multiplatform = false },
                BundleVersion = BundleVersion
            });
        }

        public void Serve(TcpClient client)
        {
            Session session = new Session { Token = (ulong)m_random.Next(1, int.MaxValue), Stream = client.GetStream() };
            byte[] header = new byte[4];
            try
            {
                while (ReadFully(session.Stream, header))
                {
                    byte[] payload = new byte[BitConverter.ToUInt16(header, 0)];
                    EMessageType type = (EMessageType)BitConverter.ToUInt16(header, 2);
                    if (!ReadFully(session.Stream, payload))
                        break;
                    Type messageType;
                    if (!m_types.TryGetValue(type, out messageType))
                    {
                        Log(session, "unhandled " + type);
                        continue;
                    }
                    if (session.Account == null && type != EMessageType.eClient_Hello && type != EMessageType.eClient_TryLogin)
                        continue;
                    // One request at a time, and player data (replays, blobs) may be written only while the server handles it.
                    lock (RequestLock)
                    {
                        bool wasExecutingOnServer = ServerSecurityCheck.IsExecutingOnServer;
                        ServerSecurityCheck.IsExecutingOnServer = true;
                        try
                        {
                            object message = new PhoenixSerializer().Deserialize(new MemoryStream(payload), null, messageType);
                            m_handlers[type](session, message);
                        }
                        finally
                        {
                            ServerSecurityCheck.IsExecutingOnServer = wasExecutingOnServer;
                        }
                    }
                }
            }
            catch (IOException) { }
            Log(session, "disconnected");
            client.Close();
        }

        public static byte[] Frame(EMessageType type, object message)
        {
            MemoryStream payload = new MemoryStream();
            new PhoenixSerializer().Serialize(payload, message);
            MemoryStream frame = new MemoryStream();
            frame.Write(BitConverter.GetBytes((ushort)payload.Length), 0, 2);
            frame.Write(BitConverter.GetBytes((ushort)type), 0, 2);
            payload.WriteTo(frame);
            return frame.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, n; read < buffer.Length; read += n)
                if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
                    return false;
            return true;
        }

        private static void Log(Session s, string text)
        {
            Console.WriteLine("[account " + (s.Account != null ? s.Account.Id : 0) + "] " + text);
        }
    }
}
