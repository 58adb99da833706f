/*
 * Drives the game's screen-level UI. It swaps the full-screen panels (battle, warm-up, edit, shop,
 * adventure, replay, player preview) when game events fire, and it runs a stack of pop-up windows
 * that is driven by console commands such as g_pushPopUp. Pop-ups are found by name in
 * m_popUpPrefabs, loaded from prefab paths, wrapped in a shared pop-up template and initialized.
 * Each one is then either pushed, which hides the previous top, or appended over it. Start
 * registers the commands and fills the name table, so no pop-up can open before Start has run.
 * Network events queue commands that show connection messages. After a reconnect,
 * ReopenClosedPopUps re-queues recorded commands once the map has loaded in edit mode. Static
 * helpers format times, percentages and upgrade bars for pop-up contents.
 */
using Phoenix;
using DalviVan;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Audio;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

#pragma warning disable 0162

/// <summary>
/// The game UI
/// </summary>
public class UIBehaviour : MonoBehaviour
{
    #region Fields & Consts

    /// <summary>
    /// Name passed to UIDataManager in Start to resolve m_uiData, which supplies every prefab path
    /// used by this class.
    /// </summary>
    [SerializeField]
    string m_uiDataName = "Default";

    /// <summary>
    /// Overlay that Start tells to show black as its last setup step, just before asking the
    /// network manager to reconnect.
    /// </summary>
    [SerializeField]
    UIBlackoutBehaviour m_uiBlackoutBehaviour = null;

    /// <summary>
    /// When this is null, ExecuteWithPleaseWaitScreen runs nothing, so g_pushPopUp and
    /// g_pushAndWaitForPopUp create no window. ShowAdventureMap has its own direct fallback.
    /// </summary>
    [SerializeField]
    private PleaseWaitBehaviour m_pleaseWaitScreen = null;

    /// <summary>
    /// Root whose local scale SetScale sets from Config. Scalable pop-up templates, and panels
    /// shown with isScaled set, are parented here.
    /// </summary>
    [SerializeField]
    private RectTransform m_scaledUI = null;

    /// <summary>
    /// Root under which CreatePanelFromPrefab first places every new panel. When it is null, the
    /// canvas is used instead.
    /// </summary>
    [SerializeField]
    private RectTransform m_notScaledUI = null;
    
    /// <summary>
    /// Resolved in Start from m_uiDataName. Event handlers and pop-up creation read prefab paths
    /// from it, so they depend on Start having run.
    /// </summary>
    private UIData m_uiData = null;

    /// <summary>
    /// Loaded in Start from m_uiData and exposed read-only through BuildingCanvasPrefab.
    /// </summary>
    private GameObject m_buildingCanvasPrefab = null;

    /// <summary>
    /// Found in Start as the direct child named "Canvas". If it is missing, Start returns before
    /// subscribing to events, registering commands or filling the pop-up table.
    /// </summary>
    private Canvas m_canvas = null;
    /// <summary>
    /// Each panel handle holds the single live instance of that screen, or null. ShowPanel creates
    /// an instance only while the handle is null, HidePanel destroys it and sets the handle back to
    /// null, and ShowOnly clears every handle except the one being shown.
    /// </summary>
    private GameObject m_battleUI = null;
    private GameObject m_playerPreviewUI = null;
    private GameObject m_warmupUI = null;
    private GameObject m_shopUI = null;
    private GameObject m_editUI = null;
    private GameObject m_startupUI = null;
    private GameObject m_adventureUI = null;
    private GameObject m_battleReplayUI = null;

    //Pop-up stack and list of allowed pop-ups
    [SerializeField]
    private List<UIPopUpWindowBehaviour> m_popUpStack = new List<UIPopUpWindowBehaviour>();
    /// <summary>
    /// Maps a pop-up name (args[1] of g_pushPopUp) to its prefab path; it is filled in Start. Names
    /// absent here are rejected by ExecuteCommand_PushPopUp, and IsPopUpOpened reports them as not
    /// opened.
    /// </summary>
    private Dictionary<string, AssetPath> m_popUpPrefabs = new Dictionary<string, AssetPath>();

    public UIBehaviour() { }

    /// <summary>
    /// Static, so it is shared by all instances of this class. Entries are added by
    /// AddCommandToValidate and removed by ValidateCommand; those still present are re-queued by
    /// ReopenClosedPopUps.
    /// </summary>
    static List<string> m_commandsToValidate = new List<string>();

    /// <summary>
    /// Set by OnReconnecting and cleared by ReopenClosedPopUps after it re-queues commands, so the
    /// re-queue happens at most once per reconnect.
    /// </summary>
    static bool m_reopenPopUps = false;


    public GameObject BuildingCanvasPrefab
    {
        get { return m_buildingCanvasPrefab; }
    }

    /// <summary>
    /// Loaded in Start from m_uiData; it stays null until then.
    /// </summary>
    public GameObject BuildingContextMenuPrefab { get; private set; }

    /// <summary>
    /// Assigned in Awake, so when several instances exist the one that woke last is referenced.
    /// </summary>
    public static UIBehaviour Instance;

    public RectTransform ScaledUIRoot
    {
        get { return m_scaledUI; }
    }

    public RectTransform NotScaledUIRoot
    {
        get { return m_notScaledUI; }
    }

    /// <summary>
    /// Returns the current edit panel, or null before it is created or after ShowOnly or HidePanel
    /// has destroyed it.
    /// </summary>
    public GameObject GetEditUI()
    {
        return m_editUI;
    }

    /// <summary>
    /// Pushing or appending a pop-up passes true and popping the last one passes false, so the solo
    /// manager stays paused while any pop-up is stacked. Does nothing while the game, player or
    /// solo manager is missing.
    /// </summary>
    private void PauseSoloTasksUpdate(bool val)
    {
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null ||
            gameInstance.Player == null ||
            gameInstance.Player.SoloManager == null)
        {
            return;
        }
        gameInstance.Player.SoloManager.UpdateTaksPaused = val;
    }

    #endregion

    #region Pop-up system

    /// <summary>
    /// Pop top-most pop-up
    /// </summary>
    private void PopPopUp()
    {
        // An empty stack is a no-op, and no popped event is raised.
        if (m_popUpStack.Count == 0)
        {
            return;
        }

        // The event is raised before removal, so handlers still see the closing window on the
        // stack.
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null)
        {
            game.InvokePopUpPopped();
        }

        //Pop
        var whichPopUpToRemove = m_popUpStack[m_popUpStack.Count - 1];
        m_popUpStack.RemoveAt(m_popUpStack.Count - 1);
        // ParentWindow is destroyed rather than the behaviour's own object, so the whole template
        // hierarchy created by CreatePopUpFromPrefab goes with it.
        Destroy(whichPopUpToRemove.ParentWindow);

        //Get top-most pop-up window and show it
        if (m_popUpStack.Count > 0)
        {
            // The new top was deactivated by PushPopUp. It is moved off screen for one frame,
            // reactivated and refreshed so it shows current data. An appended window's predecessor
            // was never hidden but goes through the same steps.
            var popUpWindow = m_popUpStack[m_popUpStack.Count - 1];
            if (popUpWindow != null)
            {
                StartCoroutine(HideInitialPopUp(popUpWindow.ParentWindow));
                popUpWindow.ParentWindow.SetActive(true);
                popUpWindow.Refresh();
            }
        }

        // Once the stack is empty, solo task updates resume and Resources.UnloadUnusedAssets frees
        // assets that only the destroyed windows used.
        if (m_popUpStack.Count == 0)
        {
            PauseSoloTasksUpdate(false);
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Push pop-up window on top
    /// Previous top-most pop-up window will be hidden from view
    /// </summary>
    /// <param name="pup"></param>
    private void PushPopUp(UIPopUpWindowBehaviour pup)
    {
        //Hide top-most while there are one
        if (m_popUpStack.Count > 0)
        {
            // The previous top gets OnHide before its ParentWindow is deactivated, so only the new
            // window stays visible. PopPopUp reverses this when the new window closes.
            var popUpWindow = m_popUpStack[m_popUpStack.Count - 1];
            if (popUpWindow != null)
            {
                popUpWindow.OnHide();
                popUpWindow.ParentWindow.SetActive(false);
            }
        }
        
        // The new window is added last, because the last element is treated as the top everywhere.
        m_popUpStack.Add(pup);
        PauseSoloTasksUpdate(true);
    }

    /// <summary>
    /// Append pop up window on top
    /// Previous window will be still visible in background
    /// </summary>
    /// <param name="pup"></param>
    private void AppendPopUp(UIPopUpWindowBehaviour pup)
    {
        // Unlike PushPopUp, the previous top stays active and visible behind the new window.
        m_popUpStack.Add(pup);
        PauseSoloTasksUpdate(true);
    }

    /// <summary>
    /// Pop all pop-up windows from stack
    /// </summary>
    private void PopAllPopUps()
    {
        // The count is captured up front because each PopPopUp call shrinks the list. Looping on
        // the live Count would stop halfway.
        int howMuchPopUp = m_popUpStack.Count;
        for (int i = 0; i < howMuchPopUp; ++i)
        {
            PopPopUp();
        }
    }

    /// <summary>
    /// Checks if particular pop-up is currently (on screen) opened
    /// </summary>
    /// <param name="popUpName"></param>
    /// <returns></returns>
    public bool IsPopUpOpened(string popUpName)
    {
        // Returns false for an empty stack, and also for names missing from m_popUpPrefabs even
        // when a stacked window carries that PopupName. Otherwise it scans the whole stack, not
        // just the top.
        if (m_popUpStack == null || m_popUpStack.Count < 1)
        {
            return false;
        }
        if (!m_popUpPrefabs.ContainsKey(popUpName))
        {
            return false;
        }

        for (int i = 0; i < m_popUpStack.Count; i++)
        {
            if (m_popUpStack[i].PopupName == popUpName)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsAnyPopUpOpened()
    {
        if (m_popUpStack == null || m_popUpStack.Count < 1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Handler for g_pushPopUp. Creation is handed to the please-wait screen, and the previous top
    /// is hidden.
    /// </summary>
    private void ExecuteCommand_PushPopUp(ConsoleCommandArgs commandArgs)
    {
        ExecuteWithPleaseWaitScreen(() =>
        {
            ExecuteCommand_PushPopUp(commandArgs, true);
        });
    }

    /// <summary>
    /// Handler for g_appendPopUp. It runs at once, without the please-wait screen, and leaves the
    /// previous window visible.
    /// </summary>
    private void ExecuteCommand_AppendPopUp(ConsoleCommandArgs commandArgs)
    {
        ExecuteCommand_PushPopUp(commandArgs, false);
    }

    /// <summary>
    /// Handler for g_pushAndWaitForPopUp. Its body matches g_pushPopUp: the push goes through the
    /// please-wait screen and hides the parent.
    /// </summary>
    private void ExecuteCommand_PushAndWaitForPopUp(ConsoleCommandArgs commandArgs)
    {
        ExecuteWithPleaseWaitScreen(() =>
        {
            ExecuteCommand_PushPopUp(commandArgs, true);
        });
    }

    /// <summary>
    /// args[0] is the command word, args[1] the pop-up name and the rest are forwarded to
    /// Initialize. For example, "g_pushPopUp networkMessage NetworkMsg_Reconnecting true" gives
    /// popUpArgs {"NetworkMsg_Reconnecting", "true"}. With no extra words, popUpArgs is {""}: one
    /// empty string, not an empty array.
    /// </summary>
    private void ExecuteCommand_PushPopUp(ConsoleCommandArgs commandArgs, bool hideParent)
    {
        var args = commandArgs.Args;
        var game = commandArgs.Game as PhoenixGame;

        // Check if we have enough arguments
        if (args.GetLength(0) < 2)
        {
            PhoenixLog.Log("Error: Too few arguments!");
            return;
        }
        var popUpName = args[1];
        if (!m_popUpPrefabs.ContainsKey(popUpName))
        {
            PhoenixLog.Log("Error: No <" + popUpName + "> popup!");
            return;
        }

        // The pushed event fires before the window is created, so it is raised even when creation
        // or initialization then fails.
        if (game != null)
        {
            game.InvokePopUpPushed(popUpName);
        }

        // Create the pop-up and get his behaviour
        GameObject newPopUp = null;
        // Returns the template root that wraps the content, not the content instance itself.
        newPopUp = CreatePopUpFromPrefab(m_popUpPrefabs[popUpName]);
        if (newPopUp != null)
        {
            // Searches the whole template hierarchy, because the behaviour sits on the content
            // nested inside the template.
            var pupBehaviour = this.FindPopUpBehaviour<UIPopUpWindowBehaviour>(newPopUp.transform);
            string[] popUpArgs = new string[] { "" }; ;
             
            // Set the up the args if there are any
            if (args.GetLength(0) > 2)
            {
                popUpArgs = new string[args.GetLength(0) - 2];
                for (int i = 0; i < args.GetLength(0) - 2; ++i)
                {
                    popUpArgs[i] = args[i + 2];
                }
            }
            // If Initialize returns false, the template is destroyed before anything is stacked,
            // so the stack and the solo pause state are unchanged.
            if (pupBehaviour == null || !pupBehaviour.Initialize(this, popUpArgs, popUpName, commandArgs))
            {
                PhoenixLog.Log("Error: Cannot initialize pop up window!");
                Destroy(newPopUp);
                return;
            }
            //Hide and push initial pop up window
            if (hideParent)
            {
                PushPopUp(pupBehaviour);
            }
            //Append
            else
            {
                AppendPopUp(pupBehaviour);
            }
        }
        else
        {
            PhoenixLog.Log("Error: Cannot create pop up window!");
            return;
        }
    }

    /// <summary>
    /// Depth-first search in pre-order: the node itself first, then each child subtree in sibling
    /// order. The first match wins, and null is returned when no node has T.
    /// </summary>
    public T FindPopUpBehaviour<T>(Transform window) where T : UIPopUpWindowBehaviour
    {
        T behaviour = window.GetComponent<T>();
        if (behaviour != null)
        {
            return behaviour;
        }
        for (int i = 0; i < window.childCount; ++i)
        {
            behaviour = this.FindPopUpBehaviour<T>(window.GetChild(i));
            if (behaviour != null)
            {
                return behaviour;
            }
        }
        return null;
    }

    private void ExecuteCommand_PopPopUp(ConsoleCommandArgs commandArgs)
    {
        PopPopUp();
    }

    private void ExecuteCommand_PopAllPopUps(ConsoleCommandArgs commandArgs)
    {
        PopAllPopUps();
    }

    #endregion

    #region Unity event functions

    /// <summary>
    /// Publishes this component as Instance before any Start runs.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Fetched from this GameObject in Start. PlaySound does nothing while it is null.
    /// </summary>
    private AudioSource m_audioSource;

    // Use this for initialization
    void Start()
    {
        SetScale();
        m_uiData = PhoenixGame.UIDataManager.FindDataByName(m_uiDataName);
        // Transform.FindChild looks only at direct children with this exact name.
        var canvasObj = transform.FindChild("Canvas");

        if (canvasObj != null)
        {
            m_canvas = canvasObj.GetComponent<Canvas>();
        }

        if (m_canvas == null)
        {
            return;
        }

        m_audioSource = GetComponent<AudioSource>( );

        // Every handler subscribed here is removed in OnDestroy, so a destroyed UI is never called
        // back by the game instance.
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        gameInstance.LanguageChanged += OnLanguageChanged;
        gameInstance.BattleStart += OnBattleStarted;
        gameInstance.BattleWarmUpStart += OnWarmUpStarted;
        gameInstance.GuildPlayerPreviewStart += OnGuildPlayerPreviewStart;
        gameInstance.GlobalGameStateChanged += OnGameStateChanged;
        gameInstance.ShowShopUI += OnShowShopUI;
        gameInstance.BattleEnd += OnBattleEnd;
        gameInstance.GameProductBought += OnGameProductBought;
        gameInstance.BuildingActionTransactionFailed += OnBuildingActionTransactionFailed;
        gameInstance.MapLoadedPrefabs += OnMapLoaded;

        //Pop-up system
        gameInstance.CommandsManager.RegisterCommand("g_pushPopUp", ExecuteCommand_PushPopUp, 
            "Push pop up\r\n\tExample:\r\n\t\tg_pushPopUp buildingUpgrade\r\n");
        // These five commands are the only way pop-ups open or close. Other code and this class
        // itself (through QueueCommandLine) use the command strings, and the handlers act on this
        // instance's stack.
        gameInstance.CommandsManager.RegisterCommand("g_appendPopUp", ExecuteCommand_AppendPopUp,
            "Pushes pop up without hiding previous one\r\n\tExample:\r\n\t\tg_appendPopUp buildingUpgrade\r\n");
        gameInstance.CommandsManager.RegisterCommand("g_popPopUp", ExecuteCommand_PopPopUp, 
            "Pops topmost pop up\r\n\tExample:\r\n\t\tg_popPopUp\r\n");
        gameInstance.CommandsManager.RegisterCommand("g_popAllPopUps", ExecuteCommand_PopAllPopUps, 
            "Pops all pop ups\r\n\tExample:\r\n\t\tg_popAllPopUps\r\n");
        gameInstance.CommandsManager.RegisterCommand("g_pushAndWaitForPopUp", ExecuteCommand_PushAndWaitForPopUp, 
            "Push and wait pop up\r\n\tExample:\r\n\t\tg_pushPopAndWaitForUp buildingUpgrade\r\n");

        //Prefabs
        m_buildingCanvasPrefab = GameBase.FileSystem.OpenTextAsset<GameObject>(m_uiData.BuildingCanvasPrefab);
        // Both loads read paths from m_uiData, which must have been resolved above.
        BuildingContextMenuPrefab = GameBase.FileSystem.OpenTextAsset<GameObject>(m_uiData.BuildingContextMenuPrefab);

        //Assign pop-up prefab names
        m_popUpPrefabs.Add("buildingUpgrade", m_uiData.UpgradeUIPrefab);
        // The keys are the names accepted as args[1]. Dictionary.Add throws on a duplicate key, so
        // each name can be registered once. A null path makes CreatePopUpFromPrefab return null,
        // and "Cannot create pop up window" is logged.
        m_popUpPrefabs.Add("armyCamp", m_uiData.PopUpArmyCampPrefab);
        m_popUpPrefabs.Add("unitUpgrade", m_uiData.PopUpUnitUpgradePrefab);
        m_popUpPrefabs.Add("unitDescription", m_uiData.PopUpUnitDescriptionPrefab);
        m_popUpPrefabs.Add("switchTroop", m_uiData.PopUpSwitchTroopsPrefab);
        m_popUpPrefabs.Add("runeLab", m_uiData.PopUpRuneLabPrefab);
        m_popUpPrefabs.Add("runeInfo", m_uiData.PopUpRuneInfoPrefab);
        m_popUpPrefabs.Add("boostRune", m_uiData.PopUpRuneBoostPrefab);
        m_popUpPrefabs.Add("evolveRune", m_uiData.PopUpRuneEvolvePrefab);
        m_popUpPrefabs.Add("equipRune", m_uiData.PopUpRuneEquipPrefab);
        m_popUpPrefabs.Add("dropRune", m_uiData.PopUpRuneGetPrefab);
        m_popUpPrefabs.Add("spellGrid", m_uiData.PopUpSpellGridPrefab);
        m_popUpPrefabs.Add("spellUpgrade", m_uiData.PopUpUpgradeSpellPrefab);
        m_popUpPrefabs.Add("manageDeck", m_uiData.PopUpManageDeckPrefab);
        m_popUpPrefabs.Add("selectSpell", m_uiData.PopUpSelectSpellPrefab);
        m_popUpPrefabs.Add("workers", m_uiData.PopUpOutOfWorkersAllPrefab);
        m_popUpPrefabs.Add("bunker", m_uiData.PopUpBunkerSwitchAllPrefab);
        m_popUpPrefabs.Add("soloMode", m_uiData.PopUpSoloModePrefab);
        m_popUpPrefabs.Add("missionBrief", m_uiData.PopUpMissionBriefPrefab);
        m_popUpPrefabs.Add("missionCompleted", m_uiData.PopUpMissionCompletedPrefab);
        m_popUpPrefabs.Add("buildingInfo", m_uiData.PopUpBuildingInfoPrefab);
        m_popUpPrefabs.Add("victoryScreen", m_uiData.PopUpVictoryScreenPrefab);
        m_popUpPrefabs.Add("spellDescription", m_uiData.PopUpSpellDescriptionPrefab);
        m_popUpPrefabs.Add("recruitmentCamp", m_uiData.PopUpRecruitmentPrefab);
        m_popUpPrefabs.Add("preparation", m_uiData.PopUpPreparationPrefab);
        m_popUpPrefabs.Add("unitToEquip", m_uiData.PopUpUnitToEquipPrefab);
        m_popUpPrefabs.Add("spellToEquip", m_uiData.PopUpSpellToEquipPrefab);
        m_popUpPrefabs.Add("play", m_uiData.PopUpPlayPrefab);
        m_popUpPrefabs.Add("retreat", m_uiData.PopUpRetreatPrefab);
        m_popUpPrefabs.Add("missingGems", m_uiData.PopUpMissingGemsPrefab);
        m_popUpPrefabs.Add("buyResources", m_uiData.PopUpBuyResourcesPrefab);
        m_popUpPrefabs.Add("enterName", m_uiData.PopUpEnterNamePrefab);
        m_popUpPrefabs.Add("protection", m_uiData.PopUpProtectionPrefab);
        m_popUpPrefabs.Add("upgradeToBuy", m_uiData.PopUpUpgradeToBuyPrefab);
        m_popUpPrefabs.Add("rewardsScreen", m_uiData.PopUpRewardsScreenPrefab);
        m_popUpPrefabs.Add("unitUnlocked", m_uiData.PopUpUnitUnlockedPrefab);
        m_popUpPrefabs.Add("spellUnlocked", m_uiData.PopUpSpellUnlockedPrefab);
        m_popUpPrefabs.Add("pvpUnlocked", m_uiData.PopUpPvpUnlockedPrefab);
        m_popUpPrefabs.Add("buildingUnlocked", m_uiData.PopUpBuildingUnlockedPrefab);
        m_popUpPrefabs.Add("freeSquads", m_uiData.PopUpFreeSquadsPrefab);
        m_popUpPrefabs.Add("recruitmentUpgrade", m_uiData.PopUpRecruitmentUpgradePrefab);
        m_popUpPrefabs.Add("castleUpgrade", m_uiData.PopUpCastleUpgradePrefab);
        m_popUpPrefabs.Add("castleUpgraded", m_uiData.PopUpCastleUpgradedPrefab);
        m_popUpPrefabs.Add("settings", m_uiData.PopUpSettingsPrefab);
        m_popUpPrefabs.Add("maxStorageReached", m_uiData.PopUpMaxStorageReachedPrefab);
        m_popUpPrefabs.Add("youDiscovered", m_uiData.PopUpYouDiscoveredPrefab);
        m_popUpPrefabs.Add("runeEnhanced", m_uiData.PopUpRuneEnhancedPrefab);
        m_popUpPrefabs.Add("refillResources", m_uiData.PopUpRefillResourcesPrefab);
        m_popUpPrefabs.Add("networkMessage", m_uiData.PopUpNetworkMessagePrefab);
        m_popUpPrefabs.Add("gemsBought", m_uiData.PopUpGemsBoughtPrefab);
        m_popUpPrefabs.Add("inbox", m_uiData.PopUpInboxPrefab);
        m_popUpPrefabs.Add("pvpRewards", m_uiData.PopUpPvPRewardsPrefab);
        m_popUpPrefabs.Add("pvpOpponentNotFound", m_uiData.PopUpPvPOpponentNotFoundPrefab);
        m_popUpPrefabs.Add("disconnectedByServer", m_uiData.PopUpDisconnectedByServerPrefab);
        m_popUpPrefabs.Add("pvpRewardMsg", m_uiData.PopUpPvPRewardMessagePrefab);
        m_popUpPrefabs.Add("messagePopUp", m_uiData.PopUpMessagePrefab);
        m_popUpPrefabs.Add("protectionLoss", m_uiData.PopUpPvPProtectionLossMessagePrefab);
        m_popUpPrefabs.Add("createGuild", m_uiData.PopUpGuildCreatePrefab);
        m_popUpPrefabs.Add("choicePopUp", m_uiData.PopUpChoicePrefab);
        m_popUpPrefabs.Add("guildCreated", m_uiData.PopUpGuildCreatedPrefab);
        m_popUpPrefabs.Add("guildPanel", m_uiData.GuildPanelPrefab);
        m_popUpPrefabs.Add("guildContrib", m_uiData.GuildContribListPrefab);
        m_popUpPrefabs.Add("guildOptions", m_uiData.GuildOptionsPrefab);
        m_popUpPrefabs.Add("guildApply", m_uiData.GuildApplyPrefab);
        m_popUpPrefabs.Add("guildMessage", m_uiData.GuildMessagePrefab);
        m_popUpPrefabs.Add("guildSearch", m_uiData.GuildSearchPrefab);
        m_popUpPrefabs.Add("guildViewApp", m_uiData.GuildViewAppPrefab);
        m_popUpPrefabs.Add("guildDisbandConfirm", m_uiData.GuildDisbandConfirmPrefab);
        m_popUpPrefabs.Add("guildLeaveConfirm", m_uiData.GuildLeaveConfirmPrefab);
        m_popUpPrefabs.Add("tasksList", m_uiData.PopUpTasksListPrefab);
        m_popUpPrefabs.Add("quitGame", m_uiData.PopUpQuitGamePrefab);
        m_popUpPrefabs.Add("runeShop", m_uiData.PopUpRuneShopPrefab);
        m_popUpPrefabs.Add("multiRunesDiscovered", m_uiData.PopUpManyRunesDiscovered);
        m_popUpPrefabs.Add("refillContainer", m_uiData.PopUpRefillContainerPrefab);
        m_popUpPrefabs.Add("levelUp", m_uiData.PopUpLevelUpPrefab);
        m_popUpPrefabs.Add("newsScreen", m_uiData.PopUpNewsPrefab);
        m_popUpPrefabs.Add("adventurePreview", m_uiData.PopUpAdventurePreview);
        m_popUpPrefabs.Add("pvpMaintenance", m_uiData.PopUpPvPMaintenancePrefab);
        m_popUpPrefabs.Add("disenchanceConfirm", m_uiData.PopUpDisenchanceConfirmPrefab);
        m_popUpPrefabs.Add("leagueEnter", m_uiData.PopUpLeagueEnterPopUpPrefab);
        m_popUpPrefabs.Add("mergeAccounts", m_uiData.PopUpMergeAccountsPrefab);
        m_popUpPrefabs.Add("linkDevice1", m_uiData.PopUpLinkDevice1Prefab);
        m_popUpPrefabs.Add("linkDevice2", m_uiData.PopUpLinkDevice2Prefab);
        m_popUpPrefabs.Add("linkDevice3", m_uiData.PopUpLinkDevice3Prefab);
        m_popUpPrefabs.Add("summonersCamp", m_uiData.PopUpSummonersCampPrefab);
        m_popUpPrefabs.Add("leaguesView", m_uiData.PopUpLeaguesViewPrefab);
        m_popUpPrefabs.Add("leagueUp", m_uiData.PopUpLeagueUpPrefab);
        m_popUpPrefabs.Add("leaguesUnlocked", m_uiData.PopUpLeaguesUnlocked);
        m_popUpPrefabs.Add("leaguesInfo", m_uiData.PopUpLeagueInfoPrefab);
        m_popUpPrefabs.Add("socialSendInvite", m_uiData.SocialSendInvitePrefab);
        m_popUpPrefabs.Add("rateApp", m_uiData.PopUpRateApp);
        m_popUpPrefabs.Add("guildNextPerks", m_uiData.GuildNextLevelPerksPrefab);
        m_popUpPrefabs.Add("guildDonate", m_uiData.GuildTaskDonatePrefab);
        m_popUpPrefabs.Add("callToArms", m_uiData.CallToArmsPrefab);

        // Once everything is registered, the screen is blacked out and a reconnect is requested.
        // The NetworkManager events subscribed in OnEnable then drive the connection pop-ups.
        m_uiBlackoutBehaviour.ShowBlack();
        NetworkManager.Singleton.Reconnect(false, false);
    }

    /// <summary>
    /// The framework or its game instance may already be gone during shutdown. In that case there
    /// is nothing to unsubscribe from.
    /// </summary>
    void OnDestroy()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance == null || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
        {
            return;
        }
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // All handlers added in Start are removed from the game instance.
        gameInstance.LanguageChanged -= OnLanguageChanged;
        gameInstance.BattleStart -= OnBattleStarted;
        gameInstance.BattleWarmUpStart -= OnWarmUpStarted;
        gameInstance.GuildPlayerPreviewStart -= OnGuildPlayerPreviewStart;
        gameInstance.GlobalGameStateChanged -= OnGameStateChanged;
        gameInstance.ShowShopUI -= OnShowShopUI;
        gameInstance.BattleEnd -= OnBattleEnd;
        gameInstance.GameProductBought -= OnGameProductBought;
        gameInstance.BuildingActionTransactionFailed -= OnBuildingActionTransactionFailed;
        gameInstance.MapLoadedPrefabs -= OnMapLoaded;
    }

    private void OnLanguageChanged(string langID)
    {
        // Each stacked window is refreshed so its text redraws in the new language. PopPopUp
        // refreshes a window again when it becomes the top.
        for (int i = 0; i < m_popUpStack.Count; ++i)
        {
            var behaviour = m_popUpStack[i].GetComponentInChildren<UIPopUpWindowBehaviour>();
            if (behaviour != null)
            {
                behaviour.Refresh();
            }
        }
    }

    /// <summary>
    /// In attack mode every other panel is torn down and the battle UI is shown scaled. Otherwise
    /// the replay prefab is loaded into the m_battleUI handle without hiding anything, and nothing
    /// happens if that handle is already set.
    /// </summary>
    private void OnBattleStarted()
    {
        AssetPath sceneToShow = m_uiData.BattleUIPrefab;
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode)
        {
            ShowOnly(ref m_battleUI, sceneToShow, true);
        }
        else
        {
            ShowPanel(ref m_battleUI, m_uiData.BattleReplayUIPrefab, true);
        }
    }

    /// <summary>
    /// ShowOnly keeps only m_battleUI, which leaves m_warmupUI and m_battleReplayUI null. The
    /// ShowPanel call below therefore creates a fresh overlay on top of the battle UI.
    /// </summary>
    private void OnWarmUpStarted()
    {
        AssetPath sceneToShow = m_uiData.BattleUIPrefab;
        ShowOnly(ref m_battleUI, sceneToShow, true);
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode)
        {
            ShowPanel(ref m_warmupUI, m_uiData.WarmUpUIPrefab, true);
        }
        else
        {
            ShowPanel(ref m_battleReplayUI, m_uiData.BattleReplayUIPrefab, true);
        }
    }

    private void OnGuildPlayerPreviewStart()
    {
        AssetPath sceneToShow = m_uiData.PlayerPreviewUIPrefab;
        // Tears down every other screen panel and shows the guild player preview scaled.
        ShowOnly(ref m_playerPreviewUI, sceneToShow, true);
    }

    private void OnGameStateChanged(PhoenixGame.GameState state)
    {
        // Only EditMode is handled here; other states leave the current panels as they are.
        if (state == PhoenixGame.GameState.EditMode)
        {
            //Show edit
            HidePanel(ref m_startupUI);
            ShowOnly(ref m_editUI, m_uiData.EditUIPrefab, true);
        }
    }

    private void OnMapLoaded()
    {
        // Map load is the point where pop-ups recorded before a reconnect get re-queued, subject
        // to the checks in ReopenClosedPopUps.
        ReopenClosedPopUps();
    }

    private void OnBattleEnd(BattleManager.BattleWonPlayer whoWon)
    {
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // The victory screen is used only for attacks outside the tutorial. When the attacker wins
        // and TryStartSoloMapStory returns true, the story takes over and no victory pop-up is
        // queued.
        if (gameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode && !TutorialEngine.Instance.IsTutorial)
        {
            if (whoWon == BattleManager.BattleWonPlayer.Attacker && TutorialEngine.Instance.TryStartSoloMapStory())
            {
                return;
            }

            // Queued rather than called directly, so the pop-up opens when the commands manager
            // processes its queue.
            gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp victoryScreen");
        }
    }

    private void OnShowShopUI(bool state, int tab)
    {
        if (state)
        {
            ShowPanel(ref m_shopUI, m_uiData.ShopUIPrefab, true);
            // A negative tab keeps the shop's default category. A newly created shop is still
            // inactive here, because ShowPanelNextFrame activates it at the end of the frame. The
            // category is still applied directly to its "Panel" child.
            if (tab >= 0)
            {
                var mainPanel = m_shopUI.transform.FindChild("Panel");
                var shopPanel = mainPanel?.GetComponent<UIShopItemsPanelBehaviour>();
                if (shopPanel != null)
                {
                    shopPanel.OnChangeCategory( tab );
                }
            }
        }
        else
        {
            HidePanel(ref m_shopUI);
        }
    }

    /// <summary>
    /// Creates a game object from prefab
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <returns></returns>
    private GameObject CreatePanelFromPrefab( AssetPath prefabPath )
    {
        // Returns null for a null path or a prefab that fails to load.
        if( prefabPath == null )
        {
            return null;
        }

        var panelPrefab = GameBase.FileSystem.OpenTextAsset<GameObject>(prefabPath);
        if (panelPrefab == null)
        {
            return null;
        }

        var panel = Instantiate<GameObject>(panelPrefab);
        // The new instance is deactivated at once. Callers decide when it appears, through
        // ShowPanelNextFrame or CreatePopUpFromPrefab.
        panel.SetActive(false);

        if (m_notScaledUI != null)
        {
            // SetParent with worldPositionStays false keeps the prefab's local layout relative to
            // the new parent.
            panel.transform.SetParent(m_notScaledUI.transform, false);
        }
        else
        {
            panel.transform.SetParent(m_canvas.transform, false);
        }

        var rect = panel.transform as RectTransform;
        // Only local position and rotation are zeroed; scale, anchors and size come from the
        // prefab. A non-UI root yields a null RectTransform, which ResetRectTransform ignores.
        ResetRectTransform(ref rect);

        return panel;
    }

    /// <summary>
    /// Create the pop up from the prefab
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <returns></returns>
    private GameObject CreatePopUpFromPrefab(AssetPath prefabPath)
    {
        if (prefabPath == null)
        {
            return null;
        }

        //Create pop-up window
        GameObject popUpWindow = CreatePanelFromPrefab(prefabPath);
        // Two instances are made: this content window and a generic template from
        // m_uiData.PopUpWindowPrefab. The content is nested inside the template.
        if (popUpWindow == null)
        {
            return null;
        }


        //Create pop up template
        GameObject popUpWindowTemplate = CreatePanelFromPrefab(m_uiData.PopUpWindowPrefab);
        // The template needs at least one child, and that child's "MainPanel" receives the
        // content.
        if (popUpWindowTemplate == null || popUpWindowTemplate.transform.childCount < 1 ||
            popUpWindowTemplate.transform.GetChild(0) == null)
        {
            return null;
        }

        var mainPanel = popUpWindowTemplate.transform.GetChild(0).FindChild("MainPanel");
        if (mainPanel != null)
        {
            popUpWindow.transform.SetParent(mainPanel.transform, false);
            popUpWindow.SetActive(true);
            bool isScalable = false;

            // The content behaviour's IsScalable decides which root the whole template moves
            // under. Without a behaviour, the template goes under the not-scaled root.
            var popUPWindowCachedBehaviour = FindPopUpBehaviour<UIPopUpWindowBehaviour>(popUpWindow.transform);
            if (popUPWindowCachedBehaviour != null)
            {
                isScalable = popUPWindowCachedBehaviour.IsScalable;
            }
            if (isScalable && m_scaledUI != null)
            {
                popUpWindowTemplate.transform.SetParent(m_scaledUI.transform, false);
            }
            else if (!isScalable && m_notScaledUI != null)
            {
                popUpWindowTemplate.transform.SetParent(m_notScaledUI.transform, false);
            }

            // The content sits at y = -100000 until the end of this frame and is then reset to the
            // origin, so it is out of view for the frame in which it is created.
            StartCoroutine( HideInitialPopUp( popUpWindow ) );
        }

        popUpWindowTemplate.SetActive(true);

        // Callers receive the template root. PopPopUp later destroys it through the behaviour's
        // ParentWindow.
        return popUpWindowTemplate;
    }
     

    private IEnumerator HideInitialPopUp( GameObject panel )
    {
        // Used both for new pop-up content and for a window reshown by PopPopUp. The object is
        // parked far below the view, and after WaitForEndOfFrame its local position and rotation
        // are zeroed.
        RectTransform rectTransform = panel.transform as RectTransform;

        panel.transform.localPosition = new Vector3( 0, -100000, 0 );

        yield return new WaitForEndOfFrame();

        ResetRectTransform( ref rectTransform );
    }

    private void ResetRectTransform( ref RectTransform rectTransform )
    {
        // Zeroes local position and rotation only. A null transform is ignored.
        if( rectTransform != null )
        {
            rectTransform.localPosition = Vector3.zero;
            rectTransform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Show panel on top of everything
    /// </summary>
    /// <param name="panel">Panel object</param>
    /// <param name="panelPath"></param>
    private void ShowPanel(ref GameObject panel, AssetPath panelPath, bool isScaled = false)
    {
        // A null path is ignored, and the handle keeps its value.
        if (panelPath == null)
        {
            return;
        }

        // An existing panel is left untouched: it is not reparented, reactivated or reloaded.
        // Calling ShowPanel again for a live panel is therefore a no-op.
        if (panel == null)
        {
            //Create panel
            panel = CreatePanelFromPrefab(panelPath);

            // CreatePanelFromPrefab has already placed the panel under the not-scaled root. Only
            // the scaled case moves it elsewhere; the second branch parents it to the same root
            // again.
            if (isScaled && m_scaledUI != null)
            {
                panel.transform.SetParent(m_scaledUI.transform, false);
            }
            else if (!isScaled && m_notScaledUI != null)
            {
                panel.transform.SetParent(m_notScaledUI.transform, false);
            }

            if (panel != null)
            {
                // Activation is deferred to the end of the frame, after the parenting and reset
                // above have been applied.
                StartCoroutine(ShowPanelNextFrame(panel));
            }
        }
    }

    private IEnumerator ShowPanelNextFrame( GameObject panel )
    {
        // WaitForEndOfFrame resumes after the current frame has rendered, so the panel first
        // appears in the next frame.
        yield return new WaitForEndOfFrame();
        panel.SetActive( true );
    }

    /// <summary>
    /// Hide panel
    /// </summary>
    /// <param name="panel">Handle to the panel object</param>
    private void HidePanel(ref GameObject panel)
    {
        if (panel == null)
        {
            return;
        }

        // Destroy takes effect at the end of the frame, but the handle is nulled at once. A
        // following ShowPanel on the same handle therefore creates a new instance.
        Destroy(panel);
        panel = null;
    }

    /// <summary>
    /// Hide anything and show only <panel>
    /// </summary>
    /// <param name="panel">Reference handle to the panel object</param>
    /// <param name="panelPath"></param>
    private void ShowOnly(ref GameObject panel, AssetPath panelPath, bool isScaled = false)
    {
        // Each of the eight handles is compared with the handle's current value; the one that
        // matches is kept and the rest are destroyed. For example, ShowOnly(ref m_editUI, ...)
        // with the edit panel alive keeps it, destroys the others, and ShowPanel then does
        // nothing.
        if (m_battleUI != panel)
        {
            HidePanel(ref m_battleUI);
        }
        if (m_warmupUI != panel)
        {
            HidePanel(ref m_warmupUI);
        }
        if (m_editUI != panel)
        {
            HidePanel(ref m_editUI);
        }
        if (m_shopUI != panel)
        {
            HidePanel(ref m_shopUI);
        }
        if (m_startupUI != panel)
        {
            HidePanel(ref m_startupUI);
        }
        if (m_adventureUI != panel)
        {
            HidePanel(ref m_adventureUI);
        }
        if (m_battleReplayUI != panel)
        {
            HidePanel(ref m_battleReplayUI);
        }
        if (m_playerPreviewUI != panel)
        {
            HidePanel(ref m_playerPreviewUI);
        }
        ShowPanel(ref panel, panelPath, isScaled);
    }

    /// <summary>
    /// Setup network related actions
    /// </summary>
    private void OnEnable()
    {
        // Subscribed on enable and removed in OnDisable, so the network callbacks run only while
        // this component is enabled.
        NetworkManager.Singleton.Disconnected += OnDisconnected;
        NetworkManager.Singleton.Reconnecting += OnReconnecting;
        NetworkManager.Singleton.Connected += OnConnected;
        NetworkManager.Singleton.WrongClient += OnWrongClient;
    }

    /// <summary>
    /// Removed all network actions
    /// </summary>
    private void OnDisable()
    {
        NetworkManager.Singleton.Disconnected -= OnDisconnected;
        NetworkManager.Singleton.Reconnecting -= OnReconnecting;
        NetworkManager.Singleton.Connected -= OnConnected;
        NetworkManager.Singleton.WrongClient -= OnWrongClient;
    }

    /// <summary>
    /// None means no network message is showing. OnDisconnected acts only from None, and only
    /// OnConnected resets the state to None.
    /// </summary>
    private NetworkMessageState m_networkMsgState;

    /// <summary>
    /// Called when client disconnects from the server
    /// This action shows 'No internet connection' window
    /// </summary>
    private void OnDisconnected()
    {
        // After a reconnect or wrong-client message has set another state, later disconnects show
        // nothing until OnConnected resets the state.
        if (m_networkMsgState != NetworkMessageState.None)
        {
            return;
        }

        m_networkMsgState = NetworkMessageState.Disconnected;

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp networkMessage NetworkMsg_Disconnected");

        var gfUnityBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
        // The framework is paused while disconnected, and OnConnected unpauses it.
        gfUnityBehavior.IsPaused = true;

        // Passing false switches the screen back to the edit UI, which tears down the other
        // panels.
        ShowAdventureMap(false);
    }

    /// <summary>
    /// Called when client starts reconnecting to the server
    /// This action shows 'Connecting' window
    /// </summary>
    private void OnReconnecting()
    {
        // Repeated reconnect notifications are ignored while the reconnecting message is up.
        if (m_networkMsgState == NetworkMessageState.Reconnecting)
        {
            return;
        }

        m_networkMsgState = NetworkMessageState.Reconnecting;

        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // The current top pop-up, such as the disconnected message, is popped, and the
        // reconnecting message is pushed in its place.
        gameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
        gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp networkMessage NetworkMsg_Reconnecting true");

        // Lets the next map load in edit mode re-queue the commands still waiting in
        // m_commandsToValidate.
        m_reopenPopUps = true;
    }

    private void OnWrongClient()
    {
        // There is no guard here, so every call replaces the top pop-up with the wrong-client
        // message. The state also keeps OnDisconnected quiet until OnConnected runs.
        m_networkMsgState = NetworkMessageState.WrongClient;

        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        gameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
        gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp networkMessage NetworkMsg_WrongClient false");
    }

    /// <summary>
    /// Called when connection to the server has been established
    /// </summary>
    private void OnConnected()
    {
        m_networkMsgState = NetworkMessageState.None;

        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        var gfUnityBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
        gfUnityBehavior.IsPaused = false;

        // Every stacked pop-up is closed, not only the network message, and solo tasks resume once
        // the stack empties.
        gameInstance.CommandsManager.QueueCommandLine("g_popAllPopUps");
    }

    private void OnGameProductBought(string productId)
    {
        var productData = PhoenixGame.InAppProductDataManager.FindDataByName(productId);
        if (productData == null)
        {
            PhoenixLog.LogError("Recived invalid product id from server");
            return;
        }

        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Only gem rewards open a pop-up, with the amount passed as its argument; other reward
        // types show nothing here.
        if (productData.RewardType == InAppReward.Gems)
        {
            gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp gemsBought " + productData.RewardAmount);
        }
    }
    #endregion

    public void SetScale(bool forceSet = false)
    {
        if ((m_scaledUI == null) || (m_canvas == null))
        {
            return;
        }
        // Update calls this method every frame. Because of the exact comparison below, the layout
        // is rewritten only when the configured scale changes or forceSet is true.
        float scale = Config.Current.ui_scaleMobile;

        if (!forceSet && m_scaledUI.localScale.x == scale)
            return;

        m_scaledUI.localScale = new Vector3(scale, scale, 1f);            

        var rect = m_canvas.transform as RectTransform;
        Vector2 baseSize = rect.rect.size;
        // The offsets enlarge the scaled root so that after scaling it still covers the canvas.
        // With a 1920x1080 canvas and scale 0.5, posOffset = (3840-1920, 2160-1080) * 0.5 = (960,
        // 540). If the root stretches over the canvas, it becomes 3840x2160 locally, which is
        // 1920x1080 on screen.
        Vector2  posOffset = (baseSize / scale) - baseSize;
        posOffset *= 0.5f;
        m_scaledUI.offsetMax = posOffset;
        m_scaledUI.offsetMin = -posOffset;
    }
    void Update()
    { 
        // Polling picks up scale changes from Config without any event.
        SetScale(); 

        // Escape is handled only in EditMode and only while the quit dialog is not already open.
        if (Input.GetKeyDown(KeyCode.Escape) && !IsPopUpOpened("quitGame") 
            && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.EditMode)
        {
            var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

            // If the top pop-up allows it, Escape closes that pop-up. With no pop-up, or one that
            // refuses, it opens the quit dialog instead, except on web platforms.
            if (CanPopPopUp())
            {
                gameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
            }
            else if (!Application.platform.IsWeb())
            {
                gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp quitGame");
            }
        }
        
    }

    private bool CanPopPopUp()
    {
        // An empty stack means there is nothing to pop. Otherwise the top window's CanBePopped
        // decides.
        if (m_popUpStack.Count == 0)
        {
            return false;
        }

        var windowBehaviour = m_popUpStack[m_popUpStack.Count - 1];
        return windowBehaviour.CanBePopped();
    }
    
    private void OnBuildingActionTransactionFailed(int buildingUniqueId, string action, int h1Val, int s1Val, int s2Val)
    {
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        //command setup
        if (h1Val > 0)
        {
            gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + h1Val);
            return;
        }
        
        // s1Val selects currency 1 whenever it is positive; otherwise currency 2 with s2Val is
        // used.
        int currencyType = s1Val > 0 ? 1 : 2;
        int resourceAmount = s1Val > 0 ? s1Val : s2Val;
        int maxAmount = gameInstance.ResourceLimit((CurrencyType)currencyType);

        // If the amount fits the currency's limit, it can be bought. For example, id 17, action
        // "build" and s1Val 500 with a limit of 1000 queue "g_pushPopUp buyResources 1 500 17
        // build". Id -2 selects refillResources instead. An amount above the limit opens
        // upgradeToBuy.
        if (resourceAmount <= maxAmount)
        {
            string command = "g_pushPopUp ";
            command += buildingUniqueId == -2 ? "refillResources " : "buyResources ";
            command += currencyType + " " + resourceAmount + " " + buildingUniqueId + " " + action;

            gameInstance.CommandsManager.QueueCommandLine(command);
        }
        else
        {
            gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp upgradeToBuy " + currencyType);
        }
    }

    #region Static functions

    /// <summary>
    /// Converts time in seconds to human readable string
    /// </summary>
    /// <param name="timeToParse"></param>
    /// <returns></returns>
    public static string GetTimeString(long timeToParse)
    {
        // Integer division splits the total. For 90061 s this gives 1 day, 1 hour, 1 minute and 1
        // second.
        long days = timeToParse / 60 / 60 / 24;
        long hours = timeToParse / 60 / 60 % 24;
        long minutes = timeToParse / 60 % 60;
        long seconds = timeToParse % 60;

        System.Text.StringBuilder timeString = new System.Text.StringBuilder();

        if (days > 0)
        {
            timeString.Append(days + "d ");
        }

        if (hours > 0)
        {
            timeString.Append(hours + "h ");
        }

        // Minutes are shown only when there are no days, so 90061 s gives "1d 1h " (with a
        // trailing space), while 3725 s gives "1h 2m ".
        if (days == 0 && minutes > 0)
        {
            timeString.Append(minutes + "m ");
        }

        // Seconds appear only without days or hours, or when nothing else was written. So 0 gives
        // "0s" and 86400 gives "1d ".
        if ((days == 0 && hours == 0 && seconds > 0) || timeString.Length == 0)
        {
            timeString.Append(seconds + "s");
        }

        return timeString.ToString();
    }

    public static void SetupUpgradeBar(UnityEngine.UI.Slider slider, float min, float current, float next, float max)
    {
        if (slider != null)
        {
            slider.minValue = min;
            // Because max is inside the inner Max and the outer Min caps at max, maxValue ends up
            // equal to max.
            slider.maxValue = Mathf.Min(Mathf.Max(Mathf.Max(Mathf.Max(current, next), max), min), max);
            // value is capped at max, and the "Fill" image is hidden while the value is 0 or less.
            slider.value = Mathf.Min(current, max);

            var fillArea = slider.transform.FindChild("Fill Area");
            if (fillArea != null)
            {
                var fill = fillArea.FindChild("Fill");
                if (fill != null)
                {
                    fill.gameObject.SetActive(slider.value > 0);
                }
                var upgradableArea = fillArea.FindChild("Fill2");
                if (upgradableArea != null)
                {
                    RectTransform upgradableRectTrans = upgradableArea.GetComponent<RectTransform>();
                    RectTransform fillAreaRectTrans = upgradableArea.parent.GetComponent<RectTransform>();

                    if (upgradableRectTrans != null && fillAreaRectTrans != null)
                    {
                        if (max != 0)
                        {
                            // "Fill2" marks the upgrade target as a fraction of the fill area
                            // width. For min 0, current 3, next 5 and max 10, scale = 5 / 10 =
                            // 0.5, so Fill2 spans half the area. When max is 0, its width is set
                            // to 0.
                            float scale = Mathf.Min(next - min, slider.maxValue) / (slider.maxValue - min); ;

                            upgradableRectTrans.sizeDelta = new Vector2(
                                (scale) * fillAreaRectTrans.rect.width,
                                upgradableRectTrans.sizeDelta.y);
                        }
                        else
                        {
                            upgradableRectTrans.sizeDelta = new Vector2(
                                0,
                                upgradableRectTrans.sizeDelta.y);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Return the percentage as a string
    /// </summary>
    /// <param name="factor">Neutral variation is 0.0f (Zero)</param>
    /// <param name="plusAtBeginning">True - plus char at the begining</param>
    /// <param name="displayPercentageSymbol">True - percentage symbol ('%') at the end</param>
    /// <returns></returns>
    public static string FactorToPercentageString(float factor, bool plusAtBeginning = true, bool displayPercentageSymbol = true)
    {
        string percentageString = "";
        if (plusAtBeginning)
        {
            if (factor > 0.0f)
            {
                percentageString += "+";
            }
            else if (factor < 0.0f)
            {
                percentageString += "-";
            }
        }

        // The factor is multiplied by 100 and formatted with two decimals in the current culture.
        // A positive factor gets a plus sign, so 0.25 gives "+25.00%" and 0 gives "0.00%".
        return percentageString + string.Format("{0:0.00}", factor * 100.0f) + (displayPercentageSymbol ? "%" : "");
    }

    /// <summary>
    /// Updates the (upgrade) values on the pop up window
    /// </summary>
    /// <param name="val">The text we're updating</param>
    /// <param name="orgVal">The original value</param>
    /// <param name="newVal">The new value</param>
    /// <param name="asPercentage">True if we're displaying this value as percentage</param>
    /// <param name="displayFloat">True if we're displying it as float</param>
    public static void UpdateFieldValues(UnityEngine.UI.Text val, bool upgradeValueToDisplay, float orgVal, float newVal, bool asPercentage = false, bool displayFloat = false,
        bool displayZeroChange = true, bool displayColor = true, bool plusAtBeginning = true, bool percentAtEnd = true)
    {
        if(val != null)
        {
            // Percentage mode: orgVal 0.1 and newVal 0.15 give "+10.00%<color=#8aff00>
            // +5.00%</color>". The delta is appended only for increases above 0.00001. The base
            // always carries the percent sign, and percentAtEnd applies only to the delta.
            if (asPercentage)
            {
                val.text = FactorToPercentageString(orgVal, plusAtBeginning);

                if (upgradeValueToDisplay && (newVal - orgVal) > 0.00001f)
                {
                    val.text += (displayColor ? "<color=#8aff00> " : " ") + FactorToPercentageString(newVal - orgVal, true, percentAtEnd) + (displayColor ? "</color>" : "");
                }
            }
            else if (!displayFloat)
            {
                // Integer mode rounds orgVal for display, but the delta is truncated by the int
                // cast. For orgVal 10 and newVal 12.7, the text is "10" followed by " +2".
                if (!displayZeroChange && Mathf.RoundToInt(orgVal) == 0)
                {
                    val.text = "";
                }
                else
                {
                    val.text = Mathf.RoundToInt(orgVal).ToString();
                }

                if (upgradeValueToDisplay)
                {
                    int diff = (int)(newVal - orgVal);
                    if (diff != 0 || displayZeroChange)
                    { 
                        val.text += (displayColor ? ("<color=#8aff00> +" + diff + "</color>") : (" +" + diff));
                    }
                }
            }
            else 
            {
                // Float mode uses "G4", so 1.23456 shows as "1.235". A delta is appended when it
                // exceeds 0.0001, or always when displayZeroChange is set.
                if (!displayZeroChange && orgVal < 0.0001f)
                {
                    val.text = "";
                }
                else
                {
                    val.text = orgVal.ToString("G4");
                }

                if (upgradeValueToDisplay && ((newVal - orgVal) > 0.0001f || displayZeroChange))
                {
                    val.text += (displayColor ? "<color=#8aff00>" : "") + (plusAtBeginning ? " +" : " ") + (newVal - orgVal).ToString("G4") + (displayColor ? "</color>" : "");
                }
            }
        }
    }

    /// <summary>
    /// Checks which pop up is opened and if we're doing something
    /// </summary>
    /// <returns>True if pop-up is opened or we're doing something</returns>
    public static bool AnyPopUpOpened()
    {
        UIBehaviour uiBehaviour = null;

        // Finds the UI by the GameObject name "InGameUI" on each call, rather than through
        // Instance. It returns false when that object or its UIBehaviour is missing.
        var inGameUI = GameObject.Find("InGameUI");
        if (inGameUI != null)
        {
            uiBehaviour = inGameUI.GetComponent<UIBehaviour>();
        }

        if (uiBehaviour != null)
        {
            if (uiBehaviour.IsAnyPopUpOpened())
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    #region Adventure map

    private void InitializeAdventureMap()
    {
        // The adventure panel replaces every other screen panel and goes under the not-scaled
        // root.
        ShowOnly(ref m_adventureUI, m_uiData.AdventureUIPrefab);
        var pupBehaviour = FindPopUpBehaviour<UIPopUpWindowBehaviour>(m_adventureUI.transform);

        string[] popUpArgs = new string[] { "" }; ;

        // The panel's behaviour is initialized like a pop-up with an empty name, but it is never
        // put on the pop-up stack.
        if (pupBehaviour == null || !pupBehaviour.Initialize(this, popUpArgs, ""))
        {
            PhoenixLog.Log("Error: Cannot initialize pop up window!");
            return;
        }
    }

    /// <summary>
    /// Shows the adventure map or edit map
    /// </summary>
    /// <param name="enable">True if we're showing the adventureMap</param>
    public void ShowAdventureMap(bool enable = true)
    {
        // true opens the adventure map, through the please-wait screen when one is assigned. false
        // switches back to the scaled edit UI.
        if (enable)
        {
            if (m_pleaseWaitScreen != null)
            {
                m_pleaseWaitScreen.Execute(InitializeAdventureMap);
            }
            else
            {
                InitializeAdventureMap();
            }
        }
        else
        {
            ShowOnly(ref m_editUI, m_uiData.EditUIPrefab, true);
        }
    }
    #endregion

    #region Functions
    public void ExecuteWithPleaseWaitScreen(PleaseWaitBehaviour.ExecuteWhenActivatedDelegate func)
    {
        // When no please-wait screen is assigned, func is not run at all.
        if (m_pleaseWaitScreen != null)
        {
            m_pleaseWaitScreen.Execute(func);
        }
    }
    public void PlaySound(AudioClip clip, float volumeScale = 1.0f)
    {
        if (m_audioSource == null)
        {
            return;
        }
        // PlayOneShot lets clips overlap on the one UI source, each scaled by volumeScale.
        m_audioSource.PlayOneShot(clip, volumeScale);
    }

    public AudioMixerGroup GetUIAudioGroup()
    {
        return m_audioSource.outputAudioMixerGroup;
    }

    /// <summary>
    /// Cache for the first mixer group matching "FX" in the UI source's mixer. It is searched again
    /// on each call while still null.
    /// </summary>
    AudioMixerGroup m_fxGroup;
    public AudioMixerGroup GetFXAudioGroup()
    {
        if (m_fxGroup == null)
        {
            var groups = m_audioSource.outputAudioMixerGroup.audioMixer.FindMatchingGroups("FX");
            if ( groups != null && groups.Length > 0 )
            {
                m_fxGroup = groups[0];
            }
        }

        return m_fxGroup;
    }

    /// <summary>
    /// We should validate the command
    /// </summary>
    /// <param name="command"></param>
    public void AddCommandToValidate(string command)
    {
        // Duplicates are kept, and ReopenClosedPopUps queues each entry, so one command added
        // twice opens twice.
        m_commandsToValidate.Add(command);
    }

    /// <summary>
    /// Remove the command from validation queue
    /// </summary>
    /// <param name="command"></param>
    public void ValidateCommand(string command)
    {
        // List.Remove deletes only the first matching entry, so a command added twice needs two
        // validations. Unknown commands are ignored.
        if (!m_commandsToValidate.Contains(command))
        {
            return;
        }
        m_commandsToValidate.Remove(command);
    }

    /// <summary>
    /// Reopens cached popUps if we can
    /// </summary>
    public void ReopenClosedPopUps()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance == null)
        {
            return;
        }
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Re-queuing happens only in edit mode with a player loaded, never in battle states.
        if (gameInstance == null || gameInstance.Player == null || gameInstance.GlobalGameState != PhoenixGame.GameState.EditMode)
        {
            return;
        }

        // Skipped while a tutorial sequence is running, or when no reconnect has set the flag
        // since the last re-queue.
        if (!string.IsNullOrEmpty(gameInstance.Player.SoloMode.TutorialSequence) || !m_reopenPopUps)
        {
            return;
        }

        // Commands are queued in the order they were added. The list is not cleared here, so
        // entries stay until ValidateCommand removes them.
        for (int i = 0; i < m_commandsToValidate.Count; i++)
        {
            gameInstance.CommandsManager.QueueCommandLine(m_commandsToValidate[i]);
        }
        m_reopenPopUps = false;
    }
    #endregion
}
