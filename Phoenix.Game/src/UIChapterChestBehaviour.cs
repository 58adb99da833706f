/*
 * Drives one chest button on a chapter's adventure pop-up. It reads the chapter from the parent
 * UIAdventurePopUpBehaviour, shows the stars the chest needs, shows one of three chest models, and
 * sets the chest animator and button from the chest's state. Start finds the parent and then calls
 * OnEnable, which runs Initialize once until the object is disabled again. Clicking a Ready chest
 * queues a collect command and subscribes to the game's rune event. The handler for that event
 * unsubscribes, queues the discovery pop-up and rune-add commands, sends an analytics event and
 * marks the chest collected locally.
 */
using Phoenix;
using DalviVan;
using GameFramework = DalviVan.GameFramework;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LocalizationKit;

public class UIChapterChestBehaviour : MonoBehaviour
{
    #region additional enums
    /// <summary>
    /// The integer value of each state is written to the animator's ChestState parameter, so the
    /// order matters: Locked is 0, Ready is 1 and Collected is 2.
    /// </summary>
    public enum ChapterChestState
    {
        Locked,
        Ready,
        Collected
    }
    #endregion

    #region backing fields
    /// <summary>
    /// Identifies the chest within the current chapter. It is used for the star and gatcha lookups,
    /// in the collect command, and to match incoming rune events.
    /// </summary>
    [SerializeField]
    private int m_chestID;

    [SerializeField]
    private Text m_starsRequired;

    [SerializeField]
    private GameObject m_chest3d;
    
    [SerializeField]
    private GameObject m_tickIcon;

    private Animator m_chestAnim;

    private UIAdventurePopUpBehaviour m_parentPopup;

    /// <summary>
    /// Stars the chest needs, filled by SetStarsRequired; it keeps its default of 0 when no star
    /// label is assigned.
    /// </summary>
    private int m_stars;

    private bool m_initialized;
    /// <summary>
    /// Set once runes arrive, so ChestState reports Collected even while
    /// SoloManager.IsChestCollected still returns false.
    /// </summary>
    private bool m_justCollected;
    private Button m_button;
    /// <summary>
    /// Its int value picks which child of m_chest3d is shown in SetupChest.
    /// </summary>
    private RunesGatchaMachineData.RewardChestType m_chestType;
    #endregion

    #region Public properties
    public ChapterChestState ChestState
    {
        // Each read hides the tick icon and turns it back on only for a collected chest, so
        // reading the state also refreshes the icon. For example, with 12 chapter stars, m_stars
        // at 10 and the chest not collected, the result is Ready.
        get
        {
            if (m_tickIcon != null) m_tickIcon.SetActive(false);

            if (m_parentPopup == null)
            {
                return ChapterChestState.Locked;
            }

            // The collected test comes before the star test, so a collected chest stays Collected
            // whatever the star count.
            if (GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager.IsChestCollected(m_parentPopup.CurrentChapter, m_chestID) || m_justCollected)
            {
                if (m_tickIcon != null) m_tickIcon.SetActive(true);
                return ChapterChestState.Collected;
            }
            else
            {
                if (m_parentPopup.StarCount >= m_stars)
                {
                    return ChapterChestState.Ready;
                }
            }

            return ChapterChestState.Locked;
        }
    }
    #endregion

    #region MonoBehavior
    private void Start()
    {
        m_parentPopup = transform.GetComponentInParent<UIAdventurePopUpBehaviour>();
        if (m_parentPopup == null)
        {
            // Without a parent pop-up, Initialize and ChestState have no chapter to read, so the
            // component is switched off.
            enabled = false;
        }

        // Unity calls OnEnable before Start, while m_parentPopup is still null and Initialize
        // returns early, so OnEnable is called again here once the parent is known.
        OnEnable();
    }

    private void OnEnable()
    {
        if (m_initialized)
        {
            return;
        }

        Initialize();
    }

    private void OnDisable()
    {
        // Clearing the flag makes the next enable re-read the chapter data.
        m_initialized = false;
    }

    private void OnDestroy()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return;
        // Drops the subscription made in OpenChest in case the object is destroyed before the
        // matching rune event arrives.
        game.RunesFromChestReceived -= OnGotRunesFromServer;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Initializes chest buttons with data from Phoenix Game Data
    /// </summary>
    public void Initialize()
    {
        if (m_parentPopup == null)
        {
            return;
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Only the EditMode game state sets the chest up. In any other state m_initialized stays
        // false, so the next enable tries again.
        if (game == null || game.GlobalGameState != PhoenixGame.GameState.EditMode)
        {
            return;
        }

        m_button = GetComponent<Button>();

        SoloChapterData scd = PhoenixGame.SoloChapterManager.FindDataByID(m_parentPopup.CurrentChapter);
        if (scd == null)
        {
            return;
        }

        // Must run before DetermineChestAvailability, because ChestState compares the parent's
        // star count against m_stars.
        SetStarsRequired(scd, m_chestID);

        DetermineChestAvailability();
         
        int gatchaID = scd.GetGatchaIdForChest(m_chestID);
        RunesGatchaMachineData gatchaData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(gatchaID);
        // Without gatcha data, the method returns before SetupChest and before m_initialized is
        // set.
        if (gatchaData == null) return;

        m_chestType = gatchaData.ChestType;

        SetupChest();

        m_initialized = true;
    }

    
    void SetupChest()
    {
        if (m_chest3d == null) return;
        // Child i is active only when i equals the chest type's value; for example, a value of 1
        // shows child 1 and hides children 0 and 2.
        if (m_chest3d.transform.childCount < 3) return;

        for (int i=0; i<3; i++)
        {
            m_chest3d.transform.GetChild(i).gameObject.SetActive(i == (int)m_chestType);
        }

        m_chestAnim = m_chest3d.GetComponentInChildren<Animator>();

        if (m_chestAnim == null) return;

        m_chestAnim.SetInteger("ChestState", (int)ChestState);

        if (ChestState == ChapterChestState.Ready && m_button != null)
        {
            // Clearing first keeps repeated Initialize calls from stacking several OpenChest
            // listeners.
            m_button.onClick.RemoveAllListeners();
            m_button.onClick.AddListener(() =>
            {
                OpenChest();
            });
        }
    }

    void OpenChest()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return;

        // With full storage, the method stops before subscribing or queueing anything, so the
        // chest is left untouched.
        if (game.IsStorageFull()) return;

        // Subscribing before the command is queued ensures the reply is caught.
        game.RunesFromChestReceived += OnGotRunesFromServer;

        // For example, chapter 3 and chest 2 give "g_collectChest 3 2".
        game.CommandsManager.QueueCommandLine("g_collectChest " + m_parentPopup.CurrentChapter + " " + m_chestID);

        if (m_parentPopup != null)
        {
            m_parentPopup.ShowPleaseWait(true);
        }
    }

    void OnGotRunesFromServer(int chestId, List<int> runes)
    {
        // Every chest that subscribed hears every event. Events for other chests, or with no
        // runes, leave this chest's subscription and the please-wait indicator as they are.
        if (chestId != m_chestID || runes.Count == 0)
        {
            return;
        }
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.RunesFromChestReceived -= OnGotRunesFromServer;

        if (m_parentPopup != null)
        {
            m_parentPopup.ShowPleaseWait(false);
        }

        // Only the first rune drives the pop-up, the rune-add command and the analytics event.
        RuneEntityData red = PhoenixGame.RuneEntityManager.FindDataByID(runes[0]);
        if (red == null) return;

        CommandsManager com = game.CommandsManager;
        com.QueueCommandLine("g_appendPopUp youDiscovered " + red.ID + " adventureMap");
        com.QueueCommandLine("g_runeAdd " + red.ID + " looted");

        SoloChapterData scd = PhoenixGame.SoloChapterManager.FindDataByID(m_parentPopup.CurrentChapter);
        if (scd == null) return;
        int gatchaID = scd.GetGatchaIdForChest(m_chestID);
        RunesGatchaMachineData gatchaData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(gatchaID);

        UnitEntityData united = PhoenixGame.UnitEntityManager.FindDataByID(red.UnitEntity);

        GameBase.Analytics.SendEvent("runeLooted", GameBase.Analytics.CreateData()
            .AddParam("runeRarity", red.Rarity.ToString())
            .AddParam("troopType", united.Name)
            .AddParam("troopLevel", red.UnitLevel)
            .AddParam("gatchaMachine", gatchaData.Name)
            );

        // The animator is switched straight to Collected, and m_justCollected keeps later
        // ChestState reads in step with it.
        m_chestAnim.SetInteger("ChestState", (int)ChapterChestState.Collected);
        m_justCollected = true;

        m_parentPopup.UpdateWindow();
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Sets proper chest state
    /// </summary>
    void DetermineChestAvailability()
    {
        if (m_parentPopup == null)
        {
            return;
        }

        // Only Ready leaves the button clickable.
        switch (ChestState)
        {
            case ChapterChestState.Locked:
            case ChapterChestState.Collected:
                if (m_button != null)
                {
                    m_button.interactable = false;
                }
                break;
            default:
                if (m_button != null)
                {
                    m_button.interactable = true;
                }
                break;
        }
    }

    /// <summary>
    /// The parameter shares the field's name and hides it inside this method; it receives the
    /// field's value from Initialize.
    /// </summary>
    void SetStarsRequired(SoloChapterData scd, int m_chestID)
    {
        if (m_starsRequired == null)
        {
            return;
        }
        m_stars = scd.GetStarsForChest(m_chestID);
        // For example, 15 stars shows "x15".
        m_starsRequired.text = string.Format("x{0}", m_stars);
    }
    #endregion
}
