/*
 * Encodes and decodes guild and player-summary server messages in protocol buffer wire format,
 * with one Write and Read overload per message type. Each Write checks the exact runtime type,
 * emits fields in ascending field-number order, nests the session info as a length-prefixed
 * sub-message through the CSessionInfo overload, and finishes with any stored extension data. Each
 * Read loops over field headers until the reader reports none, creates the target object on the
 * first field, dispatches by field number, and hands unknown numbers to extension storage so a
 * later Write can emit them again. Enum fields are range-checked in both directions.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using System.Collections.Generic;
using Phoenix.NetProtocol;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// Serializes a player-summary request. PlayerId is written unconditionally, so a zero id still
    /// appears on the wire as field 2. ForMerging and MergingResult are left out when they hold
    /// false or zero, and the reader then falls back to its defaults.
    /// </summary>
    private static void Write(CServer_GetPlayerSummary value, ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass could carry members this method has no
        // encoding for, so it raises an error instead of dropping them without notice.
        if (value.GetType() != typeof(CServer_GetPlayerSummary))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GetPlayerSummary), value.GetType());
        }
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            // Field 1 uses the length-delimited wire type because the session info is a nested
            // message. StartSubItem reserves the length prefix, and EndSubItem must receive the
            // same token after the nested Write so that the prefix gets its value.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(value.PlayerId, writer);
        bool forMerging = value.ForMerging;
        if (forMerging)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(forMerging, writer);
        }
        EMergingAccountResult mergingResult = value.MergingResult;
        // Zero is skipped entirely, so a zero value never reaches the switch below. Only 1 to 3
        // are written; any other number, such as a value cast to 5, makes ThrowEnumException abort
        // serialization.
        if (mergingResult != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            switch ((int)mergingResult)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    ProtoWriter.WriteInt32((int)mergingResult, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, mergingResult);
                    break;
            }
        }
        // Unknown fields captured during an earlier Read are written after the known ones, so data
        // this model does not understand is carried through.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Decodes a player summary, merging into obj when the caller passes an existing instance.
    /// Fields absent from the input keep the value obj already had.
    /// </summary>
    private static CServer_GetPlayerSummary Read(CServer_GetPlayerSummary obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the message or of the current sub-item, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created on the first field rather than up front. NoteObject
            // registers it with the reader so reference tracking can resolve it.
            if (obj == null)
            {
                obj = new CServer_GetPlayerSummary();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current session info is passed in so the nested Read can merge into it.
                    // Only a non-null result replaces the property.
                    CSessionInfo sessionInfo = Read(obj.SessionInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (sessionInfo != null)
                    {
                        obj.SessionInfo = sessionInfo;
                    }
                    break;
                }
                case 2:
                    obj.PlayerId = reader.ReadUInt32();
                    break;
                case 3:
                    obj.ForMerging = reader.ReadBoolean();
                    break;
                case 4:
                {
                    EMergingAccountResult mergingResult = default(EMergingAccountResult);
                    int rawResult = reader.ReadInt32();
                    // Raw values 0 to 3 map straight to the enum. Anything else, for example 9,
                    // throws rather than storing an undefined enum value.
                    switch (rawResult)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            mergingResult = (EMergingAccountResult)rawResult;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(EMergingAccountResult), rawResult);
                            break;
                    }
                    obj.MergingResult = mergingResult;
                    break;
                }
                default:
                    // Unrecognized field numbers are kept as extension data instead of being
                    // skipped, so Write can emit them again.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty input never enters the loop, so a default instance is created here. This method
        // therefore never returns null.
        if (obj == null)
        {
            obj = new CServer_GetPlayerSummary();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Serializes the guild chest state. State, OpenTime and ReachedStage are each omitted when
    /// zero, and FameLevels is written as repeated unpacked entries.
    /// </summary>
    private static void Write(CServer_GuildChestStateResult value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CServer_GuildChestStateResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildChestStateResult), value.GetType());
        }
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        EGuildChestState state = value.State;
        // State is written only for 1 or 2. Values above 2 throw through ThrowEnumException.
        if (state != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            switch ((int)state)
            {
                case 0:
                case 1:
                case 2:
                    ProtoWriter.WriteInt32((int)state, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, state);
                    break;
            }
        }
        uint openTime = value.OpenTime;
        if (openTime != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(openTime, writer);
        }
        // A null list writes nothing. Each element gets its own field-4 header, so a list of 3 and
        // 7 produces two separate field-4 varints rather than one packed block.
        List<uint> fameLevels = value.FameLevels;
        if (fameLevels != null)
        {
            foreach (uint fameLevel in fameLevels)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(fameLevel, writer);
            }
        }
        uint reachedStage = value.ReachedStage;
        if (reachedStage != 0u)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(reachedStage, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Decodes the chest state. Enum validation for field 2 mirrors Write and accepts only 0 to 2.
    /// </summary>
    private static CServer_GuildChestStateResult Read(CServer_GuildChestStateResult obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CServer_GuildChestStateResult();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CSessionInfo sessionInfo = Read(obj.SessionInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (sessionInfo != null)
                    {
                        obj.SessionInfo = sessionInfo;
                    }
                    break;
                }
                case 2:
                {
                    EGuildChestState state = default(EGuildChestState);
                    int rawState = reader.ReadInt32();
                    switch (rawState)
                    {
                        case 0:
                        case 1:
                        case 2:
                            state = (EGuildChestState)rawState;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(EGuildChestState), rawState);
                            break;
                    }
                    obj.State = state;
                    break;
                }
                case 3:
                    obj.OpenTime = reader.ReadUInt32();
                    break;
                case 4:
                {
                    // When obj already has a list, values are added to it, so merging appends
                    // rather than replaces.
                    List<uint> fameLevels = obj.FameLevels;
                    if (fameLevels == null)
                    {
                        fameLevels = new List<uint>();
                    }
                    // Both encodings of a repeated varint are accepted. A non-length-delimited
                    // wire type means unpacked entries with one header per value, while
                    // WireType.String means a packed block of varints inside a length prefix.
                    if (reader.WireType != WireType.String)
                    {
                        // TryReadFieldHeader consumes the next header only if it carries the same
                        // field number. Consecutive field-4 entries are therefore read in one
                        // pass, and any other field is left for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            fameLevels.Add(reader.ReadUInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // HasSubValue reports whether another varint remains before the end of the
                        // packed block. For example, a block holding the bytes 03 07 yields 3 and
                        // then 7.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            fameLevels.Add(reader.ReadUInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    break;
                }
                case 5:
                    obj.ReachedStage = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CServer_GuildChestStateResult();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Serializes a guild-created notice. GuildId and PlayerId are always written, even when zero,
    /// after the optional session info.
    /// </summary>
    private static void Write(CServer_GuildCreated value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CServer_GuildCreated))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildCreated), value.GetType());
        }
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(value.GuildId, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(value.PlayerId, writer);
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads a guild-created notice with the same pattern as the other Read overloads: lazy
    /// creation, merging into obj, and extension data for unknown fields.
    /// </summary>
    private static CServer_GuildCreated Read(CServer_GuildCreated obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CServer_GuildCreated();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CSessionInfo sessionInfo = Read(obj.SessionInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (sessionInfo != null)
                    {
                        obj.SessionInfo = sessionInfo;
                    }
                    break;
                }
                case 2:
                    obj.GuildId = reader.ReadUInt32();
                    break;
                case 3:
                    obj.PlayerId = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CServer_GuildCreated();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Success is written unconditionally, so false is still sent as field 2 with value 0.
    /// </summary>
    private static void Write(CServer_GuildDisbanded value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CServer_GuildDisbanded))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildDisbanded), value.GetType());
        }
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(value.Success, writer);
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Decodes a disband result. A message that carries only field 2 leaves SessionInfo on obj
    /// untouched.
    /// </summary>
    private static CServer_GuildDisbanded Read(CServer_GuildDisbanded obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CServer_GuildDisbanded();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CSessionInfo sessionInfo = Read(obj.SessionInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (sessionInfo != null)
                    {
                        obj.SessionInfo = sessionInfo;
                    }
                    break;
                }
                case 2:
                    obj.Success = reader.ReadBoolean();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CServer_GuildDisbanded();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Serializes global guild rankings. Optional session info goes in field 1, then one
    /// length-delimited field-2 sub-message per entry, in list order. A single token variable is
    /// reused because each StartSubItem and EndSubItem pair completes before the next begins.
    /// </summary>
    private static void Write(CServer_GuildGlobalRankData value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CServer_GuildGlobalRankData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildGlobalRankData), value.GetType());
        }
        SubItemToken token;
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<GlobalGuildEntry> entries = value.GlobalGuildEntries;
        if (entries != null)
        {
            // Entries are written in list order, and the reader appends them in that same order.
            foreach (GlobalGuildEntry entry in entries)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    private static CServer_GuildGlobalRankData Read(CServer_GuildGlobalRankData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CServer_GuildGlobalRankData();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CSessionInfo sessionInfo = Read(obj.SessionInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (sessionInfo != null)
                    {
                        obj.SessionInfo = sessionInfo;
                    }
                    break;
                }
                case 2:
                {
                    // Ranking entries are appended to any list already on obj.
                    List<GlobalGuildEntry> entries = obj.GlobalGuildEntries;
                    if (entries == null)
                    {
                        entries = new List<GlobalGuildEntry>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each entry is read starting from null, so every element is a new object
                        // rather than a merge into an existing entry. The do-while reads
                        // consecutive field-2 sub-messages until a different field number appears.
                        GlobalGuildEntry entry = Read((GlobalGuildEntry)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        entries.Add(entry);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CServer_GuildGlobalRankData();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Serializes a demotion result. Success and MemberId are always written as fields 2 and 3;
    /// only the session info is optional.
    /// </summary>
    private static void Write(CServer_GuildMemberDemoted value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CServer_GuildMemberDemoted))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildMemberDemoted), value.GetType());
        }
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(value.Success, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(value.MemberId, writer);
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Decodes a demotion result. Fields 2 and 3 overwrite Success and MemberId each time they
    /// appear, so the last occurrence in the input wins.
    /// </summary>
    private static CServer_GuildMemberDemoted Read(CServer_GuildMemberDemoted obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CServer_GuildMemberDemoted();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CSessionInfo sessionInfo = Read(obj.SessionInfo, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (sessionInfo != null)
                    {
                        obj.SessionInfo = sessionInfo;
                    }
                    break;
                }
                case 2:
                    obj.Success = reader.ReadBoolean();
                    break;
                case 3:
                    obj.MemberId = reader.ReadUInt32();
                    break;
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CServer_GuildMemberDemoted();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Serializes a promotion result with the same layout as the demotion message: session info in
    /// field 1, Success in field 2 and MemberId in field 3. All fields except the session info are
    /// written unconditionally.
    /// </summary>
    private static void Write(CServer_GuildMemberPromoted value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(CServer_GuildMemberPromoted))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CServer_GuildMemberPromoted), value.GetType());
        }
        CSessionInfo sessionInfo = value.SessionInfo;
        if (sessionInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, writer);
            Write(sessionInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(value.Success, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(value.MemberId, writer);
        ProtoWriter.AppendExtensionData(value, writer);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
