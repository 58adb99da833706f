/*
 * Runs scripted tutorials and "show me" walkthroughs on top of the game by turning tutorial script
 * data into behaviour trees and ticking the current tree every frame in Update. It keeps a
 * registry of tutorial UI objects keyed by ID that the show, hide, focus and pointer actions work
 * on, and it exposes those actions as t_* console commands. Progress is read from the player's
 * solo-mode data, and new progress arrives through the game's TutorialProgressChanged handler.
 * Ending or skipping a sequence writes progress only by queueing a g_setTutorialProgress command.
 * Initialize must run before anything else, because it creates the node factory and the shared
 * behaviour context and subscribes the game and network handlers that start, stop and restart the
 * flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using DalviVan;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework.Unity;
using Phoenix;

[AddComponentMenu("GardeTia/Tutorial/TutorialEngine")]
[DisallowMultipleComponent]
public class TutorialEngine : MonoBehaviour
{
  /// <summary>
  /// Prefabs that ShowObject and DisplayCharacter instantiate on demand when an ID is not
  /// registered yet; they are matched by TutorialID, and null entries are skipped.
  /// </summary>
  [SerializeField] List<TutorialObject> m_tutorialPrefabs;
  /// <summary>
  /// Starts as a prefab reference and is replaced in Initialize by its own instance, so later Hide
  /// and SetupAndShow calls act on the scene copy.
  /// </summary>
  [SerializeField] TutorialPointAtObject m_pointAtObject;
  /// <summary>
  /// Instantiated lazily by CreateSkipButton the first time ShowSkip needs a button.
  /// </summary>
  [SerializeField] TutorialObject m_skipButtonPrefab;
  /// <summary>
  /// Script names searched in list order by FindSubsequence when a progress name is not itself a
  /// script name; the first script that contains the sequence wins.
  /// </summary>
  [SerializeField] List<string> m_tutorialScripts;

  /// <summary>
  /// Raycasters switched together by SwitchCanvasesToTutorialMode; registering the same one twice
  /// is ignored.
  /// </summary>
  List<TutorialGraphicsRaycaster> m_tutorialGraphicsRaycasters = new List<TutorialGraphicsRaycaster>(8);
  /// <summary>
  /// Tutorial objects by unique ID. The first registration for an ID wins and later ones are
  /// ignored. Objects created by LoadPrefab are flagged IsTutorialOnly, which StopTutorial(true)
  /// destroys.
  /// </summary>
  Dictionary<string, TutorialObject> m_tutorialObjects = new Dictionary<string, TutorialObject>(32);
  /// <summary>
  /// FIFO queue of show-me subsequences; EndCurrentSequence starts the front entry when a show-me
  /// sequence finishes.
  /// </summary>
  List<TutorialSequences> m_subSequences = new List<TutorialSequences>();

  /// <summary>
  /// Script currently being walked; ProcessCurrentSequence builds a tree from its current sequence.
  /// Null means no tutorial script is loaded.
  /// </summary>
  TutorialSequences m_tutorialSequences = null;
  /// <summary>
  /// Tree ticked by Update. Every stop path halts execution by setting this to null rather than by
  /// telling the tree to stop.
  /// </summary>
  BehaviorTree m_currentSequenceBehaviour = null;
  /// <summary>
  /// One context shared by every tree CreateBehaviourTree builds; it is created in Initialize and
  /// never replaced, so state on it carries across sequences.
  /// </summary>
  TutorialBehaviorContext m_currentContext = null;  
  TutorialNodesFactory m_nodesFactory = null;
  /// <summary>
  /// Reset to an empty set when a progress tutorial starts. ActivateShowMe takes it from a mission
  /// instead, and sets it to null when the mission is not found.
  /// </summary>
  ObjectCustomProperties m_customProperties = null;
  TutorialObject m_skipButton = null;

  /// <summary>
  /// True while a progress tutorial runs. It gates SkipTutorial, the context update in Update, and
  /// the tutorial check that entering EditMode starts.
  /// </summary>
  bool m_isTutorial = false;
  /// <summary>
  /// Player snapshot taken when the BattleTutorial sequence begins; LoadPlayerMap hands it and the
  /// name below to SetupEditMode.
  /// </summary>
  byte[] m_tempPlayerBlob = null;
  string m_tempPlayerName = "";
  /// <summary>
  /// True while a show-me script runs; EndCurrentSequence then moves to queued subsequences instead
  /// of writing progress.
  /// </summary>
  bool m_isShowMe = false;
  /// <summary>
  /// Progress that EndCurrentSequence writes; null or empty is sent as the NULL token.
  /// </summary>
  string m_nextSequence = null;
  /// <summary>
  /// Progress SkipTutorial jumps to; when it is empty, skipping ends the tutorial flow.
  /// </summary>
  string m_skipSequenceTarget = null;
  /// <summary>
  /// Holds "&lt;tutorialName&gt; &lt;field&gt; &lt;value&gt;", appended to g_sendAnalyticEvent when
  /// a skip ends the tutorials.
  /// </summary>
  string m_skipAnalyticsData = null;
  /// <summary>
  /// Set only when a reconnect interrupts a running tutorial, so OnConnected restarts the check
  /// only in that case.
  /// </summary>
  bool m_reconnecting = false;
  /// <summary>
  /// Solo mission recorded on entering AttackMode; -1 means none recorded, and TryStartSoloMapStory
  /// then returns false.
  /// </summary>
  int m_currentSoloMap = -1;

  /// <summary>
  /// Assigned by the first Awake; any later engine destroys its own GameObject.
  /// </summary>
  public static TutorialEngine Instance { get; set; }

  public BehaviorTree BehaviorTree
  {
    get { return m_currentSequenceBehaviour; }
  }

  public TutorialBehaviorContext BehaviorContext
  {
    get { return m_currentContext; }
  }

  public ObjectCustomProperties CustomProperties
  {
    get { return m_customProperties; }
  }

  public bool IsTutorial
  {
    get { return m_isTutorial; }
  }

  public bool IsShowMe
  {
    get { return m_isShowMe; }
  }  

  public string SkipProgress
  {
    get { return m_skipSequenceTarget;}
    set { m_skipSequenceTarget = value;}
  }

  /// <summary>
  /// Returns false and does nothing when no game instance exists yet. Each successful call
  /// subscribes the handlers again and instantiates another pointer from the current one, so it has
  /// to be called once.
  /// </summary>
  public bool Initialize()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (game == null)
      return false;

    RegisterCommands();

    m_nodesFactory = new TutorialNodesFactory();
    m_currentContext = new TutorialBehaviorContext();    

    game.TutorialProgressChanged += TutorialProgressHandler;
	game.GlobalGameStateChanged += OnGameStateChanged;

  NetworkManager.Singleton.Reconnecting += OnReconnecting;
  NetworkManager.Singleton.Connected += OnConnected;

  // From here on m_pointAtObject is the scene instance, and it starts hidden.
  m_pointAtObject = Instantiate(m_pointAtObject);
  m_pointAtObject.Hide();

    return true;
  }

  /// <summary>
  /// Creates the skip button under the UI root's "Canvas" child. It returns early, leaving
  /// m_skipButton unchanged, when a button already exists, the UI is absent or no prefab is
  /// assigned.
  /// </summary>
  void CreateSkipButton()
  {
    if (m_skipButton != null)
      return;
    if (UIBehaviour.Instance == null)
      return;
    if (m_skipButtonPrefab == null)
      return;

    Transform canvas = UIBehaviour.Instance.transform.FindChild("Canvas");

    m_skipButton = Instantiate(m_skipButtonPrefab);
    // worldPositionStays false keeps the prefab's local layout relative to the canvas instead of
    // its world position.
    m_skipButton.transform.SetParent(canvas, false);
    m_skipButton.Hide();
  }

  /// <summary>
  /// Acts only while a show-me tree is running. It drops the tree without ending it, so no progress
  /// is written, and m_tutorialSequences and any queued subsequences are left in place.
  /// </summary>
  public void BreakCurrentShowMe()
  {
    if (m_currentSequenceBehaviour == null)
      return;
    if (m_isShowMe == false)
      return;
    m_currentSequenceBehaviour = null;
    m_pointAtObject.Hide();
    m_isShowMe = false;
  }

  /// <summary>
  /// Drops the tree and the tutorial flags but keeps m_subSequences, m_nextSequence and the custom
  /// properties. With clearObjects it also destroys every tutorial-only object and unregisters it.
  /// </summary>
  public void StopTutorial(bool clearObjects = false)
  {
    m_currentSequenceBehaviour = null;
    m_tutorialSequences = null;
    m_isTutorial = false;
    m_isShowMe = false;    
    HideSkip();
    
    if (clearObjects)
    {
      // Keys are collected first and removed afterwards, because removing from a Dictionary while
      // enumerating it throws.
      var objectsToRemove = new List<string>();
      foreach (var tutorialItem in m_tutorialObjects)
      {
        if (tutorialItem.Value.IsTutorialOnly)
        {
          Destroy(tutorialItem.Value.gameObject);
          objectsToRemove.Add(tutorialItem.Key);
        }
      }

      for (int i = 0; i < objectsToRemove.Count; ++i)
      {
        m_tutorialObjects.Remove(objectsToRemove[i]);
      }
    }
  }

  public void ClearCustomProperties()
  {
    m_customProperties = new ObjectCustomProperties();
  }

  public void RegisterTutorialGraphicsRaycasters(TutorialGraphicsRaycaster tutorialGraphicsRaycaster)
  {
    if (m_tutorialGraphicsRaycasters.Contains(tutorialGraphicsRaycaster))
      return;
    m_tutorialGraphicsRaycasters.Add(tutorialGraphicsRaycaster);
  }
  public void UnregisterTutorialGraphicsRaycasters(TutorialGraphicsRaycaster tutorialGraphicsRaycaster)
  {
    if (m_tutorialGraphicsRaycasters.Contains(tutorialGraphicsRaycaster) == false)
      return;
    m_tutorialGraphicsRaycasters.Remove(tutorialGraphicsRaycaster);
  }

  /// <summary>
  /// IsFocusedMode only records the last request. Raycasters registered after this call are not
  /// switched until the next call.
  /// </summary>
  public void SwitchCanvasesToTutorialMode(bool switchToTutorialMode)
  {
    IsFocusedMode = switchToTutorialMode;

    for (int i = 0; i < m_tutorialGraphicsRaycasters.Count; ++i)
      m_tutorialGraphicsRaycasters[i].SwitchToTutorialMode(switchToTutorialMode);
  }

  public bool HasTutorialObject(string id)
  {
    return m_tutorialObjects.ContainsKey(id);
  }

  public void RegisterTutorialObject(string tutorialUniqueId, TutorialObject tutorialObject)
  {
    if (m_tutorialObjects.ContainsKey(tutorialUniqueId))
      return;

    m_tutorialObjects.Add(tutorialUniqueId, tutorialObject);
  }

  public void UnregisterTutorialObject(string tutorialUniqueId)
  {
    if (m_tutorialObjects.ContainsKey(tutorialUniqueId) == false)
      return;

    m_tutorialObjects.Remove(tutorialUniqueId);
  }

  /// <summary>
  /// Returns null for an unknown ID instead of throwing like the indexer would.
  /// </summary>
  public TutorialObject TryGetTutorialObject(string tutorialObjectId)
  {
    if (m_tutorialObjects.ContainsKey(tutorialObjectId) == false)
      return null;
    return m_tutorialObjects[tutorialObjectId];
  }

  public bool IsFocusedMode { get; private set; }

  /// <summary>
  /// Every registered object gets SetFocus(true) only when its key equals the ID, and false
  /// otherwise. An ID that matches nothing, such as the "null" string SkipTutorial passes, clears
  /// focus on all objects.
  /// </summary>
  public void SetFocus(string tutorialUniqueId)
  {
    foreach (var tutorialItem in m_tutorialObjects)
    {
      tutorialItem.Value.SetFocus(tutorialItem.Key == tutorialUniqueId);
    }
  }

  public void HideAllObjects()
  {
    foreach (var tutorialItem in m_tutorialObjects)
    {
      tutorialItem.Value.Hide();
    }
  }

  public void ShowAllObjects()
  {
    foreach (var tutorialItem in m_tutorialObjects)
    {
      tutorialItem.Value.Show();
    }
  }

  /// <summary>
  /// Unknown IDs are first instantiated from m_tutorialPrefabs. The second check covers IDs with no
  /// prefab, which are ignored silently.
  /// </summary>
  public void ShowObject(string tutorialUniqueId)
  {
    if (m_tutorialObjects.ContainsKey(tutorialUniqueId) == false)
    {
      if(true == HasPrefab(tutorialUniqueId))
        LoadPrefab(tutorialUniqueId);
    }

    if (m_tutorialObjects.ContainsKey(tutorialUniqueId) == false)
      return;

    m_tutorialObjects[tutorialUniqueId].Show();
  }

  /// <summary>
  /// Unlike ShowObject, this does not load a prefab, so an unknown ID leaves every object hidden.
  /// </summary>
  public void ShowOnlyObject(string tutorialUniqueId)
  {
    HideAllObjects();

    if (m_tutorialObjects.ContainsKey(tutorialUniqueId) == false)
      return;

    m_tutorialObjects[tutorialUniqueId].Show();
  }

  public void HideObject(string tutorialUniqueId)
  {
    if (m_tutorialObjects.ContainsKey(tutorialUniqueId) == false)
      return;

    m_tutorialObjects[tutorialUniqueId].Hide();
  }

  public void ShowObjects(string[] tutorialUniqueIds)
  {
    for (int i = 0; i < tutorialUniqueIds.Length; ++i)
    {
      ShowObject(tutorialUniqueIds[i]);
    }
  }

  /// <summary>
  /// Goes through ShowObject, so unlike ShowOnlyObject it can instantiate missing prefabs.
  /// </summary>
  public void ShowOnlyObjects(string[] tutorialUniqueIds)
  {
    HideAllObjects();

    for (int i = 0; i < tutorialUniqueIds.Length; ++i)
    {
      ShowObject(tutorialUniqueIds[i]);
    }
  }

  public void HideObjects(string[] tutorialUniqueIds)
  {
    for (int i = 0; i < tutorialUniqueIds.Length; ++i)
    {
      HideObject(tutorialUniqueIds[i]);
    }
  }

  /// <summary>
  /// During show-me, it starts the next queued subsequence or, when none is left, clears the
  /// show-me state. Otherwise it drops the tree and queues m_nextSequence as the new progress; no
  /// new tree is built here, and the next one starts only when a start path such as
  /// TutorialProgressHandler runs.
  /// </summary>
  public void EndCurrentSequence()
  {
    if (m_isShowMe)
    {
      if (m_subSequences.Count > 0)
      {
        StartSubsequence();
      }
      else
      {
        m_currentSequenceBehaviour = null;
        m_tutorialSequences = null;
        m_isShowMe = false;
      }
      return;
    }
    
    // Read before the update, so the log names the sequence that just finished.
    string progress = GetTutorialProgress();
    PhoenixLog.Log("TutorialSequence ended " + progress);
    m_currentSequenceBehaviour = null;
    SetTutorialProgress(m_nextSequence);
  }

  public void SetNextSequence(string nextSequence)
  {
    m_nextSequence = nextSequence;
  }

  /// <summary>
  /// Requires an InGameCameraBehaviour on Camera.main; the camera moves over the given duration.
  /// </summary>
  public void ScrollToPosition(Vector3 position, float duration)
  {
    Camera.main.GetComponent<InGameCameraBehaviour>().CenterCameraOnPoint(position, duration, null);
  }

  public void SetCameraPosition(Vector3 position)
  {
    // Requires a CinematicBehaviour on Camera.main or a parent, and an InGameCameraBehaviour on
    // the camera itself.
    Camera.main.GetComponentInParent<CinematicBehaviour>().DisableAnimator();
    Camera.main.GetComponent<InGameCameraBehaviour>().SetPosition(position);
  }

  public void PauseBattle()
  {
      GameFrameworkBehavior<PhoenixGame>.Instance.IsPaused = true;
  }

  public void ResumeBattle()
  {
      GameFrameworkBehavior<PhoenixGame>.Instance.IsPaused = false;
  }

  /// <summary>
  /// Loads a missing prefab the same way ShowObject does. IDs whose object is not a
  /// TutorialCharacterObject are ignored, and the character data is looked up by name.
  /// </summary>
  public void DisplayCharacter(string tutorialObjectId, string characterName, string textId, int animationId)
  {
    if (m_tutorialObjects.ContainsKey(tutorialObjectId) == false)
    {
      if(true == HasPrefab(tutorialObjectId))
        LoadPrefab(tutorialObjectId);
    }

    if (m_tutorialObjects.ContainsKey(tutorialObjectId) == false)
      return;

    var tutObject = m_tutorialObjects[tutorialObjectId] as TutorialCharacterObject;
    if (tutObject == null)
      return;

    CharactersData data = PhoenixGame.CharactersDataManager.FindDataByName(characterName);
    tutObject.SetupAndShow(textId, data, animationId);
  }

  /// <summary>
  /// Does not load prefabs; the target must already be registered or the call does nothing.
  /// </summary>
  public void PointAtObject(string targetId, Vector2 distance, float angle)
  {
    if (m_tutorialObjects.ContainsKey(targetId) == false)
      return;

    m_pointAtObject.SetupAndShow(m_tutorialObjects[targetId], distance, angle);
  }

  public void StopPointingAt()
  {
    m_pointAtObject.Hide();
  }

  /// <summary>
  /// Blinks the invalid-area board with its attack-mode colour and borders for the duration, which
  /// defaults to 1; nothing happens without an InvalidArea.
  /// </summary>
  public void LightInRedRightSide(float duration = 1)
  {
    PhoenixGameFramworkBehavior game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
    if(game.InvalidArea != null)
      game.InvalidArea.Blink(duration, game.InvalidArea.AttackModeColor, game.InvalidArea.GetAttackModeBorders());
  }

  public void DisableCameraControl(bool disable)
  {
    // The flag is inverted: passing true turns camera control off.
    Camera.main.GetComponent<InGameCameraBehaviour>().ControlEnabled = !disable;
  }

  /// <summary>
  /// Queued subsequences only play after the current show-me sequence ends, in the order they were
  /// added.
  /// </summary>
  public void AddShowMeSubsequence(int scriptId)
  {
    TutorialSequences seq = TutorialSequences.FromScriptData(PhoenixGame.TutorialScriptDataManager.FindDataByID(scriptId));
    m_subSequences.Add(seq);
  }

  /// <summary>
  /// Replaces any running tree. A missionId of -1 leaves the custom properties unchanged, and an
  /// unknown mission sets them to null. The tree is built at once, then the selection is cleared
  /// through a queued command. m_isTutorial is not set, so the context is not updated each frame
  /// during show-me.
  /// </summary>
  public void ActivateShowMe(int scriptId, int missionId = -1)
  {
    m_currentSequenceBehaviour = null;

    if(missionId != -1)
    {
      var mission = PhoenixGame.SoloTaskManager.FindDataByID(missionId);
      m_customProperties = mission != null ? mission.CustomProperties : null;
    }

    m_isShowMe = true;

    var data = PhoenixGame.TutorialScriptDataManager.FindDataByID(scriptId);
    m_tutorialSequences = TutorialSequences.FromScriptData(data);
    ProcessCurrentSequence();

    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_clearSelection", null);
  }

  /// <summary>
  /// Does nothing when there is no game or no enemy player.
  /// </summary>
  public void SpawnEnemyUnits (int unitEntityId, int x, int y)
  {
    var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (game == null || game.EnemyPlayer == null)
        return;

    game.SpawnPlayerUnitByUnitID(game.EnemyPlayer, unitEntityId, x, y, null);
  }

    public void SpawnEnemySpell(int spellId, int x, int y)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.EnemyPlayer == null)
            return;
        game.SpawnPlayerSpellBySpellID(game.EnemyPlayer, spellId, x, y, null);
    }

    /// <summary>
    /// Requires an enemy player to exist, like the spawn methods, even though it does not pass that
    /// player on.
    /// </summary>
    public void DestroyBuildings(int range, int x, int y)
  {
    var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (game == null || game.EnemyPlayer == null)
      return;
    game.DestroyBuildingsWithinRange(range, x, y);
    
  }

  /// <summary>
  /// Uses the snapshot taken when BattleTutorial started; before that, the name is empty and the
  /// blob is null.
  /// </summary>
  public void LoadPlayerMap()
  {
    var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (game == null)
      return;
    game.SetupEditMode(m_tempPlayerName, m_tempPlayerBlob);
  }

  /// <summary>
  /// The network flag is changed only when a game instance exists.
  /// </summary>
  public void SkipSendingToServer(bool skip)
  {
    var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (phoenixGame == null)
    {
      return;
    }

    NetworkManager.Singleton.SkipSendingToServer = skip;
  }

  /// <summary>
  /// Reparents the button to the canvas while keeping its world position, and makes it the last
  /// sibling so it draws above the canvas's other children.
  /// </summary>
  public void ShowSkip()
  {
    if (m_skipButton == null)
    {
      CreateSkipButton();
    }

    Transform canvas = UIBehaviour.Instance.transform.FindChild("Canvas");

    m_skipButton.transform.SetParent(canvas, true);
    m_skipButton.transform.SetSiblingIndex(m_skipButton.transform.parent.childCount - 1);

    m_skipButton.Show();
  }

  /// <summary>
  /// Hiding also detaches the button from the canvas, which is why ShowSkip reparents it every
  /// time.
  /// </summary>
  public void HideSkip()
  {
    if (m_skipButton == null)
      return;
    m_skipButton.Hide();
    m_skipButton.transform.SetParent(null);
  }

  /// <summary>
  /// Works only during a progress tutorial. It undoes the tutorial side effects (pause, focus,
  /// raycasters, camera lock, pointer, server-send flag, skip button), completes the context's
  /// pending action and queues SkipProgress as the new progress. Visibility is then restored:
  /// tutorial-only objects are hidden and the rest are shown.
  /// </summary>
  public void SkipTutorial()
  {
    if (m_isTutorial == false)
      return;

    StopTutorial(false);

    // Unpause
    GameFrameworkBehavior<PhoenixGame>.Instance.IsPaused = false;

    // Focus Mode
    SetFocus("null");
    SwitchCanvasesToTutorialMode(false);

    // Camera Jack
    DisableCameraControl(false);

    // Hide Pointers
    m_pointAtObject.Hide();

    // Recover
    SkipSendingToServer(false);
    HideSkip();
    BehaviorContext.CompleteAction();

    // Scene cleanup
    SetTutorialProgress(SkipProgress);

    // StopTutorial cleared m_isTutorial. A non-empty skip target marks the tutorial as running
    // again; otherwise the pending next sequence is cleared and the skip analytics are sent.
    if(!string.IsNullOrEmpty(SkipProgress))
      m_isTutorial = true;
    else
    {
      m_nextSequence = null;
      SendSkipData();
    }

    foreach (var item in m_tutorialObjects)
    {
      if (item.Value.IsTutorialOnly)
        item.Value.Hide();
      else
        item.Value.Show();
    }

    HideObject("BattleTarget");
    StopPointingAt();
    // The "ReturnToEditMode" property reloads the player's saved map from the BattleTutorial
    // snapshot.
    if (m_customProperties.Contains("ReturnToEditMode"))
    {
      LoadPlayerMap();
    }
  }

  /// <summary>
  /// Sends only when t_setSkipAnalyticsData stored something; the stored data is kept after
  /// sending.
  /// </summary>
  private void SendSkipData()
  {
    if (string.IsNullOrEmpty(m_skipAnalyticsData))
      return;
    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_sendAnalyticEvent " + m_skipAnalyticsData, null);
  }

  /// <summary>
  /// Returns false when no mission was recorded, its data is missing or its Character01 is 0.
  /// Otherwise it starts loading and returns true before the story is ready.
  /// </summary>
  public bool TryStartSoloMapStory()
  {
    if (m_currentSoloMap == -1)
      return false;
    
    SoloMapData soloData = PhoenixGame.SoloMapsManager.FindDataByID(m_currentSoloMap);
    if (soloData == null || soloData.Character01 == 0)
      return false;

    StartCoroutine(LoadStory(soloData));

    return true;
  }

  /// <summary>
  /// Loads the background and then each story character prefab under the canvas, waiting for each
  /// load to finish. It then builds the solo-map sequence from the collected IDs without the
  /// appended end node and makes it the ticking tree.
  /// </summary>
  IEnumerator LoadStory(SoloMapData data)
  {
    // Stays empty when the background fails to load.
    string backgroundId = "";
    List<string> charactersIds = new List<string>();

    Transform canvas = UIBehaviour.Instance.transform.FindChild("Canvas");
    PhoenixGameFramworkBehavior game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
    var loadResult = new AsyncPrefabLoadResult();
    yield return StartCoroutine(game.CreatePrefabCoroutine(data.BackgroundObject, canvas, loadResult));
    if (loadResult.asset != null)
    {
      var tutObject = loadResult.asset.GetComponent<TutorialObject>();
      tutObject.IsTutorialOnly = true; 
      backgroundId = tutObject.TutorialID;
      
      tutObject.Initialize();
    }

    for (int i = 0; i < data.StoryCharacters.Count; ++i)
    {
      // A zero character entry ends the list; later entries are not read.
      if(data.StoryCharacters[i] == 0)
        break;

      // A character whose position prefab has the same Path as an earlier one reuses that ID
      // instead of loading again. Example, with every load succeeding: paths A, B, A load A and B
      // and give the IDs [idA, idB, idA].
      if (i > 0)
      {
        bool skip = false;
        for (int j = 0; j < i; j++)
        {
          if (data.StoryCharacterPositions[i].Path == data.StoryCharacterPositions[j].Path)
          {
            charactersIds.Add(charactersIds[j]);
            skip = true;
            break;
          }
        }

        if (skip)
          continue;
      }

      loadResult = new AsyncPrefabLoadResult();
      yield return StartCoroutine(game.CreatePrefabCoroutine(data.StoryCharacterPositions[i], canvas, loadResult));
      if (loadResult.asset != null)
      {
        var tutObject = loadResult.asset.GetComponent<TutorialObject>();
        tutObject.IsTutorialOnly = true;
        tutObject.IsVisibleByDefault = false;
        charactersIds.Add(tutObject.TutorialID);

        tutObject.Initialize();
      }
    }

    yield return null;

    var sequence = TutorialSequences.FromSoloMap(data, backgroundId, charactersIds).GetCurrentSequence();
    m_currentSequenceBehaviour = CreateBehaviourTree(sequence, false);
  }
  IEnumerator LoadPrefab(AssetPath<GameObject> assetPath, TutorialObject tutObject)
  {
    PhoenixGameFramworkBehavior game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
    var loadResult = new AsyncPrefabLoadResult();
    yield return StartCoroutine(game.CreatePrefabCoroutine(assetPath, null, loadResult));

    if (loadResult.asset != null)
    {
      tutObject = loadResult.asset.GetComponent<TutorialObject>();
    }
  }

  /// <summary>
  /// Keeps a single instance; a duplicate destroys its whole GameObject, not just this component.
  /// </summary>
  void Awake()
  {
    if (Instance == null)
    {
      Instance = this;
    }
    else if (Instance != this)
    {
      Destroy(gameObject);
    }
  }

  /// <summary>
  /// Returns early when the game instance is gone, and in that case the network handlers are not
  /// removed either.
  /// </summary>
  void OnDestroy()
  {
    PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (phoenixGame == null)
    {
      return;
    }

    phoenixGame.TutorialProgressChanged -= TutorialProgressHandler;
    phoenixGame.GlobalGameStateChanged -= OnGameStateChanged;

    NetworkManager.Singleton.Reconnecting -= OnReconnecting;
    NetworkManager.Singleton.Connected -= OnConnected;
  }

  /// <summary>
  /// Acts only after a reconnect that interrupted a tutorial. It cancels this component's
  /// coroutines, including a pending check or story load, and checks the stored progress again.
  /// </summary>
  private void OnConnected()
  {
    if (m_reconnecting)
    {
      m_reconnecting = false;

      StopAllCoroutines();
      StartCoroutine(CheckTutorials());
    }
  }

  /// <summary>
  /// Runs the same teardown as SkipTutorial when a tutorial is active, but writes no progress and
  /// sends no analytics. StopTutorial(true) then runs in every case, so a reconnect always destroys
  /// the tutorial-only objects.
  /// </summary>
  private void OnReconnecting()
  {
    if (m_isTutorial)
    {
      m_reconnecting = true;

      StopTutorial(false);
      
      // Unpause
      GameFrameworkBehavior<PhoenixGame>.Instance.IsPaused = false;

      // Focus Mode
      SetFocus("null");
      SwitchCanvasesToTutorialMode(false);

      // Camera Jack
      DisableCameraControl(false);

      // Hide Pointers
      m_pointAtObject.Hide();

      // Recover
      SkipSendingToServer(false);
      HideSkip();
      BehaviorContext.CompleteAction();

      foreach (var item in m_tutorialObjects)
      {
        if (item.Value.IsTutorialOnly)
          item.Value.Hide();
        else
          item.Value.Show();
      }

      HideObject("BattleTarget");
      StopPointingAt();
    }

    StopTutorial(clearObjects: true);
  }

  /// <summary>
  /// Needs a non-empty queue; EndCurrentSequence checks the count before calling.
  /// </summary>
  void StartSubsequence()
  {
    m_tutorialSequences = m_subSequences[0];
    m_subSequences.RemoveAt(0);

    ProcessCurrentSequence();
  }

  /// <summary>
  /// Nothing ticks while a map is loading. The context's own Update runs only while m_isTutorial is
  /// set, not for show-me or a story started outside a tutorial.
  /// </summary>
  void Update()
  {
    if ((GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior).IsMapLoading)
    {
      return;
    }

    if (m_currentSequenceBehaviour != null)
    {
      m_currentSequenceBehaviour.Tick(m_currentContext);
      if (m_isTutorial)
      {
        m_currentContext.Update();
      }
    }
  }

  void OnGameStateChanged(PhoenixGame.GameState state)
  {
    // Entering the EditMode state starts a tutorial check unless one is already running. Entering
    // AttackMode records the solo mission used later by TryStartSoloMapStory.
    if (state == PhoenixGame.GameState.EditMode && !m_isTutorial)
    {
      // Cancels any earlier check or story load so that only one check is pending.
      StopAllCoroutines();
      StartCoroutine(CheckTutorials());
    }
    else if (state == PhoenixGame.GameState.AttackMode)
    {
      PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
      if (game == null)
        return;
      m_currentSoloMap = game.CurrentSoloMission;
    }
  }

  /// <summary>
  /// Waits frame by frame until no popup is open and player data has finished initialising. It then
  /// checks the state again, because the game may have left EditMode while waiting.
  /// </summary>
  IEnumerator CheckTutorials()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (game == null)
    {
      PhoenixLog.Log("Game not exists");
      yield break;
    }

    while (UIBehaviour.Instance.IsAnyPopUpOpened() || ServerSecurityCheck.IsPlayerDataInitializing)
    {
      yield return null;
    }

    if (game.GlobalGameState != PhoenixGame.GameState.EditMode)
    {
      yield break;
    }

    TryLaunchingProgressTutorial();
  }

  /// <summary>
  /// Its guards also protect the call from ProcessCurrentSequence once a script runs out. Empty
  /// stored progress starts nothing. Example: with no player solo data, GetTutorialProgress gives
  /// "BattleTutorial", which is replaced by "EditModeStart" before starting.
  /// </summary>
  void TryLaunchingProgressTutorial()
  {
    if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null ||
        ServerSecurityCheck.IsPlayerDataInitializing || UIBehaviour.Instance.IsAnyPopUpOpened())
      return;

    string progress = GetTutorialProgress();
    if (string.IsNullOrEmpty(progress) == false)
    {
      if (progress.Equals("BattleTutorial"))
      {
        progress = "EditModeStart";
      }

      m_isTutorial = true;
      ClearCustomProperties();
      StartTutorial(progress);
      ProcessCurrentSequence();
    }
  }

  /// <summary>
  /// The name may be a script name or the name of a sequence inside one of m_tutorialScripts. When
  /// neither is found, m_tutorialSequences stays null and ProcessCurrentSequence does nothing.
  /// </summary>
  void StartTutorial(string tutorialName)
  {
    m_tutorialSequences = null;
    TutorialScriptData data = PhoenixGame.TutorialScriptDataManager.FindDataByName(tutorialName);
    if (data == null)
    {
      FindSubsequence(tutorialName);
      return;
    }

    m_tutorialSequences = TutorialSequences.FromScriptData(data);
    m_tutorialSequences.SetCurrentSequence(tutorialName);
  }

  /// <summary>
  /// Builds every listed script anew for each lookup; when none contains the sequence,
  /// m_tutorialSequences is left as it was.
  /// </summary>
  void FindSubsequence(string sequenceName)
  {
    for (int i = 0; i < m_tutorialScripts.Count; ++i)
    {
      TutorialSequences seq = TutorialSequences.FromScriptData(PhoenixGame.TutorialScriptDataManager.FindDataByName(m_tutorialScripts[i]));
      if (seq.HasSequence(sequenceName))
      {
        seq.SetCurrentSequence(sequenceName);
        m_tutorialSequences = seq;
        return;
      }   
    }
  }

  /// <summary>
  /// Empty progress stops the tutorial. A loaded script is reused when it contains the sequence;
  /// otherwise the sequence is loaded as a script name or found through FindSubsequence.
  /// </summary>
  void TutorialProgressHandler(string sequence)
  {
    PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (phoenixGame == null)
    {
      return;
    }

    if (string.IsNullOrEmpty(sequence))
    {
      StopTutorial(false);
      return;
    }
    
    if(m_tutorialSequences == null || !m_tutorialSequences.HasSequence(sequence))
    {
      var data = PhoenixGame.TutorialScriptDataManager.FindDataByName(sequence);
      if (data == null)
      {
        FindSubsequence(sequence);
      }
      else
      {
        m_tutorialSequences = TutorialSequences.FromScriptData(data);
      }

      // Gives up when no script was found and none was loaded before.
      if(m_tutorialSequences == null)
          return;
    }

    // The player and name are captured before the battle so LoadPlayerMap can restore the edit map
    // later; the screen fades from black over 0.5 seconds.
    if (sequence.Equals("BattleTutorial"))
    {
      m_tempPlayerBlob = phoenixGame.Player.SerializeToBytes();
      m_tempPlayerName = phoenixGame.TemporaryPlayerName;
      UIBlackoutBehaviour.Instance.FadeBlackToClear(null, 0.5f);
    }

    m_isTutorial = true;
    ClearCustomProperties();

    m_tutorialSequences.SetCurrentSequence(sequence);
    ProcessCurrentSequence();
  }

  /// <summary>
  /// A null current sequence means the script is exhausted. The flags and skip button are cleared,
  /// and stored progress is tried as a fresh tutorial.
  /// </summary>
  void ProcessCurrentSequence()
  {
    if (m_tutorialSequences == null)
    {
      return;
    }

    var sequence = m_tutorialSequences.GetCurrentSequence();
    if (sequence == null)
    {
      m_isTutorial = false;
      m_isShowMe = false;
      HideSkip();
      PhoenixLog.LogWarning("No more tutorial sequence to process!");
      TryLaunchingProgressTutorial();
    }
    else
    {
      m_currentSequenceBehaviour = CreateBehaviourTree(sequence);
    }
  }

  /// <summary>
  /// Builds a tree from a root, one Sequence node and the script's nodes in order. Unless
  /// addEndSequence is false, a SequenceEnd command node is appended when the last node is not
  /// already a TutorialEndSequence. The check reads nodes[Count - 1], so with addEndSequence true a
  /// sequence must yield at least one node.
  /// </summary>
  BehaviorTree CreateBehaviourTree(TutorialSequence sequence, bool addEndSequence = true)
  {
    BehaviorTree behaviourTree = new BehaviorTree();
    behaviourTree.Game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    // Every tree gets the same shared context, so state set by one sequence is seen by the next.
    behaviourTree.PushContext(m_currentContext);

    DalviVan.BehaviorTree.Sequence rootSequence = new DalviVan.BehaviorTree.Sequence();
    behaviourTree.Root.AddChild(rootSequence);

    List<BehaviorNode> nodes = sequence.BuildBehaviorNodes(m_nodesFactory);
    for (int i = 0; i < nodes.Count; ++i)
    {
      rootSequence.AddChild(nodes[i]);
    }

    if (addEndSequence && !(nodes[nodes.Count - 1] is TutorialEndSequence))
    {
      BehaviorNode endNode = m_nodesFactory.CreateNode(new TutorialCommand("SequenceEnd", null));
        rootSequence.AddChild(endNode);
    }
 
    // Runs once all children are attached, so initialisation sees the complete tree.
    behaviourTree.InitializeNodes();

    return behaviourTree;
  }  

  /// <summary>
  /// Registers each command with its help text, and does nothing without a game instance. The
  /// handlers treat args[0] as the command word and read parameters from args[1].
  /// </summary>
  void RegisterCommands()
  {
    PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (phoenixGame == null)
    {
      return;
    }

    phoenixGame.CommandsManager.RegisterCommand("t_setFocus", ExecuteCommand_SetFocus,
        "Sets focus on UI element\r\n" +
        "\tt_setFocus <TutorialUniqueId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_enableTutorial", ExecuteCommand_EnableTutorialMode,
        "Enable tutorial mode on Canvases\r\n" +
        "\tt_enableTutorial\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_disableTutorial", ExecuteCommand_DisableTutorialMode,
        "Disable tutorial mode on Canvases\r\n" +
        "\tt_disableTutorial\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_hideAllObjects", ExecuteCommand_HideAllObjects,
        "Hides all tutorial objects\r\n" +
        "\tt_hideAllObjects\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_showAllObjects", ExecuteCommand_ShowAllObjects,
        "Shows all tutorial objects\r\n" +
        "\tt_showAllObjects\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_showObject", ExecuteCommand_ShowObject,
        "Shows tutorial object\r\n" +
        "\tt_showObject <TutorialUniqueId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_hideObject", ExecuteCommand_HideObject,
        "Hides tutorial object\r\n" +
        "\tt_hideObject <TutorialUniqueId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_showObjects", ExecuteCommand_ShowObjects,
        "Shows multiple tutorial objects\r\n" +
        "\tt_showObjects <TutorialUniqueId> ... <TutorialUniqueId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_hideObjects", ExecuteCommand_HideObjects,
        "Hides multiple tutorial objects\r\n" +
        "\tt_hideObjects <TutorialUniqueId> ... <TutorialUniqueId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_showOnlyObject", ExecuteCommand_ShowOnlyObject,
        "Shows only specified tutorial object\r\n" +
        "\tt_showOnlyObject <TutorialUniqueId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_showOnlyObjects", ExecuteCommand_ShowOnlyObjects,
      "Shows only specified tutorial objects\r\n" +
      "\t\tt_showOnlyObjects <TutorialUniqueId> ... <TutorialUniqueId>\r\n\t");
    phoenixGame.CommandsManager.RegisterCommand("t_scrollToPosition", ExecuteCommand_ScrollToPosition,
      "Scrolls the camera to specific position within given duration\r\n" +
      "\t\tt_scrollToPosition X Y Z Duration\r\n\t");
    phoenixGame.CommandsManager.RegisterCommand("t_setCameraPosition", ExecuteCommand_SetCameraPosition,
        "Sets the camera to specified position\r\n" +
        "\t\tt_setCameraPosition X Y Z\r\n\t");
    phoenixGame.CommandsManager.RegisterCommand("t_pauseBattle", ExecuteCommand_PauseBattle,
        "Pauses the battle until resume is called\r\n" +
        "\tt_pauseBattle\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_resumeBattle", ExecuteCommand_ResumeBattle,
        "Resumes battle from paused state\r\n" +
        "\tt_resumeBattle\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_displayCharacter", ExecuteCommand_DisplayCharacter,
        "Displays character with proper id of object, character and localization id\r\n" + 
        "\tt_displayCharacter <CharacterId> <ScreenPosition> <LocalizationId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_pointAtObject", ExecuteCommand_PointAtObject,
        "Points at specified object with specified distance offset and angle\r\n" +
        "\tt_pointAtObject <TutorialObjectId> <TargetTutorialObjectId> <Distance> <Angle>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_stopPointingAt", ExecuteCommand_StopPointingAtObject,
        "Stops pointing at specified object\r\n" +
        "\tt_stopPointingAt\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_lightInRedRightSide", ExecuteCommand_LightInRedRightSide,
        "Shows right side if territory board in red\r\n" +
        "\tt_lightInRedRightSide\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_disableCameraControl", ExecuteCommand_DisableCameraControl,
        "Disables or enables camera controls\r\n" +
        "\tt_disableCameraControl true\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_showMe", ExecuteCommand_ShowMe,
      "Activates follow script\r\n" +
      "\tt_showMe <scriptId> <missionId>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_spawnEnemyUnits", ExecuteCommand_SpawnEnemyUnits,
      "Spawn Enemy Units at specified grid position\r\n" +
      "\tt_spawnEnemyUnits <UnitEntityID> <GridPosX> <GridPosY>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_loadPlayerMap", ExecuteCommand_LoadPlayerMap,
      "Loads Player Map\r\n" +
      "\tt_loadPlayerMap\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_enableSendingToServer", ExecuteCommand_EnableSendingToServer,
        "Enables sending commands to server\r\n" +
        "\tt_enableSendingToServer\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_disableSendingToServer", ExecuteCommand_DisableSendingToServer,
        "Enables sending commands to server\r\n" +
        "\tt_disableSendingToServer\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_skipTutorial", ExecuteCommand_SkipTutorial,
        "Skips tutorial\r\n" +
        "\tt_skipTutorial progress\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_spawnEnemySpell", ExecuteCommand_SpawnEnemySpell,
     "Spawn Enemy Spell at specified grid position\r\n" +
     "\tt_spawnEnemySpell <SpellID> <GridPosX> <GridPosY>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_destroyBuildingsWithinRange", ExecuteCommand_DestroyBuildings,
     "Destroys buildings within range at specified grid position\r\n" +
     "\tt_destroyBuildingsWithinRange Range <GridPosX> <GridPosY>\r\n");
    phoenixGame.CommandsManager.RegisterCommand("t_setSkipAnalyticsData", ExecuteCommand_SetSkipAnalyticsData,
        "Sets analytics data to send during skip\r\n" +
        "\tt_setSkipAnalyticsData tutorialName value\r\n");
  }

  void ExecuteCommand_SetFocus(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    SetFocus(args[1]);
  }

  void ExecuteCommand_EnableTutorialMode(ConsoleCommandArgs commandArgs)
  {
    SwitchCanvasesToTutorialMode(true);
  }

  void ExecuteCommand_DisableTutorialMode(ConsoleCommandArgs commandArgs)
  {
    SwitchCanvasesToTutorialMode(false);
  }

  void ExecuteCommand_HideAllObjects(ConsoleCommandArgs commandArgs)
  {
    HideAllObjects();
  }

  void ExecuteCommand_ShowAllObjects(ConsoleCommandArgs commandArgs)
  {
    ShowAllObjects();
  }

  void ExecuteCommand_ShowObject(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    ShowObject(args[1]);
  }

  void ExecuteCommand_HideObject(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    HideObject(args[1]);
  }

  void ExecuteCommand_ShowObjects(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    ShowObjects(GetArguments(args, 1));
  }

  void ExecuteCommand_HideObjects(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    HideObjects(GetArguments(args, 1));
  }

  void ExecuteCommand_ShowOnlyObject(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    ShowOnlyObject(args[1]);
  }

  void ExecuteCommand_ShowOnlyObjects(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    ShowOnlyObjects(GetArguments(args, 1));
  }

  /// <summary>
  /// Parses with the invariant culture, so "1.5" reads the same on every locale; a malformed number
  /// throws.
  /// </summary>
  void ExecuteCommand_ScrollToPosition(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 5)
      return;

    Vector3 position = new Vector3();
    position.x = float.Parse(args[1], CultureInfo.InvariantCulture);
    position.y = float.Parse(args[2], CultureInfo.InvariantCulture);
    position.z = float.Parse(args[3], CultureInfo.InvariantCulture);
    float duration = float.Parse(args[4], CultureInfo.InvariantCulture);
    ScrollToPosition(position, duration);
  }

  void ExecuteCommand_SetCameraPosition(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 4)
      return;

    Vector3 position = new Vector3();
    position.x = float.Parse(args[1]);
    position.y = float.Parse(args[2]);
    position.z = float.Parse(args[3]);
    SetCameraPosition(position);
  }

  public void ExecuteCommand_PauseBattle(ConsoleCommandArgs commandArgs)
  {
    PauseBattle();
  }

  public void ExecuteCommand_ResumeBattle(ConsoleCommandArgs commandArgs)
  {
    ResumeBattle();
  }

  /// <summary>
  /// Expects, in this order: character name, tutorial object ID, text ID, animation ID.
  /// </summary>
  void ExecuteCommand_DisplayCharacter(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 5)
      return;

    string characterName = args[1];
    string tutorialObjectId = args[2];
    string id = args[3];
    int animationId = int.Parse(args[4]);

    DisplayCharacter(tutorialObjectId, characterName, id, animationId);
  }

  /// <summary>
  /// Expects the target ID, the distance X and Y, and then the angle.
  /// </summary>
  void ExecuteCommand_PointAtObject(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 5)
      return;

    string targetId = args[1];
    Vector2 distance = new Vector2(float.Parse(args[2]), float.Parse(args[3]));
    float angle = float.Parse(args[4]);

    PointAtObject(targetId, distance, angle);
  }

  void ExecuteCommand_StopPointingAtObject(ConsoleCommandArgs commandArgs)
  {
    StopPointingAt();
  }

  void ExecuteCommand_LightInRedRightSide(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    LightInRedRightSide(float.Parse(args[1]));
  }

  void ExecuteCommand_DisableCameraControl(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 2)
      return;

    // bool.Parse accepts "true" or "false" in any letter case and throws on anything else.
    bool disable = bool.Parse(args[1]);
    DisableCameraControl(disable);
  }

  /// <summary>
  /// Needs both IDs; passing -1 as the mission keeps the current custom properties.
  /// </summary>
  void ExecuteCommand_ShowMe(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 3)
      return;
    ActivateShowMe(int.Parse(args[1]), int.Parse(args[2]));
  }

  void ExecuteCommand_SpawnEnemyUnits(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 4)
      return;

    int unit = int.Parse(args[1]);
    int x = int.Parse(args[2]);
    int y = int.Parse(args[3]);

    SpawnEnemyUnits(unit, x, y);
  }

  void ExecuteCommand_SpawnEnemySpell(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 4)
      return;

    int spell = int.Parse(args[1]);
    int x = int.Parse(args[2]);
    int y = int.Parse(args[3]);

    SpawnEnemySpell(spell, x, y);
  }
	
  void ExecuteCommand_DestroyBuildings(ConsoleCommandArgs commandArgs)
  {
    string[] args = commandArgs.Args;
    if (args.Length < 4)
      return;

    int range = int.Parse(args[1]);
    int x = int.Parse(args[2]);
    int y = int.Parse(args[3]);

    DestroyBuildings(range, x, y);
  }

  void ExecuteCommand_LoadPlayerMap(ConsoleCommandArgs commandArgs)
  {
    var args = commandArgs.Args;
    if (args.Length < 1)
    {
      return;
    }

    LoadPlayerMap();
  }

  void ExecuteCommand_EnableSendingToServer(ConsoleCommandArgs commandArgs)
  {
    var args = commandArgs.Args;
    if (args.Length < 1)
    {
      return;
    }

    SkipSendingToServer(false);
  }

  void ExecuteCommand_DisableSendingToServer(ConsoleCommandArgs commandArgs)
  {
    var args = commandArgs.Args;
    if (args.Length < 1)
    {
      return;
    }

    SkipSendingToServer(true);
  }

  void ExecuteCommand_SkipTutorial(ConsoleCommandArgs commandArgs)
  {
    var args = commandArgs.Args;
    if (args.Length < 1)
    {
      return;
    }
    
    SkipTutorial();
  }
 
  /// <summary>
  /// Joins the first three parameters with spaces and ignores extra ones; the result is sent only
  /// when a later skip ends the tutorials.
  /// </summary>
  void ExecuteCommand_SetSkipAnalyticsData(ConsoleCommandArgs commandArgs)
  {
    var args = commandArgs.Args;
    if (args.Length < 4)
    {
      return;
    }

    string tutorialName = args[1];
    string field = args[2];
    string val = args[3];

    m_skipAnalyticsData = tutorialName + " " + field + " " + val;
  }

  /// <summary>
  /// Copies Length - 1 elements starting at startIndex; callers here pass 1, which gives every
  /// argument after the command word. Example: ["t_showObjects", "A", "B"] becomes ["A", "B"].
  /// </summary>
  string[] GetArguments(string[] msgArgs, int startIndex)
  {
    string[] result = new string[msgArgs.Length - 1];
    Array.Copy(msgArgs, startIndex, result, 0, msgArgs.Length - 1);
    return result;
  }

  /// <summary>
  /// Linear search by TutorialID that skips null slots; LoadPrefab repeats the same match.
  /// </summary>
  bool HasPrefab(string tutorialObjectId)
  {
    for (int i = 0; i < m_tutorialPrefabs.Count; ++i)
    {
      if (m_tutorialPrefabs[i] == null)
        continue;
      if (m_tutorialPrefabs[i].TutorialID == tutorialObjectId)
        return true;
    }
    return false;
  }

  /// <summary>
  /// Instantiates the first matching prefab and flags it tutorial-only, so StopTutorial(true)
  /// destroys it. It is parented under the canvas with its local layout kept, then registered under
  /// the requested ID.
  /// </summary>
  void LoadPrefab(string tutorialObjectId)
  {
    TutorialObject prefab = null;
    for (int i = 0; i < m_tutorialPrefabs.Count; ++i)
    {
      if (m_tutorialPrefabs[i] == null)
        continue;
      if (m_tutorialPrefabs[i].TutorialID == tutorialObjectId)
      {
        prefab = m_tutorialPrefabs[i];
        break;
      }
    }

    if (prefab == null)
      return;
    prefab = Instantiate(prefab);
    prefab.IsTutorialOnly = true;
    Transform canvas = UIBehaviour.Instance.transform.FindChild("Canvas");
    prefab.transform.SetParent(canvas, false);

    RegisterTutorialObject(tutorialObjectId, prefab);
  }

  /// <summary>
  /// Falls back to "BattleTutorial" when the game, the player or its solo mode is missing. An empty
  /// stored sequence means nothing is pending.
  /// </summary>
  string GetTutorialProgress()
  {
    PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
    if (phoenixGame == null || phoenixGame.Player == null || phoenixGame.Player.SoloMode == null)
      return "BattleTutorial";
    return phoenixGame.Player.SoloMode.TutorialSequence;
  }

  /// <summary>
  /// Only queues the command, so the new progress is applied later and not within this call. Empty
  /// or null progress is sent as the NULL token, so the command always carries an argument.
  /// </summary>
  void SetTutorialProgress(string progress)
  {
    HideSkip();

    string tokenForEmpty = "NULL";
    string progressString = string.IsNullOrEmpty(progress) ? tokenForEmpty : progress;

    string commadLineToQueue = string.Format("g_setTutorialProgress {0}",
      progressString);

    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(commadLineToQueue, null);
  }
}
