/*
 * Builds one row of a guild browse list: it shows a guild's name, rank, member and castle
 * requirements, colouring each red when the player falls short, and picks which one of four action
 * buttons to show. Initialize stores the guild and the player's castle level and rank, then calls
 * FillValues and subscribes to the game's PopUpPopped and GuildGotPendingRequests events, which
 * redraw the row; OnDestroy removes those handlers. The player's application state is kept in two
 * places: the guild manager's CachedGuildPlayerApplyedTo and this guild's PendingMembers list.
 * OnApply and OnCancelApply change both, and CheckPending reads both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGuildBarBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_rankReq;
    [SerializeField]
    private Text m_memberNum;
    [SerializeField]
    private Text m_castleReq;

    [SerializeField]
    private Button m_applyButton;
    [SerializeField]
    private Button m_pendingButton;
    [SerializeField]
    private Button m_applyDisabledButton;
    [SerializeField]
    private Button m_joinButton;

    [SerializeField]
    private GuildBannerComponent m_banner;

    private Phoenix.GuildData m_guild;
    private int m_playerTHLevel;
    private int m_playerRank;


    /// <summary>
    /// posOnList drives row striping, and thLevel and playerRank are the values FillValues and
    /// CheckRequirements compare against. Call this before the row is shown, because FillValues
    /// dereferences m_guild.
    /// </summary>
    public void Initialize(Phoenix.GuildData guild, int posOnList, int thLevel, int playerRank)
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;

        m_playerRank = playerRank;
        m_guild = guild;
        m_playerTHLevel = thLevel;

        Image listImage = GetComponentInChildren<Image>();
        // Odd rows hide the first child Image so that rows alternate. For example, positions 0 and
        // 2 keep their background and positions 1 and 3 lose it.
        if ((posOnList % 2 == 1) && (listImage != null))
        {
            listImage.enabled = false;
        }

        if (m_name != null)
        {
            m_name.text = guild.Name;
        }

        FillValues();

        // These subscriptions keep the row in step with popups closing and pending-request
        // updates. OnDestroy must remove them, or the game would keep calling a destroyed row.
        game.PopUpPopped += OnPopPopUp;
        game.GuildGotPendingRequests += OnGuildGotPendingRequests;
    }

    void OnDestroy()
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
        // The game instance may already be gone during shutdown, and then there is nothing to
        // unsubscribe from.
        if (game == null)
        {
            return;
        }

        game.PopUpPopped -= OnPopPopUp;
        game.GuildGotPendingRequests -= OnGuildGotPendingRequests;
    }

    void OnPopPopUp()
    {
        FillValues();
    }

    void OnGuildGotPendingRequests(System.Collections.Generic.List<uint> guilds)
    {
        FillValues();
    }

    /// <summary>
    /// Redraws all labels and the button state from m_guild and the stored player values. It exits
    /// early if the game instance is not available, which can happen when an event fires late.
    /// </summary>
    void FillValues()
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance?.GameInstance;
        if (game == null)
        {
            return;
        }

        Phoenix.PvPProgressData rankData = UIRewardsScreenPopUpBehaviour.GetRankByIndex((int)m_guild.MinPvpRank);
        string color = "white";
        if (m_rankReq != null && rankData != null)
        {
            // color starts as "white" and turns red only when the guild's minimum rank is above
            // the player's rank.
            if (m_guild.MinPvpRank > m_playerRank)
            {
                color = "red";
            }

            m_rankReq.text = string.Format("<color={0}>{1}</color>", color, LocalizationKit.Loc._(rankData.TitleId));
        }
        // The displayed capacity is the largest of the level's cap, the current member count and
        // 20. For example, a cap of 15 with 12 members shows "12 / 20" in white, while a cap of 15
        // with 25 members shows "25 / 25" in red, because the count never exceeds the shown
        // maximum.
        int guildMaxMembers = (int)Mathf.Max(game.GuildManager.GetMaxMembers(m_guild.Level), m_guild.MembersCount, 20f);
        if (m_memberNum != null)
        {
            if (guildMaxMembers <= m_guild.MembersCount)
            {
                color = "red";
            }
            else
            {
                color = "white";
            }
            m_memberNum.text = string.Format("<color={0}>{1} / {2}</color>", color, m_guild.MembersCount, guildMaxMembers);
        }

        if (m_castleReq != null)
        {
            if (m_guild.MinCastle > m_playerTHLevel)
            {
                color = "red";
            }
            else
            {
                color = "white";
            }
            // The raw MinCastle value is compared, but it is shown plus one. For example, a stored
            // 4 is displayed as "5".
            m_castleReq.text = string.Format("<color={0}>{1}</color>", color, m_guild.MinCastle + 1);
        }

        // Exactly one button is meant to stay active. If requirements are met and an application
        // is pending, Pending shows. If they are met, nothing is pending and there is no other
        // application, Join shows for an open guild and Apply for a closed one. In every other
        // case ApplyDisabled shows.
        if (CheckRequirements())
        {
            if (CheckPending())
            {
                if (m_pendingButton != null)
                {
                    m_pendingButton.gameObject.SetActive(true);
                }
                if (m_applyButton != null)
                {
                    m_applyButton.gameObject.SetActive(false);
                }
                if (m_applyDisabledButton != null)
                {
                    m_applyDisabledButton.gameObject.SetActive(false);
                }
                if (m_joinButton != null)
                {
                    m_joinButton.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_pendingButton != null)
                {
                    m_pendingButton.gameObject.SetActive(false);
                }
                // CheckPending has already ruled out this guild, so a non-zero cached ID here
                // means the application went to a different guild.
                if (!PlayerAppliedToAnotherGuild())
                {
                    if (m_applyButton != null)
                    {
                        m_applyButton.gameObject.SetActive(!m_guild.IsOpen);
                    }
                    if (m_joinButton != null)
                    {
                        m_joinButton.gameObject.SetActive(m_guild.IsOpen);
                    }
                    if (m_applyDisabledButton != null)
                    {
                        m_applyDisabledButton.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (m_applyButton != null)
                    {
                        m_applyButton.gameObject.SetActive(false);
                    }
                    if (m_joinButton != null)
                    {
                        m_joinButton.gameObject.SetActive(false);
                    }
                    if (m_applyDisabledButton != null)
                    {
                        m_applyDisabledButton.gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            if (m_applyDisabledButton != null)
            {
                m_applyDisabledButton.gameObject.SetActive(true);
            }
            if (m_applyButton != null)
            {
                m_applyButton.gameObject.SetActive(false);
            }
            if (m_pendingButton != null)
            {
                m_pendingButton.gameObject.SetActive(false);
            }
            if (m_joinButton != null)
            {
                m_joinButton.gameObject.SetActive(false);
            }
        }

        if (m_banner != null)
        {
            m_banner.SetProperties(m_guild.Banner);
        }
    }

    /// <summary>
    /// Requirements are met when both the player's rank and castle level are at least the guild's
    /// minimums. Equality passes.
    /// </summary>
    bool CheckRequirements()
    {
        return (m_guild.MinPvpRank <= m_playerRank && m_guild.MinCastle <= m_playerTHLevel);
    }

    /// <summary>
    /// An application counts as pending if the cached applied-to ID is this guild, or if the
    /// player's server ID appears among this guild's pending members.
    /// </summary>
    bool CheckPending()
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
        if (game.GuildManager.CachedGuildPlayerApplyedTo == m_guild.ID)
        {
            return true;
        }
        for (int i = 0; i < m_guild.PendingMembers.Count; ++i)
        {
            if (m_guild.PendingMembers[i].PlayerID == game.Player.ServerID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A zero cached ID means no application is outstanding, and any other value is the ID of the
    /// guild applied to.
    /// </summary>
    bool PlayerAppliedToAnotherGuild()
    {
        return DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.GuildManager.CachedGuildPlayerApplyedTo != 0;
    }

    /// <summary>
    /// It does nothing while any application is outstanding. An open guild gets a direct apply
    /// command and returns to the guild panel. A closed guild opens the apply popup and records a
    /// local pending entry and cached ID, so the next FillValues shows Pending without waiting for
    /// the server.
    /// </summary>
    public void OnApply()
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
        if (game.GuildManager.CachedGuildPlayerApplyedTo != 0)
        {
            return;
        }
        if (m_guild.IsOpen)
        {
            game.CommandsManager.QueueCommandLine("g_guildApplyRequest " + m_guild.ID + " ...");
            game.CommandsManager.QueueCommandLine("g_popAllPopUps");
            game.CommandsManager.QueueCommandLine("g_pushPopUp guildPanel");
        }
        else
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp guildApply " + m_guild.ID);
            // Dummy object add to pending
            Phoenix.GuildMemberData dummy = new Phoenix.GuildMemberData();
            dummy.PlayerID = game.Player.ServerID;
            // The placeholder carries only the player's ID, which is all CheckPending compares.
            m_guild.PendingMembers.Add(dummy);

            game.GuildManager.CachedGuildPlayerApplyedTo = m_guild.ID;
        }
    }

    /// <summary>
    /// It resets both local markers before queueing the cancel command. This makes the FillValues
    /// call below show the apply buttons again straight away. Note that it clears every pending
    /// member in this guild's list, not only the player's entry.
    /// </summary>
    public void OnCancelApply()
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
        game.GuildManager.CachedGuildPlayerApplyedTo = 0;
        m_guild.PendingMembers.Clear();
        game.CommandsManager.QueueCommandLine("g_guildCancelPendingRequest " + m_guild.ID);
        FillValues();
    }

    /// <summary>
    /// Opens the guild message popup for this guild's ID.
    /// </summary>
    public void OnRead()
    {
        DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp guildMessage " + m_guild.ID);
    }

    public void OnCancel()
    {
    }
}
