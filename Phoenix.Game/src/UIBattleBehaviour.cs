/*
 * Runs the battle screen HUD through a static Instance set in Awake and handlers on the game's
 * battle events, attached in OnEnable and removed in OnDisable. Start sets panel visibility and
 * the replay recording lock, depending on whether a replay or a regular battle is shown. The tick
 * handler shows or hides the progress panel and retreat button as the battle enters or leaves
 * WarmUp and Running. When the defender's score passes the attacker's, the game pauses while the
 * camera centres on the last recorded building, and CenterCameraEnded resumes it.
 */
using System.Collections;
using DalviVan.GameFramework;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleBehaviour : MonoBehaviour
{
    /// <summary>
    /// Cleared in OnDestroy only while it still points at this object, so destroying an older HUD
    /// cannot null out a newer one.
    /// </summary>
    public static UIBattleBehaviour Instance { get; set; }

    public GameObject m_battleProgress;

    public GameObject m_manaBar;

    public GameObject m_retreatButton;

    public GameObject m_spellsSlots;

    public GameObject m_unitsSlots;

    /// <summary>
    /// Reference to the end replay ability toggle button
    /// </summary>
    public GameObject m_endReplayButton;

    /// <summary>
    /// Reference to the Defense Replay banner image
    /// </summary>
    public GameObject m_defenseReplayTitle;

    public GameObject m_recordButton;

    public GameObject m_screenControlsRoot;

    [SerializeField]
    private GameObject m_topHUD;

    [SerializeField]
    private Text m_message;

    /// <summary>
    /// Material to use for greying out some texts
    /// </summary>
    public Material m_greyoutMaterial;

    /// <summary>
    /// How much time to show the last destroyed building 
    /// </summary>
    [SerializeField]
    public float m_timeToShowDestroyedBuilding = 0.5f;

    /// <summary>
    /// Written by OnPreActorDestroyed and used as the camera target in OnBattleScoreChanged; it
    /// stays at Vector3.zero until a matching building is destroyed.
    /// </summary>
    private Vector3 m_lastDestroyedBuildingPos;

    /// <summary>
    /// Cached in Start; OnBattleStateChanged fetches it again if it is still null.
    /// </summary>
    private PhoenixGame m_game;

    /// <summary>
    /// Only the first CallToArmsSlotBehaviour among the children, inactive ones included, is kept.
    /// </summary>
    private CallToArmsSlotBehaviour m_callToArmsSlot;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // If no game instance exists yet, all mode setup is skipped and only the screen controls
        // are set below.
        m_game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (m_game != null)
        {
            // Scouting Replay
            if (m_game.GlobalGameState == PhoenixGame.GameState.ReplayMode)
            {
                m_spellsSlots.SetActive(false);
                m_unitsSlots.SetActive(false);
                m_endReplayButton.SetActive(false);
                m_retreatButton.SetActive(false);
                m_battleProgress.SetActive(true);

                // The defense replay banner is shown only when the replay is of the player
                // defending.
                m_defenseReplayTitle?.SetActive(m_game.ReplaysManager.IsDefending);

                ReplayKit.Lock = true;
                m_recordButton.SetActive(false);
            }
            // Regular Battles
            else
            {
                if (!TutorialEngine.Instance.IsTutorial && ReplayKit.Available == true)
                {
                    m_recordButton.SetActive(true);

                    // A saved value of 1 means recording was left on; a missing key reads as 0,
                    // which means off, and the lock is set to the inverse.
                    bool lastSetting = GameBase.GameSettings.GetInt(SettingsKey.REPLAYKIT_REPLAY, 0) == 1;

                    ReplayKit.Lock = !lastSetting;
                    SetRecordButton(lastSetting);
                }
                else
                {
                    ReplayKit.Lock = true;
                    m_recordButton.SetActive(false);
                }
            }

            // Passing true finds the slot even while it is inactive, so it can be switched on
            // here.
            var comps = GetComponentsInChildren<CallToArmsSlotBehaviour>(true);
            if (comps != null && comps.Length > 0)
            {
                m_callToArmsSlot = comps[0];
                // Shown only when at least one call to arms is owned, the player is in a guild
                // (GuildID above 0) and the game is in attack mode.
                m_callToArmsSlot.gameObject.SetActive(m_game.GuildManager.CallToArms.Owned > 0 && m_game.Player.GuildID > 0 && m_game.GlobalGameState == PhoenixGame.GameState.AttackMode);
            }
        }

        // The on-screen controls are enabled only on web platforms.
        m_screenControlsRoot.SetActive(Application.platform.IsWeb());
    }

    /// <summary>
    /// Puts the main camera's InGameCameraBehaviour into demo mode, or does nothing if the camera
    /// has none.
    /// </summary>
    private void SetupDemoCamera()
    {
        var comp = Camera.main.GetComponent<InGameCameraBehaviour>();
        if (comp == null)
        {
            return;
        }

        comp.SetupForDemoMode();
    }

    private void OnEnable()
    {
        var game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game != null)
        {
            // Every handler added here is removed in OnDisable; if no game exists at enable time,
            // none is attached.
            game.BattleStart += OnBattleStart;
            game.BattleEnd += OnBattleEnd;
            game.Ticked += OnTick;
            game.PreActorDestroyed += OnPreActorDestroyed;
            game.BattleScoreChanged += OnBattleScoreChanged;
        }
    }

    private void OnDisable()
    {
        var game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game != null)
        {
            game.BattleStart -= OnBattleStart;
            game.BattleEnd -= OnBattleEnd;
            game.Ticked -= OnTick;
            game.PreActorDestroyed -= OnPreActorDestroyed;
            game.BattleScoreChanged -= OnBattleScoreChanged;
        }
    }

    private void OnDestroy()
    {
        // Need to check this cos Unlocked New Units and New Spell windows also kills this object
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Shows the top HUD only while IsBattleRunning is true and leaves it untouched during a
    /// tutorial.
    /// </summary>
    private void OnBattleStateChanged()
    {
        if (m_game == null)
        {
            m_game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        }

        if (m_topHUD == null)
        {
            return;
        }

        if (TutorialEngine.Instance != null && TutorialEngine.Instance.IsTutorial == true)
        {
            return;
        }

        m_topHUD.SetActive(IsBattleRunning());
    }

    /// <summary>
    /// Returns false when there is no BattleManager; this needs m_game to be non-null first.
    /// </summary>
    private bool IsBattleRunning()
    {
        return (m_game.BattleManager != null) &&
            (m_game.BattleManager.BattleState == BattleManager.State.WarmUp || m_game.BattleManager.BattleState == BattleManager.State.Running);
    }

    /// <summary>
    /// A PvP battle is registered only when no solo mission is set (-1) and no tutorial runs.
    /// </summary>
    private void OnBattleStart()
    {
        OnBattleStateChanged();

        // Fight against player
        if (m_game.CurrentSoloMission == -1 && TutorialEngine.Instance.IsTutorial == false)
        {
            m_game.CommandsManager.QueueCommandLine("g_registerPvPBattle");
        }

        // The record button is hidden once the battle starts and nothing here shows it again, so
        // the recording choice is fixed for the battle.
        if (ReplayKit.Available)
        {
            ReplayKit.StartRecording();
        }

        m_recordButton.SetActive(false);
    }

    private void OnBattleEnd(BattleManager.BattleWonPlayer player)
    {
        OnBattleStateChanged();
    }

    private void OnPreActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor actorAttacking, bool fromMapDestroy)
    {
        // Only buildings whose owning player IsAttacker are recorded; fromMapDestroy is not used.
        if (!actorDestroyed.ActorType.Equals(PhoenixActorType.Building) || !actorDestroyed.Player.IsAttacker)
        {
            return;
        }

        m_lastDestroyedBuildingPos = actorDestroyed.Position;
    }

    private void OnBattleScoreChanged(int attackerScore, int defenderScore)
    {
        if (m_game == null || m_game.BattleManager == null || m_game.BattleManager.BattleState != BattleManager.State.Running)
        {
            return;
        }

        // With defender 3 and attacker 2 the camera recentres; this repeats on every score change
        // while the defender leads, and without a camera component the game is not paused.
        if (defenderScore > attackerScore)
        {
            InGameCameraBehaviour comp = Camera.main.GetComponent<InGameCameraBehaviour>();
            if (comp == null)
            {
                return;
            }

            comp.ControlEnabled = false;
            PhoenixGameFramworkBehavior.Instance.IsPaused = true;
            comp.CenterCameraOnPoint(m_lastDestroyedBuildingPos, m_timeToShowDestroyedBuilding, CenterCameraEnded);
        }
    }

    private void CenterCameraEnded()
    {
        // The pause is lifted before the camera check, so the game resumes even when the component
        // is missing.
        PhoenixGameFramworkBehavior.Instance.IsPaused = false;

        InGameCameraBehaviour comp = Camera.main.GetComponent<InGameCameraBehaviour>();
        if (comp == null)
        {
            return;
        }

        comp.ControlEnabled = true;
    }

    /// <summary>
    /// Runs every tick, but the early returns make it act only when the progress panel's visibility
    /// must change.
    /// </summary>
    private void OnTick()
    {
        if (m_game == null || m_game.BattleManager == null || m_battleProgress == null || m_manaBar == null)
        {
            return;
        }

        if (TutorialEngine.Instance != null && TutorialEngine.Instance.IsTutorial == true)
        {
            return;
        }

        if ((m_game.BattleManager.BattleState == BattleManager.State.WarmUp ||
            m_game.BattleManager.BattleState == BattleManager.State.Running))
        {
            // In a defense replay the progress panel is left as Start set it.
            if (m_battleProgress.activeInHierarchy || (m_game.GlobalGameState == PhoenixGame.GameState.ReplayMode && m_game.ReplaysManager.IsDefending))
            {
                return;
            }

            m_battleProgress.SetActive(true);

            // The retreat button is toggled together with the progress panel outside replays only.
            if (m_game.GlobalGameState != PhoenixGame.GameState.ReplayMode)
            {
                m_retreatButton.SetActive(true);
            }
        }
        else
        {
            if (!m_battleProgress.activeInHierarchy)
            {
                return;
            }

            m_battleProgress.SetActive(false);

            if (m_game.GlobalGameState != PhoenixGame.GameState.ReplayMode)
            {
                m_retreatButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The button shows recording on whenever the lock is off.
    /// </summary>
    public void OnRecordButtonPressed()
    {
        ReplayKit.Lock = !ReplayKit.Lock;
        SetRecordButton(!ReplayKit.Lock);
    }

    /// <summary>
    /// Expects children named "Text", "ico" and "Disabled"; a null material puts back the default
    /// UI material.
    /// </summary>
    private void SetRecordButton(bool recording)
    {
        m_recordButton.transform.Find("Text").GetComponent<Text>().text = recording ? LocalizationKit.Loc._("Button_RecordingOn") : LocalizationKit.Loc._("Button_RecordingOff");
        m_recordButton.GetComponent<Image>().material = recording ? null : m_greyoutMaterial;
        m_recordButton.transform.Find("ico").GetComponent<Image>().material = recording ? null : m_greyoutMaterial;
        m_recordButton.transform.Find("Disabled").gameObject.SetActive(!recording);
    }

    public void PutMessage(string msg)
    {
        if (m_message == null)
        {
            return;
        }

        // Stops any earlier fade, and every other coroutine on this behaviour, so a new message
        // restarts fully opaque.
        StopAllCoroutines();
        StartCoroutine(HandleMessage(msg));
    }

    private IEnumerator HandleMessage(string msg)
    {
        float alpha = 1.0f;
        m_message.text = msg;
        m_message.gameObject.SetActive(true);

        Color c;
        while (alpha > 0f)
        {
            c = m_message.color;
            c.a = alpha;
            m_message.color = c;

            // Alpha drops by 0.25 per second, so a message fades out over about 4 seconds (1.0 /
            // 0.25).
            alpha -= Time.deltaTime * 0.25f;

            yield return new WaitForEndOfFrame();
        }

        // Opacity is reset before hiding so the text is not left transparent.
        c = m_message.color;
        c.a = 1f;
        m_message.color = c;

        m_message.gameObject.SetActive(false);
    }
}
