/*
 * Converts several server messages and a client-platform enum to and from the protobuf wire format
 * by hand, as part of a TypeModel subclass. Each message type has a Write and a Read. Write
 * rejects any subtype, then writes the optional CSessionInfo as field 1 inside a length-prefixed
 * sub-item, then the message's own fields in number order, then any stored extension data. Read
 * loops over field headers and creates the instance lazily, merging into an instance the caller
 * passes in. Unknown field numbers are kept as extension data. The session's Write and Read are
 * shared by every message and must always be bracketed by StartSubItem and EndSubItem calls.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fields are read in whatever order they arrive, so order on the wire does not matter for
    /// reading.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_PvPPlayerBlob Read(Phoenix.NetProtocol.CServer_PvPPlayerBlob instance, global::ProtoBuf.ProtoReader source)
    {
        // ReadFieldHeader returns zero once the current limit is reached, either the end of the
        // input or the end of an enclosing length-prefixed sub-item, so the same loop ends
        // correctly whether this message is read at the top level or nested inside another.
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // These two locals are declared inside the loop but are only assigned within the case
            // that uses them, so no value carries over from one field to the next.
            Phoenix.NetProtocol.CSessionInfo val2;
            bool flag2;
            // Field numbers 1 to 8 map to the known members; any other number, including one added
            // by a newer schema, falls to the default case.
            switch (num)
            {
                case 1:
                    // When a non-null instance is passed in, this check is skipped and every case
                    // writes into that same object, which is how Read merges a message into
                    // existing state instead of replacing it.
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj2 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        // NoteObject registers the new object with the reader before any fields
                        // are set; every case creates the instance lazily this way, so the first
                        // field seen, whatever its number, creates it.
                        global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                        instance = obj2;
                    }
                    // The existing SessionInfo is passed in so a repeated field 1 merges into the
                    // same session object instead of replacing it.
                    Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                    // The sub-item token must be started before the nested Read and ended right
                    // after it, so the reader stays inside the session message's length and
                    // resumes at the next outer field.
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // This resolves to the CSessionInfo overload of Read; passing null there makes
                    // it allocate a fresh session, so a first field 1 and a repeated one take the
                    // same path.
                    Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    val2 = val3;
                    // A null result leaves any prior SessionInfo in place.
                    if (val2 != null)
                    {
                        instance.SessionInfo = val2;
                    }
                    break;
                case 2:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_PvPPlayerBlob obj3 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            instance = obj3;
                        }
                        // ReadString decodes a length-prefixed UTF-8 string; an empty string is
                        // not null, so a zero-length field 2 does replace an earlier Name with an
                        // empty one.
                        string text3 = source.ReadString();
                        if (text3 != null)
                        {
                            instance.Name = text3;
                        }
                        break;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_PvPPlayerBlob obj4 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                            global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                            instance = obj4;
                        }
                        // AppendBytes joins the new bytes onto any existing Blob, so a repeated
                        // field 3, or a read into an object that already holds a blob,
                        // concatenates rather than overwrites.
                        byte[] array3 = global::ProtoBuf.ProtoReader.AppendBytes(instance.Blob, source);
                        // The null check means a missing result keeps whatever Blob the instance
                        // held; on a fresh instance the first field 3 appends onto null and so
                        // yields just the bytes read.
                        if (array3 != null)
                        {
                            instance.Blob = array3;
                        }
                        break;
                    }
                case 4:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj5 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                        instance = obj5;
                    }
                    // OpponentId and the two bucket fields are unsigned 32-bit varints; a later
                    // duplicate of the same field overwrites the earlier value.
                    instance.OpponentId = source.ReadUInt32();
                    break;
                case 5:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj6 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                        instance = obj6;
                    }
                    // IsGhost and IsRevange share one local that is overwritten before each use.
                    flag2 = source.ReadBoolean();
                    instance.IsGhost = flag2;
                    break;
                case 6:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj7 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
                        instance = obj7;
                    }
                    flag2 = source.ReadBoolean();
                    instance.IsRevange = flag2;
                    break;
                case 7:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj8 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
                        instance = obj8;
                    }
                    instance.AttackerBucket = source.ReadUInt32();
                    break;
                case 8:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj9 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
                        instance = obj9;
                    }
                    instance.DefenderBucket = source.ReadUInt32();
                    break;
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPPlayerBlob obj10 = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
                        global::ProtoBuf.ProtoReader.NoteObject(obj10, source);
                        instance = obj10;
                    }
                    // Unknown field numbers are kept as extension data, and each Write appends
                    // them back at the end, so fields this model does not know survive a
                    // read-write round trip.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty message with no fields still returns a fresh instance, so callers never get
        // null back from a null input.
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_PvPPlayerBlob obj = new Phoenix.NetProtocol.CServer_PvPPlayerBlob();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        // When the caller supplied an instance, the same reference comes back; when it supplied
        // null, the return value is the only handle on the new object, so callers must use it.
        return instance;
    }
    /// <summary>
    /// Writes field 1 (the optional session), then field 2 (the replay bytes), then extension data;
    /// the field numbers here must match the cases in the PvPReplay Read, or values written here
    /// land in Read's default case as extension data instead of on the properties.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_PvPReplay instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass instance is rejected before any bytes are
        // written.
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CServer_PvPReplay))
        {
            // ThrowUnexpectedSubtype throws, so nothing after it runs for a subclass and dest
            // receives no bytes for this object.
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_PvPReplay), typeOf);
        }
        Phoenix.NetProtocol.CSessionInfo sessionInfo = instance.SessionInfo;
        // A null SessionInfo omits field 1 entirely; a reader then leaves SessionInfo as it was.
        if (sessionInfo != null)
        {
            // Nested messages use the String wire type because they are length-prefixed;
            // StartSubItem and EndSubItem fill in that length after the body is written.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // The token ties this StartSubItem to the EndSubItem that follows; the nested Write
            // must run between them so its bytes are counted in the session's length prefix.
            // Example: a token of 1 gives the body 0x08 0x01, so field 1 goes out as 0x0A 0x02
            // 0x08 0x01.
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sessionInfo, dest);
            // Overload resolution on the static type picks the CSessionInfo Write, which repeats
            // its own exact-type check on the session object.
            Write(sessionInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        byte[] replay = instance.Replay;
        // A null Replay is skipped, but an empty array is still written as a zero-length field, so
        // null and empty differ on the wire only in whether field 2 is present.
        if (replay != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // WriteBytes emits the length and then the bytes. For a three-byte replay, the field
            // is 0x12 0x03 followed by the three bytes, since field 2 with the String wire type
            // gives the header (2 << 3) | 2 = 18.
            global::ProtoBuf.ProtoWriter.WriteBytes(replay, dest);
        }
        // Extension data goes last, after the known fields, so known fields always come first in
        // this writer's output.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the same two fields that Write emits; like the other Read methods, it returns a new
    /// instance for empty input and otherwise merges into a passed-in instance.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_PvPReplay Read(Phoenix.NetProtocol.CServer_PvPReplay instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_PvPReplay obj2 = new Phoenix.NetProtocol.CServer_PvPReplay();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            instance = obj2;
                        }
                        Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested call reads only within the session's length because
                        // StartSubItem set that limit; EndSubItem then restores the outer limit so
                        // this loop continues with the next PvPReplay field.
                        Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        Phoenix.NetProtocol.CSessionInfo val2 = val3;
                        if (val2 != null)
                        {
                            instance.SessionInfo = val2;
                        }
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_PvPReplay obj3 = new Phoenix.NetProtocol.CServer_PvPReplay();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            instance = obj3;
                        }
                        // Replay bytes are appended to any existing array for the same reason, so
                        // repeated field 2 occurrences concatenate.
                        byte[] array3 = global::ProtoBuf.ProtoReader.AppendBytes(instance.Replay, source);
                        if (array3 != null)
                        {
                            instance.Replay = array3;
                        }
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_PvPReplay obj4 = new Phoenix.NetProtocol.CServer_PvPReplay();
                        global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                        instance = obj4;
                    }
                    // A PvPReplay field other than 1 or 2 is kept here, so it is written back
                    // after the replay bytes by the next Write of this object.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_PvPReplay obj = new Phoenix.NetProtocol.CServer_PvPReplay();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    /// <summary>
    /// Recipients are a repeated unsigned 64-bit field after the optional session.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_SocialRecipients instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CServer_SocialRecipients))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_SocialRecipients), typeOf);
        }
        Phoenix.NetProtocol.CSessionInfo sessionInfo = instance.SessionInfo;
        if (sessionInfo != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sessionInfo, dest);
            Write(sessionInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        List<ulong> socailRecipientsIds = instance.SocailRecipientsIds;
        // A null list writes nothing, and an empty list also writes nothing, so both read back as
        // the same state.
        if (socailRecipientsIds != null)
        {
            // The list's own struct enumerator is used directly, so adding to or removing from the
            // list while this loop runs makes MoveNext throw InvalidOperationException.
            List<ulong>.Enumerator enumerator = socailRecipientsIds.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ulong current = enumerator.Current;
                // Each id is written with its own field header (unpacked), which the reader
                // accepts alongside the packed form.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                // Ids are written in list order, duplicates included. Example: ids 5 and 300 give
                // 0x10 0x05 0x10 0xAC 0x02, where 0x10 is field 2 with the Variant wire type and
                // 0xAC 0x02 is the two-byte varint for 300.
                global::ProtoBuf.ProtoWriter.WriteUInt64(current, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Accepts field 2 in either packed or unpacked form, so it reads lists written by this class's
    /// Write as well as lists from a writer that packs them.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_SocialRecipients Read(Phoenix.NetProtocol.CServer_SocialRecipients instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_SocialRecipients obj2 = new Phoenix.NetProtocol.CServer_SocialRecipients();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            instance = obj2;
                        }
                        Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        Phoenix.NetProtocol.CSessionInfo val2 = val3;
                        if (val2 != null)
                        {
                            instance.SessionInfo = val2;
                        }
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_SocialRecipients obj3 = new Phoenix.NetProtocol.CServer_SocialRecipients();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            instance = obj3;
                        }
                        // Values are appended to any list already on the instance, so merging into
                        // an existing object adds ids rather than replacing them; duplicates are
                        // kept.
                        List<ulong> singData = instance.SocailRecipientsIds;
                        if (singData == null)
                        {
                            singData = new List<ulong>();
                        }
                        // Packed and unpacked encodings of field 2 both land here: a Variant
                        // header means one value per header, so keep reading while the next header
                        // repeats the same field number; a String header means a length-prefixed
                        // run of varints read until the sub-item ends.
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            // Example: for 0x10 0x05 0x10 0xAC 0x02, the outer loop consumes the
                            // first header and this loop reads 5. TryReadFieldHeader(2) then
                            // consumes the second 0x10 and 300 is read. The next header is not
                            // field 2, so it is left for the outer loop.
                            int num3 = source.FieldNumber;
                            do
                            {
                                singData.Add(source.ReadUInt64());
                            } while (source.TryReadFieldHeader(num3));
                        }
                        else
                        {
                            // Example: 0x12 0x03 0x05 0xAC 0x02 is the packed form: a String
                            // header for field 2, a length of 3, and then the varints 5 and 300,
                            // read here until the three bytes are used up.
                            SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {
                                singData.Add(source.ReadUInt64());
                            }
                            // EndSubItem restores the outer message's limit, so the outer loop
                            // resumes right after the packed run.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_SocialRecipients obj4 = new Phoenix.NetProtocol.CServer_SocialRecipients();
                        global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                        instance = obj4;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_SocialRecipients obj = new Phoenix.NetProtocol.CServer_SocialRecipients();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    /// <summary>
    /// Writes the optional session, then both counters unconditionally, then extension data; the
    /// output therefore always contains at least fields 2 and 3, even for a default-constructed
    /// object.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_SummonersCampDetails instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CServer_SummonersCampDetails))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_SummonersCampDetails), typeOf);
        }
        Phoenix.NetProtocol.CSessionInfo sessionInfo = instance.SessionInfo;
        if (sessionInfo != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sessionInfo, dest);
            Write(sessionInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Fields 2 and 3 are written even when zero, unlike CServer_UpdateResources, so these
        // values are always present on the wire.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // WriteInt32 on a negative count writes the full ten-byte sign-extended varint; for
        // example -1 takes ten bytes where 1 takes one.
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.RecruitmentsSinceReset, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // RecruitmentsFirst is unsigned, so unlike field 2 it never takes the ten-byte negative
        // form; its largest value, 4294967295, takes five bytes.
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.RecruitmentsFirst, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Because the matching Write always emits fields 2 and 3, merging one of its messages into an
    /// existing instance always overwrites both counters, unlike CServer_UpdateResources, where
    /// zero values are omitted and old values survive.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_SummonersCampDetails Read(Phoenix.NetProtocol.CServer_SummonersCampDetails instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_SummonersCampDetails obj2 = new Phoenix.NetProtocol.CServer_SummonersCampDetails();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            instance = obj2;
                        }
                        Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        Phoenix.NetProtocol.CSessionInfo val2 = val3;
                        if (val2 != null)
                        {
                            instance.SessionInfo = val2;
                        }
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_SummonersCampDetails obj3 = new Phoenix.NetProtocol.CServer_SummonersCampDetails();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            instance = obj3;
                        }
                        // Reading a field replaces the previous value, so if field 2 repeats, the
                        // last one wins.
                        instance.RecruitmentsSinceReset = source.ReadInt32();
                        break;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_SummonersCampDetails obj4 = new Phoenix.NetProtocol.CServer_SummonersCampDetails();
                            global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                            instance = obj4;
                        }
                        instance.RecruitmentsFirst = source.ReadUInt32();
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_SummonersCampDetails obj5 = new Phoenix.NetProtocol.CServer_SummonersCampDetails();
                        global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                        instance = obj5;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_SummonersCampDetails obj = new Phoenix.NetProtocol.CServer_SummonersCampDetails();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    /// <summary>
    /// Writes the optional session, then PlayerId and ProtectionTimeEnd on every call, with headers
    /// 0x10 and 0x18 for fields 2 and 3 under the Variant wire type, then extension data.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_UpdateProtectionTime instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CServer_UpdateProtectionTime))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_UpdateProtectionTime), typeOf);
        }
        Phoenix.NetProtocol.CSessionInfo sessionInfo = instance.SessionInfo;
        if (sessionInfo != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sessionInfo, dest);
            Write(sessionInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // PlayerId is always written, including 0.
        global::ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // ProtectionTimeEnd is a signed 64-bit varint; negative values take ten bytes on the wire.
        global::ProtoBuf.ProtoWriter.WriteInt64(instance.ProtectionTimeEnd, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    private static Phoenix.NetProtocol.CServer_UpdateProtectionTime Read(Phoenix.NetProtocol.CServer_UpdateProtectionTime instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateProtectionTime obj2 = new Phoenix.NetProtocol.CServer_UpdateProtectionTime();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            instance = obj2;
                        }
                        Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        Phoenix.NetProtocol.CSessionInfo val2 = val3;
                        if (val2 != null)
                        {
                            instance.SessionInfo = val2;
                        }
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateProtectionTime obj3 = new Phoenix.NetProtocol.CServer_UpdateProtectionTime();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            instance = obj3;
                        }
                        instance.PlayerId = source.ReadUInt32();
                        break;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateProtectionTime obj4 = new Phoenix.NetProtocol.CServer_UpdateProtectionTime();
                            global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                            instance = obj4;
                        }
                        // ReadInt64 reads back the two's-complement varint that WriteInt64
                        // produced under the Variant wire type, so negative end times round-trip
                        // with the same value.
                        instance.ProtectionTimeEnd = source.ReadInt64();
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_UpdateProtectionTime obj5 = new Phoenix.NetProtocol.CServer_UpdateProtectionTime();
                        global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                        instance = obj5;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_UpdateProtectionTime obj = new Phoenix.NetProtocol.CServer_UpdateProtectionTime();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    private static void Write(Phoenix.NetProtocol.CServer_UpdateResources instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CServer_UpdateResources))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_UpdateResources), typeOf);
        }
        Phoenix.NetProtocol.CSessionInfo sessionInfo = instance.SessionInfo;
        if (sessionInfo != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sessionInfo, dest);
            Write(sessionInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        int value = instance.SoftCurrency1;
        // Zero currency values are left out of the message; since the reader only sets fields it
        // sees, a zero sent into an existing object leaves that object's old value unchanged.
        if (value != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
        }
        // Example: with SoftCurrency2 = 7, HardCurrency = -1 and the others 0, only 0x18 0x07 for
        // field 3 and 0x30 followed by the ten-byte form of -1 for field 6 are written; fields 2,
        // 4 and 5 are absent.
        int num2 = instance.SoftCurrency2;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        int num3 = instance.SoftCurrency3;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = instance.SoftCurrency4;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        }
        int num5 = instance.HardCurrency;
        if (num5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
        }
        // Extension data is appended even when every currency is zero and SessionInfo is null, in
        // which case it is the message's only content.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Each currency case sets its property from a signed varint; since Write omits zeros, a
    /// property absent from the message stays at whatever the instance held, or at its default on a
    /// fresh instance.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_UpdateResources Read(Phoenix.NetProtocol.CServer_UpdateResources instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // These locals are reused across cases and hold no value from one loop pass to the
            // next.
            Phoenix.NetProtocol.CSessionInfo val2;
            int value;
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_UpdateResources obj2 = new Phoenix.NetProtocol.CServer_UpdateResources();
                        global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                        instance = obj2;
                    }
                    Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    val2 = val3;
                    if (val2 != null)
                    {
                        instance.SessionInfo = val2;
                    }
                    break;
                case 2:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateResources obj3 = new Phoenix.NetProtocol.CServer_UpdateResources();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            instance = obj3;
                        }
                        int num3 = source.ReadInt32();
                        instance.SoftCurrency1 = num3;
                        break;
                    }
                case 3:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateResources obj4 = new Phoenix.NetProtocol.CServer_UpdateResources();
                            global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                            instance = obj4;
                        }
                        value = source.ReadInt32();
                        instance.SoftCurrency2 = value;
                        break;
                    }
                case 4:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateResources obj5 = new Phoenix.NetProtocol.CServer_UpdateResources();
                            global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                            instance = obj5;
                        }
                        int num2 = source.ReadInt32();
                        instance.SoftCurrency3 = num2;
                        break;
                    }
                case 5:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_UpdateResources obj6 = new Phoenix.NetProtocol.CServer_UpdateResources();
                            global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                            instance = obj6;
                        }
                        int num4 = source.ReadInt32();
                        instance.SoftCurrency4 = num4;
                        break;
                    }
                case 6:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_UpdateResources obj7 = new Phoenix.NetProtocol.CServer_UpdateResources();
                        global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
                        instance = obj7;
                    }
                    // HardCurrency, field 6, reuses the same local as field 3; each read
                    // overwrites it before use.
                    value = source.ReadInt32();
                    instance.HardCurrency = value;
                    break;
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_UpdateResources obj8 = new Phoenix.NetProtocol.CServer_UpdateResources();
                        global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
                        instance = obj8;
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_UpdateResources obj = new Phoenix.NetProtocol.CServer_UpdateResources();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    /// <summary>
    /// With a null SessionInfo and no stored extension data, this writes zero bytes, and the
    /// matching Read turns zero bytes back into a fresh CServer_WrongClient.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_WrongClient instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CServer_WrongClient))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_WrongClient), typeOf);
        }
        Phoenix.NetProtocol.CSessionInfo sessionInfo = instance.SessionInfo;
        if (sessionInfo != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sessionInfo, dest);
            Write(sessionInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// CServer_WrongClient carries only the session and any unknown fields.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_WrongClient Read(Phoenix.NetProtocol.CServer_WrongClient instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CServer_WrongClient obj2 = new Phoenix.NetProtocol.CServer_WrongClient();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            instance = obj2;
                        }
                        Phoenix.NetProtocol.CSessionInfo sessionInfo2 = instance.SessionInfo;
                        SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Same session merge as in the other messages: the existing session is
                        // passed in and updated in place, and the recursion stays inside the
                        // sub-item limit.
                        Phoenix.NetProtocol.CSessionInfo val3 = Read(sessionInfo2, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        Phoenix.NetProtocol.CSessionInfo val2 = val3;
                        if (val2 != null)
                        {
                            instance.SessionInfo = val2;
                        }
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CServer_WrongClient obj3 = new Phoenix.NetProtocol.CServer_WrongClient();
                        global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                        instance = obj3;
                    }
                    // Every field other than 1 takes this path, so anything a WrongClient message
                    // carries beyond the session is held only as extension data.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            Phoenix.NetProtocol.CServer_WrongClient obj = new Phoenix.NetProtocol.CServer_WrongClient();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    /// <summary>
    /// CSessionInfo is the nested message every CServer message in this file carries as field 1.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CSessionInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Writes no length of its own; every caller wraps it in StartSubItem and EndSubItem, which
        // supply the length prefix around the token and any extension data.
        Type typeOf = (instance).GetType();
        if (typeOf != typeof(Phoenix.NetProtocol.CSessionInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CSessionInfo), typeOf);
        }
        // The session token is always written, including 0, so field 1 is present in every
        // serialized CSessionInfo.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt64(instance.sessionToken, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// When this is called from a message's field 1 case, the loop stops at the session's sub-item
    /// limit rather than at the end of the input, so the outer message's remaining fields are left
    /// for the caller to read.
    /// </summary>
    private static Phoenix.NetProtocol.CSessionInfo Read(Phoenix.NetProtocol.CSessionInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            Phoenix.NetProtocol.CSessionInfo obj2 = new Phoenix.NetProtocol.CSessionInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            instance = obj2;
                        }
                        // A repeated field 1 overwrites the token, so the last one wins.
                        instance.sessionToken = source.ReadUInt64();
                        break;
                    }
                default:
                    if (instance == null)
                    {
                        Phoenix.NetProtocol.CSessionInfo obj3 = new Phoenix.NetProtocol.CSessionInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                        instance = obj3;
                    }
                    // Unknown session fields are kept on the CSessionInfo itself, not on the outer
                    // message, so they are written back inside the session's length prefix.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // A zero-length session field, 0x0A 0x00, reaches this point with no fields read and still
        // yields a session whose sessionToken is at its default.
        if (instance == null)
        {
            Phoenix.NetProtocol.CSessionInfo obj = new Phoenix.NetProtocol.CSessionInfo();
            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
            instance = obj;
        }
        return instance;
    }
    /// <summary>
    /// The platform is written as field 1 with explicit wire numbers 0 to 5 per member, so
    /// reordering or renumbering the enum in code does not change what goes on the wire as long as
    /// these cases stay matched.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.EClientPlatform value, global::ProtoBuf.ProtoWriter dest)
    {
        // The header is written before the switch, so on the throwing path the header for field 1
        // is already in dest when the exception leaves this method.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Each named member maps to a fixed integer; changing one of these numbers breaks old
        // peers reading the value.
        switch (value)
        {
            case Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case Phoenix.NetProtocol.EClientPlatform.eStandalone:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case Phoenix.NetProtocol.EClientPlatform.eAndroid:
                // Example: eAndroid writes 0x08 0x02, the Variant header for field 1 followed by
                // the one-byte varint 2; every member here fits in one value byte.
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case Phoenix.NetProtocol.EClientPlatform.eiOS:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case Phoenix.NetProtocol.EClientPlatform.eWebGL:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            case Phoenix.NetProtocol.EClientPlatform.eWebPlayer:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                break;
            default:
                // Any value outside the six named members, such as a cast integer, throws instead
                // of writing an unknown number.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }
}
