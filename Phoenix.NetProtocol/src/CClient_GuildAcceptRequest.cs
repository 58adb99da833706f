/*
 * Request message with a session block and two player-style ids, PlayerId and MemberId. It has the
 * same wire shape as CClient_GuildRejectRequest, so only the contract name separates them. All
 * three fields are required and always written.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GuildAcceptRequest")]
    public class CClient_GuildAcceptRequest : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private uint _PlayerId;
        private uint _MemberId;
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
        /// Field 3 as a varint. A value of 300 encodes as tag 0x18 followed by 0xAC 0x02.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"MemberId", DataFormat = DataFormat.TwosComplement)]
        public uint MemberId
        {
            get { return _MemberId; }
            set { _MemberId = value; }
        }

        /// <summary>
        /// Lazily created store for undeclared fields, so they survive a decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
