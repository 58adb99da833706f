/*
 * Keeps a scrolling list of global guild ranking rows in step with a list of entries, reusing row
 * instances by index. Rebuild only refreshes banners when the row count already matches and
 * newData is false. Otherwise it stores the entries and starts CreatePrefabs, which sizes the
 * content, fills the rows and removes surplus ones. Both paths run as coroutines and start only
 * while the game object is active.
 */
using Phoenix;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// Unity component to handle the list of entries in global guilds rank
public class UILeagueGlobalGuildBehaviour : MonoBehaviour
{
    List<UIGlobalGuildRankBehaviour> m_generatedItems = new List<UIGlobalGuildRankBehaviour>(); // Generated prefab items

    [SerializeField]
    private UIGlobalGuildRankBehaviour m_itemPrefab;
    [SerializeField]
    private RectTransform m_contentRoot;
    [SerializeField]
    private float m_itemHeight;
    private List<GlobalGuildEntryData> m_entries;

    // Rebuild list
    public void Rebuild(List<GlobalGuildEntryData> entries, bool newData = false)
    {
        // On the refresh-only path m_entries is not replaced, so row contents stay as they were
        // and only banners are redrawn.
        if (m_generatedItems.Count == entries.Count && !newData)
        {
            if (gameObject.activeSelf)
            {
                StartCoroutine(RefreshBanners());
            }
            return;
        }
        m_entries = entries;
        if (gameObject.activeSelf)
        {
            StartCoroutine(CreatePrefabs());
        }
    }
    // Create prefabs at runtime
    private IEnumerator CreatePrefabs()
    {
        yield return null;

        // Content height is entries times item height, e.g. 30 entries at 80 gives 2400.
        m_contentRoot.sizeDelta = new Vector2(m_contentRoot.sizeDelta.x, m_entries.Count * m_itemHeight);

        for (int i = 0; i < m_entries.Count; ++i)
        {
            UIGlobalGuildRankBehaviour current = GetPrefab(i);
            current.Initialize(m_entries[i]);

            current.transform.SetParent(m_contentRoot);
            current.transform.localScale = Vector3.one;
            // The first 16 rows are filled in one frame; each later row waits for the end of a
            // frame, spreading the work out.
            if (i > 15)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        // Rows beyond the new entry count are destroyed and dropped from the list so that indices
        // match the entries again.
        if (m_generatedItems.Count > m_entries.Count)
        {
            for (int i = m_entries.Count; i < m_generatedItems.Count; ++i)
            {
                Destroy(m_generatedItems[i].gameObject);
            }
            m_generatedItems.RemoveRange(m_entries.Count, m_generatedItems.Count - m_entries.Count);
        }
    }

    IEnumerator RefreshBanners()
    {
        yield return null;
        for (int i = 0; i < m_generatedItems.Count; ++i)
        {
            m_generatedItems[i].RefreshBanner();
            if (i > 15)
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    /// <summary>
    /// Returns the existing row at idx, or instantiates and records a new one. Callers ask for
    /// indices in order, so a new row lands at idx.
    /// </summary>
    private UIGlobalGuildRankBehaviour GetPrefab(int idx)
    {
        if (m_generatedItems.Count > idx)
        {
            return m_generatedItems[idx];
        }

        UIGlobalGuildRankBehaviour newItem = Instantiate(m_itemPrefab);
        m_generatedItems.Add(newItem);
        return newItem;
    }
}
