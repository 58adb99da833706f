/*
 * Runs the base-editing HUD. It keeps the resource, worker, rune, PvP and protection widgets in
 * step with the game, and turns pointer input into selecting, dragging, placing and moving
 * buildings. Setup subscribes the game event handlers and Cleanup removes them, and the m_ready
 * flag keeps each handler from being attached twice. Pointer input arrives through receivers
 * pushed in OnEnable: OnPointerDown picks the object to drag, OnDrag moves it and the rest of the
 * selection by one shared offset, and FinishDragging snaps it and queues a move command. Shop
 * placement loads a preview building in a coroutine, and ConfirmBuilding turns the preview's
 * snapped cell into a build command.
 */
using DalviVan;
using LocalizationKit;
using Phoenix;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityCommon;
using UnityEngine;
using UnityEngine.UI;

public class UIEditModeBehaviour : MonoBehaviour
{
    /// <summary>
    /// Lifetime in seconds of each floating resource text; it is passed to
    /// ResourceAnimationEffect.Initialize by both DisplayResourceText overloads.
    /// </summary>
    [SerializeField] private float m_resAnimTextDuration = 3.0f;

    /// <summary>
    /// Scales how fast the counters climb. UpdateResourceCounters adds gap * m_barSpeed * deltaTime
    /// each frame, so with 0.5 a gap of 100 closes at 50 per second, in about two seconds.
    /// </summary>
    [SerializeField] private float m_barSpeed = 0.5f;
    /// <summary>
    /// Extra multiplier applied only to the Hard1 counter's increment. With the defaults the gem
    /// counter closes a gap four times faster, in about half a second.
    /// </summary>
    [SerializeField] private float m_hardCurrencyCounterSpeed = 4.0f;
    /// <summary>
    /// Upper bound on the coin icons in one collect animation. The count is Mathf.Min of this and
    /// the amount, so 3 gold flies 3 coins and 500 gold flies 10.
    /// </summary>
    [SerializeField] private int m_coinCount = 10;
    [SerializeField] private float m_coinInterval = 0.2f;
    [SerializeField] private float m_coinTravelTime = 1.0f;
    [SerializeField] private int m_elixirCount = 10;
    [SerializeField] private float m_elixirInterval = 0.2f;
    [SerializeField] private float m_elixirTravelTime = 1.0f;

    [SerializeField] private int m_gemsCount = 10;
    [SerializeField] private float m_gemsInterval = 0.06f;
    [SerializeField] private float m_gemsTravelTime = 1.0f;

    /// <summary>
    /// Vertical spacing in UI units between stacked reward texts. The first text sits at offset 0,
    /// the next one shown at -60, and a third at -120.
    /// </summary>
    [SerializeField] private float m_missionRewardsDistance = 60.0f;

    [SerializeField] private GameObject m_shopBuildingVisualPrefab;
    [SerializeField] private GameObject m_uiBuildingNamePrefab;
    [SerializeField] private GameObject m_uiActionBarPrefab;
    [SerializeField] private GameObject m_uiRemovingActionIcon;
    [SerializeField] private GameObject m_uiBuildingActionIcon;
    [SerializeField] private GameObject m_uiUpgradingActionIcon;
    [SerializeField] private GameObject m_resourceAnimTextPrefab;
    [SerializeField] private GameObject m_playButton; 
    [SerializeField] private GameObject m_shopButton;
    [SerializeField] private Text m_playerName;    
    /// <summary>
    /// Indexed by casting the index to CurrencyType, so the order must follow the enum.
    /// m_resourceText and m_resourceBarEffect are read with the same index and must be at least as
    /// long.
    /// </summary>
    [SerializeField] private GameObject[] m_resourceCounters;
    [SerializeField] private Text[] m_resourceText;
    [SerializeField] private LootBarEffect[] m_resourceBarEffect;
    /// <summary>
    /// Per-currency step, set to the whole gap between the shown value and the new resource value
    /// whenever that resource changes.
    /// </summary>
    private double[] m_barSpeeds;

    [SerializeField] private GameObject m_multiSelectBar;
    [SerializeField] private GameObject m_multiSelectBarUpgradeButton;

    [SerializeField] private GameObject m_menuPanel;
    [SerializeField] private Button m_menuButton;
    [SerializeField] private Button m_optionsButton;
    [SerializeField] private Button m_inboxButton;
    [SerializeField] private Button m_runesButton;
    [SerializeField] private Button m_runeShopButton;
    [SerializeField] private Button m_timeChestButton;
    [SerializeField] private Button m_rewardsButton;
    [SerializeField] private Text m_message;
    [SerializeField] private Button m_cancelBuildBtn;
    [SerializeField] private Button m_leaguesButton;

    
    /// <summary>
    /// Grid radius that Update applies every frame while in move mode; m_nonMoveModeGridSize is
    /// applied otherwise.
    /// </summary>
    [SerializeField] private float m_moveModeGridSize = 90.0f;
    [SerializeField] private float m_nonMoveModeGridSize = 16.0f;

    [SerializeField] private GameObject m_uiCoinPrefab; 
    [SerializeField] private GameObject m_uiElixirPrefab;    
    [SerializeField] private GameObject m_uiGemsPrefab;
    [SerializeField] private Text m_workerCount;
    [SerializeField] private Slider m_workerCountSlider;
    [SerializeField] private Button m_buyWorkersBtn;    
    [SerializeField] private Button m_confirmBuildButton;

    [SerializeField] private GameObject[] m_resCapacityPanels;
    [SerializeField] private GameObject m_runesCounter;

    [SerializeField] private AudioClip m_clickSound;
    [SerializeField] private AudioClip m_lootGoldSound;
    [SerializeField] private AudioClip m_lootElixirSound;
    
    [SerializeField] private GameObject m_protectionPanel;
    [SerializeField] private Button m_protectionButton;
    [SerializeField] private GameObject m_menuNotification;
    [SerializeField] private GameObject m_inboxNotification;

    [SerializeField] private Text m_protectionText;
    [SerializeField] private UIGuildsMainPanelBehaviour m_guildsPanel;

    [SerializeField] private Text m_goldUpgradeWallCost;

    [SerializeField] private GameObject m_buyCapacityGold;
    [SerializeField] private GameObject m_buyCapacityElixir;

    [SerializeField] private Material m_grayoutMaterial;

    [SerializeField] private GameObject m_helpshiftRoot;
    [SerializeField] private GameObject m_screenControlsRoot;

    /// <summary>
    /// True between Setup and Cleanup. It stops a second Setup from subscribing the handlers again
    /// and a second Cleanup from unsubscribing them again.
    /// </summary>
    private bool m_ready = false;
    /// <summary>
    /// Result of Player.CanUpgradeBuilding for the first selected actor, refreshed by
    /// UpdateWallUpgradeCost. Update requires it before showing the multi-select upgrade button.
    /// </summary>
    private bool m_canUpgradeMultiselection = false;

    /// <summary>
    /// Commands that PushCommand held back while a tutorial sequence was running;
    /// OnTutorialProgressChanged queues them in order and empties the list.
    /// </summary>
    private List<string> m_afterTutorialCommands = new List<string>();

    private InGameCameraBehaviour  m_cameraBehaviour;
    private Vector3                m_lastBuildingPosition = Vector3.zero;

    private GameObject  m_shopBuildingVisual;
    /// <summary>
    /// Game state that Update saw on the previous frame; when it differs, one full UpdateContainer
    /// refresh runs.
    /// </summary>
    private PhoenixGame.GameState m_lastGameState;
    
    private Animator        m_animator;    
    /// <summary>
    /// Value each counter currently displays, animated toward m_resourceDestinyValue. It is a
    /// double so that small per-frame increments add up.
    /// </summary>
    private double[]        m_resourceCurrentValue;
    private Int32[]         m_resourceDestinyValue;
    private bool m_moveMode = false;

    /// <summary>
    /// Corner cell of the dragged building, recorded by MoveDraggedObjectByOffset; reset to -1 by
    /// FinishDragging and CleanUp.
    /// </summary>
    private Int32 m_lastX = -1;
    private Int32 m_lastY = -1;
    /// <summary>
    /// A single bit at the Wall archetype's ID, built in Start. CheckArchetype tests building data
    /// against it to tell walls apart.
    /// </summary>
    private Int64 m_wallMask = 0;
    /// <summary>
    /// Static, so it outlives this instance; once CheckNews has shown a news screen, no further one
    /// is pushed while the field stays true.
    /// </summary>
    private static bool m_newsChecked = false;

    /// <summary>
    /// Set when the rewards screen or the league screen has been queued. Nothing in this class
    /// clears them, so each instance queues each screen at most once.
    /// </summary>
    private bool m_bPvpRewardScreenQueued = false;
    private bool m_bLeaguesUnlockedScreenQueued = false;
    
    /// <summary>
    /// Assigned in Awake; if several instances exist, the last one to wake is the one returned.
    /// </summary>
    private static UIEditModeBehaviour m_instance;
    public static UIEditModeBehaviour Instance
    {
        get { return m_instance; }
        set { m_instance = value; }
    }
    public GameObject UIBuildingNamePrefab
    {
        get { return m_uiBuildingNamePrefab; }
    }
    public GameObject UIActionBarPrefab
    {
        get { return m_uiActionBarPrefab; }
    }
    public GameObject UIRemovingActionIco
    {
        get { return m_uiRemovingActionIcon; }
    }
    public GameObject UIBuildingActionIco
    {
        get { return m_uiBuildingActionIcon; }
    }
    public GameObject UIUpgradingActionIco
    {
        get { return m_uiUpgradingActionIcon; }
    }
    public GameObject ShopBuilding
    {
        get { return m_shopBuildingVisual; }
    }
    public Vector3 LastBuildingPosition
    {
        get { return m_lastBuildingPosition; }
    }
    public bool IsInMoveMode
    {
        get { return m_moveMode; }
    }
    /// <summary>
    /// Shop ID of the building being placed, passed to g_buildBuilding; -1 means no placement is in
    /// progress.
    /// </summary>
    private Int32 m_shopID = -1;

    private Phoenix.PhoenixGame                 m_game = null;
    private PhoenixGameFramworkBehavior         m_gameFramework = null;

    /// <summary>
    /// Cursor XZ position when the drag began; OnDrag moves the object by the current cursor minus
    /// this value.
    /// </summary>
    private Vector2                             m_dragStart;
    /// <summary>
    /// World position of the dragged object when the drag began; offsets are added to it, not to
    /// the current position.
    /// </summary>
    private Vector3                             m_dragOrigin;
    /// <summary>
    /// GameObjects of every selected actor after the first, with their drag-start positions in the
    /// parallel list at the same index. UpdateSelectionOffsets rebuilds both lists.
    /// </summary>
    private List<GameObject>                    m_restOfTheSelection = new List<GameObject>();
    private List<Vector3>                       m_restOfTheSelectionDragOrigin = new List<Vector3>();

    /// <summary>
    /// Becomes MOVING once OnDrag accepts a drag, and returns to IDLE in FinishDragging;
    /// OnPointerUp ends a drag only in the MOVING state.
    /// </summary>
    private EditModeAction                      m_action = EditModeAction.IDLE;

    /// <summary>
    /// Last ground point under the pointer, written by UpdateTargetCell. Both fields keep their old
    /// values when the ray misses.
    /// </summary>
    private Vector2                             CursorCell = new Vector2(0.0f, 0.0f);
    private Vector3                             CursorWorld = new Vector3(0.0f, 0.0f, 0.0f);

    /// <summary>
    /// Actor tapped or selected in edit mode; it is set to null when a shop placement starts.
    /// </summary>
    private PhoenixActor                        m_buildingActor = null;
    /// <summary>
    /// Size data used for snapping and validation. CreateShopObject sets it, and every successful
    /// RayCastForBuilding overwrites it with the data of the building that was hit.
    /// </summary>
    private BuildingData                        m_buildingData = null;
    private BuildingEntityData                  m_buildingEntityData = null;
    /// <summary>
    /// Preview position before the last HandleMultiShopMode step; the next step's direction is
    /// measured from it.
    /// </summary>
    Vector3                                     m_lastBuildPosition = Vector3.zero;
    private GameObject                          m_draggedObject = null;

    /// <summary>
    /// Results of the ray casts in OnPointerDown, read by OnClick and OnDrag, and cleared in
    /// OnPointerUp and CleanUp.
    /// </summary>
    private PhoenixActor                        m_lastPointerDownActor = null;
    private GameObject                          m_lastPointerDownFakeObject = null;

    /// <summary>
    /// The type, val and transaction arguments are not read; every call refreshes all counters from
    /// the current state. Hard1 gets exact text. The other currencies get their slider maximum set
    /// to the limit, and the gold and elixir buy-capacity objects show while the resource differs
    /// from its limit.
    /// </summary>
    private void UpdateContainer(CurrencyType type, int val, TransactionType transaction = TransactionType.NotDefined)
    {
        if (m_game == null || m_game.Player == null || m_game.Player.ResourceManager == null)
            return;

    
        for (int i = 0; i < m_resourceCounters.Length; i++)
        {
            // Assumes that counter index i corresponds to CurrencyType value i.
            CurrencyType currency = (CurrencyType)i;
            int playerResource = m_game.Player.ResourceManager.GetResource(currency);
            int maxResource = m_game.ResourceLimit(currency);

            Text te = m_resourceText[i];
            if (currency == CurrencyType.Hard1 && te != null)
            {
                te.text = playerResource.ToString();
            }

            if (currency != CurrencyType.Hard1)
            {
                Slider s = m_resourceCounters[i].GetComponentInChildren<Slider>();
                if (s != null)
                    s.maxValue = maxResource;

                if (currency == CurrencyType.Soft1)
                {
                    m_buyCapacityGold.SetActive(playerResource != maxResource);
                }
                else if (currency == CurrencyType.Soft2)
                {
                    m_buyCapacityElixir.SetActive(playerResource != maxResource);
                }
            }
        }
        
        UpdateWorkerInfo();

        UpdateResourceCapacityCounters();
    }

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// Unity runs OnEnable before Start, and that first Setup call finds m_game null and does
    /// nothing, so the Setup call here is the one that subscribes.
    /// </summary>
    void Start()
    {
        m_gameFramework = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        m_game = m_gameFramework.GameInstance;
        Setup();


        // Returning here skips everything below, including the menu wiring, the counter arrays and
        // the wall mask.
        if (m_game == null || PhoenixGame.ArchetypeDataManager == null)
        {
            return;
        }

        if (PhoenixGame.ArchetypeDataManager.FindDataByName("Container") == null)
        {
            return;
        }

        if (m_menuPanel != null && m_menuButton != null)
        {
            // Without an animator the panel is toggled directly. With one, the SwitchOff or
            // SwitchOn trigger fires, chosen by whether the panel is currently active.
            m_menuButton.onClick.AddListener(() => {
                if (m_animator == null)
                {
                    m_menuPanel.SetActive(!m_menuPanel.activeInHierarchy);
                }
                else
                {
                    m_animator.SetTrigger(m_menuPanel.activeInHierarchy ? "SwitchOff" : "SwitchOn");
                }
                PlayClick();
            });
        }
        
        m_cameraBehaviour = Camera.main.GetComponent<InGameCameraBehaviour>();
        // The three arrays are sized from the counters and start at 0, so the first Update sees
        // every resource as changed and animates each counter up from zero.
        m_resourceCurrentValue = new double[m_resourceCounters.Length];
        m_resourceDestinyValue = new Int32[m_resourceCounters.Length];
        m_barSpeeds = new double[m_resourceCounters.Length];
        UpdateRunesButton();
        UpdateResourceCapacityCounters();

        if (m_protectionPanel != null)
        {
            m_protectionPanel.SetActive(m_game.Player.SoloManager.IsPvpEnabled());
        }

        // 1L makes the shift 64-bit to match the long mask; FindDataByName("Wall") must return
        // data for this line to succeed.
        m_wallMask = 1L << PhoenixGame.ArchetypeDataManager.FindDataByName("Wall").ID;

        UpdatePvPButtons();
        OnBattleLogsObtained();
        UpdateLeaguesButton();

        // The Helpshift root shows on every platform except web, and the screen controls show only
        // on web.
        m_helpshiftRoot.SetActive( !Application.platform.IsWeb() );
        m_screenControlsRoot.SetActive( Application.platform.IsWeb() );
    }

    void EnableGrid(bool state)
    {
        if (m_gameFramework == null)
            return;

        if (m_gameFramework.GridRenderer != null)
        {
            m_gameFramework.GridRenderer.ShowForEditMode(state);
        }

        if (m_gameFramework.InvalidArea != null)
        {
            m_gameFramework.InvalidArea.ShowForEditMode(state);
        }
    }

    void SetGridPosition(Vector3 gridPosition)
    {
        if (m_gameFramework == null)
            return;

        if (m_gameFramework.GridRenderer != null)
        {
            m_gameFramework.GridRenderer.Center = gridPosition;
        }
    }

    void SetGridSize(float size)
    {
        if (m_gameFramework == null)
            return;

        if (m_gameFramework.GridRenderer != null)
        {
            m_gameFramework.GridRenderer.Radius = size;
        }
    }

    /// <summary>
    /// Opening the shop hides the play and shop buttons. An open menu is closed by invoking its
    /// button's click, so the same animator or toggle logic runs as for a real tap.
    /// </summary>
    void OnShowShopUI(bool state, int tab)
    {
        m_playButton.SetActive(!state);        
        m_shopButton.SetActive(!state);

        if (state && m_menuButton != null && m_menuPanel != null && m_menuPanel.activeInHierarchy)
        {
            m_menuButton.onClick.Invoke();
        }
    }

    void OnDestroy()
    {
        Cleanup();
    }

    /// <summary>
    /// Removes the receivers that OnEnable pushed, in the reverse order, then unsubscribes from the
    /// game events.
    /// </summary>
    void OnDisable()
    {
        InputSystemBehaviour.PopOnPointerUp  ();
        InputSystemBehaviour.PopOnPointerDown();
        InputSystemBehaviour.PopOnClick      ();

        Cleanup();
    }

    void OnEnable()
    {
        // The animator is cached here and not in Start, because the receivers pushed below can
        // fire before Start runs.
        m_animator = GetComponent<Animator>();

        InputSystemBehaviour.PushOnClickReceiver       (OnClick);
        InputSystemBehaviour.PushOnPointerDownReceiver (OnPointerDown);
        InputSystemBehaviour.PushOnPointerUpReceiver   (OnPointerUp  );

        Setup();

        UpdateWorkerInfo();
    }

    /// <summary>
    /// Requires both m_game and Player. Because it returns early when m_ready is set, Start,
    /// OnEnable and OnGameStateChanged can all call it without subscribing twice. The player name
    /// label is filled once the handlers are attached.
    /// </summary>
    private void Setup()
    {
        if (m_game == null || m_game.Player == null || m_ready)
            return;

        m_game.GlobalGameStateChanged        += OnGameStateChanged;
        m_game.ShowShopUI                    += OnShowShopUI;
        m_game.ShopButtonSelected            += OnShopButtonSelected;
        m_game.ResourceStateChanged          += UpdateContainer;
        m_game.EditModeStart                 += OnEditModeStart;
        m_game.ActorBuildingUpgraded         += OnBuildingUpgrade;
        m_game.PopUpPushed                   += OnPopUpPushed;
        m_game.PopUpPopped                   += OnPopUpPopped;
        m_game.ActorBuildingActionStart      += OnBuildingActionStart;
        m_game.PlayerBuildingsCreated        += OnPlayerBuildingsCreated;
        m_game.ActorBuildingActionEnd        += OnBuildingActionEnd;
        m_game.PlayerNameChanged             += OnPlayerNameChanged;
        m_game.MissionRewardCollected        += OnMissionRewardCollected;
        m_game.UnitUnlocked                  += OnUnitUnlocked;
        m_game.SpellUnlocked                 += OnSpellUnlocked;
        m_game.SetMoveMode                   += OnSetMoveMode;        
        m_game.RuneRewardReceived            += OnRuneReceived;
        m_game.BuildingCanceled              += CancelAndCloseMoveMode;
        m_game.ActorBuildingMovingEnd        += OnActorBuildingMovingEnd;
        m_game.BattleLogsObtained            += OnBattleLogsObtained;
        m_game.TutorialProgressChanged       += OnTutorialProgressChanged;
        m_game.ExpandSelection               += OnExpandSelection;
        m_game.ActorSelected                 += OnActorSelected;
        m_game.ResourcesRefilled             += OnResourcesRefilled;
        m_game.LanguageChanged               += OnLanguageChanged;
        m_game.MapLoadedPrefabs              += OnMapLoadedPrefabs;
        m_game.MailListRecived               += OnBattleLogsObtained;
        Phoenix.NetworkManager.Singleton.Reconnecting += OnReconnecting;

        m_ready = true;

        if (m_playerName != null)
        {
            m_playerName.text = m_game.Player.GetNameForUI();
        }
    }

    /// <summary>
    /// Queues a selection clear only when both the commands manager and the timer exist, then
    /// removes each handler that Setup added; the two lists must stay identical. After the first
    /// call m_ready is false, so later calls from OnDestroy or OnDisable return at once.
    /// </summary>
    private void Cleanup()
    {
        if (m_game == null || !m_ready)
            return;

        if (m_game.CommandsManager != null && m_game.Timer != null)
        {
            m_game.CommandsManager.QueueCommandLine("g_clearSelection", null);
        }

        m_game.GlobalGameStateChanged        -= OnGameStateChanged;
        m_game.ShowShopUI                    -= OnShowShopUI;
        m_game.ShopButtonSelected            -= OnShopButtonSelected;
        m_game.ResourceStateChanged          -= UpdateContainer;
        m_game.EditModeStart                 -= OnEditModeStart;
        m_game.ActorBuildingUpgraded         -= OnBuildingUpgrade;
        m_game.PopUpPushed                   -= OnPopUpPushed;
        m_game.PopUpPopped                   -= OnPopUpPopped;
        m_game.ActorBuildingActionStart      -= OnBuildingActionStart;
        m_game.PlayerBuildingsCreated        -= OnPlayerBuildingsCreated;
        m_game.ActorBuildingActionEnd        -= OnBuildingActionEnd;
        m_game.PlayerNameChanged             -= OnPlayerNameChanged;
        m_game.MissionRewardCollected        -= OnMissionRewardCollected;
        m_game.UnitUnlocked                  -= OnUnitUnlocked;
        m_game.SpellUnlocked                 -= OnSpellUnlocked;
        m_game.SetMoveMode                   -= OnSetMoveMode;
        m_game.RuneRewardReceived            -= OnRuneReceived;
        m_game.BuildingCanceled              -= CancelAndCloseMoveMode;
        m_game.ActorBuildingMovingEnd        -= OnActorBuildingMovingEnd;
        m_game.BattleLogsObtained            -= OnBattleLogsObtained;
        m_game.TutorialProgressChanged       -= OnTutorialProgressChanged;
        m_game.ExpandSelection               -= OnExpandSelection;
        m_game.ActorSelected                 -= OnActorSelected;
        m_game.ResourcesRefilled             -= OnResourcesRefilled;
        m_game.LanguageChanged               -= OnLanguageChanged;
        m_game.MapLoadedPrefabs              -= OnMapLoadedPrefabs;  
        m_game.MailListRecived               -= OnBattleLogsObtained;
        Phoenix.NetworkManager.Singleton.Reconnecting -= OnReconnecting;

        m_ready = false;
    }

    /// <summary>
    /// Both coroutines wait two seconds before they check anything; see UpdatePvPRewards and
    /// UpdateLeagues.
    /// </summary>
    private void OnMapLoadedPrefabs()
    {
        StartCoroutine(UpdatePvPRewards());
        StartCoroutine(UpdateLeagues());
    }

    private void OnLanguageChanged(string language)
    {
        if (m_game == null || m_game.Player == null)
            return;

        if (m_playerName != null)
        {
            m_playerName.text = m_game.Player.GetNameForUI();
        }

        UpdateResourceCapacityCounters();
        UpdateWorkerInfo();
    }

    /// <summary>
    /// The zero arguments only satisfy the event signature, since UpdateContainer refreshes
    /// everything regardless of them.
    /// </summary>
    private void OnEditModeStart()
    {
        UpdateContainer(0, 0, 0);
        UpdatePvPButtons();
        OnBattleLogsObtained();
    }

    /// <summary>
    /// Panel i shows CurrencyType i+1, so panel 0 is for the currency after value 0. Only the first
    /// Text in each panel, inactive ones included, is written, as the capacity line, a newline,
    /// then the production line.
    /// </summary>
    void UpdateResourceCapacityCounters()
    {
        if (m_resCapacityPanels == null || m_game == null || m_game.Player == null)
            return;

        for (int i = 0; i < m_resCapacityPanels.Length; i++)
        {
            Text[] texts = m_resCapacityPanels[i].GetComponentsInChildren<Text>(true);
            if (texts == null || texts.Length == 0)
                continue;

            int res_storage = m_game.ResourceLimit((CurrencyType)(i+1));
            int res_production = m_game.ResourceProductionPerHour((CurrencyType)(i+1));

            string capacity  = string.Format (Loc._("HUD_ResCapacity"), res_storage);
            string production = string.Format(Loc._("HUD_ResProduction"), res_production);
            
            texts[0].text = capacity + "\n" + production;
        }
    }

    /// <summary>
    /// Finished builds and upgrades refresh the rune button, capacities and workers. Troop and
    /// spell upgrades push the unlock popup with param as the entity ID and false as the last
    /// argument. A finished removal only refreshes workers.
    /// </summary>
    void OnBuildingActionEnd(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, long timestamp, int param)
    {
        if (action == PlayerMapBuilding.BuildingAction.BUILDING || action == PlayerMapBuilding.BuildingAction.UPGRADE)
        {
            UpdateRunesButton();
            UpdateResourceCapacityCounters();
            UpdateWorkerInfo();
        }

        if (action == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP)
        {            
            PushCommand("g_pushPopUp unitUnlocked " + param + " false", true);
        }

        if (action == PlayerMapBuilding.BuildingAction.UPGRADE_SPELL)
        {
            PushCommand("g_pushPopUp spellUnlocked " + param + " false", true);
        }

        if (action == PlayerMapBuilding.BuildingAction.REMOVING)
        {
            UpdateWorkerInfo();
        }
    }

    /// <summary>
    /// Pushes the same popup as the troop-upgrade path in OnBuildingActionEnd, but with true as the
    /// last argument.
    /// </summary>
    void OnUnitUnlocked(int unitEntityID)
    {
        PushCommand("g_pushPopUp unitUnlocked " + unitEntityID + " true", true);
    }

    void OnSpellUnlocked(int spellEntityID)
    {
        PushCommand("g_pushPopUp spellUnlocked " + spellEntityID + " true", true);
    }

    /// <summary>
    /// A command goes straight to the queue only when TutorialSequence is null or empty; otherwise
    /// it waits in m_afterTutorialCommands. Validation is registered at once in both cases. Player
    /// and SoloMode are read without null checks.
    /// </summary>
    void PushCommand(string command, bool validateCommand)
    {
        if (m_game == null)
            return;

        if (string.IsNullOrEmpty(m_game.Player.SoloMode.TutorialSequence))
        {
            m_game.CommandsManager.QueueCommandLine(command, null);
        }
        else
        {
            m_afterTutorialCommands.Add(command);
        }

        if (validateCommand)
        {
            UIBehaviour.Instance.AddCommandToValidate(command);
        }
    }

    /// <summary>
    /// Empty progress marks the end of a tutorial sequence. The held commands are queued in the
    /// order they were added, then the list is cleared so each runs only once.
    /// </summary>
    void OnTutorialProgressChanged(string progress)
    {
        if (string.IsNullOrEmpty(progress))
        {
            for (int i = 0; i < m_afterTutorialCommands.Count; i++)
            {
                m_game.CommandsManager.QueueCommandLine(m_afterTutorialCommands[i], null);
            }
            m_afterTutorialCommands.Clear();
        }
    }

    /// <summary>
    /// The rune, rune shop and time chest buttons show only when the scene has at least one rune
    /// lab building. The badge counts runes flagged New and hides at 0. The runes button is rewired
    /// to select the first lab found, open the rune lab popup and hide the badge.
    /// </summary>
    void UpdateRunesButton()
    {
        if (m_game == null || m_game.Player == null || PhoenixGame.CurrentGameData == null)
            return;

        if (m_runesButton != null && m_timeChestButton != null)
        {           
            List<PhoenixActor> list = new List<PhoenixActor>();
            m_game.Scene.GetBuildingsWithEntityID(PhoenixGame.CurrentGameData.RuneLabBuilding, list, true);
            m_runesButton.gameObject.SetActive(list.Count > 0);
            m_runeShopButton.gameObject.SetActive(list.Count > 0);          
            m_timeChestButton.gameObject.SetActive(list.Count > 0);
            if (list.Count > 0)
            {
                if (m_runesCounter != null)
                {
                    int count = 0;
                    for (int i = 0; i < m_game.Player.Inventory.Runes.Count; i++)
                    {
                        if (m_game.Player.Inventory.Runes[i].New)
                            count++;
                    }
                    if (count == 0)
                    {
                        m_runesCounter.SetActive(false);
                    }
                    else
                    {
                        m_runesCounter.SetActive(true);
                        Text t = m_runesCounter.GetComponentInChildren<Text>();
                        if (t != null)
                        {
                            t.text = count.ToString();
                        }
                    }
                }

                // RemoveAllListeners stops repeated calls from stacking up listeners; the new
                // lambda captures the list from this call.
                m_runesButton.onClick.RemoveAllListeners();
                m_runesButton.onClick.AddListener(() => {

                    CleanUp(true);
                    m_game.Selection.Clear();
                    m_game.Selection.Add(list[0]);
                    PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp runeLab");
                    m_runesCounter.SetActive(false);

                    PlayClick();
                });                    
            }
        }
    }

    void PlayClick()
    {
        if (m_clickSound != null)
            UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
    }

    void OnPlayerBuildingsCreated(Player player)
    {
        if (m_game == null || !m_ready)
            return;

        if (m_playerName != null)
        {
            m_playerName.text = m_game.Player.GetNameForUI();
        }
    }

    void OnPlayerNameChanged(string name)
    {
        if (m_playerName != null)
        {
            m_playerName.text = m_game.Player.GetNameForUI();
        }
    }

    /// <summary>
    /// A town hall upgrade pushes the castleUpgraded popup. In move mode the wall cost label is
    /// also refreshed, because the upgraded building may be selected.
    /// </summary>
    void OnBuildingUpgrade(PhoenixActor actor)
    {
        UpdateContainer(0, 0, 0);

        if (actor.ActorType == PhoenixActorType.Building && actor.PlayerMapBuilding.ID == PhoenixGame.CurrentGameData.TownHallBuilding)
        {
            PushCommand("g_pushPopUp castleUpgraded", true);
        }

        if (m_moveMode)
        {
            UpdateWallUpgradeCost();
        }
    }

    /// <summary>
    /// The selection clear is queued for the next frame. Then placement opens or closes at no fixed
    /// position, so Vector3.zero only serves as the fallback for CalculateBestPosition.
    /// </summary>
    void OnShopButtonSelected(int shopID, int itemID, bool state)
    {
        Command("g_clearSelection", false);
        CreateShopObject(shopID, itemID, state, false, Vector3.zero);
    }

    /// <summary>
    /// With state true it enters move mode, clears the selection, hides the shop, looks up the
    /// entity and its level 1 building data, and loads the preview in ShowShopBuilding. A missing
    /// entity or prefab path returns after move mode has already been requested. With false it
    /// leaves move mode. The main UI is hidden or shown only when not in move mode.
    /// </summary>
    void CreateShopObject(int shopID, int itemID, bool state, bool useInitialPosition, Vector3 initialPosition)
    {
        if (m_shopBuildingVisualPrefab == null)
            return;

        if (shopID != -1 && m_cameraBehaviour != null)
        {
            m_cameraBehaviour.HandlingEdges = true;
        }
                
        if (state == true)
        {
            if (m_moveMode == false)
            {
                EnableGrid(true);
            }

            SetMoveMode(true, false);

            m_buildingActor = null;
            if (m_game.Selection.Count > 0)
            {
                m_game.CommandsManager.QueueCommandLine("g_clearSelection");
            }
            m_game.CommandsManager.QueueCommandLine("g_showShopUI false");

            BuildingEntityData buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(itemID);
            if (buildingEntityData == null)
                return;

            BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.Level01);

            if (buildingData == null || buildingData.PrefabPath == null)
                return;

            m_buildingEntityData = buildingEntityData;
            m_buildingData = buildingData;
            StartCoroutine(ShowShopBuilding(shopID, useInitialPosition, initialPosition));
        }
        else
        {
            if (m_moveMode == false)
            {
                EnableGrid(false);
            }

            SetMoveMode(false, false);            
        }

        if (m_moveMode == false)
        {
            HideUI(state);
        }
    }

    /// <summary>
    /// Without an animator it does nothing, and the guilds panel is left alone too.
    /// </summary>
    void HideUI(bool state)
    {
        if (m_animator == null)
            return;

        m_animator.SetTrigger(state ? "HideUI" : "ShowUI");
        m_guildsPanel.SetHidden(state);
    }

    /// <summary>
    /// showUI is not read. This destroys the preview and forgets the placement and pointer-down
    /// state. InvokeActorBuildingMoved is raised only when a preview exists, before that preview is
    /// destroyed.
    /// </summary>
    void CleanUp(bool showUI)
    {
        //Reset 
        m_lastX = -1;
        m_lastY = -1;
        m_shopID = -1;
        
        if (m_shopBuildingVisual != null)
        {
            m_game.InvokeActorBuildingMoved();
            Destroy(m_shopBuildingVisual);
        }

        m_buildingActor = null;
        m_shopBuildingVisual = null;
        m_buildingData = null;
        m_buildingEntityData = null;
        m_lastPointerDownActor = null;
        m_lastPointerDownFakeObject = null;
    }

    /// <summary>
    /// Entering edit mode subscribes. Any other state calls Cleanup, which also removes this
    /// handler itself from GlobalGameStateChanged.
    /// </summary>
    void OnGameStateChanged(PhoenixGame.GameState state)
    {
        if (state == PhoenixGame.GameState.EditMode)
        {
            Setup();
            return;
        }

        Cleanup();
    }

    /// <summary>
    /// Looks the object up by name on every call and returns 0 when it or its GroundBehaviour is
    /// missing.
    /// </summary>
    float CalculateGroundY()
    {
        GameObject go = GameObject.Find("Ground");
        GroundBehaviour gb = null;

        if (go != null)
        {
            gb = go.GetComponent<GroundBehaviour>();
        }

        if (gb != null)
        {
            return gb.HeightMod;
        }

        return 0.0f;
    }

    /// <summary>
    /// The effects start at a point on the camera's forward axis, at a distance equal to the
    /// camera's height; a camera at y 40 starts them 40 units along its view direction. The elixir
    /// text moves down by one spacing only if a gold text was shown first.
    /// </summary>
    void OnResourcesRefilled(CurrencyType currency, int amount)
    {
        int silver = currency == CurrencyType.Soft1    ? amount : 0;
        int elixir = currency == CurrencyType.Soft2 ? amount : 0;

        Transform camTransform = Camera.main.transform;
        Vector3 pos = camTransform.position + camTransform.forward * camTransform.position.y;
        int nbRewards = 0;

        if (silver > 0)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(pos, m_uiCoinPrefab, Mathf.Min(m_coinCount, silver), m_coinInterval, m_coinTravelTime, false, "UICoinTarget"));
            PlaySound(m_lootGoldSound);
            DisplayResourceText(CurrencyType.Soft1, Vector2.zero, silver);
            nbRewards++;
        }

        if (elixir > 0)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(pos, m_uiElixirPrefab, Mathf.Min(m_elixirCount, elixir), m_elixirInterval, m_elixirTravelTime, false, "UIElixirTarget"));
            PlaySound(m_lootElixirSound);
            DisplayResourceText(CurrencyType.Soft2, new Vector2(0, -m_missionRewardsDistance * nbRewards), elixir);
            nbRewards++;
        }
    }

    /// <summary>
    /// "mission" reads solo map data and "task" reads solo task data. Any other type leaves all
    /// rewards at zero, so nothing is shown. Gems get no sound, and their text offset counts the
    /// earlier gold and elixir texts.
    /// </summary>
    void OnMissionRewardCollected(int missionId, string type)
    {
        int silver = 0;
        int elixir = 0;
        int gems = 0;

        if (type == "mission")
        {           
            SoloMapData map = PhoenixGame.SoloMapsManager.FindDataByID(missionId);
            silver = map.SoftReward1;
            elixir = map.SoftReward2;
            gems = map.HardReward1;
        }
        else if (type == "task")
        {
            SoloTaskData map = PhoenixGame.SoloTaskManager.FindDataByID(missionId);
            silver = map.SoftReward1;
            elixir = map.SoftReward2;
            gems = map.HardReward1;
        }
        
        Transform camTransform = Camera.main.transform;
        Vector3 pos = camTransform.position + camTransform.forward * camTransform.position.y;
        int nbRewards = 0;

        if (silver > 0)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(pos, m_uiCoinPrefab, Mathf.Min(m_coinCount, silver), m_coinInterval, m_coinTravelTime, false, "UICoinTarget"));
            PlaySound(m_lootGoldSound);
            DisplayResourceText(CurrencyType.Soft1, Vector2.zero, silver);
            nbRewards++;
        }

        if (elixir > 0)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(pos, m_uiElixirPrefab, Mathf.Min(m_elixirCount, elixir), m_elixirInterval, m_elixirTravelTime, false, "UIElixirTarget"));
            PlaySound(m_lootElixirSound);
            DisplayResourceText(CurrencyType.Soft2, new Vector2(0, -m_missionRewardsDistance * nbRewards), elixir);
            nbRewards++;
        }

        if (gems > 0)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(pos, m_uiGemsPrefab, Mathf.Min(m_gemsCount, gems), m_gemsInterval, m_gemsTravelTime, false, "UIStoneTarget"));
            DisplayResourceText(CurrencyType.Hard1, new Vector2(0, -m_missionRewardsDistance * nbRewards), gems);
        }
    }

    void PlaySound(AudioClip clip)
    {
        if (clip == null)
            return;

        UIBehaviour.Instance.PlaySound(clip, 1f);
    }

    /// <summary>
    /// Flips the Open bool on the panel's animator; an index at or beyond the array length is
    /// ignored.
    /// </summary>
    public void SwitchResourceCapPanel(int res)
    {
        if (res < m_resCapacityPanels.Length)
        {
            Animator anim = m_resCapacityPanels[res].GetComponent<Animator>();
            if (anim != null)
            {
                bool state = anim.GetBool("Open");
                anim.SetBool("Open", !state);
            }
        }
    }

    /// <summary>
    /// Goes through SetMoveMode with fromUI true, so in Multiple shopping mode accepting keeps move
    /// mode open for the next placement.
    /// </summary>
    public void AcceptAndCloseMoveMode()
    {
        SetMoveMode(false, true);
    }

    public void CancelAndCloseMoveMode()
    {
        SetMoveMode(false, false);
    }

    /// <summary>
    /// Handler for the game's SetMoveMode event. The wall cost is refreshed on every true, even
    /// before the unchanged check. The cancel button shows only while a shop building is being
    /// placed. Leaving runs CleanUp, clears the selection and hides the grid. Entering centres the
    /// grid at a quarter of the map width and half its height, times the cell size: width 40,
    /// height 40 and cell 10 give (100, 0, 200).
    /// </summary>
    public void OnSetMoveMode(bool val)
    {
        if (val)
        {
            UpdateWallUpgradeCost();
        }

        if (m_moveMode == val)
            return;

        if(m_cancelBuildBtn != null && val)
        {
            if(m_buildingEntityData == null)
            {
                m_cancelBuildBtn.gameObject.SetActive(false);
            }
            else
            {
                m_cancelBuildBtn.gameObject.SetActive(true);
            }
        }
        
        HideUI(val);

        m_moveMode = val;

        if (!val)
        {
            CleanUp(true);
            m_game.Selection.Clear();
            EnableGrid(false);
        }
        else
        {
            EnableGrid(true);
            Vector3 gridPosition = Vector3.zero;
            gridPosition.x = (m_game.Map.Width / 4)  * m_game.Map.CellSize;
            gridPosition.z = (m_game.Map.Height / 2) * m_game.Map.CellSize;
            SetGridPosition(gridPosition);
        }
    }

    /// <summary>
    /// A neighbour qualifies when it has the same level as the first selected actor and carries the
    /// wall archetype bit.
    /// </summary>
    bool CheckWall(PhoenixActor wall, int level)
    {        
        return wall.PlayerMapBuilding.BuildingLevel == level &&
               wall.GetObjectData<BuildingData>().CheckArchetype(m_wallMask);
    }

    private void OnActorSelected(PhoenixActor actor, bool first, bool unselect = false)
    {
        if (m_moveMode && first)
        {            
            UpdateWallUpgradeCost();
        }
    }

    private void OnExpandSelection()
    {
        ExpandSelection();
    }

    /// <summary>
    /// Grows the selection by one ring per call. It loops over the current selection, not the
    /// growing list, so only walls directly left, right, up or down of an already-selected actor
    /// join; repeated calls spread further. The level comes from Selection[0], so the selection
    /// must not be empty. The Contains checks keep duplicates out.
    /// </summary>
    public void ExpandSelection()
    {
        if (!m_moveMode)
            return;

        List<PhoenixActor> newSelection = new List<PhoenixActor>();
        newSelection.AddRange(m_game.Selection.GetList());
        StaticActors staticActors = m_game.Scene.StaticActors;
        int buildLevel = m_game.Selection[0].PlayerMapBuilding.BuildingLevel;

        for (Int32 i = 0; i < m_game.Selection.Count; i++)
        {
            PhoenixActor bm = m_game.Selection[i];
            int x = bm.PlayerMapBuilding.X;
            int y = bm.PlayerMapBuilding.Y;

            PhoenixActor left = staticActors.GetActorAt(x - 1, y);
            PhoenixActor right = staticActors.GetActorAt(x + 1, y);
            PhoenixActor up = staticActors.GetActorAt(x, y + 1);
            PhoenixActor down = staticActors.GetActorAt(x, y - 1);
           
            if (left != null && CheckWall(left, buildLevel) && newSelection.Contains(left) == false)
            {
                newSelection.Add(left);
            }

            if (right != null && CheckWall(right, buildLevel) && newSelection.Contains(right) == false)
            {
                newSelection.Add(right);
            }

            if (up != null && CheckWall(up, buildLevel) && newSelection.Contains(up) == false)
            {
                newSelection.Add(up);
            }

            if (down != null && CheckWall(down, buildLevel) && newSelection.Contains(down) == false)
            {
                newSelection.Add(down);
            }
        }

        m_game.Selection.Set(newSelection);
        UpdateSelectionOffsets();

        UpdateWallUpgradeCost();
    }

    /// <summary>
    /// Hides the preview and records its position, drops the drag receiver, raises the moved event,
    /// and shows the UI again when not in move mode. CleanUp then destroys the preview.
    /// </summary>
    public void CancelBuilding()
    {
        if (m_shopBuildingVisual != null)
        {
            m_shopBuildingVisual.SetActive(false);
            m_lastBuildingPosition = m_shopBuildingVisual.transform.position;
        }

        if (m_cameraBehaviour != null)
        {
            m_cameraBehaviour.HandlingEdges = false;
        }


        if (InputSystemBehaviour.HasOnDragReceiver(OnDrag))
        {
            InputSystemBehaviour.PopOnDrag();
        }

        if (m_shopBuildingVisual != null)
            m_game.InvokeActorBuildingMoved();

        if (!m_moveMode)
        {
            HideUI(false);
        }

        CleanUp(true);

        PlayClick();
    }

    /// <summary>
    /// Converts the preview's centre to its corner cell and queues g_buildBuilding with the shop ID
    /// and cell. Example: with cell size 10, a 3-wide building centred at x 25 has its corner at
    /// 10, which is cell 1.
    /// </summary>
    public void ConfirmBuilding()
    {
        if (m_buildingData == null || m_shopBuildingVisual == null || m_game == null || m_buildingEntityData == null)
            return;

        float cellSize = m_game.Map.CellSize;
        Vector3 buildingCornerPosition = CalculateBuildingCornerPosition(m_shopBuildingVisual.transform.position, m_buildingData);
        m_lastBuildingPosition = m_shopBuildingVisual.transform.position;
        int x = (int)(buildingCornerPosition.x / cellSize);
        int y = (int)(buildingCornerPosition.z / cellSize);

        m_game.CommandsManager.QueueCommandLine(string.Format("g_buildBuilding {0} {1} {2}", m_shopID, x, y));

        if (m_cameraBehaviour != null)
        {
            m_cameraBehaviour.HandlingEdges = false;
        }

        if (InputSystemBehaviour.HasOnDragReceiver(OnDrag))
        {
            InputSystemBehaviour.PopOnDrag();
        }

        int townHallLevel = m_game.Scene.GetTownHallLevel();

        // The +1 counts the building just queued, which the scene count does not include yet: with
        // a limit of 5 and 4 already built, placement ends. THAmounts is indexed by town hall
        // level.
        bool allCreated = m_buildingEntityData.ShoppingMode == ShoppingMode.Single || m_game.Scene.CountBuildings(m_buildingEntityData.ID) + 1 >= m_buildingEntityData.THAmounts[townHallLevel];

        if (allCreated)
        {
            m_shopBuildingVisual.SetActive(false);
            CleanUp(true);
        }
        else if (m_buildingEntityData.ShoppingMode == ShoppingMode.Multiple)
        {
            // In Multiple mode the preview stays and steps to the next spot.
            HandleMultiShopMode();
        }
    }

    /// <summary>
    /// Builds a space-separated list of unique IDs with the first selected actor first; the
    /// selection must not be empty.
    /// </summary>
    public void RotateSelection()
    {
        string buildings = m_game.Selection[0].PlayerMapBuilding.UniqueID.ToString();
        for (int i = 1; i < m_game.Selection.Count; i++)
        {
            buildings += ' ' + m_game.Selection[i].PlayerMapBuilding.UniqueID.ToString();
        }

        Command("g_rotateSelection " + buildings, true);
    }

    /// <summary>
    /// The total is the next-level gold price of every selected building, checked as the second
    /// amount. On failure the transaction-failed event is raised with -4 and no upgrade command is
    /// sent.
    /// </summary>
    public void UpgradeSelection()
    {
        // Cost should be the sum of all prices
        int cost = GetPriceOfSelection();
        if (!m_game.Player.ResourceManager.CheckResources(0, cost, 0, 0, 0))
        {
            m_game.InvokeBuildingActionTransactionFailed(-4, "g_upgradeBuilding", 0, cost, 0);
            return;
        }
        
        Command("g_upgradeBuilding", true);
    }

    public void OpenGuildsPanel()
    {
        if (m_guildsPanel != null) m_guildsPanel.Open();
    }

    /// <summary>
    /// The confirm button becomes interactable again whenever move mode is being left. From the UI
    /// in Multiple mode, it returns before raising the event so placement continues; otherwise the
    /// game event reaches OnSetMoveMode.
    /// </summary>
    void SetMoveMode(bool val, bool fromUI)
    {
        if (val == false)
        {
            if (m_confirmBuildButton != null)
                m_confirmBuildButton.interactable = true;
        }


        if (fromUI && !val && m_buildingEntityData != null && m_buildingEntityData.ShoppingMode == ShoppingMode.Multiple)
        {
            return;
        }
        
        m_game.InvokeSetMoveMode(val);
    }

    /// <summary>
    /// Needs a preview that carries UIShopBuildingVisualBehaviour; it sets both the confirm button
    /// and the preview's own confirmation state.
    /// </summary>
    void EnableConfirmation(bool state)
    {
        if (m_shopBuildingVisual == null)
            return;

        UIShopBuildingVisualBehaviour shopVisual = m_shopBuildingVisual.GetComponent<UIShopBuildingVisualBehaviour>();
        if (shopVisual == null)
            return;

        if (m_confirmBuildButton != null)
            m_confirmBuildButton.interactable = state;

        if (state)
        {
            shopVisual.EnableConfirmation();
        }
        else
        {
            shopVisual.DisableConfirmation();
        }
    }

    /// <summary>
    /// Plays the cost effects when an action starts. For an upgrade, the price comes from the next
    /// level's data. A Multiple-mode build ends placement once the count reaches the limit; there
    /// is no +1 here, since the new building is already counted. With a multi-selection, only the
    /// first selected actor's event goes on, showing the summed gold price once for the group.
    /// </summary>
    void OnBuildingActionStart(PhoenixActor actor, PlayerMapBuilding.BuildingAction action)
    {
        BuildingData buildingData = actor.GetObjectData<BuildingData>();

        if (buildingData == null)
            return;

        if (action == PlayerMapBuilding.BuildingAction.UPGRADE)
        {
            BuildingEntityData be = PhoenixGame.BuildingEntityManager.FindDataByID(actor.PlayerMapBuilding.ID);
            if (be == null)
            {
                return;
            }
            buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(be.GetLevel(actor.PlayerMapBuilding.BuildingLevel + 1));
        }
        else if (action == PlayerMapBuilding.BuildingAction.BUILDING && m_buildingEntityData != null && m_buildingEntityData.ShoppingMode == ShoppingMode.Multiple)
        {
            int townHallLevel = m_game.Scene.GetTownHallLevel();

            bool allCreated = m_game.Scene.CountBuildings(m_buildingEntityData.ID) >= m_buildingEntityData.THAmounts[townHallLevel];
            if (allCreated)
            {
                m_shopBuildingVisual.SetActive(false);
                CleanUp(true);
            }
        }

        if (buildingData == null)
            return;

        int elixirCount = buildingData.ElixirPrice;
        int coinsCount = buildingData.GoldPrice;

        if (m_game.Selection.Count > 1)
        {
            if (m_game.Selection[0].UniqueId != actor.UniqueId)
            {
                return;
            }

            // The summed price replaces the elixir amount if the building costs elixir, and the
            // gold amount otherwise; the sum itself is always built from gold prices.
            if (elixirCount > 0)
            {
                elixirCount = GetPriceOfSelection();
            }
            else
            {
                coinsCount = GetPriceOfSelection();
            }
        }

        if (elixirCount > 0 && m_uiElixirPrefab != null)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(actor.LogicPosition, m_uiElixirPrefab, Mathf.Min(m_elixirCount, elixirCount), m_elixirInterval, m_elixirTravelTime, true, "UIElixirTarget"));
            PlaySound(m_lootElixirSound);
            // Texts show negative amounts and are skipped while any popup is open; the flying
            // icons still play.
            if (!UIBehaviour.AnyPopUpOpened())
                DisplayResourceText(CurrencyType.Soft2, actor, -elixirCount);
        }

        if (coinsCount > 0 && m_uiCoinPrefab != null)
        {
            StartCoroutine(LootCoinEffect.PlayCollectAnim(actor.LogicPosition, m_uiCoinPrefab, Mathf.Min(m_coinCount, coinsCount), m_coinInterval, m_coinTravelTime, true, "UICoinTarget"));
            PlaySound(m_lootGoldSound);
            if (!UIBehaviour.AnyPopUpOpened())
                DisplayResourceText(CurrencyType.Soft1, actor, -coinsCount);
        }

        if (buildingData.ID == 3 && !m_game.Player.TutorialManager.StartedBunkerTutorial())
        {
            m_game.CommandsManager.QueueCommandLine("g_setTutorialProgress BunkerTutorial");
        }
    }

    /// <summary>
    /// Follows the given actor. The overload below uses a fixed screen offset instead. Each call
    /// creates a new prefab instance, and nothing is shown when the prefab is unset.
    /// </summary>
    void DisplayResourceText(CurrencyType res, PhoenixActor objectToTrack, int count)
    {            
        ResourceAnimationEffect p = CreateResourceAnimationPrefab();
        if (p != null)
        {
            p.Initialize(objectToTrack, m_resAnimTextDuration, count, res);
        }
    }

    void DisplayResourceText(CurrencyType res, Vector2 position, int count)
    {
        ResourceAnimationEffect p = CreateResourceAnimationPrefab();
        if (p != null)
        {
            p.Initialize(position, m_resAnimTextDuration, count, res);
        }
    }

    ResourceAnimationEffect CreateResourceAnimationPrefab()
    {
        if (m_resourceAnimTextPrefab == null)
            return null;

        GameObject textParent = Instantiate(m_resourceAnimTextPrefab) as GameObject;

        return textParent.GetComponent<ResourceAnimationEffect>();
    }

    /// <summary>
    /// Steps the preview one building length from the last placement, along the dominant axis of
    /// movement. Example: last at (0,0,0), now at (30,0,10), SizeX 2, cell 10: x dominates, the
    /// direction is (1,0,0), the delta is 20, and the preview goes to x 50. With no movement it
    /// steps along +x.
    /// </summary>
    void HandleMultiShopMode()
    {
        Vector3 difference = m_shopBuildingVisual.transform.position - m_lastBuildPosition;
        difference.y = 0;

        if (Mathf.Abs(difference.x) > Mathf.Abs(difference.z))
        {
            difference.z = 0.0f;
        }
        else
        {
            difference.x = 0.0f;
        }

        if (difference.magnitude > 0)
        {
            difference = difference.normalized;
        }
        else
        {
            difference = new Vector3(1, 0, 0);
        }


        var delta = new Vector3(difference.x * m_buildingData.SizeX * PhoenixGame.CurrentGameData.CellSize, 0, difference.z * m_buildingData.SizeY * PhoenixGame.CurrentGameData.CellSize);
        Vector3 pos = m_shopBuildingVisual.transform.position + delta;
        // The height is found with a downward ray from y 100 against layer mask 1 << 31; on a miss
        // the preview keeps y 100.
        pos.y = 100.0f;
        var ray = new Ray(pos, new Vector3(0, -1, 0));
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 31))
        {
            pos = ray.GetPoint(hit.distance);
        }

        m_lastBuildPosition = m_shopBuildingVisual.transform.position;
        m_shopBuildingVisual.transform.position = pos;
        ValidateNewShopObject();

        m_cameraBehaviour.CenterCameraOnPoint(m_lastBuildPosition, 0);
    }

    /// <summary>
    /// Any popup closes the open menu through its own click handler.
    /// </summary>
    void OnPopUpPushed(string name)
    {
        if (m_menuButton != null && m_menuPanel != null && m_menuPanel.activeInHierarchy)
        {
            m_menuButton.onClick.Invoke();
        }
    }

    void OnPopUpPopped()
    {
        UpdateRunesButton();
        UpdatePvPButtons();
    }

    void OnRuneReceived(RuneEntityData reward)
    {
        UpdateRunesButton();
    }

    /// <summary>
    /// The inbox is usable with town hall level 1 or more, any defense logs, or any mails; the ?.
    /// makes a null mail list compare as false. The rewards button follows whether PvP is enabled.
    /// </summary>
    void UpdatePvPButtons()
    {
        if (m_game == null || m_game.Player == null || m_game.Player.SoloManager == null)
            return;

        bool pvpEnabled = m_game.Player.SoloManager.IsPvpEnabled();

        if (m_inboxButton != null)
        {
            Button button = m_inboxButton;
            bool newState = m_game.Player.GetTownHallLevel() >= 1 || (m_game.DefenseLog != null && m_game.DefenseLog.Count > 0) || (m_game.MailsManager.Mails?.Count > 0);
            button.interactable = newState;
        }

        if (m_rewardsButton != null)
        {
            m_rewardsButton.interactable = pvpEnabled;
        }
    }

    void UpdateLeaguesButton()
    {
        if (m_game == null)
            return;

        if (m_leaguesButton != null)
        {
            m_leaguesButton.interactable = m_game.Player?.PvPManager?.AreLeaguesUnlocked() ?? false;
        }
    }



    /// <summary>
    /// Each frame sets the grid radius for the current mode. In move mode the multi-select bar
    /// shows when the first selected actor is a wall, and its upgrade button needs both the
    /// requirements check and m_canUpgradeMultiselection. Opening the bar refreshes the wall cost.
    /// </summary>
    void Update()
    {
        if (m_moveMode)
        {
            SetGridSize(m_moveModeGridSize);
            if (m_multiSelectBar != null)
            {
                bool st = false;
                bool newState = false;
                
                newState = m_game.Selection.Count > 0;
                if (newState)
                {
                    BuildingData buildingData = m_game.Selection[0].GetObjectData<BuildingData>();
                    newState = buildingData.CheckArchetype(m_wallMask);

                    if (m_multiSelectBarUpgradeButton != null)
                    {
                        // The bitwise | still runs the call first, so st holds its out value when
                        // read; either one being true passes the requirements part.
                        bool newUpgradeState = (m_game.CheckBuildingRequirements(m_game.Selection[0].PlayerMapBuilding.ID, buildingData.ID, out st) | st) && m_canUpgradeMultiselection;
                        if (newUpgradeState != m_multiSelectBarUpgradeButton.activeInHierarchy)
                        {
                            m_multiSelectBarUpgradeButton.SetActive(newUpgradeState);
                        }
                    }
                }

                if (newState != m_multiSelectBar.activeInHierarchy)
                {
                    m_multiSelectBar.SetActive(newState);

                    if (newState)
                    {
                        UpdateWallUpgradeCost();
                    }
                }
            }
        }
        else
        {
            SetGridSize(m_nonMoveModeGridSize);
        }

        // In the Preload state, the counters, cursor and protection are not updated; only the grid
        // size is.
        if (m_game.GlobalGameState == PhoenixGame.GameState.Preload)
        {
            return;
        }

        if (m_lastGameState != m_game.GlobalGameState)
        {
            UpdateContainer(0, 0, 0);
            m_lastGameState = m_game.GlobalGameState;
        }
        // The grid follows the preview while one exists and otherwise follows the cursor.
        UpdateTargetCell();
        if (m_shopBuildingVisual == null)
        {
            SetGridPosition(CursorWorld);
        }
        else
        {
            SetGridPosition(m_shopBuildingVisual.transform.position);
        }

        UpdateResourceCounters();
        UpdateProtection();
    }

    /// <summary>
    /// Shows the protection time left minus 900 seconds: an end 1000 s away shows 100 s, and at 900
    /// s or less the no-protection label appears.
    /// </summary>
    void UpdateProtection()
    {
        if (m_protectionText != null)
        {
            long secondsLeft = (long)m_game.PvPLocalPlayerProtectionEndTime - DalviVan.RealTime.UnixTimestamp;            
            secondsLeft -= 900;
            
            if (secondsLeft > 0)
            {
                m_protectionText.text = UIBehaviour.GetTimeString(secondsLeft);
            }
            else
            {
                m_protectionText.text = Loc._("Label_NoProtection");
            }
        }
    }

    /// <summary>
    /// Animates each counter toward the player's resource. A change sets the step to the whole gap,
    /// and each frame adds step * m_barSpeed * deltaTime, times the hard multiplier for Hard1. An
    /// overshoot is clamped on the next frame, when the current value exceeds the target. A
    /// decrease snaps at once. The bar effect plays on any change unless a popup is open.
    /// </summary>
    void UpdateResourceCounters()
    {
        if (m_game == null || m_game.Player == null || m_game.Player.ResourceManager == null)
            return;


        for (int i = 0; i < m_resourceCounters.Length; i++)
        {
            CurrencyType currency = (CurrencyType)i;
            int playerResource = m_game.Player.ResourceManager.GetResource(currency);

            if (playerResource != m_resourceDestinyValue[i])
            {
                if (m_resourceBarEffect[i] != null && !UIBehaviour.AnyPopUpOpened())
                {
                    m_resourceBarEffect[i].PlayCollectAnimation();
                }

                m_barSpeeds[i] = (double)(playerResource - (double)m_resourceCurrentValue[i]);
            }

            m_resourceDestinyValue[i] = playerResource;

            if (m_resourceCurrentValue[i] != m_resourceDestinyValue[i])
            {
                if (m_resourceCurrentValue[i] > m_resourceDestinyValue[i])
                {
                    m_barSpeeds[i] = 0;
                    m_resourceCurrentValue[i] = m_resourceDestinyValue[i];
                }

                Slider s = m_resourceCounters[i].GetComponentInChildren<Slider>();

                if (s != null)
                {
                    double increment = (m_barSpeeds[i] * m_barSpeed) * Time.deltaTime;

                    if (i == (int)(CurrencyType.Hard1))
                    {
                        increment *= m_hardCurrencyCounterSpeed;
                    }

                    m_resourceCurrentValue[i] += increment;
                    s.value = (float)m_resourceCurrentValue[i];
                }

                Text t = m_resourceText[i];

                if (t != null)
                {
                    //Convert.ToInt32(x) rounds the value unlike (int)x that truncates it.
                    t.text = Convert.ToInt32(m_resourceCurrentValue[i]).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Local commands are scheduled for the next timer frame, while server commands go through the
    /// normal queue.
    /// </summary>
    void Command(string cmd, bool serverCommand)
    {
        if (m_game == null)
            return;

        if (serverCommand)
        {
            m_game.CommandsManager.QueueCommandLine(cmd);
        }
        else
        {
            m_game.CommandsManager.QueueCommandLineForFrame(m_game.Timer.Frame + 1, cmd);
        }
    }

    /// <summary>
    /// When a preview exists, the click moves it so its origin lands on the cursor, finishes the
    /// drag there (snap, validate, confirm UI) and clears the drag state. Otherwise, a press on a
    /// fake object or on an actor other than the current one clears the selection, and a pressed
    /// actor is then selected by unique ID next frame. Empty ground clears everything.
    /// </summary>
    void OnClick()
    {
        UpdateTargetCell();
        GameObject fakeObject = RayCastForFakeBuilding();

        if (!m_moveMode && m_shopBuildingVisual == null)
        {
            EnableGrid(false);
        }

        if (m_shopBuildingVisual != null)
        {
            // Looks for the behaviour on a parent first, then on the object itself, then on its
            // children.
            UIShopBuildingVisualBehaviour shopVisual = m_shopBuildingVisual.GetComponentInParent<UIShopBuildingVisualBehaviour>();
            if (shopVisual == null)
            {
                shopVisual = m_shopBuildingVisual.GetComponent<UIShopBuildingVisualBehaviour>();
                if (shopVisual == null)
                {
                    shopVisual = m_shopBuildingVisual.GetComponentInChildren<UIShopBuildingVisualBehaviour>();
                }
            }

            if (shopVisual == null)
            {
                return;
            }

            m_lastPointerDownFakeObject = m_draggedObject = shopVisual.gameObject;            
            m_dragOrigin = m_draggedObject.transform.position;
            m_dragStart = new Vector2(m_dragOrigin.x, m_dragOrigin.z);

            UpdateSelectionOffsets();            

            Vector3 offset = CursorWorld - m_dragOrigin;

            MoveDraggedObjectByOffset(offset);

            FinishDragging();

            CleanupSelection();
            return;
        }

        if (m_lastPointerDownFakeObject != null || (m_lastPointerDownActor != null && m_buildingActor != m_lastPointerDownActor))
        {
            m_buildingActor = null;
            if (m_game.Selection.Count > 0)
            {
                Command("g_clearSelection", false);
            }
        }

        if (m_lastPointerDownActor != null)
        {
            m_buildingActor = m_lastPointerDownActor;
            Int32 id = m_buildingActor.PlayerMapBuilding.UniqueID;
            Command(String.Format("g_selectBuilding {0}", id), false);
            CleanupSelection();
            return;
        }

        PhoenixActor buildingActor = RayCastForBuilding();

        if(fakeObject == null && buildingActor == null)
        {
            CleanUp(true);
            if (m_game.Selection.Count > 0)
            {
                Command("g_clearSelection", false);
            }
        }
    }

    /// <summary>
    /// Decides whether a drag can start. A preview under the pointer starts one at once. Otherwise
    /// the actor under the pointer is recorded, and that ray also overwrites m_buildingData. A real
    /// building drags only if it is the selected actor, another member of the selection, or move
    /// mode is on, and if its entity carries the MOVING edit flag.
    /// </summary>
    void OnPointerDown()
    {
        UpdateTargetCell();
        
        m_lastPointerDownActor = null;
        m_lastPointerDownFakeObject = RayCastForFakeBuilding();
        
        //if is null and there is a fake building in the pointer
        if (m_draggedObject == null && m_lastPointerDownFakeObject != null)
        {
            m_dragStart = new Vector2(CursorWorld.x, CursorWorld.z);
            m_draggedObject = m_lastPointerDownFakeObject;
            m_dragOrigin = m_draggedObject.transform.position;
            if (!InputSystemBehaviour.HasOnDragReceiver(OnDrag))
            {
                InputSystemBehaviour.PushOnDragReceiver(OnDrag);
            }

            if (m_cameraBehaviour != null)
            {
                m_cameraBehaviour.HandlingEdges = true;
            }
        }
        else if (m_shopBuildingVisual == null)
        {
            m_lastPointerDownActor = RayCastForBuilding();

            bool differentObject = false;
            if (m_buildingActor != null && m_lastPointerDownActor != null)
            {                
                GameObject actorGo = m_lastPointerDownActor.UnityIntegrationData as GameObject;

                int i = 0;
                for (; i < m_restOfTheSelection.Count; i++)
                {
                    if (m_restOfTheSelection[i] == actorGo)
                        break;
                }

                // The loop stops early when the pressed object is in the rest of the selection,
                // which leaves i below Count.
                differentObject = (m_restOfTheSelection.Count != i || m_buildingActor == m_lastPointerDownActor || m_moveMode == true);

                UpdateWallUpgradeCost();
            }

            if ((m_lastPointerDownFakeObject == null && m_lastPointerDownActor == null) || (m_lastPointerDownFakeObject != null && m_draggedObject != m_lastPointerDownFakeObject) || differentObject == false)
            {
                if (InputSystemBehaviour.HasOnDragReceiver(OnDrag))
                {
                    InputSystemBehaviour.RemoveDragReceiver(OnDrag);
                }

                return;
            }

            // selected actor can't be moved, don't start drag process
            if (m_shopBuildingVisual == null && m_buildingActor != null && m_buildingActor.IsSelected)
            {
                if (m_buildingActor != null)
                {
                    BuildingEntityData dt = PhoenixGame.BuildingEntityManager.FindDataByID(m_buildingActor.PlayerMapBuilding.ID);
                    if (dt != null && !dt.CheckEditFlag(BuildingEntityData.EditFlags.MOVING))
                    {
                        return;
                    }
                }

                m_dragStart = new Vector2(CursorWorld.x, CursorWorld.z);
                m_draggedObject = m_buildingActor.GetUnityIntegrationData<GameObject>();
                m_dragOrigin = m_draggedObject.transform.position;
                if (!InputSystemBehaviour.HasOnDragReceiver(OnDrag))
                {
                    InputSystemBehaviour.PushOnDragReceiver(OnDrag);
                }

                if (m_cameraBehaviour != null)
                {
                    m_cameraBehaviour.HandlingEdges = true;
                }

                if (!m_moveMode)
                {
                    EnableGrid(true);
                }
            }            
        }
    }

    void OnPointerUp()
    {
        UpdateTargetCell();

        if (!m_moveMode && m_shopBuildingVisual == null)
        {
            EnableGrid(false);
        }

        m_lastPointerDownActor = null;
        m_lastPointerDownFakeObject = null;
        
        if (m_cameraBehaviour != null)
        {
            m_cameraBehaviour.HandlingEdges = false;
        }

        // A drag ends here only if OnDrag switched to MOVING; a press without movement leaves the
        // drag receiver and object for OnClick.
        if (m_action == EditModeAction.MOVING)
        {
            FinishDragging();
            return;
        }    
    }

    /// <summary>
    /// The first drag event after a pointer down checks that the pressed object is the dragged one
    /// or part of the selection, then switches to MOVING and hides the arrows, context menu and
    /// build buttons. The object moves by the cursor's offset from drag start in the XZ plane.
    /// </summary>
    void OnDrag()
    {
        if (m_draggedObject == null || m_buildingData == null)
            return;            

        if (m_action != EditModeAction.MOVING)
        {
            GameObject actorGo = m_lastPointerDownActor == null ? null : m_lastPointerDownActor.GetUnityIntegrationData<GameObject>();

            if (!(m_lastPointerDownFakeObject == m_draggedObject ||
                 (actorGo == m_draggedObject || m_restOfTheSelection.Contains(actorGo) == true)))
            {
                return;
            }

            m_action = EditModeAction.MOVING;
            ShowSelectionArrows(false);
            ShowContextMenu(false);
            ShowBuildMenu(false);
        }

        MoveDraggedObjectByOffset(new Vector3(CursorWorld.x, 0, CursorWorld.z) - new Vector3(m_dragStart.x, 0, m_dragStart.y));
    }

    void ShowSelectionArrows(bool show)
    {
        if (m_draggedObject == null)
            return;
        
        Transform selectionArrows = m_draggedObject.transform.Find("Selection");

        if (selectionArrows != null)
        {
            selectionArrows.gameObject.SetActive(show);
        }
    }

    void ShowContextMenu(bool show)
    {
        if (m_draggedObject == null)
            return;
        
        UIShopBuildingVisualBehaviour fakeBuilding = m_draggedObject.GetComponent<UIShopBuildingVisualBehaviour>();

        if (fakeBuilding != null && fakeBuilding.m_contextMenuBehaviour != null)
        {
            fakeBuilding.m_contextMenuBehaviour.gameObject.SetActive(show);
        }
        else
        {
            BuildingActorBehaviour buildingActor = m_draggedObject.GetComponent<BuildingActorBehaviour>();
            if (buildingActor != null)
            {
                GameObject go = buildingActor.GetContextMenu();
                if (go != null)
                    go.SetActive(show);
            }
        }
    }

    void ShowBuildMenu(bool show)
    {
        if (m_draggedObject == null)
            return;

        Transform buildMenu = m_draggedObject.transform.Find("buttons");

        if (buildMenu != null)
        {
            buildMenu.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Places the object at origin plus offset and centres the range renderer on it. It then
    /// validates the snapped corner cell, raises the preview or actor moving event, and moves the
    /// rest of the selection by the same offset from their saved origins. m_draggedObject must be
    /// set.
    /// </summary>
    void MoveDraggedObjectByOffset(Vector3 offset)
    {
        if (m_gameFramework == null)
            return;

        m_draggedObject.transform.position = m_dragOrigin + offset;

        m_gameFramework.RangeRenderer.Center = m_draggedObject.transform.position;

        float cellSize = PhoenixGame.CurrentGameData.CellSize;
        Vector3 buildingCornerPosition = CalculateBuildingCornerPosition(CalculateBuildingSnapPosition(), m_buildingData) / cellSize;
        int x = (int)buildingCornerPosition.x;
        int y = (int)buildingCornerPosition.z;

        m_game.ValidateBuildPosition(m_buildingData, x, y);

        if (m_shopBuildingVisual != null)
            m_game.InvokeShopFakeBuildingMoved(m_shopBuildingVisual.transform.position, m_buildingData);
        else
            m_game.InvokeActorBuildingMoving(m_buildingActor);

        m_lastX = x;
        m_lastY = y;

        for (int i = 0; i < m_restOfTheSelection.Count; i++)
        {
            m_restOfTheSelection[i].transform.position = m_restOfTheSelectionDragOrigin[i] + offset;
        }
    }

    /// <summary>
    /// Starts at index 1, so the first selected, dragged actor is left where it is and the others
    /// return to their logic positions.
    /// </summary>
    void RestoreSelectionPosition()
    {
        List<PhoenixActor> selection = m_game.Selection.GetList();
        for (int i = 1; i < m_game.Selection.Count; i++)
        {
            selection[i].GetUnityIntegrationData<GameObject>().transform.position = selection[i].LogicPosition;
        }
    }

    /// <summary>
    /// Resets the followers, snaps the whole selection, then records new drag origins, in that
    /// order.
    /// </summary>
    void OnActorBuildingMovingEnd()
    {
        RestoreSelectionPosition();
        SnapDraggingObject();
        UpdateSelectionOffsets();
    }

    /// <summary>
    /// Ends a drag: restores the menus (the context menu only outside move mode), returns to IDLE,
    /// snaps, and works out a cell delta. For an actor the delta is the snapped corner cell minus
    /// its logic cell, so (7,4) from (5,4) gives dx 2. If the move is valid and a
    /// MovingActorComponent exists, g_moveSelection gets the first actor's new cell and all IDs;
    /// otherwise an actor's visuals return to their logic positions.
    /// </summary>
    void FinishDragging()
    {
        if (m_draggedObject == null || m_buildingData == null)
            return;

        ShowSelectionArrows(true);
        if (!m_moveMode)
        {
            ShowContextMenu(true);
        }
        ShowBuildMenu(true);

        float cellSize = PhoenixGame.CurrentGameData.CellSize;

        m_action = EditModeAction.IDLE;

        SnapDraggingObject();

        Vector3 buildingCornerPosition = CalculateBuildingCornerPosition() / cellSize;
        MovingActorComponent fakeBuilding = m_draggedObject.GetComponent<MovingActorComponent>();
        
        if (InputSystemBehaviour.HasOnDragReceiver(OnDrag))
        {
            InputSystemBehaviour.PopOnDrag();
        }

        bool validPosition = true;

        Int32 dx = 0;
        Int32 dy = 0;

        if (m_buildingActor != null)
        {
            dx = (Int32)buildingCornerPosition.x - m_buildingActor.PlayerMapBuilding.X;
            dy = (Int32)buildingCornerPosition.z - m_buildingActor.PlayerMapBuilding.Y;
        }
        else
        {
            // For a preview, the delta compares two positions of the preview itself, and the
            // preview is snapped in place.
            Vector3 originalBuildingCornerPosition = CalculateBuildingSnapPosition(m_draggedObject.transform.position, m_buildingData) / cellSize;
            dx = (Int32)buildingCornerPosition.x - (Int32)originalBuildingCornerPosition.x;
            dy = (Int32)buildingCornerPosition.z - (Int32)originalBuildingCornerPosition.z;
            m_draggedObject.transform.position = CalculateBuildingSnapPosition(m_draggedObject.transform.position, m_buildingData);
        }

        validPosition = m_game.ValidateMoveSelection(m_game.Selection.GetList(), dx, dy);

        if (fakeBuilding != null && validPosition && m_game.Selection.Count > 0)
        {
            string buildings = m_game.Selection[0].PlayerMapBuilding.UniqueID.ToString();
            for (int i = 1; i < m_game.Selection.Count; i++)
            {
                buildings += ' ' + m_game.Selection[i].PlayerMapBuilding.UniqueID.ToString();
            }
            Command(string.Format("g_moveSelection {0} {1} ", m_game.Selection[0].PlayerMapBuilding.X + dx, m_game.Selection[0].PlayerMapBuilding.Y + dy) + buildings, true);                        
        }
        else if (m_buildingActor != null)
        {
            m_draggedObject.transform.position = new Vector3(m_buildingActor.LogicPosition.x, m_draggedObject.transform.position.y, m_buildingActor.LogicPosition.z);
            RestoreSelectionPosition();
            m_gameFramework.RangeRenderer.Center = m_draggedObject.transform.position;
            if (m_gameFramework.Terrain0 != null)
            {
                m_gameFramework.Terrain0.UpdateBuildingLayer(false);
            }
        }

        m_lastX = -1;
        m_lastY = -1;

        CleanupDraging();
        UpdateSelectionOffsets();
        
        CheckValidationUILogic();
    }

    void CheckValidationUILogic()
    {
        if (!m_game.IsSelectionValid)
        {
            PutMessage(Loc._("Msg_CantPlaceBuilding"));
            EnableConfirmation(false);
        }
        else
        {
            EnableConfirmation(true);
        }
    }

    /// <summary>
    /// Snaps each selected actor's own object using that actor's own building size.
    /// </summary>
    void SnapDraggingObject()
    {
        List<PhoenixActor> selection = m_game.Selection.GetList();
        for (int i = 0; i < selection.Count; i++)
        {
            GameObject go = selection[i].GetUnityIntegrationData<GameObject>();
            go.transform.position = CalculateBuildingSnapPosition(go.transform.position, selection[i].GetObjectData<BuildingData>());
        }
    }

    Vector3 CalculateBuildingSnapPosition()
    {
        if (m_buildingData == null)
            return Vector3.zero;

        return CalculateBuildingSnapPosition(m_draggedObject.transform.position, m_buildingData);
    }

    /// <summary>
    /// Snaps odd sizes to cell centres and even sizes to grid lines, so the footprint covers whole
    /// cells. With cell 10 and x 23, an odd size gives 25 and an even size gives 20. The % is C#'s
    /// remainder, which keeps the sign of its left operand.
    /// </summary>
    public static Vector3 CalculateBuildingSnapPosition(Vector3 pos, BuildingData buildingData)
    {
        float cellSize = PhoenixGame.CurrentGameData.CellSize;
        float halfSize = cellSize * 0.5f;

        float x = pos.x + halfSize - ((pos.x + (buildingData.SizeX % 2 != 0 ? 0.0f : halfSize)) % cellSize);
        float z = pos.z + halfSize - ((pos.z + (buildingData.SizeY % 2 != 0 ? 0.0f : halfSize)) % cellSize);

        return new Vector3(x, pos.y, z);
    }

    Vector3 CalculateBuildingCornerPosition()
    {
        if (m_buildingData == null)
            return Vector3.zero;

        return CalculateBuildingCornerPosition(m_draggedObject.transform.position, m_buildingData);
    }

    /// <summary>
    /// Returns the footprint's minimum corner, plus half a cell for even sizes, so that truncating
    /// division by the cell size lands in the right cell. With cell 10, size 3 at 25 gives 10,
    /// which is cell 1; size 2 at 20 gives 15, also cell 1.
    /// </summary>
    public static Vector3 CalculateBuildingCornerPosition(Vector3 pos, BuildingData buildingData)
    {
        float cellSize = PhoenixGame.CurrentGameData.CellSize;
        float halfSize = cellSize * 0.5f;
        float halfX = buildingData.SizeX * cellSize * 0.5f;
        float halfZ = buildingData.SizeY * cellSize * 0.5f;
        float x = pos.x - halfX + (buildingData.SizeX % 2 == 0 ? halfSize : 0.0f);
        float z = pos.z - halfZ + (buildingData.SizeY % 2 == 0 ? halfSize : 0.0f);
        return new Vector3(x, pos.y, z);
    }


    /// <summary>
    /// Casts from the mouse against layer mask 1 &lt;&lt; 31 and gets the cell by truncating
    /// division.
    /// </summary>
    void UpdateTargetCell()
    {
        if (m_game == null || m_game.Map == null)
            return;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit = new RaycastHit();
        float cellSize = m_game.Map.CellSize;

        if (!Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 31))
            return;

        Vector3 worldPos = ray.GetPoint(hit.distance);
        CursorWorld = worldPos;
        CursorCell   = new Vector2((int)(worldPos.x / cellSize), (int)(worldPos.z / cellSize));
    }

    /// <summary>
    /// Apart from returning the actor, this sets m_buildingData to the data of the building that
    /// was hit.
    /// </summary>
    PhoenixActor RayCastForBuilding()
    {
        if (m_game == null || m_game.Map == null)
            return null;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
        {
            BuildingActorBehaviour bab = hit.transform.GetComponent<BuildingActorBehaviour>();

            if (bab == null || bab.Actor == null)
                return null;

            m_buildingData = (bab.Actor as PhoenixActor).GetObjectData<BuildingData>();
            return bab.Actor as PhoenixActor;
        }

        return null;
    }

    /// <summary>
    /// Casts against layer mask 1 &lt;&lt; 14 and climbs the hierarchy to the object carrying
    /// UIShopBuildingVisualBehaviour.
    /// </summary>
    GameObject RayCastForFakeBuilding()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 14))
        {
            UIShopBuildingVisualBehaviour usb = hit.transform.GetComponentInParent<UIShopBuildingVisualBehaviour>();

            if (usb == null)
                return null;

            return usb.gameObject;
        }

        return null;
    }

    /// <summary>
    /// StopAllCoroutines stops every coroutine on this behaviour, not only an earlier message,
    /// including preview loading and reward effects.
    /// </summary>
    public void PutMessage(string msg)
    {
        if (m_message == null)
            return;

        StopAllCoroutines();
        StartCoroutine(HandleMessage(msg));
    }

    /// <summary>
    /// Alpha falls by 0.25 per second, so the message fades over about four seconds. The alpha is
    /// then restored to 1 and the message hidden, ready for the next one.
    /// </summary>
    IEnumerator HandleMessage(string msg)
    {
        float alpha = 1.0f;
        m_message.text = msg;
        m_message.gameObject.SetActive(true);

        while (alpha > 0.0f)
        {
            Color c = m_message.color;
            c.a = alpha;
            m_message.color = c;

            alpha -= Time.deltaTime * 0.25f;
            yield return new WaitForEndOfFrame();
        }

        Color cc = m_message.color;
        cc.a = 1.0f;
        m_message.color = cc;

        m_message.gameObject.SetActive(false);
    }

    private enum EditModeAction
    {
        IDLE = 0,
        MOVING,
    };

    /// <summary>
    /// Skips index 0, since the first selected actor is the dragged object and is moved directly.
    /// </summary>
    void UpdateSelectionOffsets()
    {
        m_restOfTheSelection.Clear();
        m_restOfTheSelectionDragOrigin.Clear();

        List<PhoenixActor> actors = m_game.Selection.GetList();
        for (int i = 1; i < actors.Count; i++)
        {
            GameObject go = actors[i].GetUnityIntegrationData<GameObject>();
            m_restOfTheSelection.Add(go);
            m_restOfTheSelectionDragOrigin.Add(go.transform.position);
        }
    }

    /// <summary>
    /// An empty selection counts as upgradable. The cost label is written only when the first
    /// selected actor is a wall.
    /// </summary>
    void UpdateWallUpgradeCost()
    {
        if (m_game.Selection.Count == 0)
        {
            m_canUpgradeMultiselection = true;
            return;
        }
        

        BuildingData buildingData = m_game.Selection[0].GetObjectData<BuildingData>();


        if (buildingData != null && buildingData.CheckArchetype(m_wallMask))
        {
            if (m_goldUpgradeWallCost != null) {
                m_goldUpgradeWallCost.text = GetPriceOfSelection().ToString();
            }
        }

        m_canUpgradeMultiselection = m_game.Player.CanUpgradeBuilding(m_game.Selection[0].PlayerMapBuilding);
        
    }

    /// <summary>
    /// Sums the gold price of each selected building's next level; a level with no data adds
    /// nothing.
    /// </summary>
    Int32 GetPriceOfSelection()
    {
        Int32 price = 0;

        for (Int32 i = 0; i < m_game.Selection.Count; i++)
        {
            BuildingEntityData dt = PhoenixGame.BuildingEntityManager.FindDataByID(m_game.Selection[i].PlayerMapBuilding.ID);
            BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(dt.GetLevel(m_game.Selection[i].PlayerMapBuilding.BuildingLevel + 1));

            if (buildingData != null)
                price += buildingData.GoldPrice;
        }

        return price;
    }

    /// <summary>
    /// Applies the layer to the object and then to every descendant, depth first.
    /// </summary>
    static void SetLayerRecursively(GameObject obj, Layer newLayer)
    {
        obj.layer = (int)newLayer;
        for (var i = 0; i < obj.transform.childCount; i++)
        {
            SetLayerRecursively(obj.transform.GetChild(i).gameObject, newLayer);
        }
    }

    /// <summary>
    /// Free workers are the total minus those assigned; the singular key is used only when exactly
    /// one is free. The buy listener is rebuilt on each call and added only while the count is
    /// below the maximum.
    /// </summary>
    public void UpdateWorkerInfo()
    {
        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || m_workerCount == null || m_workerCountSlider == null || m_buyWorkersBtn == null || game.Player == null)
            return;

        int count = game.Player.WorkerCount;
        int assigned = game.CountWorkersAssigned();
        int free = game.Player.WorkerCount - assigned;

        if (free == 1)
        {
            m_workerCount.text = string.Format(Loc._("HUD_WorkerCount"), free, count);
        }
        else
        {
            m_workerCount.text = string.Format(Loc._("HUD_WorkersCount"), free, count);
        }

        m_workerCountSlider.maxValue = count;
        m_workerCountSlider.value = free;

        m_buyWorkersBtn.onClick.RemoveAllListeners();
        m_buyWorkersBtn.interactable = game.Player.WorkerCount < PhoenixGame.CurrentGameData.MaxWorkerCount;

        if (m_buyWorkersBtn.interactable)
        {
            m_buyWorkersBtn.onClick.AddListener(delegate {
                Command("g_pushPopUp workers buy", false);
            });
        }
    }

    /// <summary>
    /// Builds the preview from a copy of the original prefab's "Graphics" child. The copy gets
    /// batching and its animator turned off, the ShopObject layer, an enabled selection effect and
    /// a copied box collider, and it is placed under the wrapper prefab. The accept button stays
    /// greyed until the last line. The preview is then positioned, the camera centred on it, arrows
    /// and the guild banner added, and the placement validated.
    /// </summary>
    public IEnumerator ShowShopBuilding(int shopID, bool useInitialPosition, Vector3 initialPosition)
    {
        Vector3 bestPosition = CalculateBestPosition(useInitialPosition, initialPosition);

        PhoenixGameFramworkBehavior gameBehaviour = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        
        EnableAcceptButton(false);

        AsyncPrefabLoadResult loadResult = new AsyncPrefabLoadResult();

        yield return StartCoroutine(gameBehaviour.CreateGameObjectFromDataAsync(m_buildingData.PrefabPath, loadResult));
        
        if (loadResult.asset == null)
        {
            yield break;
        }
        
        GameObject original = gameBehaviour.Prefabs.GetOriginalPrefab(m_buildingData.PrefabPath.PathInResources);
        if (original == null)
        {
            yield break;
        }

        Transform graphicsRoot = original.transform.FindChild("Graphics");

        if (graphicsRoot == null)
        {
            yield break;
        }

        GameObject go = Instantiate(graphicsRoot.gameObject) as GameObject;
        if (go == null)
        {
            yield break;
        }

        DalviVanBatching[] batchingRenderers = go.GetComponentsInChildren<DalviVanBatching>();

        foreach (var batchingRenderer in batchingRenderers)
        {
            batchingRenderer.enabled = false;
        }

        SetLayerRecursively(go, UnityCommon.Layer.ShopObject);
        ActorSelectionEffectComponent shopVisualSelectionComponent = original.GetComponent<ActorSelectionEffectComponent>();

        ActorSelectionEffectComponent aec = go.AddComponent<ActorSelectionEffectComponent>();
        if (shopVisualSelectionComponent != null)
        {
            aec.SelectionMaterial = shopVisualSelectionComponent.SelectionMaterial;
        }
        aec.EnableSelection();

        BoxCollider boxCollider = original.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            BoxCollider newBoxCollider = go.AddComponent<BoxCollider>();
            newBoxCollider.center = boxCollider.center;
            newBoxCollider.size = boxCollider.size;
        }

        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            animator.enabled = false;
        }

        m_shopBuildingVisual = Instantiate(m_shopBuildingVisualPrefab) as GameObject;

        UIShopBuildingVisualBehaviour usb = m_shopBuildingVisual.GetComponent<UIShopBuildingVisualBehaviour>();
        if (usb != null)
        {
            // The wrapper's cancel and confirm callbacks lead to CancelBuilding and
            // ConfirmBuilding.
            usb.Init(() => CancelBuilding(), () => ConfirmBuilding(), m_buildingEntityData);
        }

        Collider[] colliders = m_shopBuildingVisual.GetComponentsInChildren<Collider>();
        foreach (Collider col in colliders)
        {
            // Every collider under the wrapper is rotated to match the camera's rotation.
            col.transform.rotation = Camera.main.transform.rotation;
        }
        m_shopID = shopID;
        go.transform.parent = m_shopBuildingVisual.transform;
        go.transform.localPosition = Vector3.zero;

        m_shopBuildingVisual.transform.position = bestPosition;
        if (m_cameraBehaviour != null)
        {
            m_cameraBehaviour.CenterCameraOnPoint(bestPosition, 1.0f);
        }        

        EnableGrid(true);        

        if (m_cameraBehaviour != null)
        {
            m_cameraBehaviour.HandlingEdges = false;
        }

        BuildingActorBehaviour bab = original.GetComponent<BuildingActorBehaviour>();
        if (bab != null)
        {
            bab.CreateAndAttachMovementsArrows(m_buildingData, m_shopBuildingVisual.transform);
        }

        GuildBannerComponent guildBanner = original.GetComponent<GuildBannerComponent>();
        if (guildBanner != null)
        {
            GuildBannerComponent gb = go.AddComponent<GuildBannerComponent>();
            gb.UpdateRenderers(guildBanner);
        }        

        ValidateNewShopObject();
        m_lastBuildPosition = m_shopBuildingVisual.transform.position;

        EnableAcceptButton(true);
    }

    /// <summary>
    /// With the flag set, returns the given position. Otherwise it scans each cell of the town hall
    /// platform rectangle where the footprint fits free, scores the candidate x * cellSize + SizeX
    /// (cell 10, x 5, SizeX 2 gives 52), and keeps the one closest to the ground under the screen
    /// centre. With no free cell it returns initialPosition.
    /// </summary>
    Vector3 CalculateBestPosition(bool useInitialPosition, Vector3 initialPosition)
    {       
        if (useInitialPosition)
        {
            return initialPosition;
        }
        
        Vector3 best = initialPosition;
        Vector3 worldPoint = initialPosition;

        Ray ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));

        RaycastHit hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 31))
        {
            worldPoint = ray.GetPoint(hit.distance);
        }
        
        float bestDistance = System.Single.MaxValue;
        Vector2 buildingSize = new Vector2(m_buildingData.SizeX, m_buildingData.SizeY);
        Rect platform = PhoenixGame.CurrentGameData.TownHallPlatformSize_01;
        
        int xLimit = (int)platform.x + (int)platform.width;
        int yLimit = (int)platform.y + (int)platform.height;
        for (int x = (int)platform.x; x < xLimit; x++)
        {
            for (int y = (int)platform.y; y < yLimit; y++)
            {
                if(IsAreaAvailable(x, y, m_buildingData, xLimit, yLimit))
                {
                    Vector3 logicPoint = new Vector3(x * m_game.Map.CellSize + buildingSize.x, 0, y * m_game.Map.CellSize + buildingSize.y);
                    float distance = (worldPoint - logicPoint).magnitude;
                    if (distance < bestDistance)
                    {
                        best = logicPoint;
                        bestDistance = distance;
                    }
                }
            }
        }

        return best;
    }

    /// <summary>
    /// A disabled button gets the grey material, and null restores the default. With no images,
    /// nothing changes, including interactable.
    /// </summary>
    void EnableAcceptButton(bool enable)
    {
        if (m_confirmBuildButton == null)
            return;

        Image[] images = m_confirmBuildButton.GetComponentsInChildren<Image>();

        if (images == null || images.Length == 0)
            return;

        m_confirmBuildButton.interactable = enable;

        for (int i = 0; i < images.Length; i++)
        {
            images[i].material = enable == true ? null : m_grayoutMaterial;
        }
    }

    /// <summary>
    /// Reuses the drag path with a zero offset to validate the preview where it stands. The dragged
    /// object is cleared afterwards, so pointer input does not treat the preview as being dragged.
    /// </summary>
    void ValidateNewShopObject()
    {
        m_draggedObject = m_shopBuildingVisual;
        SnapDraggingObject();        
        m_dragOrigin = m_shopBuildingVisual.transform.position;                
        MoveDraggedObjectByOffset(Vector3.zero);
        CheckValidationUILogic();
        CleanupDraging();
    }

    void CleanupDraging()
    {        
        m_draggedObject = null;        
    }

    /// <summary>
    /// Unlike CleanupDraging, this also empties the follower lists and their saved origins.
    /// </summary>
    void CleanupSelection()
    {        
        m_draggedObject = null;

        m_restOfTheSelection.Clear();
        m_restOfTheSelectionDragOrigin.Clear();
    }

    /// <summary>
    /// Returns false as soon as a footprint cell reaches a limit or is occupied: SizeX 3 at x 8
    /// with limit 10 reaches 10 and fails.
    /// </summary>
    bool IsAreaAvailable(int x, int y, BuildingData data, int maxWidth, int maxHeight)
    {
        for (int i = x; i < x + data.SizeX; i++)
        {
            for (int j = y; j < y + data.SizeY; j++)
            {
                if (i >= maxWidth || j >= maxHeight)
                    return false;

                if (m_game.Scene.StaticActors.GetActorAt(i, j) != null)
                    return false;                
            }
        }
        return true;
    }

    public bool IsMovingBuilding()
    {
        return m_action == EditModeAction.MOVING;        
    }

    /// <summary>
    /// Both badges show under the same condition: unwatched replays or uncollected mail rewards.
    /// </summary>
    void OnBattleLogsObtained()
    {
        if (m_game == null || m_game.ReplaysManager == null || m_game.MailsManager == null)
            return;

        if (m_menuNotification != null)
        {
            m_menuNotification.SetActive(m_game.ReplaysManager.HaveReplaysUnwatched() || m_game.MailsManager.HaveRewardsToCollect());
        }

        if (m_inboxNotification != null)
        {
            m_inboxNotification.SetActive(m_game.ReplaysManager.HaveReplaysUnwatched() || m_game.MailsManager.HaveRewardsToCollect());
        }
    }

    public void ChangeName()
    {
        if (m_game == null)
            return;

        // The name popup opens only while the player's name starts with "Player".
        if(m_game.Player.Name.StartsWith("Player"))
        {
            m_game.CommandsManager.QueueCommandLine("g_pushPopUp enterName");
        }
    }

    public void OnReconnecting()
    {
        //Clear selection in case we reconnect.
        m_game.Selection.Clear();
    }

    /// <summary>
    /// Skips when a rewards screen is already queued. After two seconds, if PvP is off or no PvP
    /// game has been played, only news and the inbox are checked. A PvPLastRewardSeen of -1 is set
    /// to 0 with no screen. Otherwise the screen is pushed when the last seen reward is below the
    /// next one and the stage is above 0; the last seen reward advances only at or past the last
    /// stage's star limit.
    /// </summary>
    IEnumerator UpdatePvPRewards()
    {
        if (m_bPvpRewardScreenQueued)
        {
            yield break;
        }

        yield return new WaitForSeconds(2.0f);

        if (!m_game.Player.SoloManager.IsPvpEnabled() || m_game.Player.PvPMode == null || m_game.Player.PvPMode.PvPPlayed <= 0)
        {
            CheckNews();

            if (m_game.MailsManager.HaveRewardsToCollect())
            {
                PushCommand("g_pushAndWaitForPopUp inbox", false);
            }

            yield break;
        }

        bool firstTime = m_game.Player.PvPMode.PvPLastRewardSeen != -1;

        Int32 nextPvPLastRewardSeen = 0;

        Int32 stageIndex = UIRewardsScreenPopUpBehaviour.GetPvPProgressValue(m_game.Player.PvPMode.PvPStarCount, out nextPvPLastRewardSeen);

        if (!firstTime)
        {
            m_game.CommandsManager.QueueCommandLine("g_setLastRewardSeen 0");
        }
        else if (m_game.Player.PvPMode.PvPLastRewardSeen < nextPvPLastRewardSeen && stageIndex > 0)
        {
            m_bPvpRewardScreenQueued = true;
            PushCommand("g_pushAndWaitForPopUp rewardsScreen", false);

            // Never bump last reward if falls in an invalid range due to lower bound issue
            if (m_game.Player.PvPMode.PvPStarCount >= PhoenixGame.CurrentGameData.PvPLastStageStarsLimit &&
                m_game.Player.PvPMode.PvPLastRewardSeen < nextPvPLastRewardSeen)
            {
                m_game.CommandsManager.QueueCommandLine(string.Format("g_setLastRewardSeen {0}", nextPvPLastRewardSeen));
            }
        }
        
        if (m_game.MailsManager.HaveRewardsToCollect())
        {
            PushCommand("g_pushAndWaitForPopUp inbox", false);
        }

        CheckNews();
    }

    /// <summary>
    /// The checks before the wait skip the coroutine if either screen is queued or leagues are
    /// locked. A stored League of -1, or one different from the current league, records the current
    /// league and pushes the enter screen.
    /// </summary>
    IEnumerator UpdateLeagues()
    {
        if (m_bPvpRewardScreenQueued || m_bLeaguesUnlockedScreenQueued || !m_game.Player.SoloManager.IsPvpEnabled() || m_game.Player.PvPManager == null || !m_game.Player.PvPManager.AreLeaguesUnlocked())
        {
            yield break;
        }

        yield return new WaitForSeconds(2.0f);

        bool firstTime = m_game.Player.PvPMode.League != -1;

        int myLeague = m_game.LeagueManager.CurrentLeague;
        LeaguesData leagueData = PhoenixGame.LeaguesDataManager.FindDataByID(myLeague);

        // A league of id 0 or unknown to the data is no league to enter.
        if (leagueData == null || leagueData.ID == 0)
        {
            yield break;
        }

        if (!firstTime)
        {
            m_bLeaguesUnlockedScreenQueued = true;
            PushCommand("g_setPlayerLastLeague " + myLeague, false);
            PushCommand("g_pushAndWaitForPopUp leagueEnter", false);
        }
        else if (myLeague != m_game.Player.PvPMode.League)
        {
            PushCommand("g_setPlayerLastLeague " + myLeague, false);
            m_bLeaguesUnlockedScreenQueued = true;
            PushCommand("g_pushAndWaitForPopUp leagueEnter", false);
        }
    }

    /// <summary>
    /// Shows at most one news screen, through PushCommand, so it waits for any running tutorial.
    /// </summary>
    void CheckNews()
    {
        if (m_newsChecked || m_game.NewsManager == null)
        {
            return;
        }

        NewsData nd = m_game.NewsManager.GetNewsDataToShow();

        if (nd == null)
        {
            return;
        }

        PushCommand("g_pushPopUp newsScreen " + nd.ID.ToString(), false);

        m_newsChecked = true;
    }
}
