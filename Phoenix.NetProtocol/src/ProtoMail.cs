/*
 * Declares protobuf-net contracts for the mail feature: a list request keyed by session, player
 * and a limit, a reply holding a repeated MailItem list, the MailItem row itself, and MailBlob,
 * whose fields are all optional counts and ids. Optional fields use DefaultValue so zero or null
 * values are left off the wire, while required fields are always written. Every class implements
 * IExtensible, so unknown tags survive a read and re-write.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
namespace Phoenix.NetProtocol
{
    /// <summary>
    /// Mail list request; the limit is a plain number passed to the receiver, and nothing in this
    /// class enforces or clamps it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CClient_GetPlayerMailList")]
    public class CClient_GetPlayerMailList : global::ProtoBuf.IExtensible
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
        /// Required, so a limit of 0 is still written explicitly rather than being left out.
        /// </summary>
        private uint _Limit;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Limit
        {
            get { return _Limit; }
            set { _Limit = value; }
        }
        /// <summary>
        /// Optional 64-bit id that defaults to 0; a request without it carries no tag-4 bytes and
        /// reads back as 0.
        /// </summary>
        private ulong _FacebookId = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"FacebookId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong FacebookId
        {
            get { return _FacebookId; }
            set { _FacebookId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the mail list request; its length is simply the number of tag-2 records read.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CServer_PlayerMailList")]
    public class CServer_PlayerMailList : global::ProtoBuf.IExtensible
    {
        private CSessionInfo _SessionInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSessionInfo SessionInfo
        {
            get { return _SessionInfo; }
            set { _SessionInfo = value; }
        }
        /// <summary>
        /// Getter-only list filled by protobuf-net appending items; an empty mailbox gives an empty
        /// list, not null.
        /// </summary>
        private readonly List<MailItem> _MailList = new List<MailItem>();
        [global::ProtoBuf.ProtoMember(2, Name = @"MailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MailItem> MailList
        {
            get { return _MailList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One mail row: six required fields plus an optional byte payload and an optional 64-bit
    /// sender id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MailItem")]
    public class MailItem : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// A 64-bit unsigned id written as a varint, taking between 1 and 10 bytes depending on its
        /// size.
        /// </summary>
        private ulong _MailId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong MailId
        {
            get { return _MailId; }
            set { _MailId = value; }
        }
        
        private string _MailTitle;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MailTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string MailTitle
        {
            get { return _MailTitle; }
            set { _MailTitle = value; }
        }
        
        private EMailType _MailType;
        /// <summary>
        /// An enum with TwosComplement is written as its numeric value in varint form; a value
        /// whose number has no named member can still be read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MailType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EMailType MailType
        {
            get { return _MailType; }
            set { _MailType = value; }
        }
        
        private uint _SenderId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SenderId
        {
            get { return _SenderId; }
            set { _SenderId = value; }
        }
        
        /// <summary>
        /// A 32-bit unsigned value; the class gives it no unit or epoch.
        /// </summary>
        private uint _CreateTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"CreateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        
        private bool _WasRead;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"WasRead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool WasRead
        {
            get { return _WasRead; }
            set { _WasRead = value; }
        }
        
        /// <summary>
        /// Defaults to null, so a mail with no payload writes no tag 7 and reads back with MailData
        /// null rather than an empty array.
        /// </summary>
        private byte[] _MailData = default(byte[]);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"MailData", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(byte[]))]
        public byte[] MailData
        {
            get { return _MailData; }
            set { _MailData = value; }
        }
        
        /// <summary>
        /// Optional, omitted when 0 like the FacebookId in the request.
        /// </summary>
        private ulong _FacebookSenderId = default(ulong);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"FacebookSenderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(ulong))]
        public ulong FacebookSenderId
        {
            get { return _FacebookSenderId; }
            set { _FacebookSenderId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A bag of optional numeric fields; each is left off the wire when 0, so an empty blob
    /// serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MailBlob")]
    public class MailBlob : global::ProtoBuf.IExtensible
    {
        
        private uint _Gold = default(uint);
        /// <summary>
        /// Example: a blob with only Gold set to 500 writes key 0x08 then 0xF4 0x03, three bytes,
        /// and every other field reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }
        
        private uint _Elixir = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Elixir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Elixir
        {
            get { return _Elixir; }
            set { _Elixir = value; }
        }
        
        private uint _Gems = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Gems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint Gems
        {
            get { return _Gems; }
            set { _Gems = value; }
        }
        
        /// <summary>
        /// Ids share the omit-when-zero rule with the counts, so an id of 0 is indistinguishable
        /// from no id.
        /// </summary>
        private uint _RuneId = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"RuneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint RuneId
        {
            get { return _RuneId; }
            set { _RuneId = value; }
        }
        
        private uint _SilverKey = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SilverKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint SilverKey
        {
            get { return _SilverKey; }
            set { _SilverKey = value; }
        }
        
        private uint _GoldKey = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"GoldKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint GoldKey
        {
            get { return _GoldKey; }
            set { _GoldKey = value; }
        }
        
        private uint _RuneDust = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"RuneDust", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint RuneDust
        {
            get { return _RuneDust; }
            set { _RuneDust = value; }
        }
        
        private uint _ChestId = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ChestId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint ChestId
        {
            get { return _ChestId; }
            set { _ChestId = value; }
        }
        
        /// <summary>
        /// Same field name and unsigned type as LeagueType in the league contracts, carried here as
        /// optional tag 9.
        /// </summary>
        private uint _LeagueType = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"LeagueType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint LeagueType
        {
            get { return _LeagueType; }
            set { _LeagueType = value; }
        }
        
        /// <summary>
        /// Tag 10 is the highest in MailBlob; any higher tag from a peer lands in the extension
        /// object.
        /// </summary>
        private uint _SummonerDust = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"SummonerDust", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
        public uint SummonerDust
        {
            get { return _SummonerDust; }
            set { _SummonerDust = value; }
        }

        /// <summary>
        /// Extension store keeping tags MailBlob does not declare, so re-serializing a read blob
        /// does not drop them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
