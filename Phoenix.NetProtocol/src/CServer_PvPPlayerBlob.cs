/*
 * Defines a protobuf-net message that carries a player name and an opaque byte blob, along with an
 * opponent id, two flags, and attacker and defender bucket numbers. Every field except session
 * info is optional. Each optional field is written only when it differs from its declared default,
 * and a reader that misses a tag keeps that default.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PvPPlayerBlob")]
  public class CServer_PvPPlayerBlob : global::ProtoBuf.IExtensible
  {
    private CSessionInfo _SessionInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }
    private string _Name = "";
    /// <summary>
    /// Name starts at its declared default and is sent, as UTF-8 with a length prefix, only when it
    /// holds something else.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private byte[] _Blob = null;
    /// <summary>
    /// The blob starts as null, and a null blob is not written. When tag 3 is absent the property
    /// stays null, so code that reads Blob has to handle null. When the blob is present, its bytes
    /// are stored by reference.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] Blob
    {
      get { return _Blob; }
      set { _Blob = value; }
    }
    private uint _OpponentId = default(uint);
    /// <summary>
    /// An opponent id of 0 is skipped on the wire and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"OpponentId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint OpponentId
    {
      get { return _OpponentId; }
      set { _OpponentId = value; }
    }
    private bool _IsGhost = default(bool);
    /// <summary>
    /// Both this flag and the next are bools that add bytes to the message only when true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"IsGhost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsGhost
    {
      get { return _IsGhost; }
      set { _IsGhost = value; }
    }
    private bool _IsRevange = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"IsRevange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool IsRevange
    {
      get { return _IsRevange; }
      set { _IsRevange = value; }
    }
    private uint _AttackerBucket = default(uint);
    /// <summary>
    /// Both bucket values are uints in plain varint form. A 0 is skipped, and a value below 128
    /// takes one byte after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AttackerBucket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint AttackerBucket
    {
      get { return _AttackerBucket; }
      set { _AttackerBucket = value; }
    }
    private uint _DefenderBucket = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"DefenderBucket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint DefenderBucket
    {
      get { return _DefenderBucket; }
      set { _DefenderBucket = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
