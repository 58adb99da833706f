/*
 * Defines protobuf-net message contracts that an admin tool uses to look up players and guilds by
 * id or name, read and overwrite guild settings, move a player into a guild, and list or create a
 * player's messages. Each lookup request carries one key, and each result class wraps a repeated
 * list of nested records. Every class is plain data with no logic; protobuf-net maps each property
 * to its ProtoMember field number. Values that equal their DefaultValue are left out of the
 * output. Fields the receiver does not declare are kept in a per-instance extension store, so they
 * survive a read-then-write pass.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Phoenix.NetProtocol {
  
  /// <summary>
  /// Carries one player id as field 1. Because of TwosComplement the id is written as a plain
  /// varint: 300 is written as the two bytes 0xAC 0x02, and any id below 128 takes one byte. An id
  /// of 0 matches the DefaultValue and is not written, so that message is empty on the wire and
  /// reads back as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_FindPlayerById")]
  public class CAdminTool_FindPlayerById : global::ProtoBuf.IExtensible
  {
    private uint _PlayerID;
    /// <summary>
    ///  ID of the player
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint PlayerID
    {
      get { return _PlayerID; }
      set { _PlayerID = value; }
    }
    /// <summary>
    /// Holds wire fields whose numbers this class does not declare. protobuf-net fills it while
    /// reading and writes its contents back out when serializing, so unknown data outlives a
    /// read-modify-write round trip. It stays null until GetExtensionObject is called with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is hidden from the class's public members. The
    /// field is passed by ref so that Extensible.GetExtensionObject can allocate the store on first
    /// demand and assign it back here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Looks up a player by name in field 1. The name starts as "" and equals the DefaultValue, so an
  /// empty name is not written. A null name is also left out, and it reads back as "" because of
  /// the initializer.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_FindPlayerByName")]
  public class CAdminTool_FindPlayerByName : global::ProtoBuf.IExtensible
  {
    private string _PlayerName = "";
    /// <summary>
    ///  Name of the player
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerName")]
    [DefaultValue("")]
    public string PlayerName
    {
      get { return _PlayerName; }
      set { _PlayerName = value; }
    }
    /// <summary>
    /// Unknown-field store; it works the same way as the one in CAdminTool_FindPlayerById.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to either player lookup: zero or more matching records, sent as repeated field 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_FindPlayerResult")]
  public class CAdminTool_FindPlayerResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and created with the instance, so Result is never null, and the property has no
    /// setter. protobuf-net therefore adds decoded records into this same list. Deserializing into
    /// an instance that already holds records appends to them rather than replacing them. An empty
    /// list produces no bytes at all.
    /// </summary>
    private readonly System.Collections.Generic.List<FindPlayerRecord> _Result = new System.Collections.Generic.List<FindPlayerRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Result")]
    public List<FindPlayerRecord> Result
    {
      get { return _Result; }
    }
  
    /// <summary>
    /// Field numbers do not follow declaration order: PlayerName is 4, while CreateTimestamp and
    /// GuildID are 2 and 3. The wire identifies each value by its number, not its position, so
    /// moving a property leaves the bytes readable. Changing a number breaks data written under the
    /// old one.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"FindPlayerRecord")]
    public class FindPlayerRecord : global::ProtoBuf.IExtensible
    {
      private uint _PlayerID;
      /// <summary>
      ///  Player id
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint PlayerID
      {
        get { return _PlayerID; }
        set { _PlayerID = value; }
      }
      private string _PlayerName = "";
      /// <summary>
      ///  Player name
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"PlayerName")]
      [DefaultValue("")]
      public string PlayerName
      {
        get { return _PlayerName; }
        set { _PlayerName = value; }
      }
      private uint _CreateTimestamp;
      /// <summary>
      ///  When the character was created
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CreateTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint CreateTimestamp
      {
        get { return _CreateTimestamp; }
        set { _CreateTimestamp = value; }
      }
      /// <summary>
      /// A GuildID of 0 is omitted like every other default, so a receiver sees the same bytes for
      /// a player whose guild id is 0 as for one where the field was never set.
      /// </summary>
      private uint _GuildID;
      /// <summary>
      ///  From which guild your character is
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"GuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint GuildID
      {
        get { return _GuildID; }
        set { _GuildID = value; }
      }
      private string _GuildName = "";
      /// <summary>
      ///  In which guild your character is
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"GuildName")]
      [DefaultValue("")]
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
    /// Extension store of the outer result class. It is separate from the one each nested record
    /// keeps.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Looks up a guild by id in field 1. An id of 0 is not written, so the request arrives empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_FindGuildById")]
  public class CAdminTool_FindGuildById : global::ProtoBuf.IExtensible
  {
    private uint _GuildID;
    /// <summary>
    ///  ID of the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"GuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint GuildID
    {
      get { return _GuildID; }
      set { _GuildID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Looks up a guild by name. An empty or null name is not written, and it reads back as "".
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_FindGuildByName")]
  public class CAdminTool_FindGuildByName : global::ProtoBuf.IExtensible
  {
    private string _GuildName = "";
    /// <summary>
    ///  Name of the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"GuildName")]
    [DefaultValue("")]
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
  /// Reply to either guild lookup. It has the same shape as CAdminTool_FindPlayerResult: a list
  /// that is never null, has no setter, and is filled in place by protobuf-net.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_FindGuildResult")]
  public class CAdminTool_FindGuildResult : global::ProtoBuf.IExtensible
  {
    private readonly System.Collections.Generic.List<FindGuildRecord> _Result = new System.Collections.Generic.List<FindGuildRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Result")]
    public List<FindGuildRecord> Result
    {
      get { return _Result; }
    }
  
    /// <summary>
    /// Summary row for one guild, with fields 1 to 6 in declaration order. MembersCount sits at
    /// field 4 here, and CAdminTool_GuildData does not use that number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"FindGuildRecord")]
    public class FindGuildRecord : global::ProtoBuf.IExtensible
    {
      private uint _ID;
      /// <summary>
      ///  Guild ID
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint ID
      {
        get { return _ID; }
        set { _ID = value; }
      }
      private uint _CreateTimestamp;
      /// <summary>
      ///  Timestamp of when the guild was established
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CreateTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint CreateTimestamp
      {
        get { return _CreateTimestamp; }
        set { _CreateTimestamp = value; }
      }
      private string _Name = "";
      /// <summary>
      ///  Name of the guild
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name")]
      [DefaultValue("")]
      public string Name
      {
        get { return _Name; }
        set { _Name = value; }
      }
      private uint _MembersCount;
      /// <summary>
      ///  Amount of members in guild
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MembersCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint MembersCount
      {
        get { return _MembersCount; }
        set { _MembersCount = value; }
      }
      private uint _Level;
      /// <summary>
      ///  Current level of the guild
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint Level
      {
        get { return _Level; }
        set { _Level = value; }
      }
      private uint _Fame;
      /// <summary>
      ///  Amount of fame the guild has
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint Fame
      {
        get { return _Fame; }
        set { _Fame = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Requests the full record of one guild. Only GuildID is sent, as field 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_GetGuildData")]
  public class CAdminTool_GetGuildData : global::ProtoBuf.IExtensible
  {
    private uint _GuildID;
    /// <summary>
    ///  ID of the guild
    /// </summary>
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"GuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint GuildID
    {
      get { return _GuildID; }
      set { _GuildID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Full guild record. It uses field numbers 1 to 3, 5 to 11 and 32, so field 4 is not used in
  /// this contract. Its numbers differ from those in CAdminTool_SetGuildData for the same property
  /// names, so bytes of one class cannot be parsed as the other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_GuildData")]
  public class CAdminTool_GuildData : global::ProtoBuf.IExtensible
  {
    private uint _ID;
    /// <summary>
    ///  Guild ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private uint _CreateTimestamp;
    /// <summary>
    ///  Timestamp of when the guild was established
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"CreateTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint CreateTimestamp
    {
      get { return _CreateTimestamp; }
      set { _CreateTimestamp = value; }
    }
    private string _Name = "";
    /// <summary>
    ///  Name of the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name")]
    [DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private uint _Level;
    /// <summary>
    ///  Current level of the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private uint _Fame;
    /// <summary>
    ///  Amount of fame the guild has
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint Fame
    {
      get { return _Fame; }
      set { _Fame = value; }
    }
    private uint _MinimumPlayerRank;
    /// <summary>
    ///  Minimum rank to be admitted in the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"MinimumPlayerRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint MinimumPlayerRank
    {
      get { return _MinimumPlayerRank; }
      set { _MinimumPlayerRank = value; }
    }
    private uint _MinimumCastleLevel;
    /// <summary>
    ///  Minimum castle level to be admitted in the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"MinimumCastleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint MinimumCastleLevel
    {
      get { return _MinimumCastleLevel; }
      set { _MinimumCastleLevel = value; }
    }
    /// <summary>
    /// false is the default and is not written. true is written as the varint 1.
    /// </summary>
    private bool _IsPrivate;
    /// <summary>
    ///  Whenever the guild is private or not
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IsPrivate")]
    [DefaultValue(default(bool))]
    public bool IsPrivate
    {
      get { return _IsPrivate; }
      set { _IsPrivate = value; }
    }
    /// <summary>
    /// Message has no summary. Like the other strings, it is omitted when empty and reads back as
    /// "" when absent.
    /// </summary>
    private string _Message = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Message")]
    [DefaultValue("")]
    public string Message
    {
      get { return _Message; }
      set { _Message = value; }
    }
    /// <summary>
    /// Written as an unsigned varint of up to 10 bytes. Any value of 2^63 or more has its top bit
    /// set and needs all 10 bytes, since 64 bits fill nine full 7-bit groups plus one more byte. A
    /// value of 0 is not written.
    /// </summary>
    private ulong _Banner;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Banner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    public ulong Banner
    {
      get { return _Banner; }
      set { _Banner = value; }
    }
    /// <summary>
    /// Repeated field 32. Its key is (32 &lt;&lt; 3) | 2 = 258, which is above 127, so each member
    /// entry's tag takes two varint bytes instead of one. Like the result lists, this list is
    /// readonly and appended to on read.
    /// </summary>
    private readonly System.Collections.Generic.List<GuildMembers> _Members = new System.Collections.Generic.List<GuildMembers>();
    [global::ProtoBuf.ProtoMember(32, Name=@"Members")]
    public List<GuildMembers> Members
    {
      get { return _Members; }
    }
  
    /// <summary>
    /// One guild member. Each entry in Members is serialized as a length-prefixed nested message
    /// with its own fields 1 to 5 and its own extension store.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GuildMembers")]
    public class GuildMembers : global::ProtoBuf.IExtensible
    {
      private uint _PlayerId;
      /// <summary>
      ///  Player ID of the member
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint PlayerId
      {
        get { return _PlayerId; }
        set { _PlayerId = value; }
      }
      private string _Name = "";
      /// <summary>
      ///  Name of the member
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name")]
      [DefaultValue("")]
      public string Name
      {
        get { return _Name; }
        set { _Name = value; }
      }
      private uint _GuildRank;
      /// <summary>
      ///  Rank of the memeber in the guild
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"GuildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint GuildRank
      {
        get { return _GuildRank; }
        set { _GuildRank = value; }
      }
      private uint _GuildFame;
      /// <summary>
      ///  Fame from the player
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"GuildFame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint GuildFame
      {
        get { return _GuildFame; }
        set { _GuildFame = value; }
      }
      private uint _GuildTotalFame;
      /// <summary>
      ///  Total fame contribution
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"GuildTotalFame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint GuildTotalFame
      {
        get { return _GuildTotalFame; }
        set { _GuildTotalFame = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends new values for an existing guild, identified by ID. It has no CreateTimestamp or
  /// Members. Level, Fame and the later fields carry numbers shifted by two from
  /// CAdminTool_GuildData, for example Level is 3 here and 5 there. Because defaults are omitted, a
  /// Level or Fame of 0, an empty Name or a false IsPrivate produces the same bytes as a field that
  /// was never set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_SetGuildData")]
  public class CAdminTool_SetGuildData : global::ProtoBuf.IExtensible
  {
    private uint _ID;
    /// <summary>
    ///  Guild ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name = "";
    /// <summary>
    ///  Name of the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name")]
    [DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private uint _Level;
    /// <summary>
    ///  Current level of the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private uint _Fame;
    /// <summary>
    ///  Amount of fame the guild has
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Fame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint Fame
    {
      get { return _Fame; }
      set { _Fame = value; }
    }
    private uint _MinimumPlayerRank;
    /// <summary>
    ///  Minimum rank to be admitted in the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"MinimumPlayerRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint MinimumPlayerRank
    {
      get { return _MinimumPlayerRank; }
      set { _MinimumPlayerRank = value; }
    }
    private uint _MinimumCastleLevel;
    /// <summary>
    ///  Minimum castle level to be admitted in the guild
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"MinimumCastleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint MinimumCastleLevel
    {
      get { return _MinimumCastleLevel; }
      set { _MinimumCastleLevel = value; }
    }
    private bool _IsPrivate;
    /// <summary>
    ///  Whenever the guild is private or not
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"IsPrivate")]
    [DefaultValue(default(bool))]
    public bool IsPrivate
    {
      get { return _IsPrivate; }
      set { _IsPrivate = value; }
    }
    private string _Message = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Message")]
    [DefaultValue("")]
    public string Message
    {
      get { return _Message; }
      set { _Message = value; }
    }
    /// <summary>
    /// Same encoding as CAdminTool_GuildData.Banner, but under field number 9.
    /// </summary>
    private ulong _Banner;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Banner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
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
  /// Pairs a player id with a guild id, as fields 1 and 2. Either one equal to 0 is not written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_SetPlayerGuild")]
  public class CAdminTool_SetPlayerGuild : global::ProtoBuf.IExtensible
  {
    private uint _PlayerId;
    /// <summary>
    ///  Player ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }
    private uint _GuildId;
    /// <summary>
    ///  Guild ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"GuildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint GuildId
    {
      get { return _GuildId; }
      set { _GuildId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Requests the messages of one player, given only by PlayerID.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_GetPlayerMessages")]
  public class CAdminTool_GetPlayerMessages : global::ProtoBuf.IExtensible
  {
    private uint _PlayerID;
    /// <summary>
    ///  Player Id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint PlayerID
    {
      get { return _PlayerID; }
      set { _PlayerID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying a player id and that player's messages. Messages is a readonly list that
  /// protobuf-net fills in place, and reading into a reused instance appends entries.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_PlayerMessages")]
  public class CAdminTool_PlayerMessages : global::ProtoBuf.IExtensible
  {
    private uint _PlayerID;
    /// <summary>
    ///  Player Id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint PlayerID
    {
      get { return _PlayerID; }
      set { _PlayerID = value; }
    }
    private readonly System.Collections.Generic.List<Message> _Messages = new System.Collections.Generic.List<Message>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Messages")]
    public List<Message> Messages
    {
      get { return _Messages; }
    }
  
    /// <summary>
    /// One stored message: its creation time, its type, and an opaque byte payload.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Message")]
    public class Message : global::ProtoBuf.IExtensible
    {
      private uint _CreateTimestamp;
      /// <summary>
      ///  Message create timestamp
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CreateTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(default(uint))]
      public uint CreateTimestamp
      {
        get { return _CreateTimestamp; }
        set { _CreateTimestamp = value; }
      }
      /// <summary>
      /// The enum is written as a varint of its numeric value. A Type equal to eLeagueReward
      /// matches the DefaultValue and is not written.
      /// </summary>
      private EMailType _Type;
      /// <summary>
      ///  Message type
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [DefaultValue(EMailType.eLeagueReward)]
      public EMailType Type
      {
        get { return _Type; }
        set { _Type = value; }
      }
      /// <summary>
      /// Starts as null, and a null Blob is not written. Otherwise the bytes go out as a
      /// length-prefixed field 3, and the code here does not interpret them.
      /// </summary>
      private byte[] _Blob = null;
      /// <summary>
      ///  Message blob
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Blob")]
      [DefaultValue(null)]
      public byte[] Blob
      {
        get { return _Blob; }
        set { _Blob = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Creates a message for one player from a type, a title id string and a byte payload, as fields
  /// 1 to 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CAdminTool_CreatePlayerMessage")]
  public class CAdminTool_CreatePlayerMessage : global::ProtoBuf.IExtensible
  {
    private uint _PlayerID;
    /// <summary>
    ///  Player Id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"PlayerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint PlayerID
    {
      get { return _PlayerID; }
      set { _PlayerID = value; }
    }
    private EMailType _Type;
    /// <summary>
    ///  Message type
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(EMailType.eLeagueReward)]
    public EMailType Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    /// <summary>
    /// TitleId has no summary. It is omitted when empty, like the other strings.
    /// </summary>
    private string _TitleId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"TitleId")]
    [DefaultValue("")]
    public string TitleId
    {
      get { return _TitleId; }
      set { _TitleId = value; }
    }
    /// <summary>
    /// Null unless set, and a null Blob is not sent. It is encoded the same way as
    /// CAdminTool_PlayerMessages.Message.Blob.
    /// </summary>
    private byte[] _Blob = null;
    /// <summary>
    ///  Message blob
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Blob")]
    [DefaultValue(null)]
    public byte[] Blob
    {
      get { return _Blob; }
      set { _Blob = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
