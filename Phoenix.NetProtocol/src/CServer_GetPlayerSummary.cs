/*
 * Defines a protobuf-net request for a player summary by player id, with an optional merging flag
 * and an optional merging result. The same two fields appear in CServer_PlayerSummary with the
 * same names and types, but under tags 4 and 5 instead of 3 and 4.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_GetPlayerSummary")]
  public class CServer_GetPlayerSummary : global::ProtoBuf.IExtensible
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
    private bool _ForMerging = default(bool);
    /// <summary>
    /// As an optional bool, false is skipped on the wire and an absent tag leaves the field false,
    /// so only a true flag adds bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ForMerging", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ForMerging
    {
      get { return _ForMerging; }
      set { _ForMerging = value; }
    }
    private EMergingAccountResult _MergingResult = default(EMergingAccountResult);
    /// <summary>
    /// The enum goes on the wire as its underlying integer in plain varint form, and a value equal
    /// to eSuccess, the declared default, is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"MergingResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(EMergingAccountResult.eSuccess)]
    public EMergingAccountResult MergingResult
    {
      get { return _MergingResult; }
      set { _MergingResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
