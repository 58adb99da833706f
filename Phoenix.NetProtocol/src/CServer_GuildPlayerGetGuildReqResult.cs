/*
 * Reply message that carries the session block and a repeated list of uint guild ids. Each id is
 * written as its own varint under field 2, so an empty list adds no bytes.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildPlayerGetGuildReqResult")]
    public class CServer_GuildPlayerGetGuildReqResult : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private IExtension extensionObject;
        private readonly List<uint> _Guilds = new List<uint>();

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
            
        /// <summary>
        /// Not packed. The ids 5 and 300 encode as 0x10 0x05 0x10 0xAC 0x02, and they read back in
        /// the same order.
        /// </summary>
        [ProtoMember(2, Name = @"Guilds", DataFormat = DataFormat.TwosComplement)]
        public List<uint> Guilds
        {
            get { return _Guilds; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
