/*
 * Draws one league leaderboard row: the player's name, rank, points and victories, the reward
 * icons for that place, and whether the place leads to promotion, demotion or no change. Each
 * entry belongs to either the current or the previous league according to its Current flag, and
 * the league lookups in the reward and promotion steps follow that flag. SetupView fills the text
 * first and stops before the town button, reward and promotion steps when there is no game
 * instance. Rewards come from the league's reward id for the place, looked up in the rewards
 * table.
 */
using Phoenix;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UILeagueEntryBehaviour : MonoBehaviour
{
    #region Fields
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_rank;
    [SerializeField]
    private Text m_points;
    [SerializeField]
    private Text m_victories;
    [SerializeField]
    private GameObject m_commonRune;
    [SerializeField]
    private GameObject m_rareRune;
    [SerializeField]
    private GameObject m_legendaryRune;
    [SerializeField]
    private Text m_resourcesAmount;
    [SerializeField]
    private GameObject m_elixirIcon;
    [SerializeField]
    private GameObject m_goldIcon;
    [SerializeField]
    private GameObject m_gemIcon;
    [SerializeField]
    private GameObject m_goldKey;
    [SerializeField]
    private GameObject m_silverKey;
    [SerializeField]
    private GameObject m_runeDust;
    [SerializeField]
    private GameObject m_townButton;
    [SerializeField]
    private GameObject m_promotion;
    [SerializeField]
    private GameObject m_demotion;
    [SerializeField]
    private GameObject m_noChange;
    [SerializeField]
    private Text[] m_keysAmountLabel;

    private LeagueEntryData m_entryData;
    #endregion

    #region Public members
    public void Initialize(LeagueEntryData entryData)
    {
        if (entryData == null)
        {
            return;
        }
        m_entryData = entryData;

        SetupView();
    }

    void SetupView()
    {
        if (m_entryData == null)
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
        if (m_points != null)
        {
            m_points.text = m_entryData.LeaguePoints.ToString();
        }
        if (m_victories != null)
        {
            m_victories.text = m_entryData.Victories.ToString();
        }

        var game = PhoenixGameBehavior.Instance.GameInstance;
        if (game == null)
        {
            return;
        }
        if (m_townButton != null)
        {
            // The town button is hidden on the local player's own row.
            m_townButton.SetActive(m_entryData.PlayerId != (long)game.Player.ServerID);
        }

        SetupRewards(GetRewardForPlace((int)m_entryData.Rank));
        SetupPromotion();
    }

    LeaguesRewardsData GetRewardForPlace(int place)
    {
        var game = PhoenixGameBehavior.Instance.GameInstance;
        if (game == null)
        {
            return null;
        }

        // Null is returned when the league is not found, has ID 0, or has no reward for the place
        // (id -1). SetupRewards treats null as no reward and hides every reward icon.
        int league = m_entryData.Current ? game.LeagueManager.CurrentLeague : game.LeagueManager.PreviousLeague;
        var currentLeague = PhoenixGame.LeaguesDataManager.FindDataByID(league);
        if (currentLeague == null || currentLeague.ID == 0)
        {
            return null;
        }

        // The reward id depends on both the place and the size of that league's player list, so
        // the same place can earn different rewards in leagues of different sizes.
        int rewardId = currentLeague.GetRewardIdForPlace(
                place, m_entryData.Current ? game.LeagueManager.CurrentLeagueData.Count : game.LeagueManager.PreviousLeagueData.Count);

        if (rewardId == -1)
        {
            return null;
        }

        return PhoenixGame.LeaguesRewardsDataManager.FindDataByID(rewardId);
    }

    void SetupRewards(LeaguesRewardsData rewardData)
    {
        // A reward record with ID 0 is treated the same as no reward.
        if (rewardData != null && rewardData.ID == 0)
        {
            rewardData = null;
        }

        RuneEntityData runeData = null;
        // Only the rune icon matching the rune's rarity is shown; none is shown without a positive
        // RuneId and a found rune.
        if (rewardData != null && rewardData.RuneId > 0)
        {
            runeData = PhoenixGame.RuneEntityManager.FindDataByID(rewardData.RuneId);
        }
        if (m_commonRune != null)
        {
            m_commonRune.SetActive(runeData != null && runeData.Rarity == RuneRarity.Common);
        }
        if (m_rareRune != null)
        {
            m_rareRune.SetActive(runeData != null && runeData.Rarity == RuneRarity.Rare);
        }
        if (m_legendaryRune != null)
        {
            m_legendaryRune.SetActive(runeData != null && runeData.Rarity == RuneRarity.Legendary);
        }

        // All resources share one amount label showing the largest of gold, elixir, gems and rune
        // dust. Example: 200 gold and 300 elixir show both icons with +300. With no resources the
        // label is hidden.
        int rewardAmount = Mathf.Max(rewardData?.Gold ?? 0, rewardData?.Elixir ?? 0,
                rewardData?.Gems ?? 0, rewardData?.RuneDust ?? 0);

        if (m_resourcesAmount != null)
        {
            m_resourcesAmount.gameObject.SetActive(rewardAmount > 0);
            m_resourcesAmount.text = "+" + rewardAmount.ToString();
        }
        if (m_elixirIcon != null)
        {
            // A null reward makes the lifted comparison false, so the icon is hidden.
            m_elixirIcon.SetActive((rewardData?.Elixir > 0));
        }
        if (m_goldIcon != null)
        {
            m_goldIcon.SetActive((rewardData?.Gold > 0));
        }
        if (m_gemIcon != null)
        {
            m_gemIcon.SetActive((rewardData?.Gems > 0));
        }
        if (m_silverKey != null)
        {
            m_silverKey.SetActive((rewardData?.SilverKey > 0));
        }
        if (m_goldKey != null)
        {
            m_goldKey.SetActive((rewardData?.GoldKey > 0));
        }

        // The key label shows the larger key amount only when it exceeds one; a single key shows
        // its icon with an empty label.
        int keysAmount = Mathf.Max(rewardData?.SilverKey ?? 0, rewardData?.GoldKey ?? 0, 0);
        for (int i=0; i<m_keysAmountLabel.Length; ++i)
        {
            m_keysAmountLabel[i].text = (keysAmount > 1) ? "+" + keysAmount.ToString() : "";
        }
        if (m_runeDust != null)
        {
            m_runeDust.SetActive((rewardData?.RuneDust > 0));
        }
    }

    void SetupPromotion()
    {
        var game = PhoenixGameBehavior.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        int league = m_entryData.Current ? game.LeagueManager.CurrentLeague : game.LeagueManager.PreviousLeague;
        int playersInLeague = (int)(m_entryData.Current ? game.LeagueManager.CurrentLeagueData.Count : game.LeagueManager.PreviousLeagueData.Count);
        // topCount is how many places promote, and bottomCount is the zero-based index after which
        // places demote. Example: 50 players with TopRatio 0.2 and BottomRatio 0.2 give topCount
        // 10 and bottomCount 40, so ranks 1 to 10 can promote and ranks 42 to 50 can demote.
        int topCount = Mathf.FloorToInt(playersInLeague * game.LeagueManager.TopRatio);
        int bottomCount = playersInLeague - Mathf.FloorToInt(playersInLeague * game.LeagueManager.BottomRatio);

        var currentLeague = PhoenixGame.LeaguesDataManager.FindDataByID(league);
        // All three indicators are hidden first, so at most one is shown afterwards.
        m_noChange?.SetActive(false);
        m_promotion?.SetActive(false);
        m_demotion?.SetActive(false);

        // Rows of other players are never blocked. For the local player, moving is allowed only if
        // the town-hall-level mapping gives a league above (for decline, below) CurrentLeague.
        bool canAdvance = (m_entryData.PlayerId != (long)game.Player.ServerID ||
                LeaguesTHLevelsData.GetLeagueIdForAdvancingPlayer(game.Player.GetTownHallLevel(),
                        game.LeagueManager.CurrentLeague) > game.LeagueManager.CurrentLeague);
        bool canDecline = (m_entryData.PlayerId != (long)game.Player.ServerID ||
                LeaguesTHLevelsData.GetLeagueIdForDecliningPlayer(game.Player.GetTownHallLevel(),
                        game.LeagueManager.CurrentLeague) < game.LeagueManager.CurrentLeague);

        int playerCurrentLeagueId = m_entryData.Current ? game.LeagueManager.CurrentLeague : game.LeagueManager.PreviousLeague;
        // Promotion is checked before demotion. It needs a top place, a league id below the last
        // one (ItemsCount - 1), permission to advance, a found league and at least its minimum
        // league points. Demotion needs a place past bottomCount, a league id above 1 and
        // permission to decline.
        if ((m_entryData.Rank - 1 < topCount && playerCurrentLeagueId < PhoenixGame.LeaguesDataManager.ItemsCount - 1) &&
                canAdvance && currentLeague != null && m_entryData.LeaguePoints >= currentLeague.MinAmountOfLPToAdvance)
        {
            m_promotion?.SetActive(true);
        }
        else if ((m_entryData.Rank - 1 > bottomCount && playerCurrentLeagueId > 1) && canDecline)
        {
            m_demotion?.SetActive(true);
        }
        else
        {
            m_noChange?.SetActive(true);
        }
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

        // Queues the same town preview command as the player ranking row, with this entry's player
        // id.
        game.CommandsManager.QueueCommandLine("g_guildPreviewTown " + m_entryData.PlayerId);
        return;
    }
    #endregion

}
