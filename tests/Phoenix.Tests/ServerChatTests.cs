using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DalviVan.GameFramework.Unity;
using Phoenix.NetProtocol;
using Xunit;
using ZenbeRio;

namespace Phoenix.Tests
{
    // The guild chat: the chat password from the server stand-in (817 → 818), then the game's XMPP client against a real
    // XMPP server on the loopback address (prosody, set up by .ci/xmpp-setup.sh with a certificate from a local CA in the
    // machine's trust store; the client's certificate check stays as it is).
    public class ServerChatTests : IDisposable
    {
        internal const string ProsodyConfig = "/var/lib/phoenix-xmpp/prosody.cfg.lua";
        private readonly List<XMPPClient> m_chats = new List<XMPPClient>();

        public ServerChatTests()
        {
            Assert.True(File.Exists(ProsodyConfig), "no XMPP server: run .ci/xmpp-setup.sh (as root) first");
            // The game server is the booted game's (GameFixture registers each chat password it gives out with prosody).
            GameFixture.Boot();
        }

        public void Dispose()
        {
            foreach (XMPPClient chat in m_chats)
                chat.Close();
        }

        internal static void Prosody(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("prosodyctl") { RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add("--config");
            start.ArgumentList.Add(ProsodyConfig);
            foreach (string arg in args)
                start.ArgumentList.Add(arg);
            using (Process process = Process.Start(start))
            {
                process.WaitForExit(10000);
                Assert.True(process.ExitCode == 0, "prosodyctl " + args[0] + ": " + process.StandardError.ReadToEnd());
            }
        }

        // Logs in to the game server through ServerClient and returns the account id and its chat password.
        private KeyValuePair<uint, string> GameLogin()
        {
            using (ServerConnection net = new ServerConnection(GameFixture.Port))
                return new KeyValuePair<uint, string>(net.Id, net.Ask<CServer_ChatPasswordResult>(EMessageType.eClient_GetChatPassword,
                    new CClient_GetChatPassword { SessionInfo = net.Session, PlayerId = net.Id }, EMessageType.eServer_ChatPasswordResult).Password);
        }

        private XMPPClientConfiguration Configuration(KeyValuePair<uint, string> login)
        {
            return new XMPPClientConfiguration
            {
                Host = "127.0.0.1", Port = 5222, VirtualHost = "chat.local", MucVirtualHost = "muc.chat.local",
                UseAnonymousAuthorization = false, UserName = login.Key.ToString(), Password = login.Value
            };
        }

        private XMPPClient Chat(XMPPClientConfiguration configuration, string room, string nick, bool create)
        {
            ManualResetEvent connected = new ManualResetEvent(false), joined = new ManualResetEvent(false);
            Exception error = null;
            configuration.Connected += (client, jid) => connected.Set();
            configuration.ErrorOccured += (client, e) => { error = e; connected.Set(); };
            configuration.PresenceReceived += (client, from, to, type) =>
            {
                if (from != null && from.ToString() == room + "@muc.chat.local/" + nick)
                    joined.Set();
            };
            XMPPClient chat = new XMPPClient(configuration);
            m_chats.Add(chat);
            Assert.True(connected.WaitOne(10000), "no chat login");
            Assert.Null(error);
            chat.EnterRoom(room, "ROOM_PASSWORD", nick);
            if (create)
                chat.RequestInstantRoom(room);
            Assert.True(joined.WaitOne(10000), nick + " did not enter " + room);
            return chat;
        }

        // A disbanded guild logs the chat out: its disconnection notice goes out once (the chat client's answer to the
        // notice sends none), so the chat can log in again.
        [Fact]
        public void DisbandedGuildLogsTheChatOutOnce()
        {
            GameFixture.Boot();
            PhoenixGame game = GameFixture.Game;
            int notices = 0;
            PhoenixGame.ChatDisconnectedDelegate onDisconnected = () => notices++;
            SocialJobTests.CreateGuildInGame("Quiet");
            game.ChatDisconnected += onDisconnected;
            try
            {
                GameFixture.Run("g_guildDisband");
                Assert.True(GameFixture.RunUntil(() => game.Player.GuildID == 0, 5));
                GameFixture.RunUntil(() => false, 1);
                Assert.Equal(1, notices);
            }
            finally
            {
                game.ChatDisconnected -= onDisconnected;
            }
        }

        // The booted game's own chat (ChatClient, the chat server from the server lists the web hosts' stand-in serves,
        // the password from 817 → 818, registered with prosody as GameFixture does) in its guild's room through the guild's
        // chat panel of the game scene (the start's "say"), with a guild mate on another XMPP connection.
        [Fact]
        public void TheGameChatsInItsGuildRoom()
        {
            GameFixture.Boot();
            PhoenixGame game = GameFixture.Game;
            List<string> shown = new List<string>();
            Func<string, bool> panelShows = line => GameFixture.RunUntil(() => { shown.AddRange(PhoenixStart.UiPrefabs.NewChatLines()); return shown.Contains(line); }, 10);
            try
            {
                SocialJobTests.CreateGuildInGame("Talkers");
                string room = game.GuildManager.CurrentGuildData.ID.ToString();
                // Guild data replies log the game in to the chat on their own; a fresh login, as the chat screen asks for
                // one, is taken at most once a minute (ChatClient).
                GameFixture.Run("g_chatLogout");
                Stopwatch asked = Stopwatch.StartNew();
                GameFixture.Run("g_chatLogin");
                Assert.True(GameFixture.RunUntil(() =>
                {
                    if (asked.ElapsedMilliseconds > 5000)
                    {
                        game.CommandsManager.QueueCommandLine("g_chatLogin");
                        asked.Restart();
                    }
                    return ChatClient.GetInstance().IsConnected;
                }, 75), "the game did not log in to the chat server");

                KeyValuePair<uint, string> mate = GameLogin();
                XMPPClientConfiguration mateConfiguration = Configuration(mate);
                List<string> mateGot = new List<string>();
                ManualResetEvent arrived = new ManualResetEvent(false);
                mateConfiguration.MessageReceived += (client, from, to, type, message, delayed) =>
                {
                    if (!delayed && type == "groupchat" && from.Resource != mate.Key + ".Mate")
                    {
                        lock (mateGot)
                            mateGot.Add(from + "|" + message);
                        arrived.Set();
                    }
                };
                string gameNick = room + "@muc.chat.local/" + NetworkManager.Singleton.AccountId + "." + game.Player.Name;
                XMPPClient mateChat = Chat(mateConfiguration, room, mate.Key + ".Mate", true);
                // The game's own chat client sees the mate in the room (it is in the room itself): its panel shows it.
                Assert.True(panelShows("[chat Guild] Mate joined the chat."), "the game is not in its guild's room: " + string.Join(";", shown));

                // The panel refuses an empty text, and sends the next.
                Assert.Equal("inputField: \nPressed SendButton.", PhoenixStart.UiPrefabs.Say(ChatRoom.Guild, ""));
                PhoenixStart.UiPrefabs.Say(ChatRoom.Guild, "hello mate");
                Assert.True(GameFixture.RunUntil(() => arrived.WaitOne(0), 10), "the mate did not get the game's message");
                lock (mateGot)
                    Assert.Equal(new[] { gameNick + "|hello mate" }, mateGot);

                mateChat.SendRoomChatMessage(room, "hi leader");
                Assert.True(panelShows("[chat Guild] Mate: hi leader"), string.Join(";", shown));
            }
            finally
            {
                GameFixture.Run("g_chatLogout");
                if (game.Player.GuildID != 0)
                {
                    GameFixture.Run("g_guildDisband");
                    GameFixture.RunUntil(() => game.Player.GuildID == 0, 5);
                }
            }
        }
    }
}
