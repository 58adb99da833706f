/*
 * Element type held in CServer_GuildMembers.Members, with one instance per entry and each encoded
 * as a nested message. PlayerId, GuildRank and Name are required, so they are always present.
 * Fame, FameTotal, ChestState and PvPBadges are optional with a default of 0, so a zero value is
 * left out of the encoding and reads back as 0. A member with only zero stats therefore costs just
 * the three required fields.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"GuildMember")]
    public class GuildMember : IExtensible
    {

        private uint _PlayerId;
        private uint _GuildRank;
        private string _Name;
        /// <summary>
        /// These initializers match the DefaultValue attributes below. Without them, an omitted
        /// optional field would not come back as the same 0 the writer skipped.
        /// </summary>
        private uint _Fame = default(uint);
        private uint _FameTotal = default(uint);
        private uint _ChestState = default(uint);
        private uint _PvPBadges = default(uint);
        private IExtension extensionObject;

    

        /// <summary>
        /// Field 1 as a varint, written even when 0 because it is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
    
        [ProtoMember(2, IsRequired = true, Name = @"GuildRank", DataFormat = DataFormat.TwosComplement)]
        public uint GuildRank
        {
            get { return _GuildRank; }
            set { _GuildRank = value; }
        }
    
        /// <summary>
        /// A required UTF-8 string, length-prefixed under tag 0x1A.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    
        /// <summary>
        /// Optional, so 0 is never sent and a missing field decodes as 0. A value of 150 is sent as
        /// tag 0x20 followed by 0x96 0x01.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"Fame", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Fame
        {
            get { return _Fame; }
            set { _Fame = value; }
        }
    
        [ProtoMember(5, IsRequired = false, Name = @"FameTotal", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint FameTotal
        {
            get { return _FameTotal; }
            set { _FameTotal = value; }
        }
    
        [ProtoMember(6, IsRequired = false, Name = @"ChestState", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint ChestState
        {
            get { return _ChestState; }
            set { _ChestState = value; }
        }
    
        [ProtoMember(7, IsRequired = false, Name = @"PvPBadges", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint PvPBadges
        {
            get { return _PvPBadges; }
            set { _PvPBadges = value; }
        }

        /// <summary>
        /// Unknown fields inside each nested member are kept here, separately for every element.
        /// Created lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
