/*
 * Nested message describing one guild task as five required unsigned numbers. It is the element
 * type of CServer_GuildTasks.GuildTasks, where each entry is written as a length-delimited copy of
 * these fields.
 */
using System;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"GuildTask")]
    public class GuildTask : IExtensible
    {
        private uint _Level;
        private uint _Type;
        private uint _Xp;
        private uint _CurrentValue;
        private uint _TargetValue;

        [ProtoMember(1, IsRequired = true, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"Xp", DataFormat = DataFormat.TwosComplement)]
        public uint Xp
        {
            get { return _Xp; }
            set { _Xp = value; }
        }

        /// <summary>
        /// All five fields are required, so even a fresh task writes every one: a CurrentValue of 0
        /// becomes 0x20 0x00, and the whole entry takes at least ten bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"CurrentValue", DataFormat = DataFormat.TwosComplement)]
        public uint CurrentValue
        {
            get { return _CurrentValue; }
            set { _CurrentValue = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"TargetValue", DataFormat = DataFormat.TwosComplement)]
        public uint TargetValue
        {
            get { return _TargetValue; }
            set { _TargetValue = value; }
        }
        /// <summary>
        /// Stores wire fields that this contract does not list, so they are kept when a task is
        /// read and sent on.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
