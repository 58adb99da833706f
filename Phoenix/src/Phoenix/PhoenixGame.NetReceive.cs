/*
 * Applies each decoded server message to the game's state on the partial PhoenixGame class. One
 * method switches on the message type, casts the payload with `as`, and writes the values into
 * shared state: Player, EnemyPlayer, the Waiting* flags and managers such as GuildManager,
 * LeagueManager and MailsManager. Afterwards it either raises an Invoke* event for listeners or
 * queues command lines through CommandsManager. Some messages chain: PlayerBlob keeps the raw name
 * and bytes in fields, and a later PvPBattlesLog finishes setup from them if WaitingForPlayerBlob
 * is still set. Guild accept and reject replies are paired with ids taken from FIFO queues in
 * arrival order. Server-charged costs are applied with ServerSecurityCheck.IsExecutingOnServer set
 * to true around the call.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using DalviVan.GameFramework;
using DalviVan;

namespace Phoenix
{
	using NetProtocol;

    public partial class PhoenixGame : Game<PhoenixGame>
    {
        /// <summary>
        /// Callers must pass a payload of the class that matches msgType, because `as` yields null
        /// on a mismatch and most cases read fields from the result without checking. A message
        /// type with no case here falls through the switch with no effect, since there is no
        /// default branch.
        /// </summary>
        private void ReceivedNetMessage(EMessageType msgType, object netMessage)
        {
            switch (msgType)
            {
                case EMessageType.eServer_Disconnect:
                {
                    CServer_Disconnect disconnectMsg = netMessage as CServer_Disconnect;

                    // The argument is false only for an inactive session (the server dropped it,
                    // e.g. for the account playing elsewhere), so that disconnect is handled
                    // differently from the rest, and the pop-up below is shown for it alone.
                    NetworkManager.Singleton.DisconnectFromServer(disconnectMsg.Reason != EDisconnectReason.eInactive);

                    // disconnect was because the session went inactive, show pop-up
                    if (disconnectMsg.Reason == EDisconnectReason.eInactive)
                        CommandsManager.QueueCommandLine("g_pushPopUp disconnectedByServer");

                    break;
                }
                case EMessageType.eServer_AsyncPvPLock:
                {
                    CServer_AsyncPvPLock m = netMessage as CServer_AsyncPvPLock;
                    // The lock end time is stored and the blob wait is swapped for a lock wait.
                    // The PlayerBlob case clears WaitingForAsyncPvPLockEnds again when the blob
                    // finally arrives.
                    AsyncPvPLockEndTime = m.AsyncPvPLockEndTime;
                    WaitingForAsyncPvPLockEnds = true;
                    WaitingForPlayerBlob = false;

                    break;
                }
                case EMessageType.eServer_PlayerBlob:
                {
                    WaitingForAsyncPvPLockEnds = false;

                    CServer_PlayerBlob m = netMessage as CServer_PlayerBlob;
                    
                    // The server-to-local clock difference is recalculated from every blob. For
                    // example, if the server timestamp is 1000 and the unaffected local time is
                    // 990, ServerOffset becomes 10.
                    RealTime.ServerOffset = m.Timestamp - RealTime.UnixTimestampUnaffectedByServer;

                    // The name and bytes are kept in fields rather than locals because later
                    // branches, and the PvPBattlesLog case on a later message, build edit mode
                    // from them.
                    m_temporaryPlayerName = m.Name;
                    m_playerBytes = m.Blob;
                    // Player is cleared so that the town-hall check below sees null unless one of
                    // the branches rebuilds it from the stored bytes.
                    Player = null;

                    // With no language from the server, the device language code is sent as a
                    // command. Otherwise the server's language is applied and the pre-change event
                    // is raised before the change event, in that order.
                    if (String.IsNullOrEmpty(m.Language)) CommandsManager.QueueCommandLine("g_setLanguage " + Application.systemLanguage.GetCode());
                    else
                    {
                        Language = m.Language;
                        InvokePreLanguageChanged(Language);
                        InvokeLanguageChanged(Language);
                    }

                    // The bytes are decoded here only to inspect the solo/tutorial progress. A
                    // full Player object is created only in the branches that need one.
                    PlayerData playerData = Player.PlayerDataFromBytes(m_playerBytes);

                    PvPLocalPlayerProtectionEndTime = m.PvPProtectionEnd;

                    // A returning player is one whose tutorial progress is above zero, or whose
                    // BattleTutorial sequence has started. StartedSequences is null-checked
                    // because it may be absent in the decoded data.
                    if (playerData.SoloMode.TutorialProgress > 0 || (playerData.SoloMode.StartedSequences != null && playerData.SoloMode.StartedSequences.BattleTutorial))
                    {
                        // if player already passed the tutorial and has pvp unlocked
                        if (SoloManager.IsPvpEnabled(playerData))
                        {
                            // Player stays null on this path and WaitingForPlayerBlob is left as
                            // it was. When that flag is set, the PvPBattlesLog reply sets up edit
                            // mode from m_temporaryPlayerName and m_playerBytes once the logs are
                            // in.
                            SendPvPLogRequest();
                        }
                        else if (string.IsNullOrEmpty(playerData.SoloMode.TutorialSequence) && m.InitialBattleTrigger)
                        {
                            // This branch is taken only when no tutorial sequence is recorded and
                            // the server flags an initial battle. The Player is rebuilt from the
                            // stored bytes and a custom replay is requested instead of entering
                            // edit mode.
                            Player = Player.CreateFromBytes(m_playerBytes);
                            ReplaysManager.RequestCustomReplay();
                            WaitingForPlayerBlob = false;
                        }
                        else
                        {
                            // player has modified edit mode zone - prepare the edit mode as it was left
                            WaitingForPlayerBlob = false;

                            // A failed edit-mode setup is only logged. The base battle log is
                            // still inserted afterwards.
                            if (!SetupEditMode(m_temporaryPlayerName, m_playerBytes))
                                PhoenixLog.LogError(String.Format("SetupEditMode  FAILED!"));

                            ReplaysManager.InsertBaseBattleLog();
                        }
                    }
                    else // if not make tutorial setup battle for the player - after tutorial it will be replaced by normal battle func
                    {
                        WaitingForPlayerBlob = false;
                        // New players get a fresh Player that is initialized with the account id.
                        // Their tutorial progress is then set through a queued command carrying
                        // CurrentSoloSequenceName.
                        Player = Player.CreateFromBytes(m_playerBytes);
                        Player.Initialize(this, NetworkManager.Singleton.AccountId);
                        CommandsManager.QueueCommandLine("g_setTutorialProgress " + CurrentSoloSequenceName);
                    }
                    // Guild data is requested only when a Player exists at this point and its town
                    // hall level is 2 or more. On the PvP branch Player is still null, so the
                    // request is skipped here. The mail list is requested on every blob.
                    if (Player != null && Player.GetTownHallLevel() >= 2)
                    {
                        CommandsManager.QueueCommandLine("g_getGuildData");
                    }
                    CommandsManager.QueueCommandLine("g_requestMailList");
                    break;
                }
                case EMessageType.eServer_PvPBattlesLog:
                {
                    CServer_PvPBattlesLog m = netMessage as CServer_PvPBattlesLog;

                    // Both log lists are stored as received. The obtained event fires only when
                    // neither is null, but the base battle log is inserted in every case.
                    AttackLog = m.AttackerLogs;
                    DefenseLog = m.DefenderLogs;

                    if (AttackLog != null && DefenseLog != null) InvokeBattleLogsObtained();

                    ReplaysManager.InsertBaseBattleLog();

                    // this is case where player asked for the blob of the opponent after revenge, we need to load opponent as enemy but first we need logs to be updated for game to be able to determine battle logs available
                    if (WaitingForPlayerBlob)
                    {
                        WaitingForPlayerBlob = false;

                        // first update watched replays : sometimes in scripting test, replaysList is (= [\n ]) inbetween test
                        if (ReplaysManager.UpdateWatchedReplays()) break;

                        // This uses the name and blob stored by the PlayerBlob case. On failure it
                        // logs and stops before any league request.
                        if (!SetupEditMode(m_temporaryPlayerName, m_playerBytes))
                        {
                            PhoenixLog.LogError(String.Format("SetupEditMode  FAILED!"));
                            break;
                        }

                        // Comparing with true makes a null Player or PvPManager count as leagues
                        // not unlocked.
                        if (Player?.PvPManager?.AreLeaguesUnlocked() == true)
                            CommandsManager.QueueCommandLine("g_getPlayerLeagueDetails");
                    }

                    break;
                }
                case EMessageType.eServer_PvPPlayerBlob:
                {
                    // server response to opponent set command we received opponent playerdata blob
                    WaitingForPvPBlob = false;

                    CServer_PvPPlayerBlob m = netMessage as CServer_PvPPlayerBlob;

                    // An opponent is accepted only with a positive id, a non-empty name and a
                    // non-empty blob. Anything else is treated as no opponent found.
                    if (m.OpponentId > 0 && (!string.IsNullOrEmpty(m.Name)) && m.Blob != null && m.Blob.Length > 0)
                    {
                        PhoenixLog.Log(String.Format("PVP RANDOM PLAYER: blob size={0}, name={1}", m.Blob.Length, m.Name));
                        if (!SetupBattleWithEnemyBlob(m.Name, m.Blob, m.OpponentId, m.IsGhost, m.IsRevange)) break;

                        // Buckets are set only after the battle setup succeeds. A failed setup
                        // breaks out before this line.
                        BattleManager.SetBuckets((int)m.AttackerBucket, (int)m.DefenderBucket);
                    }
                    else
                    {
                        // if enemy is not found search again or return to edit mode
                        if (GlobalGameState != GameState.EditMode)
                        {
                            // Outside edit mode, the switch back to edit mode is queued before the
                            // pop-up.
                            CommandsManager.QueueCommandLine("g_switchMode edit");
                            CommandsManager.QueueCommandLine("g_pushPopUp pvpOpponentNotFound"); // after finding new opponents by destroying previous this will not be closed and search would be skipped
                        }
                        else
                        {
                            CommandsManager.QueueCommandLine("g_pushPopUp pvpOpponentNotFound");
                        }
                    }
                    break;
                }
                case EMessageType.eServer_UpdateResources:
                {
                    CServer_UpdateResources m = netMessage as CServer_UpdateResources;
                    // The five values are passed positionally (four soft currencies, then hard
                    // currency). Their order here must stay aligned with the arguments
                    // g_setResourcesFromServer reads.
                    CommandsManager.QueueCommandLine(String.Format("g_setResourcesFromServer {0} {1} {2} {3} {4}", m.SoftCurrency1, m.SoftCurrency2, m.SoftCurrency3, m.SoftCurrency4, m.HardCurrency));
                    break;
                }
                case EMessageType.eServer_UpdateProtectionTime:
                {
                    CServer_UpdateProtectionTime m = netMessage as CServer_UpdateProtectionTime;
                    // The same field is also set from PvPProtectionEnd in the PlayerBlob case.
                    // Whichever message arrives later wins.
                    PvPLocalPlayerProtectionEndTime = m.ProtectionTimeEnd;
                    break;
                }
                case EMessageType.eServer_ProductRecived:
                {
                    CServer_ProductRecived m = netMessage as CServer_ProductRecived;
                    // The product id is forwarded unchanged as the single argument of the queued
                    // command.
                    CommandsManager.QueueCommandLine(String.Format("g_recivedProductFromServer {0}", m.ProductId));
                    break;
                }
                case EMessageType.eServer_PvPReplay:
                {
                    // The wait flag is cleared before the replay is built, so a replay that fails
                    // to build still ends the wait.
                    WaitingForReplay = false;

                    // obtained replay data from server, show it
                    CServer_PvPReplay m = netMessage as CServer_PvPReplay;

                    Replay replay = ReplaysManager.CreateAndAddToCache(m.Replay);
                    // A null from CreateAndAddToCache means nothing is played and no further
                    // action is taken.
                    if (replay == null) break;

                    PlayReplay(replay);

                    break;
                }
                case EMessageType.eServer_PvPBattleStarted:
                {
                    // server started battle now we just save id
                    CServer_PvPBattleStarted m = netMessage as CServer_PvPBattleStarted;
                    // Without a BattleManager the server's battle id is dropped.
                    if (BattleManager == null) break;
                    BattleManager.BattleId = m.BattleId;
                    break;
                }
                case EMessageType.eServer_GuildCreated:
                {
                    // server created guild
                    CServer_GuildCreated m = netMessage as CServer_GuildCreated;

                    // A guild id of 0 counts as failure, the same as a payload that failed to
                    // cast.
                    if (m == null || m.GuildId == 0)
                    {
                        PhoenixLog.LogWarning("Guild creation failed or deserialization failed");
                        InvokeGuildCreationFailed();
                        break;
                    }

                    // The creator becomes leader locally without waiting for guild data from the
                    // server, and pays the creation as the server charged it (g_guildCreate
                    // checked the gems).
                    Player.GuildID = m.GuildId;
                    // The rank is set together with the id so local checks treat the creator as
                    // leader immediately. The flag is reset right after the removal, so only that
                    // one call runs with it set.
                    Player.GuildRank = GuildRank.Leader;
                    ServerSecurityCheck.IsExecutingOnServer = true;
                    Player.ResourceManager.RemoveResource(CurrencyType.Hard1, CurrentGameData.CreateGuildPrice);
                    ServerSecurityCheck.IsExecutingOnServer = false;

                    InvokeGuildCreated(m.GuildId);

                    break;
                }
                case EMessageType.eServer_GuildDisbanded:
                {
                    CServer_GuildDisbanded m = netMessage as CServer_GuildDisbanded;
                    // On success, the guild id is reset to 0, the rank to Member, and the cached
                    // current guild is cleared. The event carries the result whether or not it
                    // succeeded.
                    PhoenixLog.Log("Guild disbanded: " + m.Success);
                    if (m.Success && Player != null)
                    {
                        Player.GuildID = 0;
                        Player.GuildRank = GuildRank.Member;
                        GuildManager.CurrentGuildData = null;
                    }
                    InvokeGuildDisbanded(m.Success);
                    break;
                }
                case EMessageType.eServer_PlayerGuildData:
                {
                    CServer_PlayerGuildData m = netMessage as CServer_PlayerGuildData;

                    // A guild id of 0 here means the player is in no guild, so nothing is cached.
                    if (m == null || m.GuildId == 0)
                    {
                        PhoenixLog.Log("Player is not in guild or deserialization error");
                        break;
                    }

                    // The message may describe the local player or the current enemy. ServerID is
                    // cast to long to compare with PlayerId. If neither matches, the guild is
                    // still added to the cache below.
                    if ((long)Player.ServerID == m.PlayerId)
                    {
                        Player.GuildID = m.GuildId;
                        Player.GuildRank = (GuildRank)m.PlayerGuildRank;

                        // The call-to-arms status is requested only for the local player, and only
                        // while in edit mode.
                        if (GlobalGameState == GameState.EditMode)
                        {
                            CommandsManager.QueueCommandLine("g_getCallToArmsStatus");
                        }
                    }
                    else
                    {
                        if (EnemyPlayer != null && (long)EnemyPlayer.ServerID == m.PlayerId)
                        {
                            EnemyPlayer.GuildID = m.GuildId;
                            EnemyPlayer.GuildRank = (GuildRank)m.PlayerGuildRank;
                        }
                    }

                    // The twelfth argument is false here, whereas the search-result case passes
                    // each guild's Open value in that position. Level is cast to int.
                    var guild = GuildManager.AddGuild(m.GuildId, m.Name, m.MinCastleLevel, m.MinPlayerRank, m.Message, m.Banner, m.Private, m.Members, m.GuildFame, m.ChestState,
                        m.ChestOpenTime, false, (int)m.Level, m.XP);

                    if (guild != null && m.MaxMembers > 0 && m.MaxOfficers > 0)
                    {
                        // This runs only for a cached guild with positive member and officer
                        // limits. MaxXP and MaxCTA are passed as 0, and the guild level fills the
                        // chest-level slot, following the argument order of the GuildProperties
                        // case.
                        GuildManager.UpdateGuildProperties((int)m.Level, m.MaxMembers, m.MaxOfficers, 0, m.Level, 0);                       
                    }

                    PhoenixLog.Log("Guild data: " + String.Format("Name:{0} Level:{1} MinCastle:{2} MinPlayer:{3} Message:{4} Banner:{5} Private:{6} Members:{7} Fame:{8} ChestState:{9} ChestTime:{10}",
                        m.Name, m.Level, m.MinCastleLevel, m.MinPlayerRank, m.Message, m.Banner.ToString(), m.Private, m.Members, m.GuildFame, m.ChestState, m.ChestOpenTime));

                    InvokeGuildDataRecived();
                    break;
                }
                case EMessageType.eServer_GuildSearchResult:
                {
                    CServer_GuildSearchResult m = netMessage as CServer_GuildSearchResult;

                    PhoenixLog.Log("Got guild list: " + m.Guilds.Count + " Offset: " + m.RangeFrom);

                    // result with 0 offset resets the list
                    if (m.RangeFrom == 0)
                    {
                        // Results are paged: a page with RangeFrom 0 starts a new list, and a
                        // later page (for example RangeFrom 20) is appended to it.
                        GuildManager.Clear();
                    }

                    for (int i = 0; i < m.Guilds.Count; i++)
                    {
                        var g = m.Guilds[i];
                        // Search entries carry no private flag, fame or chest data, so those are
                        // passed as false and 0.
                        GuildManager.AddGuild(g.GuildId, g.Name, g.MinCastleLevel, g.MinPlayerRank, g.Message, g.Banner, false, g.Members, 0, 0, 0, g.Open, (int)g.Level);
                    }

                    InvokeGuildListUpdated();

                    break;
                }
                case EMessageType.eServer_GuildMemberRemoved:
                {
                    CServer_GuildMemberRemoved m = netMessage as CServer_GuildMemberRemoved;
                    PhoenixLog.Log("Guild member removed: " + m.Success);
                    if (m.Success)
                    {
                        // Only a successful removal changes the local member list. The event
                        // reports the result and member id in both cases.
                        GuildManager.CurrentGuildData.RemoveMember(m.MemberId);
                    }
                    InvokeGuildMemberRemoved(m.Success, m.MemberId);
                    break;
                }
                case EMessageType.eServer_GuildMemberDemoted:
                {
                    CServer_GuildMemberDemoted m = netMessage as CServer_GuildMemberDemoted;
                    PhoenixLog.Log("Guild member demoted: " + m.Success);

                    GuildMemberData member = GuildManager.CurrentGuildData?.FindGuildPlayerByID(m.MemberId);
                    // Demotion changes only an Officer into a Member. Any other rank, such as
                    // Leader, is left untouched even on success.
                    if (m.Success && member != null && member.RankInGuild == GuildRank.Officer)
                    {
                        member.RankInGuild = GuildRank.Member;
                    }

                    InvokeGuildMemberDemoted(m.Success, m.MemberId);
                    break;
                }
                case EMessageType.eServer_GuildMemberPromoted:
                {
                    CServer_GuildMemberPromoted m = netMessage as CServer_GuildMemberPromoted;
                    PhoenixLog.Log("Guild member promoted: " + m.Success);

                    GuildMemberData member = GuildManager.CurrentGuildData?.FindGuildPlayerByID(m.MemberId);
                    // Promotion changes only a Member into an Officer, mirroring the demotion
                    // case.
                    if (m.Success && member != null && member.RankInGuild == GuildRank.Member)
                    {
                        member.RankInGuild = GuildRank.Officer;
                    }

                    InvokeGuildMemberPromoted(m.Success, m.MemberId);
                    break;
                }
                case EMessageType.eServer_GuildRequestSend:
                {
                    CServer_GuildRequestSend m = netMessage as CServer_GuildRequestSend;
                    PhoenixLog.Log("Guild request send: " + m.Success);
                    break;
                }
                case EMessageType.eServer_GuildRequestAccepted:
                {
                    CServer_GuildRequestAccepted m = netMessage as CServer_GuildRequestAccepted;
                    PhoenixLog.Log("Guild request accepted: " + m.Success);
                    // The reply names no member: it answers the oldest accept still unanswered.
                    uint memberId = m_pendingGuildAccepts.Count > 0 ? m_pendingGuildAccepts.Dequeue() : 0;

                    GuildMemberData member = GuildManager.CurrentGuildData?.FindPendingPlayerByID(memberId);
                    if (m.Success && member != null)
                    {
                        // The accepted player is added to Members before the request entry is
                        // removed. Together these two steps move the player from pending to
                        // member.
                        GuildManager.CurrentGuildData.Members.Add(member);
                        GuildManager.CurrentGuildData.RemoveRequest(memberId);
                    }

                    InvokeGuildRequestStatusChanged();
                    InvokeGuildRequestAccepted(m.Success, memberId);
                    break;
                }
                case EMessageType.eServer_GuildRequestRejected:
                {
                    CServer_GuildRequestRejected m = netMessage as CServer_GuildRequestRejected;
                    PhoenixLog.Log("Guild request rejected: " + m.Success);
                    // Pairs the reply with the oldest id from its own queue, the same way accepts
                    // are paired.
                    uint memberId = m_pendingGuildRejects.Count > 0 ? m_pendingGuildRejects.Dequeue() : 0;

                    GuildMemberData member = GuildManager.CurrentGuildData?.FindPendingPlayerByID(memberId);
                    if (m.Success && member != null)
                    {
                        GuildManager.CurrentGuildData.RemoveRequest(memberId);
                    }

                    InvokeGuildRequestStatusChanged();
                    InvokeGuildRequestRejected(m.Success, memberId);
                    break;
                }
                case EMessageType.eServer_GuildPendingRequests:
                {
                    CServer_GuildPendingRequests m = netMessage as CServer_GuildPendingRequests;

                    // A null or empty list returns early. PendingMembers then keeps its previous
                    // entries and no event is raised.
                    if (m == null || m.Requests.Count == 0)
                    {
                        PhoenixLog.Log("Guild requests cannot be deserialized or empty");
                        break;
                    }

                    if (GuildManager.CurrentGuildData != null)
                    {
                        GuildManager.CurrentGuildData.PendingMembers.Clear();
                    }

                    // The loop rechecks CurrentGuildData on each pass, so with no current guild
                    // nothing is added. The received event still fires.
                    for (int i = 0; GuildManager.CurrentGuildData != null && i < m.Requests.Count; i++)
                    {
                        // if player has no requests in guild at refresh just add requesting member as normal member
                        if (GuildManager.CurrentGuildData.FindGuildPlayerByID(m.Requests[i].PlayerId) == null)
                        {
                            GuildMemberData member = new GuildMemberData();
                            member.Name = m.Requests[i].Name;
                            member.PlayerID = m.Requests[i].PlayerId;
                            member.RequestMessge = m.Requests[i].Message;
                            member.PvPBadges = m.Requests[i].PvPBadges;
                            // The castle level is raised to at least the guild's MinCastle. For
                            // example, a request at level 3 to a guild with MinCastle 5 is stored
                            // as 5.
                            member.CastleLevel = (m.Requests[i].CastleLevel > GuildManager.CurrentGuildData.MinCastle) ?
                                                            m.Requests[i].CastleLevel : GuildManager.CurrentGuildData.MinCastle;

                            GuildManager.CurrentGuildData.PendingMembers.Add(member);

                            PhoenixLog.Log(String.Format("Request[{0}]: Id:{1} Name:{2} Message:{3}", i, m.Requests[i].PlayerId, m.Requests[i].Name, m.Requests[i].Message));
                        }
                    }

                    InvokeGuildRequestsReceived();
                    break;
                }
                case EMessageType.eServer_GuildMembers:
                {
                    CServer_GuildMembers m = netMessage as CServer_GuildMembers;

                    // An empty or failed member list is ignored, with no event raised.
                    if (m == null || m.Members.Count == 0)
                    {
                        PhoenixLog.Log("Guild members cannot be deserialized or empty");
                        break;
                    }

                    for (int i = 0; i < m.Members.Count; i++)
                    {
                        PhoenixLog.Log(string.Format("Member[{0}]: Id:{1} Name:{2} Rank:{3}", i, m.Members[i].PlayerId, m.Members[i].Name, m.Members[i].GuildRank));
                    }

                    // The members are applied to the cached guild whose id matches Player.GuildID.
                    // If that guild is not cached, guild data is requested instead and this list
                    // is dropped.
                    GuildData currentPlayerGuild = GuildManager.FindCachedGuildByID(Player.GuildID);

                    if (currentPlayerGuild != null)
                    {
                        // Members is rebuilt from scratch each time. Any entry the lookup finds is
                        // removed from PendingMembers, so an accepted player is not also shown as
                        // a request.
                        currentPlayerGuild.Members = new List<GuildMemberData>();
                        for (int i = 0; i < m.Members.Count; i++)
                        {
                            GuildMemberData requestData = currentPlayerGuild.FindGuildPlayerByID(m.Members[i].PlayerId);
                            if (requestData != null)
                            {
                                currentPlayerGuild.PendingMembers.Remove(requestData);
                            }

                            GuildMemberData data = new GuildMemberData();
                            data.Name = m.Members[i].Name;
                            data.PlayerID = m.Members[i].PlayerId;
                            data.RankInGuild = (GuildRank)m.Members[i].GuildRank;
                            data.ChestState = m.Members[i].ChestState;
                            data.FameContrib = m.Members[i].Fame;
                            data.FameContribTotal = m.Members[i].FameTotal;
                            data.PvPBadges = m.Members[i].PvPBadges;
                            if (data.PlayerID == (long)Player.ServerID)
                            {
                                // For the local player, badges come from the local PvPManager star
                                // count instead of the server's value.
                                data.PvPBadges = (uint)Player.PvPManager.PvPStarCount;
                            }
                            currentPlayerGuild.Members.Add(data);
                        }

                        InvokeGotGuildMembers();
                    }
                    else
                    {
                        CommandsManager.QueueCommandLine("g_getGuildData");
                    }

                    break;
                }
                case EMessageType.eServer_GetGuildPlayerResult:
                {
                    CServer_GetGuildPlayerResult m = netMessage as CServer_GetGuildPlayerResult;

                    // The preview is built only for a non-empty blob. If setup fails, the case
                    // breaks, leaving pop-ups open and WaitingForTownPreview set. An empty blob
                    // still closes the pop-ups and ends the wait.
                    if (m.Blob != null && m.Blob.Length > 0)
                    {
                        PhoenixLog.Log(String.Format("GUILD PLAYER: blob size={0}", m.Blob.Length));
                        if (!SetupTownPreviewFromBlob(m.Blob)) break;
                    }

                    CommandsManager.QueueCommandLine(string.Format("g_popAllPopUps"));
                    WaitingForTownPreview = false;
                    InvokeGuildPlayerPreviewReceived();

                    break;
                }
                case EMessageType.eServer_GuildPlayerFameResult:
                {
                    CServer_GuildPlayerFameResult m = netMessage as CServer_GuildPlayerFameResult;

                    // The wait ends before the cache update and event, so listeners see the flag
                    // cleared.
                    WaitingForPlayerFame = false;

                    GuildManager.UpdateGuildPlayerFame(m.GuildId, m.PlayerId, m.Fame);

                    InvokeGuildPlayerFameReceived(m.PlayerId, m.Fame);
                    break;
                }
                case EMessageType.eServer_GuildChestStateResult:
                {
                    CServer_GuildChestStateResult m = netMessage as CServer_GuildChestStateResult;

                    if (m == null)
                    {
                        break;
                    }

                    GuildChestData chestData = new GuildChestData();
                    chestData.EndTimestamp = m.OpenTime;
                    // These values are defaults for any index the server leaves out. For example,
                    // if three levels are sent, the first three are replaced and 3000 and 5000
                    // remain. Values beyond the fifth are ignored.
                    chestData.GuildFameLevels = new int[] { 250, 500, 1500, 3000, 5000 };
                    if (m.FameLevels != null)
                    {
                        for (int i = 0; i < m.FameLevels.Count; i++)
                        {
                            if (i < chestData.GuildFameLevels.Length)
                                chestData.GuildFameLevels[i] = (int)m.FameLevels[i];
                        }
                    }

                    if (GuildManager != null) GuildManager.CurrentChestData = chestData;

                    InvokeGuildChestStateReceived(chestData);

                    // to prevent some situations when the chest state did not get reset
                    if (chestData.EndTimestamp - RealTime.UnixTimestamp < 0)
                    {
                        CommandsManager.QueueCommandLine("g_resetChestState");
                    }

                    break;
                }
                case EMessageType.eServer_ChatPasswordResult:
                {
                    CServer_ChatPasswordResult m = netMessage as CServer_ChatPasswordResult;

                    if (m != null)
                    {
                        // A null payload is logged, and no event is raised.
                        InvokeChatPasswordRecived(m.Password);
                        break;
                    }
                    PhoenixLog.Log("Error: Chat password - recived empty msg or cannot deserialize!");
                    break;
                }
                case EMessageType.eClient_GuildChestOpened:
                {
                    CClient_GuildChestOpened m = netMessage as CClient_GuildChestOpened;

                    if (m.RuneEntityID != 0) // if 0 clients should discard the msg, this is needed for action to be validated on server
                    {
                        RuneEntityData rune = RuneEntityManager.FindDataByID(m.RuneEntityID);

                        if (rune == null)
                        {
                            PhoenixLog.Log("GuildChestOpened message contains non existent rune ent. id!");
                            // This returns from the whole method. Nothing follows the switch, so
                            // the effect is the same as break.
                            return;
                        }

                        // The rune is added with the flag set. The opened event and the
                        // transaction, which records FullChestFame as the source amount, follow
                        // afterwards.
                        ServerSecurityCheck.IsExecutingOnServer = true;
                        Player.AddRune(rune);
                        ServerSecurityCheck.IsExecutingOnServer = false;

                        InvokeGuildChestOpened(m.RuneEntityID);

                        SendRuneRecivedTransaction(rune.ID, false, "Fame", CurrentGameData.FullChestFame);
                    }
                    break;
                }

                case EMessageType.eServer_GuildOptionsChanged:
                    {
                        CServer_GuildOptionsChanged optionsChanged = netMessage as CServer_GuildOptionsChanged;

                        if (optionsChanged != null)
                        {
                            // An accepted change pays the cost the server charged (the edit checked
                            // the gems).
                            ServerSecurityCheck.IsExecutingOnServer = true;
                            // The cost is removed only when Result is true. The listener event
                            // carries the result either way. A payload that fails to cast raises
                            // no event at all.
                            if (optionsChanged.Result)
                                Player.ResourceManager.RemoveResource(CurrencyType.Hard1, (int)optionsChanged.ChangeCost);
                            ServerSecurityCheck.IsExecutingOnServer = false;
                            InvokeGuildOptionsChanged(optionsChanged.Result);
                        }
                    }
                    break;
                case EMessageType.eServer_GuildPlayerGetGuildReqResult:
                    {
                        CServer_GuildPlayerGetGuildReqResult req = netMessage as CServer_GuildPlayerGetGuildReqResult;
                        if (GuildManager != null)
                        {
                            // Only the first guild id is cached, or 0 when the list is empty. The
                            // event receives the full list even when GuildManager is null.
                            if (req.Guilds.Count > 0)
                                GuildManager.CachedGuildPlayerApplyedTo = req.Guilds[0];
                            else
                                GuildManager.CachedGuildPlayerApplyedTo = 0;
                        }

                        InvokeGotPlayerPendingRequests(req.Guilds);
                    }
                    break;
                case EMessageType.eServer_PlayerGetRunesResult:
                {
                    CServer_PlayerGetRunesResult result = netMessage as CServer_PlayerGetRunesResult;

                    // Chest id and runes are passed straight to listeners, with no local state
                    // change.
                    InvokeRunesFromChestReceived(result.ChestId, result.Runes);
                }
                    break;
                case EMessageType.eServer_PlayerGetSoloRewards:
                    {
                        CServer_PlayerGetSoloRewards rs = netMessage as CServer_PlayerGetSoloRewards;

                        // The reward is applied only when a battle manager exists, a solo mission
                        // is active (not -1) and the message is for that mission. Otherwise it is
                        // dropped without any event.
                        if (BattleManager != null && CurrentSoloMission != -1 && CurrentSoloMission == rs.MissionId)
                        {
                            Player.CurrentSoloMissionRune = rs.Rune;
                            Player.CurrentSoloMissionItem = rs.Item;

                            InvokeGotSoloMissionReward(rs.MissionId, rs.Rune, rs.Item);
                        }

                    }
                    break;
                case EMessageType.eServer_MergingCode:
                    {
                        CServer_MergingCode rs = netMessage as CServer_MergingCode;

                        // Success requires both the eSuccess result and a non-empty code. Any
                        // other outcome reports failure with an empty string.
                        if (rs != null && rs.Result == EMergingAccountResult.eSuccess && !string.IsNullOrEmpty(rs.MergingCode))
                        {
                            PhoenixLog.Log("Obtained merge code");
                            InvokeMergeAccountsCodeObtained(true, rs.MergingCode);
                        }
                        else
                        {
                            PhoenixLog.LogError("Accounts merging code request failed!");
                            InvokeMergeAccountsCodeObtained(false, "");
                        }
                    }
                    break;
                case EMessageType.eServer_MergeTryResult:
                    {
                        CServer_MergeTryResult rs = netMessage as CServer_MergeTryResult;

                        // A payload that fails to cast is only logged, with no event. A
                        // non-success result reports false, with a null name and castle level 0.
                        if (rs == null)
                        {
                            PhoenixLog.LogError("Getting merge details failed");
                        }
                        else if (rs.Result != EMergingAccountResult.eSuccess)
                        {
                            InvokeMergeDetailsObtained(false, null, 0);
                        }
                        else
                        {
                            PhoenixLog.Log("Obtained merge details");
                            InvokeMergeDetailsObtained(true, rs.Name, rs.CastleLevel);
                        }
                    }
                    break;
                case EMessageType.eServer_MergeAccountsResult:
                    {
                        CServer_MergeAccountsResult rs = netMessage as CServer_MergeAccountsResult;

                        if (rs == null)
                        {
                            PhoenixLog.LogError("Unable to merge accounts");
                        }
                        else
                        {
                            // Only eUnableToMerge counts as failure. Every other result value is
                            // handled as a successful merge.
                            if (rs.Result == EMergingAccountResult.eUnableToMerge)
                            {
                                PhoenixLog.Log("Merge accounts failed");
                                InvokeAccountsMergedResult(false);
                                break;
                            }

                            PhoenixLog.Log("Merged accounts");
                            InvokeAccountsMergedResult(true);

                            // close menus
                            CommandsManager.QueueCommandLine("g_popAllPopUps");

                            // reconnect
                            NetworkManager.Singleton.DisconnectFromServer(false);

                            GameSettings.DeleteKey(SettingsKey.ANONYMOUS_ID);

                            NetworkManager.Singleton.Reconnect(false, false);
                        }
                    } break;
                case EMessageType.eServer_PlayerMailList:
                    {
                        CServer_PlayerMailList list = netMessage as CServer_PlayerMailList;

                        if (list == null)
                        {
                            PhoenixLog.LogError("Unable to deserialize mail list");
                        }
                        else
                        {
                            // The mailbox is replaced rather than merged. The list event fires
                            // even when the payload fails to cast.
                            MailsManager.Clear();

                            for (int i = 0; i < list.MailList.Count; i++)
                            {
                                var mail = list.MailList[i];
                                MailsManager.AddMail(mail.MailId, mail.SenderId, mail.FacebookSenderId, mail.CreateTime, (MailType)mail.MailType, mail.MailTitle, mail.MailData, mail.WasRead);
                            }

                            PhoenixLog.Log("Recived mail list: " + list.MailList.Count);
                        }
                        InvokeMailListRecived();
                    } break;
                case EMessageType.eServer_PlayerLeagueData:
                    {
                        var data = netMessage as CServer_PlayerLeagueData;

                        if (data == null) PhoenixLog.LogError("Unable to deserialize leagueData recived");
                        else
                        {
                            // Current selects which list is replaced. Ranks follow the received
                            // order, counting from 1, so the third entry gets rank 3.
                            if (data.Current)
                            {
                                LeagueManager.CurrentLeagueData.Clear();
                                for (int i = 0; i < data.LeagueEntries.Count; i++)
                                {
                                    LeagueEntry entry = data.LeagueEntries[i];
                                    LeagueManager.AddCurrentLeagueEntry(entry.PlayerId, entry.PlayerName, entry.LeaguePoints, entry.Victories, (uint)(i + 1));
                                }
                            }
                            else
                            {
                                LeagueManager.PreviousLeagueData.Clear();
                                for (int i = 0; i < data.LeagueEntries.Count; i++)
                                {
                                    LeagueEntry entry = data.LeagueEntries[i];
                                    LeagueManager.AddPreviousLeagueEntry(entry.PlayerId, entry.PlayerName, entry.LeaguePoints, entry.Victories, (uint)(i + 1));
                                }
                            }
                        }

                        InvokeCurrentLeagueDataRecived();
                    } break;
                case EMessageType.eServer_PlayerGlobalRankData:
                    {
                        var data = netMessage as CServer_PlayerGlobalRankData;

                        if (data == null) PhoenixLog.LogError("Unable to deserialize global player rankings recived");
                        else
                        {
                            // Rankings are rebuilt with rank equal to index plus 1 in received
                            // order. The event fires even when the payload failed to cast.
                            LeagueManager.GlobalPlayerRankingData.Clear();
                            for (int i = 0; i < data.GlobalPlayerEntries.Count; i++)
                            {
                                GlobalPlayerEntry entry = data.GlobalPlayerEntries[i];
                                LeagueManager.AddGlobalPlayerLeagueEntry(entry.PlayerId, entry.PlayerName, entry.Badges, entry.GuildName, entry.LeagueType, (uint)(i + 1));
                            }
                        }

                        InvokeGlobalPlayerRankingDataRecived();
                    } break;
                case EMessageType.eServer_GuildGlobalRankData:
                    {
                        var data = netMessage as CServer_GuildGlobalRankData;

                        if (data == null) PhoenixLog.LogError("Unable to deserialize global guild rankings recived");
                        else
                        {
                            // Same rebuild for guild rankings, with rank taken from position in
                            // the received list.
                            LeagueManager.GlobalGuildRankingData.Clear();
                            for (int i = 0; i < data.GlobalGuildEntries.Count; i++)
                            {
                                GlobalGuildEntry entry = data.GlobalGuildEntries[i];
                                LeagueManager.AddGlobalGuildEntry(entry.GuildId, entry.GuildName, entry.TotalFame, entry.Banner, entry.Members, (uint)(i + 1));
                            }
                        }

                        InvokeGlobalGuildRankingDataRecived();
                    } break;
                case EMessageType.eServer_PlayerLeagueDetails:
                    {
                        var data = netMessage as CServer_PlayerLeagueDetails;

                        if (data == null) PhoenixLog.LogError("Unable to deserialize playerLeague details recived");
                        else
                        {
                            // League types are shifted by one, so a received type 0 becomes
                            // CurrentLeague 1. The same shift applies to PreviousLeague.
                            // UpdateLeagueStatus runs only after every field is set.
                            LeagueManager.CurrentLeague = (int)data.LeagueType + 1;
                            LeagueManager.CurrentLeagueId = data.LeagueId;
                            LeagueManager.LeagueStartTimestamp = data.LeagueStartTime;
                            LeagueManager.CurrentSeason = (int)data.SeasonNumber;
                            LeagueManager.SeasonDuration = data.SeasonDuration;
                            LeagueManager.SeasonCooldown = data.SeasonCooldown;
                            LeagueManager.PreviousLeague = (int)data.PreviousLeagueType + 1;
                            LeagueManager.LeagueSize = (int)data.LeagueSize;
                            LeagueManager.TopRatio = data.TopRatio;
                            LeagueManager.BottomRatio = data.BottomRatio;

                            LeagueManager.UpdateLeagueStatus();
                        }

                        InvokeLeagueDetailsRecived();
                    } break;
                case EMessageType.eServer_SocialRecipients:
                    {
                        var data = netMessage as CServer_SocialRecipients;
                        if (data == null)
                        {
                            PhoenixLog.LogError("Unable to retrieve social recipients");
                        }
                        else
                        {
                            // The gifted-friends collection is replaced with the server's ids,
                            // then UpdateGiftedFriends is called. The fetched event fires even on
                            // failure.
                            FriendsManager.GiftedFriends.Clear();
                            for (int i = 0; i < data.SocailRecipientsIds.Count; i++)
                            {
                                FriendsManager.GiftedFriends.Add(data.SocailRecipientsIds[i]);
                            }

                            FriendsManager.UpdateGiftedFriends();
                        }

                        InvokeSocialRecipientsFetched();

                    } break;
                case EMessageType.eServer_SummonersCampDetails:
                    {
                        var sc = netMessage as CServer_SummonersCampDetails;
                        int sinceReset = sc.RecruitmentsSinceReset;

                        // since reset timestamp is older than a day (fallback in case serv task fails) - set uses to 0
                        if (RealTime.UnixTimestamp - sc.RecruitmentsFirst > 86400)
                        {
                            sinceReset = 0;
                        }

                        Player.SummonersCampRecruitmentsSinceReset = sinceReset;
                        Player.SummonersCampFirstRecruitmentTime = sc.RecruitmentsFirst;

                        WaitingForSCDetails = false;
                        InvokeGotSummonersCampDetails(sinceReset, sc.RecruitmentsFirst);
                    } break;      
                case EMessageType.eServer_GuildProperties:
                    {
                        var guildProperties = netMessage as CServer_GuildProperties;

                        if (guildProperties == null)
                        {
                            break;
                        }

                        // The guild level is cast to int, the same as in the PlayerGuildData case.
                        // MaxLevel is stored separately from these properties.
                        GuildManager.UpdateGuildProperties((int)guildProperties.GuildLevel, guildProperties.MaxMembers, guildProperties.MaxOfficers, guildProperties.MaxXP, guildProperties.ChestLevel, guildProperties.MaxCTA);
                        GuildManager.MaxGuildLevels = guildProperties.MaxLevel;

                        InvokeGuildPropertiesRecied();
                    } break;
                case EMessageType.eServer_GuildTasks:
                    {
                        var tasks = netMessage as CServer_GuildTasks;

                        // Tasks for a guild other than the current one are ignored. GuildTasks is
                        // cleared only when it exists.
                        if (tasks == null || tasks.GuildId != GuildManager.CurrentGuildData.ID)
                        {
                            break;
                        }

                        GuildManager.GuildTasks?.Clear();

                        for (int i = 0; i < tasks.GuildTasks.Count; i++)
                        {
                            var task = tasks.GuildTasks[i];
                            GuildManager.UpdateGuildTask((int)task.Level, (int)task.Type, (int)task.CurrentValue, (int)task.TargetValue, (int)task.Xp);
                        }

                        InvokeGuildTasksRecived();
                    } break;
                case EMessageType.eServer_CallToArmsStatus:
                    {
                        var status = netMessage as CServer_CallToArmsStatus;

                        // The status applies to the local Player when the id matches, otherwise to
                        // EnemyPlayer. It is rejected when there is no enemy.
                        Player player = status.PlayerId == Player.ServerID ? Player : EnemyPlayer;

                        if (player == null)
                        {
                            PhoenixLog.LogError("Msg eServer_CallToArmsStatus: bad player id");
                            break;
                        }

                        GuildManager.CallToArms.Initialize(player, status.CTACount, status.CTATime, status.CTASentIds, status.CTACanReceive, status.GuildLevel);
                        // The CTA wait flag is cleared only after a successful initialize. The
                        // bad-id path breaks before reaching it.
                        WaitingForCTADetails = false;
                    }
                    break;
            }
        }
    }
}
