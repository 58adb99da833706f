/*
 * Shows special rune activations as a stack of UI items, queuing each event and adding at most one
 * new item per frame, and only once the stack is idle. Update expires old items and takes the next
 * rune only when no item is moving and none was added within the add time. Processing drops the
 * item in slot 0, slides the others up one slot, and spawns the new item in the last slot. Item
 * records share slot, spawn time and motion state between Update, the coroutine and processing.
 */
using Phoenix;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleRuneActivationPanelBehaviour : MonoBehaviour
{
	[SerializeField]
	private GameObject m_runeActivatedItemPrefab;

	[SerializeField]
	private RectTransform[] m_positions;

	[SerializeField]
	private float m_itemLifeTime = 12f;

	[SerializeField]
	private float m_listItemMoveTime = 0.5f;

	[SerializeField]
	private float m_listItemAddTime = 0.5f;

	private List<Item> m_items = new List<Item>();

	/// <summary>
	/// Runes queued by the event handler and processed first-in, first-out from Update.
	/// </summary>
	private List<Rune> m_runesToProcess = new List<Rune>();

	private void Start()
	{
		PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance != null)
		{
			gameInstance.RuneSpecialActivated += this.RuneSpecialActivated;
		}
	}

	private void Update()
	{
		List<Item> expiredItems = new List<Item>();
		bool stackBusy = false;
		for (int i = 0; i < this.m_items.Count; i++)
		{
			// A moving item is never expired; it stays until its slide ends.
			if (Time.time - this.m_items[i].time >= this.m_itemLifeTime && !this.m_items[i].isMoving)
			{
				expiredItems.Add(this.m_items[i]);
			}
			else
			{
				// For example, with an add time of 0.5, an item spawned 0.3 seconds ago keeps the
				// queue waiting.
				stackBusy = (stackBusy || this.m_items[i].isMoving || Time.time - this.m_items[i].time < this.m_listItemAddTime);
			}
		}
		// Removal happens after the scan so m_items isn't changed while it is iterated.
		for (int i = 0; i < expiredItems.Count; i++)
		{
			this.RemoveItem(expiredItems[i]);
		}
		if (!stackBusy && this.m_runesToProcess.Count > 0)
		{
			Rune r = this.m_runesToProcess[0];
			this.m_runesToProcess.RemoveAt(0);
			this.ProcessRuneSpecialActivated(r);
		}
	}

	private void OnDestroy()
	{
		PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance != null)
		{
			gameInstance.RuneSpecialActivated -= this.RuneSpecialActivated;
		}
	}

	private void RemoveItem(Item item)
	{
		UIBattleRuneActivationItemBehaviour itemBehaviour = item.obj.GetComponent<UIBattleRuneActivationItemBehaviour>();
		if (itemBehaviour != null)
		{
			itemBehaviour.OnEnd();
		}
		this.m_items.Remove(item);
	}

	private IEnumerator MoveIconUp(Item item)
	{
		item.isMoving = true;
		RectTransform rt = item.obj.GetComponent<RectTransform>();
		Vector2 startPos = rt.anchoredPosition;
		// Slot must be at least 1 here, which the caller ensures by moving only items whose slot
		// is not 0.
		Vector2 endPos = this.m_positions[item.slot - 1].anchoredPosition;
		float startTime = Time.time;
		while (Time.time - startTime < this.m_listItemMoveTime)
		{
			float t = (Time.time - startTime) / this.m_listItemMoveTime;
			rt.anchoredPosition = Vector2.Lerp(startPos, endPos, t);
			yield return new WaitForEndOfFrame();
		}
		// The loop exits before t reaches 1, so the item is snapped to the exact target.
		rt.anchoredPosition = endPos;
		item.slot--;
		item.isMoving = false;
		yield break;
	}

	private void RuneSpecialActivated(Rune rune)
	{
		this.m_runesToProcess.Add(rune);
	}

	private void ProcessRuneSpecialActivated(Rune rune)
	{
		if (this.m_runeActivatedItemPrefab == null)
		{
			return;
		}
		// Slot 0 items are collected and removed after the loop, since removing them inside it
		// would change m_items during iteration.
		List<Item> pushedOffItems = new List<Item>();
		for (int i = 0; i < this.m_items.Count; i++)
		{
			if (!this.m_items[i].isMoving)
			{
				if (this.m_items[i].slot == 0)
				{
					pushedOffItems.Add(this.m_items[i]);
				}
				else
				{
					base.StartCoroutine(this.MoveIconUp(this.m_items[i]));
				}
			}
		}
		for (int i = 0; i < pushedOffItems.Count; i++)
		{
			this.RemoveItem(pushedOffItems[i]);
		}
		GameObject itemObject = UnityEngine.Object.Instantiate<GameObject>(this.m_runeActivatedItemPrefab);
		// The new item takes the last slot; with four positions it starts in slot 3.
		this.m_items.Add(new Item
		{
			obj = itemObject,
			time = Time.time,
			slot = this.m_positions.Length - 1,
			isMoving = false
		});
		itemObject.transform.SetParent(base.transform, false);
		itemObject.GetComponent<RectTransform>().anchoredPosition = this.m_positions[this.m_positions.Length - 1].anchoredPosition;
		UIBattleRuneActivationItemBehaviour itemBehaviour = itemObject.GetComponent<UIBattleRuneActivationItemBehaviour>();
		if (itemBehaviour != null)
		{
			itemBehaviour.OnStart(rune);
		}
	}

	/// <summary>
	/// Item is a class, so changes the coroutine makes are seen through m_items.
	/// </summary>
	private class Item
	{
		public GameObject obj;

		public float time;

		public int slot;

		public bool isMoving;
	}
}
