/*
 * Encodes four network message types into protobuf wire format with the low-level protobuf-net
 * ProtoWriter and ProtoReader API, and decodes three of them back. Each Write checks that the
 * object is exactly the declared type, then emits its fields in ascending field-number order.
 * Nested messages are handed to the matching Write or Read overload inside a
 * StartSubItem/EndSubItem pair, which frames them as length-prefixed sub-messages. Each Read loops
 * over field headers and creates its result object only when needed. Field numbers it does not
 * recognise go into extension data, and each Write appends that extension data back at the end, so
 * unknown fields survive a read-then-write cycle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : TypeModel {
    #region Read/Write methods
    /// <summary>
    /// Emits fields 1 to 18 in numeric order. Fields 1, 2, 4, 6, 7, 8, 10 and 11 are always
    /// written, even when zero or false. Fields 3, 5 and 9 are left out when null. Fields 12 to 18
    /// are left out when they hold their type's default, so a reader sees them as absent rather
    /// than zero.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_PlayerGuildData obj, ProtoWriter dest) {
        // Only the exact type is accepted. A derived instance is rejected instead of being
        // written, because this method knows only the base type's fields and would silently drop
        // the extra ones.
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerGuildData))
            TypeModel.ThrowUnexpectedSubtype(typeof (Phoenix.NetProtocol.CServer_PlayerGuildData), obj.GetType());
        { // GuildId
            uint val = obj.GuildId;
            // A field header is the varint (fieldNumber << 3) | wireType. Field 1 with Variant (0)
            // is the single byte 0x08, and a GuildId of 300 then follows as the two varint bytes
            // 0xAC 0x02.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // PlayerGuildRank
            uint val = obj.PlayerGuildRank;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        					
        { // SessionInfo
            // A null SessionInfo writes nothing at all, so the receiver keeps whatever SessionInfo
            // it already had or its constructor default.
            Phoenix.NetProtocol.CSessionInfo val = obj.SessionInfo;
            if (val != null) {
                // WireType.String here means length-delimited. Field 3 gives the header byte (3 <<
                // 3) | 2 = 0x1A, and the nested message's byte length follows it.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                // The token from StartSubItem must be passed to the matching EndSubItem after the
                // nested Write. That call is where the nested message's length is fixed, so the
                // two calls must always be paired and never interleaved.
                SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                            Write(val, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { // Level
            uint val = obj.Level;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // Name
            string val = obj.Name;
            if (val != null) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        { // MinPlayerRank
            uint val = obj.MinPlayerRank;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // MinCastleLevel
            uint val = obj.MinCastleLevel;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // Banner
            // Banner is a 64-bit value encoded as a varint, so it takes from 1 byte (values below
            // 128) up to 10 bytes when the top bits are set.
            ulong val = obj.Banner;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteUInt64(val, dest);
        }
        { // Message
            string val = obj.Message;
            if (val != null) {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        { // Private
            bool val = obj.Private;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            // A bool goes out as the varint 0 or 1. It is written even when false, unlike the
            // default-checked fields further down.
            ProtoWriter.WriteBoolean(val, dest);
        }
        { // Members
            uint val = obj.Members;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }	
        { // GuildFame
            uint val = obj.GuildFame;
            // The default check means a GuildFame of 0 produces no bytes. When Read later merges
            // into an existing object, the missing field leaves the previous value in place
            // instead of resetting it to 0.
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }	
        { // ChestState
            uint val = obj.ChestState;
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }	
        { // ChestOpenTime
            // ChestOpenTime is a signed 64-bit varint with no zigzag encoding, so any negative
            // value takes the full 10 bytes on the wire, while 0 is skipped entirely by the check
            // above.
            long val = obj.ChestOpenTime;
            if (val != default(long)) {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }	
        { // PlayerId
            // PlayerId is a signed 32-bit value written as a plain varint. Under the protobuf wire
            // rules a negative int32 is sign-extended and also takes 10 bytes.
            int val = obj.PlayerId;
            if (val != default(int)) {
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
                ProtoWriter.WriteInt32(val, dest);
            }
        }	
        { // MaxMembers
            uint val = obj.MaxMembers;
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }	
        { // MaxOfficers
            uint val = obj.MaxOfficers;
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }	
        { // XP
            uint val = obj.XP;
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }
        // Writes back any unrecognised fields that an earlier Read stored on this object. They
        // come after all known fields, so their original position relative to the known fields is
        // not kept.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes fields until the reader reports no more headers, merging into obj when it is given
    /// and creating a new instance otherwise. The returned object is never null.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_PlayerGuildData Read(Phoenix.NetProtocol.CServer_PlayerGuildData obj, ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current sub-message or stream, which ends
        // the loop. Fields may arrive in any order, and a repeated scalar field simply overwrites
        // the property, so the last occurrence wins.
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
                case 1: // GuildId
                    // The object is created on the first field that needs it. NoteObject registers
                    // the new instance with the reader as soon as it exists, before any of its
                    // fields are filled.
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.GuildId = val;
                    }
                    continue;
                case 2: // PlayerGuildRank
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.PlayerGuildRank = val;
                    }
                    continue;
                					
                case 3: // SessionInfo
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        // The existing SessionInfo is passed in, so a second occurrence of field
                        // 3, or a read into a populated object, merges into that instance rather
                        // than replacing it.
                        Phoenix.NetProtocol.CSessionInfo oldVal = obj.SessionInfo;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Phoenix.NetProtocol.CSessionInfo newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        // The property is assigned only when the nested Read returned an object.
                        // Because the nested Read is given the old value, it returns that same
                        // instance when one already existed.
                        if(newVal != null) obj.SessionInfo = newVal;
                    }
                    continue;
                case 4: // Level
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.Level = val;
                    }
                    continue;
                case 5: // Name
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        string val = source.ReadString();
                        // A null result leaves the existing Name untouched. A zero-length string
                        // on the wire is not null, so it does replace the old Name.
                        if (val != null) obj.Name= val;
                    }
                    continue;
                case 6: // MinPlayerRank
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.MinPlayerRank = val;
                    }
                    continue;
                case 7: // MinCastleLevel
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.MinCastleLevel = val;
                    }
                    continue;
                case 8: // Banner
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        ulong val = source.ReadUInt64();
                        obj.Banner = val;
                    }
                    continue;
                case 9: // Message
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        string val = source.ReadString();
                        if (val != null) obj.Message= val;
                    }
                    continue;
                case 10: // Private
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        // Any non-zero varint is read as true. That matches the 0 or 1 that Write
                        // emits for field 10.
                        bool val = source.ReadBoolean();
                        obj.Private = val;
                    }
                    continue;
                case 11: // Members
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.Members = val;
                    }
                    continue;
                					
                case 12: // GuildFame
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.GuildFame = val;
                    }
                    continue;
                case 13: // ChestState
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.ChestState = val;
                    }
                    continue;
                case 14: // ChestOpenTime
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        // Values come back as the same signed 64-bit varint Write produced, so a
                        // negative ChestOpenTime round-trips intact.
                        long val = source.ReadInt64();
                        obj.ChestOpenTime = val;
                    }
                    continue;
                case 15: // PlayerId
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        int val = source.ReadInt32();
                        obj.PlayerId = val;
                    }
                    continue;
                case 16: // MaxMembers
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.MaxMembers = val;
                    }
                    continue;
                case 17: // MaxOfficers
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.MaxOfficers = val;
                    }
                    continue;
                case 18: // XP
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.XP = val;
                    }
                    continue;
            }
            // Reached only for field numbers with no case above. The field's raw bytes are kept on
            // the object as extension data, and the matching Write re-emits them.
            if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
            source.AppendExtensionData(obj);
        }
        // With no fields at all, for example an empty sub-message, this still returns a fresh
        // instance rather than null.
        if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerGuildData(), source); }
        return obj;
    }
    /// <summary>
    /// Writes fields 1, 2, 4 and 5. Field number 3 is never emitted for this type, and field 5
    /// repeats once per list element.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_PlayerLeagueData obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerLeagueData))
            TypeModel.ThrowUnexpectedSubtype(typeof (Phoenix.NetProtocol.CServer_PlayerLeagueData), obj.GetType());
        { // SessionInfo
            Phoenix.NetProtocol.CSessionInfo val = obj.SessionInfo;
            if (val != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                            Write(val, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { // PlayerId
            // PlayerId here is unsigned and always written, unlike the signed, default-skipped
            // PlayerId in the guild data.
            uint val = obj.PlayerId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }			
        { // Current
            bool val = obj.Current;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(val, dest);
        }	
        { // LeagueEntries
            // LeagueEntries is a non-packed repeated field. A null list and an empty list both
            // produce no bytes, so a reader cannot tell them apart.
            List<Phoenix.NetProtocol.LeagueEntry> val = obj.LeagueEntries;
            if (val != null) {
                foreach (var valItem in val) {
                    // Each element gets its own field-5 header and length prefix. A list of three
                    // entries therefore appears on the wire as three separate field-5 records, in
                    // list order.
                    ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(valItem, dest);
                                Write(valItem, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
    	    }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Same merge-or-create loop as the guild reader. The repeated field 5, however, is drained
    /// with a nested loop rather than one item per outer pass.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_PlayerLeagueData Read(Phoenix.NetProtocol.CServer_PlayerLeagueData obj, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
                case 1: // SessionInfo
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueData(), source); }
                    {
                        Phoenix.NetProtocol.CSessionInfo oldVal = obj.SessionInfo;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Phoenix.NetProtocol.CSessionInfo newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        if(newVal != null) obj.SessionInfo = newVal;
                    }
                    continue;
                case 2: // PlayerId
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueData(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.PlayerId = val;
                    }
                    continue;
                // The switch has no case 3, so a field 3 arriving on the wire falls through to
                // extension data.
                case 4: // Current
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueData(), source); }
                    {
                        bool val = source.ReadBoolean();
                        obj.Current = val;
                    }
                    continue;
                case 5: // LeagueEntries
                    {
                        if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueData(), source); }
                        // New entries are added to the list already held by the object, so reading
                        // into a populated object extends its list rather than replacing it.
                        List<Phoenix.NetProtocol.LeagueEntry> oldVal = obj.LeagueEntries;
                        if (oldVal == null) { oldVal = new List<Phoenix.NetProtocol.LeagueEntry>(); }
                        // Captures the current field number so the loop below keeps consuming only
                        // further headers with that same number.
                        int field = source.FieldNumber;
                        // TryReadFieldHeader advances only when the next header is also field 5.
                        // Consecutive entries are read here in one pass. A different header is
                        // left for the outer ReadFieldHeader, and later field-5 records that are
                        // not adjacent re-enter this case and keep appending.
                        do {
                            List<Phoenix.NetProtocol.LeagueEntry> newVal = oldVal;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Each element is read from default, so every entry is a new object
                            // built only from its own sub-message bytes.
                            Phoenix.NetProtocol.LeagueEntry newValItem = Read(default(Phoenix.NetProtocol.LeagueEntry), source);
                            ProtoReader.EndSubItem(token, source);
                            newVal.Add(newValItem);
                        } while (source.TryReadFieldHeader(field));
                    }
                    continue;
            }
            if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueData(), source); }
            source.AppendExtensionData(obj);
        }
        if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueData(), source); }
        return obj;
    }
    /// <summary>
    /// Writes fields 1 to 11. Fields 2 to 7 are always emitted; 8 to 11 are left out at their
    /// default and SessionInfo is left out when null.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CServer_PlayerLeagueDetails obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerLeagueDetails))
            TypeModel.ThrowUnexpectedSubtype(typeof (Phoenix.NetProtocol.CServer_PlayerLeagueDetails), obj.GetType());
        { // SessionInfo
            Phoenix.NetProtocol.CSessionInfo val = obj.SessionInfo;
            if (val != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(val, dest);
                            Write(val, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        { // LeagueId
            uint val = obj.LeagueId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // LeagueType
            uint val = obj.LeagueType;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // LeagueStartTime
            // LeagueStartTime is an unsigned 32-bit varint, so it only holds values from 0 to
            // 4294967295.
            uint val = obj.LeagueStartTime;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // SeasonNumber
            uint val = obj.SeasonNumber;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // SeasonDuration
            uint val = obj.SeasonDuration;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // SeasonCooldown
            uint val = obj.SeasonCooldown;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(val, dest);
        }
        { // PreviousLeagueType
            uint val = obj.PreviousLeagueType;
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }
        { // LeagueSize
            uint val = obj.LeagueSize;
            if (val != default(uint)) {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(val, dest);
            }
        }
        { // TopRatio
            // Floats are compared with != against 0.0f. Both 0.0f and -0.0f compare equal to it
            // and are skipped, while NaN never compares equal, so a NaN is always written.
            float val = obj.TopRatio;
            if (val != default(float)) {
                // Fixed32 is wire type 5, so field 10 gets the header byte (10 << 3) | 5 = 0x55,
                // followed by exactly 4 bytes of little-endian IEEE 754 float.
                ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(val, dest);
            }
        }
        { // BottomRatio
            float val = obj.BottomRatio;
            if (val != default(float)) {
                ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, dest);
                ProtoWriter.WriteSingle(val, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Mirrors the details Write, one case per field from 1 to 11. Every scalar is a plain
    /// assignment, so a later duplicate overwrites an earlier one.
    /// </summary>
    private static Phoenix.NetProtocol.CServer_PlayerLeagueDetails Read(Phoenix.NetProtocol.CServer_PlayerLeagueDetails obj, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            switch(num) {
                case 1: // SessionInfo
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        Phoenix.NetProtocol.CSessionInfo oldVal = obj.SessionInfo;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Phoenix.NetProtocol.CSessionInfo newVal = Read(oldVal, source);
                        ProtoReader.EndSubItem(token, source);
                        if(newVal != null) obj.SessionInfo = newVal;
                    }
                    continue;
                case 2: // LeagueId
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.LeagueId = val;
                    }
                    continue;
                case 3: // LeagueType
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.LeagueType = val;
                    }
                    continue;
                case 4: // LeagueStartTime
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.LeagueStartTime = val;
                    }
                    continue;
                case 5: // SeasonNumber
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.SeasonNumber = val;
                    }
                    continue;
                case 6: // SeasonDuration
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.SeasonDuration = val;
                    }
                    continue;
                case 7: // SeasonCooldown
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.SeasonCooldown = val;
                    }
                    continue;
                case 8: // PreviousLeagueType
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.PreviousLeagueType = val;
                    }
                    continue;
                case 9: // LeagueSize
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        uint val = source.ReadUInt32();
                        obj.LeagueSize = val;
                    }
                    continue;
                case 10: // TopRatio
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        // ReadSingle reads the 4 fixed bytes written by WriteSingle. A field 10
                        // that is absent leaves TopRatio at whatever the object already held.
                        float val = source.ReadSingle();
                        obj.TopRatio = val;
                    }
                    continue;
                case 11: // BottomRatio
                    if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
                    {
                        float val = source.ReadSingle();
                        obj.BottomRatio = val;
                    }
                    continue;
            }
            if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
            // Any field number above 11 or equal to 0 from an unexpected source that still yields
            // a header ends up here as extension data rather than being dropped.
            source.AppendExtensionData(obj);
        }
        if(obj == null) { ProtoReader.NoteObject(obj = new Phoenix.NetProtocol.CServer_PlayerLeagueDetails(), source); }
        return obj;
    }
		/// <summary>
		/// Writes SessionInfo as field 1 and each mail item as its own field-2 sub-message, in list
		/// order, followed by any extension data.
		/// </summary>
		private static void Write(Phoenix.NetProtocol.CServer_PlayerMailList obj, ProtoWriter dest) {
			if (obj.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerMailList))
				TypeModel.ThrowUnexpectedSubtype(typeof (Phoenix.NetProtocol.CServer_PlayerMailList), obj.GetType());
					{ // SessionInfo
						Phoenix.NetProtocol.CSessionInfo val = obj.SessionInfo;
						if (val != null) {
							ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
							SubItemToken token = ProtoWriter.StartSubItem(val, dest);
							Write(val, dest);
							ProtoWriter.EndSubItem(token, dest);
						}
					}
					{ // MailList
						// A null or empty MailList writes nothing, so the message then carries no
						// field-2 records at all.
						List<Phoenix.NetProtocol.MailItem> val = obj.MailList;
						if (val != null) {
							foreach (var valItem in val) {
								// Each mail item is framed separately with header byte (2 << 3) |
								// 2 = 0x12 and its own length, the same non-packed layout used for
								// LeagueEntries.
								ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
								SubItemToken token = ProtoWriter.StartSubItem(valItem, dest);
							Write(valItem, dest);
								ProtoWriter.EndSubItem(token, dest);
							}
						}
					}
			// Extension data is appended after the mail items, so unknown fields from an earlier
			// read come last in the output.
			ProtoWriter.AppendExtensionData(obj, dest);
		}

        #endregion
}
