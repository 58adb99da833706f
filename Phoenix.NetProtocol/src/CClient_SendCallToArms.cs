/*
 * Request message naming a sending player and a receiving player alongside the caller's session;
 * all three fields are required, so each is written even when its value is zero.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_SendCallToArms")]
    public class CClient_SendCallToArms : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _SenderPlayerId;
        private uint _ReceiverPlayerId;

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"SenderPlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint SenderPlayerId
        {
            get { return _SenderPlayerId; }
            set { _SenderPlayerId = value; }
        }

        /// <summary>
        /// Sender and receiver travel as separate fields 2 and 3, so swapping their ProtoMember
        /// numbers would silently swap the two ids for any reader using the existing numbering.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ReceiverPlayerId", DataFormat = DataFormat.TwosComplement)]
        public uint ReceiverPlayerId
        {
            get { return _ReceiverPlayerId; }
            set { _ReceiverPlayerId = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
