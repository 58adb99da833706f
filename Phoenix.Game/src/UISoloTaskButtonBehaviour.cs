/*
 * Drives the solo-missions button. It deactivates itself when the player has no current tasks and
 * no queued task rewards; otherwise it shows a task counter and indicators for new missions and
 * rewards to collect. A click queues a command that pushes the tasks list popup. Refreshes come
 * from game events, from OnEnable once the first instance has been destroyed, and from a throttled
 * tick that also hides the indicators during a tutorial and may queue the PVP-unlocked popup once.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

/// <summary>
/// Solo tasks trigger UI behaviour.
/// </summary>
public class UISoloTaskButtonBehaviour : MonoBehaviour {

  [SerializeField]
  private GameObject m_missionsCounterObject;

  [SerializeField]
  private Text m_missionsCounter;

  [SerializeField]
  private GameObject m_newMissionIndicator;

  [SerializeField]
  private GameObject m_taskToCollectIndicator;

  [SerializeField]
  private GameObject m_arrow;

  [SerializeField]
  private AudioClip m_clickSound;

  /// <summary>
  /// While true, UpdateState returns at once; HideIndicators sets it during a tutorial, and the
  /// next throttled tick outside one clears it.
  /// </summary>
  private bool m_indicatorsHidden = false;
  private bool m_checkNotifications = true;
  private bool m_eventsAttached = false;
  /// <summary>
  /// Counts ticks so that OnTick's body runs only on every twelfth tick.
  /// </summary>
  private int m_counter = 0;
  private bool m_initialUpdated = false;
  /// <summary>
  /// Static, so it is shared by all instances: it stays true until the first instance is destroyed,
  /// and until then OnEnable does not refresh state.
  /// </summary>
  private static bool m_firstEditModeSession = true;

  #region MonoBehaviour

  /// <summary>
  /// Start this instance.
  /// </summary>
  private void Start()
  {
    AttachEvents();
  }

  /// <summary>
  /// Raises the destroy event.
  /// </summary>
  private void OnDestroy()
  {
    DettachEvents();
    m_firstEditModeSession = false;
  }

  /// <summary>
  /// Raises the enable event.
  /// </summary>
  private void OnEnable()
  {
    if (!m_firstEditModeSession)
      UpdateState();
  }

  /// <summary>
  /// Dettachs the events.
  /// </summary>
  private void DettachEvents()
  {
    // The flag keeps subscriptions balanced, so handlers are never added twice or removed when
    // they were not added.
    if (!m_eventsAttached)
      return;

    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    game.Ticked -= OnTick;
    game.NewSoloTask -= OnNewSoloTask;
    game.MissionRewardCollected -= OnMissionRewardCollected;
    game.PopUpPopped -= OnPopUpPopped;

    m_eventsAttached = false;
  }

  /// <summary>
  /// Attachs the events.
  /// </summary>
  private void AttachEvents()
  {
    if (m_eventsAttached)
      return;

    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    game.Ticked += OnTick;
    game.NewSoloTask += OnNewSoloTask;
    game.MissionRewardCollected += OnMissionRewardCollected;
    game.PopUpPopped += OnPopUpPopped;

    m_eventsAttached = true;
  }

  /// <summary>
  /// Updates the state.
  /// </summary>
  private void UpdateState()
  {
    if (m_indicatorsHidden)
      return;

    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null || game.Player == null || game.Player.SoloMode == null || game.Player.SoloManager == null ) return;

    int currentTasksCount = game.Player.SoloManager.CurrentTasks.Count;
    int rewardsCount = game.Player.SoloMode.TaskRewardsQueue.Count;

    if (currentTasksCount == 0 && rewardsCount == 0)
    {
      // With nothing to show, the whole button is deactivated; the event subscriptions stay
      // attached, and a later UpdateState that finds tasks or rewards reactivates it.
      gameObject.SetActive(false);
      m_arrow.SetActive(false);
      return;
    }

    gameObject.SetActive(true);

    // True only when CurrentTask holds at least two entries (a count of 2 gives 1 > 0); the arrow
    // below uses the same test.
    m_newMissionIndicator.SetActive((game.Player.SoloMode.CurrentTask.Count - 1) > 0);
    m_taskToCollectIndicator.SetActive(rewardsCount > 0);
    m_missionsCounterObject.SetActive(currentTasksCount > 0);
    m_missionsCounter.text = currentTasksCount.ToString();
    m_arrow.SetActive((game.Player.SoloMode.CurrentTask.Count - 1) > 0);
  }

  /// <summary>
  /// Raises the mission reward collected event.
  /// </summary>
  /// <param name="id">Identifier.</param>
  /// <param name="type">Type.</param>
  public void OnMissionRewardCollected(int id, string type)
  {
    UpdateState();
  }

  /// <summary>
  /// Raises the new solo task event.
  /// </summary>
  /// <param name="taskID">Task I.</param>
  /// <param name="secondary">If set to <c>true</c> secondary.</param>
  private void OnNewSoloTask(int taskID, bool secondary = false)
  {
    UpdateState();
  }

  /// <summary>
  /// Raises the pop up popped event.
  /// </summary>
  private void OnPopUpPopped()
  {
    UpdateState();
  }

  #endregion

  /// <summary>
  /// Hides the indicators.
  /// </summary>
  private void HideIndicators()
  {
    m_arrow.SetActive(false);
    m_newMissionIndicator.SetActive(false);
    m_taskToCollectIndicator.SetActive(false);

    m_indicatorsHidden = true;
  }

  /// <summary>
  /// Called when the button is clicked.
  /// </summary>
  public void OnClicked()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    game.CommandsManager.QueueCommandLine("g_pushPopUp tasksList");

    if (m_clickSound != null)
      UIBehaviour.Instance.PlaySound(m_clickSound);
  }

  /// <summary>
  /// Raises the tick event.
  /// </summary>
  private void OnTick()
  {
    // Post-increment: values 0 through 10 return, so ticks 1 to 11 are skipped, and the 12th,
    // seeing 11, runs the body and resets the counter.
    if (m_counter++ <= 10)
      return;

    m_counter = 0;

    if (TutorialEngine.Instance.IsTutorial)
    {
      HideIndicators();
      return;
    }
    else
    {
      if (m_indicatorsHidden)
      {
        m_indicatorsHidden = false;
        UpdateState();
      }

      // Ensures one refresh on the first throttled tick outside a tutorial, even if no event has
      // fired yet.
      if (!m_initialUpdated)
      {
        UpdateState();
        m_initialUpdated = true;
      }
    }

    CheckSpecialNotifications();
  }

  /// <summary>
  /// Checks the special notifications.
  /// </summary>
  private void CheckSpecialNotifications()
  {
    // The check is deferred while any popup is open or the UI is absent. Only a full pass clears
    // m_checkNotifications, so an early return here or below retries on the next throttled tick.
    if (!m_checkNotifications || UIBehaviour.Instance == null || UIBehaviour.Instance.IsAnyPopUpOpened())
    {
      return;
    }

    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null || game.Player == null || game.Player.SoloMode == null || game.Player.SoloMode.TaskRewardsQueue.Count == 0)
    {
      return;
    }

    var queue = game.Player.SoloMode.TaskRewardsQueue;

    for (int i = 0; i < queue.Count; i++)
    {
      // The saved setting is set to 1 right after queueing, which keeps the PVP-unlocked popup
      // from being queued again.
      if (queue[i] == PhoenixGame.CurrentGameData.TaskToUnlockPVP && GameBase.GameSettings.GetInt(SettingsKey.PVP_UNLOCKEDMESSAGE, 0) == 0)
      {
        game.CommandsManager.QueueCommandLinePostponed(1, "g_pushPopUp pvpUnlocked");
        GameBase.GameSettings.SetInt(SettingsKey.PVP_UNLOCKEDMESSAGE, 1);
      }
    }

    m_checkNotifications = false;
  }
}
