/*
 * Defines a protobuf-net message that carries a player's name and castle level plus the same
 * optional merging flag and result as CServer_GetPlayerSummary. Here those two fields sit at tags
 * 4 and 5, after Name and CastleLevel at tags 2 and 3.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PlayerSummary")]
  public class CServer_PlayerSummary : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private string _Name;
    /// <summary>
    /// Strings go on the wire as UTF-8 bytes with a length prefix, and because this field is
    /// required it is written on every serialize.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private int _CastleLevel;
    /// <summary>
    /// This is a required signed int in plain varint form, so a negative level would cost ten
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CastleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CastleLevel
    {
      get { return _CastleLevel; }
      set { _CastleLevel = value; }
    }
    private bool _ForMerging = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ForMerging", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool ForMerging
    {
      get { return _ForMerging; }
      set { _ForMerging = value; }
    }
    private EMergingAccountResult _MergingResult = default(EMergingAccountResult);
    /// <summary>
    /// A value equal to eSuccess is omitted on the wire, and a reader that misses tag 5 keeps its
    /// own initial value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"MergingResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
