/*
 * Request message that carries a full set of guild settings next to the session and the player and
 * guild ids. Fields 1 to 10 are required and go on the wire every time, even when they hold 0,
 * false or an empty string. Field 11, Open, is optional, so it is dropped from the output whenever
 * it is false. Field numbers, not property names, identify each value on the wire, so renumbering
 * breaks existing peers while renaming does not.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GuildChangeOptions")]
    public class CClient_GuildChangeOptions : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private uint _PlayerId;
        private uint _GuildId;
        private string _Name;
        private uint _MinPlayerRank;
        private uint _MinCastleLevel;
        private ulong _Banner;
        private string _Message;
        private bool _Private;
        private uint _ChangeCost;
        /// <summary>
        /// Starts at false to match the DefaultValue below. A message without field 11 therefore
        /// reads back the same as one that sent false.
        /// </summary>
        private bool _Open = default(bool);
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
    
        [ProtoMember(3, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
        public uint GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; }
        }
    
        /// <summary>
        /// Strings go out length-prefixed as UTF-8 bytes. A three-letter ASCII name costs tag 0x22,
        /// a length byte of 3, and three bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    
        [ProtoMember(5, IsRequired = true, Name = @"MinPlayerRank", DataFormat = DataFormat.TwosComplement)]
        public uint MinPlayerRank
        {
            get { return _MinPlayerRank; }
            set { _MinPlayerRank = value; }
        }
    
        [ProtoMember(6, IsRequired = true, Name = @"MinCastleLevel", DataFormat = DataFormat.TwosComplement)]
        public uint MinCastleLevel
        {
            get { return _MinCastleLevel; }
            set { _MinCastleLevel = value; }
        }
    
        /// <summary>
        /// A 64-bit varint. Small values stay short, while ulong.MaxValue takes the full ten bytes.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"Banner", DataFormat = DataFormat.TwosComplement)]
        public ulong Banner
        {
            get { return _Banner; }
            set { _Banner = value; }
        }
    
        [ProtoMember(8, IsRequired = true, Name = @"Message", DataFormat = DataFormat.Default)]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }
    
        /// <summary>
        /// Bools are encoded as a varint 0 or 1, and because the field is required, false is still
        /// sent.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = @"Private", DataFormat = DataFormat.Default)]
        public bool Private
        {
            get { return _Private; }
            set { _Private = value; }
        }
    
        [ProtoMember(10, IsRequired = true, Name = @"ChangeCost", DataFormat = DataFormat.TwosComplement)]
        public uint ChangeCost
        {
            get { return _ChangeCost; }
            set { _ChangeCost = value; }
        }
    
        /// <summary>
        /// Optional with default false. The writer omits it when false, so a receiver cannot tell
        /// whether the value was sent as false or not sent at all.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"Open", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public bool Open
        {
            get { return _Open; }
            set { _Open = value; }
        }

        /// <summary>
        /// Round-trips fields this contract does not declare. The storage is made on first request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
