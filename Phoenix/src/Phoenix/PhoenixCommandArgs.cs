using System.Collections.Generic;
using DalviVan;

namespace Phoenix
{
    /// <summary>
    /// A chat message, sent or received, queued with g_sendChatMessage / g_chatMessageRecived.
    /// </summary>
    public class ChatMessageCommandArgs : ConsoleCommandArgs
    {
        public string UserName { get; private set; }
        public string Message { get; private set; }
        public long UserId { get; private set; }
        public ChatRoom ChatRoom { get; private set; }

        public ChatMessageCommandArgs(string userName, string message, long userId, ChatRoom chatRoom)
        {
            UserName = userName;
            Message = message;
            UserId = userId;
            ChatRoom = chatRoom;
        }
    }

    /// <summary>
    /// A room's message history, queued with g_chatHistoryRecived.
    /// </summary>
    public class ChatHistoryCommandArgs : ConsoleCommandArgs
    {
        public List<ChatItem> ChatMessages { get; set; }
        public ChatRoom ChatRoom { get; private set; }

        public ChatHistoryCommandArgs(ChatRoom chatRoom)
        {
            ChatRoom = chatRoom;
        }
    }

    /// <summary>
    /// Player and enemy bytes loaded from files, queued with g_playerBytesLoaded.
    /// </summary>
    public class PlayerLoadedCommandArgs : ConsoleCommandArgs
    {
        public byte[] Player { get; set; }
        public byte[] Enemy { get; set; }
        public bool ForBattle { get; set; }
    }

    /// <summary>
    /// New options of the player's guild, queued with g_guildChangeOptions.
    /// </summary>
    public class GuildChangeOptionsCommandArgs : ConsoleCommandArgs
    {
        public string Name { get; set; }
        public string Message { get; set; }
        public bool IsPrivate { get; set; }
        public bool IsOpen { get; set; }
        public ulong Banner { get; set; }
        public uint MinCastleLevel { get; set; }
        public uint MinPlayerRank { get; set; }
        public uint ChangeCost { get; set; }
    }
}
