/*
 * Converts guild-related server messages to and from the protocol buffers wire format, as
 * overloads of one serializer class with a Write and a Read per message type. Each Write rejects
 * derived types, then emits fields in ascending field-number order with a header before each
 * value. Nested messages such as CSessionInfo and list items are framed as length-delimited
 * sub-items and handed to the matching overload. Each Read loops over field headers until none are
 * left, creates its target object only when the first field arrives, and merges into an instance
 * passed in by the caller. Unrecognised field numbers are kept as extension data, which the
 * writers append after the known fields.
 */
using Phoenix.NetProtocol;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// Reads a CServer_GuildMemberPromoted into obj, or into a new instance when obj is null.
    /// Fields 1, 2 and 3 map to SessionInfo, Success and MemberId. A scalar field that appears
    /// twice simply overwrites the earlier value.
    /// </summary>
    private static CServer_GuildMemberPromoted Read(CServer_GuildMemberPromoted obj, ProtoReader reader)
    {
        while (true)
        {
            // ReadFieldHeader returns the next field number, or zero or less once the current
            // message or sub-item is exhausted. That result is the only way out of the loop.
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                // The object is created on the first field rather than up front so that a
                // caller-supplied instance is reused. NoteObject registers the new instance with
                // the reader before any field is stored on it.
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMemberPromoted val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberPromoted();
                    ProtoReader.NoteObject(val, reader);
                }
                // The current SessionInfo is passed into the nested Read, so a second occurrence
                // of field 1 is read with the existing session object as its target. StartSubItem
                // and EndSubItem bound the nested read to its length prefix. Leaving out
                // EndSubItem would misalign the reader for the next header.
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                // Only a non-null result is assigned, so this path never clears an existing
                // SessionInfo.
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMemberPromoted val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberPromoted();
                    ProtoReader.NoteObject(val, reader);
                }
                // Booleans arrive as varints: a value byte of 1 yields true and 0 yields false.
                bool success = reader.ReadBoolean();
                obj.Success = success;
                continue;
            }
            case 3:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMemberPromoted val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberPromoted();
                    ProtoReader.NoteObject(val, reader);
                }
                // ReadUInt32 decodes a varint of one to five bytes. For example, 0x2A gives
                // MemberId 42.
                uint memberId = reader.ReadUInt32();
                obj.MemberId = memberId;
                continue;
            }
            }
            // Any field number not handled by a case lands here. The raw field is stored as
            // extension data, and the cast requires the message type to implement IExtensible or
            // it throws.
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildMemberPromoted val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberPromoted();
                ProtoReader.NoteObject(val, reader);
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        // An empty message never enters a case, so this still returns a fresh instance rather than
        // null. Fields that were absent keep their constructed values.
        if (obj == null)
        {
            global::Phoenix.NetProtocol.CServer_GuildMemberPromoted val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberPromoted();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a CServer_GuildMemberRemoved as fields 1 to 3. An instance of a derived type makes
    /// ThrowUnexpectedSubtype raise an exception before any byte is written.
    /// </summary>
    private static void Write(CServer_GuildMemberRemoved obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildMemberRemoved))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildMemberRemoved), obj.GetType());
        }
        // SessionInfo is written only when it is non-null. Its header uses the length-delimited
        // wire type (tag byte 0x0A for field 1), and StartSubItem and EndSubItem wrap the nested
        // bytes so that their length prefix matches.
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        // Success and MemberId are written unconditionally, so even false and 0 take space on the
        // wire. For example, MemberId 0 becomes tag byte 0x18 followed by a single 0x00 byte.
        bool success = obj.Success;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(success, writer);
        uint memberId = obj.MemberId;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(memberId, writer);
        // Extension data collected by an earlier Read is appended last, after the known fields.
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads CServer_GuildMemberRemoved with the same field numbers the Write above emits, so bytes
    /// from that Write read back field for field. Incoming fields may come in any order.
    /// </summary>
    private static CServer_GuildMemberRemoved Read(CServer_GuildMemberRemoved obj, ProtoReader reader)
    {
        while (true)
        {
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMemberRemoved val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberRemoved();
                    ProtoReader.NoteObject(val, reader);
                }
                // The existing SessionInfo, which may be null, is handed to the nested Read. Its
                // result is stored only if non-null.
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMemberRemoved val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberRemoved();
                    ProtoReader.NoteObject(val, reader);
                }
                // Success is overwritten on every occurrence of field 2, so the last value in the
                // stream wins.
                bool success = reader.ReadBoolean();
                obj.Success = success;
                continue;
            }
            case 3:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMemberRemoved val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberRemoved();
                    ProtoReader.NoteObject(val, reader);
                }
                // A MemberId of 300 arrives as the two varint bytes 0xAC 0x02 and decodes back to
                // 300.
                uint memberId = reader.ReadUInt32();
                obj.MemberId = memberId;
                continue;
            }
            }
            // Unknown fields reach this point only after the switch matched none of 1, 2 or 3.
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildMemberRemoved val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberRemoved();
                ProtoReader.NoteObject(val, reader);
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        // Returning a new instance for empty input means callers never receive null from this
        // reader.
        if (obj == null)
        {
            global::Phoenix.NetProtocol.CServer_GuildMemberRemoved val = obj = new global::Phoenix.NetProtocol.CServer_GuildMemberRemoved();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes CServer_GuildMembers, with each entry of Members as its own field-2 record rather
    /// than one packed block, since items are messages. A null list and an empty list both write
    /// nothing for field 2, so after reading the two cannot be told apart.
    /// </summary>
    private static void Write(CServer_GuildMembers obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildMembers))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildMembers), obj.GetType());
        }
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        List<GuildMember> members = obj.Members;
        if (members != null)
        {
            List<global::Phoenix.NetProtocol.GuildMember> list = members;
            // Items are written in list order, each framed as a length-delimited sub-item. A list
            // of three members produces three separate field-2 headers.
            foreach (global::Phoenix.NetProtocol.GuildMember current in list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken val2 = ProtoWriter.StartSubItem(current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(val2, writer);
            }
        }
        // Extension data follows the list, so any unknown fields are placed after all member
        // records.
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads CServer_GuildMembers; field 1 merges into SessionInfo, while field 2 contributes
    /// GuildMember items.
    /// </summary>
    private static CServer_GuildMembers Read(CServer_GuildMembers obj, ProtoReader reader)
    {
        while (true)
        {
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    // As in every case, the instance is created lazily so that a passed-in obj is
                    // reused instead.
                    global::Phoenix.NetProtocol.CServer_GuildMembers val = obj = new global::Phoenix.NetProtocol.CServer_GuildMembers();
                    ProtoReader.NoteObject(val, reader);
                }
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildMembers val = obj = new global::Phoenix.NetProtocol.CServer_GuildMembers();
                    ProtoReader.NoteObject(val, reader);
                }
                List<GuildMember> list = obj.Members ?? new List<GuildMember>();
                // The first item's header was already consumed by ReadFieldHeader, so the do-while
                // reads one item before checking. TryReadFieldHeader then takes the next header
                // only if it carries the same field number. A run of consecutive field-2 records
                // is read in one pass, and any other header is left for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<GuildMember> obj5 = list;
                    SubItemToken val2 = ProtoReader.StartSubItem(reader);
                    // Each element is read with a null target, so every item becomes a new
                    // GuildMember rather than merging into an existing entry. A later field-2 run
                    // separated by another field re-enters this case.
                    GuildMember val3 = Read((GuildMember)null, reader);
                    ProtoReader.EndSubItem(val2, reader);
                    obj5.Add(val3);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            }
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildMembers val = obj = new global::Phoenix.NetProtocol.CServer_GuildMembers();
                ProtoReader.NoteObject(val, reader);
            }
            // Unknown fields between or after list records are kept as extension data in the order
            // met.
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        if (obj == null)
        {
            global::Phoenix.NetProtocol.CServer_GuildMembers val = obj = new global::Phoenix.NetProtocol.CServer_GuildMembers();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes CServer_GuildOptionsChanged: the optional SessionInfo, then Result, ChangeCost and
    /// PlayerId as fields 2, 3 and 4. All three are emitted even when false or zero.
    /// </summary>
    private static void Write(CServer_GuildOptionsChanged obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildOptionsChanged))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildOptionsChanged), obj.GetType());
        }
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        bool result = obj.Result;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(result, writer);
        // ChangeCost and PlayerId share the varint wire type, so each costs one tag byte plus one
        // to five value bytes.
        uint changeCost = obj.ChangeCost;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(changeCost, writer);
        uint playerId = obj.PlayerId;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(playerId, writer);
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads CServer_GuildOptionsChanged with fields accepted in any order, since each case is
    /// chosen by the field number read. A stream ordered 4, 2, 1 yields the same object as one
    /// ordered 1, 2, 4.
    /// </summary>
    private static CServer_GuildOptionsChanged Read(CServer_GuildOptionsChanged obj, ProtoReader reader)
    {
        while (true)
        {
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildOptionsChanged val = obj = new global::Phoenix.NetProtocol.CServer_GuildOptionsChanged();
                    ProtoReader.NoteObject(val, reader);
                }
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildOptionsChanged val = obj = new global::Phoenix.NetProtocol.CServer_GuildOptionsChanged();
                    ProtoReader.NoteObject(val, reader);
                }
                // Result is decoded as a varint boolean, matching the Variant wire type used by
                // the writer for field 2.
                bool result = reader.ReadBoolean();
                obj.Result = result;
                continue;
            }
            case 3:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildOptionsChanged val = obj = new global::Phoenix.NetProtocol.CServer_GuildOptionsChanged();
                    ProtoReader.NoteObject(val, reader);
                }
                uint changeCost = reader.ReadUInt32();
                obj.ChangeCost = changeCost;
                continue;
            }
            case 4:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildOptionsChanged val = obj = new global::Phoenix.NetProtocol.CServer_GuildOptionsChanged();
                    ProtoReader.NoteObject(val, reader);
                }
                uint playerId = reader.ReadUInt32();
                // PlayerId is field 4 here, unlike the fame and request result messages, so
                // numbers must be matched per message type.
                obj.PlayerId = playerId;
                continue;
            }
            }
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildOptionsChanged val = obj = new global::Phoenix.NetProtocol.CServer_GuildOptionsChanged();
                ProtoReader.NoteObject(val, reader);
            }
            // Extension fields are appended to obj, which the lazy-creation block above guarantees
            // is non-null at this point.
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        if (obj == null)
        {
            global::Phoenix.NetProtocol.CServer_GuildOptionsChanged val = obj = new global::Phoenix.NetProtocol.CServer_GuildOptionsChanged();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes CServer_GuildPendingRequests in the same layout as the members list: each
    /// GuildRequest is a separate length-delimited field-2 record, written in list order.
    /// </summary>
    private static void Write(CServer_GuildPendingRequests obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildPendingRequests))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildPendingRequests), obj.GetType());
        }
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        // Nothing is written for field 2 when Requests is null.
        List<GuildRequest> requests = obj.Requests;
        if (requests != null)
        {
            List<global::Phoenix.NetProtocol.GuildRequest> list = requests;
            foreach (global::Phoenix.NetProtocol.GuildRequest current in list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken val2 = ProtoWriter.StartSubItem(current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(val2, writer);
            }
        }
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads CServer_GuildPendingRequests the same way as the members reader. Consecutive field-2
    /// records are gathered in one do-while, each into a fresh GuildRequest.
    /// </summary>
    private static CServer_GuildPendingRequests Read(CServer_GuildPendingRequests obj, ProtoReader reader)
    {
        while (true)
        {
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPendingRequests val = obj = new global::Phoenix.NetProtocol.CServer_GuildPendingRequests();
                    ProtoReader.NoteObject(val, reader);
                }
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPendingRequests val = obj = new global::Phoenix.NetProtocol.CServer_GuildPendingRequests();
                    ProtoReader.NoteObject(val, reader);
                }
                List<GuildRequest> list = obj.Requests ?? new List<GuildRequest>();
                // The field number is captured before the loop so that TryReadFieldHeader keeps
                // consuming only headers for this same repeated field.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<GuildRequest> obj5 = list;
                    SubItemToken val2 = ProtoReader.StartSubItem(reader);
                    // Passing null as the target makes the nested Read build each request from
                    // scratch.
                    GuildRequest val3 = Read((GuildRequest)null, reader);
                    ProtoReader.EndSubItem(val2, reader);
                    obj5.Add(val3);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            }
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildPendingRequests val = obj = new global::Phoenix.NetProtocol.CServer_GuildPendingRequests();
                ProtoReader.NoteObject(val, reader);
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        if (obj == null)
        {
            global::Phoenix.NetProtocol.CServer_GuildPendingRequests val = obj = new global::Phoenix.NetProtocol.CServer_GuildPendingRequests();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes CServer_GuildPlayerFameResult. Unlike the writers above, zero values of GuildId,
    /// PlayerId and Fame are left out. GuildId 0, PlayerId 7 and Fame 0 with no SessionInfo encode
    /// as just field 3: bytes 0x18 0x07.
    /// </summary>
    private static void Write(CServer_GuildPlayerFameResult obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult), obj.GetType());
        }
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        uint guildId = obj.GuildId;
        if (guildId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildId, writer);
        }
        uint playerId = obj.PlayerId;
        if (playerId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerId, writer);
        }
        // Fame is field 4, so a nonzero value such as 10 adds bytes 0x20 0x0A.
        uint fame = obj.Fame;
        if (fame != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(fame, writer);
        }
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads CServer_GuildPlayerFameResult. An omitted field leaves its property at the constructed
    /// value, so the zero-skipping in Write round-trips only if that value is 0. A passed-in obj
    /// that already holds a nonzero value keeps it when the field is absent.
    /// </summary>
    private static CServer_GuildPlayerFameResult Read(CServer_GuildPlayerFameResult obj, ProtoReader reader)
    {
        while (true)
        {
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult();
                    ProtoReader.NoteObject(val, reader);
                }
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult();
                    ProtoReader.NoteObject(val, reader);
                }
                uint guildId = reader.ReadUInt32();
                obj.GuildId = guildId;
                continue;
            }
            case 3:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult();
                    ProtoReader.NoteObject(val, reader);
                }
                // PlayerId is field 3 here, while CServer_GuildPlayerReqResult uses field 2 for
                // it.
                uint playerId = reader.ReadUInt32();
                obj.PlayerId = playerId;
                continue;
            }
            case 4:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult();
                    ProtoReader.NoteObject(val, reader);
                }
                uint fame = reader.ReadUInt32();
                obj.Fame = fame;
                continue;
            }
            }
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult();
                ProtoReader.NoteObject(val, reader);
            }
            // Unknown fields, including any from a different message layout, end up here instead
            // of failing the read.
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        if (obj == null)
        {
            global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerFameResult();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes CServer_GuildPlayerGetGuildReqResult with Guilds unpacked: each id gets its own
    /// field-2 varint header, tag byte 0x10. Ids 5 and 300 become 0x10 0x05 0x10 0xAC 0x02.
    /// </summary>
    private static void Write(CServer_GuildPlayerGetGuildReqResult obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult), obj.GetType());
        }
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        // A null or empty Guilds list emits no field-2 headers at all.
        List<uint> guilds = obj.Guilds;
        if (guilds != null)
        {
            List<uint> list = guilds;
            foreach (uint current in list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(current, writer);
            }
        }
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads CServer_GuildPlayerGetGuildReqResult. Field 2 is a repeated unsigned id that may
    /// arrive in either of two encodings.
    /// </summary>
    private static CServer_GuildPlayerGetGuildReqResult Read(CServer_GuildPlayerGetGuildReqResult obj, ProtoReader reader)
    {
        while (true)
        {
            int num = reader.ReadFieldHeader();
            if (num <= 0)
            {
                break;
            }
            switch (num)
            {
            case 1:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult();
                    ProtoReader.NoteObject(val, reader);
                }
                global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
                SubItemToken val2 = ProtoReader.StartSubItem(reader);
                global::Phoenix.NetProtocol.CSessionInfo cSessionInfo = Read(obj3, reader);
                ProtoReader.EndSubItem(val2, reader);
                global::Phoenix.NetProtocol.CSessionInfo val3 = cSessionInfo;
                if (val3 != null)
                {
                    obj.SessionInfo = val3;
                }
                continue;
            }
            case 2:
            {
                if (obj == null)
                {
                    global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult();
                    ProtoReader.NoteObject(val, reader);
                }
                List<uint> list = obj.Guilds ?? new List<uint>();
                // Field 2 may arrive unpacked, one varint per header, or packed, as one
                // length-delimited block. The wire type of the current header decides which branch
                // runs, so data from writers of either style is accepted.
                if (reader.WireType != WireType.String)
                {
                    // In the unpacked case the first value's header is already read, so one value
                    // is read before TryReadFieldHeader looks for more of the same field.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        list.Add(reader.ReadUInt32());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // In the packed case a block such as 0x12 0x03 0x05 0xAC 0x02 is opened as a
                // sub-item. HasSubValue keeps reading varints until the three declared bytes are
                // used up, giving 5 and 300.
                SubItemToken val4 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                {
                    list.Add(reader.ReadUInt32());
                }
                // EndSubItem must follow so that the reader resumes right after the packed block;
                // a packed block of zero length adds nothing.
                ProtoReader.EndSubItem(val4, reader);
                continue;
            }
            }
            if (obj == null)
            {
                global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult();
                ProtoReader.NoteObject(val, reader);
            }
            // Extension data is appended only for field numbers other than 1 and 2.
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
        }
        if (obj == null)
        {
            // With no fields at all the reader still returns a new object, whose Guilds keeps its
            // constructed value.
            global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult val = obj = new global::Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult();
            ProtoReader.NoteObject(val, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes CServer_GuildPlayerReqResult with PlayerId as field 2 and GuildId as field 3, each
    /// skipped when zero. This is the reverse of the fame result, where GuildId is field 2 and
    /// PlayerId field 3, so readers must follow these numbers rather than the property names.
    /// </summary>
    private static void Write(CServer_GuildPlayerReqResult obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_GuildPlayerReqResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_GuildPlayerReqResult), obj.GetType());
        }
        global::Phoenix.NetProtocol.CSessionInfo obj3 = obj.SessionInfo;
        if (obj3 != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken val = ProtoWriter.StartSubItem(obj3, writer);
            Write(obj3, writer);
            ProtoWriter.EndSubItem(val, writer);
        }
        uint playerId = obj.PlayerId;
        if (playerId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerId, writer);
        }
        // GuildId 12 would add bytes 0x18 0x0C; GuildId 0 adds nothing.
        uint guildId = obj.GuildId;
        if (guildId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildId, writer);
        }
        // As in every writer here, extension data goes after the known fields. Unknown fields read
        // earlier therefore come back at the end of the message, wherever they first appeared.
        ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
    }
}
