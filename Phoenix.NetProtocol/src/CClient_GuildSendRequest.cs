/*
 * Request message that carries a session block, a player id, a guild id and a free-text message.
 * All four fields are required, so each one is written on every serialize. The message is the only
 * length-prefixed string among them.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GuildSendRequest")]
    public class CClient_GuildSendRequest : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private uint _PlayerId;
        private uint _GuildId;
        private string _Message;
        private IExtension extensionObject;

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
    
        [ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
    
        [ProtoMember(3, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
        public uint GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; }
        }
    
        /// <summary>
        /// Field 4, length-delimited UTF-8. An empty string is still written as tag 0x22 followed
        /// by a zero length.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Message", DataFormat = DataFormat.Default)]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// Stores fields not declared by this contract so they pass through unchanged. The store is
        /// allocated on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
