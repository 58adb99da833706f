/*
 * Holds the connection settings an XMPPClient reads and the four events it raises, through the
 * internal Invoke methods, for connection, incoming messages, presence and errors. Each Invoke
 * method copies the event's delegate into a local before testing it for null, so a handler removed
 * on another thread between the test and the call cannot turn the call into a null invocation.
 * With no subscriber the Invoke methods do nothing.
 */
using System;

namespace ZenbeRio
{
	public delegate void XMPPConnectedHandler(XMPPClient xmppClient, JId jid);
	public delegate void XMPPMessageReceivedHandler(XMPPClient xmppClient, JId from, JId to, string type, string message, bool delayed);
	public delegate void XMPPPresenceReceivedHandler(XMPPClient xmppClient, JId from, JId to, string type);
	public delegate void XMPPErrorOccuredHandler(XMPPClient xmppClient, Exception e);

	/// <summary>
	/// Where and how XMPPClient connects, and the callbacks it reports to. The callbacks are raised on the
	/// client's worker thread.
	/// </summary>
	public class XMPPClientConfiguration
	{
		public string Host { get; set; }
		public int Port { get; set; }
		public string VirtualHost { get; set; }
		public string MucVirtualHost { get; set; }
		public bool UseAnonymousAuthorization { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }

		public event XMPPConnectedHandler Connected;
		public event XMPPMessageReceivedHandler MessageReceived;
		public event XMPPPresenceReceivedHandler PresenceReceived;
		public event XMPPErrorOccuredHandler ErrorOccured;

		internal void InvokeConnected(XMPPClient xmppClient, JId jid)
		{
			XMPPConnectedHandler handler = Connected;
			if(handler != null)
			{
				// Handlers run synchronously on the calling thread, so one that throws stops the
				// rest of the invocation list and the exception reaches the Invoke caller.
				handler(xmppClient, jid);
			}
		}

		internal void InvokeMessageReceived(XMPPClient xmppClient, JId from, JId to, string type, string message, bool delayed)
		{
			XMPPMessageReceivedHandler handler = MessageReceived;
			if(handler != null)
			{
				handler(xmppClient, from, to, type, message, delayed);
			}
		}

		internal void InvokePresenceReceived(XMPPClient xmppClient, JId from, JId to, string type)
		{
			XMPPPresenceReceivedHandler handler = PresenceReceived;
			if(handler != null)
			{
				handler(xmppClient, from, to, type);
			}
		}

		internal void InvokeErrorOccured(XMPPClient xmppClient, Exception e)
		{
			XMPPErrorOccuredHandler handler = ErrorOccured;
			if(handler != null)
			{
				handler(xmppClient, e);
			}
		}
	}
}
