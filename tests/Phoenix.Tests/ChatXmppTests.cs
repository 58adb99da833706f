/*
 * Each test scripts the server side by hand. A TcpListener on a free port hands one connection to
 * a server thread, which alternates between reading one chunk from the client and sending fixed
 * stanzas. The client is built from Configuration and is observed only through the configuration's
 * events. The tests turn those events into results with ManualResetEvent waits. Server threads are
 * joined before any assertion, so what they recorded is complete when it is read.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using ZenbeRio;

namespace Phoenix.Tests
{
    // The chat client (ZenbeRio.XMPPClient, used by ChatClient) against a small XMPP server on the loopback address.
    public class ChatXmppTests
    {
        /// <summary>
        /// {0} is the stream id; the servers send this header once at the start and again, with a
        /// new id, after authentication succeeds, when XMPP restarts the stream.
        /// </summary>
        private const string StreamHeader = "<?xml version='1.0'?><stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' id='{0}' from='chat.local' version='1.0'>";

        /// <summary>
        /// A single Read, so it returns whatever arrived in one chunk of up to 8192 bytes, and an
        /// empty string once the client has closed; each scripted step assumes one client message
        /// per read.
        /// </summary>
        private static string Receive(NetworkStream stream)
        {
            byte[] buffer = new byte[8192];
            int read = stream.Read(buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer, 0, read);
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static XMPPClientConfiguration Configuration(int port, bool anonymous)
        {
            return new XMPPClientConfiguration
            {
                Host = "127.0.0.1",
                Port = port,
                VirtualHost = "chat.local",
                MucVirtualHost = "muc.chat.local",
                UseAnonymousAuthorization = anonymous,
                UserName = "player",
                Password = "secret"
            };
        }

        // Starts the client and waits (10 s at most) for the first error it raises; null when none comes.
        private static Exception FirstError(XMPPClientConfiguration configuration)
        {
            Exception error = null;
            ManualResetEvent errorRaised = new ManualResetEvent(false);
            // Subscribed before the client is built, because nothing else starts it: the wait
            // below begins right after construction.
            configuration.ErrorOccured += (client, e) =>
            {
                // The first one: closing the client may report more.
                Interlocked.CompareExchange(ref error, e, null);
                errorRaised.Set();
            };
            XMPPClient xmppClient = new XMPPClient(configuration);
            errorRaised.WaitOne(10000);
            xmppClient.Close();
            return error;
        }

        [Fact]
        public void SignsInBindsAndReceivesRoomMessage()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 above lets the system choose a free port, which is read back here for the
            // client's configuration.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Filled on the server thread and read only after server.Join, holding the client's
            // messages in order: 0 stream open, 1 auth, 2 restarted stream open, 3 bind request.
            List<string> sent = new List<string>();

            Thread server = new Thread(() =>
            {
                using (TcpClient connection = listener.AcceptTcpClient())
                {
                    NetworkStream stream = connection.GetStream();
                    sent.Add(Receive(stream));
                    Send(stream, string.Format(StreamHeader, "s1"));
                    Send(stream, "<stream:features><mechanisms xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><mechanism>PLAIN</mechanism><mechanism>ANONYMOUS</mechanism></mechanisms></stream:features>");
                    sent.Add(Receive(stream));
                    Send(stream, "<success xmlns='urn:ietf:params:xml:ns:xmpp-sasl'/>");
                    sent.Add(Receive(stream));
                    Send(stream, string.Format(StreamHeader, "s2"));
                    Send(stream, "<stream:features><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/></stream:features>");
                    sent.Add(Receive(stream));
                    Send(stream, "<iq id='s2' type='result'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'><jid>player@chat.local/game</jid></bind></iq>");
                    Thread.Sleep(100);
                    // The body carries an escaped ampersand, which the last assertion expects to
                    // arrive unescaped as "hi & welcome".
                    Send(stream, "<message from='world@muc.chat.local/bob' to='player@chat.local/game' type='groupchat'><body>hi &amp; welcome</body></message>");
                    // Holds the connection open so the client can read the message before the
                    // using block closes the socket.
                    Thread.Sleep(500);
                }
            });
            server.Start();

            JId connectedAs = null;
            string received = null;
            ManualResetEvent messageArrived = new ManualResetEvent(false);
            XMPPClientConfiguration configuration = Configuration(port, true);
            configuration.Connected += (client, jid) => connectedAs = jid;
            configuration.MessageReceived += (client, from, to, type, message, delayed) =>
            {
                received = from + "|" + type + "|" + message;
                messageArrived.Set();
            };

            XMPPClient xmppClient = new XMPPClient(configuration);
            bool arrived = messageArrived.WaitOne(10000);
            server.Join();
            xmppClient.Close();
            listener.Stop();

            Assert.True(arrived);
            // Both mechanisms were offered with PLAIN first, so this shows that an anonymous
            // configuration picks ANONYMOUS.
            Assert.Contains("mechanism='ANONYMOUS'", sent[1]);
            Assert.Contains("<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/>", sent[3]);
            // The bind request's id must be 's2', the id of the restarted stream and of the result
            // the server sends back.
            Assert.Contains("id='s2'", sent[3]);
            Assert.Equal("player@chat.local/game", connectedAs.ToString());
            Assert.Equal("world@muc.chat.local/bob|groupchat|hi & welcome", received);
        }

        [Fact]
        public void PasswordIsNotSentOverUnencryptedConnection()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string afterFeatures = null;

            Thread server = new Thread(() =>
            {
                using (TcpClient connection = listener.AcceptTcpClient())
                {
                    NetworkStream stream = connection.GetStream();
                    Receive(stream);
                    Send(stream, string.Format(StreamHeader, "s1"));
                    Send(stream, "<stream:features><mechanisms xmlns='urn:ietf:params:xml:ns:xmpp-sasl'><mechanism>PLAIN</mechanism></mechanisms></stream:features>");
                    // With only PLAIN offered and anonymous sign-in off, any further client data
                    // would be caught here; if none comes the read times out after 1 s with an
                    // IOException and afterFeatures stays null.
                    stream.ReadTimeout = 1000;
                    try
                    {
                        afterFeatures = Receive(stream);
                    }
                    catch (System.IO.IOException)
                    {
                    }
                }
            });
            server.Start();

            Exception error = FirstError(Configuration(port, false));
            server.Join();
            listener.Stop();

            // Assert.IsType wants the exact type, so the XMPPClientConnectException checked in the
            // refusal test would not pass here.
            Assert.IsType<XMPPClientException>(error);
            // Null when the read timed out, empty when the client closed the connection; either
            // way nothing, and so no password, was sent.
            Assert.True(string.IsNullOrEmpty(afterFeatures));
        }

        [Fact]
        public void RefusedConnectionIsReportedAsConnectError()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Stopping the listener leaves a port that was just free and now refuses connections.
            listener.Stop();

            Assert.IsType<XMPPClientConnectException>(FirstError(Configuration(port, false)));
        }
    }
}
