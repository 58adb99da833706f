/*
 * A popup that confirms the player's guild setup. It shows the current guild's name, message,
 * public or private status, minimum rank, minimum castle level and banner. Initialize hides the
 * window's title bars, background and buttons, and UpdateValues fills the fields from the guild
 * manager's CurrentGuildData.
 */
using System.Collections.Generic;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;


public class UIGuildCreatedPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_guildName;
    [SerializeField]
    private Text m_guildMessage;
    [SerializeField]
    private Text m_minPlayerRank;
    [SerializeField]
    private Text m_minCastleLevel;
    [SerializeField]
    private Text m_guildStatus;
	[SerializeField]
	private GuildBannerComponent m_banner;

    private List<PvPProgressData> m_sortedRanks = new List<PvPProgressData>();
    private List<int> m_badgeCount = new List<int>();

	override public bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetTitleBarMainEnabled(false);
        SetBackgroundEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        // This sets the background alpha to 0.9 after disabling the background.
        SetBackgroundAlpha(0.9f);

        UpdateValues();
		return true;
	}

    /// <summary>
    /// GetRanks must run before the rank label is set, because MinPvpRank is used as an index into
    /// m_sortedRanks. Without a current guild, only a warning is logged and the fields stay
    /// unchanged.
    /// </summary>
    void UpdateValues()
    {
        Phoenix.PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        GetRanks();
		
        GuildData guildData = game.GuildManager.CurrentGuildData;
        if (guildData == null)
        {
            DalviVan.PhoenixLog.LogWarning("Not in guild!");
            return;
        }

        m_guildMessage.text = guildData.Message;
        m_guildName.text = guildData.Name;
        m_guildStatus.text = guildData.IsPrivate ? LocalizationKit.Loc._("Guild_StatusPrivate") : LocalizationKit.Loc._("Guild_StatusPublic");
        m_minPlayerRank.text = LocalizationKit.Loc._(m_sortedRanks[(int)guildData.MinPvpRank].TitleId);
        // The castle minimum is shown plus one. For example, a stored 2 displays as the castle
        // label followed by 3.
        m_minCastleLevel.text = string.Format("{0} {1}", LocalizationKit.Loc._("Guild_CastleLevel"), guildData.MinCastle + 1);

        if (m_banner != null)
        {
            m_banner.SetProperties(guildData.Banner);
        }
    }

    /// <summary>
    /// Collects the rank data from index 1 upward, skipping index 0 and any null entries. It then
    /// sorts them by ascending Order.
    /// </summary>
    void GetRanks()
    {
        for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; ++i)
        {
            PvPProgressData rankData = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if (rankData != null)
            {
                m_sortedRanks.Add(rankData);
            }
        }
        m_sortedRanks.Sort((PvPProgressData first, PvPProgressData second) =>
        {
            return first.Order < second.Order ? -1 : first.Order > second.Order ? 1 : 0;
        });
    }
}
