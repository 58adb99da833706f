/*
 * Builds the global player ranking list inside a scrolling view, with one element per ranking
 * entry, ranked from 1, each showing its guild's emblem. A full rebuild creates new scroll items
 * and records them. A rebuild with new data updates the recorded elements at the same positions.
 * After enabling, the first rebuild staggers element appearance by 50 ms steps and sizes the
 * scroll view for the entry count; later full rebuilds refresh the scroll view from its current
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UILeagueGlobalPlayerBehaviour : UIObjectBehaviour
{
    private enum BuffColumn
    {
        kTime,
        kAttack,
        kDefence,
        kRecovery,
        kGold,
        kOil,
        kSteel,
        kManpower,
        kPearl,
        kHero,
        kLootFromMines,
        kPearlFromMines,
        kPlanktonFromMines,
        kLimitCityHall,
        kLimitGold,
        kLimitOil,
        kLimitSteel,
        kLimitPlayers,
        kLimitSpies,
        kLimitHumanTroops1,
        kLimitHumanTroops2,
        kLimitHumanTroops3,
        kLimitHumanTroops4,
        kLimitHumanTroops5,
        kLimitHumanPartisants,
        kLimitFishTroops1,
        kLimitFishTroops2,
        kLimitFishTroops3,
        kLimitFishTroops4,
        kLimitFishTroops5,
        kLimitFishPartisants,
    }

    [SerializeField] private GameObject m_userFrame;
    [SerializeField]
    private GameObject m_loadingIndicator;

    /// <summary>
    /// Elements created by the last full rebuild, in rank order; new-data rebuilds index into this
    /// list.
    /// </summary>
    List<GlobalPlayerElementBehaviour> m_globalPlayerElements;

    /// <summary>
    /// Resets the element list and flags the panel as just enabled, so the first rebuild after
    /// enabling staggers the elements and sizes the scroll view.
    /// </summary>
    protected override void OnEnable()
    {
        m_globalPlayerElements = new List<GlobalPlayerElementBehaviour>();

        JustEnabled = true;

        if (m_loadingIndicator != null)
            m_loadingIndicator.SetActive(true);
    }

    protected override void OnDisable()
    {
        m_globalPlayerElements = null;
    }

    /// <summary>
    /// With newData set, the entry at rank n reuses element n-1 from an earlier full rebuild, so
    /// that rebuild must have recorded at least as many elements as players now holds.
    /// </summary>
    public void Rebuild(List<LeagueGlobalRanking> players, bool newData = false)
    {
        float delay = 0.0f;

        int position = 1;
        if (m_globalPlayerElements == null)
            m_globalPlayerElements = new List<GlobalPlayerElementBehaviour>();
        else if (!newData)
            m_globalPlayerElements.Clear();

        foreach (LeagueGlobalRanking leagueGlobalRanking in players)
        {
            // The emblem follows the player's guild, so a player whose guild ID is 0 gets the
            // default emblem below.
            ID guildID = ID.FromRawValue((int)leagueGlobalRanking.Guild.GuildID);
            var gameFramework = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;

            GlobalPlayerElementBehaviour elem = null;

            // Instantiate
            if (!newData)
            {
                elem = m_localScrollBehaviour.CreateNewItem<GlobalPlayerElementBehaviour>(PhoenixResouceConsts.kLeaguesGlobalPlayerElementPath, false);
            }
            else
            {
                elem = m_globalPlayerElements[position - 1];
            }

            // Skipping a null item without advancing position gives its rank number to the next
            // player.
            if (elem == null)
                continue;

            elem.UpdateBehaviour(leagueGlobalRanking, position, newData);

            var iconPath = leagueGlobalRanking.Guild.IconPath;

            // Load Texture based on icon id
            Texture2D texture = null;
            if (guildID == 0)
                texture = PlayerSetupData.GetDefaultGuildEmblemTexture();
            else if ((object)iconPath != null)
                texture = GuildIconManager.Instance.GetIconFromPath(iconPath);
            // Assign Texture to icon
            elem.SetGuildIcon(texture);

            if (!newData)
            {
                m_globalPlayerElements.Add(elem);
            }

            ++position;

            // Later rebuilds update the elements without the delayed show.
            if (!JustEnabled)
                continue;

            // Delays grow by 0.05 s per element: for three players the panels show after about 50,
            // 100 and 150 ms.
            delay += 0.05f;
            UniLog.UniLog.SetTimeout(() => {
                elem.ShowPanel();
            }, (long)(delay * 1000));
        }

        // The first build after enabling sizes the scroll view for the full count; a later full
        // rebuild only refreshes from the current position, and a new-data rebuild leaves the
        // scroll view alone.
        if (JustEnabled)
        {
            JustEnabled = false;

            m_localScrollBehaviour.Rebuild(players.Count, LocalScrollRect.Direction.Vertical);
        }
        else if (!newData)
        {
            m_localScrollBehaviour.RebuildFromCurrent();
        }

        // The loading indicator is hidden as soon as at least one player entry exists.
        if (m_loadingIndicator != null)
            m_loadingIndicator.SetActive(players.Count == 0);
    }
}
