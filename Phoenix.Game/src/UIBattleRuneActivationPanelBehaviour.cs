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
		List<Item> list = new List<Item>();
		bool flag = false;
		for (int num = 0; num < this.m_items.Count; num++)
		{
			// Items still sliding are kept even past their lifetime, so a coroutine never works on
			// an item already removed; they expire on a later frame.
			if (Time.time - this.m_items[num].time >= this.m_itemLifeTime && !this.m_items[num].isMoving)
			{
				list.Add(this.m_items[num]);
			}
			else
			{
				// Any moving item, or one added less than m_listItemAddTime ago, blocks dequeuing,
				// so a new rune waits until the stack has settled and each entry gets at least its
				// add time on screen.
				flag = (flag || this.m_items[num].isMoving || Time.time - this.m_items[num].time < this.m_listItemAddTime);
			}
		}
		// Removal runs after the scan because RemoveItem changes m_items, which would skip entries
		// if done inside the loop.
		for (int num2 = 0; num2 < list.Count; num2++)
		{
			this.RemoveItem(list[num2]);
		}
		if (!flag && this.m_runesToProcess.Count > 0)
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
		UIBattleRuneActivationItemBehaviour component = item.obj.GetComponent<UIBattleRuneActivationItemBehaviour>();
		if (component != null)
		{
			component.OnEnd();
		}
		this.m_items.Remove(item);
	}

	private IEnumerator MoveIconUp(Item item)
	{
		item.isMoving = true;
		RectTransform rt = item.obj.GetComponent<RectTransform>();
		Vector2 startPos = rt.anchoredPosition;
		// Targets the slot above; callers only start this for slot greater than zero, so the index
		// stays in range.
		Vector2 endPos = this.m_positions[item.slot - 1].anchoredPosition;
		float startTime = Time.time;
		while (Time.time - startTime < this.m_listItemMoveTime)
		{
			float t = (Time.time - startTime) / this.m_listItemMoveTime;
			rt.anchoredPosition = Vector2.Lerp(startPos, endPos, t);
			yield return new WaitForEndOfFrame();
		}
		// Snaps to the exact end position, since the last lerp step stops short of t = 1.
		rt.anchoredPosition = endPos;
		item.slot--;
		item.isMoving = false;
		yield break;
	}

	/// <summary>
	/// Only queues the rune; Update shows one per frame once the stack is idle.
	/// </summary>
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
		List<Item> list = new List<Item>();
		for (int num = 0; num < this.m_items.Count; num++)
		{
			if (!this.m_items[num].isMoving)
			{
				// Slot 0 is the top position; an item there has nowhere to move, so it is pushed
				// off to make room.
				if (this.m_items[num].slot == 0)
				{
					list.Add(this.m_items[num]);
				}
				else
				{
					base.StartCoroutine(this.MoveIconUp(this.m_items[num]));
				}
			}
		}
		for (int num2 = 0; num2 < list.Count; num2++)
		{
			this.RemoveItem(list[num2]);
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.m_runeActivatedItemPrefab);
		// New entries always start in the bottom slot, the last entry of m_positions.
		this.m_items.Add(new Item
		{
			obj = gameObject,
			time = Time.time,
			slot = this.m_positions.Length - 1,
			isMoving = false
		});
		gameObject.transform.SetParent(base.transform, false);
		gameObject.GetComponent<RectTransform>().anchoredPosition = this.m_positions[this.m_positions.Length - 1].anchoredPosition;
		UIBattleRuneActivationItemBehaviour component = gameObject.GetComponent<UIBattleRuneActivationItemBehaviour>();
		if (component != null)
		{
			component.OnStart(rune);
		}
	}

	private class Item
	{
		public GameObject obj;

		public float time;

		public int slot;

		public bool isMoving;
	}
}
