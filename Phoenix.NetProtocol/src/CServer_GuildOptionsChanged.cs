/*
 * Reply message to a guild option change. It carries a Result flag, a ChangeCost value and a
 * PlayerId beside the session block. All four fields are required and always written. ChangeCost
 * shares its name with field 10 of CClient_GuildChangeOptions, but here it is field 3.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildOptionsChanged")]
    public class CServer_GuildOptionsChanged : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private bool _Result;
        private uint _ChangeCost;
        private uint _PlayerId;
        private IExtension extensionObject;

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
    
        /// <summary>
        /// Encoded as varint 0 or 1, and because the field is required, false still appears on the
        /// wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Result", DataFormat = DataFormat.Default)]
        public bool Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
    
        /// <summary>
        /// Varint encoding. A cost of 1000 takes two bytes, 0xE8 0x07.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ChangeCost", DataFormat = DataFormat.TwosComplement)]
        public uint ChangeCost
        {
            get { return _ChangeCost; }
            set { _ChangeCost = value; }
        }
    
        [ProtoMember(4, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }

        /// <summary>
        /// Unknown fields are parked here across a decode and re-encode. The store is created
        /// lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
