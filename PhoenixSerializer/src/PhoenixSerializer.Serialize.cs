/*
 * Writes one object to a protobuf-net ProtoWriter by turning an integer type key into a fixed cast
 * plus a call to the matching Write overload, so no type lookup by reflection happens while
 * writing. protobuf-net calls the overridden Serialize with the key it has already resolved for
 * the object's type, and this method only dispatches. The numbered case fixes which static type
 * the value is treated as, and C# overload resolution then picks the Write method for that type.
 * Keys run without gaps from 0 to 181, one per type, so each key, type and overload must stay
 * paired; changing one number silently sends data to a different writer.
 */
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : TypeModel
{
	/// <summary>
	/// Override of the TypeModel hook that writes a single value. The method never creates,
	/// replaces or closes dest; it hands the same writer straight to the chosen overload. It keeps
	/// no state of its own, so two calls that use separate writers do not affect each other through
	/// this method.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// There is no default branch. A key outside 0–181 matches nothing, so the method returns
		// without writing anything and without raising an error; for example, key 182 or -1 leaves
		// dest untouched. A key inside the range paired with an object of the wrong type fails at
		// the cast instead, before any bytes are written.
		switch(key) {
			// Each case casts the boxed object to one exact type. The static type of that cast,
			// not the object's runtime type, chooses the Write overload. So an instance of a
			// derived class that arrives under its base type's key is written by the base type's
			// overload.
			case 0: Write((Phoenix.ArmyData) value, dest); break;
			case 1: Write((Phoenix.ArmyFactory) value, dest); break;
			case 2: Write((Phoenix.ArmyManagerData) value, dest); break;
			case 3: Write((Phoenix.Chest) value, dest); break;
			case 4: Write((Phoenix.ChestManager) value, dest); break;
			// A nested type is a separate type for both the cast and overload resolution, so it
			// needs its own key. Here it sits right after its enclosing type (16, then 17), and
			// the same pattern holds at 21, 26, 29 and 170.
			case 5: Write((Phoenix.Inventory) value, dest); break;
			// Worked case: key 6 with an Item instance casts cleanly and calls the Write overload
			// that takes an Item. Key 6 with an ArmyData instance throws InvalidCastException at
			// the cast, and dest receives nothing.
			case 6: Write((Phoenix.Item) value, dest); break;
			case 7: Write((Phoenix.MissionLoot) value, dest); break;
			// From key 8 onward the cast targets are in the Phoenix.NetProtocol namespace. They
			// are handled exactly like the types in Phoenix itself, because only the key and the
			// cast target differ from one case to the next.
			case 8: Write((Phoenix.NetProtocol.CAdminTool_Authorize) value, dest); break;
			case 9: Write((Phoenix.NetProtocol.CAdminTool_AuthorizeResult) value, dest); break;
			case 10: Write((Phoenix.NetProtocol.CAdminTool_ClientConnected) value, dest); break;
			case 11: Write((Phoenix.NetProtocol.CAdminTool_ClientDisconnected) value, dest); break;
			case 12: Write((Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage) value, dest); break;
			case 13: Write((Phoenix.NetProtocol.CAdminTool_DisconnectClient) value, dest); break;
			case 14: Write((Phoenix.NetProtocol.CAdminTool_FindGuildById) value, dest); break;
			case 15: Write((Phoenix.NetProtocol.CAdminTool_FindGuildByName) value, dest); break;
			case 16: Write((Phoenix.NetProtocol.CAdminTool_FindGuildResult) value, dest); break;
			// The cast uses the full outer.inner path, so this record is told apart from any other
			// type with the same short name. Renaming or moving either the outer or the inner type
			// means this line must change with it.
			case 17: Write((Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord) value, dest); break;
			case 18: Write((Phoenix.NetProtocol.CAdminTool_FindPlayerById) value, dest); break;
			case 19: Write((Phoenix.NetProtocol.CAdminTool_FindPlayerByName) value, dest); break;
			case 20: Write((Phoenix.NetProtocol.CAdminTool_FindPlayerResult) value, dest); break;
			case 21: Write((Phoenix.NetProtocol.CAdminTool_FindPlayerResult.FindPlayerRecord) value, dest); break;
			case 22: Write((Phoenix.NetProtocol.CAdminTool_GetGuildData) value, dest); break;
			case 23: Write((Phoenix.NetProtocol.CAdminTool_GetPlayerData) value, dest); break;
			case 24: Write((Phoenix.NetProtocol.CAdminTool_GetPlayerMessages) value, dest); break;
			case 25: Write((Phoenix.NetProtocol.CAdminTool_GuildData) value, dest); break;
			case 26: Write((Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers) value, dest); break;
			case 27: Write((Phoenix.NetProtocol.CAdminTool_PlayerData) value, dest); break;
			case 28: Write((Phoenix.NetProtocol.CAdminTool_PlayerMessages) value, dest); break;
			case 29: Write((Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message) value, dest); break;
			case 30: Write((Phoenix.NetProtocol.CAdminTool_SetGuildData) value, dest); break;
			case 31: Write((Phoenix.NetProtocol.CAdminTool_SetPlayerData) value, dest); break;
			case 32: Write((Phoenix.NetProtocol.CAdminTool_SetPlayerGuild) value, dest); break;
			case 33: Write((Phoenix.NetProtocol.CAuthenticationInfo) value, dest); break;
			case 34: Write((Phoenix.NetProtocol.CBattleLog) value, dest); break;
			case 35: Write((Phoenix.NetProtocol.CClient_ApproveMerging) value, dest); break;
			case 36: Write((Phoenix.NetProtocol.CClient_BattleResult) value, dest); break;
			case 37: Write((Phoenix.NetProtocol.CClient_CreateGuild) value, dest); break;
			case 38: Write((Phoenix.NetProtocol.CClient_DisbandGuild) value, dest); break;
			case 39: Write((Phoenix.NetProtocol.CClient_ExecCommand) value, dest); break;
			case 40: Write((Phoenix.NetProtocol.CClient_GenerateMergingCode) value, dest); break;
			case 41: Write((Phoenix.NetProtocol.CClient_GetCallToArmsStatus) value, dest); break;
			case 42: Write((Phoenix.NetProtocol.CClient_GetChatPassword) value, dest); break;
			case 43: Write((Phoenix.NetProtocol.CClient_GetGuildChestState) value, dest); break;
			case 44: Write((Phoenix.NetProtocol.CClient_GetGuildGlobalRankData) value, dest); break;
			case 45: Write((Phoenix.NetProtocol.CClient_GetGuildMembers) value, dest); break;
			case 46: Write((Phoenix.NetProtocol.CClient_GetGuildPlayer) value, dest); break;
			case 47: Write((Phoenix.NetProtocol.CClient_GetGuildPlayerFame) value, dest); break;
			case 48: Write((Phoenix.NetProtocol.CClient_GetGuildProperties) value, dest); break;
			case 49: Write((Phoenix.NetProtocol.CClient_GetGuildTasks) value, dest); break;
			case 50: Write((Phoenix.NetProtocol.CClient_GetPlayerBlob) value, dest); break;
			case 51: Write((Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData) value, dest); break;
			case 52: Write((Phoenix.NetProtocol.CClient_GetPlayerGuild) value, dest); break;
			case 53: Write((Phoenix.NetProtocol.CClient_GetPlayerLeagueData) value, dest); break;
			case 54: Write((Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails) value, dest); break;
			case 55: Write((Phoenix.NetProtocol.CClient_GetPlayerMailList) value, dest); break;
			case 56: Write((Phoenix.NetProtocol.CClient_GetSocialRecipients) value, dest); break;
			case 57: Write((Phoenix.NetProtocol.CClient_GetSummonersCampDetails) value, dest); break;
			case 58: Write((Phoenix.NetProtocol.CClient_GuildAcceptRequest) value, dest); break;
			case 59: Write((Phoenix.NetProtocol.CClient_GuildChangeOptions) value, dest); break;
			case 60: Write((Phoenix.NetProtocol.CClient_GuildChestOpened) value, dest); break;
			case 61: Write((Phoenix.NetProtocol.CClient_GuildDemoteMember) value, dest); break;
			case 62: Write((Phoenix.NetProtocol.CClient_GuildGetPendingRequests) value, dest); break;
			case 63: Write((Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq) value, dest); break;
			case 64: Write((Phoenix.NetProtocol.CClient_GuildLeave) value, dest); break;
			case 65: Write((Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq) value, dest); break;
			case 66: Write((Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq) value, dest); break;
			case 67: Write((Phoenix.NetProtocol.CClient_GuildPromoteMember) value, dest); break;
			case 68: Write((Phoenix.NetProtocol.CClient_GuildRejectRequest) value, dest); break;
			case 69: Write((Phoenix.NetProtocol.CClient_GuildRemoveMember) value, dest); break;
			case 70: Write((Phoenix.NetProtocol.CClient_GuildSearchRequest) value, dest); break;
			case 71: Write((Phoenix.NetProtocol.CClient_GuildSendRequest) value, dest); break;
			case 72: Write((Phoenix.NetProtocol.CClient_Hello) value, dest); break;
			case 73: Write((Phoenix.NetProtocol.CClient_KeepAlive) value, dest); break;
			case 74: Write((Phoenix.NetProtocol.CClient_OpenGuildChest) value, dest); break;
			case 75: Write((Phoenix.NetProtocol.CClient_Ping) value, dest); break;
			case 76: Write((Phoenix.NetProtocol.CClient_PvPBattleOponent) value, dest); break;
			case 77: Write((Phoenix.NetProtocol.CClient_PvPGetBattlesLog) value, dest); break;
			// The method has no side effects beyond what the selected overload does with dest. A
			// caller that catches a cast failure can therefore reuse the writer, because nothing
			// was written for that value.
			case 78: Write((Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob) value, dest); break;
			case 79: Write((Phoenix.NetProtocol.CClient_PvPGetReplay) value, dest); break;
			case 80: Write((Phoenix.NetProtocol.CClient_PvPSendReplay) value, dest); break;
			case 81: Write((Phoenix.NetProtocol.CClient_PvPStartBattle) value, dest); break;
			case 82: Write((Phoenix.NetProtocol.CClient_ResetGuildChest) value, dest); break;
			case 83: Write((Phoenix.NetProtocol.CClient_SendCallToArms) value, dest); break;
			case 84: Write((Phoenix.NetProtocol.CClient_SendMergeCode) value, dest); break;
			case 85: Write((Phoenix.NetProtocol.CClient_SendSocialGifts) value, dest); break;
			case 86: Write((Phoenix.NetProtocol.CClient_SummonersCampRecruit) value, dest); break;
			case 87: Write((Phoenix.NetProtocol.CClient_TryLogin) value, dest); break;
			case 88: Write((Phoenix.NetProtocol.CClient_UseCallToArms) value, dest); break;
			case 89: Write((Phoenix.NetProtocol.CInternal_ClientMessage) value, dest); break;
			case 90: Write((Phoenix.NetProtocol.CProtocolVersion) value, dest); break;
			case 91: Write((Phoenix.NetProtocol.CServer_AsyncPvPLock) value, dest); break;
			case 92: Write((Phoenix.NetProtocol.CServer_CallToArmsStatus) value, dest); break;
			case 93: Write((Phoenix.NetProtocol.CServer_ChannelDisabled) value, dest); break;
			case 94: Write((Phoenix.NetProtocol.CServer_ChatPasswordResult) value, dest); break;
			case 95: Write((Phoenix.NetProtocol.CServer_Disconnect) value, dest); break;
			case 96: Write((Phoenix.NetProtocol.CServer_GetGuildPlayerResult) value, dest); break;
			case 97: Write((Phoenix.NetProtocol.CServer_GetPlayerSummary) value, dest); break;
			case 98: Write((Phoenix.NetProtocol.CServer_GuildChestStateResult) value, dest); break;
			case 99: Write((Phoenix.NetProtocol.CServer_GuildCreated) value, dest); break;
			case 100: Write((Phoenix.NetProtocol.CServer_GuildDisbanded) value, dest); break;
			case 101: Write((Phoenix.NetProtocol.CServer_GuildGlobalRankData) value, dest); break;
			case 102: Write((Phoenix.NetProtocol.CServer_GuildMemberDemoted) value, dest); break;
			case 103: Write((Phoenix.NetProtocol.CServer_GuildMemberPromoted) value, dest); break;
			case 104: Write((Phoenix.NetProtocol.CServer_GuildMemberRemoved) value, dest); break;
			case 105: Write((Phoenix.NetProtocol.CServer_GuildMembers) value, dest); break;
			case 106: Write((Phoenix.NetProtocol.CServer_GuildOptionsChanged) value, dest); break;
			case 107: Write((Phoenix.NetProtocol.CServer_GuildPendingRequests) value, dest); break;
			case 108: Write((Phoenix.NetProtocol.CServer_GuildPlayerFameResult) value, dest); break;
			case 109: Write((Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult) value, dest); break;
			case 110: Write((Phoenix.NetProtocol.CServer_GuildPlayerReqResult) value, dest); break;
			case 111: Write((Phoenix.NetProtocol.CServer_GuildProperties) value, dest); break;
			case 112: Write((Phoenix.NetProtocol.CServer_GuildRequestAccepted) value, dest); break;
			case 113: Write((Phoenix.NetProtocol.CServer_GuildRequestRejected) value, dest); break;
			case 114: Write((Phoenix.NetProtocol.CServer_GuildRequestSend) value, dest); break;
			case 115: Write((Phoenix.NetProtocol.CServer_GuildSearchData) value, dest); break;
			case 116: Write((Phoenix.NetProtocol.CServer_GuildSearchResult) value, dest); break;
			case 117: Write((Phoenix.NetProtocol.CServer_GuildTasks) value, dest); break;
			case 118: Write((Phoenix.NetProtocol.CServer_Hello) value, dest); break;
			case 119: Write((Phoenix.NetProtocol.CServer_LoginFailed) value, dest); break;
			case 120: Write((Phoenix.NetProtocol.CServer_LoginSucceeded) value, dest); break;
			case 121: Write((Phoenix.NetProtocol.CServer_Maintenance) value, dest); break;
			case 122: Write((Phoenix.NetProtocol.CServer_MergeAccountsResult) value, dest); break;
			case 123: Write((Phoenix.NetProtocol.CServer_MergeTryResult) value, dest); break;
			// The cases do not depend on each other, so moving lines around inside the switch
			// changes nothing. Only the number on each case carries meaning, and each number must
			// appear once, since C# rejects duplicate case labels at compile time.
			case 124: Write((Phoenix.NetProtocol.CServer_MergingCode) value, dest); break;
			case 125: Write((Phoenix.NetProtocol.CServer_PlayerBlob) value, dest); break;
			case 126: Write((Phoenix.NetProtocol.CServer_PlayerGetRunesResult) value, dest); break;
			case 127: Write((Phoenix.NetProtocol.CServer_PlayerGetSoloRewards) value, dest); break;
			case 128: Write((Phoenix.NetProtocol.CServer_PlayerGlobalRankData) value, dest); break;
			case 129: Write((Phoenix.NetProtocol.CServer_PlayerGuildData) value, dest); break;
			case 130: Write((Phoenix.NetProtocol.CServer_PlayerLeagueData) value, dest); break;
			case 131: Write((Phoenix.NetProtocol.CServer_PlayerLeagueDetails) value, dest); break;
			case 132: Write((Phoenix.NetProtocol.CServer_PlayerMailList) value, dest); break;
			case 133: Write((Phoenix.NetProtocol.CServer_PlayerSummary) value, dest); break;
			case 134: Write((Phoenix.NetProtocol.CServer_Pong) value, dest); break;
			case 135: Write((Phoenix.NetProtocol.CServer_PreMaintenance) value, dest); break;
			case 136: Write((Phoenix.NetProtocol.CServer_ProductRecived) value, dest); break;
			case 137: Write((Phoenix.NetProtocol.CServer_PvPBattlesLog) value, dest); break;
			case 138: Write((Phoenix.NetProtocol.CServer_PvPBattleStarted) value, dest); break;
			case 139: Write((Phoenix.NetProtocol.CServer_PvPPlayerBlob) value, dest); break;
			case 140: Write((Phoenix.NetProtocol.CServer_PvPReplay) value, dest); break;
			case 141: Write((Phoenix.NetProtocol.CServer_SocialRecipients) value, dest); break;
			case 142: Write((Phoenix.NetProtocol.CServer_SummonersCampDetails) value, dest); break;
			case 143: Write((Phoenix.NetProtocol.CServer_UpdateProtectionTime) value, dest); break;
			case 144: Write((Phoenix.NetProtocol.CServer_UpdateResources) value, dest); break;
			case 145: Write((Phoenix.NetProtocol.CServer_WrongClient) value, dest); break;
			case 146: Write((Phoenix.NetProtocol.CSessionInfo) value, dest); break;
			// When a case's target is a value type, the cast is an unbox. An unbox succeeds only
			// if the boxed value is exactly that type, and it throws NullReferenceException on
			// null. A cast to a reference type instead passes null through to the Write overload,
			// which then decides what happens.
			case 147: Write((Phoenix.NetProtocol.EClientPlatform) value, dest); break;
			case 148: Write((Phoenix.NetProtocol.EDisconnectReason) value, dest); break;
			case 149: Write((Phoenix.NetProtocol.EGuildChestState) value, dest); break;
			case 150: Write((Phoenix.NetProtocol.EGuildSearchRequestOrder) value, dest); break;
			case 151: Write((Phoenix.NetProtocol.ELoginContext) value, dest); break;
			case 152: Write((Phoenix.NetProtocol.EMailType) value, dest); break;
			case 153: Write((Phoenix.NetProtocol.EMergingAccountResult) value, dest); break;
			case 154: Write((Phoenix.NetProtocol.EMessageChannel) value, dest); break;
			case 155: Write((Phoenix.NetProtocol.EMessageType) value, dest); break;
			// The NetProtocol part of the range ends at key 164. The shared record types from here
			// on are reached through their own keys just like the top-level messages, since the
			// switch makes no distinction between the two.
			case 156: Write((Phoenix.NetProtocol.GlobalGuildEntry) value, dest); break;
			case 157: Write((Phoenix.NetProtocol.GlobalPlayerEntry) value, dest); break;
			case 158: Write((Phoenix.NetProtocol.GuildMember) value, dest); break;
			case 159: Write((Phoenix.NetProtocol.GuildRequest) value, dest); break;
			case 160: Write((Phoenix.NetProtocol.GuildTask) value, dest); break;
			case 161: Write((Phoenix.NetProtocol.LeagueEntry) value, dest); break;
			case 162: Write((Phoenix.NetProtocol.LootedFactory) value, dest); break;
			case 163: Write((Phoenix.NetProtocol.MailBlob) value, dest); break;
			case 164: Write((Phoenix.NetProtocol.MailItem) value, dest); break;
			// From key 165 the cast targets go back to the Phoenix namespace. The position in the
			// numbering does not change how the value is written; only the paired overload does.
			case 165: Write((Phoenix.PlayerData) value, dest); break;
			case 166: Write((Phoenix.PlayerDataSoloCheck) value, dest); break;
			case 167: Write((Phoenix.PlayerDeck) value, dest); break;
			case 168: Write((Phoenix.PlayerMap) value, dest); break;
			case 169: Write((Phoenix.PlayerMapBuilding) value, dest); break;
			// As with the other nested types, key 170 directly follows its enclosing type at 169.
			// Any BuildingAction value must arrive with this key, not with 169, or the cast fails.
			case 170: Write((Phoenix.PlayerMapBuilding.BuildingAction) value, dest); break;
			case 171: Write((Phoenix.PlayerSpell) value, dest); break;
			case 172: Write((Phoenix.PvPMode) value, dest); break;
			case 173: Write((Phoenix.Queue) value, dest); break;
			case 174: Write((Phoenix.Replay) value, dest); break;
			case 175: Write((Phoenix.ReplayCommand) value, dest); break;
			case 176: Write((Phoenix.ResourcesBank) value, dest); break;
			case 177: Write((Phoenix.Rune) value, dest); break;
			case 178: Write((Phoenix.SoloMode) value, dest); break;
			case 179: Write((Phoenix.TutorialSequences) value, dest); break;
			case 180: Write((Phoenix.UnlockEntity) value, dest); break;
			// This is the highest key in the switch. A type added to the model needs its own case
			// here with the next free number, 182. Without one, its key matches no case and the
			// value is silently written as nothing.
			case 181: Write((Phoenix.Unlocks) value, dest); break;
		}
	}
}
