/*
 * Request message naming a guild and a Days count, along with the session block. All three fields
 * are required. A Days value of 0 is therefore still sent explicitly, as tag 0x18 and byte 0x00.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GuildGetPendingRequests")]
    public class CClient_GuildGetPendingRequests : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private uint _GuildId;
        private uint _Days;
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
        /// Field 3, a varint. Values below 128 fit in one byte, and 128 needs two, 0x80 0x01.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Days", DataFormat = DataFormat.TwosComplement)]
        public uint Days
        {
            get { return _Days; }
            set { _Days = value; }
        }

        /// <summary>
        /// Unrecognised fields are stored here and written back on the next serialize. The store is
        /// created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
