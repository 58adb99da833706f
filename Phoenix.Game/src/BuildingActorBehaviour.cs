/*
 * Drives the scene-side visuals of a building actor. A world-space canvas above the building shows
 * a bunker's current wave unit with a rarity-coloured frame, a localized helper-action label and a
 * bunker warning icon; selection adds movement arrows, an attack-range display, a circular context
 * menu and a name/level plate; attacks spawn a shot effect. OnEnable runs Init, which subscribes
 * to actor and game events and picks the set by whether the game was in edit mode. CleanUp, from
 * OnDisable or actor destruction, removes that same set using the stored flag. Most handlers
 * funnel into ShowUnitIconOrHelperActionOverBuilding, which rereads the game state and rebuilds
 * the canvas content.
 */
using System.Collections;
using Actor = DalviVan.Actor.Actor;
using PhoenixGame = Phoenix.PhoenixGame;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;
using Phoenix;
using Time = UnityEngine.Time;
using LocalizationKit;
using DalviVan;
using System;

/// <summary>
/// The required components are added by Unity with this behaviour; ResetPosition looks up
/// MovingActorComponent and quietly skips it when absent.
/// </summary>
[RequireComponent(typeof(MovingActorComponent))]
[RequireComponent(typeof(AnimatorActorComponent))]
[RequireComponent(typeof(TeamColorActorComponent))]
[RequireComponent(typeof(HealthBarActorComponent))]
[RequireComponent(typeof(FogOfWarActorComponent))]
public class BuildingActorBehaviour : ActorBehaviour
{
    /// <summary>
    /// Height in local units at which CreateBuildingCanvas places the building canvas above the
    /// building's origin, limited to 0..20 in the inspector.
    /// </summary>
    [Range(0f, 20f)]
    [SerializeField] float m_canvasY = 5f;
    /// <summary>
    /// Prefab cloned into a child named "Selection"; that name is how SetMovementArrows later finds
    /// and removes the arrows.
    /// </summary>
    [SerializeField] GameObject m_SelectionPrefab;
    /// <summary>
    /// Name and level plate; Init fills it and hides it, and OnActorSelected shows it only while
    /// the building is selected.
    /// </summary>
    [SerializeField] Text m_nameLvlPlate;

    /// <summary>
    /// Found once in Start from the scene object named "Ground"; while null, snapped positions keep
    /// their given height.
    /// </summary>
    GroundBehaviour m_groundBehaviour = null;
    /// <summary>
    /// Context menu instance; at most one exists, because CreateContextMenu returns early while
    /// this is set.
    /// </summary>
    GameObject m_contextMenu = null;
    GameObject m_nameObject = null;
    /// <summary>
    /// Canvas created by CreateBuildingCanvas; many methods do nothing while it is null.
    /// </summary>
    GameObject m_buildingCanvas = null;
    /// <summary>
    /// Cached child of the canvas; ShowBunkerWarningIcon looks it up again when the reference is
    /// lost.
    /// </summary>
    GameObject m_bunkerWarning = null;
    /// <summary>
    /// Set in Init from the building's archetype; gates the wave-unit icon, wave lookups and the
    /// bunker-only subscription outside edit mode.
    /// </summary>
    bool m_isABunker;
    /// <summary>
    /// Only written at the end of ShowUnitIconOrHelperActionOverBuilding; a run that returns early
    /// leaves the old value in place.
    /// </summary>
    bool m_isAFactory;
    bool m_inMoveMode;
    bool m_arrowsShown = false;
    /// <summary>
    /// Fixed in Init; CleanUp relies on it to unsubscribe exactly the handlers Init added, so it
    /// must not change between the two calls.
    /// </summary>
    bool m_initializedInEditMode = false;
    ActorBehaviour m_actorBehaviour;

    /// <summary>
    /// Filled only when Init runs outside edit mode and the actor has attacking data with a shot
    /// effect; while null, attacks spawn nothing.
    /// </summary>
    AssetPath m_shotEffectAssetPath = null;
    Transform m_shotEffectAttachement = null;

    #region movement

    /// <summary>
    /// Shows or removes the movement arrows. The flag is updated before the prefab checks, so a
    /// missing prefab still records the arrows as shown, and the same value later returns at once.
    /// </summary>
    public void SetMovementArrows(PhoenixActor actorTargeted, bool set)
    {
        if (m_arrowsShown == set) // dont do it if nothing changed
            return;

        m_arrowsShown = set;

        if (set) // option 1. arrows are 'on'
        {
            // Guards against a second "Selection" child when the arrows already exist in the
            // hierarchy.
            if (transform.FindChild("Selection") != null) // already created
                return;

            if (m_SelectionPrefab == null) // and we dont have any prefab, we cant create it.
                return;

            // actorTargeted is only used on the 'on' path, which is why ClearSelectionVisuals can
            // pass null when turning the arrows off.
            var bData = actorTargeted.GetObjectData<BuildingData>();
            CreateAndAttachMovementsArrows(bData, transform);

        }
        else // option 2. arrow are 'off'
        {
            var arr = transform.FindChild("Selection");
            if (arr != null) // if we have some arrows, destroy them.
            {
                Destroy(arr.gameObject);
            }
        }
    }

    /// <summary>
    /// Clones the selection prefab under parent and moves its Left, Right, Top and Bottom children
    /// to the edges of the building footprint, which is SizeX by SizeY map cells.
    /// </summary>
    public void CreateAndAttachMovementsArrows(BuildingData bData, Transform parent)
    {
        var cellSize = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Map.CellSize;

        // Half extents in world units. For example, a cell size of 2 and a SizeX of 3 give
        // semiSizeX = 2 * 3 * 0.5 = 3, so the Left and Right pieces sit at x = -3 and x = 3.
        var semiSizeX = cellSize * bData.SizeX * 0.5f;
        var semiSizeY = cellSize * bData.SizeY * 0.5f;

        var selection = Instantiate(m_SelectionPrefab);
        selection.name = "Selection";
        selection.transform.parent = parent;
        // The local position is reset after parenting so the arrow set is centred on the building.
        selection.transform.localPosition = Vector3.zero;

        // find all w8 planes
        var planeWaitLeft = selection.transform.FindChild("Left");
        var planeWaitRight = selection.transform.FindChild("Right");
        var planeWaitTop = selection.transform.FindChild("Top");
        var planeWaitBottom = selection.transform.FindChild("Bottom");

        // One vector is reused for all four pieces, so each block overwrites only the axes it
        // assigns and the other axes keep earlier values.
        var coordinates = Vector3.zero;
        var zoomFactor = 1f;
        // Arrow size grows with the footprint. SizeX 3 gives extrasize 0.5 and triscale 0.4 + 0.6
        // * 0.5 = 0.7; SizeX 6 gives 1.0; SizeX 0 or less falls back to extrasize 1 and scale 1.0.
        var extrasize = bData.SizeX > 0 ? bData.SizeX / 6f : 1;
        var triscale = 0.4f + 0.6f * extrasize;
        var newscale = new Vector3(triscale, triscale, 1f);

        if (planeWaitLeft != null)
        {
            coordinates.x = -semiSizeX;
            coordinates.z = planeWaitLeft.transform.localPosition.z;
            planeWaitLeft.transform.localPosition = coordinates * zoomFactor;
            planeWaitLeft.localScale = newscale;
        }

        if (planeWaitRight != null)
        {
            coordinates.x = semiSizeX;
            coordinates.z = planeWaitLeft.transform.localPosition.z; ;
            planeWaitRight.transform.localPosition = coordinates * zoomFactor;
            planeWaitRight.localScale = newscale;

        }

        if (planeWaitTop != null)
        {
            coordinates.x = 0f;
            coordinates.y = semiSizeY;
            coordinates.z = planeWaitLeft.transform.localPosition.z;
            planeWaitTop.transform.localPosition = coordinates * zoomFactor;
            planeWaitTop.localScale = newscale;
        }

        if (planeWaitBottom != null)
        {
            coordinates.y = -semiSizeY;
            coordinates.z = planeWaitLeft.transform.localPosition.z;
            planeWaitBottom.transform.localPosition = coordinates * zoomFactor;
            planeWaitBottom.localScale = newscale;
        }
    }

    /// <summary>
    /// With false this leaves the arrows untouched; with true it turns them off through
    /// SetMovementArrows.
    /// </summary>
    public void ClearSelectionVisuals(bool hideArrows)
    {
        if (hideArrows)
            SetMovementArrows(null, false);
    }

    // Public
    public void ResetPosition(bool state)
    {
        var p = gameObject.GetComponent<MovingActorComponent>();
        if (p != null)
        {
            p.enabled = state;
            if (state)
                p.ResetPosition();
        }
    }

    /// <summary>
    /// Replaces the height with the ground height at (x, z). Without a ground behaviour the
    /// position comes back unchanged.
    /// </summary>
    Vector3 GetGroundOffsetPosition(Vector3 position)
    {
        if (m_groundBehaviour != null)
            return new Vector3(position.x,
                m_groundBehaviour.GetHeightForPosition(new Vector2(position.x, position.z)), position.z);
        return position;
    }

    /// <summary>
    /// When the selection is valid, the building snaps to the ground height at (x, z) and the
    /// passed y is only used if no ground exists. Otherwise control returns to the moving
    /// component, which resets the building.
    /// </summary>
    public void SnapVisual(float x, float y, float z)
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.IsSelectionValid)
            transform.position = GetGroundOffsetPosition(new Vector3(x, y, z));
        else
            ResetPosition(true);
    }

    public GameObject GetContextMenu()
    {
        return m_contextMenu;
    }

    // Private

    void Start()
    {
        GameObject groundObject = GameObject.Find("Ground");
        if (groundObject != null)
            m_groundBehaviour = groundObject.GetComponent<GroundBehaviour>();
    }

    /// <summary>
    /// Clones the UI's building canvas prefab under attachements. It returns null without creating
    /// anything when attachements, the "InGameUI" object or its UIBehaviour is missing.
    /// </summary>
    Transform CreateBuildingCanvas(Transform attachements)
    {
        if (attachements == null)
            return null;

        var v_inGameUI = GameObject.Find("InGameUI");
        if (v_inGameUI == null)
            return null;

        var v_UIBehaviour = v_inGameUI.GetComponent<UIBehaviour>();
        if (v_UIBehaviour == null)
            return null;

        m_buildingCanvas = Instantiate(v_UIBehaviour.BuildingCanvasPrefab);
        m_buildingCanvas.name = "Canvas";

        // The canvas renders through the "InSceneUICamera" child of the main camera.
        m_buildingCanvas.GetComponent<Canvas>().worldCamera = Camera.main.transform.FindChild("InSceneUICamera").GetComponent<Camera>();
        var rectTransformCanvas = m_buildingCanvas.GetComponent<RectTransform>();
        // anchoredPosition is captured before reparenting and written back afterwards, so the
        // parent change does not keep the prefab's anchored offset from being restored.
        var x = rectTransformCanvas.anchoredPosition;

        m_buildingCanvas.transform.SetParent(attachements);
        rectTransformCanvas.anchoredPosition = x;
        rectTransformCanvas.localPosition = new Vector3(0, m_canvasY, 0);
        // Faces the canvas toward the camera; UpdateCanvasRotation repeats this for half a second
        // after creation.
        m_buildingCanvas.transform.rotation = Camera.main.transform.rotation;

        bool showUnitOrClockAction = false;
        PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
        // Content is filled at creation in edit mode, or for a bunker owned by a defending player.
        showUnitOrClockAction = (actor != null && !actor.Player.IsAttacker && m_isABunker);

        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.EditMode || showUnitOrClockAction)
            ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, true);

        {
            // Store reference to bunker warning, it is buried inside
            var btf = m_buildingCanvas.transform.FindChild("BunkerWarning");
            // The warning's start state is left to the prefab;
            // ShowUnitIconOrHelperActionOverBuilding hides it when content is shown.
            if (btf != null)
                m_bunkerWarning = btf.gameObject;
        }

        // hide raycasts for non-interactable buildings
        if (!m_isABunker && !m_isAFactory)
        {
            GraphicRaycaster v_raycaster = m_buildingCanvas.GetComponent<GraphicRaycaster>();
            if (v_raycaster != null)
                v_raycaster.enabled = false;
        }

        return m_buildingCanvas.transform;
    }

    /// <summary>
    /// Toggles the bunker warning and calls SetActive only when the state actually differs.
    /// </summary>
    public void ShowBunkerWarningIcon(bool state)
    {
        if (m_buildingCanvas == null)
            return;

        // Grab reference if we dont have it, sometimes, after killing canvas we lose it
        if (m_bunkerWarning == null)
        {
            var btf = m_buildingCanvas.transform.FindChild("BunkerWarning");
            if (btf == null)
                return;
            m_bunkerWarning = btf.gameObject;
        }

        if (m_bunkerWarning.gameObject.activeInHierarchy != state)
            m_bunkerWarning.gameObject.SetActive(state);
    }

    public void ShowFramerOverBuilding(bool state)
    {
        // Nothing is done when there is no canvas.
        if (m_buildingCanvas == null)
            return;

        ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, state);
    }

    /// <summary>
    /// Runs as a coroutine on this behaviour, so the building's GameObject must be active when this
    /// is called.
    /// </summary>
    void UpdateCanvasRotation(Transform canvas)
    {
        StartCoroutine(UpdateCanvasCrt(canvas));
    }

    /// <summary>
    /// Skips one frame, then keeps the canvas aligned with the main camera for 0.5 seconds of game
    /// time.
    /// </summary>
    IEnumerator UpdateCanvasCrt(Transform canvas)
    {
        yield return null;

        var timer = Time.time + 0.5f;
        while (timer > Time.time)
        {
            canvas.rotation = Camera.main.transform.rotation;
            yield return null;
        }
    }

    /// <summary>
    /// Returns the unit ID for the bunker's current wave, or -1 when this is not a bunker, data is
    /// missing, or the waves have run out. Edit mode always shows the first wave's unit. In battle
    /// the wave is the elapsed whole seconds divided by Bunker_WaveTimer: at 65 s with a 30 s timer
    /// the wave is 65 / 30 = 2, so BunkerWaveUnits[2] is used, and a list of 2 entries yields -1.
    /// </summary>
    int CurrentWaveUnit()
    {
        if (!m_isABunker)
            return -1;

        PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
        if (actor == null)
            return -1;

        var bData = actor.GetObjectData<BuildingData>();
        if (bData == null)
            return -1;

        if (actor.PlayerMapBuilding.BunkerWaveUnits != null)
        {
            var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            if (game.GlobalGameState == PhoenixGame.GameState.EditMode && actor.PlayerMapBuilding.BunkerWaveUnits.Count > 0)
                return actor.PlayerMapBuilding.BunkerWaveUnits[0];

            var waveId = (int)game.Timer.FixedTimeInSeconds / bData.Bunker_WaveTimer;
            if (actor.PlayerMapBuilding.BunkerWaveUnits.Count > waveId)
                return actor.PlayerMapBuilding.BunkerWaveUnits[waveId];
        }

        return -1;
    }

    /// <summary>
    /// Rebuilds the canvas content from the current state. The bunker unit block handles the wave
    /// unit's icon, level, rarity frame and click action. The helper-action block handles the
    /// localized label. Several early returns end the whole method, which skips the helper label
    /// and the factory flag at the end.
    /// </summary>
    void ShowUnitIconOrHelperActionOverBuilding(GameObject canvas, bool show)
    {
        if (canvas == null)
            return;

        // peek inside building canvas and output some icon (unit or action)
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null || game.Player == null)
            return;

        PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
        if (actor == null)
            return;
        var bData = actor.GetObjectData<BuildingData>();
        if (bData == null)
            return;

        // Show the unit
        var buildingEntity = game.FindBuildingEntityForActor(actor);
        if (buildingEntity == null)
            return;

        var unitEntID = CurrentWaveUnit();

        // Showing content hides the bunker warning; OnBunkerAboutToSpawn turns it back on before
        // the next wave.
        if (show)
            ShowBunkerWarningIcon(false);

        // With no current wave unit, the unit panel is hidden whatever show asks for.
        if (unitEntID < 0)
        {
            var u_bunkerUnitTransform = canvas.transform.FindChild("BunkerUnit");
            if (u_bunkerUnitTransform == null)
                return;
            if (u_bunkerUnitTransform.gameObject.activeInHierarchy)
                u_bunkerUnitTransform.gameObject.SetActive(false);
        }
        else    // From here it is bunker related canvas
        {
            if (m_isABunker) // else NULL
            {
                // Get Unit Entity
                UnitData unitData = actor.Player.GetUnitDataFromUnitEntityID(unitEntID);
                if (unitData == null)
                    return;

                var u_bunkerUnitTransform = canvas.transform.FindChild("BunkerUnit");
                if (u_bunkerUnitTransform == null)
                    return;

                if (u_bunkerUnitTransform.gameObject.activeInHierarchy != show)
                    u_bunkerUnitTransform.gameObject.SetActive(show);
                if (!show)
                    return;

                Color rarityColor = Color.white;
                UnlockEntity unitUnlock = null;

                // The loop does not break, so if several unlocks match the unit ID, the last one
                // decides the rune.
                foreach (var unit in actor.Player.Unlocks.Units)
                {
                    if (unit.DatabaseID == unitEntID)
                        unitUnlock = unit;
                }

                // The rune on the unlock is an inventory ID and is matched against the player's
                // inventory to reach the rune's database entry. Common, Rare and Legendary set the
                // frame colour; any other rarity, or no rune, leaves it white.
                if (unitUnlock != null && unitUnlock.Rune > 0)
                {
                    for (int i = 0; i < actor.Player.Inventory.Runes.Count; i++)
                    {
                        if (unitUnlock.Rune == actor.Player.Inventory.Runes[i].InventoryID)
                        {
                            RuneEntityData runeData = PhoenixGame.RuneEntityManager.FindDataByID(actor.Player.Inventory.Runes[i].DatabaseID);
                            if (runeData == null)
                                break;

                            if (runeData.Rarity == RuneRarity.Common)
                                rarityColor = PhoenixGame.CurrentGameData.RarityCommon;
                            if (runeData.Rarity == RuneRarity.Legendary)
                                rarityColor = PhoenixGame.CurrentGameData.RarityLegendary;
                            if (runeData.Rarity == RuneRarity.Rare)
                                rarityColor = PhoenixGame.CurrentGameData.RarityRare;

                            break;
                        }
                    }
                }

                // Here canvas has all we need, so set it up

                // Add actual unit
                var u_unitContainer = u_bunkerUnitTransform.transform.FindChild("UnitIcon");
                // Destroy is deferred to the end of the frame in Unity, so childCount stays fixed
                // while this loop runs and every old icon is removed.
                for (var i = 0; i < u_unitContainer.childCount; i++)
                    Destroy(u_unitContainer.GetChild(i).gameObject);

                // StartCoroutine fails on an inactive GameObject, so an inactive building keeps an
                // empty icon slot until the next refresh.
                if (gameObject.activeInHierarchy)
                    StartCoroutine(SetupIconCoroutine(unitData.MainIconPath, u_unitContainer));

                var levelText = u_bunkerUnitTransform.transform.FindChild("LevelText").GetComponentInChildren<Text>();
                if (levelText != null)
                    levelText.text = unitData.Level.ToString();

                // Set rarity background color
                var frame = u_bunkerUnitTransform.transform.FindChild("Frame");
                if (frame != null)
                {
                    var bgImg = frame.GetComponent<Image>();
                    if (bgImg != null)
                        bgImg.color = rarityColor;

                    var button = frame.GetComponentInChildren<Button>();
                    // setup event action (only in edit mode)
                    if (button != null)
                    {
                        // Listeners are cleared first because this method runs again on every
                        // refresh; otherwise clicks would queue one popup command per past
                        // refresh.
                        button.onClick.RemoveAllListeners();
                        if (game.GlobalGameState == PhoenixGame.GameState.EditMode)
                            button.onClick.AddListener(() => Command("g_pushPopUp bunker " + actor.PlayerMapBuilding.UniqueID));
                    }
                }

                var u_buttons = u_bunkerUnitTransform.GetComponentsInChildren<Graphic>();
                // The unit panel's graphics only block or receive clicks in edit mode, so in
                // battle input passes through to the scene.
                var u_state = game.GlobalGameState == PhoenixGame.GameState.EditMode ? true : false;
                for (int i = 0; i < u_buttons.Length; i++)
                {
                    u_buttons[i].raycastTarget = u_state;
                }
            }
        }

        // Show actions on building (paid factory disbale, other helpers)
        if (!string.IsNullOrEmpty(bData.ActionHelper))
        {
            var u_unitOverBuilding = canvas.transform.FindChild("HelperAction");
            if (u_unitOverBuilding == null)
                return;

            u_unitOverBuilding.gameObject.SetActive(show);
            u_unitOverBuilding.transform.localPosition = new Vector3(0, bData.ActionHelperYPos, 0);

            if (!show)
                return;

            var u_textHelperAction = u_unitOverBuilding.transform.FindChild("Text").GetComponent<Text>();
            if (u_textHelperAction == null)
                return;

            u_textHelperAction.text = Loc._(bData.ActionHelper);
        }

        // factories only.
        m_isAFactory = (PhoenixGame.CurrentGameData.GoldFactoryBuilding == buildingEntity.ID ||
                        PhoenixGame.CurrentGameData.ElixirFactoryBuilding == buildingEntity.ID);
    }

    /// <summary>
    /// Loads the unit's icon prefab under the container through the framework behaviour, which is
    /// assumed to be a PhoenixGameFramworkBehavior.
    /// </summary>
    IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        PhoenixGameFramworkBehavior attachmentsHandler = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        yield return StartCoroutine(attachmentsHandler.CreatePrefabCoroutine(assetPath, iconContainer));
    }

    /// <summary>
    /// Sends a text command line through the game's commands manager queue instead of running it
    /// directly.
    /// </summary>
    void Command(string cmd)
    {
        var commandsManager = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager;
        commandsManager.QueueCommandLine(cmd);
    }

    void OnEnable()
    {
        Init();
    }

    void OnDisable()
    {
        CleanUp();

        //Needed when radius is selected, and opens up dragAndDrop UI, disable will remove the selection circle then.
        ClearSelectionVisuals(true);
    }

    /// <summary>
    /// Any game state change drops the movement arrows.
    /// </summary>
    void OnGameStateChange(PhoenixGame.GameState state)
    {
        ClearSelectionVisuals(true);
    }

    /// <summary>
    /// While in move mode the building canvas is hidden and the context menu is destroyed. Unity
    /// then compares the destroyed menu equal to null, so CreateContextMenu can build a new one.
    /// </summary>
    void OnSetMoveMode(bool val)
    {
        m_inMoveMode = val;
        m_buildingCanvas?.SetActive(!val);
        if (val)
            Destroy(m_contextMenu);
    }

    /// <summary>
    /// Returns without subscribing when the game, the ActorBehaviour or its actor is not ready yet,
    /// and CleanUp then removes nothing from this object. Each return path leaves subscriptions and
    /// cleanup consistent as long as the edit-mode flag stays fixed.
    /// </summary>
    void Init()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
            return;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_actorBehaviour == null)
        {
            m_actorBehaviour = GetComponent<ActorBehaviour>();
            if (m_actorBehaviour == null)
                return;
        }
        if (m_actorBehaviour.Actor == null)
            return;

        PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
        AttachmentComponent attachments = GetComponent<AttachmentComponent>();

        m_initializedInEditMode = (game.GlobalGameState == PhoenixGame.GameState.EditMode);
        
        // In battle, content is shown up front only while the battle is running and the building
        // has a unit assigned.
        bool showUnitOrClockAction = (game.BattleManager != null && 
            game.BattleManager.BattleState == BattleManager.State.Running && 
            (m_actorBehaviour.Actor as PhoenixActor).PlayerMapBuilding.UnitEntityID >= 0);

        if (actor != null)
        {
            // The building counts as a bunker when its archetype mask includes the archetype named
            // "ArmyPod".
            long ip = ArchetypeData.IdToMask(PhoenixGame.ArchetypeDataManager.FindDataByName("ArmyPod").ID);
            var data = actor.GetObjectData<BuildingData>();
            if (data != null)
                m_isABunker = data.CheckArchetype(ip);

            actor.StartedAttacking += OnActorAttackStarted;
            actor.ActorDestroyed += OnActorDestroyed;
        }

        // Subscribe to selection, game state changed, attack state 
        game.GlobalGameStateChanged += OnGameStateChange; // also in onDisable

        game.BattleStart += OnBattleStart;
        game.BunkerAboutToSpawn += OnBunkerAboutToSpawn;

        // Init differently for various modes
        if (m_initializedInEditMode)
        {
            game.ShowShopUI += OnShowShopUI;
            game.AllUnitsRecrouted += OnAllUnitsRecrouted;
            game.SetMoveMode += OnSetMoveMode;
            game.BunkerUnitSwitched += OnBunkerUnitSwitched;
            game.ActorBuildingMovingEnd += OnActorBuildingMovingEnd;
            game.ActorSelected += OnActorSelected;
            game.LanguageChanged += OnLanguageChanged;
        }
        else
        {
            if (m_isABunker)
            {
                // in battle this object is disabled, never use it, just underlying PhoenixActor object
                game.ActorCreated += OnNewActorCreated;
            }

            if (actor != null)
            {
                var data = actor.GetObjectData<AttackingObjectData>();
                if (data != null && data.ShotEffect != null)
                    m_shotEffectAssetPath = data.ShotEffect;

                if (attachments != null)
                {
                    m_shotEffectAttachement = attachments.m_shotEffect;
                }
            }
        }

        // Create building canvas
        if (m_buildingCanvas != null)
            ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, m_initializedInEditMode || showUnitOrClockAction);

        if (actor != null && m_nameLvlPlate != null)
        {
            m_nameLvlPlate.text = actor.ObjectData.Name + " (Level " + actor.ObjectData.Level + ")";
            m_nameLvlPlate.gameObject.SetActive(false);
        }


        // A canvas already on the attachment point is just turned to face the camera. Otherwise
        // one is created only when the building's entity data allows it in the current mode.
        if (attachments != null)
        {
            var r_canvas = attachments.m_canvas;
            if (r_canvas != null)
                r_canvas.rotation = Camera.main.transform.rotation;
            else
            {
                var data = PhoenixGame.BuildingEntityManager.FindDataByID(actor.PlayerMapBuilding.ID);
                if (data != null)
                {
                    if ((game.GlobalGameState == PhoenixGame.GameState.EditMode && data.ShowCanvasInEditMode) ||
                        (game.GlobalGameState != PhoenixGame.GameState.EditMode && data.ShowCanvasInAttackMode))
                    {
                        attachments.m_canvas = CreateBuildingCanvas(transform);
                        UpdateCanvasRotation(attachments.m_canvas);
                    }
                }
            }
        }

        // Picks up the move mode that was active before this object was enabled, since
        // OnSetMoveMode only reports changes.
        if (UIEditModeBehaviour.Instance != null)
        {
            m_inMoveMode = UIEditModeBehaviour.Instance.IsInMoveMode;
        }
    }

    /// <summary>
    /// Reports whether the wave reached at (elapsed + timeLeft) still has a unit. For example, with
    /// 55 s elapsed, 5 s left and a 30 s timer, the index is 60 / 30 - 1 = 1, clamped at 0, so a
    /// list of 2 units gives true and a list of 1 gives false.
    /// </summary>
    bool CanBunkerSpawnMore(PhoenixActor actor, float timeLeft)
    {
        if (!m_isABunker)
            return false;

        var bData = actor.GetObjectData<BuildingData>();
        if (bData == null)
            return false;

        var lastKnownWaveId = Mathf.Max((int)(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Timer.FixedTimeInSeconds + timeLeft) / bData.Bunker_WaveTimer - 1, 0);
        if (lastKnownWaveId >= actor.PlayerMapBuilding.BunkerWaveUnits.Count)
            return false;

        return true;
    }

    /// <summary>
    /// A positive time left shows the warning before a spawn. Once time runs negative, the warning
    /// is hidden and the new wave's unit is drawn; exactly zero hides the warning without a redraw.
    /// </summary>
    void OnBunkerAboutToSpawn(PhoenixActor actor, float timeLeft)
    {
        if (actor == m_actorBehaviour.Actor && CanBunkerSpawnMore(actor, timeLeft))
        {
            ShowBunkerWarningIcon(timeLeft > 0f);
            if (timeLeft < 0f)
                ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, true);
        }
    }

    /// <summary>
    /// In battle the attacking player's buildings hide their unit panel.
    /// </summary>
    void OnBattleStart()
    {
        PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
        if (actor != null && actor.Player.IsAttacker)
            ShowFramerOverBuilding(false);
    }

    /// <summary>
    /// The event's IDs are ignored; the display is rebuilt from the current wave list, which also
    /// refreshes bunkers other than the switched one.
    /// </summary>
    void OnBunkerUnitSwitched(int uniqueId, int unitEntityId, int waveId)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (!m_isABunker || game == null || m_actorBehaviour == null || m_actorBehaviour.Actor == null)
            return;


        ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, true);
    }

    /// <summary>
    /// Re-runs the content refresh with the canvas's current visibility so only the localized text
    /// changes.
    /// </summary>
    void OnLanguageChanged(string language)
    {
        if (m_buildingCanvas == null)
            return;

        ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, m_buildingCanvas.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Every building receives selection events for any actor, so a building that is not the target
    /// just drops its context menu. The menu, range and content are set up only on the first select
    /// while no menu exists, and torn down on unselect.
    /// </summary>
    void OnActorSelected(PhoenixActor actorTargeted, bool first, bool unselect = false)
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null || actorTargeted != Actor as PhoenixActor)
        {
            DestroyContextMenu();
            return;
        }

        if (!unselect && actorTargeted.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.PRODUCTION)
        {
            var cpb = gameObject.GetComponent<BuildingActionActorComponent>();
            if (cpb != null)
                cpb.CollectEffect(actorTargeted); // this is PhoenixActor associated with this. Not much maybe, but this object knows who it is.
        }

        // This is for buildings that have rotation arrows
        var buildingData = (Actor as PhoenixActor).GetBuildingEntityData();
        if (buildingData != null)
        {
            // Movement arrows are only for buildings whose edit flags contain MOVING.
            if ((buildingData.EditModeFlags & BuildingEntityData.EditFlags.MOVING) == BuildingEntityData.EditFlags.MOVING)
            {
                SetMovementArrows(actorTargeted, !unselect);
            }
        }
        // Actors that move

        ResetPosition(unselect);

        if (m_nameLvlPlate != null)
        {
            m_nameLvlPlate.gameObject.SetActive(!unselect);
            m_nameLvlPlate.text = actorTargeted.ObjectData.Name + " (Level " + actorTargeted.ObjectData.Level + ")";
        }

        if (unselect)
        {
            if (!m_inMoveMode)
                ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, true);

            DestroyContextMenu();
            ShowRange(false);
        }
        else
        {
            if (m_contextMenu == null) // just create for 1 now
            {
                ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, actorTargeted.PlayerMapBuilding.UnitEntityID >= 0);
                ShowRange(true);
                if (!m_inMoveMode)
                    CreateContextMenu();
            }
        }
    }

    /// <summary>
    /// Once this bunker's spawned actor appears and no later wave has a unit, the unit panel is
    /// hidden for the rest of the battle.
    /// </summary>
    void OnNewActorCreated(PhoenixActor actor, bool asUpgrade)
    {
        // update state of building unit/framer status
        if (actor.Spawner == Actor && !CanBunkerSpawnMore(Actor as PhoenixActor, 0))
            ShowUnitIconOrHelperActionOverBuilding(m_buildingCanvas, false);
    }

    /// <summary>
    /// Shows or hides the range display at the actor's logic position using its minimum and maximum
    /// attack ranges. It does nothing without building data or the framework behaviour.
    /// </summary>
    void ShowRange(bool show)
    {
        var actor = Actor as PhoenixActor;
        var borker = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        if (borker == null || actor == null || actor.GetObjectData<BuildingData>() == null)
            return;

        var objData = actor.GetObjectData<BuildingData>();
        if (objData == null)
            return;

        borker.RangeRenderer.SetParams(show, actor.LogicPosition, objData.MinAttackRange, objData.AttackRange);
    }

    /// <summary>
    /// Both fields are set to null after destroying so later null checks do not depend on Unity's
    /// destroyed-object comparison.
    /// </summary>
    void DestroyContextMenu()
    {
        if (m_contextMenu != null)
        {
            Destroy(m_contextMenu);
            m_contextMenu = null;
        }

        if (m_nameObject != null)
        {
            Destroy(m_nameObject);
            m_nameObject = null;
        }
    }

    /// <summary>
    /// Builds the circular context menu for the selected building. It is parented to the scaled UI
    /// root, or else the unscaled root, or else the scene object named "Canvas". Passing false to
    /// SetParent keeps the prefab's local layout, and the scale is then set to 1.
    /// </summary>
    void CreateContextMenu()
    {
        if (m_contextMenu != null)
            return;

        var foundBuilding = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.FindBuildingEntityForActor(Actor as PhoenixActor);

        if (foundBuilding == null)
            return;

        var canvas = GameObject.Find("Canvas");

        if (canvas == null)
            return;

        var inGameUI = GameObject.Find("InGameUI");
        if (inGameUI == null)
            return;

        PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
        if (actor == null)
            return;

        var uiBehaviour = inGameUI.GetComponent<UIBehaviour>();
        GameObject buildingContextMenu = Instantiate(uiBehaviour.BuildingContextMenuPrefab);
        if (buildingContextMenu != null)
        {
            if (uiBehaviour.ScaledUIRoot != null)
                buildingContextMenu.transform.SetParent(uiBehaviour.ScaledUIRoot.transform, false);
            else if (uiBehaviour.NotScaledUIRoot != null) // this is a backup in case someone didnt set references correctly
                buildingContextMenu.transform.SetParent(uiBehaviour.NotScaledUIRoot.transform, false);
            else
                buildingContextMenu.transform.SetParent(canvas.transform, false);

            buildingContextMenu.transform.localScale = Vector3.one;

            var circularContextMenu = buildingContextMenu.GetComponent<UICircularContextMenuBehaviour>();
            circularContextMenu.Initialize(actor, foundBuilding);

            m_contextMenu = buildingContextMenu;
        }
    }

    /// <summary>
    /// After a drag ends, the range display is re-centred on the building's new logic position if
    /// it is still selected.
    /// </summary>
    void OnActorBuildingMovingEnd()
    {
        PhoenixActor basePhoenixActor = m_actorBehaviour.Actor as PhoenixActor;
        if (basePhoenixActor == null)
            return;

        if (basePhoenixActor.IsSelected)
        {
            ClearSelectionVisuals(false);
            var gfb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
            gfb.RangeRenderer.Center = basePhoenixActor.LogicPosition;
        }
    }

    /// <summary>
    /// Opening the shop removes the menu. Closing it rebuilds the menu only on the building that is
    /// the first selected actor.
    /// </summary>
    void OnShowShopUI(bool state, int tab)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (state)
        {
            DestroyContextMenu();
        }
        else
        {
            if (game.Selection.Count > 0)
            {
                if (ReferenceEquals(game.Selection[0], Actor as PhoenixActor))
                {
                    CreateContextMenu();
                }
            }
        }
    }

    /// <summary>
    /// Unsubscribes when the actor is destroyed. If OnDisable later runs CleanUp again, removing
    /// handlers that are no longer attached does nothing for C# events.
    /// </summary>
    void OnActorDestroyed()
    {
        DestroyContextMenu();
        CleanUp();
    }

    /// <summary>
    /// Mirrors Init's subscriptions, using the stored edit-mode flag to choose which group to
    /// remove.
    /// </summary>
    void CleanUp()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
            return;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        PhoenixActor actor = m_actorBehaviour?.Actor as PhoenixActor;
        if (actor != null)
        {
            actor.StartedAttacking -= OnActorAttackStarted;
            actor.ActorDestroyed -= OnActorDestroyed;
        }

        game.BattleStart -= OnBattleStart;
        game.GlobalGameStateChanged -= OnGameStateChange;
        game.BunkerAboutToSpawn -= OnBunkerAboutToSpawn; // only battle

        if (m_initializedInEditMode)
        {
            game.ActorSelected -= OnActorSelected;
            game.ShowShopUI -= OnShowShopUI;
            game.BunkerUnitSwitched -= OnBunkerUnitSwitched;
            game.AllUnitsRecrouted -= OnAllUnitsRecrouted;
            game.ActorBuildingMovingEnd -= OnActorBuildingMovingEnd;
            game.SetMoveMode -= OnSetMoveMode;
            game.LanguageChanged -= OnLanguageChanged;
        }
        else
        {
            if (m_isABunker)
                game.ActorCreated -= OnNewActorCreated;
        }
    }

    /// <summary>
    /// When all units of a type are recruited, buildings whose entity produces that unit type show
    /// their unit panel again.
    /// </summary>
    void OnAllUnitsRecrouted(UnitEntityData.UnitType unitType)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        var actor = m_actorBehaviour.Actor as PhoenixActor;
        if (actor == null)
            return;

        var data = game.FindBuildingEntityForActor(actor);
        if (data == null)
            return;

        if (data.UnitType != unitType)
            return;

        // unit framer back, show it in edit and battle
        ShowFramerOverBuilding(true);
    }

    /// <summary>
    /// Each attack starts a fresh load of the shot effect at the stored attachment transform.
    /// </summary>
    void OnActorAttackStarted()
    {
        if (m_shotEffectAssetPath == null)
            return;
        StartCoroutine(LoadShotEffect(m_shotEffectAssetPath, m_shotEffectAttachement));
    }

    /// <summary>
    /// Waits for the framework to create the effect under parent. It then makes sure the instance
    /// has a TimedObjecMoveToCache and initialises it with the asset's resources path.
    /// </summary>
    public IEnumerator LoadShotEffect(AssetPath assetPath, Transform parent)
    {
        PhoenixGameFramworkBehavior attachmentsHandler = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        yield return StartCoroutine(attachmentsHandler.CreatePrefabCoroutine(assetPath, parent, result));

        if (result.asset != null)
        {
            TimedObjecMoveToCache expl = result.asset.GetComponent<TimedObjecMoveToCache>();

            if (expl == null)
                expl = result.asset.AddComponent<TimedObjecMoveToCache>();
            expl.Initialize(assetPath.PathInResources);
        }
    }

    #endregion
}
