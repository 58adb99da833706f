/*
 * Fills a mission or task brief popup from solo data and keeps it refreshed. Initialize reads a
 * numeric ID and an optional type from the popup parameters. UpdateWindow then looks the ID up in
 * the solo map or solo task tables, writes rewards and localized texts, and rewires the action
 * button. It also starts coroutines that load the icon and 3D preview prefabs through the game
 * framework. OnEnable repeats the refresh each time the window is shown, and the -1 guard on
 * m_missionID stops it until a valid ID has been parsed. Buttons act by queuing command lines on
 * the game's CommandsManager.
 */
using DalviVan;
using MultiplatformSDK = DalviVan.MultiplatformSDK;
using Phoenix;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class UIMissionBriefPopUpBehaviour : UIPopUpWindowBehaviour
{
  [SerializeField]
  private Transform m_mission3dImageContainer;
  [SerializeField]
  private Text m_descriptionField;
  [SerializeField]
  private Transform m_descriptionIcon;
  [SerializeField]
  private Text m_objectiveField;
  [SerializeField]
  private Text[] m_rewInfo;
  [SerializeField]
  private Image[] m_rewIcons;
  [SerializeField]
  private Button m_actionButton;
  [SerializeField]
  private Button[] m_taskIcons;
  [SerializeField]
  private AudioClip m_clickSound;
  [SerializeField]
  private GameObject m_platformButton;

  /// <summary>
  /// -1 marks the window as not initialized; UpdateWindow returns at once while it holds, which
  /// keeps the OnEnable refresh from doing anything before Initialize runs.
  /// </summary>
  private int m_missionID = -1;
  /// <summary>
  /// Selects the branch in UpdateWindow: "mission" reads solo map data and "task" reads solo task
  /// data; it stays "mission" when no second parameter is given.
  /// </summary>
  private string m_type = "mission";

  public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
  {
    // The ID parameter is required; this check runs before base.Initialize, so an empty parameter
    // list leaves the base popup untouched.
    if (popUpInitParams.Length < 1)
    {
      return false;
    }
    
    base.Initialize(popUpManager, popUpInitParams, popupName);

    SetTitle(LocalizationKit.Loc._("Title_Missions"));

    // A non-numeric ID or an explicit -1 fails initialization, and the window is not refreshed.
    if (!int.TryParse(popUpInitParams[0], out m_missionID) || m_missionID == -1)
    {
      return false;
    }    

    if (popUpInitParams.Length >= 2)
    {
      m_type = popUpInitParams[1];
    }

    // DALVIVAN SDK
    m_platformButton.SetActive(MultiplatformSDK.PlatformConnector.Connected);

    // Refresh here because any earlier OnEnable refresh returned while m_missionID was still -1.
    UpdateWindow();

    return true;
  }

  private void OnEnable()
  {
    UpdateWindow();
  }

  public void UpdateWindow()
  {
    // Not initialized properly
    if (m_missionID == -1)
    {
      return;
    }

    // Stops every coroutine on this behaviour, including the previous preview load, before any
    // icon or preview load of this refresh is started.
    if (m_mission3dImageContainer != null)
    {
      StopAllCoroutines();
    }

    AssetPath prefabPath = null;
    AssetPath iconPath = null;
       
    if (m_type == "mission")
    {
      var soloMap = PhoenixGame.SoloMapsManager.FindDataByID(m_missionID);
      if (soloMap == null)
      {
        return;
      }

      var chapter = PhoenixGame.SoloChapterManager.FindDataByID(soloMap.Chapter);
      if (chapter == null)
      {
        return;
      }

      // Reward slots 0, 1 and 2 show HardReward1, SoftReward1 and SoftReward2, and m_rewIcons is
      // indexed in parallel, so both arrays need at least three entries. A reward of 150 shows
      // "+150"; zero or less hides both the slot's text and its icon.
      if (m_rewInfo[0] != null)
      {
        if (soloMap.HardReward1 > 0)
        {
          m_rewInfo[0].text = "+" + soloMap.HardReward1.ToString();
        }
        else
        {
          m_rewInfo[0].gameObject.SetActive(false);
          m_rewIcons[0].gameObject.SetActive(false);
        }
      }
      if (m_rewInfo[1] != null)
      {
        if (soloMap.SoftReward1 > 0)
        {
          m_rewInfo[1].text = "+" + soloMap.SoftReward1.ToString();
        }
        else
        {
          m_rewInfo[1].gameObject.SetActive(false);
          m_rewIcons[1].gameObject.SetActive(false);
        }
      }
      if (m_rewInfo[2] != null)
      {
        if (soloMap.SoftReward2 > 0)
        {
          m_rewInfo[2].text = "+" + soloMap.SoftReward2.ToString();
        }
        else
        {
          m_rewInfo[2].gameObject.SetActive(false);
          m_rewIcons[2].gameObject.SetActive(false);
        }
      }      
      if (m_descriptionField != null)
      {
        m_descriptionField.text = LocalizationKit.Loc._(soloMap.DescriptionDisplayId);
      }
      if (m_objectiveField != null)
      {
        m_objectiveField.text = LocalizationKit.Loc._(soloMap.ObjectiveDisplayId);
      }

      if (m_actionButton != null)
      {
        Text text = m_actionButton.GetComponentInChildren<Text>();

        // CurrentSoloMission is set when the brief is refreshed, not on click, so the map is
        // already selected in game state before the button queues the preparation popup.
        PhoenixGame gameLogic = PhoenixGameFramworkBehavior.Instance.GameInstance;
        gameLogic.CurrentSoloMission = soloMap.ID;
        // Listeners are cleared first because UpdateWindow runs on every enable; without this,
        // each refresh would add another handler and one click would queue the command several
        // times.
        m_actionButton.onClick.RemoveAllListeners();
        m_actionButton.onClick.AddListener(() => {
          gameLogic.CommandsManager.QueueCommandLine("g_pushPopUp preparation battle ");
          PlayClick();
        });
                
        text.text = "Fight!";
      }

      prefabPath = soloMap.PrefabPath;
      iconPath = soloMap.MainIconPath;
    }
    else if (m_type == "task")
    {
      var soloTask = PhoenixGame.SoloTaskManager.FindDataByID(m_missionID);
      if (soloTask == null)
      {
        return;
      }

      if (m_rewInfo[0] != null)
      {
        if (soloTask.HardReward1 > 0)
        {
          m_rewInfo[0].text = "+" + soloTask.HardReward1.ToString();
        }
        else
        {
          m_rewInfo[0].gameObject.SetActive(false);
          m_rewIcons[0].gameObject.SetActive(false);
        }
      }
      if (m_rewInfo[1] != null)
      {
        if (soloTask.SoftReward1 > 0)
        {
          m_rewInfo[1].text = "+" + soloTask.SoftReward1.ToString();
        }
        else
        {
          m_rewInfo[1].gameObject.SetActive(false);
          m_rewIcons[1].gameObject.SetActive(false);
        }
      }
      if (m_rewInfo[2] != null)
      {
        if (soloTask.SoftReward2 > 0)
        {
          m_rewInfo[2].text = "+" + soloTask.SoftReward2.ToString();
        }
        else
        {
          m_rewInfo[2].gameObject.SetActive(false);
          m_rewIcons[2].gameObject.SetActive(false);
        }
      }

      if (m_descriptionField != null)
      {
        m_descriptionField.text = LocalizationKit.Loc._(soloTask.DescriptionDisplayId);
      }
      if (m_objectiveField != null)
      {
        m_objectiveField.text = LocalizationKit.Loc._(soloTask.ObjectiveDisplayId);
      }
      if (m_descriptionIcon != null)
      {
        // The task's main icon is created under the description icon by a coroutine, which the
        // StopAllCoroutines call above cancels if another refresh starts first.
        StartCoroutine(SetupIconCoroutine(soloTask.MainIconPath, m_descriptionIcon));
      }

      if (m_actionButton != null)
      {
        Text text = m_actionButton.GetComponentInChildren<Text>();
  
        m_actionButton.onClick.RemoveAllListeners();
        // For tasks the button runs ShowMe instead of leading to a battle.
        m_actionButton.onClick.AddListener(() => {
          ShowMe();
        });
      }

      prefabPath = soloTask.PrefabPath;
      iconPath = soloTask.MainIconPath;

      // Task briefs also get the row of buttons for the player's current tasks.
      SetupTaskIcons();
    }

    if (m_mission3dImageContainer != null)
    {
      // Runs for either type once the branch has chosen prefabPath.
      StartCoroutine(TrySetup3dIcon(prefabPath));
    }
  }

  /// <summary>
  /// Closes every popup first. When the task has a nonzero ShowMeScript, it then queues "t_showMe
  /// &lt;script&gt; &lt;taskId&gt;": script 4 on task 12 queues "t_showMe 4 12". A zero script
  /// leaves only the popups closed.
  /// </summary>
  public void ShowMe()
  {
    ActionButton("g_popAllPopUps");

    SoloTaskData soloTask = PhoenixGame.SoloTaskManager.FindDataByID(m_missionID);
    if (soloTask == null || soloTask.ShowMeScript == 0)
    {
      return;
    }

    PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine(string.Format("t_showMe {0} {1}", soloTask.ShowMeScript, m_missionID));
  }

  public void ShowPlatformList()
  {
    MultiplatformSDK.PlatformAchievements.ShowAchievements();
  }

  /// <summary>
  /// Shows one button per entry of the player's current task list, up to the number of configured
  /// buttons, so tasks past m_taskIcons.Length get no button.
  /// </summary>
  private void SetupTaskIcons()
  {
    if (m_taskIcons == null)
    {
      return;
    }

    var gameInstance = PhoenixGameFramworkBehavior.Instance.GameInstance;
    
    for (int i = 0; i < gameInstance.Player.SoloMode.CurrentTask.Count; ++i)
    {
      // tid is a fresh local on each iteration, so each click lambda below captures its own task
      // ID and not the loop counter.
      int tid = gameInstance.Player.SoloMode.CurrentTask[i];
      if (i >= m_taskIcons.Length)
      {
        break;
      }

      m_taskIcons[i].gameObject.SetActive(true);

      if (m_missionID == tid)
      {
        // The button for the task this brief already shows is disabled so that it cannot reopen
        // the same brief.
        m_taskIcons[i].interactable = false;
      }
      else
      {
        m_taskIcons[i].interactable = true;
      }

      m_taskIcons[i].onClick.RemoveAllListeners();
      // UnityEvent listeners run in the order they were added: the current brief is popped first,
      // then a brief for the clicked task is pushed with type "task".
      m_taskIcons[i].onClick.AddListener(() =>
      {
        ActionButton("g_popPopUp");
      });
      m_taskIcons[i].onClick.AddListener(() =>
      {
        ActionButton("g_pushPopUp missionBrief " + tid + " task");
      });
      
      // Icons are loaded only into buttons that have a child named "iconContainer".
      var iconContainer = m_taskIcons[i].transform.FindChild("iconContainer");
      if (iconContainer != null)
      {
        SoloTaskData task = PhoenixGame.SoloTaskManager.FindDataByID(tid);
        if (task == null)
        {
          return;
        }

        StartCoroutine(SetupIconCoroutine(task.MainIconPath, iconContainer));
      }
    }
  }

  /// <summary>
  /// Waits on the framework's CreatePrefabCoroutine, which receives the asset path and the parent
  /// transform for the new instance.
  /// </summary>
  private IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
  {
    var gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
    yield return StartCoroutine(gameInstance.CreatePrefabCoroutine(assetPath, iconContainer));
  }

  private IEnumerator TrySetup3dIcon(AssetPath prefabPath)
  {
    // Clears the previous preview first. Destroy on a GameObject takes effect at the end of the
    // frame, so childCount and the child indices stay stable while this loop runs.
    for (int i = 0; i < m_mission3dImageContainer.childCount; i++)
    {
      Destroy(m_mission3dImageContainer.GetChild(i).gameObject);
    }

    var backend = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
    
    yield return StartCoroutine(backend.CreatePrefabCoroutine(prefabPath, m_mission3dImageContainer));
  }

  /// <summary>
  /// Shared by the button handlers: queues the command line, then plays the click sound.
  /// </summary>
  public void ActionButton(string cmd)
  {
    PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);
    PlayClick();
  }

  private void PlayClick()
  {
    // Without an assigned clip no sound plays; the volume is fixed at 1.
    if (m_clickSound != null)
    {
      UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
    }
  }
}
