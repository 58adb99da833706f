/*
 * Fills one global player ranking row from a GlobalPlayerEntryData plus a rank string supplied by
 * the caller, and offers a town visit for other players. League names and the local player's
 * identity come from the running game instance. Unassigned text fields are skipped.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGlobalPlayerRankBehaviour : MonoBehaviour
{
    #region Fields
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_rank;
    [SerializeField]
    private Text m_badges;
    [SerializeField]
    private Text m_pvpRank;
    [SerializeField]
    private Text m_guildName;
    [SerializeField]
    private Text m_leagueName;
    [SerializeField]
    private GameObject m_townButton;
    private GlobalPlayerEntryData m_entryData;
    #endregion

    #region Public members
    public void Initialize(GlobalPlayerEntryData entryData, string rank)
    {
        if (entryData == null)
        {
            return;
        }
        m_entryData = entryData;

        SetupView(rank);
    }

    void SetupView(string rank)
    {
        if(m_entryData == null)
        {
            return;
        }
        if (m_name != null)
        {
            m_name.text = m_entryData.Name;
        }
        if (m_rank != null)
        {
            m_rank.text = m_entryData.Rank.ToString();
        }
        if (m_badges != null)
        {
            m_badges.text = m_entryData.Badges.ToString();
        }

        if (m_pvpRank != null)
        {
            // The PvP rank text comes from the caller's string, not from the entry.
            m_pvpRank.text = rank;
        }
        if (m_guildName != null)
        {
            m_guildName.text = m_entryData.GuildName;
        }
        if (m_leagueName != null)
        {
            // The league type id is shifted by one before lookup, so a LeagueTypeId of 0 asks
            // LeagueManager for league 1.
            m_leagueName.text = GetLeagueName(m_entryData.LeagueTypeId + 1);
        }

        var game = PhoenixGameBehavior.Instance.GameInstance;
        if (game == null)
        {
            return;
        }
        // With no game instance the town button is left as it was. Otherwise it is hidden on the
        // local player's own row, found by comparing server ids as ulong.
        if (m_townButton != null)
        {
            m_townButton.SetActive((ulong)game.Player.ServerID != (ulong)m_entryData.PlayerId);
        }
    }

    string GetLeagueName(uint leagueId)
    {
        var game = PhoenixGameBehavior.Instance.GameInstance;
        if (game == null)
        {
            return "";
        }
        return game.LeagueManager.GetLeagueName((int)leagueId);
    }

    public void VisitTown()
    {
        var game = PhoenixGameBehavior.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        if (m_entryData == null)
        {
            return;
        }

        // Queues a town preview: g_guildPreviewTown followed by the entry's player id.
        game.CommandsManager.QueueCommandLine("g_guildPreviewTown " + m_entryData.PlayerId);
        return;
    }
    #endregion

}
