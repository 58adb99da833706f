/*
 * Shows a scrolling list of league entries using a small pool of recycled rows sized to the
 * visible area. Rebuild stores the entries and restarts a coroutine that sizes the content for the
 * full list and places the rows. Each frame after that, the coroutine moves rows from one end to
 * the other as the content scrolls and rebinds them to the entries now in view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Phoenix;

public class UILeaguePanelBehaviour : MonoBehaviour
{
	[SerializeField]
	private UILeagueEntryBehaviour m_itemPrefab;
	[SerializeField]
	private RectTransform m_contentRoot;
	[SerializeField]
	private float m_itemHeight;
	private List<UILeagueEntryBehaviour> m_generatedItems = new List<UILeagueEntryBehaviour>();
	private List<LeagueEntryData> m_entries;
	/// <summary>
	/// Visible height, taken from the content's size on the first Rebuild, before the coroutine
	/// resizes the content to the list height.
	/// </summary>
	private float m_mainHeight;

	public void Rebuild(List<LeagueEntryData> entries, bool newData = false)
	{
		if (m_generatedItems.Count == entries.Count && !newData)
		{
			return;
		}

		if (m_mainHeight == 0)
		{
			m_mainHeight = m_contentRoot.sizeDelta.y;
		}

		m_entries = entries;

		// While the object is inactive, the entries are stored but no rows are built.
		if (gameObject.activeSelf)
		{
			StopAllCoroutines();
			StartCoroutine(CreatePrefabs());
		}
	}

	private IEnumerator CreatePrefabs()
	{
		yield return null;

		m_contentRoot.sizeDelta = new Vector2(m_contentRoot.sizeDelta.x, m_entries.Count * m_itemHeight);

		float height = m_mainHeight + m_itemHeight * 2;

		float offset = ((m_entries.Count) * m_itemHeight) * 0.5f - (m_itemHeight * 0.5f);

		int i = 0;
		UILeagueEntryBehaviour go;
		while (height > 0)
		{
			go = GetPrefab(i);

			go.transform.SetParent(m_contentRoot, false);
			go.transform.localScale = Vector3.one;

			go.GetComponent<RectTransform>().anchoredPosition = new Vector2(45, offset - i * m_itemHeight);

			if (i < m_entries.Count)
			{
				go.Initialize(m_entries[i]);
			}
			else
			{
				// Rows beyond the entry count are hidden, and the scroll loop never rebinds them
				// because the bottom index already reaches the last entry.
				go.gameObject.SetActive(false);
			}

			i++;
			height -= m_itemHeight;
		}

		UILeagueEntryBehaviour topItem = m_generatedItems[0];
		int topItemIdx = 0;
		UILeagueEntryBehaviour bottomItem = m_generatedItems[m_generatedItems.Count - 1];
		int bottomItemIdx = m_generatedItems.Count - 1;
		int currentItemIdx = 0;

		while (true)
		{
			while (m_contentRoot.anchoredPosition.y > ((topItemIdx + 1) * m_itemHeight) && bottomItemIdx < m_entries.Count - 1)
			{
				topItemIdx++;
				bottomItemIdx++;
				topItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(45, offset - (bottomItemIdx) * m_itemHeight);
				topItem.Initialize(m_entries[bottomItemIdx]);
				currentItemIdx = (currentItemIdx + 1) % m_generatedItems.Count;
				bottomItem = topItem;
				topItem = m_generatedItems[currentItemIdx];
			}

			// Scrolled back above the top row, so the bottom row moves above it and takes the
			// previous entry, and the ring index steps back with wrap-around.
			while (m_contentRoot.anchoredPosition.y < topItemIdx * m_itemHeight && topItemIdx > 0)
			{
				topItemIdx--;
				bottomItemIdx--;
				bottomItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(45, offset - (topItemIdx) * m_itemHeight);
				bottomItem.Initialize(m_entries[topItemIdx]);
				currentItemIdx--;
				if (currentItemIdx < 0)
				{
					currentItemIdx = m_generatedItems.Count - 1;
				}
				topItem = bottomItem;
				// The new bottom row is the one just before the top row in the pool ring.
				bottomItem = m_generatedItems[(currentItemIdx + m_generatedItems.Count - 1) % m_generatedItems.Count];
			}
			yield return null;
		}
	}

	private UILeagueEntryBehaviour GetPrefab(int idx)
	{
		if (m_generatedItems.Count > idx)
		{
			return m_generatedItems[idx];
		}

		UILeagueEntryBehaviour go = (UILeagueEntryBehaviour)GameObject.Instantiate(m_itemPrefab);
		m_generatedItems.Add(go);

		return go;
	}
}
