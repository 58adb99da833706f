/*
 * Reads and writes admin-tool protocol messages as protobuf through protobuf-net's ProtoReader and
 * ProtoWriter, using static Read and Write overloads chosen by message type inside the partial
 * TypeModel. Each Write rejects subclasses, emits only fields whose values differ from their
 * defaults, and then replays any unknown fields kept as extension data. Each Read loops over field
 * headers until the reader returns zero. It creates the target lazily, registers it with
 * NoteObject, and routes unrecognized field numbers into extension data so they survive a round
 * trip. A player's message list travels as repeated length-delimited sub-items, which the Message
 * overloads encode and decode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
public sealed partial class PhoenixSerializer : TypeModel {
    /// <summary>
    /// Decodes a guild member: fields 1, 3, 4 and 5 are unsigned varints and field 2 is a string.
    /// When a non-null instance is passed in, fields present on the wire overwrite its values and
    /// absent ones keep them, so the call merges rather than resets.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers Read(global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers instance, global::ProtoBuf.ProtoReader source)
    {
        // Shared by every uint case below; each case assigns it before using it.
        uint tmp;
        int num;
        // ReadFieldHeader returns the next field number, or zero at the end of the current message
        // or sub-item, which ends the loop; fields may arrive in any order because each is
        // dispatched by number.
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // The instance is created on the first field seen and handed to NoteObject
                    // straight after construction, before any more data is read. Every case
                    // repeats this check because any field may come first.
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
                    tmp = source.ReadUInt32();
                    instance.PlayerId = tmp;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
                    string tmp2 = source.ReadString();
                    // A null from ReadString leaves the existing Name unchanged instead of
                    // clearing it.
                    if(tmp2 != null) instance.Name = tmp2;
                    break;
                case 3:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
                    tmp = source.ReadUInt32();
                    instance.GuildRank = tmp;
                    break;
                case 4:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
                    tmp = source.ReadUInt32();
                    instance.GuildFame = tmp;
                    break;
                case 5:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
                    tmp = source.ReadUInt32();
                    instance.GuildTotalFame = tmp;
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
                    // Unknown field numbers are kept in the instance's extension data rather than
                    // dropped, so a later Write of the same object emits them again.
                    source.AppendExtensionData(instance);
                    break;
            }
        // A message with no fields, such as an empty sub-item, still yields a new registered
        // instance rather than null.
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers(), source);
        return instance;
    }
    /// <summary>
    /// Encodes player data as field 1 (uint id), field 2 (name string) and field 3 (blob bytes), in
    /// ascending field order, followed by extension data.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CAdminTool_PlayerData instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws, since this writer knows only
        // the declared fields and would drop anything a subclass adds.
        if(instance.GetType() != typeof(global::Phoenix.NetProtocol.CAdminTool_PlayerData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CAdminTool_PlayerData), instance.GetType());
            uint val0 = instance.PlayerID;
        // A zero id is omitted, so a reader cannot tell zero from absent. For example, PlayerID 0
        // writes nothing, while 300 writes the field 1 header followed by a two-byte varint.
        if(val0 != default(uint))
        {
            // Variant is protobuf-net's name for the varint wire type, used here for every integer
            // and boolean field.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        }
        string val1 = instance.PlayerName;
        // Both null and empty names are skipped, so an empty name reads back as whatever the
        // target already held.
        if(val1 != null && val1 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
        byte[] val2 = instance.PlayerBlob;
        // Unlike strings, an empty but non-null array is still written, as field 3 with a zero
        // length.
        if(val2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(val2, dest);
        }
        // Extension data captured by an earlier Read is appended after the known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes what the writer above produces: field 1 into PlayerID, 2 into PlayerName and 3 into
    /// PlayerBlob. Any other number goes to extension data.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_PlayerData Read(global::Phoenix.NetProtocol.CAdminTool_PlayerData instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerData(), source);
                    uint tmp0 = source.ReadUInt32();
                    instance.PlayerID = tmp0;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerData(), source);
                    string tmp1 = source.ReadString();
                    if(tmp1 != null) instance.PlayerName = tmp1;
                    break;
                case 3:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerData(), source);
                    // AppendBytes reads the length-delimited payload and joins it onto any bytes
                    // already in PlayerBlob. A repeated field 3, or a preset blob on a supplied
                    // instance, therefore grows rather than being replaced.
                    byte[] tmp2 = global::ProtoBuf.ProtoReader.AppendBytes(instance.PlayerBlob, source);
                    if(tmp2 != null) instance.PlayerBlob = tmp2;
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerData(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerData(), source);
        return instance;
    }
    /// <summary>
    /// Writes the player id as field 1 and then each Message in the list as its own field 2 entry.
    /// A list of three therefore yields three field 2 headers, each wrapping a nested message.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages), instance.GetType());
            uint val0 = instance.PlayerID;
        if(val0 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        }
        List<global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message> val1 = instance.Messages;
        // A null list writes nothing; an empty list also writes nothing because the loop has no
        // items.
        if(val1 != null)
        {
            List<global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message> list = val1;
            foreach(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message item in list)
            {
                // Wire type String marks the entry as length-delimited, which protobuf uses for
                // nested messages as well as for text and bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-delimited region, and EndSubItem closes it with the
                // token and fixes the length prefix once the nested Write is done. The two calls
                // must stay paired around the nested Write.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the player id as field 1 and collects field 2 sub-items through the Message overload
    /// of Read.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_PlayerMessages Read(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages(), source);
                    uint tmp0 = source.ReadUInt32();
                    instance.PlayerID = tmp0;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages(), source);
                    // Starts from the instance's existing list when there is one, so decoding into
                    // an existing object adds messages after those it already holds.
                    List<global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message> tmp1 = instance.Messages ?? new List<global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message>();
                    // The field number is saved so the loop below can keep consuming consecutive
                    // field 2 entries without going back through the outer switch.
                    int fieldNumber = source.FieldNumber;
                    do
                    { 
                        List<global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message> messages = tmp1;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the nested Read build a fresh Message for each entry.
                        // It stops at the end of the sub-item, where ReadFieldHeader returns zero.
                        var message = Read((global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // EndSubItem has already returned the reader to the outer message's
                        // bounds, so TryReadFieldHeader below checks whether another field 2 entry
                        // follows directly.
                        messages.Add(message);
                        }
                    while (source.TryReadFieldHeader(fieldNumber));
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages(), source);
        return instance;
    }
    /// <summary>
    /// Writes a message as field 1 (uint timestamp), field 2 (mail type as an int32 varint) and
    /// field 3 (blob), followed by extension data.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message), instance.GetType());
            uint val0 = instance.CreateTimestamp;
        if(val0 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        }
        global::Phoenix.NetProtocol.EMailType val1 = instance.Type;
        // The type is omitted when it equals the enum's default value; any other value must be one
        // of the four listed members.
        if(val1 != default(global::Phoenix.NetProtocol.EMailType))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // Each member maps to a fixed wire number, 0 through 3, set by this switch rather than
            // by the enum's own underlying values; for example, eFreeGift is written as 2.
            switch(val1)
            {
                case global::Phoenix.NetProtocol.EMailType.eLeagueReward:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
                    break;
                case global::Phoenix.NetProtocol.EMailType.eSocialReward:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
                    break;
                case global::Phoenix.NetProtocol.EMailType.eFreeGift:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
                    break;
                case global::Phoenix.NetProtocol.EMailType.eGuildChestReward:
                    global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
                    break;
                default:
                    // A value outside the four known members raises an exception through the
                    // writer instead of being encoded.
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val1);
                    break;
            }
        }
        byte[] val2 = instance.Blob;
        if(val2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(val2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes one Message. The player-messages reader calls it inside a sub-item, so the header
    /// loop stops at the end of that sub-item.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message Read(global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message instance, global::ProtoBuf.ProtoReader source)
    {
        // Holds the decoded mail type. It is declared outside the loop, starts at the default and
        // is overwritten by each field 2 seen.
        global::Phoenix.NetProtocol.EMailType tmp1 = default(global::Phoenix.NetProtocol.EMailType);
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message(), source);
                    uint tmp0 = source.ReadUInt32();
                    instance.CreateTimestamp = tmp0;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message(), source);
                    int enumValue = source.ReadInt32();
                    // Reverses the writer's mapping: wire values 0 through 3 become the four
                    // members, so 3 becomes eGuildChestReward. Any other number raises an enum
                    // exception.
                    switch(enumValue)
{
    case 0: tmp1 = global::Phoenix.NetProtocol.EMailType.eLeagueReward; break;
    case 1: tmp1 = global::Phoenix.NetProtocol.EMailType.eSocialReward; break;
    case 2: tmp1 = global::Phoenix.NetProtocol.EMailType.eFreeGift; break;
    case 3: tmp1 = global::Phoenix.NetProtocol.EMailType.eGuildChestReward; break;
    default: source.ThrowEnumException(typeof(global::Phoenix.NetProtocol.EMailType), enumValue); break;
}
    instance.Type = tmp1;
                    break;
                case 3:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message(), source);
                    // As with the player blob, a repeated field 3 is concatenated onto the
                    // existing Blob.
                    byte[] tmp2 = global::ProtoBuf.ProtoReader.AppendBytes(instance.Blob, source);
                    if(tmp2 != null) instance.Blob = tmp2;
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message(), source);
        return instance;
    }
    /// <summary>
    /// Writes guild settings as fields 1 to 9 in order. Each field is skipped when it holds its
    /// default: zero, a null or empty string, or false. A settings object with only Name and Level
    /// set yields just fields 2 and 3, plus any extension data.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CAdminTool_SetGuildData instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Phoenix.NetProtocol.CAdminTool_SetGuildData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CAdminTool_SetGuildData), instance.GetType());
            uint val0 = instance.ID;
        if(val0 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        }
        string val1 = instance.Name;
        if(val1 != null && val1 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
        uint val2 = instance.Level;
        if(val2 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val2, dest);
        }
        uint val3 = instance.Fame;
        if(val3 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val3, dest);
        }
        uint val4 = instance.MinimumPlayerRank;
        if(val4 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val4, dest);
        }
        uint val5 = instance.MinimumCastleLevel;
        if(val5 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val5, dest);
        }
        bool val6 = instance.IsPrivate;
        // Only true is written; false is the default and is left off the wire.
        if(val6)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val6, dest);
        }
        string val7 = instance.Message;
        if(val7 != null && val7 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val7, dest);
        }
        ulong val8 = instance.Banner;
        // Banner is the only 64-bit field here and is written as an unsigned varint of up to ten
        // bytes.
        if(val8 != default(ulong))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(val8, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads fields 1 to 9 into the matching properties. Fields that are not present keep the
    /// values of a supplied instance, so reading a message that omits IsPrivate never resets it to
    /// false.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_SetGuildData Read(global::Phoenix.NetProtocol.CAdminTool_SetGuildData instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    uint tmp0 = source.ReadUInt32();
                    instance.ID = tmp0;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    string tmp1 = source.ReadString();
                    if(tmp1 != null) instance.Name = tmp1;
                    break;
                case 3:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    uint tmp2 = source.ReadUInt32();
                    instance.Level = tmp2;
                    break;
                case 4:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    uint tmp3 = source.ReadUInt32();
                    instance.Fame = tmp3;
                    break;
                case 5:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    uint tmp4 = source.ReadUInt32();
                    instance.MinimumPlayerRank = tmp4;
                    break;
                case 6:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    uint tmp5 = source.ReadUInt32();
                    instance.MinimumCastleLevel = tmp5;
                    break;
                case 7:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    // ReadBoolean decodes a varint; the writer above only ever sends true for this
                    // field.
                    bool tmp6 = source.ReadBoolean();
                    instance.IsPrivate = tmp6;
                    break;
                case 8:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    string tmp7 = source.ReadString();
                    if(tmp7 != null) instance.Message = tmp7;
                    break;
                case 9:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    ulong tmp8 = source.ReadUInt64();
                    instance.Banner = tmp8;
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetGuildData(), source);
        return instance;
    }
    /// <summary>
    /// Uses the same wire layout as the player data writer: uint id as field 1, name as field 2 and
    /// blob as field 3, with the same rules for skipping defaults.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CAdminTool_SetPlayerData instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Phoenix.NetProtocol.CAdminTool_SetPlayerData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CAdminTool_SetPlayerData), instance.GetType());
            uint val0 = instance.PlayerID;
        if(val0 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        }
        string val1 = instance.PlayerName;
        if(val1 != null && val1 != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val1, dest);
        }
        byte[] val2 = instance.PlayerBlob;
        if(val2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(val2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Decodes like the player data reader, including the blob concatenation for a repeated field
    /// 3.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_SetPlayerData Read(global::Phoenix.NetProtocol.CAdminTool_SetPlayerData instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerData(), source);
                    uint tmp0 = source.ReadUInt32();
                    instance.PlayerID = tmp0;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerData(), source);
                    string tmp1 = source.ReadString();
                    if(tmp1 != null) instance.PlayerName = tmp1;
                    break;
                case 3:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerData(), source);
                    byte[] tmp2 = global::ProtoBuf.ProtoReader.AppendBytes(instance.PlayerBlob, source);
                    if(tmp2 != null) instance.PlayerBlob = tmp2;
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerData(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerData(), source);
        return instance;
    }
    /// <summary>
    /// Writes two unsigned varints, the player id as field 1 and the guild id as field 2, each
    /// omitted when zero. With both at zero, the output holds only extension data, if there is any.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(instance.GetType() != typeof(global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild), instance.GetType());
            uint val0 = instance.PlayerId;
        if(val0 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val0, dest);
        }
        uint val1 = instance.GuildId;
        if(val1 != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val1, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the two ids back. Because zero ids are never sent, a message carrying neither field
    /// still returns an instance whose ids keep their prior or initial values.
    /// </summary>
    private static global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild Read(global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild(), source);
                    uint tmp0 = source.ReadUInt32();
                    instance.PlayerId = tmp0;
                    break;
                case 2:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild(), source);
                    uint tmp1 = source.ReadUInt32();
                    instance.GuildId = tmp1;
                    break;
                default:
                    if(instance == null)global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild(), source);
                    source.AppendExtensionData(instance);
                    break;
            }
        if(instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Phoenix.NetProtocol.CAdminTool_SetPlayerGuild(), source);
        return instance;
    }
}
