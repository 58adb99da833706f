/*
 * Defines the protobuf-net contracts for persisted player state: a root PlayerData that nests
 * maps, bank, unlocks, inventory, army production, chests and PvP statistics, plus replay records
 * built from a list of frame-stamped commands. Every scalar setter runs
 * ServerSecurityCheck.CheckIfExecutedOnServer before storing the value, so any assignment,
 * including those made while deserializing, passes through that call. Collections are exposed
 * through getter-only SecurityCheckList properties whose instance is created with the owning
 * object. Tag numbers are the wire identity of each field, so renaming a property is harmless but
 * renumbering one breaks reading data written earlier or by the other side.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using prototype = global::ProtoBuf;

namespace Phoenix {

  #region Base

  /// <summary>
  /// Root record for one player; each nested part is its own message type and stays null until
  /// assigned or read from the wire.
  /// </summary>
  [prototype::ProtoContract(Name = @"PlayerData")]
  public class PlayerData : pb::IExtensible {
    private int _ID;
    /// <summary>
    /// ID is the only required member, so it is always serialized, even when 0.
    /// </summary>
    [prototype::ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = prototype::DataFormat.TwosComplement)]
    public int ID {
      get { return _ID; }
      // The check runs before the assignment, so the field changes only if that call returns
      // normally.
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _ID = value; }
    }
    /// <summary>
    /// Readonly and getter-only: the list object lives as long as the PlayerData, and callers or
    /// the serializer change its contents through this reference instead of replacing it.
    /// </summary>
    private readonly SecurityCheckList<global::Phoenix.PlayerDeck> _Decks = new SecurityCheckList<global::Phoenix.PlayerDeck>();
    /// <summary>
    /// Tags here jump (1, 4, 5, 10, 100...); the unused numbers carry no data, and reusing one for
    /// a new field would clash with any peer that still reads that number differently.
    /// </summary>
    [prototype::ProtoMemberAttribute(4, Name=@"Decks", DataFormat = prototype::DataFormat.Default)]
    public SecurityCheckList<global::Phoenix.PlayerDeck> Decks {
      get { return _Decks; }
    }
    
    private int _ActiveDeck = default(int);
    [prototype::ProtoMemberAttribute(5, IsRequired = false, Name=@"ActiveDeck", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ActiveDeck {
      get { return _ActiveDeck; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _ActiveDeck = value; }
    }
    
    private int _EnvironmentID = default(int);
    [prototype::ProtoMemberAttribute(10, IsRequired = false, Name=@"EnvironmentID", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int EnvironmentID {
      get { return _EnvironmentID; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _EnvironmentID = value; }
    }
    private global::Phoenix.PlayerMap _Map;

    /// <summary>
    /// DefaultValue(null) on a message-typed member means nothing is written while it is null, and
    /// a reader that gets no tag 100 leaves Map null; code reading Map must handle that.
    /// </summary>
    [prototype::ProtoMemberAttribute(100, IsRequired = false, Name=@"Map", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.PlayerMap Map {
      get { return _Map; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Map = value; }
    }

    private global::Phoenix.ResourcesBank _Bank;

    [prototype::ProtoMemberAttribute(101, IsRequired = false, Name=@"Bank", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.ResourcesBank Bank {
      get { return _Bank; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Bank = value; }
    }
    
    private global::Phoenix.Unlocks _Unlocks;
    [prototype::ProtoMemberAttribute(150, IsRequired = false, Name=@"Unlocks", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.Unlocks Unlocks {
      get { return _Unlocks; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Unlocks = value; }
    }
    private global::Phoenix.Inventory _Inventory;

    [prototype::ProtoMemberAttribute(200, IsRequired = false, Name=@"Inventory", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.Inventory Inventory {
      get { return _Inventory; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Inventory = value; }
    }
    
    /// <summary>
    /// Starts at 0 and, like the other int fields, is written only when it differs from 0.
    /// </summary>
    private int _InventoryUniqueID = default(int);
    [prototype::ProtoMemberAttribute(201, IsRequired = false, Name=@"InventoryUniqueID", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int InventoryUniqueID {
      get { return _InventoryUniqueID; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _InventoryUniqueID = value; }
    }
    
    private global::Phoenix.SoloMode _SoloMode;
    [prototype::ProtoMemberAttribute(202, IsRequired = false, Name=@"SoloMode", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.SoloMode SoloMode {
      get { return _SoloMode; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _SoloMode = value; }
    }
    
    private global::Phoenix.ArmyManagerData _ArmyManagerData;
    [prototype::ProtoMemberAttribute(203, IsRequired = false, Name=@"ArmyManagerData", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.ArmyManagerData ArmyManagerData {
      get { return _ArmyManagerData; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _ArmyManagerData = value; }
    }
    private global::Phoenix.ChestManager _ChestManager;

    [prototype::ProtoMemberAttribute(204, IsRequired = false, Name=@"ChestManager", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.ChestManager ChestManager {
      get { return _ChestManager; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _ChestManager = value; }
    }
    
    private global::Phoenix.PvPMode _PvPMode;
    [prototype::ProtoMemberAttribute(208, IsRequired = false, Name=@"PvPMode", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.PvPMode PvPMode {
      get { return _PvPMode; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _PvPMode = value; }
    }
    
    /// <summary>
    /// Held as ulong; with TwosComplement it is a plain varint, so small ids cost few bytes.
    /// </summary>
    private ulong _LastWatchedReplay = default(ulong);
    [prototype::ProtoMemberAttribute(209, IsRequired = false, Name=@"LastWatchedReplay", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong LastWatchedReplay {
      get { return _LastWatchedReplay; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _LastWatchedReplay = value; }
    }
    
    /// <summary>
    /// A long written as a varint: any negative value would take 10 bytes, while 0 is not written
    /// at all.
    /// </summary>
    private long _SocialTimestamp = default(long);
    [prototype::ProtoMemberAttribute(210, IsRequired = false, Name=@"SocialTimestamp", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long SocialTimestamp {
      get { return _SocialTimestamp; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _SocialTimestamp = value; }
    }
    
    /// <summary>
    /// Holds fields from the wire that no member above declares, so tags unknown to this side are
    /// carried through instead of dropped.
    /// </summary>
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reuses PlayerData's tag numbers for its two members (1 for ID, 101 for Bank), so bytes written
  /// from a PlayerData can be read as this type: ID and Bank are filled, and every other field
  /// lands in the extension object.
  /// </summary>
  [prototype::ProtoContract(Name = @"PlayerDataSoloCheck")]
  public class PlayerDataSoloCheck : pb::IExtensible {
    private int _ID;
    [prototype::ProtoMemberAttribute(1, IsRequired = true, Name=@"ID", DataFormat = prototype::DataFormat.TwosComplement)]
    public int ID {
      get { return _ID; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _ID = value; }
    }
    private global::Phoenix.ResourcesBank _Bank;
    [prototype::ProtoMemberAttribute(101, IsRequired = false, Name=@"Bank", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Phoenix.ResourcesBank Bank {
      get { return _Bank; }
      // As in PlayerData, the check runs before Bank is replaced.
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Bank = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry of a player's army: which unit entity and how many; both default to 0 and are
  /// omitted from the wire at 0.
  /// </summary>
  [prototype::ProtoContract(Name = @"ArmyData")]
  public class ArmyData : pb::IExtensible {
    private int _UnitEntityID = default(int);
    
    [prototype::ProtoMemberAttribute(1, IsRequired = false, Name=@"UnitEntityID", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int UnitEntityID {
      get { return _UnitEntityID; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _UnitEntityID = value; }
    }
    private int _Amount = default(int);
    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"Amount", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Amount {
      get { return _Amount; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Amount = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Numbering starts at tag 2; nothing here reads or writes tag 1, so a tag 1 from the wire is
  /// kept in the extension object.
  /// </summary>
  [prototype::ProtoContract(Name = @"Queue")]
  public class Queue : pb::IExtensible {
    private long _ProdTimestamp = default(long);
    
    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"ProdTimestamp", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ProdTimestamp {
      get { return _ProdTimestamp; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _ProdTimestamp = value; }
    }
    /// <summary>
    /// Same tag-to-meaning layout as ArmyData's UnitEntityID and Amount but at tags 3 and 4, so the
    /// two types are not wire-compatible with each other.
    /// </summary>
    private int _UnitEntityID = default(int);
    
    [prototype::ProtoMemberAttribute(3, IsRequired = false, Name=@"UnitEntityID", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int UnitEntityID {
      get { return _UnitEntityID; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _UnitEntityID = value; }
    }
    
    private int _Amount = default(int);
    [prototype::ProtoMemberAttribute(4, IsRequired = false, Name=@"Amount", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Amount {
      get { return _Amount; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Amount = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds only its list of Queue entries; an ArmyFactory with an empty list serializes to nothing.
  /// </summary>
  [prototype::ProtoContract(Name = @"ArmyFactory")]
  public class ArmyFactory : pb::IExtensible {
    private readonly SecurityCheckList<Queue> _Queue = new SecurityCheckList<Queue>();
    [prototype::ProtoMemberAttribute(1, Name=@"Queue", DataFormat = prototype::DataFormat.Default)]
    public SecurityCheckList<Queue> Queue {
      get { return _Queue; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Groups three lists: factories (each with its own queue), army entries and a list of plain int
  /// ids.
  /// </summary>
  [prototype::ProtoContract(Name = @"ArmyManagerData")]
  public class ArmyManagerData : pb::IExtensible {
    private readonly SecurityCheckList<ArmyFactory> _Factory = new SecurityCheckList<ArmyFactory>();
    [prototype::ProtoMemberAttribute(1, Name=@"Factory", DataFormat = prototype::DataFormat.Default)]
    public SecurityCheckList<ArmyFactory> Factory {
      get { return _Factory; }
    }
    
    private readonly SecurityCheckList<ArmyData> _Army = new SecurityCheckList<ArmyData>();
    [prototype::ProtoMemberAttribute(2, Name=@"Army", DataFormat = prototype::DataFormat.Default)]
    public SecurityCheckList<ArmyData> Army {
      get { return _Army; }
    }
    
    private readonly SecurityCheckList<int> _UnitDeck = new SecurityCheckList<int>();
    /// <summary>
    /// Without IsPacked each int is written with its own tag-4 header, so n entries cost n headers
    /// plus n varints; element order in the list is the order on the wire.
    /// </summary>
    [prototype::ProtoMemberAttribute(4, Name=@"UnitDeck", DataFormat = prototype::DataFormat.TwosComplement)]
    public SecurityCheckList<int> UnitDeck {
      get { return _UnitDeck; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A chest record keyed by an int id with a long timestamp; both are optional and default to 0.
  /// </summary>
  [prototype::ProtoContract(Name = @"Chest")]
  public class Chest : pb::IExtensible {
    private int _DatabaseID = default(int);
    
    [prototype::ProtoMemberAttribute(1, IsRequired = false, Name=@"DatabaseID", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int DatabaseID {
      get { return _DatabaseID; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _DatabaseID = value; }
    }
    private long _Timestamp = default(long);
    
    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"Timestamp", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long Timestamp {
      get { return _Timestamp; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Timestamp = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Like ArmyFactory, a single getter-only list; order in the list is kept on the wire.
  /// </summary>
  [prototype::ProtoContract(Name = @"ChestManager")]
  public class ChestManager : pb::IExtensible {
    private readonly SecurityCheckList<Chest> _Chests = new SecurityCheckList<Chest>();
    [prototype::ProtoMemberAttribute(1, Name=@"Chests", DataFormat = prototype::DataFormat.Default)]
    public SecurityCheckList<Chest> Chests {
      get { return _Chests; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry in a replay: the frame it applies to and a text command.
  /// </summary>
  [prototype::ProtoContract(Name = @"ReplayCommand")]
  public class ReplayCommand : pb::IExtensible {
    /// <summary>
    /// The initializer and DefaultValue both use -1, so a Frame of -1 is never sent and a missing
    /// Frame reads back as -1; Frame 0 is a real value and is written. If the two ever differed, an
    /// unsent default would read back as the initializer, not the sent value.
    /// </summary>
    private int _Frame = ((int)-(1));
    [prototype::ProtoMemberAttribute(1, IsRequired = false, Name=@"Frame", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(((int)-(1)))]
    public int Frame {
      get { return _Frame; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Frame = value; }
    }
    /// <summary>
    /// Empty commands are not written; a missing tag 10 reads back as "".
    /// </summary>
    private string _Command = "";
    [prototype::ProtoMemberAttribute(10, IsRequired = false, Name=@"Command", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Command {
      get { return _Command; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Command = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A stored match record: two opaque byte payloads, a command list, names, ids, a timestamp and
  /// one extra level value.
  /// </summary>
  [prototype::ProtoContract(Name = @"Replay")]
  public class Replay : pb::IExtensible {
    /// <summary>
    /// Fields 1 and 2 are raw byte arrays that protobuf-net writes as length-delimited blobs; their
    /// content is not interpreted here, and while null they are not written.
    /// </summary>
    private byte[] _Attacker = default(byte[]);
    [prototype::ProtoMemberAttribute(1, IsRequired = false, Name=@"Attacker", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Attacker {
      get { return _Attacker; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Attacker = value; }
    }
    private byte[] _Defender = default(byte[]);
    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"Defender", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Defender {
      get { return _Defender; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Defender = value; }
    }
    /// <summary>
    /// Commands keep list order on the wire; any sequencing by Frame depends on what the caller
    /// adds, as nothing here sorts them.
    /// </summary>
    private readonly SecurityCheckList<ReplayCommand> _Commands = new SecurityCheckList<ReplayCommand>();
    [prototype::ProtoMemberAttribute(3, Name=@"Commands", DataFormat = prototype::DataFormat.Default)]
    public SecurityCheckList<ReplayCommand> Commands {
      get { return _Commands; }
    }
    
    private string _AttackerName = "";
    [prototype::ProtoMemberAttribute(4, IsRequired = false, Name=@"AttackerName", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AttackerName {
      get { return _AttackerName; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _AttackerName = value; }
    }
    private string _DefenderName = "";
    [prototype::ProtoMemberAttribute(5, IsRequired = false, Name=@"DefenderName", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string DefenderName {
      get { return _DefenderName; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _DefenderName = value; }
    }
    /// <summary>
    /// Ids are uint varints; 0 is the default and is not sent.
    /// </summary>
    private uint _AttackerId = default(uint);
    [prototype::ProtoMemberAttribute(6, IsRequired = false, Name=@"AttackerId", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint AttackerId {
      get { return _AttackerId; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _AttackerId = value; }
    }
    private uint _DefenderId = default(uint);
    [prototype::ProtoMemberAttribute(7, IsRequired = false, Name=@"DefenderId", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint DefenderId {
      get { return _DefenderId; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _DefenderId = value; }
    }
    private long _Timestamp = default(long);
    [prototype::ProtoMemberAttribute(8, IsRequired = false, Name=@"Timestamp", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long Timestamp {
      get { return _Timestamp; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _Timestamp = value; }
    }
    /// <summary>
    /// Optional like the rest; 0 is not written.
    /// </summary>
    private uint _AttackerGuildLevel = default(uint);
    [prototype::ProtoMemberAttribute(9, IsRequired = false, Name=@"AttackerGuildLevel", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint AttackerGuildLevel {
      get { return _AttackerGuildLevel; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _AttackerGuildLevel = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// PvP counters and reward state; played, won and lost are independent ints, and nothing here
  /// keeps them consistent with one another.
  /// </summary>
  [prototype::ProtoContract(Name = @"PvPMode")]
  public class PvPMode : pb::IExtensible {
            
    private int _PvPPlayed = default(int);
    [prototype::ProtoMemberAttribute(1, IsRequired = false, Name=@"PvPPlayed", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PvPPlayed {
      get { return _PvPPlayed; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _PvPPlayed = value; }
    }
    private int _PvPWon = default(int);
    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"PvPWon", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PvPWon {
      get { return _PvPWon; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _PvPWon = value; }
    }
    private int _PvPLost = default(int);
    [prototype::ProtoMemberAttribute(3, IsRequired = false, Name=@"PvPLost", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PvPLost {
      get { return _PvPLost; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _PvPLost = value; }
    }
    
    /// <summary>
    /// A repeated ulong list written unpacked, one tag-4 field per element, so the same value added
    /// twice is stored twice.
    /// </summary>
    private readonly SecurityCheckList<ulong> _RewardsCollected = new SecurityCheckList<ulong>();
    [prototype::ProtoMemberAttribute(4, Name=@"RewardsCollected", DataFormat = prototype::DataFormat.TwosComplement)]
    public SecurityCheckList<ulong> RewardsCollected {
      get { return _RewardsCollected; }
    }
    
    private int _PvPStarCount = default(int);
    [prototype::ProtoMemberAttribute(5, IsRequired = false, Name=@"PvPStarCount", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int PvPStarCount {
      get { return _PvPStarCount; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _PvPStarCount = value; }
    }
    
    /// <summary>
    /// Defaults to -1, kept consistent by the matching DefaultValue, so a player with no reward
    /// seen costs nothing on the wire; storing 0 writes a field.
    /// </summary>
    private int _PvPLastRewardSeen = ((int)-(1));
    [prototype::ProtoMemberAttribute(6, IsRequired = false, Name=@"PvPLastRewardSeen", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(((int)-(1)))]
    public int PvPLastRewardSeen {
      get { return _PvPLastRewardSeen; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _PvPLastRewardSeen = value; }
    }
    /// <summary>
    /// -1 is likewise the unsent default; a real value of -1 is indistinguishable on the wire from
    /// never having been set.
    /// </summary>
    private int _League = ((int)-(1));
    [prototype::ProtoMemberAttribute(7, IsRequired = false, Name=@"League", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(((int)-(1)))]
    public int League {
      get { return _League; }
      set { ServerSecurityCheck.CheckIfExecutedOnServer(); _League = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}


#pragma warning restore 1591, 0612, 3021
#endregion
