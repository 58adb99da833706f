/*
 * Defines three connection-level contracts. CClient_Ping and CServer_Pong each carry one ulong
 * Timestamp in field 1, so their wire layouts are identical. CClient_KeepAlive declares no fields
 * at all.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
  /// <summary>
  /// IsRequired is true and there is no DefaultValue, so Timestamp is always written, even when it
  /// is 0. This message is therefore never empty on the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_Ping")]
  public class CClient_Ping : global::ProtoBuf.IExtensible
  {
    private ulong _Timestamp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Timestamp
    {
      get { return _Timestamp; }
      set { _Timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as CClient_Ping: field 1 is a required ulong, written even when 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_Pong")]
  public class CServer_Pong : global::ProtoBuf.IExtensible
  {
    private ulong _Timestamp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Timestamp
    {
      get { return _Timestamp; }
      set { _Timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so it serializes to zero bytes unless its extension store holds unknown
  /// fields read earlier.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_KeepAlive")]
  public class CClient_KeepAlive : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
