/*
 * Element type held in CServer_GuildPendingRequests.Requests, with each entry encoded as its own
 * nested message. PlayerId, Message and Name are required and always written. PvPBadges and
 * CastleLevel are optional with a default of 0, so zero values are skipped on write and restored
 * as 0 on read.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"GuildRequest")]
    public class GuildRequest : IExtensible
    {

        private uint _PlayerId;
        private string _Message;
        private string _Name;
        /// <summary>
        /// Initial values equal the declared defaults, which keeps an absent optional field at 0
        /// after decoding.
        /// </summary>
        private uint _PvPBadges = default(uint);
        private uint _CastleLevel = default(uint);
        private IExtension extensionObject;

    

        [ProtoMember(1, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
    
        /// <summary>
        /// A required string, so it is written even when empty, as tag 0x12 followed by length 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Message", DataFormat = DataFormat.Default)]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
    
        [ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    
        /// <summary>
        /// Optional fields 4 and 5. Only non-zero values reach the wire, so a receiver cannot tell
        /// a missing value from a 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"PvPBadges", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint PvPBadges
        {
            get { return _PvPBadges; }
            set { _PvPBadges = value; }
        }
    
        [ProtoMember(5, IsRequired = false, Name = @"CastleLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint CastleLevel
        {
            get { return _CastleLevel; }
            set { _CastleLevel = value; }
        }

        /// <summary>
        /// Per-element store for undeclared fields, allocated only when requested.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
