/*
 * Request message that pairs a session block with a guild id. Field 1 is SessionInfo and field 2
 * is GuildId, both required. A GuildId of 0 is still written, as tag byte 0x10 followed by 0x00.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GetGuildMembers")]
    public class CClient_GetGuildMembers : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private uint _GuildId;
        private IExtension extensionObject;

    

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
        /// Unknown fields met while reading are parked here and kept for re-serialization. The
        /// backing store is allocated lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
