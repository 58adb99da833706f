using System;

namespace ZenbeRio
{
	/// <summary>
	/// A failure inside the XMPP session, reported through XMPPClientConfiguration.ErrorOccured.
	/// </summary>
	public class XMPPClientException : Exception
	{
		public XMPPClientException(string message) : base(message)
		{
		}

		protected XMPPClientException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// The connection to the chat server could not be made; the socket error is the inner exception.
	/// </summary>
	public class XMPPClientConnectException : XMPPClientException
	{
		public XMPPClientConnectException(Exception innerException) : base("Could not connect to the XMPP server: " + innerException.Message, innerException)
		{
		}
	}
}
