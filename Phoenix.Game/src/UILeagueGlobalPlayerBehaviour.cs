/*
 * Shows a scrolling list of global player entries using a small recycled pool of rows rather than
 * one row per entry. Rebuild stores the entries and restarts a coroutine that sizes the content
 * for the whole list and lays out the pool. Each frame after that, the coroutine moves rows
 * between the ends as the content scrolls and rebinds each row to its new entry and to a rank
 * looked up from the entry's badges.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Phoenix;
using System;

public class UILeagueGlobalPlayerBehaviour : MonoBehaviour
{
	[SerializeField]
	private UIGlobalPlayerRankBehaviour m_itemPrefab;
	[SerializeField]
	private RectTransform m_contentRoot;
	[SerializeField]
	private float m_itemHeight;
	[SerializeField]
	private UILeaguesViewPopUpBehaviour m_mainView;
	private List<UIGlobalPlayerRankBehaviour> m_generatedItems = new List<UIGlobalPlayerRankBehaviour>();
	/// <summary>
	/// Visible height, read once from the content's first size, because CreatePrefabs later
	/// overwrites that size with the full list height.
	/// </summary>
	private float m_mainHeight;

	private List<GlobalPlayerEntryData> m_entries;

	public void Rebuild(List<GlobalPlayerEntryData> entries, bool newData = false)
	{
		// Compares the pool size, not the contents, so a list of the same length is skipped unless
		// newData is set.
		if (m_generatedItems.Count == entries.Count && !newData)
		{
			return;
		}

		if (m_mainHeight == 0)
		{
			m_mainHeight = m_contentRoot.sizeDelta.y;
		}

		m_entries = entries;

		if (gameObject.activeSelf)
		{
			// Ends the previous endless scroll loop before a new one starts on the fresh entries.
			StopAllCoroutines();
			StartCoroutine(CreatePrefabs());
		}
	}

	private IEnumerator CreatePrefabs()
	{
		yield return null;

		m_contentRoot.sizeDelta = new Vector2(m_contentRoot.sizeDelta.x, m_entries.Count * m_itemHeight);

		// Rows needed are the visible height plus two spares, e.g. 400 high with 100-high rows
		// loops 6 times and gives 6 rows.
		float height = m_mainHeight + m_itemHeight * 2;
		// Centre-relative y of the first row: 10 entries of height 100 give 500 - 50 = 450, so row
		// i sits at 450 - 100i.
		float offset = ((m_entries.Count) * m_itemHeight) * 0.5f - (m_itemHeight * 0.5f);

		int i = 0;
		UIGlobalPlayerRankBehaviour go;
		while (height > 0)
		{
			go = GetPrefab(i);

			go.transform.SetParent(m_contentRoot, false);
			go.transform.localScale = Vector3.one;

			go.GetComponent<RectTransform>().anchoredPosition = new Vector2(45, offset - i * m_itemHeight);

			if (i < m_entries.Count)
			{
				go.Initialize(m_entries[i], m_mainView.GetRank(m_entries[i].Badges));
			}
			else
			{
				go.gameObject.SetActive(false);
			}

			i++;
			height -= m_itemHeight;
		}

		UIGlobalPlayerRankBehaviour topItem = m_generatedItems[0];
		int topItemIdx = 0;
		UIGlobalPlayerRankBehaviour bottomItem = m_generatedItems[m_generatedItems.Count - 1];
		int bottomItemIdx = m_generatedItems.Count - 1;
		int currentItemIdx = 0;

		while (true)
		{
			// Scrolled past the top row, so the top row moves below the bottom one and takes the
			// next entry; e.g. 6 rows, at least 7 entries, y 150 and row height 100 rebind pool
			// row 0 to entry 6.
			while (m_contentRoot.anchoredPosition.y > ((topItemIdx + 1) * m_itemHeight) && bottomItemIdx < m_entries.Count - 1)
			{
				topItemIdx++;
				bottomItemIdx++;
				topItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(45, offset - (bottomItemIdx) * m_itemHeight);
				topItem.Initialize(m_entries[bottomItemIdx], m_mainView.GetRank(m_entries[bottomItemIdx].Badges));
				currentItemIdx = (currentItemIdx + 1) % m_generatedItems.Count;
				bottomItem = topItem;
				topItem = m_generatedItems[currentItemIdx];
			}

			while (m_contentRoot.anchoredPosition.y < topItemIdx * m_itemHeight && topItemIdx > 0)
			{
				topItemIdx--;
				bottomItemIdx--;
				bottomItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(45, offset - (topItemIdx) * m_itemHeight);
				bottomItem.Initialize(m_entries[topItemIdx], m_mainView.GetRank(m_entries[topItemIdx].Badges));
				currentItemIdx--;
				if (currentItemIdx < 0)
				{
					currentItemIdx = m_generatedItems.Count - 1;
				}
				topItem = bottomItem;
				bottomItem = m_generatedItems[(currentItemIdx + m_generatedItems.Count - 1) % m_generatedItems.Count];
			}
			yield return null;
		}
	}

	private UIGlobalPlayerRankBehaviour GetPrefab(int idx)
	{
		if (m_generatedItems.Count > idx)
		{
			return m_generatedItems[idx];
		}

		UIGlobalPlayerRankBehaviour go = (UIGlobalPlayerRankBehaviour)GameObject.Instantiate(m_itemPrefab);
		m_generatedItems.Add(go);

		return go;
	}
}
