/*
 * Request message in which only SessionInfo is required. PlayerId and GuildId are optional with a
 * default of 0, so a zero id is left off the wire. A message holding just the session block is the
 * smallest valid form.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CClient_GuildPlayerCancelGuildReq")]
    public class CClient_GuildPlayerCancelGuildReq : IExtensible
    {

        private CSessionInfo _SessionInfo;
        /// <summary>
        /// The initializers match the DefaultValue attributes, so a field that is absent on read
        /// leaves 0 in place.
        /// </summary>
        private uint _PlayerId = default(uint);
        private uint _GuildId = default(uint);
        private IExtension extensionObject;

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
    
        /// <summary>
        /// Since 0 is never written, a reader gets 0 both for a missing id and for an explicit
        /// zero.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"PlayerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
    
        [ProtoMember(3, IsRequired = false, Name = @"GuildId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; }
        }

        /// <summary>
        /// Carries any fields not modelled here through a deserialize and serialize cycle. Created
        /// lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
