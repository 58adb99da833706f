/*
 * Runs an XMPP client connection on a worker thread: it connects over TCP, opens the stream,
 * negotiates STARTTLS, SASL and resource binding, sends presence and messages, and reports
 * received stanzas through the configuration's callbacks. Received bytes become text, are cut into
 * whole top-level tags and queued in an XMPPMemStream that an XmlReader parses. Parsing is driven
 * by a reader stack: each update advances only the top reader by one node, elements push child
 * readers over their subtrees, and a finished reader is popped so its Execute can hand its data to
 * the client. After TLS or authentication, a flag makes the next update reset the stack and queue
 * and open a new stream.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Text;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace ZenbeRio
{
	/// <summary>
	/// The client is itself an IXMPPDataReader: InitStream pushes it as the bottom of the reader
	/// stack, where its Process waits for the server's stream element and never reports itself
	/// finished.
	/// </summary>
	public class XMPPClient : IXMPPDataReader
	{
		private Socket m_socket;
		/// <summary>
		/// Starts as a NetworkStream and is replaced by the SslStream after TLS; every read and
		/// write goes through it.
		/// </summary>
		private Stream m_stream;
		/// <summary>
		/// Queue of whole tags cut from m_stringBuffer; the XmlReader reads from it, and it is
		/// replaced on each stream restart.
		/// </summary>
		private XMPPMemStream m_readerStream;
		/// <summary>
		/// Created on first use by Process and set to null when a new XML declaration arrives.
		/// </summary>
		private XmlReader m_xmlReader;

		/// <summary>
		/// Reader for the server's stream element; its Id is also used as the id of sent iq and
		/// presence stanzas, so those sends need it set.
		/// </summary>
		private XMPPStream m_xmppStream;
		
		private Thread m_thread;
		/// <summary>
		/// Set by Close or by a failed TLS handshake to end the worker loop.
		/// </summary>
		private ManualResetEvent m_exitEvent;

        public JId JId
        {
            get
            {
                return m_jid;
            }
        }
        public bool Connected
        {
            get
            {
                return m_socket?.Connected ?? false;
            }
        }
        /// <summary>
        /// Starts as UserName@VirtualHost and is replaced by the full JID the server returns after
        /// binding.
        /// </summary>
        private JId m_jid;

		/// <summary>
		/// Used as a stack: the last entry is the only reader advanced in each update.
		/// </summary>
		private List<IXMPPDataReader> m_dataReaderStack = new List<IXMPPDataReader>(10);

		/// <summary>
		/// True means the next update must send a new stream header and reset the reader stack;
		/// starting true makes the first update open the stream.
		/// </summary>
		private bool m_initStream = true;

		private XMPPClientConfiguration m_configuration = new XMPPClientConfiguration();

		/// <summary>
		/// Up to 256 KiB are read from the stream per update.
		/// </summary>
		private byte[] m_readBuffer = new byte[262144];
		/// <summary>
		/// Decoded text not yet split into tags; a partial tag stays here until more data arrives.
		/// </summary>
		private string m_stringBuffer = "";
		/// <summary>
		/// Characters that can end an element name after '&lt;', used to find the name whose
		/// closing tag ends a stanza.
		/// </summary>
		private char[] m_tagEnding = new char[]{'>',' ', '\t', '\r', '\n'};

		public XMPPClient()
		{
		}
		
		public XMPPClient(XMPPClientConfiguration configuration)
		{
			if(Initialize(configuration) == false)
			{
				throw new XMPPClientException("XMPPClient initialization falied!");
			}
		}
		
		/// <summary>
		/// Builds the bare JID and starts the worker thread, which connects and opens the stream; a
		/// connection failure is reported from that thread through the error callback, not by the
		/// return value.
		/// </summary>
		public bool Initialize(XMPPClientConfiguration configuration)
		{
			m_configuration = configuration;
			
			m_jid = m_configuration.UserName + "@" + m_configuration.VirtualHost;

			m_exitEvent = new ManualResetEvent(false);
			m_thread = new Thread(ThreadProc);
			m_thread.Name = "ZenbeRio";
			m_thread.Start();
			
			return true;
		}
		
		public void Close()
		{
			try
			{
				// Signals the worker loop to stop before its streams are closed under it.
				m_exitEvent.Set();
				
				if(m_dataReaderStack.Count > 0)
				{
					// The stack is copied and cleared first because the client itself sits on it:
					// its own Close re-enters this method and then finds an empty stack instead of
					// recursing again.
					List<IXMPPDataReader> listOfReader = new List<IXMPPDataReader>(m_dataReaderStack);
					
					m_dataReaderStack.Clear();
					
					for(int i = 0; i < listOfReader.Count; i++)
					{
						listOfReader[i].Close();
					}
				}
				
				if(m_readerStream != null) m_readerStream.Close();
				if(m_stream != null) m_stream.Close();
				if(m_socket != null)
				{
					if(m_socket.Connected) m_socket.Disconnect(false);
					m_socket.Close();
				}
				
				// Waits for the worker thread to leave its loop after the exit event.
				m_thread.Join();
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		/// <summary>
		/// A single space is valid whitespace between stanzas, so it keeps the connection busy
		/// without sending a stanza.
		/// </summary>
		public void KeepAlive()
		{
			try
			{
				SendWhitespaceKeepAlive();
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		public void EnterRoom(string roomName, string uniqueNick)
		{
			try
			{
				// Joins without a password.
				EnterRoom(roomName, null, uniqueNick);
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		public void EnterRoom(string roomName, string roomPassword, string uniqueNick)
		{
			try
			{
				SendEnterRoom(roomName, roomPassword, uniqueNick);
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		public void LeaveRoom(string roomName, string uniqueNick)
		{
			try
			{
				SendLeaveRoom(roomName, uniqueNick);
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		public void SendChatMessage(JId to, string message)
		{
			try
			{
				SendMessageInternal("chat", to, message);
			}
			catch(Exception e)
			{
				// As in the other public senders, failures such as a missing connection reach the
				// error callback rather than the caller.
				OnError(e);
			}
		}
		
		public void SendRoomChatMessage(string roomName, string message)
		{
			try
			{
				// Room messages go to the bare room JID on the MUC host; room "lobby" with
				// MucVirtualHost h gives "lobby@h".
				SendMessageInternal("groupchat", roomName + "@" + m_configuration.MucVirtualHost, message);
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		public void RequestInstantRoom(string roomName)
		{
			try
			{
				SendInstantRoomRequest(roomName);
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}
		
		// ---------------------------------------------------------------------------
		// XMPPStream implementation
		// ---------------------------------------------------------------------------
		
		internal void OnFeaturesReceived(XMPPFeatures xmppFeatures)
		{
			// STARTTLS is answered whenever it is offered, so mechanisms listed alongside it are
			// ignored in that round.
			if(xmppFeatures.XMPPStartTLS != null)
			{
				SendStartTLS();
			}
			else if(xmppFeatures.XMPPMechanisms != null)
			{
				XMPPMechanism mechanismPlain = xmppFeatures.XMPPMechanisms.Mechanisms.Find(m => m.Name == "PLAIN");
				XMPPMechanism mechanismAnon = xmppFeatures.XMPPMechanisms.Mechanisms.Find(m => m.Name == "ANONYMOUS");
				
				// ANONYMOUS is used only when it is both configured and offered; otherwise PLAIN
				// is tried, and with neither offered nothing is sent.
				if(m_configuration.UseAnonymousAuthorization && mechanismAnon != null)
				{
					SendAuth_Anonymous();
				}
				else
				if(mechanismPlain != null)
				{
					// PLAIN sends the password only Base64-encoded, so it is refused unless the
					// stream has been wrapped in TLS.
					if(m_stream is SslStream)
					{
						SendAuth_Plain();
					}
					else
					{
						OnError(new XMPPClientException("PLAIN authentication requires an encrypted connection"));
					}
				}
			}
			else if(xmppFeatures.Bind == true)
			{
				// Binding is requested only when the features offer neither STARTTLS nor
				// mechanisms.
				SendBindRequest();
			}
		}
		
		internal void OnAuthSucceed()
		{
			// After SASL success XMPP requires a fresh stream, so the next update sends a new
			// header.
			m_initStream = true;
		}
		
		internal void OnIq(XMPPIq xmppIq)
		{
			// Validate
			if(xmppIq.Id != m_xmppStream.Id) return;
			
			// Only replies carrying the stream Id get past the check above; SendBindRequest uses
			// that Id, so the bind result passes it.
			if(xmppIq.Type == "result")
			{
				if(xmppIq.Bind != null)
				{
					if(xmppIq.Bind.Jid != null)
					{
						// The server-assigned full JID replaces the bare one and is used as 'from'
						// in later stanzas; only at this point is the connection reported as
						// established.
						m_jid = xmppIq.Bind.Jid.Id;
						
						m_configuration.InvokeConnected(this, m_jid);
					}
				}
			}
		}
		
		internal void OnMessage(XMPPMessage xmppMessage)
		{
			// Stanzas without a body, such as typing notices or subject-only messages, are
			// dropped.
			if(xmppMessage.Body == null)
			{
				return;
			}
		
			m_configuration.InvokeMessageReceived(this,
												  xmppMessage.From,
												  xmppMessage.To,
												  xmppMessage.Type,
												  xmppMessage.Body.Text,
												  xmppMessage.Delayed);
		}
		
		internal void OnTlsProceed()
		{
			SetupSsl();
		}
		
		internal void OnPresence(XMPPPresence xmppPresence)
		{
			m_configuration.InvokePresenceReceived(this,
												   xmppPresence.From,
												   xmppPresence.To,
												   xmppPresence.Type);
		}
		
		internal void OnError(Exception e)
		{
			// Failures are raised through the configuration's error callback.
			m_configuration.InvokeErrorOccured(this,
											   e);
			
		}

		public bool Process()
		{
			// The XmlTextReader is created over the tag queue on first use, and again after
			// ProcessReaderStream drops it for a new stream; DTDs are ignored and no resolver
			// fetches external entities.
			if(m_xmlReader == null) m_xmlReader = new XmlTextReader(m_readerStream) { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };

			// Without queued bytes the reader is not advanced, since the queue's Read would return
			// 0 and look like the end of input.
			if(IsDataAvailable == false) return false;
			
			if(m_xmlReader.Read())
			{
				switch(m_xmlReader.NodeType)
				{
				case XmlNodeType.Element:
					string name = m_xmlReader.Name;
				
					switch(name)
					{
					case "stream:stream":
						// The stream element stays open for the whole session, so its subtree is
						// handed to XMPPStream, which is pushed above the client and reads the
						// stanzas inside it.
						m_xmppStream = new XMPPStream(this, m_xmlReader.ReadSubtree());
						
						PushXMPPDataReader(m_xmppStream);
						
						break;
					}
					
					break;
				}
			}
			
			// Always false, so the client stays at the bottom of the stack and is never popped or
			// executed.
			return false;
		}
		
		public bool Execute()
		{
			return true;
		}
		
		public bool IsDataAvailable
		{
			get
			{
				// Counts bytes queued but not yet consumed by the XmlReader.
				return (m_readerStream != null && m_readerStream.Length > 0);
			}
		}

		private void ThreadProc()
		{
			// If the connection fails, the thread ends at once; Connect reports the failure when
			// the socket was created.
			if (!Connect())
			{
				return;
			}
			
			try
			{
				// WaitOne(0) polls without blocking, so the loop runs continuously until the exit
				// event is set; any exception is reported and ends the thread.
				while(m_exitEvent.WaitOne(0) == false)
				{
					InternalUpdate();
				}
			}
			catch(Exception e)
			{
				OnError(e);
			}
		}

		/// <summary>
		/// All work runs on the worker thread, so this does nothing.
		/// </summary>
		public void Update()
		{
		}
		
		/// <summary>
		/// One pass reads socket data, moves at most one whole tag into the parse queue, advances
		/// the top reader by one node, and restarts the stream if flagged.
		/// </summary>
		private void InternalUpdate()
		{
			ProcessNetwork();
			
			ProcessOriginalStream();
			
			// While a restart is pending, incoming text waits in m_stringBuffer so that it goes
			// into the new queue created by InitStream.
			if(m_initStream == false) ProcessReaderStream();
			
			if(m_dataReaderStack.Count > 0)
			{
				IXMPPDataReader dataReader = m_dataReaderStack[m_dataReaderStack.Count - 1];
				
				// An unfinished reader ends the pass here, which also skips the restart check
				// below for this pass.
				if(dataReader.Process() == false) return;
				
				// The finished reader is popped before Execute, so the handler it calls sees the
				// reader's parent on top.
				PopXMPPDataReader();
				
				if(dataReader.Execute() == false)
				{
					// A false Execute throws here, and ThreadProc's catch reports it and ends the
					// worker loop.
					throw new XMPPClientException("TODO: Unknown Error");
				}
			}
			
			if(m_initStream == true)
			{
				InitStream();
			}
		}

		private void ProcessNetwork()
		{
		}
		
		private void ProcessOriginalStream()
		{
			// Reads only when the socket reports waiting bytes, so an idle connection is not
			// waited on; read errors are ignored.
			if(m_stream != null && m_socket.Available > 0)
			{
				try
				{
					int readBytes = m_stream.Read(m_readBuffer, 0, m_readBuffer.Length);
					if(readBytes > 0)
					{
						m_stringBuffer += Encoding.UTF8.GetString(m_readBuffer, 0, readBytes);
					}					
				}
				catch(Exception)
				{
				}
			}
		}
		
		/// <summary>
		/// Moves at most one complete top-level piece of XML per call from m_stringBuffer to the
		/// parse queue; an incomplete piece leaves the buffer unchanged until more text arrives.
		/// </summary>
		private void ProcessReaderStream()
		{
			if(string.IsNullOrEmpty(m_stringBuffer) == false)
			{
				string tag = "";
			
				// A new XML declaration opens a new server stream; the declaration and the
				// stream:stream start tag are moved together as one piece.
				if(m_stringBuffer.StartsWith("<?xml"))
				{
					int index = m_stringBuffer.IndexOf("<stream:stream");
					
					// The old reader has already parsed a document start and can't accept another
					// declaration, so it and its queue are replaced before the new header is
					// written.
					if(m_xmlReader != null)
					{
						m_xmlReader.Close();
						m_xmlReader = null;

						m_readerStream.Dispose();
						m_readerStream = new XMPPMemStream();
					}
					
					// If the stream start tag or its '>' hasn't arrived yet, tag stays empty and
					// nothing is consumed.
					if(index > 0)
					{
						int index2 = m_stringBuffer.IndexOf(">", index);
						if(index2 > 0)
						{
							tag = m_stringBuffer.Substring(0, index2 + 1);
						}
					}
				}
				else if(m_stringBuffer.StartsWith("</stream:stream>"))
				{
					tag = "</stream:stream>";
				}
				else if(m_stringBuffer.StartsWith("<"))
				{
					// The element name runs from after '<' to the first space, tab, line break or
					// '>'; "<message to=..." gives "message" and the end tag "</message>".
					int index = m_stringBuffer.IndexOfAny(m_tagEnding);
					if(index > 0)
					{
						string endTag = "</" + m_stringBuffer.Substring(1, index - 1) + ">";

						// The closing tag is searched after the name, and its first match ends the
						// piece.
						int index2 = m_stringBuffer.IndexOf(endTag, index);
						
						if(index2 < 0)
						{
							// With no closing tag, a '/>' counts as this element's own end only if
							// no other '<' lies between the name and it. For "<success
							// xmlns='x'/>" the name ends at 8 and '/>' is at 18, with no '<' in
							// 9..18, so all 20 characters are taken.
							int index3 = m_stringBuffer.IndexOf("/>", index);
							if(index3 > index)
							{
								if(m_stringBuffer.IndexOf('<', index + 1, index3 - index) < 0)
								{
									index2 = index3;
									endTag = "/>";
								}
							}
						}
					
						if(index2 > 0)
						{
							tag = m_stringBuffer.Substring(0, index2 + endTag.Length);
						}
					}
				}
				else
				{
					new Exception("Unknown sstream element");
				}
				
				if(string.IsNullOrEmpty(tag) == false)
				{
					// The piece is removed and leading whitespace, such as a whitespace
					// keep-alive, is dropped so that the next piece starts with '<'.
					m_stringBuffer = m_stringBuffer.Remove(0, tag.Length).TrimStart();
					
					// Re-encoded as UTF-8 because the XmlReader reads bytes from the queue.
					byte[] bytes = Encoding.UTF8.GetBytes(tag);
					m_readerStream.Write(bytes, 0, bytes.Length);
				}
			}
		}
		
		private bool Connect()
		{
			try
			{
				// IPv4 only; Connect resolves the configured host name.
				m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				m_socket.Connect(m_configuration.Host, m_configuration.Port);
				m_stream = new NetworkStream(m_socket);
			}
			catch(Exception e)
			{
				// The error is reported only when the socket was created; a failure in the Socket
				// constructor just returns false.
				if(m_socket != null)
				{
					m_socket.Close();
					m_socket = null;
				
					m_configuration.InvokeErrorOccured(this,
													   new XMPPClientConnectException(e));
				}
				
				return false;
			}
			
			return true;
		}
		
		private void InitStream()
		{
			// Readers from the previous stream are discarded along with the stream reader, whose
			// Id belongs to the old stream.
			m_dataReaderStack.Clear();
			m_xmppStream = null;

			SendStreamHeader();
			
			// A fresh queue keeps anything from the old stream out of the new parser.
			m_readerStream = new XMPPMemStream();
			
			// The client goes back at the bottom of the stack to wait for the server's stream
			// start.
			PushXMPPDataReader(this);

			m_initStream = false;
		}
		
		private void SetupSsl()
		{
			// setup ssl
			SslStream sslStream = new SslStream(m_stream, false, ValidateServerCertificate, null);
			
			try
			{
				// The server name checked against the certificate is the configured VirtualHost,
				// not the Host used to connect.
				sslStream.AuthenticateAsClient(m_configuration.VirtualHost);
			}
			catch (AuthenticationException e)
			{
				Console.WriteLine("Exception: {0}", e.Message);
				if(e.InnerException != null)
				{
					Console.WriteLine("Inner exception: {0}", e.InnerException.Message);
				}
				Console.WriteLine("Authentication failed - closing the connection.");
				// On handshake failure the worker loop is told to stop and the stream is dropped,
				// so later sends fail with an XMPPClientException.
				m_exitEvent.Set();
				m_stream = null;
				sslStream.Close();
				OnError(e);
				return;
			}
			
			// From here on, all reads and writes use the encrypted stream.
			m_stream = sslStream;
			
			// initiate new stream stream
			m_initStream = true;
		}
		
		private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Accepts the certificate only when the chain, name and availability checks all
			// passed.
			return sslPolicyErrors == SslPolicyErrors.None;
		}
		
		private void SendString(string str)
		{
			// Sends require a connected socket and a stream; otherwise an XMPPClientException is
			// thrown, which the public methods pass to the error callback.
			if(m_socket == null || !m_socket.Connected)
			{
				throw new XMPPClientException("There is no connection");
			}
			
			if(m_stream == null)
			{
				throw new XMPPClientException("There is no 'stream', it is 'null'");
			}
			
			byte[] bytes = Encoding.UTF8.GetBytes(str);

			// Writes from caller threads and from the worker thread are serialized on the current
			// stream object.
			lock(m_stream)
			{
				m_stream.Write(bytes, 0, bytes.Length);
			}
		}
		
		private void SendStreamHeader()
		{
			// The header carries the current JID as 'from' and the VirtualHost as 'to', and it
			// ends at the open stream tag, which stays open for the session.
			string xmppStartStream = string.Format("<?xml version='1.0' encoding='utf-8'?><stream:stream from='{0}' to='{1}' version='1.0' xml:lang='en' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams'>",
												   m_jid,
                                                   m_configuration.VirtualHost);

			SendString(xmppStartStream);
		}
		
		private void SendStartTLS()
		{
			string xmppStartTLS = string.Format("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
			
			SendString(xmppStartTLS);
		}
		
		private void SendAuth_Plain()
		{
			// SASL PLAIN payload: authzid, authcid and password, separated by NUL. The authzid is
			// left empty. With user "u" and password "p", this is "\0u\0p", which encodes to "AHUAcA==".
			string credentials = string.Format("\0{0}\0{1}", m_configuration.UserName, m_configuration.Password);
			string credentialsEncoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));
			
			string xmppAuthPlain = "<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + credentialsEncoded + "</auth>";

			SendString(xmppAuthPlain);
		}
		
		private void SendAuth_Anonymous()
		{
			string xmppAuthPlain = string.Format("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='ANONYMOUS'/>");

			SendString(xmppAuthPlain);
		}
		
		private void SendBindRequest()
		{
			// No resource is requested, so the server chooses it; the stream Id becomes the iq id
			// so that OnIq accepts the reply.
			string bindRequest = string.Format("<iq id='{0}' type='set'><bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'/></iq>",
												m_xmppStream.Id);

			SendString(bindRequest);
 		}
		
		internal void SendMessageInternal(string type, JId to, string message)
		{
			// The body is XML-escaped, so "a<b" is sent as "a&lt;b".
			string chatDataMessage = string.Format("<message from='{0}' to='{1}' type='{2}'><body>{3}</body></message>",
													 m_jid,
													 to,
													 type,
													 System.Security.SecurityElement.Escape(message));
			
			SendString(chatDataMessage);
		}
		
		private void SendEnterRoom(string roomName, string roomPassword, string uniqueNick)
		{
			// The occupant JID is room@MucVirtualHost/nick, where the part after '/' is the name
			// the user has in the room.
			JId roomTo = roomName + "@" + m_configuration.MucVirtualHost + "/" + uniqueNick;
			
			string enterRoomString = "";
			
			// A null or empty password sends the plain MUC join; otherwise the escaped password
			// goes inside the x element.
			if(string.IsNullOrEmpty(roomPassword) == true)
			{
				enterRoomString = string.Format("<presence from='{0}' id='{1}' to='{2}'><x xmlns='http://jabber.org/protocol/muc'/></presence>",
												m_jid,
												m_xmppStream.Id,
												roomTo);
			}
			else
			{
				enterRoomString = string.Format("<presence from='{0}' id='{1}' to='{2}'><x xmlns='http://jabber.org/protocol/muc'><password>{3}</password></x></presence>",
													m_jid,
													m_xmppStream.Id,
													roomTo,
													System.Security.SecurityElement.Escape(roomPassword));
			}
			
			SendString(enterRoomString);
		}
		
		private void SendLeaveRoom(string roomName, string uniqueNick)
		{
			JId roomTo = roomName + "@" + m_configuration.MucVirtualHost + "/" + uniqueNick;
			
			// Leaving is unavailable presence sent to the same occupant JID used to enter.
			string leaveRoomString = string.Format("<presence from='{0}' to='{1}' type='unavailable'/>",
													m_jid,
													roomTo);
			
			SendString(leaveRoomString);
		}
		
		private void SendWhitespaceKeepAlive()
		{
			SendString(" ");
		}
		
		private void SendInstantRoomRequest(string roomName)
		{
			JId roomTo = roomName + "@" + m_configuration.MucVirtualHost;
			
			// Submitting an empty data form to the owner namespace asks the service to create the
			// room with its default settings, as an instant room.
			string instantRoomRequestString = string.Format(@"
                <iq from='{0}'
                    id='{1}'
                    to='{2}'
                    type='set'>
                  <query xmlns='http://jabber.org/protocol/muc#owner'>
                    <x xmlns='jabber:x:data' type='submit'/>
                  </query>
                </iq>",
													m_jid,
													m_xmppStream.Id,
													roomTo);

			SendString(instantRoomRequestString);
		}
		
		internal void PushXMPPDataReader(IXMPPDataReader XMPPDataReader)
		{
			// The pushed reader becomes the only one advanced until it finishes.
			m_dataReaderStack.Add(XMPPDataReader);
		}
		
		private void PopXMPPDataReader()
		{
			// Popping an empty stack does nothing.
			if(m_dataReaderStack.Count == 0) return;
			
			m_dataReaderStack.RemoveAt(m_dataReaderStack.Count - 1);
		}
	}

	/// <summary>
	/// A first-in, first-out byte queue: Write appends at the end and Read removes from the front,
	/// so Length is the unread count and Position is always 0.
	/// </summary>
	internal class XMPPMemStream : Stream
	{
		private int m_writePos = 0;
		byte[] m_buffer = new byte[262144];
		
		public override bool CanRead
		{
			get
			{
				return true;
			}
		}
		
		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}
		
		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}
		
		public override long Length
		{
			get
			{
				return m_writePos;
			}
		}
		
		public override long Position
		{
			get
			{
				return 0;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		
		public override void Flush()
		{
		}
		
		public override int Read(byte[] buffer, int offset, int count)
		{
			int readCount = count;
			// Reads at most what is queued; with 10 bytes queued and count 4, it returns 4 and
			// moves the remaining 6 to the front.
			if(m_writePos < count)
			{
				readCount = m_writePos;
			}
			
			if(readCount > 0)
			{
				Array.Copy(m_buffer, 0, buffer, offset, readCount);
				
				if(readCount == m_writePos)
				{
					m_writePos = 0;
				}
				else
				{
					m_writePos -= readCount;
					// Shifting keeps the unread data starting at index 0, which Read always copies
					// from.
					Array.Copy(m_buffer, readCount, m_buffer, 0, m_writePos);
				}
			}
			
			return readCount;
		}
		
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}
		
		public override void SetLength(long value)
		{
		}
		
		public override void Write(byte[] buffer, int offset, int count)
		{
			// Grows when the new data would reach the end: the size doubles, or becomes exactly
			// the needed size if doubling is too small. With 200000 bytes queued, 100000 new ones
			// and 262144 capacity, it becomes 524288.
			if(count + m_writePos >= m_buffer.Length)
			{
				int newSize = m_buffer.Length * 2;
				if(newSize < count + m_writePos)
				{
					newSize = count + m_writePos;
				}
			
				byte[] newBuffer = new byte[newSize];
			
				// Copying the whole old array keeps the queued bytes at the same offsets.
				Array.Copy(m_buffer, newBuffer, m_buffer.Length);
				
				m_buffer = newBuffer;
			}
			
			Array.Copy(buffer, offset, m_buffer, m_writePos, count);
			m_writePos += count;
		}
	}
		
	/// <summary>
	/// Base for stanza readers over an XmlReader subtree: each Process reads one node and
	/// dispatches it, and the reader reports itself finished when its subtree ends.
	/// </summary>
	internal class XMPPDataReaderBase : IXMPPDataReader
	{
		protected XMPPClient m_xmppClient;
		protected XmlReader m_xmlReader;
		
		/// <summary>
		/// When true, Process waits while the client's parse queue is empty instead of reading.
		/// </summary>
		protected bool m_checkForData = false;
		
		public XMPPDataReaderBase(XMPPClient xmppClient, XmlReader reader)
		{
			m_xmppClient = xmppClient;
			m_xmlReader = reader;
		}

        public virtual bool Execute()
        {
            return true;
        }

        public virtual bool Process()
		{
			if(m_checkForData == true)
			{
				if(m_xmppClient.IsDataAvailable == false) return false;
			}
			
			// ProcessElement or ProcessText returning false ends the reader early; otherwise it
			// stays on the stack.
			if(m_xmlReader.Read())
			{
                switch(m_xmlReader.NodeType)
				{
				case XmlNodeType.Element:
					if(ProcessElement() == false) return true;
					break;
				case XmlNodeType.Text:
					if(ProcessText() == false) return true;
					break;
				}
			}
			else
			{
				// Read returning false means the subtree is exhausted, so the reader closes and
				// reports completion, which lets the client pop it and call Execute.
				Close();
				return true;
			}
			
			return false;
		}
		
		public void Close()
		{
			// Errors while closing are ignored.
			try
			{
				m_xmlReader.Close();
				m_xmlReader = null;
			}
			catch(Exception)
			{
			}
		}
		
		protected virtual bool ProcessText()
		{
			return true;
		}
		
		protected virtual bool ProcessElement()
		{
			return true;
		}
	}
	
	internal class XMPPJid : XMPPDataReaderBase
	{
		public JId Id { get; set; }
		
		public XMPPJid(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}
		
		protected override bool ProcessText()
		{
            // The text of the jid element becomes the JId.
            Id = m_xmlReader.Value;

			return true;
		}
	}
	
	internal class XMPPBind : XMPPDataReaderBase
	{
		public XMPPJid Jid { get; set; }
		
		public XMPPBind(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}
		
		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			case "jid":
				// The jid element's subtree gets its own reader, which is processed on top of this
				// one before this reader continues.
				Jid = new XMPPJid(m_xmppClient, m_xmlReader.ReadSubtree());
				m_xmppClient.PushXMPPDataReader(Jid);
				break;
			}
			
			return true;
		}
	}
	
	internal class XMPPIq : XMPPDataReaderBase
	{
		public string Id { get; set; }
		public string Type { get; set; }
		
		public XMPPBind Bind { get; set; }
		
		public XMPPIq(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

        public override bool Execute()
        {
			m_xmppClient.OnIq(this);

            return true;
        }

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			// The subtree's first element is the iq itself, so its attributes are read here.
			case "iq":
				if(m_xmlReader.MoveToAttribute("id") == true)
				{
					Id = m_xmlReader.Value;
					// Returning to the element node is needed before any later ReadSubtree, which
					// requires the reader to be on an element.
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("type") == true)
				{
					Type = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				break;
			case "bind":
				// The namespace is read from an xmlns attribute written on the element itself.
				if(m_xmlReader.MoveToAttribute("xmlns") == true)
				{
					string xmlns = m_xmlReader.Value;
					m_xmlReader.MoveToElement();

					if(xmlns == "urn:ietf:params:xml:ns:xmpp-bind")
					{
						Bind = new XMPPBind(m_xmppClient, m_xmlReader.ReadSubtree());
						m_xmppClient.PushXMPPDataReader(Bind);
					}
				}
				break;
			}
			
			return true;
		}
	}

	internal class XMPPStatus : XMPPDataReaderBase
	{
		public string Code { get; set; }
		
		public XMPPStatus(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			case "status":
				if(m_xmlReader.MoveToAttribute("code") == true)
				{
					Code = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				break;
			}
			
			return true;
		}
	}
	
	internal class XMPPItem : XMPPDataReaderBase
	{
		public string Affiliation { get; set; }
		public string Role { get; set; }
		public JId JId { get; set; }
		
		public XMPPItem(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			case "item":
				if(m_xmlReader.MoveToAttribute("affiliation") == true)
				{
					Affiliation = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("role") == true)
				{
					Role = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("jid") == true)
				{
					this.JId = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				
				break;
			}
			
			return true;
		}
	}

	internal class XMPPX : XMPPDataReaderBase
	{
		public XMPPItem Item { get; set; }
		
		public List<XMPPStatus> Statuses { get { return m_statuses; } }
		private List<XMPPStatus> m_statuses = new List<XMPPStatus>();
		
		public XMPPX(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
            switch(name)
			{
			case "item":
				Item = new XMPPItem(m_xmppClient, m_xmlReader.ReadSubtree());
				m_xmppClient.PushXMPPDataReader(Item);
				break;
			case "status":
				XMPPStatus xmppStatus = new XMPPStatus(m_xmppClient, m_xmlReader.ReadSubtree());
				m_xmppClient.PushXMPPDataReader(xmppStatus);
				
				// Each status element gets its own reader and is kept in order, since a MUC
				// presence can carry several status codes.
				m_statuses.Add(xmppStatus);
				break;
			}
			
			return true;
		}
	}
	
	internal class XMPPPresence : XMPPDataReaderBase
	{
		public JId From { get; set; }
		public JId To { get; set; }
		public string Id { get; set; }
		public string Type { get; set; }
		
		public XMPPX X { get; set; }
		
		public XMPPPresence(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

        public override bool Execute()
        {
			m_xmppClient.OnPresence(this);

            return true;
        }

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;

            switch(name)
			{
			// Attributes of the presence element itself; Type stays null for available presence,
			// which has no type attribute.
			case "presence":
				if(m_xmlReader.MoveToAttribute("from") == true)
				{
					From = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("to") == true)
				{
					To = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("id") == true)
				{
					Id = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("type") == true)
				{
					Type = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				break;
			case "x":
				if(m_xmlReader.MoveToAttribute("xmlns") == true)
				{
					string xmlns = m_xmlReader.Value;
					m_xmlReader.MoveToElement();

					// Only the MUC user extension gets a child reader; other x elements are
					// ignored.
					if(xmlns == "http://jabber.org/protocol/muc#user")
					{
						X = new XMPPX(m_xmppClient, m_xmlReader.ReadSubtree());
						m_xmppClient.PushXMPPDataReader(X);
					}
				}
				break;
			}
			
			return true;
		}
	}
	
	internal class XMPPBody : XMPPDataReaderBase
	{
		public string Text { get; set; }
		
		public XMPPBody(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}
		
		protected override bool ProcessText()
		{
			Text = m_xmlReader.Value;
			return true;
		}
	}
	
	internal class XMPPMessage : XMPPDataReaderBase
	{
		public JId From { get; set; }
		public JId To { get; set; }
		public string Type { get; set; }
		public XMPPBody Body { get; set; }
        public bool Delayed { get; set; }
		
		public XMPPMessage(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}
		
		public override bool Execute()
		{
			m_xmppClient.OnMessage(this);
			
			return true;
		}

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			case "message":
				if(m_xmlReader.MoveToAttribute("from") == true)
				{
					From = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("to") == true)
				{
					To = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				if(m_xmlReader.MoveToAttribute("type") == true)
				{
					Type = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				break;
			case "body":
				Body = new XMPPBody(m_xmppClient, m_xmlReader.ReadSubtree());
				m_xmppClient.PushXMPPDataReader(Body);
				break;
            // A delay element marks the message as delivered late, as with room history, without
            // its timestamp being read.
            case "delay":
                Delayed = true;
                break;
			}
			
			return true;
		}
	}
	
	internal class XMPPStartTLS : XMPPDataReaderBase
	{
		public bool Required { get; set; }
		
		public XMPPStartTLS(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			case "required":
				// An empty required child means the server insists on TLS.
				Required = true;
				break;
			}
			
			return true;
		}
	}
	
	internal class XMPPMechanism : XMPPDataReaderBase
	{
		public string Name { get; set; }
		
		public XMPPMechanism(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}
		
		protected override bool ProcessText()
		{
            Name = m_xmlReader.Value;

			return true;
		}
	}
	
	internal class XMPPMechanisms : XMPPDataReaderBase
	{
		public List<XMPPMechanism> Mechanisms { get { return m_mechanisms; } }
		private List<XMPPMechanism> m_mechanisms = new List<XMPPMechanism>();
		
		public XMPPMechanisms(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}

        protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;
			
			switch(name)
			{
			case "mechanism":
				// Each mechanism reader is pushed and stored, so all names are filled in by the
				// time the features reader finishes.
				XMPPMechanism xmppMech = new XMPPMechanism(m_xmppClient, m_xmlReader.ReadSubtree());
				m_xmppClient.PushXMPPDataReader(xmppMech);
				Mechanisms.Add(xmppMech);
				break;
			}
			
			return true;
		}
	}
	
	internal class XMPPFeatures : XMPPDataReaderBase
	{
		public XMPPStartTLS XMPPStartTLS { get; set; }
		
		public XMPPMechanisms XMPPMechanisms { get; set; }
		
		public bool Bind { get; set; }
		
		public XMPPFeatures(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
		}
		
		public override bool Execute()
		{
			// Called once the whole features element is parsed, after every child reader has run.
			m_xmppClient.OnFeaturesReceived(this);
			
			return true;
		}
		
		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;

            switch(name)
			{
			case "starttls":
				if(m_xmlReader.MoveToAttribute("xmlns") == true)
				{
					string xmlns = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
					
					if(xmlns == "urn:ietf:params:xml:ns:xmpp-tls")
					{
						XMPPStartTLS = new XMPPStartTLS(m_xmppClient, m_xmlReader.ReadSubtree());
						m_xmppClient.PushXMPPDataReader(XMPPStartTLS);
					}
				}
				break;
			case "mechanisms":
				if(m_xmlReader.MoveToAttribute("xmlns") == true)
				{
					string xmlns = m_xmlReader.Value;
					m_xmlReader.MoveToElement();

					if(xmlns == "urn:ietf:params:xml:ns:xmpp-sasl")
					{
						XMPPMechanisms = new XMPPMechanisms(m_xmppClient, m_xmlReader.ReadSubtree());
						m_xmppClient.PushXMPPDataReader(XMPPMechanisms);
					}
				}
				break;
			case "bind":
				if(m_xmlReader.MoveToAttribute("xmlns") == true)
				{
					string xmlns = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
					
					if(xmlns == "urn:ietf:params:xml:ns:xmpp-bind")
					{
						// Only a flag is kept; the bind element's content is not read.
						Bind = true;
					}
				}
				break;
			}
			
			return true;
		}
	}
}
