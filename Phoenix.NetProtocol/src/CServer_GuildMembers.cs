/*
 * Reply message that carries the session block and a repeated list of GuildMember entries. Each
 * member goes out as its own field-2 sub-message, and an empty list writes nothing for field 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildMembers")]
    public class CServer_GuildMembers : IExtensible
    {

        private CSessionInfo _SessionInfo;
        private IExtension extensionObject;
        /// <summary>
        /// Read-only and pre-built, because the property has no setter. On read, protobuf-net adds
        /// decoded members to this same list.
        /// </summary>
        private readonly List<GuildMember> _Members = new List<GuildMember>();

    

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
            
        /// <summary>
        /// Repeated field with no IsRequired flag. The list's order on the wire is the order it
        /// reads back in.
        /// </summary>
        [ProtoMember(2, Name = @"Members", DataFormat = DataFormat.Default)]
        public List<GuildMember> Members
        {
            get { return _Members; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

}
