/*
 * Request message that carries a session block and a player id. Both fields are marked required,
 * so protobuf-net writes them on every serialize, including a PlayerId of 0. SessionInfo goes out
 * as field 1 and PlayerId as field 2, a plain varint.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GetChatPassword")]
    public class CClient_GetChatPassword : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private uint _PlayerId;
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

        /// <summary>
        /// Keeps wire fields that this class does not declare, so they are written back unchanged.
        /// Extensible creates the store only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
