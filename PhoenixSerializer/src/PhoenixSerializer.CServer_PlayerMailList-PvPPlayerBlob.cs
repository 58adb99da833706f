/*
 * Converts a set of server message types between objects and the protobuf wire format, as part of
 * a serializer model derived from TypeModel. Each Write method rejects subclasses, emits fields in
 * ascending field-number order, and wraps nested messages in StartSubItem/EndSubItem so they are
 * written length-prefixed. It then appends any extension data held on the object. Each Read method
 * loops over field headers, creates its target only when first needed, and merges nested messages
 * into instances already present. Field numbers it does not recognise are kept as extension data,
 * which the matching Write passes through. Nested types such as CSessionInfo, MailItem and
 * CBattleLog are handled by overloads with the same names.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using global::Phoenix.NetProtocol;

public sealed partial class PhoenixSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Deserialises a CServer_PlayerMailList from the current message or sub-item. When obj is
    /// non-null, incoming fields are merged into it; otherwise a new instance is created. The
    /// result is never null.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_PlayerMailList Read(global::Phoenix.NetProtocol.CServer_PlayerMailList obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Fields may arrive in any order and a field may repeat; a repeated scalar
        // field simply overwrites the earlier value.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // SessionInfo
                {
                    // The instance is created on first use and passed to NoteObject, so the reader
                    // has registered it before any nested data is read into it.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerMailList(), reader);
                    // The existing SessionInfo is handed to the nested Read, so a second
                    // SessionInfo field merges into the first instead of replacing it.
                    // StartSubItem and EndSubItem must be called as a pair around the nested read,
                    // using the same token.
                    global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    global::Phoenix.NetProtocol.CSessionInfo y = Read(x, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::Phoenix.NetProtocol.CSessionInfo z = y;
                    // A null result leaves the previous SessionInfo in place.
                    if (z != null) obj.SessionInfo = z;
                    break;
                }
                case 2: // MailList
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerMailList(), reader);
                    // Elements are appended to the list already on the object. A new list is
                    // created here only when the property is null.
                    System.Collections.Generic.List<global::Phoenix.NetProtocol.MailItem> items = obj.MailList;
                    if (items == null)
                    {
                        items = new System.Collections.Generic.List<global::Phoenix.NetProtocol.MailItem>();
                    }
                    // The current field number is remembered so that TryReadFieldHeader consumes
                    // only further headers with the same number. For example, three consecutive
                    // field-2 entries are read in one pass. A field-2 entry that arrives after
                    // some other field starts this case again.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token = ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh instance, because default(MailItem) is
                        // null for this reference type. Elements are therefore never merged
                        // together.
                        global::Phoenix.NetProtocol.MailItem x = Read(default(global::Phoenix.NetProtocol.MailItem), reader);
                        ProtoReader.EndSubItem(token, reader);
                        items.Add(x);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    // Any other field number is stored on the object through AppendExtensionData
                    // rather than skipped. Its bytes can then be written back out by the matching
                    // Write.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerMailList(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty message has no field headers, so the loop body never runs. This line still
        // returns a new, registered instance with default values.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerMailList(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_PlayerSummary into the current message. Fields that are null or equal
    /// to their default are mostly left out, but CastleLevel is always written.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_PlayerSummary obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance throws here, because subclass fields
        // have no field numbers in this encoding.
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_PlayerSummary)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_PlayerSummary), obj.GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
            // A null SessionInfo writes nothing at all, so the reader keeps whatever SessionInfo
            // its target already had.
            if (x != null)
            {
                // WireType.String means length-delimited. StartSubItem and EndSubItem make the
                // nested CSessionInfo bytes carry a length prefix.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(x, writer);
                Write(x, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // [1] = SessionInfo, string Name = 2, int32 CastleLevel = 3, bool ForMerging = 4, EMergingAccountResult MergingResult = 5, 
            string x = obj.Name;
            // Only null is skipped, so an empty Name is still written as a zero-length string.
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, int32 CastleLevel = 3, bool ForMerging = 4, EMergingAccountResult MergingResult = 5, 

            int x = obj.CastleLevel;
            // CastleLevel has no default check. A value of 0 still produces the field-3 header
            // followed by a single zero varint byte.
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt32(x, writer);
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = CastleLevel, bool ForMerging = 4, EMergingAccountResult MergingResult = 5, 

            bool x = obj.ForMerging;
            // false is the default and is not written. A reader that sees no field 4 leaves
            // ForMerging unchanged, which is false on a new object.
            if(x)
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = CastleLevel, [4] = ForMerging, EMergingAccountResult MergingResult = 5, 
            global::Phoenix.NetProtocol.EMergingAccountResult x = obj.MergingResult;
            // The field is skipped when the enum's underlying value is zero. Any other value is
            // written as field 5.
            if(x != default(global::Phoenix.NetProtocol.EMergingAccountResult))
            {
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                // Each named member is mapped to an explicit wire number from 0 to 3, rather than
                // cast. The wire values therefore stay fixed even if the C# enum values differ.
                switch (x)
                {
                    case global::Phoenix.NetProtocol.EMergingAccountResult.eSuccess:
                        ProtoWriter.WriteInt32((int)0, writer);
                        break;
                    case global::Phoenix.NetProtocol.EMergingAccountResult.eCodeUnableToGenerate:
                        ProtoWriter.WriteInt32((int)1, writer);
                        break;
                    case global::Phoenix.NetProtocol.EMergingAccountResult.eCodeInvalid:
                        ProtoWriter.WriteInt32((int)2, writer);
                        break;
                    case global::Phoenix.NetProtocol.EMergingAccountResult.eUnableToMerge:
                        ProtoWriter.WriteInt32((int)3, writer);
                        break;
                    default:
                        // A value outside the four named members makes the writer throw. Such a
                        // value is never written as a raw integer.
                        ProtoWriter.ThrowEnumException(writer, x);
                        break;
                }//switch
            }
        }
        // [1] = SessionInfo, [2] = Name, [3] = CastleLevel, [4] = ForMerging, [5] = MergingResult, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Deserialises a CServer_PlayerSummary, merging into obj when it is given and otherwise
    /// creating one. It follows the same loop as the mail-list reader.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_PlayerSummary Read(global::Phoenix.NetProtocol.CServer_PlayerSummary obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // SessionInfo
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
                    global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    global::Phoenix.NetProtocol.CSessionInfo y = Read(x, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::Phoenix.NetProtocol.CSessionInfo z = y;
                    if (z != null) obj.SessionInfo = z;
                    break;
                }
                case 2: // Name
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
                    // The value read replaces Name only when it is not null. A zero-length string
                    // on the wire therefore sets Name to empty.
                    string x = reader.ReadString();
                    if (x != null) obj.Name = x;
                    break;
                }
                case 3: // CastleLevel
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
                    // Every occurrence overwrites the value, so if field 3 appears twice the last
                    // value wins.
                    int x = reader.ReadInt32();
                    obj.CastleLevel = x;
                    break;
                }
                case 4: // ForMerging
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
                    bool x = reader.ReadBoolean();
                    obj.ForMerging = x;
                    break;
                }
                case 5: // MergingResult
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
                    // The wire integer is mapped back through the same fixed table the writer
                    // uses. For example, 2 yields eCodeInvalid.
                    int tmp = (int)reader.ReadInt32();
                    global::Phoenix.NetProtocol.EMergingAccountResult x = default(global::Phoenix.NetProtocol.EMergingAccountResult);
                    switch (tmp)
                    {
                        case 0 : x = global::Phoenix.NetProtocol.EMergingAccountResult.eSuccess; break;
                        case 1 : x = global::Phoenix.NetProtocol.EMergingAccountResult.eCodeUnableToGenerate; break;
                        case 2 : x = global::Phoenix.NetProtocol.EMergingAccountResult.eCodeInvalid; break;
                        case 3 : x = global::Phoenix.NetProtocol.EMergingAccountResult.eUnableToMerge; break;
                        default:
                            // Any number other than 0 to 3, for example 7, makes the reader throw.
                            // The unknown value is not kept.
                            reader.ThrowEnumException(typeof(global::Phoenix.NetProtocol.EMergingAccountResult), tmp);
                            break;
                    }
                    obj.MergingResult = x;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PlayerSummary(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_Pong, which carries a single Timestamp and no SessionInfo.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_Pong obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_Pong)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_Pong), obj.GetType());
        {
            // [1] = Timestamp, 
            ulong x = obj.Timestamp;
            // Timestamp is written even when it is 0. A ulong is varint-encoded, so a large
            // timestamp can take up to ten bytes.
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt64(x, writer);
        }
        // [1] = Timestamp, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Deserialises a CServer_Pong. A message without field 1 leaves Timestamp at its existing
    /// value, or at 0 on a new instance.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_Pong Read(global::Phoenix.NetProtocol.CServer_Pong obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // Timestamp
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_Pong(), reader);
                    // This pairs with WriteUInt64 on the writer side. The full unsigned 64-bit
                    // range round-trips without a sign change.
                    ulong x = reader.ReadUInt64();
                    obj.Timestamp = x;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_Pong(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_Pong(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_PreMaintenance: an optional SessionInfo and the IsPvPEnabled flag.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_PreMaintenance obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_PreMaintenance)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_PreMaintenance), obj.GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(x, writer);
                Write(x, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // [1] = SessionInfo, bool IsPvPEnabled = 2, 
            bool x = obj.IsPvPEnabled;
            // Unlike the other bool fields in this code, IsPvPEnabled is written even when false.
            // The receiver always sees an explicit value for it.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteBoolean(x, writer);
        }
        // [1] = SessionInfo, [2] = IsPvPEnabled, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Deserialises a CServer_PreMaintenance, merging into obj when it is supplied.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_PreMaintenance Read(global::Phoenix.NetProtocol.CServer_PreMaintenance obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // SessionInfo
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PreMaintenance(), reader);
                    global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    global::Phoenix.NetProtocol.CSessionInfo y = Read(x, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::Phoenix.NetProtocol.CSessionInfo z = y;
                    if (z != null) obj.SessionInfo = z;
                    break;
                }
                case 2: // IsPvPEnabled
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PreMaintenance(), reader);
                    // Each occurrence overwrites the flag, and an explicit false is applied like
                    // any other value.
                    bool x = reader.ReadBoolean();
                    obj.IsPvPEnabled = x;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PreMaintenance(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PreMaintenance(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_ProductRecived: an optional SessionInfo followed by ProductId.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_ProductRecived obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_ProductRecived)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_ProductRecived), obj.GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(x, writer);
                Write(x, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // [1] = SessionInfo, string ProductId = 2, 
            string x = obj.ProductId;
            // Both null and an empty ProductId are omitted. Reading the result back leaves
            // ProductId at the target's current value, not at an empty string.
            if (x != null && x != "")
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(x, writer);
            }
        }
        // [1] = SessionInfo, [2] = ProductId, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Deserialises a CServer_ProductRecived, merging into obj when it is supplied.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_ProductRecived Read(global::Phoenix.NetProtocol.CServer_ProductRecived obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // SessionInfo
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_ProductRecived(), reader);
                    global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    global::Phoenix.NetProtocol.CSessionInfo y = Read(x, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::Phoenix.NetProtocol.CSessionInfo z = y;
                    if (z != null) obj.SessionInfo = z;
                    break;
                }
                case 2: // ProductId
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_ProductRecived(), reader);
                    // A non-null string replaces ProductId.
                    string x = reader.ReadString();
                    if (x != null) obj.ProductId = x;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_ProductRecived(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_ProductRecived(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_PvPBattlesLog: an optional SessionInfo and two repeated CBattleLog
    /// lists.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_PvPBattlesLog obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_PvPBattlesLog)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_PvPBattlesLog), obj.GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(x, writer);
                Write(x, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // [1] = SessionInfo, repeated CBattleLog AttackerLogs = 2, repeated CBattleLog DefenderLogs = 3, 
            System.Collections.Generic.List<global::Phoenix.NetProtocol.CBattleLog> items = obj.AttackerLogs;
            // A null list writes nothing. An empty list also writes nothing, because the loop body
            // never runs.
            if (items != null)
            {
                {
                    global::Phoenix.NetProtocol.CBattleLog x;
                    // The count is read once before the loop starts. Each element is written in
                    // list order.
                    for (int i = 0, l = items.Count; i < l; ++i)
                    {
                        x = items[i];
                        // Repeated sub-messages are not packed. Each element gets its own field-2
                        // header and length prefix. For example, a list of three logs produces
                        // three separate field-2 entries.
                        ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        var token = ProtoWriter.StartSubItem(x, writer);
                        Write(x, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        {
            // [1] = SessionInfo, [2] = AttackerLogs, repeated CBattleLog DefenderLogs = 3, 
            System.Collections.Generic.List<global::Phoenix.NetProtocol.CBattleLog> items = obj.DefenderLogs;
            // DefenderLogs follows the same rules as AttackerLogs but uses field 3. The two lists
            // stay separate on the wire even when their element type is the same.
            if (items != null)
            {
                {
                    global::Phoenix.NetProtocol.CBattleLog x;
                    for (int i = 0, l = items.Count; i < l; ++i)
                    {
                        x = items[i];
                        ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        var token = ProtoWriter.StartSubItem(x, writer);
                        Write(x, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        // [1] = SessionInfo, [2] = AttackerLogs, [3] = DefenderLogs, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Deserialises a CServer_PvPBattlesLog. Entries for fields 2 and 3 may be interleaved; each
    /// run of consecutive same-numbered entries is read by one pass of its case.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_PvPBattlesLog Read(global::Phoenix.NetProtocol.CServer_PvPBattlesLog obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // SessionInfo
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattlesLog(), reader);
                    global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    global::Phoenix.NetProtocol.CSessionInfo y = Read(x, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::Phoenix.NetProtocol.CSessionInfo z = y;
                    if (z != null) obj.SessionInfo = z;
                    break;
                }
                case 2: // AttackerLogs
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattlesLog(), reader);
                    // Entries are appended to the AttackerLogs list already on the object. A new
                    // list is created only when that property is null.
                    System.Collections.Generic.List<global::Phoenix.NetProtocol.CBattleLog> items = obj.AttackerLogs;
                    if (items == null)
                    {
                        items = new System.Collections.Generic.List<global::Phoenix.NetProtocol.CBattleLog>();
                    }
                    // This run ends at the first header with a different number, such as a
                    // DefenderLogs entry. A later field-2 entry returns to this case.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CBattleLog x = Read(default(global::Phoenix.NetProtocol.CBattleLog), reader);
                        ProtoReader.EndSubItem(token, reader);
                        items.Add(x);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 3: // DefenderLogs
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattlesLog(), reader);
                    // Same handling as the field-2 case, applied to DefenderLogs.
                    System.Collections.Generic.List<global::Phoenix.NetProtocol.CBattleLog> items = obj.DefenderLogs;
                    if (items == null)
                    {
                        items = new System.Collections.Generic.List<global::Phoenix.NetProtocol.CBattleLog>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CBattleLog x = Read(default(global::Phoenix.NetProtocol.CBattleLog), reader);
                        ProtoReader.EndSubItem(token, reader);
                        items.Add(x);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattlesLog(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattlesLog(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_PvPBattleStarted: an optional SessionInfo and BattleId.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_PvPBattleStarted obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_PvPBattleStarted)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_PvPBattleStarted), obj.GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(x, writer);
                Write(x, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // [1] = SessionInfo, ulong BattleId = 2, 
            ulong x = obj.BattleId;
            // BattleId is always written, so a BattleId of 0 still appears on the wire as field 2.
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteUInt64(x, writer);
        }
        // [1] = SessionInfo, [2] = BattleId, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Deserialises a CServer_PvPBattleStarted, merging into obj when it is supplied.
    /// </summary>
    private static global::Phoenix.NetProtocol.CServer_PvPBattleStarted Read(global::Phoenix.NetProtocol.CServer_PvPBattleStarted obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: // SessionInfo
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattleStarted(), reader);
                    global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    global::Phoenix.NetProtocol.CSessionInfo y = Read(x, reader);
                    ProtoReader.EndSubItem(token, reader);
                    global::Phoenix.NetProtocol.CSessionInfo z = y;
                    if (z != null) obj.SessionInfo = z;
                    break;
                }
                case 2: // BattleId
                {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattleStarted(), reader);
                    // Later occurrences of field 2 overwrite earlier ones.
                    ulong x = reader.ReadUInt64();
                    obj.BattleId = x;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattleStarted(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.CServer_PvPBattleStarted(), reader);
        return obj;
    }
    /// <summary>
    /// Serialises a CServer_PvPPlayerBlob with up to eight fields. Fields holding null,
    /// empty-string, zero or false values are omitted, so they take no space on the wire.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CServer_PvPPlayerBlob obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(global::Phoenix.NetProtocol.CServer_PvPPlayerBlob)) ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CServer_PvPPlayerBlob), obj.GetType());
        {
            global::Phoenix.NetProtocol.CSessionInfo x = obj.SessionInfo;
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(x, writer);
                Write(x, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // [1] = SessionInfo, string Name = 2, bytes Blob = 3, uint32 OpponentId = 4, bool IsGhost = 5, bool IsRevange = 6, uint32 AttackerBucket = 7, uint32 DefenderBucket = 8, 
            string x = obj.Name;
            // Both null and an empty Name are skipped.
            if (x != null && x != "")
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, bytes Blob = 3, uint32 OpponentId = 4, bool IsGhost = 5, bool IsRevange = 6, uint32 AttackerBucket = 7, uint32 DefenderBucket = 8, 
            byte[] x = obj.Blob;
            // Only null is skipped here. A zero-length byte array is still written as field 3 with
            // a length of 0, and WriteBytes emits the bytes unchanged.
            if (x != null)
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteBytes(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = Blob, uint32 OpponentId = 4, bool IsGhost = 5, bool IsRevange = 6, uint32 AttackerBucket = 7, uint32 DefenderBucket = 8, 

            uint x = obj.OpponentId;
            // An OpponentId of 0 is treated as unset and omitted. A reader cannot tell it apart
            // from a missing field.
            if (x != 0)
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = Blob, [4] = OpponentId, bool IsGhost = 5, bool IsRevange = 6, uint32 AttackerBucket = 7, uint32 DefenderBucket = 8, 

            bool x = obj.IsGhost;
            // Only true is written, so both flags take no space when they are false.
            if(x)
            {
                ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = Blob, [4] = OpponentId, [5] = IsGhost, bool IsRevange = 6, uint32 AttackerBucket = 7, uint32 DefenderBucket = 8, 

            bool x = obj.IsRevange;
            if(x)
            {
                ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteBoolean(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = Blob, [4] = OpponentId, [5] = IsGhost, [6] = IsRevange, uint32 AttackerBucket = 7, uint32 DefenderBucket = 8, 

            uint x = obj.AttackerBucket;
            // AttackerBucket and DefenderBucket each follow the zero-skipping rule, so a bucket of
            // 0 leaves out its field-7 or field-8 entry.
            if (x != 0)
            {
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(x, writer);
            }
        }
        {
            // [1] = SessionInfo, [2] = Name, [3] = Blob, [4] = OpponentId, [5] = IsGhost, [6] = IsRevange, [7] = AttackerBucket, uint32 DefenderBucket = 8, 

            uint x = obj.DefenderBucket;
            if (x != 0)
            {
                ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteUInt32(x, writer);
            }
        }
        // [1] = SessionInfo, [2] = Name, [3] = Blob, [4] = OpponentId, [5] = IsGhost, [6] = IsRevange, [7] = AttackerBucket, [8] = DefenderBucket, 
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
