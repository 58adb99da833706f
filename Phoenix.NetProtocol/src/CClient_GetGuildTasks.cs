/*
 * Request message that carries the caller's session and a guild id; protobuf-net writes both
 * fields on every serialization because each is marked required.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GetGuildTasks")]
    public class CClient_GetGuildTasks : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _GuildId;

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
        public uint GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; }
        }
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so protobuf-net
        /// writes them back out when the message is serialized again.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
