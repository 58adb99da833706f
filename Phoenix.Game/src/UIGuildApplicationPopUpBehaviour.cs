/*
 * Popup for applying to a guild. Initialize rejects missing, unparsable or zero guild ids and
 * guilds absent from the cache, returning false in each case. Otherwise it fills the title, the
 * player's PvP rank title from the star count, and the castle level. OnSendButton queues the apply
 * command with the guild id and the typed message.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;
using DalviVan;

public class UIGuildApplicationPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_titleText;
    [SerializeField]
    private Text m_yourRank;
    [SerializeField]
    private Text m_yourCastleLevel;
    [SerializeField]
    private Text m_message;

    private GuildData m_data;
    
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
            return false;

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        if (popUpInitParams.Length < 1)
            return false;

        uint guildId = 0;
        if (!uint.TryParse(popUpInitParams[0], out guildId) || guildId == 0)
            return false;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_data = game.GuildManager.FindCachedGuildByID(guildId);
        if (m_data == null)
            return false;
        
        PvPProgressData pvpData = null;
        int stars = game.Player.PvPManager.PvPStarCount;
        // Fills pvpData for the player's current star count; its TitleId is the localization key
        // shown as the rank.
        UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out pvpData, stars);

        if (m_titleText != null)
            m_titleText.text = string.Format(LocalizationKit.Loc._("Label_GuildApplyTitle"), m_data.Name);

        if (m_yourRank != null)
            m_yourRank.text = LocalizationKit.Loc._(pvpData.TitleId);

        if (m_yourCastleLevel != null)
            m_yourCastleLevel.text = (game.Player.GetTownHallLevel() + 1).ToString();

        return true;
    }

    public void OnSendButton()
    {        
        if (m_message == null)
            return;

        var commands = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager;
        // The command is the id followed by the message text. An empty message becomes "..." so
        // the command never ends with an empty argument.
        commands.QueueCommandLine("g_guildApplyRequest " + m_data.ID + " " + (string.IsNullOrEmpty(m_message.text) ? "..." : m_message.text));
	}
}
