/*
 * Message contracts for an admin tool link: notices of client connect and disconnect, requests to
 * fetch, set or drop a player's data, and a user and password check with its result. Every field
 * is optional with a DefaultValue, so protobuf-net skips any field equal to its default, and a
 * reader left without that field keeps the backing field's start value. Each class keeps unknown
 * wire fields in its own extension object, so messages from a newer schema survive a read and a
 * re-write.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
    /// <summary>
    /// Connection notice with five optional fields; a record in which every field equals its
    /// DefaultValue serializes to an empty message.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_ClientConnected")]
    public class CAdminTool_ClientConnected : IExtensible
    {
        private uint _PlayerID;
        private uint _IP;
        private uint _Port;
        private uint _Timestamp;
        private EClientPlatform _ClientPlatform;
        
        [ProtoMember(1, IsRequired = false,
            Name = @"PlayerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID;}
            set { _PlayerID = value; }
        }

        /// <summary>
        /// The address is carried as a plain unsigned number; this class does no conversion to or
        /// from any text form.
        /// </summary>
        [ProtoMember(2, IsRequired = false,
            Name = @"IP", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint IP
        {
            get { return _IP;}
            set { _IP = value; }
        }

        [ProtoMember(3, IsRequired = false,
            Name = @"Port", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        /// <summary>
        /// Zero is the default and is left out, so a reader cannot tell a zero timestamp from a
        /// missing one.
        /// </summary>
        [ProtoMember(4, IsRequired = false,
            Name = @"Timestamp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Timestamp
        {
            get { return _Timestamp; }
            set { _Timestamp = value; }
        }

        /// <summary>
        /// Written as the enum's underlying value in a varint; when it equals eUnknownPlatform, the
        /// field is left off the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = false,
            Name = @"ClientPlatform", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(EClientPlatform.eUnknownPlatform)]
        public EClientPlatform ClientPlatform
        {
            get { return _ClientPlatform; }
            set { _ClientPlatform = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries only a player id; an id of 0 matches the default and produces an empty message.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_ClientDisconnected")]
    public class CAdminTool_ClientDisconnected : IExtensible
    {
        private uint _PlayerID;
        [ProtoMember(1, IsRequired = false,
            Name = @"PlayerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID;}
            set { _PlayerID = value; }
        }
        /// <summary>
        /// Each class has its own extension slot, created on demand, holding fields from the wire
        /// that its contract does not declare.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same one-field layout and field number as the disconnect notice, so for the same id the two
    /// encode to identical bytes.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_GetPlayerData")]
    public class CAdminTool_GetPlayerData : IExtensible
    {
        private uint _PlayerID;
        [ProtoMember(1, IsRequired = false,
            Name = @"PlayerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID;}
            set { _PlayerID = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// User and password pair; both strings start empty, and an empty value matches the default and
    /// is not written.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_Authorize")]
    public class CAdminTool_Authorize : IExtensible
    {
        private string _User = @"";

        [ProtoMember(1, IsRequired = false,
            Name = @"User", DataFormat = DataFormat.Default)]
        [DefaultValue(@"")]
        public string User
        {
            get { return _User;}
            set { _User = value; }
        }
        private string _Password = @"";

        /// <summary>
        /// Written as length-prefixed UTF-8 text; a four-character ASCII value costs the tag 0x12,
        /// the length 0x04 and four bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false,
            Name = @"Password", DataFormat = DataFormat.Default)]
        [DefaultValue(@"")]
        public string Password
        {
            get { return _Password;}
            set { _Password = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Result of the check; false is the default and is omitted, so a denied result and an empty
    /// message decode the same.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_AuthorizeResult")]
    public class CAdminTool_AuthorizeResult : IExtensible
    {
        private bool _IsAuthorized;
        [ProtoMember(1, IsRequired = false,
            Name = @"IsAuthorized", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool IsAuthorized
        {
            get { return _IsAuthorized;}
            set { _IsAuthorized = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Player record reply with an id, a name and an opaque blob; the blob's DefaultValue is null,
    /// so a null blob is skipped, while the name defaults to empty.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_PlayerData")]
    public class CAdminTool_PlayerData : IExtensible
    {
        private uint _PlayerID;
        private string _PlayerName = @"";
        private byte[] _PlayerBlob;
        [ProtoMember(1, IsRequired = false,
            Name = @"PlayerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID;}
            set { _PlayerID = value; }
        }

        [ProtoMember(2, IsRequired = false,
            Name = @"PlayerName", DataFormat = DataFormat.Default)]
        [DefaultValue(@"")]
        public string PlayerName
        {
            get { return _PlayerName;}
            set { _PlayerName = value; }
        }

        /// <summary>
        /// The DefaultValue is null, and when field 3 does not arrive the property stays null, so
        /// readers must check it before use.
        /// </summary>
        [ProtoMember(3, IsRequired = false,
            Name = @"PlayerBlob", DataFormat = DataFormat.Default)]
        [DefaultValue(default(byte[]))]
        public byte[] PlayerBlob
        {
            get { return _PlayerBlob;}
            set { _PlayerBlob = value;}
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same fields and numbers as CAdminTool_PlayerData, so a serialized player record can be
    /// deserialized as either type.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_SetPlayerData")]
    public class CAdminTool_SetPlayerData : IExtensible
    {
        private uint _PlayerID;
        private string _PlayerName = @"";
        private byte[] _PlayerBlob;
        [ProtoMember(1, IsRequired = false,
            Name = @"PlayerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID;}
            set { _PlayerID = value; }
        }

        [ProtoMember(2, IsRequired = false,
            Name = @"PlayerName", DataFormat = DataFormat.Default)]
        [DefaultValue(@"")]
        public string PlayerName
        {
            get { return _PlayerName;}
            set { _PlayerName = value; }
        }

        [ProtoMember(3, IsRequired = false,
            Name = @"PlayerBlob", DataFormat = DataFormat.Default)]
        [DefaultValue(default(byte[]))]
        public byte[] PlayerBlob
        {
            get { return _PlayerBlob;}
            set { _PlayerBlob = value;}
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries one optional player id, encoded the same way as the other one-id admin messages.
    /// </summary>
    [ProtoContract(Name = @"CAdminTool_DisconnectClient")]
    public class CAdminTool_DisconnectClient : IExtensible
    {
        private uint _PlayerID;
        [ProtoMember(1, IsRequired = false,
            Name = @"PlayerID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint PlayerID
        {
            get { return _PlayerID;}
            set { _PlayerID = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
