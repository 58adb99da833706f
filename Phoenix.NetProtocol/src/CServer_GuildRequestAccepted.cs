/*
 * Reply message made of the session block and a required Success flag. Its wire layout is
 * identical to CServer_GuildRequestRejected and CServer_GuildRequestSend.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildRequestAccepted")]
    public class CServer_GuildRequestAccepted : IExtensible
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
        /// Lazily created store that keeps undeclared fields through a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
