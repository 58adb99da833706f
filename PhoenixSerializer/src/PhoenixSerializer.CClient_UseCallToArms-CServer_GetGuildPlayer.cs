/*
 * Pairs of static Write and Read methods convert nine protocol message types to protobuf wire
 * bytes and back, using protobuf-net's ProtoWriter and ProtoReader. Each Write checks the exact
 * runtime type and emits fields in ascending field-number order, with a header before each value.
 * Where a message carries session data, Write hands it to the CSessionInfo overloads on this
 * class, and each Write ends by appending stored extension data. Each Read loops over field
 * headers until none remain, dispatches on the field number, creates the target lazily, and
 * returns a fresh empty instance when the input holds no fields. The field numbers and wire types
 * in each Write must match what its Read accepts, or round trips lose data.
 */
using System;
using System.Collections.Generic;
public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes SessionInfo as length-delimited field 1 only when it is present. PlayerId is always
    /// written as varint field 2, so a PlayerId of 0 still costs two bytes, 0x10 0x00, where 0x10
    /// is (2 &lt;&lt; 3) | 0.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_UseCallToArms obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact declared type is accepted. A derived instance is handed to
        // ThrowUnexpectedSubtype, which in protobuf-net's TypeModel raises an exception, rather
        // than being encoded with only the base fields.
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_UseCallToArms)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_UseCallToArms), obj.GetType());
        Phoenix.NetProtocol.CSessionInfo field_SessionInfo = obj.SessionInfo;
        if(field_SessionInfo != null)
        {
            // The header byte is (1 << 3) | 2 = 0x0A. Wire type String marks a length-prefixed
            // payload, which is how protobuf carries a nested message.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem opens the length-prefixed region and EndSubItem closes it once the
            // nested bytes are written, so the two calls must always stay paired around the nested
            // Write with nothing else between them.
            ProtoBuf.SubItemToken token_field_SessionInfo = ProtoBuf.ProtoWriter.StartSubItem(field_SessionInfo, dest);
            PhoenixSerializer.Write(field_SessionInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_field_SessionInfo, dest);
        }
        uint field_PlayerId = obj.PlayerId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(field_PlayerId, dest);
        // Fields that an earlier Read stored on this object as extension data are written back
        // after the known fields, so they survive a decode and re-encode through this method.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Merges wire data into obj, or into a new instance when obj is null. A field absent from the
    /// input leaves the value obj already held. A scalar field that appears twice keeps its last
    /// value.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_UseCallToArms Read(Phoenix.NetProtocol.CClient_UseCallToArms obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, which
        // ends the loop. Fields are handled in whatever order they arrive, not in the order Write
        // emits them.
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    // The instance is built and registered with NoteObject only when the first
                    // field is seen. Every later field then lands on that same object, even when
                    // the caller passed null.
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CClient_UseCallToArms(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    // Unrecognised field numbers go to AppendExtensionData. In protobuf-net this
                    // keeps them with the object when it supports extensions and otherwise skips
                    // their bytes, so the reader stays aligned on the next header.
                    source.AppendExtensionData(obj);
                    continue;
                }
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CClient_UseCallToArms(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                uint val;
                val = source.ReadUInt32();
                obj.PlayerId = val;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CClient_UseCallToArms(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            // The existing SessionInfo is passed in so that the nested Read can merge into it.
            // StartSubItem and EndSubItem limit that nested Read to the sub-message's length, so
            // it stops there instead of running into this message's later fields.
            Phoenix.NetProtocol.CSessionInfo tmp = obj.SessionInfo;
            ProtoBuf.SubItemToken tmpToken = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = PhoenixSerializer.Read(tmp, source);
            ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            Phoenix.NetProtocol.CSessionInfo val2;
            val2 = tmp;
            // A null result from the nested Read leaves the current SessionInfo in place rather
            // than clearing it.
            if(val2 != null) obj.SessionInfo = val2;
        }
        // obj is still null here only when the input held no fields at all, such as an empty
        // buffer. In that case a default instance is returned instead of null, so callers never
        // get null back.
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CClient_UseCallToArms(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// ClientSession is always written as varint field 1. ClientMessageData is written only when
    /// non-null, but an empty array still emits header 0x12 and length 0. A 3-byte array becomes
    /// 0x12 0x03 followed by the three bytes, which are copied as-is without being interpreted.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CInternal_ClientMessage obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CInternal_ClientMessage)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CInternal_ClientMessage), obj.GetType());
        ulong field_ClientSession = obj.ClientSession;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt64(field_ClientSession, dest);
        byte[] field_ClientMessageData = obj.ClientMessageData;
        if(field_ClientMessageData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(field_ClientMessageData, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CInternal_ClientMessage Read(Phoenix.NetProtocol.CInternal_ClientMessage obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CInternal_ClientMessage(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    source.AppendExtensionData(obj);
                    continue;
                }
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CInternal_ClientMessage(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                byte[] val;
                // AppendBytes joins the incoming bytes onto the current array. If field 2 appears
                // twice, or obj already held data, the results are concatenated: 3 existing bytes
                // plus 2 incoming give a 5-byte array.
                val = ProtoBuf.ProtoReader.AppendBytes(obj.ClientMessageData, source);
                if(val != null) obj.ClientMessageData = val;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CInternal_ClientMessage(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            ulong val2;
            // An unsigned 64-bit varint takes between one byte, for values below 128, and ten
            // bytes, for values of 2^63 and above.
            val2 = source.ReadUInt64();
            obj.ClientSession = val2;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CInternal_ClientMessage(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// Major and Minor are both always written, even when zero. Version 0.0 therefore encodes as
    /// the four bytes 0x08 0x00 0x10 0x00 rather than as an empty message.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CProtocolVersion obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CProtocolVersion)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CProtocolVersion), obj.GetType());
        uint field_Major = obj.Major;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(field_Major, dest);
        uint field_Minor = obj.Minor;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(field_Minor, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CProtocolVersion Read(Phoenix.NetProtocol.CProtocolVersion obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CProtocolVersion(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    source.AppendExtensionData(obj);
                    continue;
                }
                // Major and Minor are read independently. A message carrying only field 2 sets
                // Minor and leaves Major at the value the object already held.
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CProtocolVersion(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                uint val2;
                val2 = source.ReadUInt32();
                obj.Minor = val2;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CProtocolVersion(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            uint val;
            val = source.ReadUInt32();
            obj.Major = val;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CProtocolVersion(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// AsyncPvPLockEndTime is skipped when it is 0, so an unset end time adds no bytes of its own.
    /// A negative value becomes a 10-byte varint, because WriteInt64 with the Variant wire type
    /// sign-extends it.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_AsyncPvPLock obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_AsyncPvPLock)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_AsyncPvPLock), obj.GetType());
        long field_AsyncPvPLockEndTime = obj.AsyncPvPLockEndTime;
        if(!field_AsyncPvPLockEndTime.Equals((long)default))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(field_AsyncPvPLockEndTime, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CServer_AsyncPvPLock Read(Phoenix.NetProtocol.CServer_AsyncPvPLock obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            // Only field 1 is known here, so every other field number falls through to the
            // extension branch.
            if (fieldNumber != 1) {
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_AsyncPvPLock(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                source.AppendExtensionData(obj);
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_AsyncPvPLock(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            long val;
            val = source.ReadInt64();
            // If field 1 is missing, the property keeps its prior value. This is the reader-side
            // counterpart of Write omitting zero, and it gives 0 only when the instance was
            // freshly built.
            obj.AsyncPvPLockEndTime = val;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_AsyncPvPLock(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// PlayerId, field 2, is always written. CTACount, CTATime and GuildLevel, fields 3, 4 and 7,
    /// are omitted when zero. The two uint lists are written unpacked, one header per element, and
    /// a null list writes nothing.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_CallToArmsStatus obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_CallToArmsStatus)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_CallToArmsStatus), obj.GetType());
        Phoenix.NetProtocol.CSessionInfo field_SessionInfo = obj.SessionInfo;
        if(field_SessionInfo != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_field_SessionInfo = ProtoBuf.ProtoWriter.StartSubItem(field_SessionInfo, dest);
            PhoenixSerializer.Write(field_SessionInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_field_SessionInfo, dest);
        }
        uint field_PlayerId = obj.PlayerId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(field_PlayerId, dest);
        int field_CTACount = obj.CTACount;
        // A negative CTACount is written as a 10-byte varint, because WriteInt32 with the Variant
        // wire type sign-extends it. A CTACount of 0 produces no bytes at all.
        if(!field_CTACount.Equals((int)default))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(field_CTACount, dest);
        }
        uint field_CTATime = obj.CTATime;
        if(!field_CTATime.Equals((uint)default))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(field_CTATime, dest);
        }
        List<uint> field_CTASentIds = obj.CTASentIds;
        if (field_CTASentIds != null)
        {
            // Unpacked encoding: the list {5, 7} becomes 0x28 0x05 0x28 0x07, since the field-5
            // varint header is (5 << 3) | 0 = 0x28. An empty list emits nothing, which on the wire
            // looks the same as a null list.
            foreach (uint entry in field_CTASentIds)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteUInt32(entry, dest);
            }
        }
        List<uint> field_CTACanReceive = obj.CTACanReceive;
        if (field_CTACanReceive != null)
        {
            foreach (uint entry in field_CTACanReceive)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteUInt32(entry, dest);
            }
        }
        int field_GuildLevel = obj.GuildLevel;
        // GuildLevel follows the same rule as CTACount: zero is omitted, and Read then leaves the
        // property unchanged.
        if(!field_GuildLevel.Equals((int)default))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(field_GuildLevel, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Scalar fields overwrite the object's values. The list fields add entries to the lists they
    /// find, so reading into an object whose lists are already filled extends them rather than
    /// replacing them.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_CallToArmsStatus Read(Phoenix.NetProtocol.CServer_CallToArmsStatus obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    if (fieldNumber != 3) {
                        if (fieldNumber != 4) {
                            if (fieldNumber != 5) {
                                if (fieldNumber != 6) {
                                    if (fieldNumber != 7) {
                                        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                                        source.AppendExtensionData(obj);
                                        continue;
                                    }
                                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                                    int val11;
                                    val11 = source.ReadInt32();
                                    obj.GuildLevel = val11;
                                    continue;
                                }
                                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                                // Values go into list10, which is the object's existing
                                // CTACanReceive list when one is set.
                                List<uint> list10 = obj.CTACanReceive ?? new List<uint>();
                                // Both encodings are accepted. A varint wire type means unpacked
                                // entries with one header each, while String means a packed block
                                // of varints behind a single length prefix.
                                if (source.WireType != ProtoBuf.WireType.String)
                                {
                                    // The field number is captured so that TryReadFieldHeader
                                    // consumes only directly following headers for the same field.
                                    // Any other header ends the run and is left for the outer loop
                                    // to dispatch.
                                    int num10 = source.FieldNumber;
                                    do
                                    {
                                        uint val10;
                                        val10 = source.ReadUInt32();
                                        list10.Add(val10);
                                    } while (source.TryReadFieldHeader(num10));
                                }
                                else
                                {
                                    ProtoBuf.SubItemToken token10 = ProtoBuf.ProtoReader.StartSubItem(source);
                                    // HasSubValue stays true while bytes remain in the packed
                                    // block. For example, length 2 with payload 0x05 0x07 appends
                                    // 5, then 7, and then the loop stops.
                                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                    {
                                        list10.Add(source.ReadUInt32());
                                    }
                                    ProtoBuf.ProtoReader.EndSubItem(token10, source);
                                }
                                continue;
                            }
                            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                            // This uses the same packed-or-unpacked handling as field 6, with
                            // values going into list9, which is the existing CTASentIds list when
                            // one is set.
                            List<uint> list9 = obj.CTASentIds ?? new List<uint>();
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                int num9 = source.FieldNumber;
                                do
                                {
                                    uint val9;
                                    val9 = source.ReadUInt32();
                                    list9.Add(val9);
                                } while (source.TryReadFieldHeader(num9));
                            }
                            else
                            {
                                ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(source);
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    list9.Add(source.ReadUInt32());
                                }
                                ProtoBuf.ProtoReader.EndSubItem(token9, source);
                            }
                            continue;
                        }
                        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                        uint val8;
                        val8 = source.ReadUInt32();
                        obj.CTATime = val8;
                        continue;
                    }
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    int val7;
                    val7 = source.ReadInt32();
                    obj.CTACount = val7;
                    continue;
                }
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                uint val6;
                val6 = source.ReadUInt32();
                obj.PlayerId = val6;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            // SessionInfo is merged as in the other messages: the existing instance is passed
            // down, and it is replaced only when the nested Read returns non-null.
            Phoenix.NetProtocol.CSessionInfo tmp = obj.SessionInfo;
            ProtoBuf.SubItemToken tmpToken = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = PhoenixSerializer.Read(tmp, source);
            ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            Phoenix.NetProtocol.CSessionInfo val;
            val = tmp;
            if(val != null) obj.SessionInfo = val;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_CallToArmsStatus(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// messageType is always written as varint field 1. messageText is skipped when it is null or
    /// empty, so Read cannot tell an empty text from a missing one, and in both cases leaves the
    /// property as it was.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_ChannelDisabled obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_ChannelDisabled)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_ChannelDisabled), obj.GetType());
        uint field_messageType = obj.messageType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteUInt32(field_messageType, dest);
        string field_messageText = obj.messageText;
        if(field_messageText != null && field_messageText != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(field_messageText, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CServer_ChannelDisabled Read(Phoenix.NetProtocol.CServer_ChannelDisabled obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChannelDisabled(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    source.AppendExtensionData(obj);
                    continue;
                }
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChannelDisabled(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                string val;
                val = source.ReadString();
                // The null check means a null result from ReadString leaves messageText at its
                // prior value. Any returned string, including an empty one, is assigned.
                if(val != null) obj.messageText = val;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChannelDisabled(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            uint val2;
            val2 = source.ReadUInt32();
            obj.messageType = val2;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChannelDisabled(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// Password is skipped only when it is null, unlike the null-or-empty check on messageText. An
    /// empty password is therefore sent as header 0x12 with length 0 and is read back as an empty
    /// string.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_ChatPasswordResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_ChatPasswordResult)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_ChatPasswordResult), obj.GetType());
        Phoenix.NetProtocol.CSessionInfo field_SessionInfo = obj.SessionInfo;
        if(field_SessionInfo != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_field_SessionInfo = ProtoBuf.ProtoWriter.StartSubItem(field_SessionInfo, dest);
            PhoenixSerializer.Write(field_SessionInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_field_SessionInfo, dest);
        }
        string field_Password = obj.Password;
        if(field_Password != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(field_Password, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CServer_ChatPasswordResult Read(Phoenix.NetProtocol.CServer_ChatPasswordResult obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChatPasswordResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    source.AppendExtensionData(obj);
                    continue;
                }
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChatPasswordResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                string val;
                val = source.ReadString();
                // The latest Password value wins when field 2 appears more than once in the input.
                if(val != null) obj.Password = val;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChatPasswordResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            Phoenix.NetProtocol.CSessionInfo tmp = obj.SessionInfo;
            ProtoBuf.SubItemToken tmpToken = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = PhoenixSerializer.Read(tmp, source);
            ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            Phoenix.NetProtocol.CSessionInfo val2;
            val2 = tmp;
            if(val2 != null) obj.SessionInfo = val2;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_ChatPasswordResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// Reason is omitted when its numeric value is 0, the default of any enum. Otherwise values 1
    /// and 2 are written as that integer, and any other value reaches ThrowEnumException.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_Disconnect obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_Disconnect)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_Disconnect), obj.GetType());
        Phoenix.NetProtocol.EDisconnectReason field_Reason = obj.Reason;
        if(field_Reason != default(Phoenix.NetProtocol.EDisconnectReason))
        {
            // The header is written before the switch, so an unlisted value raises the exception
            // after field 1's header is already in the output.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            switch (field_Reason)
            {
                case (Phoenix.NetProtocol.EDisconnectReason)0: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
                case (Phoenix.NetProtocol.EDisconnectReason)1: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case (Phoenix.NetProtocol.EDisconnectReason)2: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, field_Reason); break;
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CServer_Disconnect Read(Phoenix.NetProtocol.CServer_Disconnect obj, ProtoBuf.ProtoReader source)
    {
        // tmp is declared outside the loop and holds the last decoded reason. Only the integers 0,
        // 1 and 2 are mapped; any other integer on the wire is passed to source.ThrowEnumException
        // instead of being cast to the enum.
        Phoenix.NetProtocol.EDisconnectReason tmp = default;
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_Disconnect(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                source.AppendExtensionData(obj);
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_Disconnect(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            int val = source.ReadInt32();
            switch (val) {
                case 0: tmp = (Phoenix.NetProtocol.EDisconnectReason)0; break;
                case 1: tmp = (Phoenix.NetProtocol.EDisconnectReason)1; break;
                case 2: tmp = (Phoenix.NetProtocol.EDisconnectReason)2; break;
                default: source.ThrowEnumException(typeof(Phoenix.NetProtocol.EDisconnectReason), val); break;
            }
            Phoenix.NetProtocol.EDisconnectReason val2;
            val2 = tmp;
            // A message without field 1 never reaches this assignment, so Reason keeps its prior
            // value, which is the enum default 0 on a new instance.
            obj.Reason = val2;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_Disconnect(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
    /// <summary>
    /// SessionInfo is nested as field 1 when present. Blob is sent as raw length-delimited field 2
    /// whenever it is non-null, even when empty, and its contents are not inspected here.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_GetGuildPlayerResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_GetGuildPlayerResult)) ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_GetGuildPlayerResult), obj.GetType());
        Phoenix.NetProtocol.CSessionInfo field_SessionInfo = obj.SessionInfo;
        if(field_SessionInfo != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_field_SessionInfo = ProtoBuf.ProtoWriter.StartSubItem(field_SessionInfo, dest);
            PhoenixSerializer.Write(field_SessionInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_field_SessionInfo, dest);
        }
        byte[] field_Blob = obj.Blob;
        if(field_Blob != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteBytes(field_Blob, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static Phoenix.NetProtocol.CServer_GetGuildPlayerResult Read(Phoenix.NetProtocol.CServer_GetGuildPlayerResult obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            int fieldNumber = num;
            if (fieldNumber != 1) {
                if (fieldNumber != 2) {
                    if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_GetGuildPlayerResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                    source.AppendExtensionData(obj);
                    continue;
                }
                if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_GetGuildPlayerResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
                byte[] val;
                // As with ClientMessageData, AppendBytes concatenates the incoming bytes with any
                // existing Blob. Reading into an object that already holds a Blob therefore
                // extends the array rather than replacing it.
                val = ProtoBuf.ProtoReader.AppendBytes(obj.Blob, source);
                if(val != null) obj.Blob = val;
                continue;
            }
            if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_GetGuildPlayerResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
            // The nested Read starts from the current SessionInfo, so an existing instance is
            // reused. Its result is kept only when it is non-null.
            Phoenix.NetProtocol.CSessionInfo tmp = obj.SessionInfo;
            ProtoBuf.SubItemToken tmpToken = ProtoBuf.ProtoReader.StartSubItem(source);
            tmp = PhoenixSerializer.Read(tmp, source);
            ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
            Phoenix.NetProtocol.CSessionInfo val2;
            val2 = tmp;
            if(val2 != null) obj.SessionInfo = val2;
        }
        if(obj == null) { object newObj = obj = new Phoenix.NetProtocol.CServer_GetGuildPlayerResult(); ProtoBuf.ProtoReader.NoteObject(newObj, source); }
        return obj;
    }
}
