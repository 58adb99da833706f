/*
 * Request message that carries the caller's session and one player id, both required; unknown
 * fields received from a newer schema are kept in the extension object and sent again.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_SummonersCampRecruit")]
    public class CClient_SummonersCampRecruit : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _PlayerId;

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        /// <summary>
        /// Encoded as a plain varint rather than zigzag, so 0 still costs two bytes on the wire:
        /// the tag 0x10 and the value 0x00.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
