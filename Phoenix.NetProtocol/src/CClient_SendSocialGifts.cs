/*
 * Defines a protobuf-net message for social gifts that carries the sender's player id, a 64-bit
 * Facebook id, and a repeated list of 64-bit recipient ids.
 */
using ProtoBuf;
using System.Collections.Generic;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CClient_SendSocialGifts")]
  public class CClient_SendSocialGifts : global::ProtoBuf.IExtensible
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
    private ulong _FacebookId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FacebookId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong FacebookId
    {
      get { return _FacebookId; }
      set { _FacebookId = value; }
    }
    private readonly global::System.Collections.Generic.List<ulong> _RecipientsIds = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// This is a repeated, unpacked ulong field, so each recipient id is written as its own tag-4
    /// varint in list order. Duplicates are kept as given, and an empty list writes no tag 4 at
    /// all. The list has no setter, so callers add ids to it and deserialization appends to the
    /// same instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"RecipientsIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> RecipientsIds
    {
      get { return _RecipientsIds; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
