/*
 * Hosts a guild window with four tabbed panels (wars, members, leveling and chest) and a loading
 * overlay. Initialize shows the overlay, creates each panel from its prefab under m_panels and
 * hands this window to it. It then queues four guild requests on the CommandsManager and opens the
 * chest tab. While enabled, the window listens for GuildDataRecived and refreshes the guild name
 * from the guild manager's current data. SelectPanel keeps one panel shown by remembering the last
 * selected name.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildMultiPanelPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField] private Text m_guildName;
    [SerializeField] private GameObject m_loadingGuildDataPanel;

    /// <summary>
    /// These start as prefab references and are replaced by their instances in InitializePanels, so
    /// all later code works on the copies.
    /// </summary>
    [SerializeField] private UIGuildWarsPanelBehaviour m_guildWarsPanel;
    [SerializeField] private UIGuildMembersPanelBehaviour m_guildMembersPanel;
    [SerializeField] private UIGuildLevelingPanelBehaviour m_guildLevelingPanel;
    [SerializeField] private UIGuildChestPanelBehaviour m_guildChestPanel;
    [SerializeField] private Animator m_animator;
    [SerializeField] private Transform m_panels;

    /// <summary>
    /// Latest guild data read in OnGuildDataRecived; it stays null until the guild manager has
    /// current data.
    /// </summary>
    private GuildData m_guildData;
    /// <summary>
    /// Name of the panel currently shown; it is null before the first SelectPanel call.
    /// </summary>
    private string m_previousPanel;

    public void SetupLoading()
    {
        if(m_loadingGuildDataPanel != null)
        {
            m_loadingGuildDataPanel.SetActive(true);
        }
    }

    public void DisableLoading()
    {
        if (m_loadingGuildDataPanel != null)
        {
            m_loadingGuildDataPanel.SetActive(false);
        }
    }

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        // The overlay and panels are set up before the game check, so they exist even when
        // Initialize then returns false.
        SetupLoading();
        InitializePanels();

        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (phoenixGame == null)
            return false;

        // The four requests are queued and not waited on; this window receives guild data only
        // through the GuildDataRecived event.
        phoenixGame.CommandsManager.QueueCommandLine("g_getGuildData", null);
        phoenixGame.CommandsManager.QueueCommandLine("g_getGuildTasks", null);
        phoenixGame.CommandsManager.QueueCommandLine("g_guildGetPendingRequests", null);
        phoenixGame.CommandsManager.QueueCommandLine("g_getCallToArmsStatus", null);

        SelectPanel("chest");

        return true;
    }

    private void OnEnable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null)
            return;

        game.GuildDataRecived += OnGuildDataRecived;

        // Applying the current data right after subscribing covers data that arrived before the
        // window was enabled.
        OnGuildDataRecived();
    }

    private void OnDisable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.GuildDataRecived -= OnGuildDataRecived;
    }

    private void OnGuildDataRecived()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null)
            return;

        m_guildData = game?.GuildManager?.CurrentGuildData;

        if(m_guildData != null)
        {
            m_guildName.text = m_guildData.Name;
        }
    }

    /// <summary>
    /// Must run only once per window, since a second call would clone panels that are already
    /// instances. Each panel is initialized with this window and left inactive until SelectPanel
    /// shows it.
    /// </summary>
    private void InitializePanels()
    {
        if(m_guildWarsPanel != null)
        {
            m_guildWarsPanel = Instantiate(m_guildWarsPanel);
            m_guildWarsPanel.transform.SetParent(m_panels, false);
            m_guildWarsPanel.Initialize(this);
            m_guildWarsPanel.gameObject.SetActive(false);
        }

        if (m_guildMembersPanel != null)
        {
            m_guildMembersPanel = Instantiate(m_guildMembersPanel);
            m_guildMembersPanel.transform.SetParent(m_panels, false);
            m_guildMembersPanel.Initialize(this);
            m_guildMembersPanel.gameObject.SetActive(false);
        }

        if (m_guildLevelingPanel != null)
        {
            m_guildLevelingPanel = Instantiate(m_guildLevelingPanel);
            m_guildLevelingPanel.transform.SetParent(m_panels, false);
            m_guildLevelingPanel.Initialize(this);
            m_guildLevelingPanel.gameObject.SetActive(false);
        }

        if (m_guildChestPanel != null)
        {
            m_guildChestPanel = Instantiate(m_guildChestPanel);
            m_guildChestPanel.transform.SetParent(m_panels, false);
            m_guildChestPanel.Initialize(this);
            m_guildChestPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the previous panel, shows the new one and records its name. Selecting the current tab
    /// again hides it and then shows it again. An unknown name shows nothing but is still stored,
    /// so the next call's hide step does nothing.
    /// </summary>
    public void SelectPanel(string panelName)
    {
        if (!string.IsNullOrEmpty(m_previousPanel))
        {
            EnablePanel(m_previousPanel, false);
        }

        EnablePanel(panelName, true);
        m_previousPanel = panelName;

    }

    /// <summary>
    /// Each case toggles one panel and sets the animator's Tab integer: chest 0, leveling 1,
    /// members 2 and wars 0. Tab is set on both hide and show, but SelectPanel shows last, so the
    /// new panel's value is the one that stays. Unknown names have no effect.
    /// </summary>
    private void EnablePanel(string panelName, bool enabled)
    {
        switch (panelName)
        {
            case "chest":
                {
                    if (m_guildChestPanel != null)
                    {
                        m_guildChestPanel.gameObject.SetActive(enabled);
                    }

                    if (m_animator != null)
                    {
                        m_animator.SetInteger("Tab", 0);
                    }
                    break;
                }
            case "leveling":
                {
                    if (m_guildLevelingPanel != null)
                    {
                        m_guildLevelingPanel.gameObject.SetActive(enabled);
                    }

                    if (m_animator != null)
                    {
                        m_animator.SetInteger("Tab", 1);
                    }
                    break;
                }
            case "members":
                {
                    if (m_guildMembersPanel != null)
                    {
                        m_guildMembersPanel.gameObject.SetActive(enabled);
                    }

                    if (m_animator != null)
                    {
                        m_animator.SetInteger("Tab", 2);
                    }
                    break;
                }
            case "wars":
                {
                    if(m_guildWarsPanel != null)
                    {
                        m_guildWarsPanel.gameObject.SetActive(enabled);
                    }

                    if (m_animator != null)
                    {
                        m_animator.SetInteger("Tab", 0);
                    }
                    break;
                }
        }
    }
}
