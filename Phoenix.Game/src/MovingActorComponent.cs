/*
 * Smooths an actor's on-screen transform between game logic ticks. Each tick stores the previous
 * and newest logic position, rotation and distance factor, and every frame blends between them by
 * the time since that tick. Non-bullets are placed on terrain height. Bullets start at the
 * spawner's attachment point and can follow a vertical arc built from animation curves. The tick
 * subscription decides whether frames update at all; it is attached and detached as the global
 * state moves between edit and attack mode, and non-tower buildings tick only in edit mode.
 */
using System;
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;

[DisallowMultipleComponent]
public class MovingActorComponent
    : MonoBehaviour
{
    
    Vector3 m_currentPosition = Vector3.zero;
    Quaternion m_currentRotation = Quaternion.identity;
    Vector3 m_nextPosition = Vector3.zero;
    Quaternion m_nextRotation = Quaternion.identity;
    Vector3 m_lastPosition = Vector3.zero;
    Quaternion m_lastRotation = Quaternion.identity;

    [SerializeField] bool m_enableRotation = true;
    /// <summary>
    /// Vertical arc shape over the distance factor from 0 to 1; the default flat curve adds no arc.
    /// </summary>
    [SerializeField] AnimationCurve m_YCurve = AnimationCurve.Linear(0f, 0f, 1f, 0f);
    /// <summary>
    /// Scales the arc by the actor's path distance, so longer paths can arc higher; the default
    /// maps distance to itself.
    /// </summary>
    [SerializeField] AnimationCurve m_distanceCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    /// <summary>
    /// Base height line from spawn to hit; PrepareToTargetCurve replaces it on every Initialize.
    /// </summary>
    [SerializeField] AnimationCurve m_toTarget = AnimationCurve.Linear(0f, 0f, 1f, 1f);

    ActorBehaviour m_actorBehaviour = null;
    PhoenixActor m_actor = null;

    /// <summary>
    /// Distance factors from the two latest ticks, blended like the positions to drive the Y
    /// curves.
    /// </summary>
    float m_nextDistanceFactor = 0.0f;
    float m_lastDistanceFactor = 0.0f;
    /// <summary>
    /// Seconds since the last tick, divided by the fixed tick length to get the blend factor.
    /// </summary>
    float m_blendTime;
    Transform m_graphics;

    /// <summary>
    /// When set, the blended Y is replaced by FixYCoord and the Graphics child is pitched along the
    /// motion.
    /// </summary>
    [SerializeField] bool m_fixYWithCurve;
    /// <summary>
    /// True while no handlers are on the actor and game; reset on actor destruction so a later
    /// Initialize subscribes again.
    /// </summary>
    bool m_registerEvents = true;
    /// <summary>
    /// Tracks the tick subscription; Update does nothing while it is false.
    /// </summary>
    bool m_registeredEditEvents;

    private Vector3 m_bulletSpawnPoint;
    private Vector3 m_bulletHitPoint;
    /// <summary>
    /// Horizontal offset of the spawn point from the spawner's logic position, added to the
    /// bullet's logic position on every tick.
    /// </summary>
    private Vector3 m_bulletSpawnPointOffset;
    private bool m_isTower = false;

    #region Properties

    public Vector3 CurrentPosition
    {
        get { return m_currentPosition; }
    }

    public Quaternion CurrentRotation
    {
        get { return m_currentRotation; }
    }
    #endregion

    void Start()
    {
        // Child that receives the pitch rotation; without it only the root rotates.
        m_graphics = this.transform.FindChild("Graphics");
    }

    void OnEnable()
    {
        Initialize();
    }

    void OnDisable()
    {
        this.transform.rotation = Quaternion.identity;
        this.transform.rotation = m_currentRotation = m_nextRotation = m_lastRotation = Quaternion.identity;
    }

    /// <summary>
    /// Snaps every snapshot to the actor's current state so enabling does not blend from stale
    /// values; does nothing if the ActorBehaviour has no actor yet.
    /// </summary>
    void Initialize()
    {
        m_actorBehaviour = GetComponent<ActorBehaviour>();

        if (m_actorBehaviour != null && m_actorBehaviour.Actor != null)
        {
            m_actor = m_actorBehaviour.Actor as PhoenixActor;
            if (m_registerEvents)
            {
                m_actor.ActorDestroyed += OnActorDestroyed;
                GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameStateChanged += OnGameStateChanged;
                m_registerEvents = false;
            }

            if (m_actor.ActorType == PhoenixActorType.Building)
            {
                // Tower status comes from the building's archetype mask and must be set before
                // AttachEditModeEvents, which reads it.
                long nMask = ArchetypeData.IdToMask((PhoenixGame.ArchetypeDataManager.FindDataByName("Tower")).ID);
                BuildingData buildingData = m_actor.GetObjectData<BuildingData>();

                if(buildingData != null)  
                {
                    m_isTower = buildingData.CheckArchetype(nMask); 
                }
            }

            AttachEditModeEvents();

            if(m_actor.ActorType == PhoenixActorType.Bullet)
            {
                //adjust bullet spawn offset
                PhoenixActor spawner = (m_actor.Spawner != null) ? m_actor.Spawner : m_actor;

                // A bullet without a spawner uses itself; if the spawner has no GameObject, the
                // spawn point keeps its previous value.
                if (spawner.UnityIntegrationData != null)
                {
                    GameObject bulletSpawnGo = spawner.UnityIntegrationData as GameObject;

                    if (bulletSpawnGo != null)
                    {
                        AttachmentComponent ac = bulletSpawnGo.GetComponent<AttachmentComponent>();

                        if ((ac != null) && (ac.m_bulletSpawn != null))
                        {
                            m_bulletSpawnPoint = ac.m_bulletSpawn.position;
                        }
                        else
                        {
                            m_bulletSpawnPoint = spawner.LogicPosition;
                        }
                    }
                }


                // The hit point comes from the first target's bullet attachment, or else its logic
                // position, and only feeds the base height line.
                if (m_actor.HasTargetGroup
                    && m_actor.TargetGroup[0].UnityIntegrationData != null)
                {
                    GameObject unityTarget = m_actor.TargetGroup[0].UnityIntegrationData as GameObject;

                    if (unityTarget != null)
                    {
                        AttachmentComponent ac = unityTarget.GetComponent<AttachmentComponent>();

                        if (ac != null && ac.m_bulletTarget != null)
                        {
                            m_bulletHitPoint = ac.m_bulletTarget.position;
                        }
                        else
                        {
                            m_bulletHitPoint = m_actor.TargetGroup[0].LogicPosition;
                        }
                    }
                }

                m_bulletSpawnPointOffset = m_bulletSpawnPoint - spawner.LogicPosition;
                // Y is dropped so that later ticks shift bullets only horizontally; height comes
                // from the curves or from the logic position.
                m_bulletSpawnPointOffset = new Vector3(m_bulletSpawnPointOffset.x, 0, m_bulletSpawnPointOffset.z);

                transform.position = m_currentPosition = m_nextPosition = m_lastPosition = m_bulletSpawnPoint;
            }
            else
            {
                // Non-bullets start on the terrain surface under their logic position.
                transform.position = m_currentPosition = m_nextPosition = m_lastPosition = GetGroundOffsetPosition(m_actor.LogicPosition);
            }

            transform.rotation = m_currentRotation = m_nextRotation = m_lastRotation = m_actorBehaviour.Actor.Rotation;

			m_nextDistanceFactor = m_lastDistanceFactor = 0.0f;

            PrepareToTargetCurve();
        }
    }

    void PrepareToTargetCurve()
    {
        PhoenixActor spawner = m_actor.Spawner;
        // Without a spawner and first target that both have GameObjects, the base line is flat at
        // zero, so Y comes only from the arc.
        if(m_actor.ActorType != PhoenixActorType.Bullet
            || spawner == null
            || spawner.GetUnityIntegrationData<GameObject>() == null
            || m_actor.TargetGroup == null
            || m_actor.TargetGroup.Count <= 0
            || m_actor.TargetGroup[0] == null
            || m_actor.TargetGroup[0].GetUnityIntegrationData<GameObject>() == null)
        {
            m_toTarget = AnimationCurve.Linear(0f, 0f, 1f, 0.0f);
        }
        else
        {
            float spawnY = m_bulletSpawnPoint.y;
            float hitY = m_bulletHitPoint.y;
            // Example: a spawn height of 2 and a hit height of 0 give a base height of 1 at
            // distance factor 0.5.
            m_toTarget = AnimationCurve.Linear(0f, spawnY, 1f, hitY);
        }
    }

    void UpdateTransform()
    {
        // Example: with a 0.1 second tick and 0.05 seconds since it, the factor is 0.5, halfway
        // between the snapshots. Lerp and Slerp clamp values past 1, so the actor holds at the
        // newest snapshot when a tick is late.
        float fBlendFactor = m_blendTime / GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Timer.FixedDeltaTimeInSeconds;

        Vector3 vLastPosition = this.transform.position;
        Vector3 vPosition = Vector3.Lerp(m_lastPosition, m_nextPosition, fBlendFactor);
        if (m_fixYWithCurve)
        {
            // The distance factor is blended with the same weight so the arc advances smoothly
            // between ticks.
            float fDist = m_lastDistanceFactor * (1.0f - fBlendFactor) + m_nextDistanceFactor * fBlendFactor;

            vPosition.y = FixYCoord(fDist, m_actorBehaviour.Actor.PathDistance);
            if (m_enableRotation && m_graphics != null) 
            {
                // Direction runs from last frame's transform position to the new one, so the pitch
                // follows the actual on-screen motion.
                Vector3 dir = (vPosition - vLastPosition).normalized;
                if (dir.sqrMagnitude > 0) 
                {
                    // The pitch is the angle between the motion and its horizontal projection,
                    // negated when moving down, and is applied around the Graphics child's local X
                    // axis.
                    float angle = Vector3.Angle(new Vector3(dir.x, 0, dir.z).normalized, dir);
                    if (dir.y < 0) 
                    {
                        angle = -angle;
                    }
                    m_graphics.localRotation = Quaternion.AngleAxis(angle, new Vector3(1f, 0f, 0f));
                }
            }
        }
        m_currentPosition = vPosition;
        m_currentRotation = Quaternion.Slerp(m_lastRotation, m_nextRotation, fBlendFactor);

        if(m_currentPosition != vLastPosition)
        {
            this.transform.position = m_currentPosition;
        }

        if(m_enableRotation)
        {
            this.transform.rotation = m_currentRotation;
        }

        // Advanced after use, so the first frame after a tick draws the previous snapshot exactly.
        m_blendTime += Time.deltaTime;
    }

    float FixYCoord(float distFactor, float pathDistance)
    {
        // Base line plus arc shape scaled by path length; for example a line of 1, an arc of 0.5
        // and a scale of 2 give a height of 2.
        return m_toTarget.Evaluate(distFactor) + m_YCurve.Evaluate(distFactor) * m_distanceCurve.Evaluate(pathDistance);
    }

    /// <summary>
    /// Removes the actor, game-state and tick handlers and clears the actor references, which stops
    /// Update until Initialize runs again.
    /// </summary>
    void OnActorDestroyed()
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }

        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
        {
            m_actor.ActorDestroyed -= OnActorDestroyed;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameStateChanged -= OnGameStateChanged;
            DettachEditModeEvents(true);

            m_registerEvents = true;
            m_actorBehaviour = null;
            m_actor = null;
        }
    }

    void Update()
    {
        // Runs only while subscribed to ticks, so non-tower buildings stay still outside edit
        // mode.
        if (!m_registeredEditEvents || m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }

        //blending in frames, ticks are too slow!
        UpdateTransform();
    }

    /// <summary>
    /// Every tick starts a new blend interval.
    /// </summary>
    void OnTicked()
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }

        ActualizeTransformData();
    }

    /// <summary>
    /// Edit mode subscribes to ticks; attack mode unsubscribes only non-tower buildings; other
    /// states change nothing.
    /// </summary>
    void OnGameStateChanged(PhoenixGame.GameState state)
    {
        if(state == PhoenixGame.GameState.EditMode)
        {
            AttachEditModeEvents();
        }
        else if(state == PhoenixGame.GameState.AttackMode)
        {
            DettachEditModeEvents(false);
        }
    }

    void AttachEditModeEvents()
    {
        //non-tower buildings only tick in edit mode
        if (!m_isTower && m_actor.ActorType == PhoenixActorType.Building && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState != PhoenixGame.GameState.EditMode)
        {
            return;
        }

        // The guard keeps the Ticked handler from being added twice when both Initialize and a
        // state change attach it.
        if (!m_registeredEditEvents)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTicked;
            m_registeredEditEvents = true;
        }
    }
    
    /// <summary>
    /// With fromDestroy set, the tower and type check is skipped so that every kind of actor
    /// unsubscribes.
    /// </summary>
    void DettachEditModeEvents(bool fromDestroy)
    {
        //only non-tower buildings stop ticking when leaving edit mode
        if (!fromDestroy)
        {
            if (m_isTower || m_actor.ActorType != PhoenixActorType.Building)
            {
                return;
            }
        }

        if (m_registeredEditEvents)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTicked;
            m_registeredEditEvents = false;
        }
    }

    void ActualizeTransformData()
    {
        // The newest snapshot becomes the start of the blend, so motion continues from where the
        // previous interval ended.
        m_lastPosition = m_nextPosition;
        m_lastRotation = m_nextRotation;
        m_lastDistanceFactor = m_nextDistanceFactor;

        if (m_actor.ActorType == PhoenixActorType.Bullet)
        {
            // Bullets keep the logic position's height plus the horizontal spawn offset, with no
            // terrain lookup.
            m_nextPosition = m_actor.LogicPosition + m_bulletSpawnPointOffset;
        }
        else
        {
            m_nextPosition = GetGroundOffsetPosition(m_actor.LogicPosition);
        }

        m_nextRotation = m_actorBehaviour.Actor.Rotation;
        m_nextDistanceFactor = m_actorBehaviour.Actor.DistanceFactor;

		m_blendTime = 0.0f;
    }

    /// <summary>
    /// Puts x and z at the logic position while keeping the current height, and makes all snapshots
    /// equal so no blend follows; rotation is not changed.
    /// </summary>
    internal void ResetPosition()
    {
        if (m_actorBehaviour != null && m_actorBehaviour.Actor != null)
        {
            if(m_actor == null)
            {
                return;
            }

            transform.position = m_currentPosition = m_nextPosition = m_lastPosition = new Vector3(m_actor.LogicPosition.x, transform.position.y, m_actor.LogicPosition.z);
        }
    }

    Vector3 GetGroundOffsetPosition(Vector3 position)
    {
        PhoenixGameFramworkBehavior framework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        // Positions past the map width use the second terrain; for example, with 40 cells of size
        // 2, any x above 80 uses Terrain1. If that terrain is missing, the height stays as given.
        bool isEnemyPart = position.x > PhoenixGame.CurrentGameData.MapSizeX * PhoenixGame.CurrentGameData.CellSize;

        if (isEnemyPart)
        {
            if (framework.Terrain1 != null)
            {
                position.y = framework.Terrain1.GetHeight(position, isEnemyPart);
            }
        }
        else
        {
            if (framework.Terrain0 != null)
            {
                position.y = framework.Terrain0.GetHeight(position, isEnemyPart);
            }
        }

        return position;
    }
}
