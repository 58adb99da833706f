/*
 * Defines a protobuf-net request for a stored replay, identified by a storage id and a battle-log
 * id; all three fields are required and are written even when zero.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CClient_PvPGetReplay")]
  public class CClient_PvPGetReplay : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private uint _ReplayStorageId;
    /// <summary>
    /// This is a 32-bit id in plain varint form, unlike the 64-bit BattleLogId that follows it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ReplayStorageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ReplayStorageId
    {
      get { return _ReplayStorageId; }
      set { _ReplayStorageId = value; }
    }
    private ulong _BattleLogId;
    /// <summary>
    /// BattleLogId uses the same tag number and ulong varint encoding as in CClient_PvPSendReplay,
    /// which uploads a replay against a battle-log id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BattleLogId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong BattleLogId
    {
      get { return _BattleLogId; }
      set { _BattleLogId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
