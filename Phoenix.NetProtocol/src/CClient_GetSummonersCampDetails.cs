/*
 * Request message pairing the caller's session with a player id; field 1 is a length-delimited
 * CSessionInfo and field 2 is a plain unsigned varint.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GetSummonersCampDetails")]
    public class CClient_GetSummonersCampDetails : IExtensible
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
        /// An id of 300 encodes as the tag 0x10 followed by the two varint bytes 0xAC 0x02; larger
        /// ids take up to five bytes.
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
