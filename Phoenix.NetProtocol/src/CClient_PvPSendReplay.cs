/*
 * Defines a protobuf-net message that uploads replay bytes together with a battle-log id, a replay
 * format version, and a defender id. The replay is opaque to this class, and CServer_PvPReplay
 * carries a byte array under the same tag 2.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CClient_PvPSendReplay")]
  public class CClient_PvPSendReplay : global::ProtoBuf.IExtensible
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
    /// The replay is written as a length-delimited field, so a 2,000-byte replay costs a two-byte
    /// length prefix plus the bytes. The setter stores the array reference, so changes made to that
    /// array before serialization change what is sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Replay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Replay
    {
      get { return _Replay; }
      set { _Replay = value; }
    }
    private ulong _BattleLogId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BattleLogId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong BattleLogId
    {
      get { return _BattleLogId; }
      set { _BattleLogId = value; }
    }
    private uint _ReplayProtocolVer;
    /// <summary>
    /// The version travels beside the Replay bytes as a required uint varint, so the receiver gets
    /// it alongside every replay.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ReplayProtocolVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ReplayProtocolVer
    {
      get { return _ReplayProtocolVer; }
      set { _ReplayProtocolVer = value; }
    }
    private uint _DefenderId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"DefenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint DefenderId
    {
      get { return _DefenderId; }
      set { _DefenderId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
