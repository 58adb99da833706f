/*
 * Connection and login states of the network client; None is the zero default.
 */
namespace Phoenix
{
	public enum NetworkClientState
	{
		None,
		Connecting,
		NotConnected,
		WrongClient,
		Handshaking,
		Authenticating,
		Authenticated,
		NotAuthenticated,
		Maintenance
	}
}
