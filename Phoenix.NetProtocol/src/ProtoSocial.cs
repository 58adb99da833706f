/*
 * Declares protobuf-net request contracts for social features: one asks for recipients since a
 * given timestamp, the other for a player's status, and both carry the session at tag 1 and the
 * player id at tag 2. Every field is required and both classes keep unknown tags through
 * IExtensible.
 */
using ProtoBuf;
namespace Phoenix.NetProtocol
{
    /// <summary>
    /// Request carrying session, player and a signed 64-bit timestamp, all required.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetSocialRecipients")]
    public class CClient_GetSocialRecipients : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private long _SocialTimestamp;
        /// <summary>
        /// A signed long with TwosComplement is a plain varint, so any negative value, even -1,
        /// takes the full 10 bytes, while small positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SocialTimestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SocialTimestamp
        {
            get { return _SocialTimestamp; }
            set { _SocialTimestamp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same session and player id layout as the recipients request, without a timestamp.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetCallToArmsStatus")]
    public class CClient_GetCallToArmsStatus : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        /// <summary>
        /// Extension store for undeclared tags, matching every other contract in the namespace.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
