/*
 * Drives the free time-chest widget. On start it resolves the player's time chest, then that
 * chest's data, then the gatcha machine that holds the cooldown. Each new second it works out how
 * long remains until the chest is free again. The widget has a counting look (regular chest,
 * notifier hidden) and a ready look (ready chest, notifier and animation), switched by SetCounting
 * and NotifyChestReady under the m_isCounting guard. Labels are redrawn only when
 * m_refreshNotification has been set by Start, CheckRefresh or a pop-up event, and Update clears
 * it after redrawing.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

public class FreeTimeChestBehaviour : MonoBehaviour
{
    [SerializeField]
    Text m_timer;

    [SerializeField]
    GameObject m_regularChest;

    [SerializeField]
    GameObject m_readyChest;

    [SerializeField]
    GameObject m_notifier;

    [SerializeField]
    Animator m_anim;

    [SerializeField]
    Text m_runeShopButton;

    /// <summary>
    /// Supplies the cooldown, in the same units as the Unix timestamps that Update subtracts from
    /// it.
    /// </summary>
    RunesGatchaMachineData m_gatchaMachineData = null;

    ChestData          m_chestData             = null;
    Chest              m_chest                 = null;

    /// <summary>
    /// Dirty flag for the labels, set by Start, CheckRefresh and OnPopUpPopped and cleared by
    /// Update after a redraw.
    /// </summary>
    bool               m_refreshNotification   = false;
    /// <summary>
    /// Holds the last remaining time CheckRefresh saw, so it can tell whether the displayed seconds
    /// or minutes would change.
    /// </summary>
    long               m_lastSeconds           = 0;
    int                m_lastMinutes           = 0;

    /// <summary>
    /// Holds the last Unix second Update processed, so the work runs once per second instead of
    /// once per frame.
    /// </summary>
    long               m_lastTimestamp         = 0;
    /// <summary>
    /// True while the chest counts down and false once it is shown as ready; OnLanguageChanged uses
    /// it to pick which labels to rewrite.
    /// </summary>
    bool               m_isCounting;

    void Start()
    {
        var game                = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        // Each lookup feeds the next: the chest's DatabaseID finds its ChestData, whose GatchaID
        // finds the machine with the cooldown.
        m_chest                 = game.Player.FindChest(PhoenixGame.CurrentGameData.TimeChest);
        m_chestData             = PhoenixGame.ChestDataManager.FindDataByID(m_chest.DatabaseID);
        m_gatchaMachineData     = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(m_chestData.GatchaID);

        // Starts in the counting look; if the chest is already ready, the first redraw switches it
        // through NotifyChestReady.
        SetCounting();

        m_refreshNotification   = true;
    }

    void OnEnable()
    {
        var game                = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        // These subscriptions are removed again in OnDisable, so a disabled widget gets no events.
        game.PopUpPopped += OnPopUpPopped;
        game.LanguageChanged += OnLanguageChanged;
    }

    void OnDisable()
    {
        var game                = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        game.PopUpPopped -= OnPopUpPopped;
        game.LanguageChanged -= OnLanguageChanged;
    }

    /// <summary>
    /// Re-localizes the labels for the current state; while counting, the timer text is left for
    /// the next redraw.
    /// </summary>
    void OnLanguageChanged(string language)
    {
        if (m_isCounting)
        {
            m_runeShopButton.text    = LocalizationKit.Loc._("Title_RuneShop");
        }
        else
        {
            m_timer.text             = LocalizationKit.Loc._("RuneShop_TimeChest_Ready");
            m_runeShopButton.text    = LocalizationKit.Loc._("UI_Collect");
        }
    }

    void Update()
    {
        var game                = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null || game.Player == null)
        {
            return;
        }

        if (m_chest == null || m_chestData == null)
        {
            return;
        }

        // Lets the rest run at most once per whole second of RealTime.UnixTimestamp.
        if (m_lastTimestamp == RealTime.UnixTimestamp)
        {
            return;
        }

        m_lastTimestamp         = RealTime.UnixTimestamp;

        long timeFromLastOpen   = m_lastTimestamp - m_chest.Timestamp;

        // Treats a chest timestamp in the future as just opened, so at most the full cooldown
        // remains.
        if (timeFromLastOpen < 0)
        {
            timeFromLastOpen    = 0;
        }

        long freeCooldown       = m_gatchaMachineData.Cooldown;

        // Example: cooldown 14400, opened 3600 s ago gives 10800 left; opened 20000 s ago gives
        // -5600, which the clamp below shows as 0, the ready state.
        int timeLeft            = (int)(freeCooldown - timeFromLastOpen);

        if (m_timer != null)
        {
            long timeToDisplay      = Mathf.Clamp(timeLeft, 0, (int)freeCooldown);

            // Runs before the flag test, so a change in displayed minutes or seconds is redrawn in
            // this same pass.
            CheckRefresh(timeToDisplay);

            if (m_refreshNotification)
            {
                if (timeToDisplay == 0L)
                {
                    m_timer.text    = LocalizationKit.Loc._("RuneShop_TimeChest_Ready");
                    NotifyChestReady();

                    if (m_runeShopButton != null)
                    {
                        m_runeShopButton.text = LocalizationKit.Loc._("UI_Collect");
                    }
                }
                else
                {
                    m_timer.text    = UIBehaviour.GetTimeString((long) timeToDisplay);

                    if (m_runeShopButton != null)
                    {
                        m_runeShopButton.text = LocalizationKit.Loc._("Title_RuneShop");
                    }

                    // If the chest's timestamp moves and time remains again, this switches the
                    // widget back from ready to counting.
                    SetCounting();
                }
                
                m_refreshNotification = false;
            }
        }
    }

    /// <summary>
    /// At one hour or more it compares whole minutes, and below that whole seconds. Example: 7260 s
    /// is 121 minutes and 7259 s is 120, so a refresh is flagged. Below 3600 every new second flags
    /// one. It does nothing while a refresh is already pending.
    /// </summary>
    void CheckRefresh(long timeLeft)
    {
        if (m_refreshNotification)
        {
            return;
        }

        if ((timeLeft / 3600) != 0)
        {
            int minutes         = (int)(timeLeft / 60);
            if (m_lastMinutes   != minutes)
            {
                m_refreshNotification = true;
            }
            m_lastMinutes       = minutes;
        }
        else
        {
            if (m_lastSeconds != timeLeft)
            {
                m_refreshNotification = true;
            }
        }
        // Updated in both branches, so the first second-mode comparison after leaving minute mode
        // uses the latest value.
        m_lastSeconds           = timeLeft;
    }

    /// <summary>
    /// Replays the notifier animation when the notifier is showing, and forces a label redraw on
    /// the next new second.
    /// </summary>
    void OnPopUpPopped()
    {
        if (m_anim != null && m_notifier.activeInHierarchy)
        {
            m_anim.SetTrigger("Animation");
        }
        m_refreshNotification   = true;
    }

    void SetCounting()
    {
        if (m_isCounting)
        {
            return;
        }

        m_readyChest.SetActive(false);
        m_regularChest.SetActive(true);
        m_notifier.SetActive(false);

        m_isCounting = true;
    }

    /// <summary>
    /// Only acts on the counting-to-ready transition, so the animation trigger fires once per
    /// transition and not every redraw.
    /// </summary>
    void NotifyChestReady()
    {
        if (!m_isCounting)
        {
            return;
        }

        m_notifier.SetActive(true);

        if (m_anim != null)
        {
            m_anim.SetTrigger("Animation");
        }

        m_regularChest.SetActive(false);
        m_readyChest.SetActive(true);

        m_isCounting = false;
    }

    public void OpenTimeChest()
    {
        var game                = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        // Queues the command that pushes the rune-shop pop-up instead of opening it directly.
        game.CommandsManager.QueueCommandLine("g_pushPopUp runeShop");
    }
}
