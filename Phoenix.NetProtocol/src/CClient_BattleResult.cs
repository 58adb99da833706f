/*
 * Defines the protobuf-net wire format for one battle result. It carries attacker and defender
 * ids, a battle id, ghost and win flags, gold and elixir loot figures for containers and factories
 * on each side, two percentages, and two repeated lists of factory records. CClient_BattleResult
 * nests LootedFactory entries in those lists, and each entry pairs an id with a timestamp. Both
 * types keep wire fields they do not declare in an extension store, so those fields survive being
 * read and written again.
 */
using ProtoBuf;
using System.Collections.Generic;
	
namespace Phoenix.NetProtocol
{
  /// <summary>
  /// Schema tools see the contract name, not the C# class name. On the wire only the numeric tags 1
  /// to 18 identify fields, so renumbering a member breaks compatibility with peers, while renaming
  /// a property does not.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_BattleResult")]
  public class CClient_BattleResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The nested CSessionInfo message is written length-delimited under tag 1.
    /// </summary>
    private CSessionInfo _SessionInfo;
    /// <summary>
    /// A field marked IsRequired = true is written even when it holds its type's default, such as 0
    /// or false. Here that covers tags 1 to 14, 17 and 18, so the reader always receives them
    /// explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private uint _AttackerId;
    /// <summary>
    /// TwosComplement on an unsigned field is the plain varint encoding. An id below 128 takes one
    /// byte after the tag, and an id of 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AttackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint AttackerId
    {
      get { return _AttackerId; }
      set { _AttackerId = value; }
    }
    private ulong _BattleId;
    /// <summary>
    /// A ulong varint grows by one byte per seven bits of value and needs ten bytes for values at
    /// or above 2^63.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BattleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong BattleId
    {
      get { return _BattleId; }
      set { _BattleId = value; }
    }
    private bool _IsGhost;
    /// <summary>
    /// A bool in Default format is written as a varint 0 or 1, and because the field is required, a
    /// false is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsGhost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsGhost
    {
      get { return _IsGhost; }
      set { _IsGhost = value; }
    }
    private bool _AttackerWon;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"AttackerWon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool AttackerWon
    {
      get { return _AttackerWon; }
      set { _AttackerWon = value; }
    }
    private uint _DefenderId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"DefenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint DefenderId
    {
      get { return _DefenderId; }
      set { _DefenderId = value; }
    }
    private int _AttackerContainerGoldLoot;
    /// <summary>
    /// Loot figures are signed ints in plain varint form rather than ZigZag. A value of 1000 costs
    /// two bytes, but any negative value is sign-extended to 64 bits and costs ten. The same
    /// encoding applies to tags 8 to 14, 17 and 18.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"AttackerContainerGoldLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttackerContainerGoldLoot
    {
      get { return _AttackerContainerGoldLoot; }
      set { _AttackerContainerGoldLoot = value; }
    }
    private int _AttackerContainerElixirLoot;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"AttackerContainerElixirLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttackerContainerElixirLoot
    {
      get { return _AttackerContainerElixirLoot; }
      set { _AttackerContainerElixirLoot = value; }
    }
    private int _AttackerFactoriesGoldLoot;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"AttackerFactoriesGoldLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttackerFactoriesGoldLoot
    {
      get { return _AttackerFactoriesGoldLoot; }
      set { _AttackerFactoriesGoldLoot = value; }
    }
    private int _AttackerFactoriesElixirLoot;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"AttackerFactoriesElixirLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttackerFactoriesElixirLoot
    {
      get { return _AttackerFactoriesElixirLoot; }
      set { _AttackerFactoriesElixirLoot = value; }
    }
    private int _DefenderContainerGoldLoot;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"DefenderContainerGoldLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DefenderContainerGoldLoot
    {
      get { return _DefenderContainerGoldLoot; }
      set { _DefenderContainerGoldLoot = value; }
    }
    private int _DefenderContainerElixirLoot;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"DefenderContainerElixirLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DefenderContainerElixirLoot
    {
      get { return _DefenderContainerElixirLoot; }
      set { _DefenderContainerElixirLoot = value; }
    }
    private int _DefenderFactoriesGoldLoot;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"DefenderFactoriesGoldLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DefenderFactoriesGoldLoot
    {
      get { return _DefenderFactoriesGoldLoot; }
      set { _DefenderFactoriesGoldLoot = value; }
    }
    private int _DefenderFactoriesElixirLoot;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"DefenderFactoriesElixirLoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DefenderFactoriesElixirLoot
    {
      get { return _DefenderFactoriesElixirLoot; }
      set { _DefenderFactoriesElixirLoot = value; }
    }
    /// <summary>
    /// This is a repeated field with no packing, so each LootedFactory is written as its own
    /// length-prefixed tag-15 entry and an empty list writes nothing. The list is created here and
    /// has no setter, so callers fill it in place and deserialization appends decoded items to this
    /// same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LootedFactory> _AttackerFactories = new global::System.Collections.Generic.List<LootedFactory>();
    [global::ProtoBuf.ProtoMember(15, Name=@"AttackerFactories", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LootedFactory> AttackerFactories
    {
      get { return _AttackerFactories; }
    }

    /// <summary>
    /// This list uses the same handling as AttackerFactories but under tag 16, which keeps the
    /// defender's factory records apart from the attacker's on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LootedFactory> _DefenderFactories = new global::System.Collections.Generic.List<LootedFactory>();
    [global::ProtoBuf.ProtoMember(16, Name=@"DefenderFactories", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LootedFactory> DefenderFactories
    {
      get { return _DefenderFactories; }
    }

    /// <summary>
    /// No range is enforced on either percentage; whatever int is set is serialized as is.
    /// </summary>
    private int _AttackerPercentage;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"AttackerPercentage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int AttackerPercentage
    {
      get { return _AttackerPercentage; }
      set { _AttackerPercentage = value; }
    }
    private int _DefenderPercentage;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"DefenderPercentage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int DefenderPercentage
    {
      get { return _DefenderPercentage; }
      set { _DefenderPercentage = value; }
    }
    /// <summary>
    /// This field holds wire fields this class does not declare, so extra tags from a peer are kept
    /// when the message is serialized again. GetExtensionObject creates the store only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
  /// <summary>
  /// Both factory lists use this embedded message, and each instance is written length-prefixed
  /// inside its parent's tag-15 or tag-16 entry.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"LootedFactory")]
  public class LootedFactory : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both fields of this type are required, so a zero id or zero timestamp still goes on the
    /// wire.
    /// </summary>
    private int _UniqueId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"UniqueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int UniqueId
    {
      get { return _UniqueId; }
      set { _UniqueId = value; }
    }
    /// <summary>
    /// This is a signed 64-bit value in plain varint form, so any negative timestamp takes ten
    /// bytes.
    /// </summary>
    private long _UpdatedTimestamp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"UpdatedTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long UpdatedTimestamp
    {
      get { return _UpdatedTimestamp; }
      set { _UpdatedTimestamp = value; }
    }
    /// <summary>
    /// This works the same way as the unknown-field store in CClient_BattleResult.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
