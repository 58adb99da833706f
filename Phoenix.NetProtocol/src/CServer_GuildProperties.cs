/*
 * Server reply describing guild limits for a level. Apart from the required session, every field
 * is an optional uint that protobuf-net omits when it equals zero, its declared DefaultValue. A
 * reader that finds a field missing keeps the zero its backing field starts with, so a zero limit
 * and an absent limit look the same.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildProperties")]
    public class CServer_GuildProperties : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _GuildLevel;
        private uint _MaxMembers;
        private uint _MaxOfficers;
        private uint _MaxXP;
        private uint _ChestLevel;
        private uint _MaxLevel;
        private uint _MaxCTA;
        /// <summary>
        /// Field 1 is the only required member; it is a nested message written length-delimited
        /// ahead of the optional numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        /// <summary>
        /// Unlike the request's GuildLevel, this one is optional: a level of 0 is not written at
        /// all, while a level of 3 costs two bytes, 0x10 0x03.
        /// </summary>
        [ProtoMember(2, IsRequired = false,
            Name = @"GuildLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint GuildLevel
        {
            get { return _GuildLevel;}
            set { _GuildLevel = value; }
        }

        [ProtoMember(3, IsRequired = false,
            Name = @"MaxMembers", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint MaxMembers
        {
            get { return _MaxMembers; }
            set { _MaxMembers = value;}
        }

        [ProtoMember(4, IsRequired = false,
            Name = @"MaxOfficers", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint MaxOfficers
        {
            get { return _MaxOfficers;}
            set { _MaxOfficers = value;}
        }

        [ProtoMember(5, IsRequired = false,
            Name = @"MaxXP", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint MaxXP
        {
            get { return _MaxXP; }
            set { _MaxXP = value; }
        }

        [ProtoMember(6, IsRequired = false,
            Name = @"ChestLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint ChestLevel
        {
            get { return _ChestLevel;}
            set { _ChestLevel = value;}
        }

        [ProtoMember(7, IsRequired = false,
            Name = @"MaxLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint MaxLevel
        {
            get { return _MaxLevel; }
            set { _MaxLevel = value; }
        }

        /// <summary>
        /// The tag for field 8 is 0x40, so a MaxCTA of 128 encodes as 0x40 0x80 0x01, three bytes
        /// in all.
        /// </summary>
        [ProtoMember(8, IsRequired = false,
            Name = @"MaxCTA", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint MaxCTA
        {
            get { return _MaxCTA;}
            set { _MaxCTA = value; }
        }
        /// <summary>
        /// Keeps fields that the contract does not declare so they survive a read and a re-write.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
