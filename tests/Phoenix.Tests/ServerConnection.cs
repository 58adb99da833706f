/*
 * Gives tests a second player on the server through the game's ServerClient. The constructor
 * connects, sends hello for a session, logs in for an account and can set a name by console
 * command; the event handler keeps every received message in Received. Wait pumps Net.Tick and
 * takes out the first message of the wanted type, Ask pairs a send with that wait, and the guild
 * helpers wrap Ask for one request each. Serve runs a GameServer on a loopback port with one
 * thread per client.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Phoenix.NetProtocol;
using Phoenix.Network;
using PhoenixServer;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// A player on the server stand-in through the game's own ServerClient: hello and login (a new account, or the
    /// one of the anonymous id), then requests and their replies.
    /// </summary>
    internal class ServerConnection : IDisposable
    {
        public readonly ServerClient Net = new ServerClient();
        /// <summary>
        /// Messages no Wait has asked for stay here and can be taken by a later Wait.
        /// </summary>
        public readonly List<KeyValuePair<EMessageType, object>> Received = new List<KeyValuePair<EMessageType, object>>();
        public readonly CSessionInfo Session;
        public readonly CAuthenticationInfo Auth;

        public ServerConnection(int port, string name = null, ulong anonymousId = 0)
        {
            // The handler is attached before connecting, so replies pumped by any later Tick are
            // kept.
            Net.ReceivedNetMessage += (type, message) => Received.Add(new KeyValuePair<EMessageType, object>(type, message));
            Assert.True(Net.Connect("127.0.0.1", port));
            // Hello must come first: its SessionInfo goes into every later message.
            Session = Ask<CServer_Hello>(EMessageType.eClient_Hello, new CClient_Hello { MagicNumber = 2864443135u, ProtocolVersion = new CProtocolVersion() },
                EMessageType.eServer_Hello).SessionInfo;
            Auth = Ask<CServer_LoginSucceeded>(EMessageType.eClient_TryLogin, new CClient_TryLogin
            {
                SessionInfo = Session, AuthenticationInfo = new CAuthenticationInfo { AnonymousId = anonymousId, GoogleId = "", AppleId = "" },
                FullName = "", Email = "", ClientPlatform = (EClientPlatform)2
            }, EMessageType.eServer_LoginSucceeded).AuthenticationInfo;
            if (name != null)
                Command("g_setPlayerName " + name);
        }

        /// <summary>
        /// Valid only after login, since Auth is set by the constructor.
        /// </summary>
        public uint Id { get { return Auth.AccountId; } }

        /// <summary>The stand-in served on a free loopback port (its listener: stop it to end).</summary>
        public static TcpListener Serve(GameServer server)
        {
            // Port 0 lets the operating system choose a free port, found afterwards on
            // listener.LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // Loops until stopping the listener makes AcceptTcpClient throw
                    // SocketException, which ends the thread quietly.
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        // Background threads do not keep the process alive after the tests end.
                        new Thread(() => server.Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        // Pumps ServerClient.Tick until a message of the type arrives (at most 5 s).
        public T Wait<T>(EMessageType type)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Gives up after five seconds of pumping.
            while (watch.ElapsedMilliseconds < 5000)
            {
                Net.Tick();
                // Takes the earliest message of that type and removes it, so the same reply is
                // never returned twice.
                int i = Received.FindIndex(r => r.Key == type);
                if (i >= 0)
                {
                    object message = Received[i].Value;
                    Received.RemoveAt(i);
                    return (T)message;
                }
                // A short pause between ticks avoids spinning while waiting.
                Thread.Sleep(5);
            }
            throw new TimeoutException("no " + type);
        }

        public T Ask<T>(EMessageType type, object message, EMessageType replyType)
        {
            // The reply is matched by type only, so an earlier unclaimed message of that type
            // would be returned first.
            Net.SendMessage(type, message);
            return Wait<T>(replyType);
        }

        public void Command(string line)
        {
            Net.SendMessage(EMessageType.eClient_ExecCommand, new CClient_ExecCommand { SessionInfo = Session, Command = line, PlayerId = Id });
        }

        public CServer_PlayerGuildData Guild(uint playerId)
        {
            return Ask<CServer_PlayerGuildData>(EMessageType.eClient_GetPlayerGuild, new CClient_GetPlayerGuild { SessionInfo = Session, PlayerId = playerId },
                EMessageType.eServer_PlayerGuildData);
        }

        public uint CreateGuild(string name)
        {
            return Ask<CServer_GuildCreated>(EMessageType.eClient_CreateGuild, new CClient_CreateGuild
            {
                SessionInfo = Session, PlayerId = Id, Name = name, Banner = 7, Message = "welcome", Open = true
            }, EMessageType.eServer_GuildCreated).GuildId;
        }

        public bool Apply(uint guildId)
        {
            // Returns the reply's Success, false when the server turns the request down.
            return Ask<CServer_GuildRequestSend>(EMessageType.eClient_GuildSendRequest, new CClient_GuildSendRequest
            {
                SessionInfo = Session, PlayerId = Id, GuildId = guildId, Message = "let me in"
            }, EMessageType.eServer_GuildRequestSend).Success;
        }

        public bool Accept(uint memberId)
        {
            return Ask<CServer_GuildRequestAccepted>(EMessageType.eClient_GuildAcceptRequest, new CClient_GuildAcceptRequest
            {
                SessionInfo = Session, PlayerId = Id, MemberId = memberId
            }, EMessageType.eServer_GuildRequestAccepted).Success;
        }

        public void Dispose()
        {
            Net.Disconnect();
        }
    }
}
