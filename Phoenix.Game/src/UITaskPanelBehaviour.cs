using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using LocalizationKit;
using DalviVan;
using DalviVan.GameFramework.Unity;

/// <summary>
/// Task panel behaviour.
/// </summary>
public class UITaskPanelBehaviour : MonoBehaviour {

  [SerializeField]
  private Text m_elixirReward;

  [SerializeField]
  private Text m_goldReward;

  [SerializeField]
  private Text m_gemsReward;

  [SerializeField]
  private GameObject m_elixirIcon;

  [SerializeField]
  private GameObject m_goldIcon;

  [SerializeField]
  private GameObject m_gemsIcon;

  [SerializeField]
  private GameObject m_collectButton;

  [SerializeField]
  private GameObject m_showMeButton;

  [SerializeField]
  private Transform m_iconPlace;

  [SerializeField]
  private Text m_taskTitle;

  [SerializeField]
  private GameObject m_newNotification;

  private int m_taskId = -1;
  private bool m_taskCompleted = false;
  private bool m_isNew = false;
  private SoloTaskData m_taskData = null;

  /// <summary>
  /// Gets or sets a value indicating whether this <see cref="UITaskPanelBehaviour"/> update icon.
  /// </summary>
  /// <value><c>true</c> if update icon; otherwise, <c>false</c>.</value>
  public bool UpdateIcon { get; set; }

  /// <summary>
  /// Gets the icon root.
  /// </summary>
  /// <value>The icon root.</value>
  public Transform IconRoot { get { return m_iconPlace; } }

  /// <summary>
  /// Gets the task identifier.
  /// </summary>
  /// <value>The task identifier.</value>
  public int TaskId { get { return m_taskId; } }

  /// <summary>
  /// Gets the task data.
  /// </summary>
  /// <value>The task data.</value>
  public SoloTaskData TaskData { get { return m_taskData; } }

  /// <summary>
  /// Setups the mission.
  /// </summary>
  /// <param name="taskId">Task identifier.</param>
  /// <param name="completed">If set to <c>true</c> completed.</param>
  /// <param name="isNew">If set to <c>true</c> is new.</param>
  public void SetupMission(int taskId, bool completed, bool isNew)
  {
    m_newNotification.SetActive(isNew);
    m_isNew = isNew;

    // Buttons change only when the completed state changes, so a fresh panel that was never
    // completed keeps the prefab's buttons.
    if (completed != m_taskCompleted)
    {
      m_taskCompleted = completed;

      UpdateButtons();
    }

    // The same id keeps its title, rewards and icon; only the new marker and buttons change.
    if (taskId == m_taskId)
      return;

    m_taskId = taskId;

    // The old icon is removed and UpdateIcon is flagged so the collection popup loads the icon for
    // the new task.
    UpdateIcon = true;
    RemoveIcon();

    m_taskData = PhoenixGame.SoloTaskManager.FindDataByID(taskId);

    // With no data for the id the title and rewards keep their previous values.
    if (m_taskData == null)
      return;

    m_taskTitle.text = Loc._(m_taskData.DescriptionDisplayId);
    
    SetupRewards(m_taskData.SoftReward1, m_taskData.SoftReward2, m_taskData.HardReward1);
  }

  /// <summary>
  /// Removes the icon.
  /// </summary>
  private void RemoveIcon()
  {
    if (m_iconPlace.childCount > 0)
      Destroy(m_iconPlace.GetChild(0).gameObject);
  }

  /// <summary>
  /// Updates the buttons.
  /// </summary>
  private void UpdateButtons()
  {
    m_showMeButton.SetActive(!m_taskCompleted);
    m_collectButton.SetActive(m_taskCompleted);
  }

  /// <summary>
  /// Setups the rewards.
  /// </summary>
  /// <param name="gold">Gold.</param>
  /// <param name="elixir">Elixir.</param>
  /// <param name="gems">Gems.</param>
  private void SetupRewards(int gold, int elixir, int gems)
  {
    // Each reward text is always written, but its icon shows only for amounts above zero.
    bool turn = gold > 0;

    if (m_goldReward != null)
      m_goldReward.text = "+" + gold.ToString();

    if (m_goldIcon != null)
      m_goldIcon.SetActive(turn);

    turn = elixir > 0;

    if (m_elixirReward != null)
      m_elixirReward.text = "+" + elixir.ToString();

    if (m_elixirIcon != null)
      m_elixirIcon.SetActive(turn);

    turn = gems > 0;

    if (m_gemsReward != null)
      m_gemsReward.text = "+" + gems.ToString();

    if (m_gemsIcon != null)
      m_gemsIcon.SetActive(turn);
  }

  /// <summary>
  /// Shows the popup.
  /// </summary>
  public void ShowMe()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    // A ShowMeScript of 0 means no script is set, and nothing is queued.
    if (m_taskData.ShowMeScript == 0)
    {
      PhoenixLog.LogWarning("ShowMe script was not setup for task: " + m_taskId);
      return;
    }

    // All popups close first, then the show-me script runs for this task.
    game.CommandsManager.QueueCommandLine("g_popAllPopUps");
    game.CommandsManager.QueueCommandLine("t_showMe " + m_taskData.ShowMeScript + " " + m_taskId);
  }

  /// <summary>
  /// Collects the reward.
  /// </summary>
  public void CollectReward()
  {
    PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    if (game == null)
      return;

    // Collection and the result popup are queued as commands; hiding the button stops a second
    // collect before the list rebuilds.
    game.CommandsManager.QueueCommandLine("g_collectMissionReward " + m_taskId + " " + "task");
    game.CommandsManager.QueueCommandLine("g_pushPopUp missionCompleted " + m_taskId + " " + "task");
    m_collectButton.SetActive(false);
  }
}
