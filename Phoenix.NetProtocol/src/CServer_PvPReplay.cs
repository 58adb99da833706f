/*
 * Defines a protobuf-net message that carries replay bytes with session info; both fields are
 * required and are written on every serialize.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PvPReplay")]
  public class CServer_PvPReplay : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private byte[] _Replay;
    /// <summary>
    /// Replay uses tag 2, as in CClient_PvPSendReplay, and the setter stores the array by reference
    /// rather than copying it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Replay
    {
      get { return _Replay; }
      set { _Replay = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
