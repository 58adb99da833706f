/*
 * Shows a popup with a cached guild's name, minimum PvP rank, minimum castle level and message,
 * taking the guild id from the first init parameter. Initialize returns false when the id is
 * missing, can't be parsed or is zero, or when the guild is not in the guild manager's cache.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildMessagePopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField] private Text m_titleText;
    [SerializeField] private Text m_minRank;
    [SerializeField] private Text m_minCastleLevel;
    [SerializeField] private Text m_message;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }

        // The title bar and background are turned off before the parameter checks, so they stay
        // off even when Initialize then fails.
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        if (popUpInitParams.Length < 1)
        {
            return false;
        }

        uint guildID = 0;

        if (!uint.TryParse(popUpInitParams[0], out guildID) || guildID == 0)
        {
            return false;
        }

        GuildData data = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GuildManager.FindCachedGuildByID(guildID);


        if(data == null)
        {
            return false;
        }

        if(m_titleText != null)
        {
            m_titleText.text = string.Format(Loc._("Label_GuildMessageTitle"), data.Name);
        }

        // MinPvpRank is used as an index into the rank table; an index with no entry leaves the
        // rank text unchanged.
        PvPProgressData rank = UIRewardsScreenPopUpBehaviour.GetRankByIndex((int)data.MinPvpRank);
        if (m_minRank != null && rank != null)
        {
            m_minRank.text = Loc._(rank.TitleId);
        }

        if(m_minCastleLevel != null)
        {
            m_minCastleLevel.text = data.MinCastle.ToString();
        }

        if(m_message != null)
        {
            string message = data.Message;
            m_message.text = message;
        }



        return true;
    }
}
