/*
 * Server reply that lists the tasks of one guild: the session and the guild id are required, and
 * field 3 repeats a nested GuildTask message once per list entry.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    [ProtoContract(Name = @"CServer_GuildTasks")]
    public class CServer_GuildTasks : IExtensible
    {
        private CSessionInfo _SessionInfo;
        private uint _GuildId;

        private readonly List<GuildTask> _GuildTasks = new List<GuildTask>();

        [ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
        public uint GuildId
        {
            get { return _GuildId; }
            set { _GuildId = value; }
        }

        /// <summary>
        /// Getter-only over a readonly list, so it is never null; protobuf-net appends each decoded
        /// GuildTask to it, and an empty list puts nothing on the wire.
        /// </summary>
        [ProtoMember(3, Name = @"GuildTasks", DataFormat = DataFormat.Default)]
        public List<GuildTask> GuildTasks
        {
            get { return _GuildTasks; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
