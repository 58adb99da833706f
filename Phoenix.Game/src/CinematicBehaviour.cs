/*
 * Drives the camera cinematics around map loading, warm-up and edit mode. Start subscribes to game
 * events, caches the Animator and disables it; the handlers then place a camera FX transform and
 * switch the Animator on with named triggers. m_camFXOffset is shared state: OnMapLoadedPrefabs
 * and CenterCamera write it, and Update writes it back onto the transform while the game has no
 * BattleManager. The end of warm-up either runs through the camera behaviour's coroutine or queues
 * the finish command directly.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;

public class CinematicBehaviour : MonoBehaviour
{
    /// <summary>
    /// Zeroes the position of the object found by name, or returns early when no such object
    /// exists.
    /// </summary>
    private void SetupShipAnimation()
    {
        GameObject ground = GameObject.Find("Ground");
        if (ground != null)
        {
            ground.GetComponent<GroundBehaviour>();
        }
        GameObject attackerRoot = GameObject.Find("AttackerRoot");
        if (attackerRoot == null)
        {
            return;
        }
        attackerRoot.transform.position = Vector3.zero;
    }

    private void Start()
    {
        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        gameInstance.PlayerBuildingsCreated += OnPlayerBuildingsCreated;
        gameInstance.BattleWarmUpTimeIsUp += WarmUpStartButtonClicked;
        gameInstance.MapLoadedPrefabs += OnMapLoadedPrefabs;
        // The Animator stays disabled until OnWarmUpStart or TriggerEnterEditMode turns it on.
        m_animator = base.GetComponent<Animator>();
        m_animator.enabled = false;
    }

    private void OnMapLoadedPrefabs()
    {
        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null)
        {
            return;
        }
        if (gameInstance.GlobalGameState == PhoenixGame.GameState.EditMode)
        {
            if (m_editModeCameraTarget != null && m_cameraFXTransform != null)
            {
                // The offset is the first town hall's position minus the target position; for
                // example, target (2,0,3) and town hall (10,0,5) give (8,0,2). If no town hall is
                // found, both the transform and the offset are left unchanged.
                long townHallMask = ArchetypeData.IdToMask(PhoenixGame.ArchetypeDataManager.FindDataByName("TownHall").ID);
                List<PhoenixActor> townHalls = new List<PhoenixActor>();
                gameInstance.Scene.GetBuildingsWithArchetype(townHallMask, townHalls, true);
                if (townHalls.Count > 0)
                {
                    m_cameraFXTransform.position = -m_editModeCameraTarget.position + townHalls[0].LogicPosition;
                    m_camFXOffset = m_cameraFXTransform.position;
                }
            }
            // The edit-mode trigger fires even when the camera references are unset.
            TriggerEnterEditMode();
            return;
        }
        if (gameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode || gameInstance.GlobalGameState == PhoenixGame.GameState.ReplayMode)
        {
            // Attack and replay always start from a zeroed camera offset, and that zero is what
            // Update then holds.
            m_cameraFXTransform.position = Vector3.zero;
            m_camFXOffset = m_cameraFXTransform.position;
            return;
        }
        else
        {
            // Only the transform is zeroed here, so Update restores the old m_camFXOffset on later
            // frames while no BattleManager exists.
            m_cameraFXTransform.position = Vector3.zero;
        }
    }

    private void Update()
    {
        // With no BattleManager, the stored offset is reapplied every frame, which overrides any
        // other movement of the transform.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager == null)
        {
            m_cameraFXTransform.position = m_camFXOffset;
        }
        // A non-null building is followed each frame, and the offset is recomputed every time.
        if (m_buildingToCenterOn != null)
        {
            CenterCamera();
        }
    }

    private void CenterCamera()
    {
        // Uses the same building-minus-target formula as the edit-mode setup, so the building sits
        // where the edit camera target would be.
        m_cameraFXTransform.position = -m_editModeCameraTarget.position + m_buildingToCenterOn.position;
        m_camFXOffset = m_cameraFXTransform.position;
    }

    private void OnPlayerBuildingsCreated(Player player)
    {
        // Players whose IsAttacker is false are ignored, and so are states other than attack and
        // replay.
        if (!player.IsAttacker)
        {
            return;
        }
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.ReplayMode)
        {
            SetupShipAnimation();
        }
    }

    public void WarmUpStartButtonClicked()
    {
        // When a camera behaviour is present, its coroutine handles the end of warm-up and
        // receives this instance; otherwise the finish command is queued immediately.
        if (m_camBehaviour)
        {
            StartCoroutine(m_camBehaviour.OnBattleWarmUpFinishing(this));
            return;
        }
        FinishWarmUpAnimationAndStartBattle();
    }

    public void FinishWarmUpAnimationAndStartBattle()
    {
        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // The queued text is "g_warmUpFinish " followed by the current solo mission.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_warmUpFinish " + gameInstance.CurrentSoloMission, null);
    }

    public void OnWarmUpStart()
    {
        // During a tutorial, the Animator is kept disabled and the warm-up trigger is never set.
        if (TutorialEngine.Instance != null && TutorialEngine.Instance.IsTutorial)
        {
            m_animator.enabled = false;
            return;
        }
        m_animator.enabled = true;
        m_animator.SetTrigger("WarmUpStart");
    }

    public void TriggerEnterEditMode()
    {
        m_animator.enabled = true;
        m_animator.SetTrigger("EnterEditMode");
    }

    public void EndCinematic()
    {
        if (m_camBehaviour != null)
        {
            // Syncing happens while the Animator is still enabled, before it is switched off.
            m_camBehaviour.SyncCameraPositionWithAnimator();
        }
        m_animator.enabled = false;
    }

    public void DisableAnimator()
    {
        m_animator.enabled = false;
    }

    [SerializeField]
    private InGameCameraBehaviour m_camBehaviour;
    [SerializeField]
    private Transform m_editModeCameraTarget;
    [SerializeField]
    private Transform m_cameraFXTransform;
    /// <summary>
    /// Holds the most recent camera FX position, which Update reapplies.
    /// </summary>
    private Vector3 m_camFXOffset;
    private Animator m_animator;
    public List<GameObject> m_shipAnimationEndObjTriggered = new List<GameObject>();
    public string m_shipAnimationEndTriggerName;
    public string m_goToEditModeTriggerName;
    /// <summary>
    /// When set, Update centres the camera on this transform every frame.
    /// </summary>
    public Transform m_buildingToCenterOn;
}
