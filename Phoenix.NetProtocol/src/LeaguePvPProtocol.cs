/*
 * Declares protobuf-net message contracts: plain data classes with no logic, whose numbered
 * members fix the wire layout for player-versus-player battles, battle logs, protection time and
 * guild create, disband and lookup exchanges. Every class except CBattleLog nests a CSessionInfo
 * sub-message. CServer_PvPBattlesLog carries two repeated lists of CBattleLog, which is the only
 * class used inside another one here. Each class implements IExtensible, so unknown fields read
 * from a newer payload are kept and written back on re-serialization. No call order is needed
 * beyond filling the members before serializing.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Phoenix.NetProtocol
{
  /// <summary>
  /// The contract Name only labels the message in generated schemas; protobuf wire data carries
  /// field numbers, not names, so the numbers below are what must stay stable.
  /// </summary>
  [ProtoContract(Name = @"CServer_PvPBattlesLog")]
  public class CServer_PvPBattlesLog : IExtensible
  {

    private CSessionInfo _SessionInfo;

    /// <summary>
    /// Field 1 holds the nested CSessionInfo as a length-delimited sub-message; every class in this
    /// file except CBattleLog and CServer_PlayerGuildData puts it at field 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    /// <summary>
    /// Readonly and initialized, so the list is never null; with no setter, protobuf-net fills it
    /// through the getter by adding items, so deserializing into an instance that already holds 2
    /// entries from a payload with 3 leaves 5.
    /// </summary>
    private readonly List<CBattleLog> _AttackerLogs = new List<CBattleLog>();

    /// <summary>
    /// Repeated field 2: each CBattleLog is written as its own field-2 entry, and an empty list
    /// writes nothing, so empty and absent look the same on the wire.
    /// </summary>
    [ProtoMember(2, Name = @"AttackerLogs", DataFormat = DataFormat.Default)]
    public List<CBattleLog> AttackerLogs
    {
      get { return _AttackerLogs; }
    }

    private readonly List<CBattleLog> _DefenderLogs = new List<CBattleLog>();

    /// <summary>
    /// Same rules as AttackerLogs; the two lists share one element type and are told apart only by
    /// field numbers 2 and 3.
    /// </summary>
    [ProtoMember(3, Name = @"DefenderLogs", DataFormat = DataFormat.Default)]
    public List<CBattleLog> DefenderLogs
    {
      get { return _DefenderLogs; }
    }

    /// <summary>
    /// Holds fields the contract does not declare, such as a field 15 sent by a newer peer, so they
    /// survive a read-then-write round trip.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject builds the store lazily, only when createIfMissing is true;
    /// otherwise it can return null while no unknown field has been seen.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fields 1 to 4 are required and 5 to 7 optional, so the last three cost nothing on the wire
  /// while they hold their defaults.
  /// </summary>
  [ProtoContract(Name = @"CClient_PvPStartBattle")]
  public class CClient_PvPStartBattle : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _AttackerId;

    /// <summary>
    /// TwosComplement on an unsigned value is a plain varint: 100 takes one byte, 300 takes two.
    /// IsRequired makes protobuf-net write it even when it is 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"AttackerId", DataFormat = DataFormat.TwosComplement)]
    public uint AttackerId
    {
      get { return _AttackerId; }
      set { _AttackerId = value; }
    }

    private uint _DefenderId;

    [ProtoMember(3, IsRequired = true, Name = @"DefenderId", DataFormat = DataFormat.TwosComplement)]
    public uint DefenderId
    {
      get { return _DefenderId; }
      set { _DefenderId = value; }
    }

    private ulong _RevengeBattleId;

    /// <summary>
    /// Required, so it is written even when 0, costing a tag byte and a value byte; it has the same
    /// ulong type as BattleId in CServer_PvPBattleStarted and CBattleLog.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"RevengeBattleId", DataFormat = DataFormat.TwosComplement)]
    public ulong RevengeBattleId
    {
      get { return _RevengeBattleId; }
      set { _RevengeBattleId = value; }
    }

    private uint _AttackerTHLevel;

    /// <summary>
    /// Optional with DefaultValue 0: protobuf-net skips the field when it equals 0, and an absent
    /// field reads back as 0, so 0 and not sent cannot be told apart.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"AttackerTHLevel", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint AttackerTHLevel
    {
      get { return _AttackerTHLevel; }
      set { _AttackerTHLevel = value; }
    }

    private uint _DefenderTHLevel;

    [ProtoMember(6, IsRequired = false, Name = @"DefenderTHLevel", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint DefenderTHLevel
    {
      get { return _DefenderTHLevel; }
      set { _DefenderTHLevel = value; }
    }

    private bool _IsDefenderGhost;

    /// <summary>
    /// Optional bool defaulting to false, so only true reaches the wire.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = @"IsDefenderGhost", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool IsDefenderGhost
    {
      get { return _IsDefenderGhost; }
      set { _IsDefenderGhost = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two required members: the session and a ulong BattleId.
  /// </summary>
  [ProtoContract(Name = @"CServer_PvPBattleStarted")]
  public class CServer_PvPBattleStarted : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private ulong _BattleId;

    /// <summary>
    /// A ulong varint grows with magnitude, one byte under 128 and up to ten bytes at or above
    /// 2^63.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"BattleId", DataFormat = DataFormat.TwosComplement)]
    public ulong BattleId
    {
      get { return _BattleId; }
      set { _BattleId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no CSessionInfo and every member is optional with a default, so a log whose values all
  /// equal their defaults serializes to zero bytes.
  /// </summary>
  [ProtoContract(Name = @"CBattleLog")]
  public class CBattleLog : IExtensible
  {

    private ulong _BattleId;

    [ProtoMember(1, IsRequired = false, Name = @"BattleId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong BattleId
    {
      get { return _BattleId; }
      set { _BattleId = value; }
    }

    private uint _AttackerId;

    [ProtoMember(2, IsRequired = false, Name = @"AttackerId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint AttackerId
    {
      get { return _AttackerId; }
      set { _AttackerId = value; }
    }

    private uint _DefenderId;

    [ProtoMember(3, IsRequired = false, Name = @"DefenderId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint DefenderId
    {
      get { return _DefenderId; }
      set { _DefenderId = value; }
    }

    /// <summary>
    /// Initialized to the same "" as its DefaultValue, so a fresh instance matches the default and
    /// the field is omitted until a different name is assigned.
    /// </summary>
    private string _OpponentName = "";

    [ProtoMember(4, IsRequired = false, Name = @"OpponentName", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string OpponentName
    {
      get { return _OpponentName; }
      set { _OpponentName = value; }
    }

    private long _EndTime;

    /// <summary>
    /// A signed long in TwosComplement is a sign-extended varint: any negative value, even -1,
    /// takes ten bytes, where ZigZag would give -1 one byte; non-negative values are encoded like
    /// unsigned ones.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"EndTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long EndTime
    {
      get { return _EndTime; }
      set { _EndTime = value; }
    }

    private uint _ReplayStorageId;

    /// <summary>
    /// Optional uint defaulting to 0; a 0 is never sent and reads back as 0.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name = @"ReplayStorageId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint ReplayStorageId
    {
      get { return _ReplayStorageId; }
      set { _ReplayStorageId = value; }
    }

    private uint _ReplayVersion;

    [ProtoMember(7, IsRequired = false, Name = @"ReplayVersion", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint ReplayVersion
    {
      get { return _ReplayVersion; }
      set { _ReplayVersion = value; }
    }

    private bool _PlayerWon;

    [ProtoMember(8, IsRequired = false, Name = @"PlayerWon", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool PlayerWon
    {
      get { return _PlayerWon; }
      set { _PlayerWon = value; }
    }

    private int _PlayerGold;

    /// <summary>
    /// A signed int also goes out as a 64-bit sign-extended varint, so a negative amount such as -5
    /// takes ten bytes while 5 takes one.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name = @"PlayerGold", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int PlayerGold
    {
      get { return _PlayerGold; }
      set { _PlayerGold = value; }
    }

    private int _PlayerElixir;

    [ProtoMember(10, IsRequired = false, Name = @"PlayerElixir", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int PlayerElixir
    {
      get { return _PlayerElixir; }
      set { _PlayerElixir = value; }
    }

    private int _PlayerScore;

    /// <summary>
    /// Signed like PlayerGold, with the same ten-byte cost for any negative score.
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name = @"PlayerScore", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int PlayerScore
    {
      get { return _PlayerScore; }
      set { _PlayerScore = value; }
    }

    private int _OpponentScore;

    [ProtoMember(12, IsRequired = false, Name = @"OpponentScore", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int OpponentScore
    {
      get { return _OpponentScore; }
      set { _OpponentScore = value; }
    }

    private bool _Revenged;

    /// <summary>
    /// Optional bool like PlayerWon: false is implied by absence.
    /// </summary>
    [ProtoMember(13, IsRequired = false, Name = @"Revenged", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool Revenged
    {
      get { return _Revenged; }
      set { _Revenged = value; }
    }

    private int _LeaguePoints;

    /// <summary>
    /// Signed int in TwosComplement; values below zero encode in ten bytes, and 0 is omitted
    /// because it equals the default.
    /// </summary>
    [ProtoMember(14, IsRequired = false, Name = @"LeaguePoints", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int LeaguePoints
    {
      get { return _LeaguePoints; }
      set { _LeaguePoints = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Contract name used exactly as written; changing it alters generated schema text but not the
  /// bytes on the wire.
  /// </summary>
  [ProtoContract(Name = @"CClient_PvPBattleOponent")]
  public class CClient_PvPBattleOponent : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    /// <summary>
    /// Required ids, each written even when 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private uint _OpponentId;

    [ProtoMember(3, IsRequired = true, Name = @"OpponentId", DataFormat = DataFormat.TwosComplement)]
    public uint OpponentId
    {
      get { return _OpponentId; }
      set { _OpponentId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// All three members are required, so every instance writes session, player id and end time.
  /// </summary>
  [ProtoContract(Name = @"CServer_UpdateProtectionTime")]
  public class CServer_UpdateProtectionTime : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private long _ProtectionTimeEnd;

    /// <summary>
    /// Required signed long: always written, and a negative value takes ten bytes as a
    /// sign-extended varint.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"ProtectionTimeEnd", DataFormat = DataFormat.TwosComplement)]
    public long ProtectionTimeEnd
    {
      get { return _ProtectionTimeEnd; }
      set { _ProtectionTimeEnd = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fields 1 to 8 are required and only Open, field 9, is optional with a default.
  /// </summary>
  [ProtoContract(Name = @"CClient_CreateGuild")]
  public class CClient_CreateGuild : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private string _Name;

    /// <summary>
    /// No initializer, so the string starts as null until assigned, unlike OpponentName in
    /// CBattleLog which starts as "".
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private uint _MinPlayerRank;

    [ProtoMember(4, IsRequired = true, Name = @"MinPlayerRank", DataFormat = DataFormat.TwosComplement)]
    public uint MinPlayerRank
    {
      get { return _MinPlayerRank; }
      set { _MinPlayerRank = value; }
    }

    private uint _MinCastleLevel;

    [ProtoMember(5, IsRequired = true, Name = @"MinCastleLevel", DataFormat = DataFormat.TwosComplement)]
    public uint MinCastleLevel
    {
      get { return _MinCastleLevel; }
      set { _MinCastleLevel = value; }
    }

    private ulong _Banner;

    /// <summary>
    /// Required ulong written as a varint of one to ten bytes depending on size, even when 0.
    /// </summary>
    [ProtoMember(6, IsRequired = true, Name = @"Banner", DataFormat = DataFormat.TwosComplement)]
    public ulong Banner
    {
      get { return _Banner; }
      set { _Banner = value; }
    }

    private string _Message;

    [ProtoMember(7, IsRequired = true, Name = @"Message", DataFormat = DataFormat.Default)]
    public string Message
    {
      get { return _Message; }
      set { _Message = value; }
    }

    private bool _Private;

    /// <summary>
    /// Required bool: false is written explicitly as a tag byte plus a zero byte.
    /// </summary>
    [ProtoMember(8, IsRequired = true, Name = @"Private", DataFormat = DataFormat.Default)]
    public bool Private
    {
      get { return _Private; }
      set { _Private = value; }
    }

    private bool _Open;

    /// <summary>
    /// Optional, so false is omitted, while Private above always goes out; a reader sees an absent
    /// Open as false.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name = @"Open", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool Open
    {
      get { return _Open; }
      set { _Open = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three required members; GuildId and PlayerId are both uint varints written even when 0.
  /// </summary>
  [ProtoContract(Name = @"CServer_GuildCreated")]
  public class CServer_GuildCreated : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _GuildId;

    [ProtoMember(2, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
    public uint GuildId
    {
      get { return _GuildId; }
      set { _GuildId = value; }
    }

    private uint _PlayerId;

    [ProtoMember(3, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Session plus two required uint ids, always written.
  /// </summary>
  [ProtoContract(Name = @"CClient_DisbandGuild")]
  public class CClient_DisbandGuild : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _GuildMasterId;

    [ProtoMember(2, IsRequired = true, Name = @"GuildMasterId", DataFormat = DataFormat.TwosComplement)]
    public uint GuildMasterId
    {
      get { return _GuildMasterId; }
      set { _GuildMasterId = value; }
    }

    private uint _GuildId;

    [ProtoMember(3, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
    public uint GuildId
    {
      get { return _GuildId; }
      set { _GuildId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name = @"CServer_GuildDisbanded")]
  public class CServer_GuildDisbanded : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private bool _Success;

    /// <summary>
    /// Required, so a false result is sent explicitly rather than implied by absence.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"Success", DataFormat = DataFormat.Default)]
    public bool Success
    {
      get { return _Success; }
      set { _Success = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the session and one required player id.
  /// </summary>
  [ProtoContract(Name = @"CClient_GetPlayerGuild")]
  public class CClient_GetPlayerGuild : IExtensible
  {

    private CSessionInfo _SessionInfo;

    [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fields 1 to 11 are required and 12 to 18 optional; SessionInfo sits at field 3 here, so the
  /// field numbers, not declaration order or the pattern in the other classes, decide where it
  /// lands.
  /// </summary>
  [ProtoContract(Name = @"CServer_PlayerGuildData")]
  public class CServer_PlayerGuildData : IExtensible
  {

    private uint _GuildId;

    [ProtoMember(1, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
    public uint GuildId
    {
      get { return _GuildId; }
      set { _GuildId = value; }
    }

    private uint _PlayerGuildRank;

    [ProtoMember(2, IsRequired = true, Name = @"PlayerGuildRank", DataFormat = DataFormat.TwosComplement)]
    public uint PlayerGuildRank
    {
      get { return _PlayerGuildRank; }
      set { _PlayerGuildRank = value; }
    }

    private CSessionInfo _SessionInfo;

    /// <summary>
    /// Field 3 here, unlike field 1 in the other classes; a reader matches by this number.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _Level;

    [ProtoMember(4, IsRequired = true, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
    public uint Level
    {
      get { return _Level; }
      set { _Level = value; }
    }

    private string _Name;

    [ProtoMember(5, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private uint _MinPlayerRank;

    [ProtoMember(6, IsRequired = true, Name = @"MinPlayerRank", DataFormat = DataFormat.TwosComplement)]
    public uint MinPlayerRank
    {
      get { return _MinPlayerRank; }
      set { _MinPlayerRank = value; }
    }

    private uint _MinCastleLevel;

    [ProtoMember(7, IsRequired = true, Name = @"MinCastleLevel", DataFormat = DataFormat.TwosComplement)]
    public uint MinCastleLevel
    {
      get { return _MinCastleLevel; }
      set { _MinCastleLevel = value; }
    }

    private ulong _Banner;

    [ProtoMember(8, IsRequired = true, Name = @"Banner", DataFormat = DataFormat.TwosComplement)]
    public ulong Banner
    {
      get { return _Banner; }
      set { _Banner = value; }
    }

    private string _Message;

    [ProtoMember(9, IsRequired = true, Name = @"Message", DataFormat = DataFormat.Default)]
    public string Message
    {
      get { return _Message; }
      set { _Message = value; }
    }

    private bool _Private;

    [ProtoMember(10, IsRequired = true, Name = @"Private", DataFormat = DataFormat.Default)]
    public bool Private
    {
      get { return _Private; }
      set { _Private = value; }
    }

    private uint _Members;

    /// <summary>
    /// Required uint, written even when 0.
    /// </summary>
    [ProtoMember(11, IsRequired = true, Name = @"Members", DataFormat = DataFormat.TwosComplement)]
    public uint Members
    {
      get { return _Members; }
      set { _Members = value; }
    }

    private uint _GuildFame;

    [ProtoMember(12, IsRequired = false, Name = @"GuildFame", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint GuildFame
    {
      get { return _GuildFame; }
      set { _GuildFame = value; }
    }

    private uint _ChestState;

    /// <summary>
    /// Optional uint defaulting to 0, so 0 is never written.
    /// </summary>
    [ProtoMember(13, IsRequired = false, Name = @"ChestState", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint ChestState
    {
      get { return _ChestState; }
      set { _ChestState = value; }
    }

    private long _ChestOpenTime;

    /// <summary>
    /// Optional signed long: 0 is omitted, and a negative value costs ten bytes as a sign-extended
    /// varint.
    /// </summary>
    [ProtoMember(14, IsRequired = false, Name = @"ChestOpenTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long ChestOpenTime
    {
      get { return _ChestOpenTime; }
      set { _ChestOpenTime = value; }
    }

    private int _PlayerId;

    /// <summary>
    /// Signed int here, while the other PlayerId members in this file are uint; both are varints,
    /// so a value from 0 to int.MaxValue decodes the same as either type.
    /// </summary>
    [ProtoMember(15, IsRequired = false, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private uint _MaxMembers;

    /// <summary>
    /// Optional like the other trailing members: 0 is not written and an absent field reads back as
    /// 0.
    /// </summary>
    [ProtoMember(16, IsRequired = false, Name = @"MaxMembers", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint MaxMembers
    {
      get { return _MaxMembers; }
      set { _MaxMembers = value; }
    }

    private uint _MaxOfficers;

    [ProtoMember(17, IsRequired = false, Name = @"MaxOfficers", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint MaxOfficers
    {
      get { return _MaxOfficers; }
      set { _MaxOfficers = value; }
    }

    private uint _XP;

    [ProtoMember(18, IsRequired = false, Name = @"XP", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint XP
    {
      get { return _XP; }
      set { _XP = value; }
    }

    /// <summary>
    /// Same unknown-field store as in the other classes, so fields past 18 sent by another peer are
    /// kept on re-serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
