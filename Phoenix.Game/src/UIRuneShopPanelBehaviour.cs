/*
 * Drives one chest row in the rune shop. It shows the row's price, key count, timer or unlock
 * state, and opens the chest for one rune, or for several runes through a second, multi-chest ID.
 * Initialize, called by the parent pop-up, resolves the chest and gacha data and fills the labels.
 * Depending on the chest type it then starts a once-a-second timer coroutine or checks the unlock
 * state. Open and OpenMultiple check storage and gems, subscribe to RunesFromChestReceived and
 * queue a server request. The matching callback unsubscribes and queues commands that add the
 * runes, open the chest and show the result pop-up.
 */
using System.Collections;
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIRuneShopPanelBehaviour : MonoBehaviour
{
	public enum ChestType
	{
		Standard,
		TimeBased,
		UnitBased
	}

	/// <summary>
	/// A value of -1 makes Initialize skip all setup, leaving the panel unfilled.
	/// </summary>
	[SerializeField]
	private int m_chestDatabaseID;

	[SerializeField]
	private ChestType m_chestType;

	/// <summary>
	/// GetHeight returns the small height while a time chest is counting down, and this normal
	/// height otherwise.
	/// </summary>
	[SerializeField]
	private float m_normalPanelHeight;

	[SerializeField]
	private float m_smallPanelHeight;

	[SerializeField]
	private Text m_timer;

	[SerializeField]
	private Text m_gemCost;

	[SerializeField]
	private Text m_keyNumber;

	[SerializeField]
	private GameObject m_normalPanel;

	[SerializeField]
	private GameObject m_smallPanel;

	[SerializeField]
	private GameObject m_openButtonKeyPanel;

	[SerializeField]
	private GameObject m_openButtonGemPanel;

	/// <summary>
	/// Repositioned every frame relative to the panel; hidden through the parent while a result is
	/// shown.
	/// </summary>
	[SerializeField]
	private GameObject m_3DChest;

	[SerializeField]
	private Text m_unlockText;

	/// <summary>
	/// Unit whose level decides, for unit-based chests, whether the buy buttons or the unlock hint
	/// show.
	/// </summary>
	[SerializeField]
	private int m_unitEntityId;

	[SerializeField]
	private GameObject m_buyButton;

	/// <summary>
	/// Multiplier applied to the panel's world y to lift the 3D chest in Update.
	/// </summary>
	[SerializeField]
	private float m_offsetScale = 0.5f;

	/// <summary>
	/// Chest used for the five-rune purchase and its displayed price.
	/// </summary>
	[SerializeField]
	private int m_multiChestDatabaseId;

	[SerializeField]
	private GameObject m_buyFiveButton;

	[SerializeField]
	private Text m_fiveGemCost;

	private ChestData m_chestData;

	/// <summary>
	/// Set only when this panel's chest is the game data's time chest; its Timestamp is what the
	/// timer counts from.
	/// </summary>
	private Chest m_chest;

	/// <summary>
	/// Set in FillValues; supplies the gem price and the cooldown.
	/// </summary>
	private RunesGatchaMachineData m_gatchaMachineData;

	private bool m_timeChestReady;

	/// <summary>
	/// The chest's local position at Initialize, reused as a world-space offset in Update.
	/// </summary>
	private Vector3 m_baseChestOffsetPosition;

	/// <summary>
	/// False while the time chest is still counting down, which makes GetHeight report the small
	/// height.
	/// </summary>
	private bool m_useRegularPanel = true;

	private UIRuneShopPopUpBehaviour m_parentPopUp;

	public void Initialize(UIRuneShopPopUpBehaviour parent)
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance == null || instance.Player == null)
		{
			return;
		}
		m_parentPopUp = parent;
		if (m_chestDatabaseID != -1)
		{
			// Only the configured time chest fetches the player's chest record.
			if (m_chestDatabaseID == PhoenixGame.CurrentGameData.TimeChest)
			{
				m_chest = instance.Player.FindChest(m_chestDatabaseID);
			}
			m_chestData = PhoenixGame.ChestDataManager.FindDataByID(m_chestDatabaseID);
			// FillValues sets m_gatchaMachineData, which UpdateTimeChest reads for the cooldown,
			// so FillValues must run before the coroutine starts.
			FillValues();
			if (m_chestType == ChestType.TimeBased)
			{
				StartCoroutine(UpdateTimeChest());
			}
			else if (m_chestType == ChestType.UnitBased)
			{
				UpdateUnlocked();
			}
			if (m_3DChest != null)
			{
				m_baseChestOffsetPosition = m_3DChest.transform.localPosition;
			}
		}
	}

	/// <summary>
	/// Removes the single-rune handler in case a request was still pending when the panel is
	/// destroyed.
	/// </summary>
	private void OnDestroy()
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance == null)
		{
			return;
		}
		instance.RunesFromChestReceived -= OnGotRunesFromServer;
	}

	/// <summary>
	/// A negative unit level counts as locked: the hint text shows and both buy buttons hide. Any
	/// other level reverses this.
	/// </summary>
	private void UpdateUnlocked()
	{
		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null || m_buyButton == null || m_unlockText == null)
		{
			return;
		}
		UnlockEntity unitEntity = gameInstance.Player.GetUnitEntityByDatabaseID(m_unitEntityId);
		if (unitEntity != null)
		{
			if (unitEntity.Level < 0)
			{
				UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_unitEntityId);
				string previousUnitName = "ERROR";
				int minParentLevel = unitEntityData.MinParentLevel;
				int menuOrderX = unitEntityData.MenuOrderX;
				int menuOrderY = unitEntityData.MenuOrderY;
				// The previous unit is one step left in the army camp menu order, or, at column 0
				// with row above 0, the column-0 unit of the row above. (3,2) looks up (2,2), and
				// (0,2) looks up (0,1).
				UnitEntityData previousUnitData = ((menuOrderX != 0 || menuOrderY <= 0) ? UIArmyCampPopUpBehaviour.Unit(menuOrderX - 1, menuOrderY) : UIArmyCampPopUpBehaviour.Unit(0, menuOrderY - 1));
				if (previousUnitData != null)
				{
					previousUnitName = LocalizationKit.Loc._(previousUnitData.DisplayNameId);
					// If no previous unit is found, the text keeps its old content but is still
					// shown.
					m_unlockText.text = string.Format(LocalizationKit.Loc._("Lab_UpWith"), previousUnitName, minParentLevel);
				}
				m_unlockText.gameObject.SetActive(value: true);
				m_buyButton.SetActive(value: false);
				if (m_buyFiveButton != null)
				{
					m_buyFiveButton.SetActive(value: false);
				}
			}
			else
			{
				m_unlockText.gameObject.SetActive(value: false);
				m_buyButton.SetActive(value: true);
				if (m_buyFiveButton != null)
				{
					m_buyFiveButton.SetActive(value: true);
				}
			}
		}
	}

	public void Open()
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance == null)
		{
			return;
		}
		// When storage is full, the storage pop-up is shown and nothing is requested.
		if (instance.IsStorageFull())
		{
			GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand($"g_appendPopUp maxStorageReached true");
			return;
		}
		List<Item> keys = new List<Item>();
		// Only standard chests use keys. For the other types the list stays empty, so gems are
		// always checked.
		if (m_chestType == ChestType.Standard)
		{
			instance.Player.GetItemsOfType(keys, m_chestData.KeyItem);
		}
		// Holding at least one key skips the gem check.
		if (keys.Count == 0 && !instance.Player.ResourceManager.CheckResources(m_gatchaMachineData.HardCurrencyPrice, 0, 0, 0))
		{
			instance.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + m_gatchaMachineData.HardCurrencyPrice);
			return;
		}
		// The handler stays subscribed until a response for this chest with at least one rune
		// arrives.
		instance.RunesFromChestReceived += OnGotRunesFromServer;
		instance.CommandsManager.QueueCommandLine("g_getRunesFromChest " + m_chestDatabaseID + " 1");
		if (m_parentPopUp != null)
		{
			m_parentPopUp.ShowPleaseWait(val: true);
		}
	}

	private void OnGotRunesFromServer(int chestId, List<int> runes)
	{
		// Responses for other chests, or empty ones, leave the subscription and the wait screen in
		// place.
		if (chestId != m_chestDatabaseID || runes.Count == 0)
		{
			return;
		}
		if (m_parentPopUp != null)
		{
			m_parentPopUp.ShowPleaseWait(val: false);
		}
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		instance.RunesFromChestReceived -= OnGotRunesFromServer;
		// Only the first returned rune ID is used.
		RuneEntityData runeEntityData = PhoenixGame.RuneEntityManager.FindDataByID(runes[0]);
		if (runeEntityData == null)
		{
			return;
		}
		List<Item> keys = new List<Item>();
		// Keys are counted again after the response; that count decides the payment that is
		// recorded.
		instance.Player.GetItemsOfType(keys, m_chestData.KeyItem);
		instance.CommandsManager.QueueCommandLine("g_appendPopUp youDiscovered " + runeEntityData.ID + " runeLab " + GetChestIndex());
		instance.CommandsManager.QueueCommandLine("g_openRuneShopChest " + m_chestDatabaseID);
		ItemData itemData = PhoenixGame.ItemDataManager.FindDataByID(m_chestData.KeyItem);
		// A KeyItem of 0 records "Time", 0 and "looted". With a key held it records the key item's
		// name and 1; otherwise it records "Gems" and the gem price. With no key and a price of
		// 50, the command becomes "g_runeAdd 7 bought  Gems 50".
		string payment = ((m_chestData.KeyItem == 0) ? "Time" : ((keys.Count <= 0) ? "Gems" : itemData.Name));
		int paymentAmount = ((m_chestData.KeyItem == 0) ? 0 : ((keys.Count > 0) ? 1 : m_gatchaMachineData.HardCurrencyPrice));
		string lootedOrBought = ((m_chestData.KeyItem == 0) ? " looted " : " bought ");
		instance.CommandsManager.QueueCommandLine("g_runeAdd " + runeEntityData.ID + lootedOrBought + " " + payment + " " + paymentAmount);
		RunesGatchaMachineData runesGatchaMachineData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(m_chestData.GatchaID);
		UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(runeEntityData.UnitEntity);
		GameBase.Analytics.SendEvent("runeLooted", GameBase.Analytics.CreateData().AddParam("runeRarity", runeEntityData.Rarity.ToString()).AddParam("troopType", unitEntityData.Name)
			.AddParam("troopLevel", runeEntityData.UnitLevel)
			.AddParam("gatchaMachine", runesGatchaMachineData.Name));
		if (m_parentPopUp != null)
		{
			m_parentPopUp.HideChests();
		}
	}

	public void HideChest()
	{
		if (m_3DChest != null)
		{
			m_3DChest.SetActive(value: false);
		}
	}

	public void ShowChest()
	{
		if (m_3DChest != null)
		{
			m_3DChest.SetActive(value: true);
		}
	}

	/// <summary>
	/// Maps the chest to the index passed to the discovered pop-up: ID 0 gives 3 and ID 1 gives 2,
	/// before the type is checked. Other unit-based chests give 1, and all the rest give 0.
	/// </summary>
	private int GetChestIndex()
	{
		if (m_chestDatabaseID == 0)
		{
			return 3;
		}
		if (m_chestDatabaseID == 1)
		{
			return 2;
		}
		if (m_chestType == ChestType.UnitBased)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Keys are not used here. It needs MultiRunesAmount free storage slots and enough gems for the
	/// multi-chest's price.
	/// </summary>
	public void OpenMultiple()
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance != null)
		{
			if (!instance.StorageHasFreeSpace(PhoenixGame.CurrentGameData.MultiRunesAmount))
			{
				GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand($"g_appendPopUp maxStorageReached true false UI_MakeStorageSpace");
				return;
			}
			ChestData chestData = PhoenixGame.ChestDataManager.FindDataByID(m_multiChestDatabaseId);
			RunesGatchaMachineData runesGatchaMachineData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(chestData.GatchaID);
			if (!instance.Player.ResourceManager.CheckResources(runesGatchaMachineData.HardCurrencyPrice, 0, 0, 0))
			{
				instance.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + runesGatchaMachineData.HardCurrencyPrice);
				return;
			}
			instance.RunesFromChestReceived += OnGotMultipleRunesFromServer;
			instance.CommandsManager.QueueCommandLine("g_getRunesFromChest " + m_multiChestDatabaseId + " " + PhoenixGame.CurrentGameData.MultiRunesAmount);
			if (m_parentPopUp != null)
			{
				m_parentPopUp.ShowPleaseWait(val: true);
			}
		}
	}

	private void OnGotMultipleRunesFromServer(int chestId, List<int> runes)
	{
		if (chestId != m_multiChestDatabaseId || runes.Count == 0)
		{
			return;
		}
		if (m_parentPopUp != null)
		{
			m_parentPopUp.ShowPleaseWait(val: false);
		}
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		instance.RunesFromChestReceived -= OnGotMultipleRunesFromServer;
		string runeIds = "";
		for (int i = 0; i < runes.Count; i++)
		{
			// Each ID gets a leading space, so [3,8] becomes " 3 8".
			runeIds = runeIds + " " + runes[i];
		}
		ChestData chestData = PhoenixGame.ChestDataManager.FindDataByID(m_multiChestDatabaseId);
		int hardCurrencyPrice = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(chestData.GatchaID).HardCurrencyPrice;
		instance.CommandsManager.QueueCommandLine("g_runeAddMultiple " + runeIds + " " + hardCurrencyPrice);
		instance.CommandsManager.QueueCommandLine("g_openRuneShopChest " + m_multiChestDatabaseId);
		instance.CommandsManager.QueueCommandLine("g_appendPopUp multiRunesDiscovered " + runeIds);
		if (m_parentPopUp != null)
		{
			m_parentPopUp.HideChests();
		}
	}

	/// <summary>
	/// The position is measured downward from the top: 100 gives an anchored y of -100.
	/// </summary>
	public void SetPosition(float position)
	{
		GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f - position);
	}

	public float GetNormalHeight()
	{
		return m_normalPanelHeight;
	}

	public float GetHeight()
	{
		if (!m_useRegularPanel)
		{
			return m_smallPanelHeight;
		}
		return m_normalPanelHeight;
	}

	/// <summary>
	/// Refreshes the price and key labels. It is called from Initialize and from the parent's
	/// Refresh.
	/// </summary>
	public void FillValues()
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance == null || instance.Player == null || m_chestData == null)
		{
			return;
		}
		m_gatchaMachineData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(m_chestData.GatchaID);
		if (m_chestType == ChestType.Standard)
		{
			List<Item> keys = new List<Item>();
			instance.Player.GetItemsOfType(keys, m_chestData.KeyItem);
			if (m_keyNumber != null)
			{
				m_keyNumber.text = "x" + keys.Count;
			}
			// The key button shows when a key is held; otherwise the gem button shows.
			if (keys.Count > 0 && m_openButtonKeyPanel != null)
			{
				m_openButtonKeyPanel.SetActive(value: true);
				if (m_openButtonGemPanel != null)
				{
					m_openButtonGemPanel.SetActive(value: false);
				}
			}
			else if (m_openButtonGemPanel != null)
			{
				m_openButtonGemPanel.SetActive(value: true);
				if (m_openButtonKeyPanel != null)
				{
					m_openButtonKeyPanel.SetActive(value: false);
				}
			}
			if (m_gemCost != null)
			{
				if (m_gatchaMachineData == null)
				{
					// Without gacha data the gem label is left unchanged.
					return;
				}
				// The price is white when the player can afford it and red otherwise, using
				// rich-text colour tags.
				string priceColor = (instance.Player.ResourceManager.CheckResources(m_gatchaMachineData.HardCurrencyPrice, 0, 0, 0) ? "#fff" : "#f00");
				m_gemCost.text = LocalizationKit.Loc._("UI_Open") + " <color=" + priceColor + ">" + m_gatchaMachineData.HardCurrencyPrice + "</color>";
			}
		}
		else if (m_chestType == ChestType.UnitBased)
		{
			if (m_gatchaMachineData == null)
			{
				return;
			}
			string priceColor = (instance.Player.ResourceManager.CheckResources(m_gatchaMachineData.HardCurrencyPrice, 0, 0, 0) ? "#fff" : "#f00");
			m_gemCost.text = "1 x <color=" + priceColor + ">" + m_gatchaMachineData.HardCurrencyPrice + "</color>";
			if (m_fiveGemCost != null)
			{
				ChestData chestData = PhoenixGame.ChestDataManager.FindDataByID(m_multiChestDatabaseId);
				RunesGatchaMachineData runesGatchaMachineData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(chestData.GatchaID);
				// The five-rune price reuses the colour chosen for the single price.
				m_fiveGemCost.text = "5 x <color=" + priceColor + ">" + runesGatchaMachineData.HardCurrencyPrice + "</color>";
			}
		}
	}

	/// <summary>
	/// OnDisable stops every coroutine, so the timer restarts here once the chest record exists. On
	/// an enable before Initialize the data is null and Initialize starts the timer instead.
	/// </summary>
	private void OnEnable()
	{
		if (m_chestType == ChestType.TimeBased && m_chestData != null && m_chest != null)
		{
			StartCoroutine(UpdateTimeChest());
		}
		if (m_3DChest != null)
		{
			m_3DChest.SetActive(value: true);
		}
	}

	private void OnDisable()
	{
		StopAllCoroutines();
	}

	private void Update()
	{
		if (!(m_3DChest == null))
		{
			// With a panel world y of 2 and a scale of 0.5, the chest sits 1 unit higher than
			// panel position plus offset.
			m_3DChest.transform.position = base.transform.position + m_baseChestOffsetPosition + Vector3.up * m_offsetScale * base.transform.position.y;
		}
	}

	private IEnumerator UpdateTimeChest()
	{
		bool firstRun = true;
		while (true)
		{
			long elapsed = RealTime.UnixTimestamp - m_chest.Timestamp;
			// Timestamps in the future count as zero elapsed time.
			if (elapsed < 0)
			{
				elapsed = 0L;
			}
			long cooldown = m_gatchaMachineData.Cooldown;
			int secondsLeft = (int)(cooldown - elapsed);
			if (m_timer != null)
			{
				// The shown time is clamped to 0 through cooldown, and 0 shows the ready text.
				long shownSecondsLeft = Mathf.Clamp(secondsLeft, 0, (int)cooldown);
				if (shownSecondsLeft == 0L)
				{
					m_timer.text = LocalizationKit.Loc._("RuneShop_TimeChest_Ready");
				}
				else
				{
					m_timer.text = UIBehaviour.GetTimeString(shownSecondsLeft);
				}
			}
			bool ready = secondsLeft <= 0;
			// With a cooldown of 3600 and 3500 elapsed, 100 seconds remain and the small panel
			// shows. The panels swap, and the parent recomputes the layout, only on the first pass
			// or when readiness changes.
			if (m_timeChestReady != ready || firstRun)
			{
				m_normalPanel.SetActive(ready);
				m_smallPanel.SetActive(!ready);
				firstRun = false;
				m_useRegularPanel = ready;
				m_parentPopUp.UpdateHeight();
				m_timeChestReady = ready;
			}
			yield return new WaitForSeconds(1f);
		}
	}
}
