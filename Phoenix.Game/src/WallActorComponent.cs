/*
 * Chooses and rotates one of six wall segment objects from the neighbouring grid walls, and sinks
 * or raises the wall's mesh when friendly units overlap it. Each segment slot holds two variant
 * objects. UpdateWallMesh activates the chosen variant of the chosen segment at a Y rotation and
 * deactivates the others. Start finds the mesh and shadow children and the ActorBehaviour, then
 * Initialize resets them and subscribes to game events. In edit mode it also rolls a random
 * variant and subscribes to creation and selection events, which are dropped on attack mode, on
 * disable, or when the actor is destroyed.
 */
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using System.Collections;

/// <summary>
/// This class handels the mesh changes of the walls.
/// The information is read from the phoenixGridRepresentation and the right connection mesh will be chosen
/// </summary>
public class WallActorComponent : MonoBehaviour
{
    /// <summary>
    /// One variant object of a segment with its chance in percent; only element 0's value is read,
    /// by GetRandomElement.
    /// </summary>
    [System.Serializable]
    public class WallElement
    {
        public GameObject prefab;
        public float propability = 50f;
    }

    [System.Serializable]
    public class WallElementArray
    {
        /// <summary>
        /// UpdateWallMesh uses only indices 0 and 1.
        /// </summary>
        public WallElement[] element = new WallElement[2];
    }

    [SerializeField]
    private WallElementArray[] m_segmentObjects = new WallElementArray[6];

    public WallElementArray[] SegmentObjects
    {
        get
        {
            return m_segmentObjects;
        }
    }

    [SerializeField]
    private AnimationCurve m_hideAnimation = AnimationCurve.EaseInOut(0, 0, 0.25f, -5);

    [SerializeField]
    private AnimationCurve m_showAnimation = AnimationCurve.EaseInOut(0, -5, 0.25f, 0);

    private ActorBehaviour m_actorBehaviour;
    /// <summary>
    /// Variant index kept between calls; it changes only when UpdateWallMesh gets variant true, so
    /// rotations and map loads keep the same look.
    /// </summary>
    private int m_randomIndex;

    private PhoenixActor m_actor;

    private bool m_eventsConnected = false;
    private bool m_editModeEventsConnected = false;

    /// <summary>
    /// Last applied overlap state; each tick compares against it so an animation starts only on a
    /// change.
    /// </summary>
    private bool m_lastUnitAbove;
    /// <summary>
    /// Set while a hide or show animation runs, and it blocks starting another.
    /// </summary>
    private Coroutine m_hideShowCoroutine;
    private GameObject m_internalMesh;
    private GameObject m_internalShadow;


    /// <summary>
    /// Picks a segment and a Y rotation from the neighbour result, optionally rolls a variant, then
    /// shows only that one object.
    /// </summary>
    public void UpdateWallMesh(int gridX, int gridY, bool variant = false)
    {
        var session = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (session.Scene == null)
        {
            return;
        }

        bool[] neighborhood = new bool[4];

        // The returned value selects a case below (1 to 4), and the four flags tell which sides
        // are set; any other value leaves segment 0 at rotation 0.
        var testint = session.Scene.StaticActors.GetNeighborhoodInformation(gridX, gridY, ref neighborhood);

        int rotation = 0;
        int segment = 0;

        if (testint == 1)
        {
            // Use segment 2
            segment = 1;
            // With several flags true, the last matching test wins; flag 2 alone leaves rotation
            // 0.
            if (neighborhood[0])
            {
                rotation = 180;
            }
            if (neighborhood[1])
            {
                rotation = -90;
            }
            if (neighborhood[3])
            {
                rotation = 90;
            }

        }
        // Opposite pairs (0 and 2, or 1 and 3) pick segment 2, rotated 90 for the 1-3 pair; any
        // other pair picks segment 3.
        if (testint == 2)
        {
            // use segment 3 (x) or 4(t)
            if ((neighborhood[0] && neighborhood[2]) || (neighborhood[1] && neighborhood[3]))
            {
                // use segment 3
                segment = 2;
                if (neighborhood[1] && neighborhood[3])
                    rotation = 90;
            }
            else
            {
                // use segment 4
                segment = 3;
                // For segment 3 the pair 1-2 keeps rotation 0. Example: flags 3 and 0 give 180.
                if (neighborhood[2] && neighborhood[3])
                    rotation = 90;
                if (neighborhood[3] && neighborhood[0])
                    rotation = 180;
                if (neighborhood[0] && neighborhood[1])
                    rotation = 270;
            }
        }
        if (testint == 3)
        {
            // With three neighbours, the missing side sets the rotation: 1 gives 90, 2 gives 180,
            // 3 gives 270, and 0 keeps 0.
            segment = 4;
            if (!neighborhood[1])
                rotation = 90;
            if (!neighborhood[2])
                rotation = 180;
            if (!neighborhood[3])
                rotation = 270;
        }
        if (testint == 4)
        {
            // use segment 6
            segment = 5;
        }

        if (variant)
        {
            // choose a random variant
            m_randomIndex = GetRandomElement(segment);
        }

        // The other of the two indices: 1 maps to 0, anything else to 1.
        var notrandomIndex = m_randomIndex == 1 ? 0 : 1;


        // reset all objects and set the prefab at the rotation of the right segment
        for (int i = 0; i < m_segmentObjects.Length; ++i)
        {
            // Each slot's unused variant is hidden below, so after the loop at most one object is
            // active.
            if (m_segmentObjects[i].element[m_randomIndex].prefab != null)
            {
                if (i == segment)
                {
                    m_segmentObjects[i].element[m_randomIndex].prefab.gameObject.SetActive(true);
                    // Only the Y angle is replaced; the object's current X and Z angles are kept.
                    m_segmentObjects[i].element[m_randomIndex].prefab.transform.localRotation = Quaternion.Euler(new Vector3(m_segmentObjects[segment].element[m_randomIndex].prefab.transform.localEulerAngles.x, rotation, m_segmentObjects[segment].element[m_randomIndex].prefab.transform.localEulerAngles.z));
                }
                else if (m_segmentObjects[i].element[m_randomIndex].prefab != null)
                {
                    m_segmentObjects[i].element[m_randomIndex].prefab.gameObject.SetActive(false);
                }
            }

            if (m_segmentObjects[i].element[notrandomIndex].prefab != null)
            {
                m_segmentObjects[i].element[notrandomIndex].prefab.gameObject.SetActive(false);
            }

        }
    }
    
    private int GetRandomElement(int segment)
    {
        // Range(0, 100) on ints yields 0 to 99. Example: propability 50 picks element 0 for rolls
        // 0 to 49 and element 1 for 50 to 99.
        int randomIndex = UnityEngine.Random.Range(0,100);

        // if there is no second prefab return the first vaerint
        if (m_segmentObjects[segment].element[1].prefab == null)
            return 0;

        // if the generated number is below the propability of the first prefab choose it otherwise the second
        return m_segmentObjects[segment].element[0].propability>randomIndex?0:1;
    }

    /// <summary>
    /// Runs on each game tick. A change that arrives while an animation runs is not recorded, so a
    /// later tick picks it up once the coroutine clears its handle.
    /// </summary>
    private void UpdateHidingWhenUnitAbove()
    {
        m_actor = m_actorBehaviour.Actor as PhoenixActor;

        if (m_actor == null)
        {
            return;
        }

        bool isUnitAbove = m_actor.FriendlyActorsOverlapping > 0;

        if (m_lastUnitAbove == isUnitAbove)
        {
            return;
        }

        if (m_hideShowCoroutine != null)
        {
            return;
        }

        m_lastUnitAbove = isUnitAbove;


        if (isUnitAbove)
            m_hideShowCoroutine = StartCoroutine(HideShowCoroutine(m_hideAnimation, true));
        else
            m_hideShowCoroutine = StartCoroutine(HideShowCoroutine(m_showAnimation, false));

    }

    /// <summary>
    /// Drives the mesh's local y along the curve by elapsed time, and the shadow is switched off by
    /// scaling it to zero.
    /// </summary>
    private IEnumerator HideShowCoroutine(AnimationCurve animCurve, bool isHiding)
    {
        if (animCurve == null || animCurve.length == 0)
        {
            // Not enough data to do this animation, exit
            yield break;
        }

        if (m_internalMesh == null)
        {
            // There is no internal mesh to move, exit
            yield break;
        }

        if (m_internalShadow != null && isHiding)
        {
            // Disable shadow immediately if we're hiding
            m_internalShadow.transform.localScale = Vector3.zero;
        }

        // The curve's length is the time of its last key.
        float len = animCurve.keys[animCurve.length - 1].time;
        float start = Time.time;
        float end = Time.time + len;
        float curveTime = start;

        // Each frame sets y from the curve at the seconds since the start, leaving x and z
        // untouched.
        while (Time.time < end)
        {
            curveTime = Time.time - start;

            Vector3 pos = m_internalMesh.transform.localPosition;
            pos.y = animCurve.Evaluate(curveTime);
            m_internalMesh.transform.localPosition = pos;

            yield return null;
        }

        // Make sure the final position is exactly what we expect, even if this coroutine took longer to run than we expected.
        Vector3 finalPos = m_internalMesh.transform.localPosition;
        finalPos.y = animCurve.Evaluate(len);
        m_internalMesh.transform.localPosition = finalPos;

        if (m_internalShadow != null && !isHiding)
        {
            // Show shadow again when we're done if we're unhiding
            m_internalShadow.transform.localScale = Vector3.one;
        }

        m_hideShowCoroutine = null;
    }

    /// <summary>
    /// m_actorBehaviour is first set in Start, so an enable before Start does nothing; later
    /// re-enables reinitialise.
    /// </summary>
    private void OnEnable()
    {
        if (m_actorBehaviour == null)
        {
            return;
        }

        Initialize();
    }

    /// <summary>
    /// Stops a running animation; Initialize puts the mesh back at rest on the next enable.
    /// </summary>
    private void OnDisable()
    {
        if (m_hideShowCoroutine != null)
        {
            StopCoroutine(m_hideShowCoroutine);
            m_hideShowCoroutine = null;
        }
        DettachEvents();
        DettachEditModeEvents();
    }

    /// <summary>
    /// The child lookups use paths relative to this transform; Initialize runs only when an
    /// ActorBehaviour is on the same object.
    /// </summary>
    private void Start()
    {
        m_internalMesh = transform.FindChild("Graphics/Mesh")?.gameObject;
        m_internalShadow = transform.FindChild("Graphics/Mesh/Shadow")?.gameObject;

        m_actorBehaviour = GetComponent<ActorBehaviour>();
        if (m_actorBehaviour != null)
        {
            Initialize();
        }
    }

    /// <summary>
    /// Returns before touching anything if no game instance exists.
    /// </summary>
    private void Initialize()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
        {
            return;
        }

        // Reset mesh position to its original resting
        if (m_internalMesh != null)
        {
            m_internalMesh.transform.localPosition = Vector3.zero;
        }

        if (m_internalShadow != null)
        {
            // Turn back on shadow (in case we hid it before)
            m_internalShadow.transform.localScale = Vector3.one;
        }

        m_lastUnitAbove = false;

        m_actor = m_actorBehaviour.Actor as PhoenixActor;

        AttachEvents();


        // when we are in the edit mode we connect to the events 
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.EditMode)
        {
            // In edit mode the variant is rerolled here.
            UpdateWallMesh(m_actor.PositionOnGridX, m_actor.PositionOnGridY, true);
            ConnectEditModeEvents();
        }
    }

    /// <summary>
    /// The flag keeps repeated Initialize calls from subscribing twice, and it is set only when an
    /// ActorBehaviour is present.
    /// </summary>
    private void AttachEvents()
    {
        if (m_eventsConnected)
        {
            return;
        }

        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
        {
            return;
        }

        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;



        if (m_actorBehaviour != null)
        {
            m_actorBehaviour.Actor.ActorDestroyed += OnActorDestroyed;

            phoenixGame.MapLoaded += OnMapLoaded;
            phoenixGame.GlobalGameStateChanged += OnGameStateChanged;
            phoenixGame.ActorRotated += OnActorRotated;
            phoenixGame.Ticked += Ticked;
            
            m_eventsConnected = true;
        }

    }

    /// <summary>
    /// Returns before unsubscribing if no game instance exists.
    /// </summary>
    private void DettachEvents()
    {
        if (!m_eventsConnected)
        {
            return;
        }

        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (phoenixGame == null)
        {
            return;
        }

        if (m_actorBehaviour != null)
        {
            m_actorBehaviour.Actor.ActorDestroyed -= OnActorDestroyed;

            phoenixGame.MapLoaded -= OnMapLoaded;
            phoenixGame.GlobalGameStateChanged -= OnGameStateChanged;
            phoenixGame.ActorRotated -= OnActorRotated;
            phoenixGame.Ticked -= Ticked;

            m_eventsConnected = false;
        }

    }

    private void Ticked()
    {
        UpdateHidingWhenUnitAbove();
    }

    /// <summary>
    /// Reacts only when this wall's own actor is unselected, and rebuilds without rerolling the
    /// variant.
    /// </summary>
    private void OnActorSelected(PhoenixActor actorTargeted, bool first, bool unselect = false)
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }
        if (unselect)
        {
            if (actorTargeted != null && m_actor != null && actorTargeted.UniqueId == m_actor.UniqueId)
            {
                UpdateWallMesh(m_actor.PositionOnGridX, m_actor.PositionOnGridY);
            }
        }
    }

    private void OnActorRotated(PhoenixActor actor)
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }

        if (actor != null && m_actor != null && actor.UniqueId == m_actor.UniqueId)
        {
            UpdateWallMesh(m_actor.PositionOnGridX, m_actor.PositionOnGridY);
        }
    }

    /// <summary>
    /// Drops every subscription so the destroyed actor's component stops reacting to game events.
    /// </summary>
    private void OnActorDestroyed()
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }

        DettachEvents();
        DettachEditModeEvents();
        m_actor = null;
    }

    /// <summary>
    /// On any actor creation this wall recomputes its shape and rerolls its variant.
    /// </summary>
    private void OnActorCreated(PhoenixActor actorCreated, bool p)
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null)
        {
            return;
        }

        if (m_actor != null)
        {
            UpdateWallMesh(m_actor.PositionOnGridX, m_actor.PositionOnGridY,true);
        }
    }

    /// <summary>
    /// Recomputes the shape without a reroll, and subscribes to edit-mode events if the game is in
    /// edit mode.
    /// </summary>
    private void OnMapLoaded()
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null || m_actor == null)
        {
            return;
        }

        UpdateWallMesh(m_actor.PositionOnGridX, m_actor.PositionOnGridY);

        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.EditMode)
        {
            ConnectEditModeEvents();
        }
    }

    /// <summary>
    /// Only attack mode removes the edit-mode subscriptions; other states leave them in place.
    /// </summary>
    private void OnGameStateChanged(PhoenixGame.GameState state)
    {
        if (state == PhoenixGame.GameState.AttackMode)
        {
            DettachEditModeEvents();
        }
    }
    
    private void DettachEditModeEvents()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
        {
            return;
        }

        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_editModeEventsConnected && phoenixGame != null)
        {
            phoenixGame.ActorCreated -= OnActorCreated;
            phoenixGame.ActorSelected -= OnActorSelected;

            m_editModeEventsConnected = false;
        }
    }

    /// <summary>
    /// The flag keeps the creation and selection handlers from being added twice.
    /// </summary>
    private void ConnectEditModeEvents()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
        {
            return;
        }

        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (!m_editModeEventsConnected && phoenixGame != null)
        {
            phoenixGame.ActorCreated += OnActorCreated;
            phoenixGame.ActorSelected += OnActorSelected;

            m_editModeEventsConnected = true;
        }
    }

}
