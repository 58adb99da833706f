public sealed partial class PhoenixSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Maps the 32-bit integer at the reader's current position onto an EMessageType member through
    /// a switch that lists every accepted code; the first parameter carries no data and only
    /// selects this overload among the Read methods.
    /// </summary>
    private static global::Phoenix.NetProtocol.EMessageType Read(global::Phoenix.NetProtocol.EMessageType _, global::ProtoBuf.ProtoReader source)
    {
        // The switch's default branch calls a method rather than using a throw statement, so the
        // compiler cannot see that it leaves; this initialisation is what lets the return below
        // compile.
        global::Phoenix.NetProtocol.EMessageType __result = default;
        // The code comes off the wire as a signed varint, so a negative number or anything above
        // the listed range arrives here intact and can only be rejected by the switch.
        int value = source.ReadInt32();
        // Cases run in rising numeric order, and the ranges have holes: codes such as 263, 811 and
        // every value from 847 through 862 have no case, so they reach the default branch exactly
        // like a value never seen before, e.g. a payload of 263 is rejected even though 262 and
        // 264 are accepted.
        switch (value)
        {
            case 1: __result = global::Phoenix.NetProtocol.EMessageType.eServer_ChannelDisabled; break;
            case 257: __result = global::Phoenix.NetProtocol.EMessageType.eClient_Hello; break;
            case 258: __result = global::Phoenix.NetProtocol.EMessageType.eServer_Hello; break;
            case 259: __result = global::Phoenix.NetProtocol.EMessageType.eServer_WrongClient; break;
            case 260: __result = global::Phoenix.NetProtocol.EMessageType.eClient_TryLogin; break;
            case 261: __result = global::Phoenix.NetProtocol.EMessageType.eServer_LoginSucceeded; break;
            case 262: __result = global::Phoenix.NetProtocol.EMessageType.eServer_LoginFailed; break;
            case 264: __result = global::Phoenix.NetProtocol.EMessageType.eServer_Maintenance; break;
            case 265: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PreMaintenance; break;
            case 266: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GenerateMergingCode; break;
            case 267: __result = global::Phoenix.NetProtocol.EMessageType.eServer_MergingCode; break;
            case 268: __result = global::Phoenix.NetProtocol.EMessageType.eClient_ApproveMerging; break;
            case 269: __result = global::Phoenix.NetProtocol.EMessageType.eServer_MergeAccountsResult; break;
            case 270: __result = global::Phoenix.NetProtocol.EMessageType.eClient_SendMergeCode; break;
            case 271: __result = global::Phoenix.NetProtocol.EMessageType.eServer_MergeTryResult; break;
            case 513: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetPlayerBlob; break;
            case 514: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerBlob; break;
            case 515: __result = global::Phoenix.NetProtocol.EMessageType.eServer_UpdateResources; break;
            case 516: __result = global::Phoenix.NetProtocol.EMessageType.eServer_ProductRecived; break;
            case 517: __result = global::Phoenix.NetProtocol.EMessageType.eServer_AsyncPvPLock; break;
            case 518: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GetPlayerSummary; break;
            case 519: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerSummary; break;
            case 520: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerGetRunesResult; break;
            case 521: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerGetSoloRewards; break;
            case 522: __result = global::Phoenix.NetProtocol.EMessageType.eClient_ExecCommand; break;
            case 523: __result = global::Phoenix.NetProtocol.EMessageType.eClient_BattleResult; break;
            case 524: __result = global::Phoenix.NetProtocol.EMessageType.eClient_SendSocialGifts; break;
            case 525: __result = global::Phoenix.NetProtocol.EMessageType.eClient_ResetGuildChest; break;
            case 769: __result = global::Phoenix.NetProtocol.EMessageType.eClient_PvPGetRandomPlayerBlob; break;
            case 770: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PvPPlayerBlob; break;
            case 771: __result = global::Phoenix.NetProtocol.EMessageType.eClient_PvPSendReplay; break;
            case 772: __result = global::Phoenix.NetProtocol.EMessageType.eClient_PvPGetReplay; break;
            case 773: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PvPReplay; break;
            case 774: __result = global::Phoenix.NetProtocol.EMessageType.eClient_PvPGetBattlesLog; break;
            case 775: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PvPBattlesLog; break;
            case 776: __result = global::Phoenix.NetProtocol.EMessageType.eClient_PvPStartBattle; break;
            case 777: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PvPBattleStarted; break;
            case 778: __result = global::Phoenix.NetProtocol.EMessageType.eClient_PvPBattleOponent; break;
            case 779: __result = global::Phoenix.NetProtocol.EMessageType.eServer_UpdateProtectionTime; break;
            case 780: __result = global::Phoenix.NetProtocol.EMessageType.eClient_CreateGuild; break;
            case 781: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildCreated; break;
            case 782: __result = global::Phoenix.NetProtocol.EMessageType.eClient_DisbandGuild; break;
            case 783: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildDisbanded; break;
            case 784: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetPlayerGuild; break;
            case 785: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerGuildData; break;
            case 786: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildRemoveMember; break;
            case 787: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildMemberRemoved; break;
            case 788: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildPromoteMember; break;
            case 789: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildMemberPromoted; break;
            case 790: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildDemoteMember; break;
            case 791: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildMemberDemoted; break;
            case 792: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildSendRequest; break;
            case 793: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildRequestSend; break;
            case 794: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildAcceptRequest; break;
            case 795: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildRequestAccepted; break;
            case 796: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildRejectRequest; break;
            case 797: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildRequestRejected; break;
            case 798: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildGetPendingRequests; break;
            case 799: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildPendingRequests; break;
            case 800: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildGetMembers; break;
            case 801: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildMembers; break;
            case 802: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildSearchResult; break;
            case 803: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildSearchData; break;
            case 804: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildSearchRequest; break;
            case 805: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildPlayer; break;
            case 806: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GetGuildPlayerResult; break;
            case 807: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildPlayerFame; break;
            case 808: __result = global::Phoenix.NetProtocol.EMessageType.eClient_OpenGuildChest; break;
            case 809: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildPlayerFameResult; break;
            case 810: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildFame; break;
            case 812: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildChestState; break;
            case 813: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildChestStateResult; break;
            case 814: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildGetPlayerGuildReq; break;
            case 815: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildPlayerReqResult; break;
            case 816: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildChestOpened; break;
            case 817: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetChatPassword; break;
            case 818: __result = global::Phoenix.NetProtocol.EMessageType.eServer_ChatPasswordResult; break;
            case 819: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildLeave; break;
            case 820: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildChangeOptions; break;
            case 821: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildOptionsChanged; break;
            case 822: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildPlayerGetGuildReq; break;
            case 823: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildPlayerGetGuildReqResult; break;
            case 824: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GuildPlayerCancelGuildReq; break;
            case 825: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetPlayerMailList; break;
            case 826: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerMailList; break;
            case 827: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetPlayerLeagueData; break;
            case 828: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerLeagueData; break;
            case 829: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetPlayerGlobalRankData; break;
            case 830: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerGlobalRankData; break;
            case 831: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildGlobalRankData; break;
            case 832: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildGlobalRankData; break;
            case 833: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetPlayerLeagueDetails; break;
            case 834: __result = global::Phoenix.NetProtocol.EMessageType.eServer_PlayerLeagueDetails; break;
            case 835: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetSummonersCampDetails; break;
            case 836: __result = global::Phoenix.NetProtocol.EMessageType.eServer_SummonersCampDetails; break;
            case 837: __result = global::Phoenix.NetProtocol.EMessageType.eClient_SummonersCampRecruit; break;
            case 838: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetSocialRecipients; break;
            case 839: __result = global::Phoenix.NetProtocol.EMessageType.eServer_SocialRecipients; break;
            case 840: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetCallToArmsStatus; break;
            case 841: __result = global::Phoenix.NetProtocol.EMessageType.eServer_CallToArmsStatus; break;
            case 842: __result = global::Phoenix.NetProtocol.EMessageType.eClient_SendCallToArms; break;
            case 843: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildProperties; break;
            case 844: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildProperties; break;
            case 845: __result = global::Phoenix.NetProtocol.EMessageType.eClient_GetGuildTasks; break;
            case 846: __result = global::Phoenix.NetProtocol.EMessageType.eServer_GuildTasks; break;
            case 863: __result = global::Phoenix.NetProtocol.EMessageType.eClient_UseCallToArms; break;
            case 4097: __result = global::Phoenix.NetProtocol.EMessageType.eInternal_ClientMessage; break;
            case 8193: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_ClientConnected; break;
            case 8194: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_ClientDisconnected; break;
            case 8195: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_GetPlayerData; break;
            case 8196: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_PlayerData; break;
            case 8197: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_SetPlayerData; break;
            case 8198: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_DisconnectClient; break;
            case 8199: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_FindPlayerById; break;
            case 8200: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_FindPlayerByName; break;
            case 8201: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_FindPlayerResult; break;
            case 8202: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_Authorize; break;
            case 8203: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_AuthorizeResult; break;
            case 8204: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_FindGuildById; break;
            case 8205: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_FindGuildByName; break;
            case 8206: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_FindGuildResult; break;
            case 8207: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_GetGuildData; break;
            case 8208: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_GuildData; break;
            case 8209: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_SetGuildData; break;
            case 8210: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_SetPlayerGuild; break;
            case 8211: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_GetPlayerMessages; break;
            case 8212: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_PlayerMessages; break;
            case 8213: __result = global::Phoenix.NetProtocol.EMessageType.eAdminTool_CreatePlayerMessage; break;
            case 65281: __result = global::Phoenix.NetProtocol.EMessageType.eClient_Ping; break;
            case 65282: __result = global::Phoenix.NetProtocol.EMessageType.eServer_Pong; break;
            case 65283: __result = global::Phoenix.NetProtocol.EMessageType.eClient_KeepAlive; break;
            case 65284: __result = global::Phoenix.NetProtocol.EMessageType.eServer_Disconnect; break;
            // Any code without a case ends here; the reader reports the enum type together with
            // the raw integer, so an unknown value such as 263 surfaces as an error instead of
            // being turned into some default member.
            default: source.ThrowEnumException(typeof(global::Phoenix.NetProtocol.EMessageType), value); break;
        }
        // Reached only for a listed code; new codes added to EMessageType must also gain a case
        // above or they will be rejected on read.
        return __result;
    }
    /// <summary>
    /// Writes an EMessageType as field 1 with its declared value, the same codes the Read above
    /// accepts; a value that is no declared member throws.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.EMessageType value, global::ProtoBuf.ProtoWriter dest)
    {
        // The field header goes out first, before the value check, as field 1 with varint wire
        // type; on the wire that is the single tag byte 0x08 followed by the varint of the code.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Enum.IsDefined checks the exact numeric value against the declared members, so a
        // combined or cast value such as (EMessageType)263 fails here and is not written as a
        // number.
        if (global::System.Enum.IsDefined(typeof(global::Phoenix.NetProtocol.EMessageType), value))
            global::ProtoBuf.ProtoWriter.WriteInt32((int)value, dest);
        else
            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
    }
    /// <summary>
    /// Writes a GlobalGuildEntry as five numbered fields followed by any extension data, the layout
    /// the matching Read below consumes; the numeric fields are written unconditionally, so a zero
    /// still costs one tag byte and one value byte.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.GlobalGuildEntry obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted: a subclass instance would carry members this writer
        // knows nothing about, so it is refused by reference comparison of the Type objects rather
        // than being silently truncated to the base fields.
        if((object)obj.GetType() != (object)typeof(global::Phoenix.NetProtocol.GlobalGuildEntry)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.GlobalGuildEntry), obj.GetType());
        uint guildId = obj.GuildId;
        // Field 1 is always emitted, even when GuildId is 0, so a reader always sees an explicit
        // id.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(guildId, dest);
        string guildName = obj.GuildName;
        // A null GuildName produces no field 2 at all, while an empty string is still written as a
        // zero-length field; the two are therefore distinguishable after a round trip.
        if(guildName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(guildName, dest);
        }
        uint totalFame = obj.TotalFame;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(totalFame, dest);
        uint members = obj.Members;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(members, dest);
        // Banner is the only 64-bit value here; WriteUInt64 uses a varint, so small banners take
        // few bytes and large ones up to ten.
        ulong banner = obj.Banner;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt64(banner, dest);

        // Re-emits unknown fields that the Read method stored on this object, so data from a newer
        // peer survives being read and written back; it must come after the known fields to keep
        // their order stable.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads fields until the reader reports no further header; the object is created only when the
    /// first field arrives, or after the loop if there were none, so the method never returns null.
    /// When a non-null obj is passed in, fields are merged into it and any field absent from the
    /// wire keeps its earlier value.
    /// </summary>
    private static global::Phoenix.NetProtocol.GlobalGuildEntry Read(global::Phoenix.NetProtocol.GlobalGuildEntry obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields a positive field number per field and zero or less at the end of
        // the message, which ends the loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // One scratch variable serves every 32-bit case; it is assigned fresh in each case
            // before use, so no value leaks between fields.
            uint value;
            switch (fieldNumber)
            {
                case 1:
                    // Each case creates the object on demand and registers it with the reader
                    // through NoteObject before reading the value, keeping the reader's object
                    // tracking consistent with the instance being filled.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
                    value = source.ReadUInt32();
                    // A field number that repeats simply overwrites: a message carrying field 1 as
                    // 5 and then as 9 ends with GuildId 9.
                    obj.GuildId = value;
                    break;

                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
                    string guildName = source.ReadString();
                    // The null guard keeps an existing GuildName when the reader hands back null,
                    // instead of clearing it.
                    if(guildName != null) obj.GuildName = guildName;
                    break;

                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
                    value = source.ReadUInt32();
                    obj.TotalFame = value;
                    break;

                case 4:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
                    value = source.ReadUInt32();
                    obj.Members = value;
                    break;

                case 5:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
                    ulong banner = source.ReadUInt64();
                    obj.Banner = banner;
                    break;

                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
                    // Unknown field numbers are not skipped but stored on the object, which the
                    // Write method later appends so they reach the next receiver unchanged.
                    source.AppendExtensionData(obj);
                    break;
            }
        }

        // Covers an empty message: with no fields read, a fresh, registered instance is still
        // returned rather than null.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalGuildEntry(), source);
        return obj;
    }
    /// <summary>
    /// Same layout scheme as the guild entry: id, name and two counters as fields 1 to 4, then an
    /// optional guild name as field 5 and finally any extension data.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.GlobalPlayerEntry obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Rejects subclasses by exact type comparison, as in the guild entry writer.
        if((object)obj.GetType() != (object)typeof(global::Phoenix.NetProtocol.GlobalPlayerEntry)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.GlobalPlayerEntry), obj.GetType());
        uint playerId = obj.PlayerId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(playerId, dest);
        string playerName = obj.PlayerName;
        // A null PlayerName omits field 2, but an empty PlayerName is still written as a
        // zero-length string.
        if(playerName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(playerName, dest);
        }
        uint badges = obj.Badges;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(badges, dest);
        uint leagueType = obj.LeagueType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(leagueType, dest);
        string guildName = obj.GuildName;
        // Unlike PlayerName, GuildName is dropped both when null and when empty, so a player with
        // GuildName "" is read back into a fresh object with whatever GuildName that object starts
        // with, not necessarily "".
        if(guildName != null && guildName != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(guildName, dest);
        }

        // Unknown fields collected by the Read below are emitted last, after field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Fills a GlobalPlayerEntry field by field, creating it lazily on the first field or after an
    /// empty message, and merges into a caller-supplied instance when one is passed.
    /// </summary>
    private static global::Phoenix.NetProtocol.GlobalPlayerEntry Read(global::Phoenix.NetProtocol.GlobalPlayerEntry obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            uint value;
            switch (fieldNumber)
            {
                case 1:
                    // Lazy creation plus NoteObject happens in every case so whichever field
                    // arrives first allocates the object; wire order of fields therefore does not
                    // matter.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
                    value = source.ReadUInt32();
                    // Repeated occurrences of a field overwrite, so the last PlayerId on the wire
                    // wins.
                    obj.PlayerId = value;
                    break;

                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
                    string playerName = source.ReadString();
                    if(playerName != null) obj.PlayerName = playerName;
                    break;

                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
                    value = source.ReadUInt32();
                    obj.Badges = value;
                    break;

                case 4:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
                    value = source.ReadUInt32();
                    obj.LeagueType = value;
                    break;

                case 5:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
                    string guildName = source.ReadString();
                    // A null result leaves GuildName as it was; because the writer omits empty
                    // names, an absent field 5 is the normal case for a player with no guild name.
                    if(guildName != null) obj.GuildName = guildName;
                    break;

                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
                    // Unrecognised fields go to the object's extension data for later re-emission
                    // by the writer.
                    source.AppendExtensionData(obj);
                    break;
            }
        }

        // Guarantees a non-null result for a message with no fields.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GlobalPlayerEntry(), source);
        return obj;
    }
    /// <summary>
    /// Writes a GuildMember with fields 1 and 2 always present, field 3 only when Name is non-null,
    /// and fields 4 to 7 only when non-zero. For PlayerId 42, GuildRank 1, Name null, FameTotal 300
    /// and the rest zero, the bytes are 08 2A 10 01 28 AC 02: tag 0x28 is field 5 shifted left
    /// three with wire type 0, and 300 becomes the two-byte varint AC 02.
    /// </summary>
    private static void Write(global::Phoenix.NetProtocol.GuildMember obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Exact type match is required; a subclass instance is rejected rather than written as a
        // plain GuildMember.
        if((object)obj.GetType() != (object)typeof(global::Phoenix.NetProtocol.GuildMember)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.GuildMember), obj.GetType());
        uint playerId = obj.PlayerId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(playerId, dest);
        // GuildRank is written even when it is 0, unlike the counters after it, so a reader can
        // always see the rank explicitly.
        uint guildRank = obj.GuildRank;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(guildRank, dest);
        string name = obj.Name;
        if(name != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        uint fame = obj.Fame;
        // Zero counters are skipped: a member whose Fame is 0 produces no field 4, so reading into
        // a fresh object leaves Fame at whatever the constructor set, and merging into an existing
        // object leaves its old Fame untouched.
        if(fame != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(fame, dest);
        }
        uint fameTotal = obj.FameTotal;
        if(fameTotal != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(fameTotal, dest);
        }
        uint chestState = obj.ChestState;
        // ChestState follows the same rule; a state of 0 is never on the wire and cannot overwrite
        // a non-zero value when merging.
        if(chestState != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(chestState, dest);
        }
        uint pvpBadges = obj.PvPBadges;
        if(pvpBadges != default(uint))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(pvpBadges, dest);
        }

        // Appends any unknown fields kept by the Read below, so fields this code does not know are
        // forwarded after field 7.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads GuildMember fields in any order until the reader reports no further header, creating
    /// and registering the object on the first field, and returns the same instance it was given
    /// when obj is non-null, with only the fields present on the wire changed.
    /// </summary>
    private static global::Phoenix.NetProtocol.GuildMember Read(global::Phoenix.NetProtocol.GuildMember obj, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            uint value;
            switch (fieldNumber)
            {
                case 1:
                    // Every case starts with the same lazy creation so that the first field of any
                    // number allocates the object exactly once.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    value = source.ReadUInt32();
                    obj.PlayerId = value;
                    break;

                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    value = source.ReadUInt32();
                    obj.GuildRank = value;
                    break;

                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    string name = source.ReadString();
                    // A null name from the reader does not clear an existing Name.
                    if(name != null) obj.Name = name;
                    break;

                case 4:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    value = source.ReadUInt32();
                    // Because the writer skips zero Fame, this case only runs for non-zero values
                    // from this writer, though another sender may still send an explicit 0 and it
                    // would be stored as read.
                    obj.Fame = value;
                    break;

                case 5:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    value = source.ReadUInt32();
                    obj.FameTotal = value;
                    break;

                case 6:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    value = source.ReadUInt32();
                    obj.ChestState = value;
                    break;

                case 7:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    value = source.ReadUInt32();
                    // As with the other counters, the last occurrence of field 7 on the wire
                    // determines PvPBadges.
                    obj.PvPBadges = value;
                    break;

                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
                    // Fields beyond 7 are kept as extension data rather than discarded, so they
                    // round-trip through the writer.
                    source.AppendExtensionData(obj);
                    break;
            }
        }

        // An empty message still yields a new, registered GuildMember rather than null, with every
        // counter left at its initial value.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.NetProtocol.GuildMember(), source);
        return obj;
    }
}
