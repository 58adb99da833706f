/*
 * Request message with the same layout as CClient_GuildAcceptRequest: session block, PlayerId and
 * MemberId, all required. The field numbers match, so the contract name is what tells the two
 * apart.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GuildRejectRequest")]
    public class CClient_GuildRejectRequest : IExtensible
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
        /// MemberId is field 3. Required means a value of 0 is still encoded rather than dropped.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"MemberId", DataFormat = DataFormat.TwosComplement)]
        public uint MemberId
        {
            get { return _MemberId; }
            set { _MemberId = value; }
        }

        /// <summary>
        /// Unknown fields read from the wire are kept here until the next write. Created only on
        /// request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
