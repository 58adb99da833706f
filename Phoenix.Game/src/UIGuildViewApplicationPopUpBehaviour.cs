/*
 * Pop-up that shows a pending guild join request and lets leaders and officers accept or reject
 * it. Initialize reads a pending member id from the first pop-up parameter, loads that member from
 * GuildManager and fills in the name, PvP title, castle level and message. Each button handler
 * queues its guild command followed by a command that closes the pop-up.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

// Unity component to handle guild application
public class UIGuildViewApplicationPopUpBehaviour : UIPopUpWindowBehaviour
{
    #region Fields
    [SerializeField]
    private Text m_titleText;
    [SerializeField]
    private Text m_rank;
    [SerializeField]
    private Text m_castleLevel;
    [SerializeField]
    private Text m_message;
    [SerializeField]
    private Button m_acceptButton;
    [SerializeField]
    private Button m_rejectButton;
    private GuildMemberData m_data;
    #endregion

    #region Overriden from UIPopUpWindowBehaviour
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Base initialisation must succeed first. The title bar and background are then hidden
        // even if the parameter checks below fail.
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        // The first parameter must be a non-negative integer naming a pending member. A missing,
        // non-numeric or negative value, or an unknown id, makes Initialize return false.
        if (popUpInitParams.Length < 1 || popUpInitParams[0] == null)
        {
            return false;
        }
        int id = -1;
        if (int.TryParse(popUpInitParams[0], out id))
        {
            if (id < 0)
            {
                return false;
            }
            var game = PhoenixGameBehavior.Instance.GameInstance;
            m_data = game.GuildManager.GetPendingGuildMember(id);
            if (m_data == null)
            {
                return false;
            }

            PvPProgressData pvpProgress;
            // The member's PvP badge count is mapped to progress data, whose TitleId is localised
            // for the rank label.
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out pvpProgress, (int)m_data.PvPBadges);
            if (m_titleText != null)
            {
                m_titleText.text = m_data.Name;
            }
            if (m_rank != null)
            {
                m_rank.text = LocalizationKit.Loc._(pvpProgress.TitleId);
            }
            if (m_castleLevel != null)
            {
                // Castle level is shown one higher than stored, so a stored 0 displays as 1.
                m_castleLevel.text = (m_data.CastleLevel + 1).ToString();
            }
            if (m_message != null)
            {
                m_message.text = m_data.RequestMessge;
            }
            if (m_acceptButton != null)
            {
                // Accept and reject are clickable only for a guild Leader or Officer; other ranks
                // see them disabled.
                m_acceptButton.interactable = game.Player.GuildRank == GuildRank.Leader || game.Player.GuildRank == GuildRank.Officer;
            }
            if (m_rejectButton != null)
            {
                m_rejectButton.interactable = game.Player.GuildRank == GuildRank.Leader || game.Player.GuildRank == GuildRank.Officer;
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region Event handlers
    // Handles accept button click
    public void OnRecruitButton()
    {
        // Needs m_data from a successful Initialize. The accept command is queued before the close
        // command, so they run in that order.
        PhoenixGameBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine("g_guildAcceptRequest " + m_data.PlayerID);
        UpdateGuildAndExit();
    }

    // Handles decline button click
    public void OnDismissButton()
    {
        PhoenixGameBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine("g_guildRejectRequest " + m_data.PlayerID);
        UpdateGuildAndExit();
    }
    #endregion

    #region Private members

    void UpdateGuildAndExit()
    {
        PhoenixGameBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
    }
    #endregion
}
