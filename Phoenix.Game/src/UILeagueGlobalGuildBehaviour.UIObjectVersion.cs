/*
 * Builds the global guild ranking list inside a scrolling view, with one element per ranking
 * entry, ranked from 1. A full rebuild creates new scroll items and records them. A rebuild with
 * new data reuses the recorded elements by position and updates them in place. The first rebuild
 * after enabling staggers the elements' appearance and sizes the scroll view for the entry count,
 * while later full rebuilds refresh the scroll view from its current position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UILeagueGlobalGuildBehaviour : UIObjectBehaviour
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
        kLimitHumanPartisants,
        kLimitFishTroops1,
        kLimitFishTroops2,
        kLimitFishTroops3,
        kLimitFishTroops4,
        kLimitFishPartisants,
    }
   
    [SerializeField] private GameObject m_guildFrame;
    [SerializeField]
    private GameObject m_loadingIndicator;

    private List<LeagueGuildRanking> m_elements;

    private List<GlobalGuildElementBehaviour> m_globalGuildElements;

    /// <summary>
    /// Starts an empty element list and marks the panel as just enabled, so the next Rebuild
    /// staggers the elements and sizes the scroll view; the loading indicator shows until data
    /// arrives.
    /// </summary>
    protected override void OnEnable()
    {
        m_globalGuildElements = new List<GlobalGuildElementBehaviour>();

        JustEnabled = true;

        if (m_loadingIndicator != null)
            m_loadingIndicator.SetActive(true);
    }

    /// <summary>
    /// Dropping the list here means a Rebuild after disabling starts from a fresh, empty list.
    /// </summary>
    protected override void OnDisable()
    {
        m_globalGuildElements = null;
    }

    /// <summary>
    /// With newData set, entry n reuses element n-1 from an earlier full rebuild, so that rebuild
    /// must have recorded at least as many elements as guilds now holds.
    /// </summary>
    public void Rebuild(List<LeagueGuildRanking> guilds, bool newData = false)
    {
        float delay = 0.0f;

        int position = 1;
        if (m_globalGuildElements == null)
            m_globalGuildElements = new List<GlobalGuildElementBehaviour>();
        else if (!newData)
            m_globalGuildElements.Clear();

        foreach (LeagueGuildRanking guild in guilds)
        {
            ID guildID = ID.FromRawValue((int)guild.GuildID);
            var gameFramework = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;

            GlobalGuildElementBehaviour elem = null;

            // Instantiate
            if (!newData)
            {
                elem = m_localScrollBehaviour.CreateNewItem<GlobalGuildElementBehaviour>(PhoenixResouceConsts.kLeaguesGlobalGuildElementPath, false);
            }
            else
            {
                elem = m_globalGuildElements[position - 1];
            }

            // A null item is skipped before position is advanced, so the next entry takes its rank
            // number.
            if (elem == null)
                continue;

            elem.UpdateBehaviour(guild, position, newData);

            var iconPath = guild.IconPath;

            // Load Texture based on icon id
            Texture2D texture = null;
            // Guild ID 0 gets the default emblem. Otherwise the icon comes from the guild icon
            // manager when a path is set, and a null texture is passed when no path is set.
            if (guildID == 0)
                texture = PlayerSetupData.GetDefaultGuildEmblemTexture();
            else if ((object)iconPath != null)
                texture = GuildIconManager.Instance.GetIconFromPath(iconPath);

            // Assign Texture to icon
            elem.SetGuildIcon(texture);

            if (!newData)
            {
                m_globalGuildElements.Add(elem);
            }

            ++position;

            // Only the first build after enabling shows its panels with a delay.
            if (!JustEnabled)
                continue;

            // Each element waits 50 ms longer than the one before: the first shows after 50 ms and
            // the fourth after about 200 ms.
            delay += 0.05f;
            UniLog.UniLog.SetTimeout(() => {
                elem.ShowPanel();
            }, (long)(delay * 1000));
        }

        if (JustEnabled)
        {
            // JustEnabled is cleared only after the loop, so every element of this build gets its
            // delayed show.
            JustEnabled = false;

            m_localScrollBehaviour.Rebuild(guilds.Count, LocalScrollRect.Direction.Vertical);
        }
        else if (!newData)
        {
            m_localScrollBehaviour.RebuildFromCurrent();
        }

        // The loading indicator stays visible while the ranking list is empty.
        if (m_loadingIndicator != null)
            m_loadingIndicator.SetActive(guilds.Count == 0);
    }
}
