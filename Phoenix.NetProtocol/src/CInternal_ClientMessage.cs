/*
 * Internal envelope that pairs a 64-bit session value with an opaque byte payload; protobuf-net
 * writes the session as an unsigned varint and the payload as length-delimited bytes.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CInternal_ClientMessage")]
    public class CInternal_ClientMessage : IExtensible
    {
        private ulong _ClientSession;
        private byte[] _ClientMessageData;

        [ProtoMember(1, IsRequired = true, Name = @"ClientSession", DataFormat = DataFormat.TwosComplement)]
        public ulong ClientSession
        {
            get { return _ClientSession; }
            set { _ClientSession = value; }
        }

        /// <summary>
        /// Carried as raw length-delimited bytes that this class does not interpret; a 5-byte
        /// payload costs one tag byte (0x12), one length byte and the 5 bytes themselves.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"ClientMessageData", DataFormat = DataFormat.Default)]
        public byte[] ClientMessageData
        {
            get { return _ClientMessageData; }
            set { _ClientMessageData = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
