/*
 * Reply message that reports a Success flag together with the MemberId it concerns, plus the
 * session block. All three fields are required, so a false flag and a 0 id are both sent
 * explicitly.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildMemberDemoted")]
    public class CServer_GuildMemberDemoted : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private bool _Success;
        private uint _MemberId;
        private IExtension extensionObject;

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
    
        /// <summary>
        /// A bool written as varint 0 or 1 under tag 0x10, which is present even when false.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Success", DataFormat = DataFormat.Default)]
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }
    
        [ProtoMember(3, IsRequired = true, Name = @"MemberId", DataFormat = DataFormat.TwosComplement)]
        public uint MemberId
        {
            get { return _MemberId; }
            set { _MemberId = value; }
        }

        /// <summary>
        /// Keeps unrecognised fields for re-emission. Created only when asked for.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
