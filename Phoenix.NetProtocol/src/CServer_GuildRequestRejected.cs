/*
 * Reply message with a session block and a required Success flag. Its layout matches the other
 * single-flag replies, so only the contract name marks which one it is.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildRequestRejected")]
    public class CServer_GuildRequestRejected : IExtensible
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
        /// Holds unrecognised fields so they are written back. Created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
