/*
 * Turns protobuf-net read requests into calls to typed Read overloads. protobuf-net calls
 * Deserialize with an integer key for the type, the instance being filled (or null) and the
 * ProtoReader positioned on that type's data. A switch maps each key from 0 to 181 to one type.
 * For message and data types it casts the object and calls the Read overload for that type. For
 * enums it goes through one small static helper per enum, which swaps a null value for the enum's
 * default before unboxing. Whatever the chosen Read returns is handed back boxed as object, and
 * any key without a case yields null.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Phoenix;
using Phoenix.NetProtocol;

public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// The constructor sets up no fields and takes no arguments, so an instance carries no
	/// per-instance state. Deserialize keeps nothing between calls: each call works only from its
	/// key, value and source arguments.
	/// </summary>
	public PhoenixSerializer() {
	}

	/// <summary>
	/// The key decides the type for both the cast and the overload, so key and value must describe
	/// the same type. For example, key 5 with a non-null value that is not a Phoenix.Inventory
	/// makes the cast throw InvalidCastException before any data is read. The value argument is the
	/// object to populate; the returned object is the one the caller should use from then on.
	/// Adding a type means adding a case whose key matches the numbering the caller uses, and
	/// moving a case to another key changes which type a stored key decodes to.
	/// </summary>
	protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
		// A switch on a dense run of integer constants, so each key picks its case with one jump.
		// Each case returns straight away, so no case can fall into the next.
		switch(key) {
			// Every case of this shape casts value to the named type and calls the Read overload
			// for that static type. C# picks the overload from the cast, so the cast alone chooses
			// which reader runs. The source reader is passed through unchanged, and the reads
			// advance it.
			case 0: return Read((Phoenix.ArmyData)value, source);
			case 1: return Read((Phoenix.ArmyFactory)value, source);
			case 2: return Read((Phoenix.ArmyManagerData)value, source);
			case 3: return Read((Phoenix.Chest)value, source);
			case 4: return Read((Phoenix.ChestManager)value, source);
			case 5: return Read((Phoenix.Inventory)value, source);
			case 6: return Read((Phoenix.Item)value, source);
			case 7: return Read((Phoenix.MissionLoot)value, source);
			case 8: return Read((Phoenix.NetProtocol.CAdminTool_Authorize)value, source);
			case 9: return Read((Phoenix.NetProtocol.CAdminTool_AuthorizeResult)value, source);
			case 10: return Read((Phoenix.NetProtocol.CAdminTool_ClientConnected)value, source);
			case 11: return Read((Phoenix.NetProtocol.CAdminTool_ClientDisconnected)value, source);
			case 12: return Read((Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage)value, source);
			case 13: return Read((Phoenix.NetProtocol.CAdminTool_DisconnectClient)value, source);
			case 14: return Read((Phoenix.NetProtocol.CAdminTool_FindGuildById)value, source);
			case 15: return Read((Phoenix.NetProtocol.CAdminTool_FindGuildByName)value, source);
			case 16: return Read((Phoenix.NetProtocol.CAdminTool_FindGuildResult)value, source);
			// Nested types such as FindGuildRecord get their own key and case, just like top-level
			// types. Each one is dispatched separately, not through the key of its outer type.
			case 17: return Read((Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord)value, source);
			case 18: return Read((Phoenix.NetProtocol.CAdminTool_FindPlayerById)value, source);
			case 19: return Read((Phoenix.NetProtocol.CAdminTool_FindPlayerByName)value, source);
			case 20: return Read((Phoenix.NetProtocol.CAdminTool_FindPlayerResult)value, source);
			case 21: return Read((Phoenix.NetProtocol.CAdminTool_FindPlayerResult.FindPlayerRecord)value, source);
			case 22: return Read((Phoenix.NetProtocol.CAdminTool_GetGuildData)value, source);
			case 23: return Read((Phoenix.NetProtocol.CAdminTool_GetPlayerData)value, source);
			case 24: return Read((Phoenix.NetProtocol.CAdminTool_GetPlayerMessages)value, source);
			case 25: return Read((Phoenix.NetProtocol.CAdminTool_GuildData)value, source);
			case 26: return Read((Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers)value, source);
			case 27: return Read((Phoenix.NetProtocol.CAdminTool_PlayerData)value, source);
			case 28: return Read((Phoenix.NetProtocol.CAdminTool_PlayerMessages)value, source);
			case 29: return Read((Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message)value, source);
			case 30: return Read((Phoenix.NetProtocol.CAdminTool_SetGuildData)value, source);
			case 31: return Read((Phoenix.NetProtocol.CAdminTool_SetPlayerData)value, source);
			case 32: return Read((Phoenix.NetProtocol.CAdminTool_SetPlayerGuild)value, source);
			case 33: return Read((Phoenix.NetProtocol.CAuthenticationInfo)value, source);
			case 34: return Read((Phoenix.NetProtocol.CBattleLog)value, source);
			case 35: return Read((Phoenix.NetProtocol.CClient_ApproveMerging)value, source);
			case 36: return Read((Phoenix.NetProtocol.CClient_BattleResult)value, source);
			case 37: return Read((Phoenix.NetProtocol.CClient_CreateGuild)value, source);
			case 38: return Read((Phoenix.NetProtocol.CClient_DisbandGuild)value, source);
			case 39: return Read((Phoenix.NetProtocol.CClient_ExecCommand)value, source);
			case 40: return Read((Phoenix.NetProtocol.CClient_GenerateMergingCode)value, source);
			case 41: return Read((Phoenix.NetProtocol.CClient_GetCallToArmsStatus)value, source);
			case 42: return Read((Phoenix.NetProtocol.CClient_GetChatPassword)value, source);
			case 43: return Read((Phoenix.NetProtocol.CClient_GetGuildChestState)value, source);
			case 44: return Read((Phoenix.NetProtocol.CClient_GetGuildGlobalRankData)value, source);
			case 45: return Read((Phoenix.NetProtocol.CClient_GetGuildMembers)value, source);
			case 46: return Read((Phoenix.NetProtocol.CClient_GetGuildPlayer)value, source);
			case 47: return Read((Phoenix.NetProtocol.CClient_GetGuildPlayerFame)value, source);
			case 48: return Read((Phoenix.NetProtocol.CClient_GetGuildProperties)value, source);
			case 49: return Read((Phoenix.NetProtocol.CClient_GetGuildTasks)value, source);
			case 50: return Read((Phoenix.NetProtocol.CClient_GetPlayerBlob)value, source);
			case 51: return Read((Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData)value, source);
			case 52: return Read((Phoenix.NetProtocol.CClient_GetPlayerGuild)value, source);
			case 53: return Read((Phoenix.NetProtocol.CClient_GetPlayerLeagueData)value, source);
			case 54: return Read((Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails)value, source);
			case 55: return Read((Phoenix.NetProtocol.CClient_GetPlayerMailList)value, source);
			case 56: return Read((Phoenix.NetProtocol.CClient_GetSocialRecipients)value, source);
			case 57: return Read((Phoenix.NetProtocol.CClient_GetSummonersCampDetails)value, source);
			case 58: return Read((Phoenix.NetProtocol.CClient_GuildAcceptRequest)value, source);
			case 59: return Read((Phoenix.NetProtocol.CClient_GuildChangeOptions)value, source);
			case 60: return Read((Phoenix.NetProtocol.CClient_GuildChestOpened)value, source);
			case 61: return Read((Phoenix.NetProtocol.CClient_GuildDemoteMember)value, source);
			case 62: return Read((Phoenix.NetProtocol.CClient_GuildGetPendingRequests)value, source);
			case 63: return Read((Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq)value, source);
			case 64: return Read((Phoenix.NetProtocol.CClient_GuildLeave)value, source);
			case 65: return Read((Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq)value, source);
			case 66: return Read((Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq)value, source);
			case 67: return Read((Phoenix.NetProtocol.CClient_GuildPromoteMember)value, source);
			case 68: return Read((Phoenix.NetProtocol.CClient_GuildRejectRequest)value, source);
			case 69: return Read((Phoenix.NetProtocol.CClient_GuildRemoveMember)value, source);
			case 70: return Read((Phoenix.NetProtocol.CClient_GuildSearchRequest)value, source);
			case 71: return Read((Phoenix.NetProtocol.CClient_GuildSendRequest)value, source);
			case 72: return Read((Phoenix.NetProtocol.CClient_Hello)value, source);
			case 73: return Read((Phoenix.NetProtocol.CClient_KeepAlive)value, source);
			case 74: return Read((Phoenix.NetProtocol.CClient_OpenGuildChest)value, source);
			case 75: return Read((Phoenix.NetProtocol.CClient_Ping)value, source);
			case 76: return Read((Phoenix.NetProtocol.CClient_PvPBattleOponent)value, source);
			case 77: return Read((Phoenix.NetProtocol.CClient_PvPGetBattlesLog)value, source);
			case 78: return Read((Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob)value, source);
			case 79: return Read((Phoenix.NetProtocol.CClient_PvPGetReplay)value, source);
			case 80: return Read((Phoenix.NetProtocol.CClient_PvPSendReplay)value, source);
			case 81: return Read((Phoenix.NetProtocol.CClient_PvPStartBattle)value, source);
			case 82: return Read((Phoenix.NetProtocol.CClient_ResetGuildChest)value, source);
			case 83: return Read((Phoenix.NetProtocol.CClient_SendCallToArms)value, source);
			case 84: return Read((Phoenix.NetProtocol.CClient_SendMergeCode)value, source);
			case 85: return Read((Phoenix.NetProtocol.CClient_SendSocialGifts)value, source);
			case 86: return Read((Phoenix.NetProtocol.CClient_SummonersCampRecruit)value, source);
			case 87: return Read((Phoenix.NetProtocol.CClient_TryLogin)value, source);
			case 88: return Read((Phoenix.NetProtocol.CClient_UseCallToArms)value, source);
			case 89: return Read((Phoenix.NetProtocol.CInternal_ClientMessage)value, source);
			case 90: return Read((Phoenix.NetProtocol.CProtocolVersion)value, source);
			case 91: return Read((Phoenix.NetProtocol.CServer_AsyncPvPLock)value, source);
			case 92: return Read((Phoenix.NetProtocol.CServer_CallToArmsStatus)value, source);
			case 93: return Read((Phoenix.NetProtocol.CServer_ChannelDisabled)value, source);
			case 94: return Read((Phoenix.NetProtocol.CServer_ChatPasswordResult)value, source);
			case 95: return Read((Phoenix.NetProtocol.CServer_Disconnect)value, source);
			case 96: return Read((Phoenix.NetProtocol.CServer_GetGuildPlayerResult)value, source);
			case 97: return Read((Phoenix.NetProtocol.CServer_GetPlayerSummary)value, source);
			case 98: return Read((Phoenix.NetProtocol.CServer_GuildChestStateResult)value, source);
			case 99: return Read((Phoenix.NetProtocol.CServer_GuildCreated)value, source);
			case 100: return Read((Phoenix.NetProtocol.CServer_GuildDisbanded)value, source);
			case 101: return Read((Phoenix.NetProtocol.CServer_GuildGlobalRankData)value, source);
			case 102: return Read((Phoenix.NetProtocol.CServer_GuildMemberDemoted)value, source);
			case 103: return Read((Phoenix.NetProtocol.CServer_GuildMemberPromoted)value, source);
			case 104: return Read((Phoenix.NetProtocol.CServer_GuildMemberRemoved)value, source);
			case 105: return Read((Phoenix.NetProtocol.CServer_GuildMembers)value, source);
			case 106: return Read((Phoenix.NetProtocol.CServer_GuildOptionsChanged)value, source);
			case 107: return Read((Phoenix.NetProtocol.CServer_GuildPendingRequests)value, source);
			case 108: return Read((Phoenix.NetProtocol.CServer_GuildPlayerFameResult)value, source);
			case 109: return Read((Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult)value, source);
			case 110: return Read((Phoenix.NetProtocol.CServer_GuildPlayerReqResult)value, source);
			case 111: return Read((Phoenix.NetProtocol.CServer_GuildProperties)value, source);
			case 112: return Read((Phoenix.NetProtocol.CServer_GuildRequestAccepted)value, source);
			case 113: return Read((Phoenix.NetProtocol.CServer_GuildRequestRejected)value, source);
			case 114: return Read((Phoenix.NetProtocol.CServer_GuildRequestSend)value, source);
			case 115: return Read((Phoenix.NetProtocol.CServer_GuildSearchData)value, source);
			case 116: return Read((Phoenix.NetProtocol.CServer_GuildSearchResult)value, source);
			case 117: return Read((Phoenix.NetProtocol.CServer_GuildTasks)value, source);
			case 118: return Read((Phoenix.NetProtocol.CServer_Hello)value, source);
			case 119: return Read((Phoenix.NetProtocol.CServer_LoginFailed)value, source);
			case 120: return Read((Phoenix.NetProtocol.CServer_LoginSucceeded)value, source);
			case 121: return Read((Phoenix.NetProtocol.CServer_Maintenance)value, source);
			case 122: return Read((Phoenix.NetProtocol.CServer_MergeAccountsResult)value, source);
			case 123: return Read((Phoenix.NetProtocol.CServer_MergeTryResult)value, source);
			case 124: return Read((Phoenix.NetProtocol.CServer_MergingCode)value, source);
			case 125: return Read((Phoenix.NetProtocol.CServer_PlayerBlob)value, source);
			case 126: return Read((Phoenix.NetProtocol.CServer_PlayerGetRunesResult)value, source);
			case 127: return Read((Phoenix.NetProtocol.CServer_PlayerGetSoloRewards)value, source);
			case 128: return Read((Phoenix.NetProtocol.CServer_PlayerGlobalRankData)value, source);
			case 129: return Read((Phoenix.NetProtocol.CServer_PlayerGuildData)value, source);
			case 130: return Read((Phoenix.NetProtocol.CServer_PlayerLeagueData)value, source);
			case 131: return Read((Phoenix.NetProtocol.CServer_PlayerLeagueDetails)value, source);
			case 132: return Read((Phoenix.NetProtocol.CServer_PlayerMailList)value, source);
			case 133: return Read((Phoenix.NetProtocol.CServer_PlayerSummary)value, source);
			case 134: return Read((Phoenix.NetProtocol.CServer_Pong)value, source);
			case 135: return Read((Phoenix.NetProtocol.CServer_PreMaintenance)value, source);
			case 136: return Read((Phoenix.NetProtocol.CServer_ProductRecived)value, source);
			case 137: return Read((Phoenix.NetProtocol.CServer_PvPBattlesLog)value, source);
			case 138: return Read((Phoenix.NetProtocol.CServer_PvPBattleStarted)value, source);
			case 139: return Read((Phoenix.NetProtocol.CServer_PvPPlayerBlob)value, source);
			case 140: return Read((Phoenix.NetProtocol.CServer_PvPReplay)value, source);
			case 141: return Read((Phoenix.NetProtocol.CServer_SocialRecipients)value, source);
			case 142: return Read((Phoenix.NetProtocol.CServer_SummonersCampDetails)value, source);
			case 143: return Read((Phoenix.NetProtocol.CServer_UpdateProtectionTime)value, source);
			case 144: return Read((Phoenix.NetProtocol.CServer_UpdateResources)value, source);
			case 145: return Read((Phoenix.NetProtocol.CServer_WrongClient)value, source);
			case 146: return Read((Phoenix.NetProtocol.CSessionInfo)value, source);
			// From here through key 155, the keys belong to enums, and each goes through a helper
			// instead of an inline cast. Casting a null object to an enum type would throw
			// NullReferenceException, because enums are value types. The helper tests for null
			// first, so a call with no existing value still reads.
			case 147: return ReadClientPlatform(value, source);
			case 148: return ReadDisconnectReason(value, source);
			case 149: return ReadGuildChestState(value, source);
			case 150: return ReadGuildSearchRequestOrder(value, source);
			case 151: return ReadLoginContext(value, source);
			case 152: return ReadMailType(value, source);
			case 153: return ReadMergingAccountResult(value, source);
			case 154: return ReadMessageChannel(value, source);
			case 155: return ReadMessageType(value, source);
			// The keys go back to direct casts here, for the NetProtocol entry types listed after
			// the enum helpers.
			case 156: return Read((Phoenix.NetProtocol.GlobalGuildEntry)value, source);
			case 157: return Read((Phoenix.NetProtocol.GlobalPlayerEntry)value, source);
			case 158: return Read((Phoenix.NetProtocol.GuildMember)value, source);
			case 159: return Read((Phoenix.NetProtocol.GuildRequest)value, source);
			case 160: return Read((Phoenix.NetProtocol.GuildTask)value, source);
			case 161: return Read((Phoenix.NetProtocol.LeagueEntry)value, source);
			case 162: return Read((Phoenix.NetProtocol.LootedFactory)value, source);
			case 163: return Read((Phoenix.NetProtocol.MailBlob)value, source);
			case 164: return Read((Phoenix.NetProtocol.MailItem)value, source);
			case 165: return Read((Phoenix.PlayerData)value, source);
			case 166: return Read((Phoenix.PlayerDataSoloCheck)value, source);
			case 167: return Read((Phoenix.PlayerDeck)value, source);
			case 168: return Read((Phoenix.PlayerMap)value, source);
			case 169: return Read((Phoenix.PlayerMapBuilding)value, source);
			// Key 170 is the enum nested inside PlayerMapBuilding, placed right after key 169 for
			// PlayerMapBuilding itself. It uses the same null-guarded helper pattern as keys 147
			// to 155.
			case 170: return ReadBuildingAction(value, source);
			case 171: return Read((Phoenix.PlayerSpell)value, source);
			case 172: return Read((Phoenix.PvPMode)value, source);
			case 173: return Read((Phoenix.Queue)value, source);
			case 174: return Read((Phoenix.Replay)value, source);
			case 175: return Read((Phoenix.ReplayCommand)value, source);
			case 176: return Read((Phoenix.ResourcesBank)value, source);
			case 177: return Read((Phoenix.Rune)value, source);
			case 178: return Read((Phoenix.SoloMode)value, source);
			case 179: return Read((Phoenix.TutorialSequences)value, source);
			case 180: return Read((Phoenix.UnlockEntity)value, source);
			case 181: return Read((Phoenix.Unlocks)value, source);
		}
		// Reached only for a key with no case, such as -1 or 182. The caller then gets null and no
		// exception is thrown here, so an unknown key turns up later as a null result.
		return null;
	}

	/// <summary>
	/// Each of these helpers takes value as an untyped object, since Deserialize has only object in
	/// hand. Each returns the enum Read result boxed as object, so it can be the return value of
	/// Deserialize directly.
	/// </summary>
	internal static object ReadClientPlatform(object value, ProtoBuf.ProtoReader source) {
		// When value is null, default(EClientPlatform) is passed, which is the enum value whose
		// underlying number is 0. Otherwise value is unboxed to EClientPlatform, and a boxed
		// object of some unrelated type makes that unboxing throw.
		return value == null ? Read(default(Phoenix.NetProtocol.EClientPlatform), source) : Read((Phoenix.NetProtocol.EClientPlatform)value, source);
	}

	/// <summary>
	/// Same null-to-default rule for EDisconnectReason: with a null value, Read starts from the
	/// zero value of the enum.
	/// </summary>
	internal static object ReadDisconnectReason(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EDisconnectReason), source) : Read((Phoenix.NetProtocol.EDisconnectReason)value, source);
	}

	/// <summary>
	/// Same pattern for EGuildChestState. A null value becomes the zero value, and a non-null value
	/// must unbox to this enum.
	/// </summary>
	internal static object ReadGuildChestState(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EGuildChestState), source) : Read((Phoenix.NetProtocol.EGuildChestState)value, source);
	}

	/// <summary>
	/// Same pattern for EGuildSearchRequestOrder, reached through key 150 in Deserialize.
	/// </summary>
	internal static object ReadGuildSearchRequestOrder(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EGuildSearchRequestOrder), source) : Read((Phoenix.NetProtocol.EGuildSearchRequestOrder)value, source);
	}

	/// <summary>
	/// Same pattern for ELoginContext, reached through key 151. A null value starts the read from
	/// default(ELoginContext).
	/// </summary>
	internal static object ReadLoginContext(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.ELoginContext), source) : Read((Phoenix.NetProtocol.ELoginContext)value, source);
	}

	/// <summary>
	/// Same pattern for EMailType, reached through key 152.
	/// </summary>
	internal static object ReadMailType(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EMailType), source) : Read((Phoenix.NetProtocol.EMailType)value, source);
	}

	/// <summary>
	/// Same pattern for EMergingAccountResult, reached through key 153. The Read overload chosen is
	/// the one taking that enum type.
	/// </summary>
	internal static object ReadMergingAccountResult(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EMergingAccountResult), source) : Read((Phoenix.NetProtocol.EMergingAccountResult)value, source);
	}

	/// <summary>
	/// Same pattern for EMessageChannel, reached through key 154.
	/// </summary>
	internal static object ReadMessageChannel(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EMessageChannel), source) : Read((Phoenix.NetProtocol.EMessageChannel)value, source);
	}

	/// <summary>
	/// Same pattern for EMessageType, reached through key 155, the last of the consecutive enum
	/// keys.
	/// </summary>
	internal static object ReadMessageType(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.NetProtocol.EMessageType), source) : Read((Phoenix.NetProtocol.EMessageType)value, source);
	}

	/// <summary>
	/// The enum here is nested in the Phoenix.PlayerMapBuilding type, not in NetProtocol. It is
	/// reached through key 170 and follows the same rule: null becomes default(BuildingAction),
	/// which is 0, and any other value is unboxed before the call.
	/// </summary>
	internal static object ReadBuildingAction(object value, ProtoBuf.ProtoReader source) {
		return value == null ? Read(default(Phoenix.PlayerMapBuilding.BuildingAction), source) : Read((Phoenix.PlayerMapBuilding.BuildingAction)value, source);
	}
}
