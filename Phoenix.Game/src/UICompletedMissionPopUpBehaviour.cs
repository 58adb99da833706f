/*
 * Shows the result pop-up for a finished mission or task. Initialize reads the id and an optional
 * type from the pop-up parameters. UpdateWindow then looks the record up in the matching data
 * manager and fills the title and three reward rows: a positive reward shows "+amount", and any
 * other hides that row's text and icon. The action button is rewired on each update to queue the
 * reward-collect command and then a pop command. A clip plays on opening and stops when the pop-up
 * is disabled.
 */
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using UnityEngine;
using LocalizationKit;
using UnityEngine.UI;
using UnityEngine.Events;

public class UICompletedMissionPopUpBehaviour : UIPopUpWindowBehaviour
{
    #region backing fields
    [SerializeField]
    private Text m_titleText;

    [SerializeField]
    private Text[] m_rewInfo;

    [SerializeField]
    private Image[] m_rewIcons;

    [SerializeField]
    private Text m_rewardsHeader;

    [SerializeField]
    private Button m_actionButton;

    [SerializeField]
    private AudioClip m_popupClip;

    [SerializeField]
    private AudioSource m_audioSource;
    #endregion

    #region Private fields
    /// <summary>
    /// -1 means no mission is set; UpdateWindow does nothing while the id is negative, so an
    /// OnEnable before Initialize has no effect.
    /// </summary>
    private int m_missionID = -1;
    /// <summary>
    /// Sent with the collect command. Only "mission" and "task" load data in UpdateWindow.
    /// </summary>
    private string m_type = "mission";
    #endregion

    #region Public methods
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // At least one parameter, the id, is required before the base class is initialized.
        if (popUpInitParams.Length < 1) return false;
        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        SetBackgroundAlpha(0.7f);

        // An id that fails to parse, or an id of -1, rejects the pop-up.
        if (!int.TryParse(popUpInitParams[0], out m_missionID) || m_missionID == -1) return false;
        // The type is read only when there are exactly two parameters; for example, ["12","task"]
        // shows task 12, while three or more parameters keep the default type.
        if (popUpInitParams.Length == 2)
        {
            m_type = popUpInitParams[1];
        }

        UpdateWindow();
        PlaySound();

        return true;
    }

    public void ClosePopUp()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return;
        game.CommandsManager.QueueCommandLine("g_popPopUp");    
    }

    void OnEnable()
    {
        UpdateWindow();
    }

    public void UpdateWindow()
    {
        if (m_missionID < 0)
        {
            return;
        }

        // With an unknown type, the name stays "error" and all rewards stay 0, so every reward row
        // is hidden.
        string missionName = "error";
        int hardReward = 0;
        int softReward1 = 0;
        int softReward2 = 0;
        if(m_type == "mission")
        {
            SoloMapData mission = PhoenixGame.SoloMapsManager.FindDataByID(m_missionID);
            if (mission == null)
            {
                return;
            }

            missionName = LocalizationKit.Loc._(mission.DisplayNameId);

            hardReward = mission.HardReward1;
            softReward1 = mission.SoftReward1;
            softReward2 = mission.SoftReward2;
        }
        else if(m_type == "task")
        {
            SoloTaskData task = PhoenixGame.SoloTaskManager.FindDataByID(m_missionID);
            if (task == null)
            {
                return;
            }

            missionName = LocalizationKit.Loc._(task.ObjectiveDisplayId);

            hardReward = task.HardReward1;
            softReward1 = task.SoftReward1;
            softReward2 = task.SoftReward2;
        }

        if (m_titleText != null)
        {
            m_titleText.text = missionName;
        }

        // Row 0 holds the hard reward, and rows 1 and 2 hold the two soft rewards; for example, a
        // hard reward of 5 shows "+5".
        if (m_rewInfo[0] != null)
        {
            if (hardReward > 0)
            {
                m_rewInfo[0].text = "+" + hardReward;
                // The rewards header is shown as soon as any reward is positive.
                if (!m_rewardsHeader.gameObject.activeInHierarchy) m_rewardsHeader.gameObject.SetActive(true);
            }
            else
            {
                m_rewInfo[0].gameObject.SetActive(false);
                m_rewIcons[0].gameObject.SetActive(false);
            }   
        }

        if (m_rewInfo[1] != null)
        {
            if (softReward1 > 0)
            {
                m_rewInfo[1].text = "+" + softReward1;
                if (!m_rewardsHeader.gameObject.activeInHierarchy) m_rewardsHeader.gameObject.SetActive(true);
            }
            else
            {
                m_rewInfo[1].gameObject.SetActive(false);
                m_rewIcons[1].gameObject.SetActive(false);
            }     
        }

        if (m_rewInfo[2] != null)
        {
            if (softReward2 > 0)
            {
                m_rewInfo[2].text = "+" + softReward2;
                if (!m_rewardsHeader.gameObject.activeInHierarchy) m_rewardsHeader.gameObject.SetActive(true);
            }
            else
            {
                m_rewInfo[2].gameObject.SetActive(false);
                m_rewIcons[2].gameObject.SetActive(false);
            }       
        }

        if (m_actionButton != null)
        {
            Text buttonText = m_actionButton.GetComponentInChildren<Text>();

            // Add click events
            m_actionButton.onClick.RemoveAllListeners();
            // Listeners run in the order added: first the collect command (for example,
            // "g_collectMissionReward 12 task"), then the pop command.
            m_actionButton.onClick.AddListener(() =>
            {
                ActionButton("g_collectMissionReward " + m_missionID + " " + m_type);
            });

            m_actionButton.onClick.AddListener(() =>
            {
                ActionButton("g_popPopUp");
            });
        }
    }

    public void ActionButton(string cmd)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine(cmd);
    }

    public void SetTitle(string title)
    {
        if (m_titleText == null) return;
        m_titleText.text = title;
    }

    private void PlaySound()
    {
        if (m_audioSource != null)
        {
            if (UIBehaviour.Instance != null)
            {
                // The clip is routed through the UI mixer group when the UI manager exists;
                // otherwise the source keeps its current group.
                m_audioSource.outputAudioMixerGroup = UIBehaviour.Instance.GetUIAudioGroup();
            }

            m_audioSource.clip = m_popupClip;
            m_audioSource.Play();
        }
    }

    void OnDisable()
    {
        if (m_audioSource != null)
        {
            m_audioSource.Stop();
        }
    }
    #endregion
}
