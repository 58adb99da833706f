/*
 * Declares protobuf-net message contracts for league and ranking traffic: client requests
 * (CClient_*) paired with server replies (CServer_*), where replies echo request fields and add
 * scalars or repeated entry messages (LeagueEntry, GlobalPlayerEntry, GlobalGuildEntry). Each
 * C-prefixed type carries a CSessionInfo at tag 1. Every class implements IExtensible, so fields
 * with tags it does not declare are kept in a lazily created extension object rather than dropped.
 * The classes hold no logic; protobuf-net reads the attributes, and the tag numbers, not the
 * property names, fix the wire layout.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
namespace Phoenix.NetProtocol
{
    /// <summary>
    /// Request message: session, target player and a flag, all three marked required so each is
    /// written even when it holds false or 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetPlayerLeagueData")]
    public class CClient_GetPlayerLeagueData : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        /// <summary>
        /// Tag 1 is a nested message; with IsRequired it is written on every serialize, and the
        /// referenced CSessionInfo contract decides its inner layout.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private uint _PlayerId;
        /// <summary>
        /// TwosComplement on a uint is a plain varint: 300 is written as key 0x10 then bytes 0xAC
        /// 0x02, and values below 128 take one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private bool _Current;
        /// <summary>
        /// Written as a varint 0 or 1; because it is required, a false value still goes on the wire
        /// rather than being left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Current", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Current
        {
            get { return _Current; }
            set { _Current = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so a message read and written again
        /// keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface member used by protobuf-net; passing createIfMissing as false returns
        /// the existing store without allocating one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the league-data request, echoing session, player and flag and adding the list of
    /// league entries.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CServer_PlayerLeagueData")]
    public class CServer_PlayerLeagueData : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private bool _Current;
        /// <summary>
        /// Current sits at tag 4 here, not tag 3 as in the request; tag 3 is not declared in this
        /// class, so a sender writing Current at tag 3 would have it land in the extension object
        /// and leave this property false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Current", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Current
        {
            get { return _Current; }
            set { _Current = value; }
        }
        /// <summary>
        /// Readonly and getter-only: protobuf-net fills the list created here during
        /// deserialization by adding items to it, and callers likewise add to it instead of
        /// replacing it.
        /// </summary>
        private readonly List<LeagueEntry> _LeagueEntries = new List<LeagueEntry>();
        /// <summary>
        /// A repeated field with no IsRequired: each entry is written as its own tag-5 record, and
        /// an empty list writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"LeagueEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LeagueEntry> LeagueEntries
        {
            get { return _LeagueEntries; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One row of a league table; all four fields are required, so every row carries id, name,
    /// points and victory count.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"LeagueEntry")]
    public class LeagueEntry : global::ProtoBuf.IExtensible
    {
        
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        
        private string _PlayerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerName
        {
            get { return _PlayerName; }
            set { _PlayerName = value; }
        }
        
        private uint _LeaguePoints;
        /// <summary>
        /// Points are unsigned, so a value that would drop below zero cannot be held; the varint
        /// grows with size, 127 fitting in one byte and 128 needing two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LeaguePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LeaguePoints
        {
            get { return _LeaguePoints; }
            set { _LeaguePoints = value; }
        }
        
        private uint _Victories;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Victories", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Victories
        {
            get { return _Victories; }
            set { _Victories = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the session; nothing in the message narrows which players the reply covers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetPlayerGlobalRankData")]
    public class CClient_GetPlayerGlobalRankData : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply listing player rank rows; like the league reply it has no count field, so the list
    /// length is simply the number of tag-2 records read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CServer_PlayerGlobalRankData")]
    public class CServer_PlayerGlobalRankData : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        /// <summary>
        /// Getter-only list filled by protobuf-net during deserialization; a reply with no rows
        /// deserializes to an empty list, not null.
        /// </summary>
        private readonly List<GlobalPlayerEntry> _GlobalPlayerEntries = new List<GlobalPlayerEntry>();
        [global::ProtoBuf.ProtoMember(2, Name = @"GlobalPlayerEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GlobalPlayerEntry> GlobalPlayerEntries
        {
            get { return _GlobalPlayerEntries; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A global ranking row for one player, with guild name as the only optional field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GlobalPlayerEntry")]
    public class GlobalPlayerEntry : global::ProtoBuf.IExtensible
    {
        
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        
        private string _PlayerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PlayerName
        {
            get { return _PlayerName; }
            set { _PlayerName = value; }
        }
        
        private uint _Badges;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Badges", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Badges
        {
            get { return _Badges; }
            set { _Badges = value; }
        }
        
        /// <summary>
        /// An unsigned number whose meaning is not defined in these classes; the same name appears
        /// in CServer_PlayerLeagueDetails and MailBlob.
        /// </summary>
        private uint _LeagueType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"LeagueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LeagueType
        {
            get { return _LeagueType; }
            set { _LeagueType = value; }
        }
        
        /// <summary>
        /// Starts as an empty string, so a row read without tag 5 yields "" rather than null.
        /// </summary>
        private string _GuildName = "";
        /// <summary>
        /// Optional with DefaultValue(""): protobuf-net skips writing the field when it equals "",
        /// so a player with no guild costs no bytes for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"GuildName", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string GuildName
        {
            get { return _GuildName; }
            set { _GuildName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the session, mirroring the player global-rank request.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetGuildGlobalRankData")]
    public class CClient_GetGuildGlobalRankData : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply listing guild rank rows at tag 2, built the same way as the player global-rank reply.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CServer_GuildGlobalRankData")]
    public class CServer_GuildGlobalRankData : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        /// <summary>
        /// Getter-only list that protobuf-net appends to; callers add entries rather than assigning
        /// a new list.
        /// </summary>
        private readonly List<GlobalGuildEntry> _GlobalGuildEntries = new List<GlobalGuildEntry>();
        [global::ProtoBuf.ProtoMember(2, Name = @"GlobalGuildEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GlobalGuildEntry> GlobalGuildEntries
        {
            get { return _GlobalGuildEntries; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A global ranking row for one guild; unlike GlobalPlayerEntry, the guild name here is
    /// required and has no empty-string default.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GlobalGuildEntry")]
    public class GlobalGuildEntry : global::ProtoBuf.IExtensible
    {
        
        private uint _GuildId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; }
        }
        
        private string _GuildName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"GuildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GuildName
        {
            get { return _GuildName; }
            set { _GuildName = value; }
        }
        
        private uint _TotalFame;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TotalFame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint TotalFame
        {
            get { return _TotalFame; }
            set { _TotalFame = value; }
        }
        
        private uint _Members;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Members
        {
            get { return _Members; }
            set { _Members = value; }
        }
        
        /// <summary>
        /// A 64-bit unsigned varint, so it can take up to 10 bytes on the wire; the bits inside the
        /// value are not interpreted by this class.
        /// </summary>
        private ulong _Banner;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Banner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Banner
        {
            get { return _Banner; }
            set { _Banner = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Requests league details for a single player id within the session.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetPlayerLeagueDetails")]
    public class CClient_GetPlayerLeagueDetails : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply with league parameters; tags 2 to 7 are required and always written, while tags 8 to
    /// 11 are optional and omitted when zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CServer_PlayerLeagueDetails")]
    public class CServer_PlayerLeagueDetails : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private uint _LeagueId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"LeagueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LeagueId
        {
            get { return _LeagueId; }
            set { _LeagueId = value; }
        }
        private uint _LeagueType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"LeagueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LeagueType
        {
            get { return _LeagueType; }
            set { _LeagueType = value; }
        }
        /// <summary>
        /// Stored as a 32-bit unsigned value; the class places no unit or range on it.
        /// </summary>
        private uint _LeagueStartTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"LeagueStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LeagueStartTime
        {
            get { return _LeagueStartTime; }
            set { _LeagueStartTime = value; }
        }
        private uint _SeasonNumber;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"SeasonNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SeasonNumber
        {
            get { return _SeasonNumber; }
            set { _SeasonNumber = value; }
        }
        private uint _SeasonDuration;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"SeasonDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SeasonDuration
        {
            get { return _SeasonDuration; }
            set { _SeasonDuration = value; }
        }
        private uint _SeasonCooldown;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"SeasonCooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SeasonCooldown
        {
            get { return _SeasonCooldown; }
            set { _SeasonCooldown = value; }
        }
        /// <summary>
        /// Optional with DefaultValue 0: a zero value is not written, and a message lacking tag 8
        /// reads back as 0, so zero and absent cannot be told apart.
        /// </summary>
        private uint _PreviousLeagueType = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"PreviousLeagueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint PreviousLeagueType
        {
            get { return _PreviousLeagueType; }
            set { _PreviousLeagueType = value; }
        }
        /// <summary>
        /// Same omit-when-zero rule as tag 8: a LeagueSize of 0 is left off the wire.
        /// </summary>
        private uint _LeagueSize = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"LeagueSize", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint LeagueSize
        {
            get { return _LeagueSize; }
            set { _LeagueSize = value; }
        }
        private float _TopRatio = default(float);
        /// <summary>
        /// FixedSize writes the float as 4 little-endian bytes under wire type 5, so tag 10 has key
        /// byte 0x55 and the field always costs 5 bytes when present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"TopRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float TopRatio
        {
            get { return _TopRatio; }
            set { _TopRatio = value; }
        }
        /// <summary>
        /// Same 4-byte float layout as TopRatio under tag 11; a value of 0.0 is omitted because it
        /// equals the declared default.
        /// </summary>
        private float _BottomRatio = default(float);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"BottomRatio", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float BottomRatio
        {
            get { return _BottomRatio; }
            set { _BottomRatio = value; }
        }
        /// <summary>
        /// Extension store for undeclared tags, present on this reply like on every other class
        /// here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
