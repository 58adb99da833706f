/*
 * Builds, once per process, a lookup from each of 182 game-data and network-message types to a
 * distinct integer, 0 through 181. The static constructor fills the knownTypes dictionary that
 * PhoenixSerializer, a protobuf-net TypeModel, keeps for itself. Entries fall into four runs:
 * game-state types in the Phoenix namespace (0–7), Phoenix.NetProtocol messages, records and enums
 * (8–164), and more Phoenix game-state types (165–181). The CLR runs the static constructor before
 * the class is first used, so the table is complete before any code can read it.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Text;

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// The runtime runs this at most once per application domain. If it throws, for example because
    /// a type is added twice, every later use of PhoenixSerializer fails with a
    /// TypeInitializationException rather than the original error.
    /// </summary>
    static PhoenixSerializer()
    {
        // The initial capacity of 182 matches the 182 Add calls below (numbers 0 through 181), so
        // the table never resizes while it fills. Adding a type means giving it 182 and raising
        // this figure. A capacity that is too low only costs a regrow, not a failure.
        knownTypes = new Dictionary<Type, int>(182);
        // The numbers are consecutive and follow the order of the list. Dictionary.Add rejects a
        // repeated Type, but nothing here rejects a repeated number. Keep each number unique by
        // hand, and inserting mid-list changes the numbers of every later entry.
        knownTypes.Add(typeof(Phoenix.ArmyData), 0);
        knownTypes.Add(typeof(Phoenix.ArmyFactory), 1);
        knownTypes.Add(typeof(Phoenix.ArmyManagerData), 2);
        knownTypes.Add(typeof(Phoenix.Chest), 3);
        knownTypes.Add(typeof(Phoenix.ChestManager), 4);
        knownTypes.Add(typeof(Phoenix.Inventory), 5);
        knownTypes.Add(typeof(Phoenix.Item), 6);
        knownTypes.Add(typeof(Phoenix.MissionLoot), 7);
        // Entries 8 through 32 are the 25 CAdminTool_ messages, including the requests and the
        // matching result types, such as find, get and set for players and guilds.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_Authorize), 8);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_AuthorizeResult), 9);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_ClientConnected), 10);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_ClientDisconnected), 11);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage), 12);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_DisconnectClient), 13);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildById), 14);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildByName), 15);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildResult), 16);
        // A nested record gets its own number right after its enclosing type, as FindGuildResult
        // at 16 and FindGuildRecord at 17 do. The containing message does not register it, so each
        // nested type that must be serialized needs its own line.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord), 17);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindPlayerById), 18);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindPlayerByName), 19);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindPlayerResult), 20);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_FindPlayerResult.FindPlayerRecord), 21);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_GetGuildData), 22);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_GetPlayerData), 23);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_GetPlayerMessages), 24);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_GuildData), 25);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_GuildData.GuildMembers), 26);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_PlayerData), 27);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_PlayerMessages), 28);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_PlayerMessages.Message), 29);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_SetGuildData), 30);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_SetPlayerData), 31);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAdminTool_SetPlayerGuild), 32);
        // Authentication and session data sit outside the CClient_/CServer_ runs:
        // CAuthenticationInfo at 33, CBattleLog at 34 and CSessionInfo at 146.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CAuthenticationInfo), 33);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CBattleLog), 34);
        // Entries 35 through 88 are the 54 CClient_ message types, covering guild management, PvP,
        // mail, rankings, account merging, keep-alive and login. Their numbers do not pair with
        // the CServer_ replies. For example, CClient_Ping is 75 and CServer_Pong is 134.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_ApproveMerging), 35);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_BattleResult), 36);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_CreateGuild), 37);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_DisbandGuild), 38);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_ExecCommand), 39);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GenerateMergingCode), 40);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetCallToArmsStatus), 41);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetChatPassword), 42);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildChestState), 43);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildGlobalRankData), 44);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildMembers), 45);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildPlayer), 46);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildPlayerFame), 47);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildProperties), 48);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetGuildTasks), 49);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetPlayerBlob), 50);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData), 51);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetPlayerGuild), 52);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetPlayerLeagueData), 53);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails), 54);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetPlayerMailList), 55);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetSocialRecipients), 56);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GetSummonersCampDetails), 57);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildAcceptRequest), 58);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildChangeOptions), 59);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildChestOpened), 60);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildDemoteMember), 61);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildGetPendingRequests), 62);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildGetPlayerGuildReq), 63);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildLeave), 64);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildPlayerCancelGuildReq), 65);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildPlayerGetGuildReq), 66);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildPromoteMember), 67);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildRejectRequest), 68);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildRemoveMember), 69);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildSearchRequest), 70);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_GuildSendRequest), 71);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_Hello), 72);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_KeepAlive), 73);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_OpenGuildChest), 74);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_Ping), 75);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_PvPBattleOponent), 76);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_PvPGetBattlesLog), 77);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_PvPGetRandomPlayerBlob), 78);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_PvPGetReplay), 79);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_PvPSendReplay), 80);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_PvPStartBattle), 81);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_ResetGuildChest), 82);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_SendCallToArms), 83);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_SendMergeCode), 84);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_SendSocialGifts), 85);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_SummonersCampRecruit), 86);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_TryLogin), 87);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CClient_UseCallToArms), 88);
        // CInternal_ClientMessage (89) and CProtocolVersion (90) sit between the client and server
        // runs because they follow the same listing order, not because they belong to either side.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CInternal_ClientMessage), 89);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CProtocolVersion), 90);
        // Entries 91 through 145 are the 55 CServer_ message types. The run is long, so any
        // insertion here shifts many numbers. Check the whole run stays gap-free after a change.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_AsyncPvPLock), 91);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_CallToArmsStatus), 92);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_ChannelDisabled), 93);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_ChatPasswordResult), 94);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_Disconnect), 95);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GetGuildPlayerResult), 96);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GetPlayerSummary), 97);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildChestStateResult), 98);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildCreated), 99);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildDisbanded), 100);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildGlobalRankData), 101);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildMemberDemoted), 102);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildMemberPromoted), 103);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildMemberRemoved), 104);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildMembers), 105);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildOptionsChanged), 106);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildPendingRequests), 107);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildPlayerFameResult), 108);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildPlayerGetGuildReqResult), 109);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildPlayerReqResult), 110);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildProperties), 111);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildRequestAccepted), 112);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildRequestRejected), 113);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildRequestSend), 114);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildSearchData), 115);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildSearchResult), 116);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_GuildTasks), 117);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_Hello), 118);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_LoginFailed), 119);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_LoginSucceeded), 120);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_Maintenance), 121);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_MergeAccountsResult), 122);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_MergeTryResult), 123);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_MergingCode), 124);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerBlob), 125);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerGetRunesResult), 126);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerGetSoloRewards), 127);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerGlobalRankData), 128);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerGuildData), 129);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerLeagueData), 130);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerLeagueDetails), 131);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerMailList), 132);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PlayerSummary), 133);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_Pong), 134);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PreMaintenance), 135);
        // Ends the CServer_ run. The types from here to MailItem (164) are not prefixed messages
        // but session data, enums and shared records.
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_ProductRecived), 136);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PvPBattlesLog), 137);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PvPBattleStarted), 138);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PvPPlayerBlob), 139);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_PvPReplay), 140);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_SocialRecipients), 141);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_SummonersCampDetails), 142);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_UpdateProtectionTime), 143);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_UpdateResources), 144);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CServer_WrongClient), 145);
        knownTypes.Add(typeof(Phoenix.NetProtocol.CSessionInfo), 146);
        // Entries 147 through 155 are the nine NetProtocol enums. They get numbers like any class,
        // so an enum used as a message field needs an entry here too.
        knownTypes.Add(typeof(Phoenix.NetProtocol.EClientPlatform), 147);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EDisconnectReason), 148);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EGuildChestState), 149);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EGuildSearchRequestOrder), 150);
        knownTypes.Add(typeof(Phoenix.NetProtocol.ELoginContext), 151);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EMailType), 152);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EMergingAccountResult), 153);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EMessageChannel), 154);
        knownTypes.Add(typeof(Phoenix.NetProtocol.EMessageType), 155);
        // Entries 156 through 164 are plain NetProtocol records, such as ranking entries, guild
        // members, requests, tasks, league entries and mail items, that appear inside the messages
        // listed above rather than being sent alone.
        knownTypes.Add(typeof(Phoenix.NetProtocol.GlobalGuildEntry), 156);
        knownTypes.Add(typeof(Phoenix.NetProtocol.GlobalPlayerEntry), 157);
        knownTypes.Add(typeof(Phoenix.NetProtocol.GuildMember), 158);
        knownTypes.Add(typeof(Phoenix.NetProtocol.GuildRequest), 159);
        knownTypes.Add(typeof(Phoenix.NetProtocol.GuildTask), 160);
        knownTypes.Add(typeof(Phoenix.NetProtocol.LeagueEntry), 161);
        knownTypes.Add(typeof(Phoenix.NetProtocol.LootedFactory), 162);
        knownTypes.Add(typeof(Phoenix.NetProtocol.MailBlob), 163);
        knownTypes.Add(typeof(Phoenix.NetProtocol.MailItem), 164);
        // The list returns to the Phoenix namespace for the rest of the player state, 165 through
        // 181: player data, deck, map and buildings, spells, modes, queue, replays, resources,
        // runes, tutorials and unlocks.
        knownTypes.Add(typeof(Phoenix.PlayerData), 165);
        knownTypes.Add(typeof(Phoenix.PlayerDataSoloCheck), 166);
        knownTypes.Add(typeof(Phoenix.PlayerDeck), 167);
        knownTypes.Add(typeof(Phoenix.PlayerMap), 168);
        knownTypes.Add(typeof(Phoenix.PlayerMapBuilding), 169);
        // BuildingAction is nested in PlayerMapBuilding and, like the other nested records, gets
        // its own number (170) right after its parent (169).
        knownTypes.Add(typeof(Phoenix.PlayerMapBuilding.BuildingAction), 170);
        knownTypes.Add(typeof(Phoenix.PlayerSpell), 171);
        knownTypes.Add(typeof(Phoenix.PvPMode), 172);
        knownTypes.Add(typeof(Phoenix.Queue), 173);
        knownTypes.Add(typeof(Phoenix.Replay), 174);
        knownTypes.Add(typeof(Phoenix.ReplayCommand), 175);
        knownTypes.Add(typeof(Phoenix.ResourcesBank), 176);
        knownTypes.Add(typeof(Phoenix.Rune), 177);
        knownTypes.Add(typeof(Phoenix.SoloMode), 178);
        knownTypes.Add(typeof(Phoenix.TutorialSequences), 179);
        knownTypes.Add(typeof(Phoenix.UnlockEntity), 180);
        // The last number, 181, is one less than the capacity of 182 set above. A new type
        // appended after this line takes 182, and the capacity should rise to 183 to keep the
        // table from resizing while it fills.
        knownTypes.Add(typeof(Phoenix.Unlocks), 181);
    }
}
