/*
 * Renders one guild member row with name, PvP rank title, badge count, guild-rank icon and label,
 * a visit-town button and a call-to-arms grant button. Initialize fills the row from a
 * GuildMemberData and keeps the member's id. UpdateButtons then works out the grant button state
 * from the game's call-to-arms data, and it runs again whenever the game raises
 * GuildCallToArmsSend. Button presses queue command lines on the game's CommandsManager. The event
 * subscription is made once per row and removed in OnDestroy.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildMemberBarBehaviour : MonoBehaviour
{
    [SerializeField] private Text m_name;
    [SerializeField] private Text m_rank;
    [SerializeField] private Button m_goToTownButton;
    [SerializeField] private Transform m_iconPlace;
    [SerializeField] private GameObject[] m_iconPrefabs;
    [SerializeField] private Text m_badges;
    [SerializeField] private Text m_statusText;
    [SerializeField] private Button m_grantCTAButton;

    private long m_guildPlayerId;
    private enum BtnState { Normal, Granted, Locked, Off }

    /// <summary>
    /// Guards the GuildCallToArmsSend subscription so that repeated Initialize calls add only one
    /// handler. It also tells OnDestroy whether there is a handler to remove.
    /// </summary>
    private bool m_initializeEvents;

    public void Initialize(GuildMemberData member, int posOnList)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Rows at odd positions hide the first Image found on this object or its children, so rows
        // alternate: positions 1, 3 and 5 lose that image while 0, 2 and 4 keep it.
        var image = this.GetComponentInChildren<Image>();
        if (posOnList % 2 == 1 && image != null)
        {
            image.enabled = false;
        }

        if (m_name != null)
        {
            m_name.text = member.Name;
        }
        if (m_rank != null)
        {
            PvPProgressData rankLocId = null;
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out rankLocId, (int) member.PvPBadges);
            if (m_rank != null && rankLocId != null)
            {
                m_rank.text = Loc._(rankLocId.TitleId);
            }
        }

        if (m_iconPlace != null && m_iconPrefabs != null)
        {
            int icon = -1;
            switch (member.RankInGuild)
            {
                case GuildRank.Member:   icon = 0; break;
                case GuildRank.Officer:     icon = 1; break;
                case GuildRank.Leader:      icon = 2; break;
            }

            // A rank outside the three handled cases leaves icon at -1, so no icon is created; the
            // index must match the order of m_iconPrefabs.
            if (icon != -1)
            {
                var iconGO = Instantiate(m_iconPrefabs[icon]);

                iconGO.transform.SetParent(m_iconPlace, false);

                Text t = iconGO.GetComponentInChildren<Text>();
                if (t != null)
                {
                    // The label is one-based, so the member at position 0 shows "1".
                    t.text = (posOnList + 1).ToString();
                }
            }
        }

        if (m_goToTownButton != null)
        {
            if (member.PlayerID == (long) game.Player.ServerID)
            {
                m_goToTownButton.gameObject.SetActive(false);
            }
            else
            {
                // Clearing first keeps a reused row from stacking handlers, so one click queues
                // one preview command for the member last passed in.
                m_goToTownButton.onClick.RemoveAllListeners();
                m_goToTownButton.onClick.AddListener(() => { game.CommandsManager.QueueCommandLine("g_guildPreviewTown " + member.PlayerID, null);});
            }
        }

        if (m_badges != null)
        {
            m_badges.text = member.PvPBadges.ToString();
        }

        if (m_statusText != null)
        {
            switch (member.RankInGuild)
            {
                case GuildRank.Leader:
                    m_statusText.text = Loc._("Label_GuildRankLeader");
                    break;
                case GuildRank.Officer:
                    m_statusText.text = Loc._("Label_GuildRankOfficer");
                    break;
                case GuildRank.Member: 
                    m_statusText.text = Loc._("Label_GuildRankMember");
                    break;
            }
        }

        m_guildPlayerId = member.PlayerID;

        UpdateButtons();

        if (!m_initializeEvents)
        {
            game.GuildCallToArmsSend += OnGuildCTASend;
            m_initializeEvents = true;
        }
    }


    private void OnGuildCTASend()
    {
        UpdateButtons();
    }

    /// <summary>
    /// Picks one of four states in priority order. The local player's own row is Off, and a member
    /// already in the sent list is Granted. Any other member is Normal while the sent count is
    /// below GetCurrentMax and Locked once it reaches it. For example, with a max of 3 and 3 grants
    /// sent, every member not yet granted shows Locked.
    /// </summary>
    private void UpdateButtons()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null)
            return;

        if (m_guildPlayerId == (long)game.Player.ServerID)
        {
            SetupGrantButton(BtnState.Off);
        }
        else if (game.GuildManager.CallToArms.Sent.Contains((uint)m_guildPlayerId))
        {
            SetupGrantButton(BtnState.Granted);
        }
        else
        {
            if (game.GuildManager.CallToArms.Sent.Count < game.GuildManager.CallToArms.GetCurrentMax())
            {
                SetupGrantButton(BtnState.Normal);
            }
            else
            {
                SetupGrantButton(BtnState.Locked);
            }
        }
    }


    private void OnDestroy()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null || !m_initializeEvents)
            return;

        game.GuildCallToArmsSend -= OnGuildCTASend;

        m_initializeEvents = false;
    }


    /// <summary>
    /// The button is made active first, so Off is the only state that ends hidden. If no child Text
    /// exists, no state is applied and the button stays active with its previous label and
    /// interactability.
    /// </summary>
    private void SetupGrantButton(BtnState state)
    {
        if(m_grantCTAButton == null)
        {
            return;
        }

        m_grantCTAButton.gameObject.SetActive(true);

        var t = m_grantCTAButton.GetComponentInChildren<Text>();
        if (t != null)
        {
            switch (state)
            {
                case BtnState.Granted:
                    t.text = Loc._("Label_CTAButton_Granted");
                    m_grantCTAButton.interactable = false;
                    break;
                case BtnState.Normal:
                    t.text = Loc._("Label_CTAButton_Normal");
                    m_grantCTAButton.interactable = true;
                    break;
                case BtnState.Locked:
                    t.text = Loc._("Label_CTAButton_Locked");
                    m_grantCTAButton.interactable = false;
                    break;
                case BtnState.Off:
                    m_grantCTAButton.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public void OnGoToTown()
    {
    }


    public void GrantCTAButton()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // The button switches to Granted before the command is queued, so a second press is
        // blocked at once until UpdateButtons next works out the state.
        SetupGrantButton(BtnState.Granted);
        game.CommandsManager.QueueCommandLine("g_sendCallToArms " + m_guildPlayerId, null);
    }
}
