/*
 * Renders one row of the guild options list with a member's name, PvP rank title and guild rank.
 * Its demote, promote and remove buttons call the owning UIGuildOptionsPopUpBehaviour. Initialize
 * looks up the local player's own record in the current guild and uses both ranks to decide which
 * controls appear. UpdateRank then sets which buttons leaders and officers get, and it sets the
 * rank label.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildOptionsMemberBarBehaviour : MonoBehaviour
{
	[SerializeField] private Button m_demoteButton;
	[SerializeField] private Button m_promoteButton;
	[SerializeField] private Button m_removeButton;
	[SerializeField] private Text m_name;
	[SerializeField] private Text m_rank;
	[SerializeField] private Text m_status;
    [SerializeField] private GameObject m_optionsPanel;
    [SerializeField] private GameObject m_itsYouPanel;

	/// <summary>
	/// The row's member and the local player's own guild record. UpdateRank reads both, so it works
	/// only after Initialize has found the player's record.
	/// </summary>
	private GuildMemberData m_memberData;
	private GuildMemberData m_playerData;

	public void Initialize(GuildMemberData member, UIGuildOptionsPopUpBehaviour optionsPanel)
	{
        m_memberData = member;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if(m_demoteButton != null)
		{
			// Each handler uses the member passed to this call, not m_memberData.
			m_demoteButton.onClick.AddListener(() => { optionsPanel.OnDemoteMember(member); });
		}
		if(m_promoteButton != null)
		{
			m_promoteButton.onClick.AddListener(() => { optionsPanel.OnPromoteMember(member); });
		}
		if(m_removeButton != null)
		{
			m_removeButton.onClick.AddListener(() => { optionsPanel.OnRemoveMember(member); });
		}

		if(m_name != null)
		{
			m_name.text = member.Name;
		}

        if (m_rank != null)
        {
            PvPProgressData rankLocId = null;
            // The rank title comes from the badge count; without a matching entry the text stays
            // unchanged.
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out rankLocId, (int)member.PvPBadges);
            if (m_rank != null && rankLocId != null)
            {
                m_rank.text = Loc._(rankLocId.TitleId);
            }
        }


        // Missing guild data or a missing own record ends Initialize here. Every panel and button
        // then keeps its prefab state, and UpdateRank is skipped.
        var guildData = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GuildManager.CurrentGuildData;
        if (guildData == null)
            return;

        m_playerData = guildData.FindGuildPlayerByID(game.Player.ServerID);
        if (m_playerData == null)
            return;



        // The local player's own row swaps the options for m_itsYouPanel. On other rows, a local
        // player of plain Member rank gets no options panel at all.
        if (member.PlayerID == (long) game.Player.ServerID)
		{
			if(m_optionsPanel != null)
			{
				m_optionsPanel.SetActive(false);
			}

			if(m_itsYouPanel != null)
			{
				m_itsYouPanel.SetActive(true);
			}
		}
        else if (m_playerData.RankInGuild == GuildRank.Member)
        {
            if(m_optionsPanel != null)
            {
                m_optionsPanel.SetActive(false);
            }
        }


        UpdateRank();
	}


    /// <summary>
    /// A leader viewing an officer gets demote only, and viewing a member gets promote only; in
    /// both cases the remove button is left as it was. An officer viewing a member gets remove
    /// only, and gets no buttons on rows of Officer rank or above in GuildRank order. Viewers of
    /// other ranks change no buttons, and the status label is set in every case.
    /// </summary>
    public void UpdateRank()
    {
        if (m_playerData.RankInGuild == GuildRank.Leader)
        {
            if (m_memberData.RankInGuild == GuildRank.Officer)
            {
                if (m_promoteButton != null)
                {
                    m_promoteButton.gameObject.SetActive(false);
                }
                if (m_demoteButton != null)
                {
                    m_demoteButton.gameObject.SetActive(true);
                }
            }
            else if (m_memberData.RankInGuild == GuildRank.Member)
            {
                if (m_promoteButton != null)
                {
                    m_promoteButton.gameObject.SetActive(true);
                }
                if (m_demoteButton != null)
                {
                    m_demoteButton.gameObject.SetActive(false);
                }
            }
        }
        else if(m_playerData.RankInGuild == GuildRank.Officer)
        {
            if (m_memberData.RankInGuild >= GuildRank.Officer)
            {
                if (m_promoteButton != null)
                {
                    m_promoteButton.gameObject.SetActive(false);
                }
                if (m_demoteButton != null)
                {
                    m_demoteButton.gameObject.SetActive(false);
                }
                if (m_removeButton != null)
                {
                    m_removeButton.gameObject.SetActive(false);
                }

            }
            else if (m_memberData.RankInGuild == GuildRank.Member)
            {
                if (m_promoteButton != null)
                {
                    m_promoteButton.gameObject.SetActive(false);
                }
                if (m_demoteButton != null)
                {
                    m_demoteButton.gameObject.SetActive(false);
                }
                if (m_removeButton != null)
                {
                    m_removeButton.gameObject.SetActive(true);
                }
            }
        }

        if(m_status != null)
        {
            switch (m_memberData.RankInGuild)
            {
                case GuildRank.Leader:
                    m_status.text = Loc._("Label_GuildRankLeader");
                    break;
                case GuildRank.Officer:
                    m_status.text = Loc._("Label_GuildRankOfficer");
                    break;
                case GuildRank.Member:
                    m_status.text = Loc._("Label_GuildRankMember");
                    break;
            }
        }

    }

}
