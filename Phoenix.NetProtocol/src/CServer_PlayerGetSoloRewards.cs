/*
 * Defines a protobuf-net message for solo rewards that carries session info and three optional
 * ints for mission, rune and item. Each optional field is written only when it differs from its
 * declared default.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PlayerGetSoloRewards")]
  public class CServer_PlayerGetSoloRewards : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private int _MissionId = -1;
    /// <summary>
    /// The default is -1 rather than 0, so an unset mission stays distinct from mission 0. A value
    /// of -1 is skipped on the wire while 0 is sent explicitly, and in this plain varint form a
    /// written -1 would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(-1)]
    public int MissionId
    {
      get { return _MissionId; }
      set { _MissionId = value; }
    }
    private int _Rune = default(int);
    /// <summary>
    /// Rune here and Item below default to 0, so a 0 in either is indistinguishable from an absent
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Rune", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Rune
    {
      get { return _Rune; }
      set { _Rune = value; }
    }
    private int _Item = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Item
    {
      get { return _Item; }
      set { _Item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
