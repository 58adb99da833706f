/*
 * Drives the recruitment camp pop-up for one unit type. Initialize reads the type from the pop-up
 * parameters and caches the game instance. It then wires the previous, next and acceleration
 * buttons and builds the sorted unit list that UpdateWindow and UpdateQueue both walk by index.
 * UpdateWindow fills army slots under m_armyContainer and UpdateQueue fills queue slots under
 * m_queueContainer, reusing existing children and instantiating m_unitSlotPrefab for the rest, and
 * each queue slot at index i is linked to the army slot at the same index. While enabled, each
 * game tick refreshes the remaining production time and acceleration price, and a used camp slot
 * rebuilds the army slots.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class UICampArmyPopUpBehaviour : UIPopUpWindowBehaviour
{
	/// <summary>
	/// Cap compared against the slot index in UpdateWindow and UpdateQueue; both loops stop once
	/// the index exceeds it.
	/// </summary>
	[SerializeField]
	private int m_queueSlotsTotal = 4;

	[SerializeField]
	private UnitEntityData.UnitType m_campType;

	[SerializeField]
	private Transform m_armyContainer;

	[SerializeField]
	private Transform m_queueContainer;

	[SerializeField]
	private Text m_totalTime;

	[SerializeField]
	private Text m_accValue;

	[SerializeField]
	private Button m_accButton;

	[SerializeField]
	private GameObject m_summaryPanel;

	[SerializeField]
	private GameObject m_unitSlotPrefab;

	[SerializeField]
	private Button m_nextBtn;

	[SerializeField]
	private Button m_prevBtn;

	[SerializeField]
	private GameObject m_panel;

	[SerializeField]
	private Text m_unavailable;

	[SerializeField]
	private Text[] m_resources;

	[SerializeField]
	private AudioClip m_clickSound;

	private PhoenixGame m_game;

	/// <summary>
	/// Units of m_campType sorted by MenuOrderX; a unit's position here is also the child index it
	/// uses in both containers.
	/// </summary>
	private List<UnitEntityData> m_campUnits = new List<UnitEntityData>();

	private int[] m_list;

	private int m_maxQueueSlots;

	/// <summary>
	/// Subscribes before refreshing; if the component is enabled before Initialize, the unit list
	/// is still empty and UpdateWindow builds no slots.
	/// </summary>
	private void OnEnable()
	{
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTicked;
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ArmyCampSlotUnitUsed += OnArmyCampUnitSlotUsed;
		UpdateWindow();
	}

	private void OnDisable()
	{
		// The instance is checked so that unsubscribing is skipped when no game instance exists,
		// which would otherwise throw.
		if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
		{
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTicked;
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ArmyCampSlotUnitUsed -= OnArmyCampUnitSlotUsed;
		}
	}

	/// <summary>
	/// Returns false without calling base.Initialize when no type is given, the name is not a
	/// declared UnitType name, or it parses to None; only the None case also disables the
	/// component.
	/// </summary>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		if (popUpInitParams.Length < 1)
		{
			PhoenixLog.LogError("Recruitment Camp - not enough params. Camp type not specified!");
			return false;
		}
		// Enum.IsDefined with a string matches declared names case-sensitively, so a numeric
		// string such as "1" is rejected here even though Enum.Parse would accept it.
		if (!Enum.IsDefined(typeof(UnitEntityData.UnitType), popUpInitParams[0]))
		{
			PhoenixLog.LogError("Recruitment Camp - Improper camp type!");
			return false;
		}
		m_campType = (UnitEntityData.UnitType)Enum.Parse(typeof(UnitEntityData.UnitType), popUpInitParams[0]);
		if (m_campType == UnitEntityData.UnitType.None)
		{
			PhoenixLog.LogError("Army camp - type not set!");
			base.enabled = false;
			return false;
		}
		// m_game must be set before SetupNavigationButtons, which reads the player's buildings
		// through it.
		m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		m_list = new int[4];
		int num = -1;
		m_game.Player.Army.GetAvailableQueueSlots(m_campType, ref m_list, ref num);
		// num stays -1 when the player has no queue slot for this type; the panel is hidden and
		// the build-first message shown, but setup still continues.
		if (num == -1)
		{
			if (m_panel != null)
			{
				m_panel.SetActive(value: false);
			}
			if (m_unavailable != null)
			{
				m_unavailable.text = string.Format(LocalizationKit.Loc._("Camp_BuildFirst"), m_campType.ToString());
				m_unavailable.gameObject.SetActive(value: true);
			}
		}
		m_maxQueueSlots = m_game.Player.Army.GetAvailableQueueSlotsCount(m_campType);
		SetupNavigationButtons(m_campType);
		base.Initialize(popUpManager, popUpInitParams, popupName);
		SetTitle(LocalizationKit.Loc._(GetTitle(m_campType)));
		// The unit list must exist before either refresh, and UpdateWindow runs first so the army
		// slots exist when UpdateQueue fetches the army child at the same index.
		PrepareUnitsList();
		UpdateWindow();
		UpdateQueue();
		return true;
	}

	/// <summary>
	/// Returns a localization key; any type other than the three camps gives an empty key.
	/// </summary>
	public static string GetTitle(UnitEntityData.UnitType type)
	{
		return type switch
		{
			UnitEntityData.UnitType.Infantry => "UI_InfantryCamp",
			UnitEntityData.UnitType.Mounted => "UI_MountedCamp",
			UnitEntityData.UnitType.Machines => "UI_MachinesCamp",
			_ => "",
		};
	}

	private void PrepareUnitsList()
	{
		if (m_campType == UnitEntityData.UnitType.None)
		{
			return;
		}
		if (m_campUnits == null)
		{
			m_campUnits = new List<UnitEntityData>();
		}
		m_campUnits.Clear();
		int num = 0;
		for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
		{
			UnitEntityData dataByIndex = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
			if (dataByIndex.UnitCategory == m_campType)
			{
				m_campUnits.Add(dataByIndex);
				num++;
			}
		}
		// Ascending by MenuOrderX; List.Sort is not stable, so units with equal MenuOrderX have no
		// fixed relative order.
		m_campUnits.Sort((UnitEntityData _first, UnitEntityData _second) => (_first.MenuOrderX < _second.MenuOrderX) ? (-1) : ((_first.MenuOrderX > _second.MenuOrderX) ? 1 : 0));
	}

	/// <summary>
	/// Each arrow searches cyclically with Next or Prev, starting beside the current type and
	/// stopping if it comes back to it, and binds to the first camp whose building qualifies; if
	/// none is found the arrow is hidden. Listeners are cleared first so repeated calls do not
	/// stack.
	/// </summary>
	private void SetupNavigationButtons(UnitEntityData.UnitType m_campType)
	{
		if (m_nextBtn == null || m_prevBtn == null)
		{
			return;
		}
		UnitEntityData.UnitType next = m_campType.Next();
		m_prevBtn.onClick.RemoveAllListeners();
		m_nextBtn.onClick.RemoveAllListeners();
		bool flag = false;
		while (next != m_campType)
		{
			PlayerMapBuilding playerBuildingForUnitType = m_game.Player.GetPlayerBuildingForUnitType(next);
			// A neighbour camp is offered only if its building exists and its action is neither
			// UPGRADE nor BUILDING.
			if (playerBuildingForUnitType != null && playerBuildingForUnitType.Action != PlayerMapBuilding.BuildingAction.UPGRADE && playerBuildingForUnitType.Action != PlayerMapBuilding.BuildingAction.BUILDING)
			{
				// Two listeners run in order on click: the current pop-up is popped, then the
				// recruitment camp pop-up for the found type is pushed.
				m_nextBtn.onClick.AddListener(delegate
				{
					ActionButton("g_popPopUp");
				});
				// Copied to a local because next is reassigned later in this method; a listener
				// capturing next itself would see that later value.
				string camp = next.ToString();
				m_nextBtn.onClick.AddListener(delegate
				{
					ActionButton("g_pushPopUp recruitmentCamp " + camp);
				});
				flag = true;
				break;
			}
			next = next.Next();
		}
		if (!flag)
		{
			m_nextBtn.gameObject.SetActive(value: false);
		}
		flag = false;
		next = m_campType.Prev();
		while (next != m_campType)
		{
			PlayerMapBuilding playerBuildingForUnitType2 = m_game.Player.GetPlayerBuildingForUnitType(next);
			if (playerBuildingForUnitType2 != null && playerBuildingForUnitType2.Action != PlayerMapBuilding.BuildingAction.UPGRADE && playerBuildingForUnitType2.Action != PlayerMapBuilding.BuildingAction.BUILDING)
			{
				m_prevBtn.onClick.AddListener(delegate
				{
					ActionButton("g_popPopUp");
				});
				string camp = next.ToString();
				m_prevBtn.onClick.AddListener(delegate
				{
					ActionButton("g_pushPopUp recruitmentCamp " + camp);
				});
				flag = true;
				break;
			}
			next = next.Prev();
		}
		if (!flag)
		{
			m_prevBtn.gameObject.SetActive(value: false);
		}
		if ((bool)m_accButton)
		{
			m_accButton.onClick.RemoveAllListeners();
			m_accButton.onClick.AddListener(delegate
			{
				// Uses the type passed in as the parameter, which shadows the field of the same
				// name.
				ActionButton("g_accelerateRecruitment " + m_campType.ToString());
			});
		}
	}

	/// <summary>
	/// A queue slot is shown as filled only when the player already has that unit in the army or
	/// queued in this camp; filled slots receive the army slot at the same index. Resource texts
	/// are refreshed at the end.
	/// </summary>
	public void UpdateQueue()
	{
		for (int i = 0; i < m_campUnits.Count; i++)
		{
			// With the default total of 4, indexes 0 to 4 pass this check, so up to five slots are
			// filled.
			if (i > m_queueSlotsTotal)
			{
				break;
			}
			UnitEntityData unitEntityData = m_campUnits[i];
			GameObject gameObject = null;
			if (i < m_queueContainer.childCount)
			{
				gameObject = m_queueContainer.GetChild(i).gameObject;
			}
			else
			{
				// Missing children are created from m_unitSlotPrefab; a child without a
				// UICampQueueSlotBehaviour is left untouched.
				gameObject = UnityEngine.Object.Instantiate(m_unitSlotPrefab);
				gameObject.transform.SetParent(m_queueContainer);
			}
			UICampQueueSlotBehaviour component = gameObject.GetComponent<UICampQueueSlotBehaviour>();
			if (!(component == null))
			{
				ArmyData armyDataByUnitEntity = m_game.Player.Army.GetArmyDataByUnitEntity(unitEntityData.ID);
				if ((armyDataByUnitEntity != null && armyDataByUnitEntity.Amount > 0) || m_game.Player.Army.GetQueueAmount(m_campType, unitEntityData.ID) > 0)
				{
					component.Initialize(empty: false, unitEntityData, m_armyContainer.GetChild(i).GetComponent<UICampUnitSlotBehaviour>());
				}
				else
				{
					component.Initialize(empty: true, unitEntityData);
				}
			}
		}
		UpdateResources();
	}

	/// <summary>
	/// Any used slot triggers a full rebuild of the army slots; the unit id is not inspected.
	/// </summary>
	private void OnArmyCampUnitSlotUsed(int ueId)
	{
		UpdateWindow();
	}

	/// <summary>
	/// Rebinds each army slot to its unit ID by index and creates slots as needed; extra children
	/// beyond the list are not removed.
	/// </summary>
	private void UpdateWindow()
	{
		if (m_campType == UnitEntityData.UnitType.None || m_unitSlotPrefab == null || m_armyContainer == null)
		{
			return;
		}
		for (int i = 0; i < m_campUnits.Count; i++)
		{
			if (i > m_queueSlotsTotal)
			{
				break;
			}
			UnitEntityData unitEntityData = m_campUnits[i];
			GameObject gameObject = null;
			if (i < m_armyContainer.childCount)
			{
				gameObject = m_armyContainer.GetChild(i).gameObject;
			}
			else
			{
				gameObject = UnityEngine.Object.Instantiate(m_unitSlotPrefab);
				gameObject.transform.SetParent(m_armyContainer);
			}
			UICampUnitSlotBehaviour component = gameObject.GetComponent<UICampUnitSlotBehaviour>();
			if (!(component == null))
			{
				component.Initialize(unitEntityData.ID);
			}
		}
	}

	private void UpdateResources()
	{
		// Needs at least two text fields: index 0 shows Soft1 and index 1 shows Soft2.
		if (m_game != null && m_resources != null && m_resources.Length >= 2)
		{
			m_resources[0].text = m_game.Player.ResourceManager.GetResource(CurrencyType.Soft1).ToString();
			m_resources[1].text = m_game.Player.ResourceManager.GetResource(CurrencyType.Soft2).ToString();
		}
	}

	private void ActionButton(string cmd)
	{
		// The action is queued as a text command line, then the click sound plays at full volume.
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);
		if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
		}
	}

	private void OnTicked()
	{
		if (m_totalTime == null || m_summaryPanel == null)
		{
			return;
		}
		// A positive remaining time shows the summary panel with the formatted time and
		// acceleration price, and zero or less hides it; SetActive is called only when the state
		// changes.
		long productionTimeLeft = m_game.Player.Army.GetProductionTimeLeft(m_campType);
		if (productionTimeLeft > 0)
		{
			if (!m_summaryPanel.activeInHierarchy)
			{
				m_summaryPanel.SetActive(value: true);
			}
			m_totalTime.text = UIBehaviour.GetTimeString(productionTimeLeft);
			if (m_accValue != null)
			{
				// The long remaining time is cast to int for the price lookup.
				m_accValue.text = PhoenixGame.GetPriceForAccelerationInSeconds((int)productionTimeLeft).ToString();
			}
		}
		else if (m_summaryPanel.activeInHierarchy)
		{
			m_summaryPanel.SetActive(value: false);
		}
	}
}
