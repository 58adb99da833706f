/// <summary>
/// One line of a chat room's history: a message, or a user joining or leaving.
/// </summary>
public class ChatItem
{
	public string Message { get; set; }
	public string UserName { get; set; }
	public long UserId { get; set; }
	public ChatMessageType MessageType { get; set; }
}
