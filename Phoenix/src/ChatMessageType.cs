/// <summary>
/// Chat message kinds: Normal text, a user leaving or joining, or an error.
/// </summary>
public enum ChatMessageType
{
	Normal,
	UserLeft,
	UserJoined,
	Error
}
