/*
 * Request message that carries the caller's session and a guild level. protobuf-net serializes it
 * as field 1, a nested CSessionInfo message, and field 2, an unsigned varint.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GetGuildProperties")]
    public class CClient_GetGuildProperties : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _GuildLevel;

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        /// <summary>
        /// Required, so it is written even when zero: a level of 0 encodes as the tag byte 0x10
        /// followed by 0x00.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"GuildLevel", DataFormat = DataFormat.TwosComplement)]
        public uint GuildLevel
        {
            get { return _GuildLevel; }
            set { _GuildLevel = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
