/*
 * Request message with the caller's session and a player id, laid out like the other single-id
 * client requests: field 1 is the nested session and field 2 is a required unsigned varint.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_UseCallToArms")]
    public class CClient_UseCallToArms : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _PlayerId;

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
        /// Created lazily by Extensible.GetExtensionObject, and only when protobuf-net asks with
        /// createIfMissing true, such as when unknown fields arrive.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
