/*
 * Converts guild-related server messages to and from the protobuf wire format by hand, using Write
 * and Read overloads inside the shared serializer partial class; the compiler picks each overload
 * by parameter type. Each Write walks an object's properties in field-number order. It emits a
 * header and value for each non-default property, and nests embedded messages as length-prefixed
 * sub-items by calling the matching Write overload. It finishes by re-emitting stored unknown
 * fields. Each Read loops over field headers, creates its target lazily on the first field, and
 * dispatches on the field number. It recurses into the matching Read overload for nested messages
 * and keeps unknown fields as extension data, so a later Write can put them back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Phoenix.NetProtocol;

public sealed partial class PhoenixSerializer : TypeModel {
    /// <summary>
    /// Merges fields from the current message into obj, or into a new instance when obj is null,
    /// and returns it. Fields absent from the input keep their prior values on a passed-in object,
    /// and an input with no fields still yields a fresh instance from the block after the loop.
    /// </summary>
    private static CServer_GuildPlayerReqResult Read(CServer_GuildPlayerReqResult obj, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Each case must consume its field's value before continuing, or the next header
        // read would start in the middle of that value.
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    // The target is created only once a field actually arrives, and NoteObject
                    // registers it with the reader so the reader can track it. Every case repeats
                    // this guard because any field number may come first.
                    if ((object) obj == null) {
                        CServer_GuildPlayerReqResult created = new CServer_GuildPlayerReqResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Passing the existing SessionInfo lets the nested Read merge into it rather
                    // than replace it. StartSubItem and EndSubItem bound that nested read to the
                    // length prefix of field 1.
                    var current = obj.SessionInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var info = read;
                    // A null result from the nested read leaves SessionInfo as it was.
                    if ((object) info != null) {
                        obj.SessionInfo = info;
                    }
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildPlayerReqResult created = new CServer_GuildPlayerReqResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Field 2 is a varint read as an unsigned 32-bit value, matching the
                    // WriteUInt32 calls used for such fields in the writers.
                    var playerId = reader.ReadUInt32();
                    obj.PlayerId = playerId;
                    continue;
                case 3:
                    if ((object) obj == null) {
                        CServer_GuildPlayerReqResult created = new CServer_GuildPlayerReqResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var guildId = reader.ReadUInt32();
                    obj.GuildId = guildId;
                    continue;
                // Unknown field numbers are stored as extension data on obj. A Write overload's
                // AppendExtensionData can then emit them again, so a read-then-write round trip
                // keeps them.
                default:
                    if ((object) obj == null) {
                        CServer_GuildPlayerReqResult created = new CServer_GuildPlayerReqResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // Reached when the input had no fields at all; it returns a new instance instead of null.
        if ((object) obj == null) {
            CServer_GuildPlayerReqResult created = new CServer_GuildPlayerReqResult();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes fields 1 through 8 in ascending order. Any subtype of CServer_GuildProperties is
    /// rejected through ThrowUnexpectedSubtype, since only the declared fields below would be
    /// written.
    /// </summary>
    private static void Write(CServer_GuildProperties obj, ProtoWriter writer) {
        if ((object) obj.GetType() != (object) typeof(CServer_GuildProperties)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildProperties), obj.GetType());
        }
        var sessionInfo = obj.SessionInfo;
        if ((object) sessionInfo != null) {
            // The embedded message uses wire type String, which is length-delimited. StartSubItem
            // reserves the length that EndSubItem fills in after the nested Write has produced the
            // bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Zero counters are skipped, so the field is absent and a fresh instance reads back 0.
        // Example: GuildLevel = 5 with all other counts zero writes only the header byte 16, which
        // is (2 << 3) | 0 for field 2 varint, followed by the varint 5.
        var guildLevel = obj.GuildLevel;
        if (guildLevel != 0u) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildLevel, writer);
        }
        var maxMembers = obj.MaxMembers;
        if (maxMembers != 0u) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(maxMembers, writer);
        }
        var maxOfficers = obj.MaxOfficers;
        if (maxOfficers != 0u) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(maxOfficers, writer);
        }
        var maxXP = obj.MaxXP;
        if (maxXP != 0u) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(maxXP, writer);
        }
        var chestLevel = obj.ChestLevel;
        if (chestLevel != 0u) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(chestLevel, writer);
        }
        var maxLevel = obj.MaxLevel;
        if (maxLevel != 0u) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(maxLevel, writer);
        }
        var maxCTA = obj.MaxCTA;
        if (maxCTA != 0u) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(maxCTA, writer);
        }
        // Emits any unknown fields captured by an earlier Read, after the known ones.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same lazy-create and merge pattern as the other Read overloads, with fields 2
    /// through 8 read as unsigned varints into the matching properties. For an input holding only
    /// GuildLevel = 5, the result has GuildLevel 5 and every other property as it was before.
    /// </summary>
    private static CServer_GuildProperties Read(CServer_GuildProperties obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var current = obj.SessionInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var info = read;
                    if ((object) info != null) {
                        obj.SessionInfo = info;
                    }
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var guildLevel = reader.ReadUInt32();
                    obj.GuildLevel = guildLevel;
                    continue;
                case 3:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var maxMembers = reader.ReadUInt32();
                    obj.MaxMembers = maxMembers;
                    continue;
                case 4:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var maxOfficers = reader.ReadUInt32();
                    obj.MaxOfficers = maxOfficers;
                    continue;
                case 5:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var maxXP = reader.ReadUInt32();
                    obj.MaxXP = maxXP;
                    continue;
                case 6:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var chestLevel = reader.ReadUInt32();
                    obj.ChestLevel = chestLevel;
                    continue;
                case 7:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var maxLevel = reader.ReadUInt32();
                    obj.MaxLevel = maxLevel;
                    continue;
                // Field 8 is the highest known number here; any other number, including 9 and
                // above, falls to the default case.
                case 8:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var maxCTA = reader.ReadUInt32();
                    obj.MaxCTA = maxCTA;
                    continue;
                default:
                    if ((object) obj == null) {
                        CServer_GuildProperties created = new CServer_GuildProperties();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Keeps unrecognised fields so the writer above can reproduce them.
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if ((object) obj == null) {
            CServer_GuildProperties created = new CServer_GuildProperties();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Unlike the zero-skipping counters elsewhere, Success is written unconditionally, so false
    /// still produces field 2 on the wire.
    /// </summary>
    private static void Write(CServer_GuildRequestAccepted obj, ProtoWriter writer) {
        if ((object) obj.GetType() != (object) typeof(CServer_GuildRequestAccepted)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildRequestAccepted), obj.GetType());
        }
        var sessionInfo = obj.SessionInfo;
        if ((object) sessionInfo != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        var success = obj.Success;
        // A false Success still costs two bytes: header 16, then varint 0.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(success, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads SessionInfo from field 1 and Success from field 2. A message without field 2 leaves
    /// Success at whatever the target instance already held.
    /// </summary>
    private static CServer_GuildRequestAccepted Read(CServer_GuildRequestAccepted obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object) obj == null) {
                        CServer_GuildRequestAccepted created = new CServer_GuildRequestAccepted();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var current = obj.SessionInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var info = read;
                    if ((object) info != null) {
                        obj.SessionInfo = info;
                    }
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildRequestAccepted created = new CServer_GuildRequestAccepted();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // ReadBoolean decodes the varint that WriteBoolean produced.
                    var success = reader.ReadBoolean();
                    obj.Success = success;
                    continue;
                default:
                    if ((object) obj == null) {
                        CServer_GuildRequestAccepted created = new CServer_GuildRequestAccepted();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if ((object) obj == null) {
            CServer_GuildRequestAccepted created = new CServer_GuildRequestAccepted();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Uses the same two-field layout as CServer_GuildRequestAccepted, including the always-written
    /// Success; only the checked type differs.
    /// </summary>
    private static void Write(CServer_GuildRequestRejected obj, ProtoWriter writer) {
        if ((object) obj.GetType() != (object) typeof(CServer_GuildRequestRejected)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildRequestRejected), obj.GetType());
        }
        var sessionInfo = obj.SessionInfo;
        if ((object) sessionInfo != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        var success = obj.Success;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(success, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the CServer_GuildRequestAccepted reader field for field, creating a
    /// CServer_GuildRequestRejected instead.
    /// </summary>
    private static CServer_GuildRequestRejected Read(CServer_GuildRequestRejected obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object) obj == null) {
                        CServer_GuildRequestRejected created = new CServer_GuildRequestRejected();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var current = obj.SessionInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var info = read;
                    if ((object) info != null) {
                        obj.SessionInfo = info;
                    }
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildRequestRejected created = new CServer_GuildRequestRejected();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var success = reader.ReadBoolean();
                    obj.Success = success;
                    continue;
                default:
                    if ((object) obj == null) {
                        CServer_GuildRequestRejected created = new CServer_GuildRequestRejected();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if ((object) obj == null) {
            CServer_GuildRequestRejected created = new CServer_GuildRequestRejected();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Uses the same layout again: optional SessionInfo as field 1 and an always-present Success as
    /// field 2.
    /// </summary>
    private static void Write(CServer_GuildRequestSend obj, ProtoWriter writer) {
        if ((object) obj.GetType() != (object) typeof(CServer_GuildRequestSend)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildRequestSend), obj.GetType());
        }
        var sessionInfo = obj.SessionInfo;
        if ((object) sessionInfo != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        var success = obj.Success;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(success, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the other two-field readers, so SessionInfo merges into any existing value and
    /// Success is overwritten whenever field 2 appears.
    /// </summary>
    private static CServer_GuildRequestSend Read(CServer_GuildRequestSend obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object) obj == null) {
                        CServer_GuildRequestSend created = new CServer_GuildRequestSend();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var current = obj.SessionInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var info = read;
                    if ((object) info != null) {
                        obj.SessionInfo = info;
                    }
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildRequestSend created = new CServer_GuildRequestSend();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var success = reader.ReadBoolean();
                    obj.Success = success;
                    continue;
                default:
                    if ((object) obj == null) {
                        CServer_GuildRequestSend created = new CServer_GuildRequestSend();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if ((object) obj == null) {
            CServer_GuildRequestSend created = new CServer_GuildRequestSend();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Carries no SessionInfo; numbering starts with GuildId at field 1. Strings are skipped when
    /// null or empty, numbers when zero, and Open when false. An entry with every property at those
    /// values writes nothing except its extension data.
    /// </summary>
    private static void Write(CServer_GuildSearchData obj, ProtoWriter writer) {
        if ((object) obj.GetType() != (object) typeof(CServer_GuildSearchData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildSearchData), obj.GetType());
        }
        var guildId = obj.GuildId;
        if (guildId != 0u) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildId, writer);
        }
        var name = obj.Name;
        // Null and empty names both produce no field 2, so a reader cannot tell them apart.
        if (name != null) {
            if (name != "") {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
        }
        var minPlayerRank = obj.MinPlayerRank;
        if (minPlayerRank != 0u) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(minPlayerRank, writer);
        }
        var minCastleLevel = obj.MinCastleLevel;
        if (minCastleLevel != 0u) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(minCastleLevel, writer);
        }
        // Banner is the only 64-bit field. It pairs with ReadUInt64 on the read side, so values
        // above uint.MaxValue survive the round trip.
        var banner = obj.Banner;
        if (banner != 0ul) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(banner, writer);
        }
        var message = obj.Message;
        if (message != null) {
            if (message != "") {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(message, writer);
            }
        }
        var members = obj.Members;
        if (members != 0u) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(members, writer);
        }
        // Only true is written; false leaves field 8 absent.
        var open = obj.Open;
        if (open) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(open, writer);
        }
        var level = obj.Level;
        if (level != 0u) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(level, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Each list element arrives here with a null target from the CServer_GuildSearchResult reader,
    /// so it becomes a fresh instance. When called with an existing object, this merges into it
    /// instead.
    /// </summary>
    private static CServer_GuildSearchData Read(CServer_GuildSearchData obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var guildId = reader.ReadUInt32();
                    obj.GuildId = guildId;
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // A null string is not assigned, so an existing Name is kept.
                    var name = reader.ReadString();
                    if (name != null) {
                        obj.Name = name;
                    }
                    continue;
                case 3:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var minPlayerRank = reader.ReadUInt32();
                    obj.MinPlayerRank = minPlayerRank;
                    continue;
                case 4:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var minCastleLevel = reader.ReadUInt32();
                    obj.MinCastleLevel = minCastleLevel;
                    continue;
                case 5:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Read as 64-bit to mirror WriteUInt64 in the writer.
                    var banner = reader.ReadUInt64();
                    obj.Banner = banner;
                    continue;
                case 6:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // Handled like Name: only a non-null string replaces Message.
                    var message = reader.ReadString();
                    if (message != null) {
                        obj.Message = message;
                    }
                    continue;
                case 7:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var members = reader.ReadUInt32();
                    obj.Members = members;
                    continue;
                case 8:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // A present field 8 sets Open from its varint; an absent one leaves the
                    // previous value.
                    var open = reader.ReadBoolean();
                    obj.Open = open;
                    continue;
                case 9:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var level = reader.ReadUInt32();
                    obj.Level = level;
                    continue;
                default:
                    if ((object) obj == null) {
                        CServer_GuildSearchData created = new CServer_GuildSearchData();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if ((object) obj == null) {
            CServer_GuildSearchData created = new CServer_GuildSearchData();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the session info, then each guild as its own field 2 entry, then RangeFrom. Example:
    /// two guilds produce header 2 and a length-prefixed sub-item twice in a row. A null or empty
    /// Guilds list writes nothing for field 2.
    /// </summary>
    private static void Write(CServer_GuildSearchResult obj, ProtoWriter writer) {
        if ((object) obj.GetType() != (object) typeof(CServer_GuildSearchResult)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildSearchResult), obj.GetType());
        }
        var sessionInfo = obj.SessionInfo;
        if ((object) sessionInfo != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        var guilds = obj.Guilds;
        if ((object) guilds != null) {
            var list = (guilds);
            // Elements are written in list order, and each carries its own header because repeated
            // embedded messages are not packed.
            for (int index = 0; index < list.Count; index++) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken itemToken = ProtoWriter.StartSubItem(list[index], writer);
                Write(list[index], writer);
                ProtoWriter.EndSubItem(itemToken, writer);
            }
        }
        var rangeFrom = obj.RangeFrom;
        // A RangeFrom of 0 is omitted like the other counters.
        if (rangeFrom != 0u) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rangeFrom, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads session info, the repeated guild entries and RangeFrom, using the same lazy-create and
    /// merge pattern as the other readers.
    /// </summary>
    private static CServer_GuildSearchResult Read(CServer_GuildSearchResult obj, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if ((object) obj == null) {
                        CServer_GuildSearchResult created = new CServer_GuildSearchResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var current = obj.SessionInfo;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    var read = Read(current, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var info = read;
                    if ((object) info != null) {
                        obj.SessionInfo = info;
                    }
                    continue;
                case 2:
                    if ((object) obj == null) {
                        CServer_GuildSearchResult created = new CServer_GuildSearchResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    var guilds = obj.Guilds;
                    if ((object) guilds == null) {
                        guilds = new List<CServer_GuildSearchData>();
                    }
                    // Each iteration reads one element. TryReadFieldHeader consumes the next
                    // header only if it has this same field number, so a run of adjacent field 2
                    // entries is read in one pass. A later, non-adjacent field 2 enters this case
                    // again.
                    var fieldNumber = reader.FieldNumber;
                    do {
                        var target = guilds;
                        var itemToken = ProtoReader.StartSubItem(reader);
                        // Each element is read into a new object through the null target and
                        // bounded by its own sub-item token.
                        var item = Read((CServer_GuildSearchData) null, reader);
                        ProtoReader.EndSubItem(itemToken, reader);
                        // Items are appended in wire order to the list held in guilds.
                        target.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                case 3:
                    if ((object) obj == null) {
                        CServer_GuildSearchResult created = new CServer_GuildSearchResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // RangeFrom is assigned only when field 3 is present.
                    var rangeFrom = reader.ReadUInt32();
                    obj.RangeFrom = rangeFrom;
                    continue;
                default:
                    if ((object) obj == null) {
                        CServer_GuildSearchResult created = new CServer_GuildSearchResult();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // An input with no fields returns a fresh instance rather than null.
        if ((object) obj == null) {
            CServer_GuildSearchResult created = new CServer_GuildSearchResult();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
}
