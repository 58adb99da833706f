/*
 * Runs a pop-up where the player picks which unit type fills one wave slot of a building.
 * Initialize resolves the building's unique ID from the first parameter, or from the current
 * selection when exactly one item is selected. It refuses to open when there is no matching actor,
 * the actor is busy, or the second parameter is not a valid wave ID. SetupButtons then fills three
 * category tabs with the player's unlocked units and shows assigned/capacity counts, and
 * SetupIconCoroutine loads each icon asynchronously. A click on a select button or an icon goes
 * through SetUnitID to SwitchUnit, which queues a g_switchTroop command and then closes the
 * pop-up.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISwitchTroopsPopUpBehaviour : UIPopUpWindowBehaviour
{
	/// <summary>
	/// One root object per unit category, indexed by category ID 0–2; the children of each root are
	/// unit slots addressed by MenuOrderX.
	/// </summary>
	[SerializeField] private GameObject[] m_tab = null;
	[SerializeField] private Material m_greyOutMaterial = null;
	[SerializeField] private AudioClip m_clickSound = null;
	[SerializeField] private int m_maxIconWidth = 240;
	[SerializeField] private Animator[] m_categoryAnimators = null;
	/// <summary>
	/// Count labels indexed by MenuOrderX + MenuOrderY * 4, so each menu row occupies four entries.
	/// </summary>
	[SerializeField] private Text[] m_unitsAssigned = null;
	private int m_catID;
	private int m_currentTabID;
	/// <summary>
	/// A value of -1 marks "not chosen yet"; SwitchUnit does nothing while m_uniqueID is still -1.
	/// </summary>
	private int m_unitID = -1;
	private int m_buttonID = -1;
	private int m_uniqueID = -1;
	private int m_waveID = -1;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);

		var gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		// The selection fallback is used only when no usable first parameter exists and exactly
		// one item is selected.
		if (popUpInitParams.Length < 1 || !int.TryParse(popUpInitParams[0], out m_uniqueID))
		{
			if (gameInstance.Selection.Count == 1)
				m_uniqueID = gameInstance.Selection[0].PlayerMapBuilding.UniqueID;
		}
		if (m_uniqueID < 0) return false;

		var actor = gameInstance.Scene.FindActorByUniqueBuildingID(m_uniqueID);
		if (actor == null) return false;

		if (actor.IsBusy)
		{
			PhoenixLog.LogWarning("Switching unit unavailable - building is busy with an aciton!");
			return false;
		}

		// The wave ID must come from the second parameter and must be zero or more, otherwise the
		// pop-up does not open.
		if (popUpInitParams.Length < 2 || !int.TryParse(popUpInitParams[1], out m_waveID) || m_waveID < 0) return false;

		SetupButtons();

		SetTitle("UI_SelectUnit".Loc());

		return true;
	}

	private void SetupButtons()
	{
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (game == null || game.Player == null || m_tab == null) return;

		// Running count of slots filled per category; each new slot gets the current count as its
		// button index.
		var amountInCategory = new List<int> { 0, 0, 0 };
		for (int i = 0; i < game.Player.Unlocks.Units.Count; i++)
		{
			var unlock = game.Player.Unlocks.Units[i];
			var uedData = PhoenixGame.UnitEntityManager.FindDataByID(unlock.DatabaseID);
			// Only units whose menu grid position lies within columns 0–3 and rows 0–2 get a slot.
			if (uedData == null || uedData.MenuOrderX > 3 || uedData.MenuOrderY > 2) continue;

			// UnitCategory is shifted down by one to give the tab index, so category 2 lands on
			// tab 1, and values outside 1–3 are skipped.
			int catID = (int)uedData.UnitCategory - 1;
			if (catID < 0 || catID >= 3 || amountInCategory[catID] > 4) continue;

			// A negative unlock level means the unit is not unlocked yet.
			bool locked = unlock.Level < 0;

			var slot = m_tab[catID].transform.GetChild(uedData.MenuOrderX);
			slot.gameObject.SetActive(true);

			PlayerMapBuilding building = null;
			// For example, column 2 in row 1 gives label index 2 + 1 * 4 = 6.
			int count = uedData.MenuOrderX + uedData.MenuOrderY * 4;
			if (count < m_unitsAssigned.Length)
			{
				var text = m_unitsAssigned[count];
				if (text != null)
				{
					// The menu row selects which camp building type supplies the unit's capacity.
					switch (uedData.MenuOrderY)
					{
						case 0: building = game.GetBuildingFromEntityID(PhoenixGame.CurrentGameData.InfanteryCampBuilding); break;
						case 1: building = game.GetBuildingFromEntityID(PhoenixGame.CurrentGameData.MountedCampBuilding); break;
						case 2: building = game.GetBuildingFromEntityID(PhoenixGame.CurrentGameData.MachineCampBuilding); break;
						case 3: building = game.GetBuildingFromEntityID(PhoenixGame.CurrentGameData.SummonerCampBuilding); break;
					}

					if (building == null)
					{
						text.transform.parent.gameObject.SetActive(false);
					}
					else
					{
						// Capacity comes from the camp's level, and a full camp locks the slot;
						// with 2 squads assigned and a capacity of 2 the slot shows "2/2" and is
						// locked.
						int maxSquads = uedData.CampCapacities[building.BuildingLevel];
						int squadsAssigned = GetSquadsAssigned(uedData.ID);
						text.text = squadsAssigned.ToString() + "/" + maxSquads;
						locked |= maxSquads <= squadsAssigned;
					}
				}
			}

			var btn = slot.FindChild("SelectButton");
			if (btn != null)
			{
				// The select button is hidden when the unit is locked, its camp is full, or no
				// camp building exists.
				if (locked || building == null)
				{
					btn.gameObject.SetActive(false);
				}
				else
				{
					var button = btn.GetComponent<Button>();
					if (button != null)
					{
						button.onClick.RemoveAllListeners();
						// The current index is copied into a local so the closure keeps this
						// slot's index and is unaffected by the increment below.
						var btnID = amountInCategory[catID];
						button.onClick.AddListener(() => SetUnitID(unlock.DatabaseID, catID, btnID));
					}
				}
			}

			SetupUnitSlot(slot, uedData, locked, catID, amountInCategory[catID]);
			// The counter is incremented after setup, so the first slot in each category gets
			// index 0.
			amountInCategory[catID]++;
		}
	}

	/// <summary>
	/// Counts every bunker wave entry across all map buildings that holds this unit ID, so repeated
	/// entries each add one.
	/// </summary>
	private int GetSquadsAssigned(int unitID)
	{
		int assigned = 0;

		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		for (int i = 0; i < game.Player.Map.Buildings.Count; i++)
		{
			for (int j = 0; j < game.Player.Map.Buildings[i].BunkerWaveUnits.Count; j++)
			{
				if (game.Player.Map.Buildings[i].BunkerWaveUnits[j] == unitID) assigned++;
			}
		}
		return assigned;
	}

	private void SetupUnitSlot(Transform slot, UnitEntityData ued, bool locked, int catID, int count)
	{
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (game == null || slot == null || ued == null) return;

		var nameText = slot.FindChild("Text").GetComponent<Text>();
		if (nameText != null)
			nameText.text = ued.IsEnabled ? ued.DisplayNameId.Loc() : "Camp_Locked".Loc();

		if (locked)
		{
			var image = slot.FindChild("background").GetComponent<Image>();
			if (image != null) image.material = m_greyOutMaterial;
		}

		// Takes the level from the last unlock entry that matches this unit, or 0 if none matches.
		int unitLevelState = 0;
		for (int i = 0; i < game.Player.Unlocks.Units.Count; i++)
		{
			if (game.Player.Unlocks.Units[i].DatabaseID == ued.ID) unitLevelState = game.Player.Unlocks.Units[i].Level;
		}

		var iconLevel = slot.FindChild("LevelImage/LevelText");
		// Levels are stored from zero, so stored level 0 is shown as "1".
		iconLevel.GetComponent<Text>().text = (unitLevelState + 1).ToString();
		if (locked) iconLevel.parent.gameObject.SetActive(false);

		var infoBtn = slot.FindChild("InfoBtn");
		if (ued.IsEnabled)
		{
			infoBtn.GetComponent<Button>().onClick.RemoveAllListeners();
			// The info button opens the unit description pop-up for this unit's menu column and
			// row.
			infoBtn.GetComponent<Button>().onClick.AddListener(() => Command("g_pushPopUp unitDescription " + ued.MenuOrderX + " " + ued.MenuOrderY));
		}
		else
		{
			infoBtn.gameObject.SetActive(false);
		}
		var icon = slot.FindChild("Icon2D");

		// Locked units load the data for level 0; unlocked units load the data for their current
		// level.
		var unitData = game.Player.GetUnitDataFromUnitEntityID(ued.ID, locked ? 0 : unitLevelState);
		if (unitData != null)
		{
			StartCoroutine(SetupIconCoroutine(unitData.MainIconPath, icon, locked, ued.ID, catID, count));
		}
	}

	/// <summary>
	/// Waits until the icon prefab has been created under parent, then treats the parent's first
	/// child as the icon image and makes it clickable like the select button.
	/// </summary>
	private IEnumerator SetupIconCoroutine(DalviVan.AssetPath assetPath, Transform parent, bool locked, int uedID, int catID, int count)
	{
		var phtGame = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
		yield return StartCoroutine(phtGame.CreatePrefabCoroutine(assetPath, parent, result));
		if (result.asset == null) yield break;
		if (parent == null || parent.childCount < 1) yield break;

		var image = parent.GetChild(0).GetComponent<Image>();
		if (image != null)
		{
			var button = image.GetComponent<Button>();
			// A Button component is added when the icon prefab does not already have one.
			if (button == null) button = image.gameObject.AddComponent<Button>();
			button.onClick.RemoveAllListeners();

			image.material = locked ? m_greyOutMaterial : null;

			if (!locked) button.onClick.AddListener(() => SetUnitID(uedID, catID, count));
			else button.enabled = false;

			// Icons are resized to a fixed width, keeping their current anchors.
			image.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, m_maxIconWidth);
		}
	}

	/// <summary>
	/// Queues a game command line and plays the click sound when one is assigned.
	/// </summary>
	private void Command(string cmd)
	{
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		game.CommandsManager.QueueCommandLine(cmd);
		if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
		}
	}

	public void SelectTab(int id)
	{
		// m_categoryAnimators is indexed in the same loop as m_tab, so it needs at least as many
		// entries.
		if (m_tab == null || m_tab[id] == null) return;

		for (int i = 0; i < m_tab.Length; i++)
		{
			m_tab[i].SetActive(i == id);
			m_categoryAnimators[i].SetBool("Enabled", i == id);
		}

		m_currentTabID = id;
	}

	public void SetUnitID(int uid, int catID, int buttonID)
	{
		// A negative unit ID is ignored and nothing is queued.
		if (uid < 0) return;

		m_unitID = uid;
		m_buttonID = buttonID;
		m_catID = catID;

		SwitchUnit();

		if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
		}
	}

	public void SwitchUnit()
	{
		if (m_uniqueID == -1) return;
		// The switch command is queued before g_popPopUp, so the chosen unit is sent before this
		// pop-up closes.
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_switchTroop " + m_uniqueID + " " + m_unitID + " " + m_waveID);
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
	}

	void OnEnable()
	{
		// Restores the last tab shown; before any tab has been selected, this is tab 0.
		SelectTab(m_currentTabID);
	}
}
