/*
 * Converts guild-related client messages to and from protocol-buffer wire format as static Read
 * and Write overloads on the partial PhoenixSerializer type model; the compiler picks the overload
 * from the static type of the argument. Each Read loops over field headers, creates its target
 * instance lazily when the first field arrives, and assigns properties by field number. Field
 * numbers it doesn't know are kept on the object as extension data. If the stream had no fields,
 * the instance is created at the end, so a Read never returns null. Each Write rejects subclasses,
 * emits its known fields in ascending field-number order and then appends the stored extension
 * data, so unknown fields survive a read-then-write round trip. Nested CSessionInfo values go
 * through the CSessionInfo overloads between StartSubItem and EndSubItem, and every Write's field
 * numbers must match the case labels of the Read for the same type.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// Decodes a CClient_GuildChangeOptions, merging into obj when the caller passes an existing
    /// instance and creating one otherwise. Fields absent from the stream keep whatever value obj
    /// already had. Fields 1 to 11 map to SessionInfo, PlayerId, GuildId, Name, MinPlayerRank,
    /// MinCastleLevel, Banner, Message, Private, ChangeCost and Open.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildChangeOptions Read(global::Phoenix.NetProtocol.CClient_GuildChangeOptions obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader yields the next field number, or zero once the current message or
        // enclosing sub-item ends, so the loop stops at the limit set by the caller's
        // StartSubItem. A field number that appears twice is handled twice: for scalar fields the
        // later value wins.
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        // Each case creates obj only if it is still null, so an instance passed in
                        // by the caller is kept and filled in place. NoteObject registers a new
                        // instance with the reader right after construction, before any nested
                        // read runs. obj must exist here because the next lines read
                        // obj.SessionInfo.
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        // Starting from the current SessionInfo lets the nested Read merge into
                        // it, so a second field 1 in the same message adds to the first rather
                        // than replacing it.
                        val = obj.SessionInfo;
                        // StartSubItem reads the length prefix and restricts the reader to that
                        // many bytes. The token it returns must go back to EndSubItem after the
                        // nested Read, which moves past the sub-message and restores the outer
                        // limit; dropping or reordering the pair desynchronises every later field.
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // val has the static type CSessionInfo, so overload resolution sends this
                        // call to the CSessionInfo reader, not back into this method.
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            // A null result leaves the existing SessionInfo in place instead of
                            // clearing it.
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Field 2 is a uint32 varint; for example, bytes 0x10 0xAC 0x02 set
                        // PlayerId to 300 (0x2C plus 0x02 shifted left by seven bits).
                        obj.PlayerId = reader.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.GuildId = reader.ReadUInt32();
                        continue;
                    }
                case 4:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Only a non-null string replaces Name; a null result leaves any earlier
                        // Name as it was.
                        string val = reader.ReadString();
                        if (val != null)
                            obj.Name = val;
                        continue;
                    }
                case 5:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.MinPlayerRank = reader.ReadUInt32();
                        continue;
                    }
                case 6:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.MinCastleLevel = reader.ReadUInt32();
                        continue;
                    }
                case 7:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Banner is read as a 64-bit varint, so values above uint.MaxValue decode
                        // without truncation, unlike the uint32 fields around it.
                        obj.Banner = reader.ReadUInt64();
                        continue;
                    }
                case 8:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Same rule as Name: only a non-null string replaces Message.
                        string val = reader.ReadString();
                        if (val != null)
                            obj.Message = val;
                        continue;
                    }
                case 9:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Private is a varint-encoded bool on the wire; 1 decodes to true and 0 to
                        // false.
                        obj.Private = reader.ReadBoolean();
                        continue;
                    }
                case 10:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.ChangeCost = reader.ReadUInt32();
                        continue;
                    }
                case 11:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.Open = reader.ReadBoolean();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // An unrecognised field number, such as 12 here, is stored on obj as raw
                        // extension data instead of being dropped. The Write overloads in this
                        // class put stored data back after their known fields.
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        // Reached only when the stream held no fields at all, such as an empty sub-message.
        // Callers always get an instance back.
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChangeOptions(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildChestOpened. obj must be non-null, because its runtime type is
    /// checked before anything is written.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildChestOpened obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact-type comparison rejects any subclass through ThrowUnexpectedSubtype rather
        // than silently writing only the base-type fields.
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildChestOpened))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildChestOpened), obj.GetType());
        }
        {
            int val1 = obj.RuneEntityID;
            // RuneEntityID is written even when zero. Field 1 as Variant gives header byte 0x08.
            // Because the value is a plain int32 varint, a negative id such as -1 takes ten bytes
            // on the wire.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(val1, writer);
        }
        // Extension data kept on obj by an earlier Read goes out after the known field, so unknown
        // fields are re-emitted unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildChestOpened. Field 1 is its only known field, and ReadInt32 mirrors
    /// the WriteInt32 in the writer above, so negative ids keep their sign.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildChestOpened Read(global::Phoenix.NetProtocol.CClient_GuildChestOpened obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChestOpened(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.RuneEntityID = reader.ReadInt32();
                        continue;
                    }
                default:
                    {
                        // Every other field number, not just high ones, lands here and is kept as
                        // extension data.
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChestOpened(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        // The empty-stream fallback guarantees a non-null result, as in the other readers.
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildChestOpened(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildDemoteMember: SessionInfo as field 1 only when non-null, then
    /// PlayerId and MemberId as fields 2 and 3. Both ids are emitted even when zero, costing two
    /// bytes each at minimum.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildDemoteMember obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildDemoteMember))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildDemoteMember), obj.GetType());
        }
        // A null SessionInfo writes no field 1 at all. A reader then never enters its case 1, so
        // its own SessionInfo stays as it was.
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            // WireType.String marks a length-delimited field, which gives header byte 0x0A for
            // field 1. The length is known only after the nested Write has produced its bytes, and
            // EndSubItem with the same token completes the prefix. StartSubItem and EndSubItem
            // must therefore stay paired around the nested call.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            // The cast makes the compiler choose the CSessionInfo Write overload.
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.PlayerId;
            // PlayerId 300, for example, goes out as 0x10 (field 2, varint) followed by 0xAC 0x02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        }
        {
            uint val2 = obj.MemberId;
            // MemberId uses header 0x18 (field 3, varint); a zero MemberId is still sent as 0x18
            // 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildDemoteMember with the same merge rules. Cases 1 to 3 match the field
    /// numbers used by its writer above.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildDemoteMember Read(global::Phoenix.NetProtocol.CClient_GuildDemoteMember obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildDemoteMember(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        val = obj.SessionInfo;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The nested read stops at the sub-item limit, so fields of CSessionInfo
                        // never leak into this message's loop.
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildDemoteMember(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.PlayerId = reader.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildDemoteMember(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.MemberId = reader.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildDemoteMember(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildDemoteMember(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildGetPendingRequests as SessionInfo, GuildId and Days in fields 1 to 3.
    /// GuildId and Days are written unconditionally, so a Days of zero still costs two bytes (0x18
    /// 0x00).
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests), obj.GetType());
        }
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.GuildId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        }
        {
            uint val2 = obj.Days;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildGetPendingRequests. A message containing only field 3 yields an
    /// instance whose SessionInfo and GuildId keep whatever they held before the call, or their
    /// constructor values for a new instance.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildGetPendingRequests Read(global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        val = obj.SessionInfo;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.GuildId = reader.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        // Days is read as an unsigned varint, matching the WriteUInt32 in the
                        // writer.
                        obj.Days = reader.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPendingRequests(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildGetPlayerGuildReq. Unlike the writers above, it leaves PlayerId out
    /// entirely when it equals zero.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq), obj.GetType());
        }
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.PlayerId;
            // Skipping the default value means a zero PlayerId produces no bytes. The reader then
            // never assigns PlayerId, so the receiver sees zero only if its instance already holds
            // zero. A non-zero id such as 5 is written as 0x10 0x05.
            if(val1 != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
            }
            else
            {
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildGetPlayerGuildReq. Field 2 is the only scalar; when it is absent,
    /// because the writer skipped a zero, PlayerId keeps its prior value.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq Read(global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        val = obj.SessionInfo;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.PlayerId = reader.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildLeave. GuildId (field 2) and PlayerId (field 3) are each omitted when
    /// zero. With both zero and a null SessionInfo, only stored extension data is written, which
    /// may be nothing.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildLeave obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildLeave))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildLeave), obj.GetType());
        }
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.GuildId;
            // Same zero-skip rule as the PlayerId check in the writer above.
            if(val1 != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
            }
            else
            {
            }
        }
        {
            uint val2 = obj.PlayerId;
            // PlayerId is skipped independently of GuildId, so either field can appear without the
            // other.
            if(val2 != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
            }
            else
            {
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildLeave. Field 2 fills GuildId and field 3 fills PlayerId, matching its
    /// writer. An empty message returns an instance that no case has touched.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildLeave Read(global::Phoenix.NetProtocol.CClient_GuildLeave obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildLeave(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        val = obj.SessionInfo;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildLeave(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.GuildId = reader.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildLeave(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.PlayerId = reader.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildLeave(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildLeave(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildPlayerCancelGuildReq. Here PlayerId is field 2 and GuildId is field
    /// 3, the reverse of CClient_GuildLeave, and each is omitted when zero. Its reader keeps this
    /// same numbering.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq), obj.GetType());
        }
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.PlayerId;
            if(val1 != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
            }
            else
            {
            }
        }
        {
            // A zero GuildId is skipped, just like a zero PlayerId above.
            uint val2 = obj.GuildId;
            if(val2 != default(uint))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
            }
            else
            {
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildPlayerCancelGuildReq. Field 2 fills PlayerId and field 3 fills
    /// GuildId, so swapping these cases would silently exchange the two ids.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq Read(global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        val = obj.SessionInfo;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.PlayerId = reader.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.GuildId = reader.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildPlayerGetGuildReq. PlayerId is written even when zero, unlike in
    /// CClient_GuildGetPlayerGuildReq, so the receiver always gets an explicit value for field 2.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq), obj.GetType());
        }
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.PlayerId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a CClient_GuildPlayerGetGuildReq: field 1 is merged into SessionInfo, field 2
    /// becomes PlayerId, and every other field is kept as extension data.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq Read(global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        global::Phoenix.NetProtocol.CSessionInfo val;
                        global::ProtoBuf.SubItemToken token;
                        val = obj.SessionInfo;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        val = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        {
                            if (val != null) obj.SessionInfo = val;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        obj.PlayerId = reader.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj); 
                        continue;
                    }
            }
        }
        if (obj == null) { obj = new global::Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a CClient_GuildPromoteMember with the same layout as CClient_GuildDemoteMember:
    /// SessionInfo, PlayerId and MemberId as fields 1 to 3, with both ids always written.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CClient_GuildPromoteMember obj, global::ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GuildPromoteMember))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GuildPromoteMember), obj.GetType());
        }
        if (obj.SessionInfo != null)
        {
            global::Phoenix.NetProtocol.CSessionInfo val0 = obj.SessionInfo;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, writer);
            // The cast routes this call to the CSessionInfo writer, whose bytes end up inside the
            // length-delimited field 1.
            Write((global::Phoenix.NetProtocol.CSessionInfo)val0, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token1, writer);
        }
        {
            uint val1 = obj.PlayerId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val1, writer);
        }
        {
            uint val2 = obj.MemberId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val2, writer);
        }
        // Appending extension data last keeps the unknown fields after the known ones, in the
        // order they were stored.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
