/*
 * A Unity component that moves a camera rig over the ground plane at height zero. It handles drag
 * panning with inertia, mouse-wheel, buffered and pinch zoom within mode-dependent height limits,
 * screen-edge panning, timed centering on world points, a 180-degree flip of the parent for
 * defending replays, and a tilted move-mode view. Update does the per-frame work: zoom first, then
 * panning, then shifting the rig so map corners stay inside the screen margins. The flags
 * m_isCenteringOnPoint and m_changingMoveModeView are shared between Update, the event handlers
 * and the coroutines, and they block new centering and drags while a transition runs. Start
 * subscribes to game events and OnDestroy unsubscribes from them.
 */
using UnityEngine;
using System.Collections;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class InGameCameraBehaviour : MonoBehaviour
{
    /// <summary>
    /// Callback run when a centering finishes, whether instant or animated.
    /// </summary>
    public delegate void CenterCameraEndedDelegate();

    [SerializeField]
    private bool m_isAnimated;

    [SerializeField]
    private Animator m_animator;

    /// <summary>
    /// Layer mask passed to the UI-under-pointer check, so wheel input over these layers does not
    /// zoom.
    /// </summary>
    [SerializeField]
    private LayerMask m_zoomingBlokers = 0;

    /// <summary>
    /// Multiplies the screen-normalised distance between two touches. This scales how strongly a
    /// pinch zooms.
    /// </summary>
    [SerializeField]
    private float m_pinchSensitivity = 1f;

    /// <summary>
    /// Battle height limits, in world units. They apply in AttackMode and ReplayMode; every other
    /// state uses the edit limits below.
    /// </summary>
    [SerializeField]
    private float m_battleMinY = 15f;
    [SerializeField]
    private float m_battleMaxY = 45f;
    [SerializeField]
    private float m_editMinY = 15f;
    [SerializeField]
    private float m_editMaxY = 45f;
    /// <summary>
    /// The four margins are screen fractions. Clamping keeps map corners from crossing them, and
    /// edge panning ramps its strength up between each margin and the screen border.
    /// </summary>
    [Range(0f, 1f)]
    [SerializeField]
    private float m_percentLeftMargin = 0.1f;
    [Range(0f, 1f)]
    [SerializeField]
    private float m_percentRightMargin = 0.9f;
    [Range(0f, 1f)]
    [SerializeField]
    private float m_percentTopMargin = 0.9f;
    [Range(0f, 1f)]
    [SerializeField]
    private float m_percentBottomMargin = 0.1f;
    [SerializeField]
    private AnimationCurve m_cameraCenteringCurve = AnimationCurve.EaseInOut(0,0,1,1);

    /// <summary>
    /// Pose recorded by SyncCameraPositionWithAnimator. Update applies it on the first frame the
    /// animator no longer drives the transform.
    /// </summary>
    bool m_needSync = false;
    Vector3 m_syncPosition;
    Quaternion m_syncRotation;

    /// <summary>
    /// Pan offset in world x and z for each frame; its y holds world z. It is set by dragging or
    /// edge panning and decays afterwards as inertia.
    /// </summary>
    Vector2 m_dragingVelocity = Vector2.zero;
    Camera m_camera;
    bool m_draging;
    float m_lastPinchLength = 0f;
    /// <summary>
    /// Unit direction from the ground point under the cursor to the camera. Zoom moves along it,
    /// and it is only refreshed while scrolling.
    /// </summary>
    Vector3 m_lastZoomVector = Vector3.zero;
    float m_scroll;
    Vector3 m_mousePos;
    /// <summary>
    /// Drag anchors: the ground point under the cursor and the rig position on the last drag frame.
    /// </summary>
    Vector3 m_lastWorldPos;
    Vector3 m_lastCamdPos;
    bool m_controlEnabled = false;

    /// <summary>
    /// World units per second removed from the pan velocity's length once a drag has ended.
    /// </summary>
    [SerializeField]
    [Range(0, 1)]
    float m_velocityAttenuationFactor = 1f;

    float m_velocityFactor = 1f;
    public float m_zoomOut = 0f;

    public bool HandlingEdges;

    bool m_wasBuilding;
    public bool Animated
    {
        get { return m_isAnimated; }
        set { m_isAnimated = value; }
    }

    public bool ControlEnabled
    {
        get
        {
            // Any open pop-up disables control, whatever value was last assigned.
            return !UIBehaviour.AnyPopUpOpened() && m_controlEnabled;
        }

        set { m_controlEnabled = value; }
    }

    public float ScrollBuffer { get; set; }

    [SerializeField]
    float m_initialReplayHeight = 100;

    [SerializeField]
    private bool m_debugBoundaries;

    void Start()
    {
        // The starting rotation becomes the rotation that leaving move mode returns to.
        m_baseRotation = transform.rotation;
        m_baseDirection = m_baseRotation * Vector3.back;
        ControlEnabled = true;
        InputSystemBehaviour.SetOnDragReceiver(OnMapDrag);
        m_camera = gameObject.GetComponentInChildren<Camera>();

        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameStateChanged += OnGameStateChanged;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleWarmUpStart += OnBattleWarmUpStart;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleWarmUpStopped += OnBattleWarmUpStopped;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SetMoveMode += OnMoveMode;
        }
    }

    void OnBattleWarmUpStart()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null || TutorialEngine.Instance.IsTutorial)
            return;

        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        float tileSize = gameInstance.Map.CellSize;
        // Example: Width 40, Height 30, CellSize 2 gives an instant jump to (20, 0, 24). The 2.5 s
        // pan below then goes to x 52. That second call is not blocked, because an instant
        // centering never sets m_isCenteringOnPoint.
        Vector3 centeringPoint = new Vector3((float)gameInstance.Map.Width * 0.25f * tileSize, 0.0f, (float)gameInstance.Map.Height * 0.4f * tileSize);
        CenterCameraOnPoint(centeringPoint);

        // In a defending replay the rig is also placed at m_initialReplayHeight, clamped to the
        // battle limits, before the pan starts.
        if (m_invertedCamera)
            SetPosition(new Vector3(centeringPoint.x, m_initialReplayHeight, centeringPoint.z));

        Vector3 centeringPoint2 = new Vector3((float)gameInstance.Map.Width * 0.65f * tileSize, 0.0f, (float)gameInstance.Map.Height * 0.40f * tileSize);
        CenterCameraOnPoint(centeringPoint2, 2.5f);
    }

    void OnBattleWarmUpStopped()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null || TutorialEngine.Instance.IsTutorial)
            return;

        // This stops every coroutine on this behaviour, including a move-mode transition. The flags
        // are cleared by hand because a stopped coroutine never reaches its own reset.
        StopAllCoroutines();
        // Clearing m_changingMoveModeView here also lets drags and centering resume.
        m_isCenteringOnPoint = false;
        m_centeringCameraCoroutine = null;
        m_changingMoveModeView = false;
    }

    public IEnumerator OnBattleWarmUpFinishing(CinematicBehaviour parent)
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null || TutorialEngine.Instance.IsTutorial)
            yield break;

        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        float tileSize = gameInstance.Map.CellSize;
        Vector3 centeringPoint = new Vector3((float)gameInstance.Map.Width * 0.5f * tileSize, 0.0f, (float)gameInstance.Map.Height * 0.4f * tileSize);
        // If the warm-up pan is still running, CenterCameraOnPoint refuses this call.
        // WaitForSeconds uses scaled time, while the centering uses unscaled time.
        CenterCameraOnPoint(centeringPoint, 1f);

        yield return new WaitForSeconds(1);
        parent.FinishWarmUpAnimationAndStartBattle();
    }

    void OnDestroy()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameStateChanged -= OnGameStateChanged;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleWarmUpStart -= OnBattleWarmUpStart;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleWarmUpStopped -= OnBattleWarmUpStopped;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SetMoveMode -= OnMoveMode;
        }
    }

    void OnMapDrag()
    {
        // Two or more touches belong to HandlePinchZoom, so they do not pan.
        if (Input.touchCount > 1)
        {
            return;
        }

        if (!ControlEnabled || m_changingMoveModeView)
        {
            return;
        }

        if (!m_draging)
        {
            // Only the first frame of a drag records the anchors. Later frames refresh them at the
            // end of Update.
            UpdateLastPositions();
        }

        m_draging = true;
    }

    void OnGameStateChanged(PhoenixGame.GameState state)
    {
        if (state == PhoenixGame.GameState.AttackMode || state == PhoenixGame.GameState.ReplayMode)
        {
            InputSystemBehaviour.SetOnDragReceiver(OnMapDrag);
        }

        // The view is inverted only in a replay where the player is defending. Every other state
        // restores the regular rotation.
        if (state == PhoenixGame.GameState.ReplayMode)
            m_invertedCamera = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ReplaysManager.IsDefending;
        else
            m_invertedCamera = false;

        if (m_invertedCamera)
            InvertCamera();
        else
            SetRegularCamera();
    }

    private void InvertCamera()
    {
        // Rotates the parent, not this rig, by 180 degrees about the vertical axis. Without a
        // parent nothing changes.
        var tr = this.transform.parent;
        if (tr != null)
            tr.rotation = Quaternion.Euler(0f, 180f, 0f);
    }

    private void SetRegularCamera()
    {
        var tr = this.transform.parent;
        if (tr != null)
            tr.rotation = Quaternion.Euler(0f, 0f, 0f);
    }

    IEnumerator CenterCameraOnPointCoroutine(Vector3 translation, float duration, CenterCameraEndedDelegate endDelegate = null)
    {
        m_isCenteringOnPoint = true;

        // Unscaled time keeps the pan running while the time scale is zero.
        float timeStart = Time.unscaledTime;        
        Vector3 startPosition = transform.position;

        while (Time.unscaledTime - timeStart < duration)
        {
            float intensity = ((Time.unscaledTime - timeStart) / duration);
            intensity = m_cameraCenteringCurve.Evaluate(intensity);
            // The translation is scaled by the eased fraction and only x and z move, so zoom
            // height set by Update in the meantime is kept.
            transform.position = new Vector3(startPosition.x + (translation.x * intensity), transform.position.y, startPosition.z + (translation.z * intensity));

            yield return new WaitForEndOfFrame();
        }

        // The loop can end before the curve reaches 1, so the rig snaps to the exact end position.
        transform.position = new Vector3(startPosition.x + translation.x, transform.position.y, startPosition.z + translation.z);

        // The flags are cleared before the callback, so the callback can start another centering.
        m_isCenteringOnPoint = false;
        m_centeringCameraCoroutine = null;

        if (endDelegate != null)
        {
            endDelegate();
        }
    }

    public void CenterCameraOnPoint(Vector3 point, float timeInSec = 0f, CenterCameraEndedDelegate endDelegate = null)
    {
        // While a centering or move-mode transition runs, the call is dropped and endDelegate is
        // never called.
        if (m_isCenteringOnPoint || m_changingMoveModeView)
        {
            return;
        }

        Vector3 translation = GetTranslationVector(point);
        // A zero translation returns without calling endDelegate. This happens when the rig is
        // already centred or when the screen-centre ray misses the ground.
        if (translation == Vector3.zero)
        {
            return;
        }

        if (timeInSec > 0)
        {
            m_centeringCameraCoroutine = StartCoroutine(CenterCameraOnPointCoroutine(translation, timeInSec, endDelegate));
        }
        else
        {
            // A duration of zero or less moves the rig instantly and calls endDelegate in the same
            // call.
            transform.position = new Vector3(transform.position.x + translation.x, transform.position.y, transform.position.z + translation.z);

            if (endDelegate != null)
            {
                endDelegate();
            }
        }
    }

    public Vector3 GetTranslationVector(Vector3 point)
    {
        Plane plane = new Plane(new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f));

        float distanceToPoint = 0f;
        // Uses Camera.main, not m_camera, to cast through the middle of the screen.
        Ray ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
        if (plane.Raycast(ray, out distanceToPoint))
        {
            Vector3 pointInWorld = ray.GetPoint(distanceToPoint);
            // Example: the centre ray hits (10, 0, 5) and point is (14, 0, 5), so the result is
            // (4, 0, 0). Callers use only x and z.
            return point - pointInWorld; // translation of caller
        }
        return Vector3.zero;
    }

    public void SetPosition(Vector3 point)
    {
        // Places the rig on the ground at the point's x and z first. The forward offset below then
        // lifts it.
        transform.position = new Vector3(point.x, 0f, point.z);

        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        float maxY = m_editMaxY;
        float minY = m_editMinY;
        if (gameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode || 
            gameInstance.GlobalGameState == PhoenixGame.GameState.ReplayMode)
        {
            maxY = m_battleMaxY;
            minY = m_battleMinY;
        }
        var y = Mathf.Clamp(point.y, minY, maxY);

        // Moving along forward by y / forward.y makes the height exactly y while the view axis
        // still meets the ground at (x, z). Example: forward.y is -0.5 and y is 30, so the rig
        // moves 60 units back. forward.y must not be zero.
        transform.position += this.transform.forward * (y / this.transform.forward.y);
    }

    public void SetupForDemoMode()
    {
        Vector3 position = Vector3.zero;
        // x is the full map width and z is half the depth, both in world units; the height is the
        // battle maximum.
        position.x = PhoenixGame.CurrentGameData.CellSize * PhoenixGame.CurrentGameData.MapSizeX;
        position.z = PhoenixGame.CurrentGameData.CellSize * PhoenixGame.CurrentGameData.MapSizeY * 0.5f;
        Vector3 midPosition = position;

        midPosition += this.transform.forward * (m_battleMaxY / this.transform.forward.y);

        transform.position = midPosition;
    }

    void StopCenteringCameraCoroutine()
    {
        if (m_centeringCameraCoroutine != null)
        {
            // Only a centering started with a duration keeps a handle here, so instant centerings
            // are never affected.
            StopCoroutine(m_centeringCameraCoroutine);
            m_isCenteringOnPoint = false;
            m_centeringCameraCoroutine = null;
        }
    }

    #region Update fragments



    void Update()
    {
        var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null)
        {
            return;
        }

        // While the animator is enabled it owns the transform, and no input is processed.
        if (m_animator != null && m_animator.enabled)
        {
            return;
        }

        if (m_needSync)
        {
            transform.position = m_syncPosition;
            transform.rotation = m_syncRotation;
            m_needSync = false;
        }

        // Mouse release or lost control ends a drag. Any velocity left over carries on as inertia.
        if (Input.GetMouseButtonUp(0) || !ControlEnabled)
        {
            m_draging = false;
        }

        m_scroll = Input.GetAxis("Mouse ScrollWheel");
        // Wheel input over a UI object is discarded when control is enabled or a blocker is under
        // the pointer. The next check zeroes it anyway when control is disabled.
        if (m_scroll != 0 && UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            // Check if scroll is done on blocker
            if (ControlEnabled || InputSystemBehaviour.CheckIfAnyUIUnderPointer(Input.mousePosition, m_zoomingBlokers.value))
                m_scroll = 0;
        }

        if (!ControlEnabled)
        {
            m_scroll = 0;
        }

        // Buffered scroll is used only when there is no live wheel input. It zooms about the
        // screen centre and is consumed once.
        if (m_scroll == 0 && ScrollBuffer != 0)
        {
            m_scroll = ScrollBuffer;
            ScrollBuffer = 0;
            m_mousePos.x = Screen.width * 0.5f;
            m_mousePos.y = Screen.height * 0.5f;
        }
        else
        {
            m_mousePos = Input.mousePosition;
        }

        // A two-finger pinch overwrites m_scroll and m_mousePos before the height limits are
        // applied.
        HandlePinchZoom();

        float maxY = m_editMaxY;
        float minY = m_editMinY;
        if (gameInstance.GlobalGameState == PhoenixGame.GameState.AttackMode ||
            gameInstance.GlobalGameState == PhoenixGame.GameState.ReplayMode)
        {
            maxY = m_battleMaxY;
            minY = m_battleMinY;
        }
        // Zooming further in below the minimum height, or further out above the maximum, is
        // cancelled.
        if (m_camera.transform.position.y < minY && m_scroll > 0)
        {
            m_scroll = 0;
        }

        if (m_camera.transform.position.y > maxY && m_scroll < 0)
        {
            m_scroll = 0;
        }

        Ray ray = Camera.main.ScreenPointToRay(m_mousePos);

        Plane plane = new Plane(new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f));


        Vector3 pointInWorld = Vector3.zero;
        float distanceToPoint = -1f;
        if (plane.Raycast(ray, out distanceToPoint))
        {
            pointInWorld = ray.GetPoint(distanceToPoint);

            //zooming

            Vector3 posBeforeZoom = transform.position;

            // Positive scroll moves toward the cursor, because the zoom vector points from the
            // ground up to the camera. Each scroll unit moves 25 world units.
            transform.position += m_lastZoomVector * -m_scroll * 25f;
            if (transform.position.y < minY || transform.position.y > maxY)
            {
                float newYFromLimits = Mathf.Clamp(transform.position.y, minY, maxY);
                // The rig goes back to its pre-zoom position and steps along the zoom vector by
                // the height gap to the limit. Example: y 20, limit 15, vector y 0.8 gives y 16.
                transform.position = posBeforeZoom + (newYFromLimits - posBeforeZoom.y) * m_lastZoomVector;
            }

            // The direction is measured after the move, using the child camera's position.
            Vector3 currentZoomVector = (m_camera.transform.position - pointInWorld).normalized;

            // Without scrolling the old direction is kept, so the first scroll after a pause uses
            // the direction from the last zoom. The check on zero only seeds it on the first
            // frame.
            if (m_scroll != 0 || m_lastZoomVector.sqrMagnitude == 0)
            {
                m_lastZoomVector = currentZoomVector;
            }
        }

        Vector3 newPosition = transform.position;

        if (m_draging)
        {
            // A drag cancels a running timed centering.
            StopCenteringCameraCoroutine();

            ray = Camera.main.ScreenPointToRay(m_mousePos);

            if (plane.Raycast(ray, out distanceToPoint))
            {
                Vector3 newMousPosInWorld = ray.GetPoint(distanceToPoint);

                // The offset is how far the cursor's ground point moved since the last drag frame,
                // reversed, so the ground appears to follow the finger. Its length is capped at 3
                // units per frame.
                m_dragingVelocity.x = (m_lastWorldPos.x - newMousPosInWorld.x);
                m_dragingVelocity.y = (m_lastWorldPos.z - newMousPosInWorld.z);

                m_dragingVelocity = Vector3.ClampMagnitude(m_dragingVelocity, 3f);
            }

            // Rebuilt from the rig position on the last drag frame. The anchors are refreshed at
            // the end of Update.
            newPosition = m_lastCamdPos + new Vector3(m_dragingVelocity.x, 0f, m_dragingVelocity.y);
        }
        else
        {
            // With edge handling on, this replaces the velocity every frame. With the mouse away
            // from the edges it resets the velocity to zero, so there is no inertia.
            HandleEdges();

            newPosition.x += m_dragingVelocity.x * m_velocityFactor;
            newPosition.z += m_dragingVelocity.y * m_velocityFactor;

            // Example: speed 2, attenuation 1 and 0.02 s frames take 0.02 off each frame, so the
            // rig stops after about 100 frames. A step that would overshoot sets the velocity to
            // zero instead.
            Vector2 attenuationVector = m_dragingVelocity.normalized * Time.unscaledDeltaTime * m_velocityAttenuationFactor;
            if (attenuationVector.sqrMagnitude < m_dragingVelocity.sqrMagnitude)
            {
                m_dragingVelocity -= attenuationVector;
            }
            else
            {
                m_dragingVelocity = Vector2.zero;
            }
        }

        // Without a map there is no clamping, and drag anchors are not refreshed this frame.
        if (gameInstance.Map == null)
            return;

        bool needCorectX = false;
        Vector3 pointForClamp;
        Vector3 pointInScreenSpace;
        Vector3 pointInubrickSpace;

        // Edit and preview modes clamp to half the map width; battle states use the full width.
        bool isLobby = gameInstance.GlobalGameState == PhoenixGame.GameState.EditMode ||
            gameInstance.GlobalGameState == PhoenixGame.GameState.PreviewMode;

        // Each of the four checks uses a different map corner. The inverted view swaps them,
        // because the parent is turned 180 degrees.
        pointInubrickSpace = m_invertedCamera 
            ? new Vector3(((isLobby ? 0.5f : 1f) * gameInstance.Map.Width) * gameInstance.Map.CellSize, 0, 0) 
            : new Vector3(0, 0, gameInstance.Map.Height * gameInstance.Map.CellSize);

        pointInScreenSpace = m_camera.WorldToScreenPoint(pointInubrickSpace);

        //Check visibility in view port
        if (pointInScreenSpace.z > 0 && pointInScreenSpace.x > m_percentLeftMargin * Screen.width)
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(m_percentLeftMargin * Screen.width, pointInScreenSpace.y));
            pointForClamp = pointInubrickSpace;
            CustomClamp(ray, ref newPosition, pointForClamp);
            needCorectX = true;
        }

        // The position is applied after each check so the next projection uses the corrected rig.
        transform.position = newPosition;

        pointInubrickSpace = m_invertedCamera
            ? new Vector3(0, 0, gameInstance.Map.Height * gameInstance.Map.CellSize)
            : new Vector3(((isLobby ? 0.5f : 1f) * gameInstance.Map.Width) * gameInstance.Map.CellSize, 0, 0);

        pointInScreenSpace = m_camera.WorldToScreenPoint(pointInubrickSpace);

        //Check visibility in view port
        if (pointInScreenSpace.z > 0 && !needCorectX && pointInScreenSpace.x < m_percentRightMargin * Screen.width)
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(m_percentRightMargin * Screen.width, pointInScreenSpace.y));
            pointForClamp = pointInubrickSpace;
            CustomClamp(ray, ref newPosition, pointForClamp);
            needCorectX = true;
        }

        transform.position = newPosition;

        bool needCorectY = false;

        pointInubrickSpace = m_invertedCamera
            ? new Vector3(0, 0, 0)
            : new Vector3(((isLobby ? 0.5f : 1f) * gameInstance.Map.Width) * gameInstance.Map.CellSize, 0, gameInstance.Map.Height * gameInstance.Map.CellSize);

        pointInScreenSpace = m_camera.WorldToScreenPoint(pointInubrickSpace);
        //Check visibility in view port
        if (pointInScreenSpace.z > 0 && pointInScreenSpace.y < m_percentTopMargin * Screen.height)
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(pointInScreenSpace.x, m_percentTopMargin * Screen.height));
            pointForClamp = pointInubrickSpace;
            CustomClamp(ray, ref newPosition, pointForClamp);
            needCorectY = true;
        }

        transform.position = newPosition;

        pointInubrickSpace = m_invertedCamera
            ? new Vector3(((isLobby ? 0.5f : 1f) * gameInstance.Map.Width) * gameInstance.Map.CellSize, 0, gameInstance.Map.Height * gameInstance.Map.CellSize)
            : new Vector3(0, 0, 0);

        pointInScreenSpace = m_camera.WorldToScreenPoint(pointInubrickSpace);
        //Check visibility in view port
        if (pointInScreenSpace.z > 0 && !needCorectY && pointInScreenSpace.y > m_percentBottomMargin * Screen.height)
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(pointInScreenSpace.x, m_percentBottomMargin * Screen.height));
            pointForClamp = pointInubrickSpace;
            CustomClamp(ray, ref newPosition, pointForClamp);
            needCorectY = true;
        }

        transform.position = newPosition;

        if (m_draging)
        {
            UpdateLastPositions();
        }
    }

    private void HandleEdges()
    {
        if (!HandlingEdges)
            return;

        // Pixel edges that give a fixed direction. When edge handling is on, the proportional
        // values computed below replace them.
        float leftEdge = 1f;
        float downEdge = 1f;
        float rightEdge = Screen.width - 2f;
        float upEdge = Screen.height - 2f;

        float leftBoundary = 1f;
        float bottomBoundary = 1f;
        float rightBoundary = 1f;
        float topBoundary = 1f;

        //Deciding direction
        float leftRight = 0;
        float upDown = 0;

        if (Input.mousePosition.x <= leftEdge)
        {
            leftRight = -1;
        }

        if (Input.mousePosition.x >= rightEdge)
        {
            leftRight = 1;
        }

        if (Input.mousePosition.y >= upEdge)
        {
            upDown = 1;
        }
        if (Input.mousePosition.y <= downEdge)
        {
            upDown = -1;
        }

        if (HandlingEdges)
        {
            //Calculate offset - how strong change should be
            leftBoundary = m_percentLeftMargin * Screen.width;
            bottomBoundary = m_percentBottomMargin * Screen.height;
            rightBoundary = (1f - m_percentRightMargin) * Screen.width;
            topBoundary = (1f - m_percentTopMargin) * Screen.height;

            // Strength rises linearly from 0 at the margin to 1 at the screen border. Example:
            // width 1000, left margin 0.1, mouse x 25 gives 0.75. With right margin 0.9 and mouse
            // x 950 it gives 0.5.
            float distanceToLeftBoundary = 1f - Mathf.Clamp01((Input.mousePosition.x) / leftBoundary);
            float distanceToBottomBoundary = 1f - Mathf.Clamp01((Input.mousePosition.y) / bottomBoundary);
            float distanceToRightBoundary = Mathf.Clamp01((Input.mousePosition.x - Screen.width + rightBoundary) / rightBoundary);
            float distanceToTopBoundary = Mathf.Clamp01((Input.mousePosition.y - Screen.height + topBoundary) / topBoundary);

            leftRight = -distanceToLeftBoundary + distanceToRightBoundary;
            upDown = -distanceToBottomBoundary + distanceToTopBoundary;
        }

        Vector2 forward = new Vector2(Camera.main.transform.forward.x, Camera.main.transform.forward.z);
        // This vector is forward turned 90 degrees to screen-left, so it is subtracted to pan
        // right when leftRight is positive. The camera's tilt scales both vectors.
        Vector2 right = new Vector2(-forward.y, forward.x);

        //Changing drag velocity
        m_dragingVelocity = forward * upDown - right * leftRight;
    }

    void UpdateLastPositions()
    {
        // Uses the live mouse position, not the pinch midpoint. If the ray misses the ground, the
        // old anchors stay.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        Plane plane = new Plane(new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f));

        float distanceToPoint = -1f;
        if (plane.Raycast(ray, out distanceToPoint))
        {
            m_lastWorldPos = ray.GetPoint(distanceToPoint);
            m_lastCamdPos = transform.position;
        }
    }

    void CustomClamp(Ray ray, ref Vector3 position, Vector3 pointInWorld)
    {
        Plane plane = new Plane(new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f));

        float distanceToPoint = -1f;
        if (plane.Raycast(ray, out distanceToPoint))
        {
            Vector3 intersectionPoint = ray.GetPoint(distanceToPoint);

            // Both points lie on the ground, so the shift is horizontal. It moves the ground hit
            // of the margin ray onto the map corner.
            Vector3 diff = pointInWorld - intersectionPoint;
            position += diff;
        }
    }

    void HandlePinchZoom()
    {
        if (Input.touchCount == 2 && ControlEnabled)
        {
            Vector2 lastTouch0 = Input.touches[0].position;
            Vector2 lastTouch1 = Input.touches[1].position;

            // Normalising by screen size makes a pinch zoom the same amount at any resolution.
            lastTouch0.x /= Screen.width;
            lastTouch0.y /= Screen.height;

            lastTouch1.x /= Screen.width;
            lastTouch1.y /= Screen.height;

            float newLength = (lastTouch0 - lastTouch1).magnitude * m_pinchSensitivity;

            // The first frame of a pinch only sets the baseline, so it gives zero scroll.
            if (m_lastPinchLength == 0)
            {
                m_lastPinchLength = newLength;
            }

            // Example: the distance grows from 0.30 to 0.35 with sensitivity 1, giving scroll
            // 0.05, a 1.25-unit zoom toward the midpoint of the touches.
            m_scroll = (newLength - m_lastPinchLength);
            m_mousePos = Input.touches[0].position + (Input.touches[1].position - Input.touches[0].position) * 0.5f;

            m_lastPinchLength = newLength;
        }
        else
        {
            // Resetting here makes the next pinch start from a fresh baseline.
            m_lastPinchLength = 0f;
        }
    }

    #endregion Update fragments

    void OnDrawGizmosSelected()
    {
    }

    public void SyncCameraPositionWithAnimator()
    {
        // Call this before handing control back from the animator. Update restores this pose on
        // its first frame after the animator is disabled.
        m_syncPosition = transform.position;
        m_syncRotation = transform.rotation;
        m_needSync = true;
    }

    #region Move Mode

    [SerializeField]
    float m_moveModeSwitchTime = 1f;
    /// <summary>
    /// Euler angles of the move-mode view. Only x is also used as the pitch difference when working
    /// out the transition pivot.
    /// </summary>
    [SerializeField]
    Vector3 m_moveModeRotation;
    [SerializeField]
    AnimationCurve m_cameraMoveModeCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);

    /// <summary>
    /// True while ChangeCameraView runs; it blocks drags and centering.
    /// </summary>
    private bool m_changingMoveModeView;

    [SerializeField]
    private bool m_useMoveModeCamera = true;

    private Quaternion m_baseRotation;
    private Vector3 m_baseDirection;

    private void OnMoveMode(bool isMoveMode)
    {
        if (!m_useMoveModeCamera)
        {
            return;
        }

        // A repeated notification for the current mode is ignored.
        if (isMoveMode == m_isMoveMode)
        {
            return;
        }

        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null)
            return;

        Vector3 brickCenter = new Vector3(0.5f * gameInstance.Map.Width * gameInstance.Map.CellSize, 0, gameInstance.Map.Height * gameInstance.Map.CellSize);
        // The pivot is the first selected object. With nothing selected, it is the last building
        // position if move mode was entered with a shop building, otherwise the far-centre of the
        // map.
        Vector3 point = gameInstance.Selection.Count > 0 ? gameInstance.Selection[0].Position : (m_wasBuilding ? UIEditModeBehaviour.Instance.LastBuildingPosition : brickCenter);

        if (isMoveMode)
        {
            if (gameInstance.Selection.Count == 0)
            {
                point = UIEditModeBehaviour.Instance.ShopBuilding?.transform?.position ?? (brickCenter);
            }
     
            // Records whether a shop building existed on entry, so that leaving can pivot on its
            // last position. That pivot is chosen before the flag is cleared.
            m_wasBuilding = UIEditModeBehaviour.Instance.ShopBuilding != null;
        }
        else
        {
            m_wasBuilding = false;
        }

        StopCenteringCameraCoroutine();
        StartCoroutine(ChangeCameraView(isMoveMode, point));

        m_isMoveMode = isMoveMode;
    }

    private IEnumerator ChangeCameraView(bool isMoveMode, Vector3 point)
    {
        Quaternion targetRotation = isMoveMode ? Quaternion.Euler(m_moveModeRotation) : m_baseRotation;
        Quaternion currentRotation = transform.rotation;

        m_changingMoveModeView = true;

        Vector3 startPosition = transform.position;
        // Rotates about the pivot by the pitch difference only to find the end position; the pose
        // is restored right after. Example: 60 versus 45 degrees rotates by +15 on entry and -15
        // on exit.
        transform.RotateAround(point, transform.right, (m_moveModeRotation.x - m_baseRotation.eulerAngles.x) * (isMoveMode ? 1 : -1));
        Vector3 transitionPosition = transform.position;
        // The end height is taken from the local y after the trial rotation.
        transitionPosition.y = transform.localPosition.y;

        transform.rotation = currentRotation;
        transform.position = startPosition;
        
        float transferTimer = 0f;
        while (transferTimer <= 1f)
        {
            // Uses scaled delta time, unlike centering. A switch time of zero finishes in one
            // frame.
            transferTimer += Time.deltaTime / m_moveModeSwitchTime;
            float intensity = Mathf.Clamp01(transferTimer);
            // Rotation follows the easing curve and position moves linearly. On the last pass the
            // timer is clamped to 1, so both reach their targets.
            transform.rotation = Quaternion.Lerp(currentRotation, targetRotation, m_cameraMoveModeCurve.Evaluate(intensity));
            transform.position = Vector3.Lerp(startPosition, transitionPosition, intensity);
            yield return new WaitForEndOfFrame();
        }
        
        m_changingMoveModeView = false;
    }

    private bool m_isMoveMode;

    bool m_isCenteringOnPoint;

    Coroutine m_centeringCameraCoroutine;

    /// <summary>
    /// True only in a defending replay. It selects the flipped parent rotation, the swapped clamp
    /// corners, and the replay start height.
    /// </summary>
    private bool m_invertedCamera;

    #endregion
}
