/*
 * Declares the protobuf-net enum contracts that the network protocol shares: client platforms,
 * disconnect reasons, guild chest states, guild search orders, login contexts, mail types,
 * account-merge results, message channels and message types. Each ProtoContract gives an enum its
 * schema name, and each ProtoEnum binds a member to the integer Value that protobuf-net writes for
 * it. The attribute Value is kept equal to the C# constant throughout. Message type numbers are
 * grouped by channel, so shifting an EMessageType value right by eight bits gives an
 * EMessageChannel value. A peer built against different numbers would read the same wire value as
 * a different member.
 */
namespace Phoenix.NetProtocol
{
  /// <summary>
  /// A C# enum that is never assigned holds zero, so a fresh field or default(EClientPlatform)
  /// reads as eUnknownPlatform. The values run from 0 to 5 with no gaps. Reusing one of those
  /// numbers for a new platform would change how values that are already stored or sent are
  /// decoded.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EClientPlatform")]
  public enum EClientPlatform
  {
    
    /// <summary>
    /// protobuf-net maps this member to the attribute Value on the wire. If only the attribute or
    /// only the C# constant were changed, the number written would no longer match the number the
    /// code compares against. The same rule holds for every member in this file.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eUnknownPlatform", Value=0)]
    eUnknownPlatform = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eStandalone", Value=1)]
    eStandalone = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAndroid", Value=2)]
    eAndroid = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eiOS", Value=3)]
    eiOS = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eWebGL", Value=4)]
    eWebGL = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eWebPlayer", Value=5)]
    eWebPlayer = 5
  }
  
  /// <summary>
  /// Zero is eUnknown, so a reason that is never set reads as eUnknown rather than as one of the
  /// two specific reasons. The values run from 0 to 2 with no gaps.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EDisconnectReason")]
  public enum EDisconnectReason
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"eUnknown", Value=0)]
    eUnknown = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eInactive", Value=1)]
    eInactive = 1,
            
    /// <summary>
    /// A new reason needs a fresh number above 2. Renumbering an existing member would make peers
    /// on the old numbering report a different reason for the same wire value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eCommandFailed", Value=2)]
    eCommandFailed = 2
  }
  
  /// <summary>
  /// The states are numbered 0, 1 and 2 in declaration order. A default or unset value reads as
  /// eChestLocked, because that member holds zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EGuildChestState")]
  public enum EGuildChestState
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"eChestLocked", Value=0)]
    eChestLocked = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eChestUnlocked", Value=1)]
    eChestUnlocked = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eChestCollected", Value=2)]
    eChestCollected = 2
  }
  
  /// <summary>
  /// Zero is eOrderByName, so a search order that is never set sorts by name. The members are
  /// numbered 0 to 3 with no gaps.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EGuildSearchRequestOrder")]
  public enum EGuildSearchRequestOrder
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"eOrderByName", Value=0)]
    eOrderByName = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eOrderByMembers", Value=1)]
    eOrderByMembers = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eOrderByRankReq", Value=2)]
    eOrderByRankReq = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eOrderByCastleReq", Value=3)]
    eOrderByCastleReq = 3
  }
  
  /// <summary>
  /// Zero is eConnecting, so a login context that is never assigned reads as eConnecting.
  /// eConnectingPlatform is 1 and eDisconnectingPlatform is 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ELoginContext")]
  public enum ELoginContext
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"eConnecting", Value=0)]
    eConnecting = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eConnectingPlatform", Value=1)]
    eConnectingPlatform = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eDisconnectingPlatform", Value=2)]
    eDisconnectingPlatform = 2
  }
  
  /// <summary>
  /// No member here means none or unknown, and zero is eLeagueReward. An unassigned mail type
  /// therefore cannot be told apart from a real eLeagueReward by its value alone.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EMailType")]
  public enum EMailType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"eLeagueReward", Value=0)]
    eLeagueReward = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eSocialReward", Value=1)]
    eSocialReward = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eFreeGift", Value=2)]
    eFreeGift = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eGuildChestReward", Value=3)]
    eGuildChestReward = 3
  }
  
  /// <summary>
  /// Zero is eSuccess, so a result variable that is never set reads as success. Only the nonzero
  /// members 1 to 3 name a failure outcome.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EMergingAccountResult")]
  public enum EMergingAccountResult
  {
    
    /// <summary>
    /// Code that tests for failure has to compare against eSuccess explicitly. Any nonzero value,
    /// including one a peer sends that this enum does not name, would not equal eSuccess.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eSuccess", Value=0)]
    eSuccess = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eCodeUnableToGenerate", Value=1)]
    eCodeUnableToGenerate = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eCodeInvalid", Value=2)]
    eCodeInvalid = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eUnableToMerge", Value=3)]
    eUnableToMerge = 3
  }
  
  /// <summary>
  /// Channels 0 to 3 are contiguous, and eInternal, eAdminTool and eMisc sit at 16, 32 and 255. The
  /// value 255 is the largest that fits in one byte, which matches its use as the high byte of
  /// EMessageType numbers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EMessageChannel")]
  public enum EMessageChannel
  {
    
    /// <summary>
    /// eServer_ChannelDisabled has Value 1, and 1 &gt;&gt; 8 = 0. That makes it the only message
    /// type that falls under this channel.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eDefault", Value=0)]
    eDefault = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eLogin", Value=1)]
    eLogin = 1,
            
    /// <summary>
    /// Game messages run from 513 to 525, and each of them gives 2 when shifted right by eight
    /// bits. For example, 513 = 2 × 256 + 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eGame", Value=2)]
    eGame = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"ePvP", Value=3)]
    ePvP = 3,
            
    /// <summary>
    /// eInternal_ClientMessage, 4097 = 16 × 256 + 1, is the only message type whose high byte is
    /// 16.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eInternal", Value=16)]
    eInternal = 16,
            
    /// <summary>
    /// Admin tool message types run from 8193 to 8213. That range lies inside 8192 to 8447, the
    /// span whose high byte is 32.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool", Value=32)]
    eAdminTool = 32,
            
    /// <summary>
    /// 255 × 256 + 1 = 65281, the first eMisc-channel message, eClient_Ping. The block ends at
    /// 65284, 255 × 256 + 4.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eMisc", Value=255)]
    eMisc = 255
  }
  
  /// <summary>
  /// No member has Value 0, so default(EMessageType) is a number that names no member, and
  /// Enum.IsDefined returns false for it. Each value is channel × 256 + index. For example,
  /// eClient_Hello 257 is 1 × 256 + 1 and falls in eLogin, and eClient_GetPlayerBlob 513 is 2 × 256
  /// + 1 and falls in eGame. Every channel's first message has index 1.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EMessageType")]
  public enum EMessageType
  {
    
    /// <summary>
    /// 1 = 0 × 256 + 1, so this member has index 1 in the eDefault channel.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_ChannelDisabled", Value=1)]
    eServer_ChannelDisabled = 1,
            
    /// <summary>
    /// Login-channel messages run from 257 to 271. An eClient_ member and the eServer_ member that
    /// follows it often take adjacent numbers, as 257 and 258 do here.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_Hello", Value=257)]
    eClient_Hello = 257,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_Hello", Value=258)]
    eServer_Hello = 258,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_WrongClient", Value=259)]
    eServer_WrongClient = 259,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_TryLogin", Value=260)]
    eClient_TryLogin = 260,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_LoginSucceeded", Value=261)]
    eServer_LoginSucceeded = 261,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_LoginFailed", Value=262)]
    eServer_LoginFailed = 262,
            
    /// <summary>
    /// No member has the number 263, which lies between eServer_LoginFailed 262 and this member at
    /// 264. Because the sequence is not contiguous, a new member's number has to be checked against
    /// the existing values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_Maintenance", Value=264)]
    eServer_Maintenance = 264,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PreMaintenance", Value=265)]
    eServer_PreMaintenance = 265,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GenerateMergingCode", Value=266)]
    eClient_GenerateMergingCode = 266,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_MergingCode", Value=267)]
    eServer_MergingCode = 267,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_ApproveMerging", Value=268)]
    eClient_ApproveMerging = 268,
            
    /// <summary>
    /// 269 is 1 × 256 + 13, which still falls in eLogin. The block ends at index 15, with
    /// eServer_MergeTryResult at 271.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_MergeAccountsResult", Value=269)]
    eServer_MergeAccountsResult = 269,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_SendMergeCode", Value=270)]
    eClient_SendMergeCode = 270,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_MergeTryResult", Value=271)]
    eServer_MergeTryResult = 271,
            
    /// <summary>
    /// The eGame block starts here at index 1 (513) and ends at eClient_ResetGuildChest, index 13
    /// (525).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetPlayerBlob", Value=513)]
    eClient_GetPlayerBlob = 513,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerBlob", Value=514)]
    eServer_PlayerBlob = 514,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_UpdateResources", Value=515)]
    eServer_UpdateResources = 515,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_ProductRecived", Value=516)]
    eServer_ProductRecived = 516,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_AsyncPvPLock", Value=517)]
    eServer_AsyncPvPLock = 517,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GetPlayerSummary", Value=518)]
    eServer_GetPlayerSummary = 518,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerSummary", Value=519)]
    eServer_PlayerSummary = 519,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerGetRunesResult", Value=520)]
    eServer_PlayerGetRunesResult = 520,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerGetSoloRewards", Value=521)]
    eServer_PlayerGetSoloRewards = 521,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_ExecCommand", Value=522)]
    eClient_ExecCommand = 522,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_BattleResult", Value=523)]
    eClient_BattleResult = 523,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_SendSocialGifts", Value=524)]
    eClient_SendSocialGifts = 524,
            
    /// <summary>
    /// 525 is the last number in the 512 to 767 range that has a member. Higher game indices up to
    /// 255, that is up to 767, remain inside channel 2.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_ResetGuildChest", Value=525)]
    eClient_ResetGuildChest = 525,
            
    /// <summary>
    /// The ePvP block starts at 769 = 3 × 256 + 1. Every member from here through
    /// eClient_UseCallToArms at 863 gives 3 when shifted right by eight bits, whatever its prefix.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_PvPGetRandomPlayerBlob", Value=769)]
    eClient_PvPGetRandomPlayerBlob = 769,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PvPPlayerBlob", Value=770)]
    eServer_PvPPlayerBlob = 770,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_PvPSendReplay", Value=771)]
    eClient_PvPSendReplay = 771,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_PvPGetReplay", Value=772)]
    eClient_PvPGetReplay = 772,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PvPReplay", Value=773)]
    eServer_PvPReplay = 773,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_PvPGetBattlesLog", Value=774)]
    eClient_PvPGetBattlesLog = 774,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PvPBattlesLog", Value=775)]
    eServer_PvPBattlesLog = 775,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_PvPStartBattle", Value=776)]
    eClient_PvPStartBattle = 776,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PvPBattleStarted", Value=777)]
    eServer_PvPBattleStarted = 777,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_PvPBattleOponent", Value=778)]
    eClient_PvPBattleOponent = 778,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_UpdateProtectionTime", Value=779)]
    eServer_UpdateProtectionTime = 779,
            
    /// <summary>
    /// eClient_CreateGuild at 780 is index 12 in channel 3, because 780 − 768 = 12. Guild and PvP
    /// members share this one channel numerically.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_CreateGuild", Value=780)]
    eClient_CreateGuild = 780,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildCreated", Value=781)]
    eServer_GuildCreated = 781,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_DisbandGuild", Value=782)]
    eClient_DisbandGuild = 782,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildDisbanded", Value=783)]
    eServer_GuildDisbanded = 783,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetPlayerGuild", Value=784)]
    eClient_GetPlayerGuild = 784,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerGuildData", Value=785)]
    eServer_PlayerGuildData = 785,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildRemoveMember", Value=786)]
    eClient_GuildRemoveMember = 786,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildMemberRemoved", Value=787)]
    eServer_GuildMemberRemoved = 787,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildPromoteMember", Value=788)]
    eClient_GuildPromoteMember = 788,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildMemberPromoted", Value=789)]
    eServer_GuildMemberPromoted = 789,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildDemoteMember", Value=790)]
    eClient_GuildDemoteMember = 790,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildMemberDemoted", Value=791)]
    eServer_GuildMemberDemoted = 791,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildSendRequest", Value=792)]
    eClient_GuildSendRequest = 792,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildRequestSend", Value=793)]
    eServer_GuildRequestSend = 793,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildAcceptRequest", Value=794)]
    eClient_GuildAcceptRequest = 794,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildRequestAccepted", Value=795)]
    eServer_GuildRequestAccepted = 795,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildRejectRequest", Value=796)]
    eClient_GuildRejectRequest = 796,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildRequestRejected", Value=797)]
    eServer_GuildRequestRejected = 797,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildGetPendingRequests", Value=798)]
    eClient_GuildGetPendingRequests = 798,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildPendingRequests", Value=799)]
    eServer_GuildPendingRequests = 799,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildGetMembers", Value=800)]
    eClient_GuildGetMembers = 800,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildMembers", Value=801)]
    eServer_GuildMembers = 801,
            
    /// <summary>
    /// eServer_GuildSearchResult 802 and eServer_GuildSearchData 803 come before
    /// eClient_GuildSearchRequest 804. Adjacent numbers here do not follow the
    /// eClient_-then-eServer_ order seen elsewhere.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildSearchResult", Value=802)]
    eServer_GuildSearchResult = 802,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildSearchData", Value=803)]
    eServer_GuildSearchData = 803,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildSearchRequest", Value=804)]
    eClient_GuildSearchRequest = 804,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildPlayer", Value=805)]
    eClient_GetGuildPlayer = 805,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GetGuildPlayerResult", Value=806)]
    eServer_GetGuildPlayerResult = 806,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildPlayerFame", Value=807)]
    eClient_GetGuildPlayerFame = 807,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_OpenGuildChest", Value=808)]
    eClient_OpenGuildChest = 808,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildPlayerFameResult", Value=809)]
    eServer_GuildPlayerFameResult = 809,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildFame", Value=810)]
    eClient_GetGuildFame = 810,
            
    /// <summary>
    /// No member has the number 811. eClient_GetGuildFame is 810 and this member is 812.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildChestState", Value=812)]
    eClient_GetGuildChestState = 812,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildChestStateResult", Value=813)]
    eServer_GuildChestStateResult = 813,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildGetPlayerGuildReq", Value=814)]
    eClient_GuildGetPlayerGuildReq = 814,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildPlayerReqResult", Value=815)]
    eServer_GuildPlayerReqResult = 815,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildChestOpened", Value=816)]
    eClient_GuildChestOpened = 816,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetChatPassword", Value=817)]
    eClient_GetChatPassword = 817,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_ChatPasswordResult", Value=818)]
    eServer_ChatPasswordResult = 818,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildLeave", Value=819)]
    eClient_GuildLeave = 819,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildChangeOptions", Value=820)]
    eClient_GuildChangeOptions = 820,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildOptionsChanged", Value=821)]
    eServer_GuildOptionsChanged = 821,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildPlayerGetGuildReq", Value=822)]
    eClient_GuildPlayerGetGuildReq = 822,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildPlayerGetGuildReqResult", Value=823)]
    eServer_GuildPlayerGetGuildReqResult = 823,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GuildPlayerCancelGuildReq", Value=824)]
    eClient_GuildPlayerCancelGuildReq = 824,
            
    /// <summary>
    /// Mail, league and ranking members continue the ePvP numbering from 825. For example, 825 −
    /// 768 gives index 57.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetPlayerMailList", Value=825)]
    eClient_GetPlayerMailList = 825,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerMailList", Value=826)]
    eServer_PlayerMailList = 826,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetPlayerLeagueData", Value=827)]
    eClient_GetPlayerLeagueData = 827,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerLeagueData", Value=828)]
    eServer_PlayerLeagueData = 828,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetPlayerGlobalRankData", Value=829)]
    eClient_GetPlayerGlobalRankData = 829,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerGlobalRankData", Value=830)]
    eServer_PlayerGlobalRankData = 830,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildGlobalRankData", Value=831)]
    eClient_GetGuildGlobalRankData = 831,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildGlobalRankData", Value=832)]
    eServer_GuildGlobalRankData = 832,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetPlayerLeagueDetails", Value=833)]
    eClient_GetPlayerLeagueDetails = 833,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_PlayerLeagueDetails", Value=834)]
    eServer_PlayerLeagueDetails = 834,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetSummonersCampDetails", Value=835)]
    eClient_GetSummonersCampDetails = 835,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_SummonersCampDetails", Value=836)]
    eServer_SummonersCampDetails = 836,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_SummonersCampRecruit", Value=837)]
    eClient_SummonersCampRecruit = 837,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetSocialRecipients", Value=838)]
    eClient_GetSocialRecipients = 838,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_SocialRecipients", Value=839)]
    eServer_SocialRecipients = 839,
            
    /// <summary>
    /// The call-to-arms members start at 840, index 72 in channel 3.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetCallToArmsStatus", Value=840)]
    eClient_GetCallToArmsStatus = 840,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_CallToArmsStatus", Value=841)]
    eServer_CallToArmsStatus = 841,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_SendCallToArms", Value=842)]
    eClient_SendCallToArms = 842,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildProperties", Value=843)]
    eClient_GetGuildProperties = 843,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildProperties", Value=844)]
    eServer_GuildProperties = 844,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_GetGuildTasks", Value=845)]
    eClient_GetGuildTasks = 845,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_GuildTasks", Value=846)]
    eServer_GuildTasks = 846,
            
    /// <summary>
    /// Nothing is declared between eServer_GuildTasks at 846 and this member at 863. 863 − 768 = 95
    /// is the highest PvP-channel index in use. Any index above 255 would carry past 1023 into
    /// channel 4.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_UseCallToArms", Value=863)]
    eClient_UseCallToArms = 863,
            
    /// <summary>
    /// 4097 = 16 × 256 + 1. It is the only eInternal-channel member, at index 1.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eInternal_ClientMessage", Value=4097)]
    eInternal_ClientMessage = 4097,
            
    /// <summary>
    /// The admin tool block runs contiguously from 8193 (32 × 256 + 1) to 8213 (32 × 256 + 21). A
    /// new admin tool member would take 8214 to keep that order.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_ClientConnected", Value=8193)]
    eAdminTool_ClientConnected = 8193,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_ClientDisconnected", Value=8194)]
    eAdminTool_ClientDisconnected = 8194,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_GetPlayerData", Value=8195)]
    eAdminTool_GetPlayerData = 8195,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_PlayerData", Value=8196)]
    eAdminTool_PlayerData = 8196,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_SetPlayerData", Value=8197)]
    eAdminTool_SetPlayerData = 8197,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_DisconnectClient", Value=8198)]
    eAdminTool_DisconnectClient = 8198,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_FindPlayerById", Value=8199)]
    eAdminTool_FindPlayerById = 8199,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_FindPlayerByName", Value=8200)]
    eAdminTool_FindPlayerByName = 8200,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_FindPlayerResult", Value=8201)]
    eAdminTool_FindPlayerResult = 8201,
            
    /// <summary>
    /// eAdminTool_Authorize 8202 and eAdminTool_AuthorizeResult 8203 sit at indices 10 and 11 of
    /// channel 32.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_Authorize", Value=8202)]
    eAdminTool_Authorize = 8202,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_AuthorizeResult", Value=8203)]
    eAdminTool_AuthorizeResult = 8203,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_FindGuildById", Value=8204)]
    eAdminTool_FindGuildById = 8204,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_FindGuildByName", Value=8205)]
    eAdminTool_FindGuildByName = 8205,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_FindGuildResult", Value=8206)]
    eAdminTool_FindGuildResult = 8206,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_GetGuildData", Value=8207)]
    eAdminTool_GetGuildData = 8207,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_GuildData", Value=8208)]
    eAdminTool_GuildData = 8208,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_SetGuildData", Value=8209)]
    eAdminTool_SetGuildData = 8209,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_SetPlayerGuild", Value=8210)]
    eAdminTool_SetPlayerGuild = 8210,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_GetPlayerMessages", Value=8211)]
    eAdminTool_GetPlayerMessages = 8211,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_PlayerMessages", Value=8212)]
    eAdminTool_PlayerMessages = 8212,
            
    /// <summary>
    /// 8213 is the highest admin tool number, at index 21. Indices up to 255, that is up to 8447,
    /// stay within channel 32.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eAdminTool_CreatePlayerMessage", Value=8213)]
    eAdminTool_CreatePlayerMessage = 8213,
            
    /// <summary>
    /// 65281 = 255 × 256 + 1 opens the eMisc block. The values 65282 to 65284 follow as indices 2
    /// to 4.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_Ping", Value=65281)]
    eClient_Ping = 65281,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_Pong", Value=65282)]
    eServer_Pong = 65282,
            
    [global::ProtoBuf.ProtoEnum(Name=@"eClient_KeepAlive", Value=65283)]
    eClient_KeepAlive = 65283,
            
    /// <summary>
    /// 65284 is the largest value in the enum and fits in sixteen bits. The highest number this
    /// channel scheme can hold is 65535 = 255 × 256 + 255, so eMisc has room for indices 5 through
    /// 255.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"eServer_Disconnect", Value=65284)]
    eServer_Disconnect = 65284
  }
  
}
