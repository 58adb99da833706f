using System.Xml;

namespace ZenbeRio
{
	/// <summary>
	/// Reader of the server's stream:stream element. It keeps the stream id and hands each top-level stanza to
	/// its reader: stream:features, iq, message and presence are pushed as XMPPFeatures, XMPPIq, XMPPMessage and
	/// XMPPPresence. The STARTTLS proceed and the SASL success end this stream: the client then wraps the
	/// connection in TLS or marks the session authenticated, and starts a new stream. A TLS or SASL failure, or a
	/// stream error, ends it too and is reported as an error.
	/// </summary>
	internal class XMPPStream : XMPPDataReaderBase
	{
		public string Id { get; private set; }

		private bool m_tlsProceed = false;
		private bool m_authSucceed = false;

		public XMPPStream(XMPPClient xmppClient, XmlReader reader) : base(xmppClient, reader)
		{
			// Stanzas arrive one at a time, so the stream only reads when new data has been framed for it.
			m_checkForData = true;
		}

		public override bool Execute()
		{
			if(m_tlsProceed == true)
			{
				m_xmppClient.OnTlsProceed();
			}
			else if(m_authSucceed == true)
			{
				m_xmppClient.OnAuthSucceed();
			}

			return true;
		}

		protected override bool ProcessElement()
		{
			string name = m_xmlReader.Name;

			switch(name)
			{
			case "stream:stream":
				if(m_xmlReader.MoveToAttribute("id") == true)
				{
					Id = m_xmlReader.Value;
					m_xmlReader.MoveToElement();
				}
				break;
			case "stream:features":
				m_xmppClient.PushXMPPDataReader(new XMPPFeatures(m_xmppClient, m_xmlReader.ReadSubtree()));
				break;
			case "iq":
				m_xmppClient.PushXMPPDataReader(new XMPPIq(m_xmppClient, m_xmlReader.ReadSubtree()));
				break;
			case "message":
				m_xmppClient.PushXMPPDataReader(new XMPPMessage(m_xmppClient, m_xmlReader.ReadSubtree()));
				break;
			case "presence":
				m_xmppClient.PushXMPPDataReader(new XMPPPresence(m_xmppClient, m_xmlReader.ReadSubtree()));
				break;
			case "proceed":
				m_tlsProceed = true;
				return false;
			case "success":
				m_authSucceed = true;
				return false;
			case "failure":
			case "stream:error":
				m_xmppClient.OnError(new XMPPClientException("XMPP server answered " + name));
				return false;
			}

			return true;
		}
	}
}
