/*
 * Server message that carries the caller's session and a repeated list of 64-bit recipient ids,
 * each written as an unpacked unsigned varint.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_SocialRecipients")]
    public class CServer_SocialRecipients : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private readonly List<ulong> _SocailRecipientsIds = new List<ulong>();

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        /// <summary>
        /// Each ulong id takes its own tag plus one to ten varint bytes; the list starts empty and
        /// is filled in place when the message is read.
        /// </summary>
        [ProtoMember(2, Name = @"SocailRecipientsIds", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> SocailRecipientsIds
        {
            get { return _SocailRecipientsIds; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
