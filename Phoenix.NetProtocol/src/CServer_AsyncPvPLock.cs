/*
 * Defines a one-field protobuf-net message that carries an async PvP lock end time as a signed
 * 64-bit value.
 */
using ProtoBuf;
	
namespace Phoenix.NetProtocol
{
  [global::ProtoBuf.ProtoContract(Name=@"CServer_AsyncPvPLock")]
  public class CServer_AsyncPvPLock : global::ProtoBuf.IExtensible
  {
    private long _AsyncPvPLockEndTime = default(long);
    /// <summary>
    /// This field is optional with a default of 0, so a zero end time is not written and a message
    /// without tag 1 decodes to 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"AsyncPvPLockEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long AsyncPvPLockEndTime
    {
      get { return _AsyncPvPLockEndTime; }
      set { _AsyncPvPLockEndTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
	
}
