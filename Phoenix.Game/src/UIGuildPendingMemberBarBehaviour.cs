/*
 * A row for a pending guild join request: it shows the applicant's name and the PvP title derived
 * from their badge count, hides its background on odd list positions, and opens the "guildViewApp"
 * pop-up for the stored player ID.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;
using LocalizationKit;

// Behaviour of the guild member control component.
public class UIGuildPendingMemberBarBehaviour : UIPopUpWindowBehaviour
{
    /// Button component for show member info.
    [SerializeField]
    Button m_showRequestButton;
    /// Text component for name display.
    [SerializeField]
    Text m_name;

    [SerializeField]
    Text m_rank;

    [SerializeField]
    Transform m_iconPlace;

    [SerializeField]
    GameObject[] m_iconPrefabs;

    /// <summary>
    /// -1 until Initialize stores the applicant's player ID.
    /// </summary>
    private long m_id = -1;

    public void Initialize(GuildMemberData member, int posOnList)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        var backgroundImage = GetComponentInChildren<Image>();
        // Odd positions hide the first child Image, so rows alternate; e.g. position 3 is hidden.
        if (posOnList % 2 == 1 && backgroundImage != null)
            backgroundImage.enabled = false;

        // set member info fields
        if (m_name != null)
            m_name.text = member.Name;

        if (m_rank != null)
        {
            PvPProgressData pvpLevelData = null;

            // If no progress data is returned, the rank text keeps its prefab value.
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out pvpLevelData, (int)member.PvPBadges);

            if (m_rank != null && pvpLevelData != null)
                m_rank.text = Loc._(pvpLevelData.TitleId);

        }

        m_id = member.PlayerID;
    }

    public void OnSeeRequest()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Sends the player ID stored by Initialize, or -1 if Initialize never ran.
        game.CommandsManager.QueueCommandLine("g_pushPopUp guildViewApp " + m_id);
    }
};
