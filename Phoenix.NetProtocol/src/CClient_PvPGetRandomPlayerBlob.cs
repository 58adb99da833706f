/*
 * Defines a protobuf-net request for a random player blob that carries session info, the
 * requesting player's id, and an optional id of the last opponent.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CClient_PvPGetRandomPlayerBlob")]
  public class CClient_PvPGetRandomPlayerBlob : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private uint _PlayerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }
    private uint _LastOpponentId = default(uint);
    /// <summary>
    /// This field is optional with a default of 0, so a value of 0 is left off the wire. A reader
    /// that finds no tag 3 keeps the initializer's 0, which means a missing tag and an explicit 0
    /// decode to the same value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LastOpponentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint LastOpponentId
    {
      get { return _LastOpponentId; }
      set { _LastOpponentId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
