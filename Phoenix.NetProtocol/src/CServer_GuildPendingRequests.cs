/*
 * Reply message that carries the session block and a repeated list of GuildRequest entries. Each
 * request is serialized as a separate field-2 sub-message. When the list is empty, only the
 * session block is written.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildPendingRequests")]
    public class CServer_GuildPendingRequests : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private IExtension extensionObject;
        /// <summary>
        /// The list is created up front because the property exposes only a getter. Deserialization
        /// appends into it.
        /// </summary>
        private readonly List<GuildRequest> _Requests = new List<GuildRequest>();

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
            
        /// <summary>
        /// Repeated and not packed, so each element carries its own tag byte 0x12.
        /// </summary>
        [ProtoMember(2, Name = @"Requests", DataFormat = DataFormat.Default)]
        public List<GuildRequest> Requests
        {
            get { return _Requests; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
