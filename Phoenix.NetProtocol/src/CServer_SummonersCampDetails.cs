/*
 * Server reply with the caller's session and two required recruitment numbers, one signed and one
 * unsigned, both written even when zero.
 */
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_SummonersCampDetails")]
    public class CServer_SummonersCampDetails : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private int _RecruitmentsSinceReset;
        private uint _RecruitmentsFirst;

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        /// <summary>
        /// Signed but encoded as plain two's complement rather than zigzag, so a negative count
        /// such as -1 costs ten varint bytes instead of one.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"RecruitmentsSinceReset", DataFormat = DataFormat.TwosComplement)]
        public int RecruitmentsSinceReset
        {
            get { return _RecruitmentsSinceReset; }
            set { _RecruitmentsSinceReset = value; }
        }

        /// <summary>
        /// Unsigned, so it can never be negative; values up to 127 fit in a single byte after the
        /// tag 0x18.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"RecruitmentsFirst", DataFormat = DataFormat.TwosComplement)]
        public uint RecruitmentsFirst
        {
            get { return _RecruitmentsFirst; }
            set { _RecruitmentsFirst = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
