/*
 * Converts a set of client request messages to and from the protocol-buffers wire format by hand,
 * as static Write and Read overloads on a protobuf-net TypeModel subclass. Each Write checks the
 * exact runtime type and emits the known fields in ascending field-number order. It nests the
 * session block as a length-delimited sub-message through another Write overload, then re-emits
 * any unknown fields the object carried. Each Read pulls field headers until the reader reports
 * none left and dispatches on the field number. It creates the target object the first time a
 * field needs it, registering it with the reader, and keeps unrecognised fields as extension data.
 * The Read and Write of one type must agree on every field number and wire type, because nothing
 * else ties the two sides together.
 */
using Phoenix.NetProtocol;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

    public sealed partial class PhoenixSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Rebuilds a guild-chest request, merging into the passed instance when one is given and
        /// otherwise creating a new one. Field 1 is the nested session, and fields 2 and 3 are
        /// plain 32-bit varints for GuildId and PlayerId. A repeated scalar field simply overwrites
        /// the property, so the last occurrence in the stream wins.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_OpenGuildChest Read(global::Phoenix.NetProtocol.CClient_OpenGuildChest instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 once the current message has no more fields, which ends
            // the loop. Inside a sub-item that boundary is the sub-item's length prefix rather
            // than the end of the whole stream, which is what lets the same loop shape serve
            // nested reads.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        // The object is created lazily in every branch and passed to NoteObject
                        // right away, so the reader knows about it before anything nested is read
                        // into it. A caller-supplied instance skips both steps.
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_OpenGuildChest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // The current SessionInfo is handed to the nested read so that a second
                        // field-1 occurrence merges into the existing session object instead of
                        // replacing it, following the protobuf rule for embedded messages.
                        var tmp0 = instance.SessionInfo;
                        // StartSubItem reads the length prefix and returns a token. EndSubItem
                        // with that same token must follow the nested read, since it checks that
                        // exactly the announced number of bytes was consumed and restores the
                        // outer message's limit.
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Overload resolution on the type of SessionInfo picks the nested reader.
                        // It returns the merged or newly built session object.
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        // The guard keeps the existing session in place if the nested read yields
                        // null.
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_OpenGuildChest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // Reads a base-128 varint as UInt32. For example, bytes 0xAC 0x02 decode
                        // to 300, from 0x2C plus 2 times 128.
                        var newVal5 = source.ReadUInt32();
                        instance.GuildId = newVal5;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_OpenGuildChest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal6 = source.ReadUInt32();
                        instance.PlayerId = newVal6;
                        break;
                    default:
                        // Unknown field numbers are not dropped: AppendExtensionData stores their
                        // raw bytes on the instance, so a later Write of the same object can emit
                        // them again unchanged.
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_OpenGuildChest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            // An empty payload never enters the switch, so this fallback still returns a non-null,
            // default-constructed object, noted with the reader like the lazily created ones.
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_OpenGuildChest(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Serializes a ping as one known field: the 64-bit Timestamp as varint field 1, written
        /// even when it is zero. Any preserved unknown fields follow it.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_Ping instance, global::ProtoBuf.ProtoWriter dest)
        {
            // A derived instance throws through ThrowUnexpectedSubtype instead of being written as
            // its base type, which would silently drop whatever members the subtype adds.
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_Ping)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_Ping), instance.GetType());
            var __key_Timestamp = instance.Timestamp;
            // A field-1 Variant header encodes as the single byte (1 << 3) | 0 = 0x08, so a
            // Timestamp of 1 produces the two bytes 0x08 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(__key_Timestamp, dest);
            // Extension data goes last, after the known fields. Protobuf readers accept fields in
            // any order, and the matching Read stores these fields again through
            // AppendExtensionData.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads the ping timestamp. If field 1 is absent, Timestamp is left as the passed-in or
        /// freshly constructed object had it rather than being set to zero.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_Ping Read(global::Phoenix.NetProtocol.CClient_Ping instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_Ping(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // ReadUInt64 pairs with WriteUInt64 on the write side, so a timestamp
                        // above uint.MaxValue survives the round trip intact.
                        var newVal2 = source.ReadUInt64();
                        instance.Timestamp = newVal2;
                        break;
                    default:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_Ping(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_Ping(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes the session, then PlayerId and OpponentId. Both ids are emitted even when zero,
        /// so the receiver always sees fields 2 and 3, while a null session is simply left out.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_PvPBattleOponent instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_PvPBattleOponent)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_PvPBattleOponent), instance.GetType());
            // A null session writes nothing at all for field 1, and the Read side then leaves
            // SessionInfo untouched.
            if (instance.SessionInfo != null)
            {
                var __key_SessionInfo = instance.SessionInfo;
                // WireType.String marks a length-delimited field, used here for the nested
                // message. Its header byte is (1 << 3) | 2 = 0x0A.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the length prefix, and EndSubItem fills it in
                // once the nested Write has produced its bytes. The two calls must bracket exactly
                // that one nested write, or the recorded length will not match the content.
                var token_SessionInfo = global::ProtoBuf.ProtoWriter.StartSubItem(__key_SessionInfo, dest);
                global::PhoenixSerializer.Write(__key_SessionInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_SessionInfo, dest);
            }
            var __key_PlayerId = instance.PlayerId;
            // The field-2 varint header is 0x10. A PlayerId of 5 therefore produces the bytes 0x10
            // 0x05.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_PlayerId, dest);
            var __key_OpponentId = instance.OpponentId;
            // OpponentId is field 3 with header 0x18. The Read counterpart maps field 3 back to
            // OpponentId, so the number here and there must stay in step.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_OpponentId, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Mirrors the Write above. Field 1 merges the session, fields 2 and 3 fill PlayerId and
        /// OpponentId, and any other number is kept as extension data.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_PvPBattleOponent Read(global::Phoenix.NetProtocol.CClient_PvPBattleOponent instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPBattleOponent(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var tmp0 = instance.SessionInfo;
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Same nested-read pattern as the other session fields: the
                        // length-prefixed bytes are bounded by the token from StartSubItem.
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPBattleOponent(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal5 = source.ReadUInt32();
                        instance.PlayerId = newVal5;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPBattleOponent(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal6 = source.ReadUInt32();
                        instance.OpponentId = newVal6;
                        break;
                    default:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPBattleOponent(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // A field this message does not define, such as 4, lands here and is
                        // preserved rather than causing an error.
                        source.AppendExtensionData(instance);
                        break;
                }
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPBattleOponent(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes only the session and PlayerId. PlayerId is emitted unconditionally, so a zero id
        /// still costs two bytes, 0x10 0x00.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog), instance.GetType());
            if (instance.SessionInfo != null)
            {
                var __key_SessionInfo = instance.SessionInfo;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token_SessionInfo = global::ProtoBuf.ProtoWriter.StartSubItem(__key_SessionInfo, dest);
                global::PhoenixSerializer.Write(__key_SessionInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_SessionInfo, dest);
            }
            var __key_PlayerId = instance.PlayerId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_PlayerId, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Only fields 1 and 2 are defined for this message, so field 3 or any higher number falls
        /// through to the extension-data branch.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog Read(global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var tmp0 = instance.SessionInfo;
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The session read happens before PlayerId only if the stream orders it
                        // so. The switch accepts the fields in whatever order they arrive.
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal5 = source.ReadUInt32();
                        instance.PlayerId = newVal5;
                        break;
                    default:
                        // Bytes for unmatched fields are appended to the instance's extension
                        // store, so several unknown fields accumulate in arrival order.
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetBattlesLog(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// PlayerId is always written, but LastOpponentId is written only when it is non-zero,
        /// making field 3 optional on the wire.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob), instance.GetType());
            if (instance.SessionInfo != null)
            {
                var __key_SessionInfo = instance.SessionInfo;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token_SessionInfo = global::ProtoBuf.ProtoWriter.StartSubItem(__key_SessionInfo, dest);
                global::PhoenixSerializer.Write(__key_SessionInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_SessionInfo, dest);
            }
            var __key_PlayerId = instance.PlayerId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_PlayerId, dest);
            var __key_LastOpponentId = instance.LastOpponentId;
            // Zero is skipped. With LastOpponentId 0 the output ends after field 2 (plus any
            // extensions), while a value of 7 adds the bytes 0x18 0x07.
            if (__key_LastOpponentId != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(__key_LastOpponentId, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads the three fields back. When field 3 is missing, LastOpponentId keeps the value of
        /// the passed-in or newly constructed object, so an omitted zero and an untouched default
        /// look the same.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob Read(global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var tmp0 = instance.SessionInfo;
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal5 = source.ReadUInt32();
                        instance.PlayerId = newVal5;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal6 = source.ReadUInt32();
                        // An explicit zero sent by another encoder is still applied here, since
                        // only the write side filters out zeros.
                        instance.LastOpponentId = newVal6;
                        break;
                    default:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Mixes integer widths: ReplayStorageId is a 32-bit varint on field 2 and BattleLogId a
        /// 64-bit varint on field 3. Both are written even when zero.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_PvPGetReplay instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_PvPGetReplay)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_PvPGetReplay), instance.GetType());
            if (instance.SessionInfo != null)
            {
                var __key_SessionInfo = instance.SessionInfo;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token_SessionInfo = global::ProtoBuf.ProtoWriter.StartSubItem(__key_SessionInfo, dest);
                global::PhoenixSerializer.Write(__key_SessionInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_SessionInfo, dest);
            }
            var __key_ReplayStorageId = instance.ReplayStorageId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_ReplayStorageId, dest);
            var __key_BattleLogId = instance.BattleLogId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // A 64-bit varint takes 1 to 10 bytes. For example, a BattleLogId of 2^32 needs 5
            // bytes: 0x80 0x80 0x80 0x80 0x10.
            global::ProtoBuf.ProtoWriter.WriteUInt64(__key_BattleLogId, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Restores the replay request. Field 3 is read with ReadUInt64 to match the 64-bit write,
        /// so ids above uint.MaxValue are not truncated.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_PvPGetReplay Read(global::Phoenix.NetProtocol.CClient_PvPGetReplay instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var tmp0 = instance.SessionInfo;
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // Field 2 is read as UInt32. A varint larger than 32 bits here would not
                        // fit the property's width.
                        var newVal5 = source.ReadUInt32();
                        instance.ReplayStorageId = newVal5;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal6 = source.ReadUInt64();
                        instance.BattleLogId = newVal6;
                        break;
                    default:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPGetReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Carries the replay payload as raw bytes on field 2, alongside BattleLogId,
        /// ReplayProtocolVer and DefenderId on fields 3 to 5. Only the session and the byte array
        /// can be omitted, and only when null, while the three numbers are always written.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_PvPSendReplay instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_PvPSendReplay)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_PvPSendReplay), instance.GetType());
            if (instance.SessionInfo != null)
            {
                var __key_SessionInfo = instance.SessionInfo;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token_SessionInfo = global::ProtoBuf.ProtoWriter.StartSubItem(__key_SessionInfo, dest);
                global::PhoenixSerializer.Write(__key_SessionInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_SessionInfo, dest);
            }
            // A null Replay is omitted entirely, but an empty array is still written as field 2
            // with length 0, giving the bytes 0x12 0x00.
            if (instance.Replay != null)
            {
                var __key_Replay = instance.Replay;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // WriteBytes writes the length prefix followed by the raw bytes. No sub-item token
                // is needed because the payload is an opaque blob, not a nested message.
                global::ProtoBuf.ProtoWriter.WriteBytes(__key_Replay, dest);
            }
            var __key_BattleLogId = instance.BattleLogId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(__key_BattleLogId, dest);
            var __key_ReplayProtocolVer = instance.ReplayProtocolVer;
            // ReplayProtocolVer is field 4 and is sent even when zero, so a receiver always gets
            // an explicit value for it.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_ReplayProtocolVer, dest);
            var __key_DefenderId = instance.DefenderId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_DefenderId, dest);
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Restores the replay upload. Field 2 is handled differently from the nested session: the
        /// bytes are copied out directly with no sub-item bracketing.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_PvPSendReplay Read(global::Phoenix.NetProtocol.CClient_PvPSendReplay instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var tmp0 = instance.SessionInfo;
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // The current array is passed to AppendBytes, which in protobuf-net
                        // appends the new bytes to it. Two field-2 chunks of 3 and 4 bytes
                        // therefore yield a 7-byte Replay rather than the last one winning.
                        var tmp5 = instance.Replay;
                        var newVal6 = global::ProtoBuf.ProtoReader.AppendBytes(tmp5, source);
                        // The null check keeps any existing Replay array when nothing new comes
                        // back from the read.
                        if (newVal6 != null)
                        {
                            instance.Replay = newVal6;
                        }
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal7 = source.ReadUInt64();
                        instance.BattleLogId = newVal7;
                        break;
                    case 4:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal8 = source.ReadUInt32();
                        instance.ReplayProtocolVer = newVal8;
                        break;
                    case 5:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // DefenderId is field 5 here, whereas in the start-battle message it is
                        // field 3. Field numbers are per message type, not shared across messages.
                        var newVal9 = source.ReadUInt32();
                        instance.DefenderId = newVal9;
                        break;
                    default:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        source.AppendExtensionData(instance);
                        break;
                }
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPSendReplay(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes the battle start request. Fields 2 to 4 (AttackerId, DefenderId, RevengeBattleId)
        /// are always written, while fields 5 to 7 (the two TH levels and the ghost flag) appear
        /// only when non-default. With unset levels and no ghost flag, the message carries just
        /// fields 1 to 4.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_PvPStartBattle instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Phoenix.NetProtocol.CClient_PvPStartBattle)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_PvPStartBattle), instance.GetType());
            if (instance.SessionInfo != null)
            {
                var __key_SessionInfo = instance.SessionInfo;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token_SessionInfo = global::ProtoBuf.ProtoWriter.StartSubItem(__key_SessionInfo, dest);
                global::PhoenixSerializer.Write(__key_SessionInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_SessionInfo, dest);
            }
            var __key_AttackerId = instance.AttackerId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_AttackerId, dest);
            var __key_DefenderId = instance.DefenderId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(__key_DefenderId, dest);
            var __key_RevengeBattleId = instance.RevengeBattleId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            // RevengeBattleId is a 64-bit varint and goes out even when zero, so a zero on the
            // wire is an explicit value for this field, unlike the optional fields that follow.
            global::ProtoBuf.ProtoWriter.WriteUInt64(__key_RevengeBattleId, dest);
            var __key_AttackerTHLevel = instance.AttackerTHLevel;
            // Omitted when zero. An AttackerTHLevel of 9 adds the bytes 0x28 0x09.
            if (__key_AttackerTHLevel != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(__key_AttackerTHLevel, dest);
            }
            var __key_DefenderTHLevel = instance.DefenderTHLevel;
            if (__key_DefenderTHLevel != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(__key_DefenderTHLevel, dest);
            }
            var __key_IsDefenderGhost = instance.IsDefenderGhost;
            // A false flag is omitted. True is written as field 7 with varint 1, giving the bytes
            // 0x38 0x01.
            if (__key_IsDefenderGhost != default(bool))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(__key_IsDefenderGhost, dest);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Restores all seven fields. Because fields 5 to 7 may be absent, their properties keep
        /// whatever the passed-in or newly created object held when the writer left them out.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_PvPStartBattle Read(global::Phoenix.NetProtocol.CClient_PvPStartBattle instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var tmp0 = instance.SessionInfo;
                        var tok3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal4 = global::PhoenixSerializer.Read(tmp0, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                        if (newVal4 != null)
                        {
                            instance.SessionInfo = newVal4;
                        }
                        break;
                    case 2:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal5 = source.ReadUInt32();
                        instance.AttackerId = newVal5;
                        break;
                    case 3:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal6 = source.ReadUInt32();
                        instance.DefenderId = newVal6;
                        break;
                    case 4:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // Field 4 is read at 64-bit width to match WriteUInt64 on the write side.
                        var newVal7 = source.ReadUInt64();
                        instance.RevengeBattleId = newVal7;
                        break;
                    case 5:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal8 = source.ReadUInt32();
                        instance.AttackerTHLevel = newVal8;
                        break;
                    case 6:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        var newVal9 = source.ReadUInt32();
                        instance.DefenderTHLevel = newVal9;
                        break;
                    case 7:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // Field 7 comes back through ReadBoolean, which pairs with WriteBoolean on
                        // the write side.
                        var newVal10 = source.ReadBoolean();
                        instance.IsDefenderGhost = newVal10;
                        break;
                    default:
                        if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                        // As in every Read here, unmatched fields are kept so that a re-serialized
                        // message still carries them after the known fields.
                        source.AppendExtensionData(instance);
                        break;
                }
            // Guarantees a non-null result even when the stream held no fields at all, for example
            // when every optional field was omitted and the rest were absent.
            if (instance == null) { instance = new global::Phoenix.NetProtocol.CClient_PvPStartBattle(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
    }
