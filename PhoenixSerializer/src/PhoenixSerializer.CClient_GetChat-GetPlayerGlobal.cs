public sealed partial class PhoenixSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializes a CClient_GetChatPassword as a protobuf message: SessionInfo as field 1, PlayerId
    /// as field 2, then any unknown fields kept from an earlier read. The argument must be
    /// non-null, because GetType is called on it before anything is written.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetChatPassword obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The writer only knows the fields declared on this exact class, so an instance of a
        // derived type is rejected through ThrowUnexpectedSubtype. Writing it here would silently
        // lose whatever the subclass adds.
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetChatPassword)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetChatPassword), ((object)obj).GetType());
        {
            // SessionInfo is optional on the wire: when it is null, neither a header nor a body is
            // written, and the message starts straight at field 2.
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                // Field 1 uses the length-delimited wire type, so its header byte is (1 << 3) | 2
                // = 0x0A. This must match case 1 of the matching Read, which expects a sub-item
                // there.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens the length-prefixed body of the nested message. The token it
                // returns must be handed to EndSubItem after the nested Write and in the same
                // order, or the prefix will not cover the bytes written.
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // Overload resolution picks the CSessionInfo writer of this partial class. Its
                // output becomes the body counted by the surrounding sub-item.
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            // PlayerId is written even when it is 0. Example: PlayerId 300 gives header (2 << 3) |
            // 0 = 0x10, then the varint bytes 0xAC 0x02.
            uint tmp = (uint)obj.PlayerId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
        }
        // Re-emits the fields that Read's default branch stored on this object. Fields this schema
        // does not know therefore survive a read-then-write round trip, after the known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Deserializes into obj when an instance is passed, merging field by field, or builds a new
    /// one when obj is null. The result is the instance to use from then on.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetChatPassword Read(global::Phoenix.NetProtocol.CClient_GetChatPassword obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields the next field number and reports 0 at the end of the message or
        // of the enclosing sub-item, which ends the loop. If a field number occurs twice, its case
        // simply runs again.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // The instance is created lazily in every branch, so whichever field arrives
                    // first creates it. NoteObject registers it with the reader before its
                    // contents are read.
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetChatPassword(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        // The current SessionInfo is handed to the nested Read so that its fields
                        // can be merged into an existing instance rather than always replaced.
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        // StartSubItem reads the length prefix and confines the nested Read to
                        // those bytes. EndSubItem then closes that range, so reading resumes at
                        // the next field of this message.
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        // Only a non-null result is stored, so reading field 1 never clears a
                        // SessionInfo that the object already holds.
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetChatPassword(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // A repeated field 2 overwrites the earlier value, so the last PlayerId in the
                    // stream wins.
                    uint tmp = source.ReadUInt32();
                    obj.PlayerId = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetChatPassword(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Any field number other than 1 or 2 is kept on the object as extension data.
                    // The matching Write appends it again.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Input with no fields at all still yields a fresh object, so this method never returns
        // null.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetChatPassword(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildChestState: SessionInfo as field 1, GuildId as field 2, PlayerId as
    /// field 3, then extension data.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildChestState obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildChestState)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildChestState), ((object)obj).GetType());
        {
            // SessionInfo is written only when non-null, as a length-delimited sub-message with
            // header 0x0A.
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.GuildId;
            // GuildId is skipped when it is 0, so on the wire a zero and an absent field look the
            // same. Example: GuildId 0 and PlayerId 7 produce only 0x18 0x07 after the session
            // part.
            if(tmp != 0)
            {

                // Header byte (2 << 3) | 0 = 0x10 marks a varint for field 2.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
            }
        }
        {
            uint tmp = (uint)obj.PlayerId;
            // PlayerId follows the same rule: 0 is not written. A reader then leaves the property
            // at whatever value the object already has.
            if(tmp != 0)
            {

                // Header byte (3 << 3) | 0 = 0x18 marks a varint for field 3.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
            }
        }
        // Unknown fields captured by Read are appended after the three known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildChestState by merging into obj or a new instance. Fields 2 and 3 may
    /// be missing, because Write leaves out zeros.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildChestState Read(global::Phoenix.NetProtocol.CClient_GetGuildChestState obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // Field order on the wire does not matter here: each header is dispatched on its own, so
        // field 3 before field 2 gives the same result.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // Lazily creates and registers the target, as in every other branch.
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildChestState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing SessionInfo, possibly null, is passed in for merging.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        // A null result leaves the current SessionInfo untouched.
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildChestState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // A varint read as uint. A missing field 2 means a 0 was left out by Write,
                    // yet nothing resets GuildId here, so the property keeps its prior value.
                    uint tmp = source.ReadUInt32();
                    obj.GuildId = (uint)tmp;
                    break;
                }
                case 3:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildChestState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // The last occurrence of field 3 decides PlayerId.
                    uint tmp = source.ReadUInt32();
                    obj.PlayerId = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildChestState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Unrecognised fields go into extension data for a later Write.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An empty message still produces an instance, never null.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildChestState(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildGlobalRankData, whose only known field is the optional SessionInfo. A
    /// null SessionInfo with no extension data produces an empty body.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                // Length-delimited header 0x0A for field 1. The nested body is bracketed by the
                // sub-item token.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        // Extension data is the only other content this message can carry.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildGlobalRankData. Every field number except 1 falls to the default
    /// branch and is kept as extension data.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData Read(global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested Read runs inside the sub-item range opened just before.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        // The parsed SessionInfo is stored only when non-null.
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Field numbers 2 and up are stored unparsed, so they can be written back
                    // unchanged.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // With no fields present, a new empty object is returned.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildGlobalRankData(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildMembers: the optional SessionInfo as field 1, then GuildId as field
    /// 2, then extension data.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildMembers obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildMembers)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildMembers), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            // A null SessionInfo omits field 1 entirely.
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.GuildId;
            // GuildId is written with no zero check, so even 0 appears on the wire as 0x10 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
        }
        // Appends extension data captured during an earlier Read.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildMembers, merging into obj when given, with field 2 as GuildId.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildMembers Read(global::Phoenix.NetProtocol.CClient_GetGuildMembers obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildMembers(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Merges into the current SessionInfo. EndSubItem afterwards returns the
                        // reader to this message's range.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildMembers(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // The last field 2 in the stream sets GuildId.
                    obj.GuildId = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildMembers(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Anything other than fields 1 and 2 is preserved as extension data.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Guarantees a non-null result for empty input.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildMembers(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildPlayer: the optional SessionInfo as field 1 and PlayerId as field 2,
    /// the latter only when non-zero.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildPlayer obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildPlayer)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildPlayer), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                // Header 0x0A opens the length-delimited SessionInfo field.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.PlayerId;
            // A PlayerId of 0 is left out, so such a message may consist of SessionInfo and
            // extension data alone.
            if(tmp != 0)
            {

                // Example: PlayerId 5 is encoded as 0x10 0x05.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildPlayer. An absent field 2 leaves PlayerId at its existing value.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildPlayer Read(global::Phoenix.NetProtocol.CClient_GetGuildPlayer obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested CSessionInfo reader receives the current value for merging.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        // Skips the assignment on a null result.
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // Stores the decoded varint. A later repeat of field 2 replaces it.
                    obj.PlayerId = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Unknown fields are kept for round-tripping.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Ensures a non-null return even when the stream held no fields.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayer(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildPlayerFame with the same layout as the guild chest request:
    /// SessionInfo 1, GuildId 2, PlayerId 3, with zero ids omitted.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.GuildId;
            // GuildId 0 is not written. Example: GuildId 12 and PlayerId 0 produce 0x10 0x0C and
            // no field 3.
            if(tmp != 0)
            {

                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
            }
        }
        {
            uint tmp = (uint)obj.PlayerId;
            // PlayerId is skipped when 0, like GuildId above.
            if(tmp != 0)
            {

                // Field 3 varint header 0x18.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
            }
        }
        // Extension data goes last.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildPlayerFame, mapping 2 to GuildId and 3 to PlayerId. A missing field
    /// leaves the existing value in place.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame Read(global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested Read merges into the existing SessionInfo within the sub-item
                        // bounds.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // GuildId takes the most recent field 2 value.
                    obj.GuildId = (uint)tmp;
                    break;
                }
                case 3:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // PlayerId takes the most recent field 3 value.
                    obj.PlayerId = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Other field numbers are stored as extension data.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Empty input yields a fresh instance.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildPlayerFame(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildProperties: the optional SessionInfo as field 1 and GuildLevel as
    /// field 2, always written.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildProperties obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildProperties)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildProperties), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.GuildLevel;
            // No zero check here, so a GuildLevel of 0 is still sent as 0x10 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
        }
        // Appends preserved unknown fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildProperties, with field 2 as GuildLevel.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildProperties Read(global::Phoenix.NetProtocol.CClient_GetGuildProperties obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildProperties(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The current SessionInfo is passed so the nested reader can merge into
                        // it.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildProperties(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // The last field 2 decides GuildLevel.
                    obj.GuildLevel = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildProperties(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Unknown fields are retained on the object.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A message with no fields still returns a new object.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildProperties(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetGuildTasks: the optional SessionInfo as field 1 and GuildId as field 2,
    /// unconditionally.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetGuildTasks obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetGuildTasks)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetGuildTasks), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.GuildId;
            // GuildId is always present on the wire, including 0.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
        }
        // Preserved unknown fields are written after GuildId.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetGuildTasks, with field 2 as GuildId.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetGuildTasks Read(global::Phoenix.NetProtocol.CClient_GetGuildTasks obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildTasks(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested read is bounded by the sub-item opened just before it.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildTasks(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // Repeated field 2 values overwrite one another, and the last wins.
                    obj.GuildId = (uint)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildTasks(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Field numbers other than 1 and 2 are kept as extension data.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Returns a new instance when nothing was read.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetGuildTasks(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetPlayerBlob: the optional SessionInfo as field 1, PlayerId as field 2 and
    /// ServerNotifications as field 3, the last two always written.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetPlayerBlob obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetPlayerBlob)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetPlayerBlob), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        {
            uint tmp = (uint)obj.PlayerId;
            // PlayerId is sent even when 0, as 0x10 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp, dest);
        }
        {
            bool tmp = (bool)obj.ServerNotifications;
            // The bool is a varint under header 0x18. false becomes 0x18 0x00 and true becomes
            // 0x18 0x01, so field 3 is present either way.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
        }
        // Unknown fields follow field 3.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads CClient_GetPlayerBlob, mapping 2 to PlayerId and 3 to ServerNotifications.
    /// </summary>
    private static global::Phoenix.NetProtocol.CClient_GetPlayerBlob Read(global::Phoenix.NetProtocol.CClient_GetPlayerBlob obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    {
                        global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
                        global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Merges into the existing SessionInfo inside the sub-item range.
                        var tmpRes = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(subToken0, source);
                        tmp = (global::Phoenix.NetProtocol.CSessionInfo)tmpRes;
                        if (tmp != null) obj.SessionInfo = (global::Phoenix.NetProtocol.CSessionInfo)tmp;
                    }
                    break;
                }
                case 2:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    uint tmp = source.ReadUInt32();
                    // The last field 2 sets PlayerId.
                    obj.PlayerId = (uint)tmp;
                    break;
                }
                case 3:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadBoolean decodes the varint of field 3 into ServerNotifications. The last
                    // occurrence wins.
                    bool tmp = source.ReadBoolean();
                    obj.ServerNotifications = (bool)tmp;
                    break;
                }
                default:
                {
                    if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Any other field number is kept as extension data.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Empty input still yields an instance.
        if(obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GetPlayerBlob(); global::ProtoBuf.ProtoReader.NoteObject(obj, source); }
        return obj;
    }

    /// <summary>
    /// Writes CClient_GetPlayerGlobalRankData, whose only known field is SessionInfo, written as
    /// field 1 when non-null.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)obj).GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData), ((object)obj).GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo tmp = (global::Phoenix.NetProtocol.CSessionInfo)obj.SessionInfo;
            if(tmp != null)
            {
                // Header 0x0A, followed by the length-prefixed CSessionInfo body.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken subToken0 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write((global::Phoenix.NetProtocol.CSessionInfo)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(subToken0, dest);
            }
        }
        // Appends the unknown fields this object holds. With a null SessionInfo, they are the
        // whole message.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
