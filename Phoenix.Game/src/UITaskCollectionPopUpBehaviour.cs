/*
 * Builds the scrolling missions list. Tasks with rewards waiting come first under a completed
 * title, then current tasks under their own title, new ones first and then by priority.
 * UpdateTasks computes each row's vertical offset into a TaskData record keyed by task id, and the
 * UpdateIcons coroutine then places pooled panels at those offsets and loads their icon prefabs a
 * few at a time. Collecting a task reward returns its panel to the pool and rebuilds the layout,
 * while a new task rebuilds it only while the popup is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Phoenix;
using DalviVan.GameFramework.Unity;

/// <summary>
/// Task collection popup behaviour.
/// </summary>
public class UITaskCollectionPopUpBehaviour : UIPopUpWindowBehaviour {

  [SerializeField]
  private UITaskPanelBehaviour m_taskPanelPrefab;

  [SerializeField]
  private GameObject m_completedTasksTitle;

  [SerializeField]
  private GameObject m_currentTasksTitle;

  [SerializeField]
  private RectTransform m_contentRoot;

  /// <summary>
  /// Vertical space in anchored units added after each section title; each task row adds
  /// m_panelHeight instead.
  /// </summary>
  [SerializeField]
  private float m_titleHeight = 145.0f;

  [SerializeField]
  private float m_panelHeight = 185.0f;

  [SerializeField]
  private GameObject m_topPlatform;

  [SerializeField]
  private GameObject m_bottomPlatform;

  /// <summary>
  /// Layout records keyed by task id; entries are reused across rebuilds and removed only when
  /// their reward is collected.
  /// </summary>
  private Dictionary<int, TaskData> m_currentTasks = null;
  /// <summary>
  /// Pool of hidden panels; GetTaskPanel takes from its front before instantiating new ones.
  /// </summary>
  private List<UITaskPanelBehaviour> m_tasksCache = null;

  /// <summary>
  /// Stays true until UpdateIcons finishes. Disabling the object stops its coroutines, so if that
  /// happens mid-run, OnEnable starts the coroutine again.
  /// </summary>
  private bool m_updateIcons = false;

  #region Behaviour methods

  /// <summary>
  /// Initialize the specified popUpManager, popUpInitParams and popupName.
  /// </summary>
  /// <param name="popUpManager">Pop up manager.</param>
  /// <param name="popUpInitParams">Init parameters.</param>
  /// <param name="popupName">Popup name.</param>
  public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
  {
    base.Initialize(popUpManager, popUpInitParams, popupName);

    SetTitle(LocalizationKit.Loc._("Title_Missions"));

    m_currentTasks = new Dictionary<int, TaskData>(25);
    m_tasksCache = new List<UITaskPanelBehaviour>(25);

    UpdateTasks();

    return true;
  }

  /// <summary>
  /// Updates the tasks.
  /// </summary>
  private void UpdateTasks()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    var mode = game.Player.SoloMode;
    // Running content height: each item is anchored at -height, then height grows. With one reward
    // and two current tasks, the completed title sits at 0, the reward at -145, the current title
    // at -330 and the tasks at -475 and -660, and the final 845 becomes the content size.
    float height = 0.0f;

    if (mode.TaskRewardsQueue.Count == 0)
    {
      m_completedTasksTitle.SetActive(false);
    }
    else
    {
      m_completedTasksTitle.SetActive(true);
      m_completedTasksTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -height);
      height += m_titleHeight;
    }

    GenerateTasks(mode.TaskRewardsQueue, true, ref height);

    if (game.Player.SoloManager.CurrentTasks.Count == 0)
    {
      m_currentTasksTitle.SetActive(false);
    }
    else
    {
      m_currentTasksTitle.SetActive(true);
      m_currentTasksTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -height);
      height += m_titleHeight;
    }

    List<int> sorted = new List<int>(game.Player.SoloManager.CurrentTasks);

    if (mode.CurrentTask.Count > 0)
    {
      // Sorting happens only when some tasks are new. Entries in CurrentTask go first, then higher
      // Priority first; List.Sort is not stable, so ties may swap order.
      sorted.Sort((int _first, int _second) =>
        {
          bool newFirst = mode.CurrentTask.Contains(_first);
          bool newSecond = mode.CurrentTask.Contains(_second);

          if (newFirst && !newSecond)
            return -1;

          if (!newFirst && newSecond)
            return 1;

          var firstData = PhoenixGame.SoloTaskManager.FindDataByID(_first);
          var secondData = PhoenixGame.SoloTaskManager.FindDataByID(_second);

          if (firstData.Priority > secondData.Priority)
            return -1;

          if (firstData.Priority < secondData.Priority)
            return 1;

          return 0;
        });
    }
    
    bool collect = mode.TaskRewardsQueue.Count > 0;
    UpdatePlatformButtons(collect);

    GenerateTasks(sorted, false, ref height);

    m_contentRoot.sizeDelta = new Vector2(m_contentRoot.sizeDelta.x, height);

    m_updateIcons = true;
    // Coroutines start only on an active object; otherwise m_updateIcons leaves this work to
    // OnEnable.
    if (gameObject.activeInHierarchy)
    {
      StopAllCoroutines();
      StartCoroutine(UpdateIcons());
    }
  }

  /// <summary>
  /// Both platform objects are turned off for either value of tasksToCollect.
  /// </summary>
  private void UpdatePlatformButtons(bool tasksToCollect)
  {
    m_topPlatform.SetActive(false);
    m_bottomPlatform.SetActive(false);
  }

  /// <summary>
  /// Updates the icons.
  /// </summary>
  private IEnumerator UpdateIcons()
  {
    int index = 0;
    bool loadIcons = true;
    List<int> iconsToUpdate = new List<int>(25);

    foreach (var pair in m_currentTasks)
    {
      var data = pair.Value;

      if (data.Panel == null)
      {
        data.Panel = GetTaskPanel(data.ID);
        data.Panel.transform.SetParent(m_contentRoot, false);
      }

      data.Panel.SetupMission(data.ID, data.Completed, data.IsNew);
      data.Panel.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, data.Height);
      data.Panel.gameObject.SetActive(true);

      if (data.Panel.UpdateIcon)
        iconsToUpdate.Add(data.ID);

      // After the fifth record (index reaches 5), the icons gathered so far are loaded one by one,
      // only once. From then on the loop yields a frame after each record, spreading panel setup
      // across frames.
      if (++index > 4)
      {
        if (loadIcons)
        {
          for (int i = 0; i < iconsToUpdate.Count; i++)
          {
            var info = m_currentTasks[iconsToUpdate[i]];
            // Waits for each icon prefab to be created under the panel's IconRoot before clearing
            // its UpdateIcon flag.
            yield return StartCoroutine((PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior).CreatePrefabCoroutine(info.Panel.TaskData.MainIconPath, info.Panel.IconRoot));
            info.Panel.UpdateIcon = false;
          }

          loadIcons = false;
          iconsToUpdate.Clear();
        }

        yield return null;
      }
    }

    // Loads icons for records after the first batch, or for all records when there were four or
    // fewer.
    for (int i = 0; i < iconsToUpdate.Count; i++)
    {
      var info = m_currentTasks[iconsToUpdate[i]];
      yield return StartCoroutine((PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior).CreatePrefabCoroutine(info.Panel.TaskData.MainIconPath, info.Panel.IconRoot));
      info.Panel.UpdateIcon = false;
    }

    m_updateIcons = false;
  }

  /// <summary>
  /// Generate tasks.
  /// </summary>
  /// <param name="tasksId">Task id's.</param>
  /// <param name="completed">If set to <c>true</c> completed.</param>
  /// <param name="height">Height.</param>
  private void GenerateTasks(List<int> tasksId, bool completed, ref float height)
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    for (int i = 0; i < tasksId.Count; i++)
    {
      int id = tasksId[i];
      TaskData data = null;

      // An existing record keeps its Panel so the panel is reused; only the id, offset and flags
      // are rewritten.
      var hasData = m_currentTasks.ContainsKey(id);
      if (hasData)
        data = m_currentTasks[id];
      else
        data = new TaskData();

      data.ID = id;
      // Stored negative because it is used directly as anchoredPosition.y and the rows run
      // downward.
      data.Height = -height;
      data.Completed = completed;
      data.IsNew = game.Player.SoloMode.CurrentTask.Contains(id);

      if(!hasData)
        m_currentTasks.Add(id, data);

      height += m_panelHeight;
    }
  }

  /// <summary>
  /// Gets the task panel.
  /// </summary>
  /// <returns>The task panel.</returns>
  /// <param name="id">Identifier.</param>
  private UITaskPanelBehaviour GetTaskPanel(int id)
  {
    UITaskPanelBehaviour panel = null;

    // Takes a pooled panel from index 0; the caller parents it to the content root.
    if(m_tasksCache.Count > 0)
    {
      panel = m_tasksCache[0];
      m_tasksCache.RemoveAt(0);
    }
    else
    {
      panel = Instantiate(m_taskPanelPrefab);
    }

    return panel;
  }

  /// <summary>
  /// Raises the enable event.
  /// </summary>
  private void OnEnable()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    // NewSoloTask is handled only while the popup is enabled, but reward collection stays
    // subscribed from Start to OnDestroy, so removals are tracked while it is hidden.
    game.NewSoloTask += OnNewTask;

    game.CommandsManager.QueueCommandLine("g_markAllMissionsSeen");

    if(m_updateIcons)
    {
      StopAllCoroutines();
      StartCoroutine(UpdateIcons());
    }
  }

  /// <summary>
  /// Raises the disable event.
  /// </summary>
  private void OnDisable()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    game.NewSoloTask -= OnNewTask;
  }

  /// <summary>
  /// Start this instance.
  /// </summary>
  private void Start()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    game.MissionRewardCollected += OnRewardCollected;
  }

  /// <summary>
  /// Raises the destroy event.
  /// </summary>
  private void OnDestroy()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    game.MissionRewardCollected -= OnRewardCollected;
  }

  /// <summary>
  /// Raises the new task event.
  /// </summary>
  /// <param name="taskID">Task I.</param>
  /// <param name="secondary">If set to <c>true</c> secondary.</param>
  private void OnNewTask(int taskID, bool secondary = false)
  {
    UpdateTasks();
  }

  /// <summary>
  /// Raises the reward collected event.
  /// </summary>
  /// <param name="id">Identifier.</param>
  /// <param name="type">Type.</param>
  public void OnRewardCollected(int id, string type)
  {
    // Only rewards of type "task" whose ids are in the list are handled; all others are ignored.
    if(type != "task" || !m_currentTasks.ContainsKey(id))
      return;

    var task = m_currentTasks[id];

    if(task.Panel != null)
    {
      // The panel is hidden and pooled before its record is removed, so the next GetTaskPanel call
      // can reuse it.
      task.Panel.gameObject.SetActive(false);
      m_tasksCache.Add(task.Panel);
    }

    m_currentTasks.Remove(id);

    UpdateTasks();
  }

  /// <summary>
  /// Shows the platform list.
  /// </summary>
  public void ShowPlatformList()
  {
    DalviVan.MultiplatformSDK.PlatformAchievements.ShowAchievements();
  }

  #endregion

  /// <summary>
  /// Inner class to store task data.
  /// </summary>
  private class TaskData
  {
    public int ID;
    /// <summary>
    /// Anchored y offset of the row, zero or negative.
    /// </summary>
    public float Height;
    public UITaskPanelBehaviour Panel;
    public bool Completed;
    public bool IsNew;
  }
}
