/*
 * Defines a protobuf-net message that carries session info, an optional chest id, and a repeated
 * list of rune values.
 */
using ProtoBuf;
using System.Collections.Generic;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PlayerGetRunesResult")]
  public class CServer_PlayerGetRunesResult : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private int _ChestId = default(int);
    /// <summary>
    /// This field is optional, so a chest id of 0 is not written and a missing tag 2 reads back as
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ChestId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ChestId
    {
      get { return _ChestId; }
      set { _ChestId = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _Runes = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Each rune is written as an unpacked tag-3 varint in list order, a negative rune costs ten
    /// bytes, and an empty list writes nothing. The list has no setter, so callers and
    /// deserialization fill it in place.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"Runes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> Runes
    {
      get { return _Runes; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
