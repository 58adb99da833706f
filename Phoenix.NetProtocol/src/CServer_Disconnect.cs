/*
 * Defines the message carrying the reason for a disconnect. It has a single enum field with an
 * eUnknown default.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol {
  [global::ProtoBuf.ProtoContract(Name=@"CServer_Disconnect")]
  public class CServer_Disconnect : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The enum is written as a varint of its numeric value. eUnknown matches the DefaultValue and
    /// is not written, so that message is empty.
    /// </summary>
    private EDisconnectReason _Reason;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(EDisconnectReason.eUnknown)]
    public EDisconnectReason Reason
    {
      get { return _Reason; }
      set { _Reason = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
