/*
 * Holds the game-wide state of PhoenixGame: the battle manager and battle logs, the map and scene,
 * the local and enemy players, and managers for replays, news, guilds, leagues, mails and friends.
 * GlobalGameState sends a change notification through InvokeGlobalGameStateChanged, but only when
 * the new value differs from the stored one. The local player's serialized data is kept as byte
 * arrays, and IsPlayerLoaded and PlayerBlob both read the same current array. Setting Language
 * pushes the value into the localization kit before storing it. The long run of private delegate
 * fields holds the callbacks for the chat, battle, actor, guild, league and social events.
 */
using System.Collections.Generic;

using UnityEngine;

using DalviVan.GameFramework;

using LocalizationKit;

using ProtoBuf;

using Phoenix.NetProtocol;

using Loc = LocalizationKit.Loc;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        /// <summary>
        /// Public field rather than a property, so any code can replace the manager without any
        /// notification.
        /// </summary>
        public BattleManager BattleManager;

        /// <summary>
        /// The defense and attack logs are separate lists with public setters, so either can be
        /// null or swapped for a new list at any time.
        /// </summary>
        public List<CBattleLog> DefenseLog { get; set; }
        public List<CBattleLog> AttackLog { get; set; }

        public Map Map;

        /// <summary>
        /// Player and EnemyPlayer are two independent references; nothing in this class keeps them
        /// distinct or non-null.
        /// </summary>
        public Player Player;
        public Player EnemyPlayer;

        public PhoenixScene Scene;

        /// <summary>
        /// Backing field for GlobalGameState; writing it directly skips the change notification.
        /// </summary>
        private GameState       m_globalGameState;
        public GameState        GlobalGameState
        {
            get => m_globalGameState;
            set
            {
                // Reassigning the current state does nothing, so listeners hear only real
                // transitions, for example going from one state to a different one, never a repeat
                // of the same state.
                if (m_globalGameState != value)
                {
                    // The field is updated before the invoke, so handlers that read
                    // GlobalGameState during the callback already see the new value.
                    m_globalGameState = value;
                    InvokeGlobalGameStateChanged(value);
                }
            }
        }

        /// <summary>
        /// Stored next to m_playerBytes, but only m_playerBytes drives IsPlayerLoaded and
        /// PlayerBlob.
        /// </summary>
        private byte[]          m_originalPlayerBytes;
        private byte[]          m_playerBytes;
        /// <summary>
        /// A player counts as loaded as soon as the array is non-null, even if it is empty.
        /// </summary>
        public  bool            IsPlayerLoaded => m_playerBytes != null;
        /// <summary>
        /// Returns the stored array reference itself, so a caller that writes into it changes the
        /// bytes this object holds.
        /// </summary>
        public  byte[]          PlayerBlob => m_playerBytes;

        /// <summary>
        /// Starts as an empty string instead of null, so TemporaryPlayerName can be read before any
        /// name has been set.
        /// </summary>
        private string          m_temporaryPlayerName = "";
        public  string          TemporaryPlayerName => m_temporaryPlayerName;

        /// <summary>
        /// Unlike the player name, this one has no public accessor.
        /// </summary>
        private string          m_temporaryEnemyName = "";

        /// <summary>
        /// Auto property with a public setter; the property itself does no validation.
        /// </summary>
        public  uint            LastAsyncOponentId { get; set; }
        public  bool            PvPPlayed { get; set; }

        /// <summary>
        /// Derived on every read from LeagueManager, with no cached state of its own.
        /// </summary>
        public  bool            LeaguesUnlocked
        {
            get
            {
                // Guards reads that happen before a LeagueManager is assigned; in that case the
                // result is false instead of an exception.
                if (LeagueManager == null)
                {
                    return false;
                }

                // A CurrentLeague of 0 gives false and any other value, such as 3, gives true.
                return LeagueManager.CurrentLeague != 0;
            }
        }

        private string          m_language;

        /// <summary>
        /// Only this class can assign the replays manager; other code can only read it.
        /// </summary>
        public ReplaysManager ReplaysManager
        {
            get;
            private set;
        }

        public NewsManager NewsManager
        {
            get;
            private set;
        }

        /// <summary>
        /// The value is stored exactly as the caller sets it; the setter does no checks or
        /// conversion.
        /// </summary>
        public long PvPLocalPlayerProtectionEndTime { get; set; }

        /// <summary>
        /// The getter returns only the cached field, so it reflects the last value set here and not
        /// a language set directly on Loc.
        /// </summary>
        public string Language
        {
            get => m_language;
            set
            {
                // Loc is updated first; if that call throws, m_language keeps its previous value.
                // There is no equality check, so setting the same language again calls
                // SetDefaultLanguage again.
                Loc.SetDefaultLanguage(value);
                m_language = value;
            }
        }

        /// <summary>
        /// Unlike ReplaysManager and NewsManager, these managers have public setters, and a null
        /// LeagueManager makes LeaguesUnlocked false.
        /// </summary>
        public GuildDataManager GuildManager { get; set; }
        public LeaguesManager LeagueManager { get; set; }
        public MailsManager MailsManager { get; set; }

        public FriendsManager FriendsManager { get; set; }

        /// <summary>
        /// Initialized to -1 rather than the default 0, so the starting value can be told apart
        /// from a mission numbered 0.
        /// </summary>
        public int CurrentSoloMission = -1;
        
        /// <summary>
        /// Behavior trees are cached by string key; the readonly modifier fixes only the dictionary
        /// reference, while its entries can still be added or removed. With the default comparer,
        /// keys that differ only in case are separate entries.
        /// </summary>
        private readonly Dictionary<string, DalviVan.BehaviorTree.BehaviorTree> m_btCache = new Dictionary<string, DalviVan.BehaviorTree.BehaviorTree>();

        /// <summary>
        /// All three waiting flags start true, so each of these details counts as outstanding until
        /// something explicitly sets its flag to false.
        /// </summary>
        public bool WaitingForPlayerFame { get; set; } = true;
        public bool WaitingForSCDetails { get; set; } = true;
        public bool WaitingForCTADetails { get; set; } = true;

        /// <summary>
        /// Private flag with no accessor; its default value is false.
        /// </summary>
        private bool m_mapLoading;

        private string m_warmupSelectedEnemyName;

        /// <summary>
        /// Public field; m_isSelectionValid is tracked separately and starts false, so a Selection
        /// being assigned does not by itself make it valid.
        /// </summary>
        public SelectionManager Selection;
        private bool m_isSelectionValid = false;

        #region Events
        #region ChatEvents

        /// <summary>
        /// Each chat event has its own delegate field, which allows several subscribers to be
        /// combined on one field.
        /// </summary>
        private ChatLoginDelegate m_chatLogin;
        private ChatLogoutDelegate m_chatLogout;
        private ChatDisconnectedDelegate m_disconnectedFromChat;
        private ChatSendMessageDelegate m_chatSendMessage;
        private ChatMessageRecivedDelegate m_chatMessageRecived;
        private ConnectedToChatDelegate m_connectedToChat;
        private UserJoinedChatDelegate m_userJoinedChat;
        private UserLeftChatDelegate m_userLeftChat;
        private ChatPasswordRecivedDelegate m_chatPasswordRecived;
        private RequestChatHistoryDelegate m_requestChatHistory;
        private ChatHistoryDelegate m_chatHistory;
        private ChatErrorDelegate m_chatError;

        #endregion
        
        // Game Events
        #region Events

        private TickDelegate m_ticked;
        /// <summary>
        /// The callback behind InvokeGlobalGameStateChanged, reached only through the guarded
        /// GlobalGameState setter.
        /// </summary>
        private GameStateChangedDelegate m_globalGameStateChanged;
        private MapLoadedDelegate m_mapLoaded;
        private MapLoadingStartedDelegate m_mapLoadingStarted;
        private ActorAttackStartDelegate m_actorAttackStarted;
        private ActorCreatedDelegate m_actorCreated;
        /// <summary>
        /// This field and m_actorDestroyed share one delegate type but hold separate subscriber
        /// lists, so handlers added to one are not called through the other.
        /// </summary>
        private ActorDestroyedDelegate m_preActorDestroyed;
        private ActorDestroyedDelegate m_actorDestroyed;
        private ActorAttackedDelegate m_actorAttacked;
        private ActorTargetedDelegate m_actorTargeted;
        private ActorUntargetedDelegate m_actorUntargeted;
        private ActorAnimtionTriggeredDelegate m_actorAnimationTriggered;
        private ActorShowDelegate m_actorShow;
        private ActorSelectedDelegate m_actorSelected;
        private ActorBuildingMovingDelegate m_actorBuildingMoving;
        private ActorBuildingMovingEndDelegate m_actorBuildingMovingEnd;
        private ActorBuildingActionStartDelegate m_actorBuildingActionStart;
        private ActorBuildingActionEndDelegate m_actorBuildingActionEnd;
        private ActorCriticalHitDelegate m_actorCriticalHit;
        private ActorEvadeDelegate m_actorEvade;
        private ActorBuildingUpgradedDelegate m_actorBuildingUpgraded;
        private ActorBuildingsMovedDelegate m_actorBuildingsMoved;
        private ShopFakeBuildingMovedDelegate m_shopFakeBuildingMoved;
        private UnitSlotInitializedDelegate m_unitSlotInitialized;
        private UnitSlotUsedDelegate m_unitSlotUsed;
        private UnitSlotErrorDelegate m_unitSlotError;
        private SpellSlotInitializedDelegate m_spellSlotInitialized;
        private SpellSlotUsedDelegate m_spellSlotUsed;
        private SpellSlotErrorDelegate m_spellSlotError;
        private CallToArmsUsedDelegate m_callToArmsUsed;
        private GetCallToArmsDelegate m_getCallToArms;
        private ActionSlotReadyDelegate m_actionSlotReady;
        private BattleScoreChangedDelegate m_battleScoreChanged;
        private BattleStartDelegate m_battleStart;
        private BattleEndDelegate m_battleEnd;
        private BattleWarmUpStartDelegate m_battleWarmUpStart;
        private BattleWarmUpTimeIsUpDelegate m_battleWarmUpTimeIsUp;
        private EditModeStartDelegate m_editModeStart;
        private ArmyCampSlotUnitUsedDelegate m_armyCampSlotUnitUsed;
        private ShowShopUIDelegate m_showShopUI;
        private ShopButtonSelectedDelegate m_shopButtonSelected;
        private ScreenshakeAppliedDelegate m_screenshakeApplied;
        /// <summary>
        /// The load-bytes and player-loaded callbacks are separate fields with different delegate
        /// types.
        /// </summary>
        private LoadPlayerBytesDelegate m_loadPlayerBytes;
        private PlayerLoadedDelegate m_playerLoaded;
        private PlayerBuildingsCreatedDelegate m_playerBuildingsCreated;
        private UnitEntityRuneSwitchedDelegate m_unitEntityRuneSwitched;
        private SpellEntityRuneSwitchedDelegate m_spellEntityRuneSwitched;
        private BunkerUnitSwitchedDelegate m_bunkerUnitSwitched;
        private BunkerAboutToSpawnDelegate m_bunkerAboutToSpawn;
        private UnitUpgradedDelegate m_unitUpgraded;
        private SpellUpgradedDelegate m_spellUpgraded;
        private UnitUnlockedDelegate m_unitUnlocked;
        private SpellUnlockedDelegate m_spellUnlocked;
        private NewSoloTaskDelegate m_newSoloTask;
        private SoloTaskCompletedDelegate m_soloTaskCompleted;
        private RuneRewardReceivedDelegate m_runeRewardReceived;
        private RuneShopChestOpenedDelegate m_runeShopChestOpened;
        private ResourceStateChangedDelegate m_resourceStateChanged;
        private PopUpPushedDelegate m_popUpPushed;
        private PopUpPoppedDelegate m_popUpPopped;
        private TutorialProgressDelegate m_tutorialProgressChanged;
        private PlayerNameChangedDelegate m_playerNameChanged;
        private MissionRewardCollectedDelegate m_missionRewardCollected;
        private BuildingActionTransactionFailedDelegate m_buildingActionTransactionFailed;
        private UnitRecroutedDelegate m_unitRecrouted;
        private AllUnitsRecroutedDelegate m_allUnitsRecrouted;
        private BattleWarmUpStoppedDelegate m_battleWarmUpStopped;
        private SetMoveModeDelegate m_setMoveMode;
        private ChooseChapterDelegate m_chooseChapter;
        private BuildingCanceledDelegate m_buildingCanceled;
        private AnalyticsEventDelegate m_analyticsEventSend;
        private RuneSpecialActivatedDelegate m_runeSpecialActivated;
        private GameProductBoughtDelegate m_gameProductBought;
        private ReplayEndedDelegate m_replayEnded;
        private RegisterPvpBattleResultDelegate m_registerPvpBattleResult;
        private BattleLogsObtainedDelegate m_battleLogsObtained;
        private BattleRetreatDelegate m_battleRetreated;
        private ResourcesSynchedWithServerDelegate m_resourcesSynchedWithServer;
        
        /// <summary>
        /// Replay bytes have their own callback type, separate from the player bytes one.
        /// </summary>
        private LoadReplayBytesDelegate m_loadReplayBytes;
        private MapLoadedPrefabsDelegate m_mapLoadedPrefabs;
        /// <summary>
        /// m_languageChanged and m_preLanguageChanged use the same delegate type but keep separate
        /// subscriber lists.
        /// </summary>
        private LanguageChangedDelegate m_languageChanged;
        private LanguageChangedDelegate m_preLanguageChanged;

        private GotGuildMembersDelegate m_gotGuildMembers;
        private GuildListUpdatedDelegate m_guildListUpdated;
        private GuildPlayerPreviewReceivedDelegate m_guildPlayerPreviewReceived;
        private GuildPlayerPreviewStartDelegate m_guildPlayerPreviewStart;
        private GuildPlayerFameReceivedDelegate m_guildPlayerFameReceived;
        private GuildFameReceivedDelegate m_guildFameReceived;
        private GuildChestStateReceivedDelegate m_guildChestStateReceived;
        private GuildChestOpenedDelegate m_guildChestOpened;
        private OpenGuildChestDelegate m_openGuildChest;
        private GuildRequestsReceivedDelegate m_guildRequestsReceived;
        private GotCallToArmsDetailsDelegate m_gotCallToArmsDetails;

        private PaymentsInitializedDelegate m_paymentsInitialized;

        private ActorVisibilityChangeDelegate m_actorVisibilityChanged;
        private ExpandSelectionDelegate m_expandSelection;
        private ActorRotatedDelegate m_actorRotated;
        private PlayerPowerUpdatedDelegate m_playerPowerUpdated;
        private ResourcesRefilledDelegate m_resourcesRefilled;
        private RunesFromChestReceivedDelegate m_runesFromChestReceived;
        private GotSoloMissionRewardDelegate m_gotSoloMissionReward;
        private ForcePlayerActivityDelegate m_forcePlayerActivity;
        private RuneBoostedDelegate m_runeBoosted;
        private MergeAccountsCodeDelegate m_mergeAccountsCodeObtained;
        private MergeDetailsObtainedDelegate m_mergeDetailsObtained;
        /// <summary>
        /// The field type is named without the Delegate suffix used by its neighbours; it is still
        /// kept as a single field like the others.
        /// </summary>
        private MergedAccountsResult m_mergedAccountsResult;
        private LoadBehaviorTreeRequestDelegate m_loadBehaviorTreeRequest;  // this is request for BT plugin method
        private MailListRecivedDelegate m_mailListRecived;
        private MailRewardConsumedDelegate m_mailRewardConsumed;
        private SocialRewardCollectedDelegate m_socialRewardCollected;

        /// <summary>
        /// League point updates use their own callback, separate from the league data fields
        /// further down.
        /// </summary>
        private BattleLeaguePointsUpdatedDelegate m_battleLeaguePointsUpdated;
        private GotSummonersCampDetailsDelegate m_summonersCampDetails;
        private GetSummonersCampDetailsDelegate m_getSummonersCampDetails;

        private RuneDisenhancedDelegate m_runeDisenhanced;
        private UnitSpawnedDelegate m_unitSpawned;


        /// <summary>
        /// Guild creation success and failure use separate fields, so a listener has to subscribe
        /// to both to hear every outcome.
        /// </summary>
        private GuildCreatedDelegate m_guildCreated;
        private GuildCreationFailedDelegate m_guildCreationFailed;
        private GuildDataRecivedDelegate m_guildDataRecived;
        private GuildDisbandedDelegate m_guildDisbanded;
        private GuildMembersPromotedDelegate m_guildMemberPromoted;
        private GuildMembersDemotedDelegate m_guildMemberDemoted;
        private GuildMemberRemovedDelegate m_guildMemberRemoved;
        private GuildOptionsChangedDelegate m_guildOptionsChanged;
        private GuildBannerUpdateDelegate m_bannerUpdated;
        private GuildGotPendingRequestsDelegate m_guildGotPendingRequests;
        private GuildPropertiesRecivedDelegate m_guildPropertiesRecived;
        private GuildTaskDonatedDelegate m_guildTaskDonated;
        private GuildTasksRecivedDelegate m_guildTasksRecived;
        private GuildCallToArmsSendDelegate m_guildCallToArmsSend;

        /// <summary>
        /// Current and previous league data, global player and guild rankings, and league details
        /// each get their own callback.
        /// </summary>
        private CurrentLeagueDataDelegate m_currentLeagueDataRecived;
        private PreviousLeagueDataDelegate m_previousLeagueDataRecived;
        private GlobalPlayerRankingDataDelegate m_globalPlayerRankingDataRecived;
        private GlobalGuildRankingDataDelegate m_globalGuildRankingDataRecived;
        private LeagueDetailsRecivedDelegate m_leagueDetailsRecived;

        /// <summary>
        /// Callbacks named with a verb, such as m_connectToFacebook, are listed next to the
        /// callbacks named with a result, such as m_connectedToFacebook.
        /// </summary>
        private ConnectedToFacebookDelegate     m_connectedToFacebook;
        private ConnectToFacebookDelegate       m_connectToFacebook;
        private FriendsInvitedDelegate          m_friendsInvited;
        private FriendsGiftedDelegate           m_friendsGifted;
        private FetchPlayingFriendsDelegate     m_fetchPlayingFriends;
        private PlayingFriendsFetchedDelegate   m_playingFriendsFetched;
        private FetchInvitableFriendsDelegate   m_fetchInvitableFriends;
        private InvitableFriendsFetchedDelegate m_invitableFriendsFetched;
        private SocialRecipientsFetchedDelegate m_socialRecipientsFetched;
        #endregion

        #endregion
    }
}
