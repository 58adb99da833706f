/*
 * Server message reporting a player's call-to-arms state. The session and the player id are always
 * written. The count, the time and the guild level are optional scalars that are omitted when
 * zero, and two repeated uint lists carry the sent ids and the receivable ids. The lists are
 * created once per instance and filled in place during deserialization, so callers add to them
 * rather than assign them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_CallToArmsStatus")]
    public class CServer_CallToArmsStatus : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _PlayerId;
        private int _CTACount;
        private uint _CTATime;
        private readonly List<uint> _CTASentIds = new List<uint>();

        private readonly List<uint> _CTACanReceive = new List<uint>();

        private int _GuildLevel;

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
        /// A negative count is written as a plain two's-complement varint, so -1 takes ten bytes;
        /// zero equals the DefaultValue and is left out entirely.
        /// </summary>
        [ProtoMember(3, IsRequired = false,
            Name = @"CTACount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int CTACount
        {
            get { return _CTACount;}
            set { _CTACount = value; }
        }

        [ProtoMember(4, IsRequired = false,
            Name = @"CTATime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint CTATime
        {
            get { return _CTATime;}
            set { _CTATime = value; }
        }

        /// <summary>
        /// Not packed, so each id is written with its own tag and varint: the ids 5 and 7 become
        /// 0x28 0x05 0x28 0x07, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(5, Name = @"CTASentIds", DataFormat = DataFormat.TwosComplement)]
        public List<uint> CTASentIds
        {
            get { return _CTASentIds; }
        }

        [ProtoMember(6, Name = @"CTACanReceive", DataFormat = DataFormat.TwosComplement)]
        public List<uint> CTACanReceive
        {
            get { return _CTACanReceive; }
        }

        [ProtoMember(7, IsRequired = false,
            Name = @"GuildLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int GuildLevel
        {
            get { return _GuildLevel; }
            set { _GuildLevel = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
