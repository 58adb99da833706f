/*
 * Reply message carrying the session block and a required Success bool. False is still written, as
 * tag 0x10 followed by 0x00.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildRequestSend")]
    public class CServer_GuildRequestSend : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private bool _Success;
        private IExtension extensionObject;

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
    
        [ProtoMember(2, IsRequired = true, Name = @"Success", DataFormat = DataFormat.Default)]
        public bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        /// <summary>
        /// Keeps fields this class does not model so they survive a re-serialize. The store is
        /// created lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
