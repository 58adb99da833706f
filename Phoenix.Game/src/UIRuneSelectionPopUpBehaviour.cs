/*
 * Shows a grid of the player's unequipped runes that can be fitted to one unit or spell entity,
 * and turns a click on a rune into an equip command. Initialize reads the kind and entity ID from
 * the pop-up parameters and builds the command prefix. It also reads the entity's level, then
 * calls CreateIcons. CreateIcons filters the inventory and lays out four icons per row, each one
 * made by CreateRuneIcon. Clicking an icon queues the equip command with that rune's inventory ID,
 * then pops the pop-up. On its first frame, Update sets the child scroll bar to 1.
 */
using System;
using System.Collections.Generic;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIRuneSelectionPopUpBehaviour : UIPopUpWindowBehaviour
{
	/// <summary>
	/// Holds the icons made by CreateRuneIcon. CreateIcons destroys and clears them before
	/// rebuilding, and Initialize uses their count to decide whether to show the empty message.
	/// </summary>
	private List<GameObject> m_iconsCreated = new List<GameObject>();

	/// <summary>
	/// Database ID of the target entity, parsed from the second pop-up parameter. It stays -1 until
	/// then.
	/// </summary>
	private int m_entityID = -1;

	[SerializeField]
	private float m_runeIconScale = 1f;

	public GameObject m_runesPanel;

	public GameObject m_noRunesMessage;

	public Vector2 m_runeIconsOffset;

	public Vector2 m_runeIconsSpacing;

	public GameObject m_runeIconPrefab;

	/// <summary>
	/// Command prefix such as "g_runeEquip unit 12 ", with a trailing space so the rune's inventory
	/// ID can be appended directly.
	/// </summary>
	private string m_command;

	/// <summary>
	/// Level of the target entity. A rune is listed only if its UnitLevel is at most one above this
	/// level.
	/// </summary>
	private int m_currentUnitLevel;

	private bool m_initialized;

	/// <summary>
	/// Kind of rune listed: Units when the first parameter is "unit", Spells otherwise. Runes
	/// marked Both pass in either case.
	/// </summary>
	private RuneEntityData.Applyability ApplyableTo;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		if (!base.Initialize(popUpManager, popUpInitParams, popupName))
		{
			return false;
		}
		SetTitle(LocalizationKit.Loc._("Title_SelectRune"));
		// Any first parameter other than exactly "unit" selects spells.
		if (popUpInitParams[0] == "unit")
		{
			ApplyableTo = RuneEntityData.Applyability.Units;
		}
		else
		{
			ApplyableTo = RuneEntityData.Applyability.Spells;
		}
		// A non-numeric or negative ID makes Initialize return false before any command or icon is
		// built.
		if (!int.TryParse(popUpInitParams[1], out m_entityID) || m_entityID < 0)
		{
			return false;
		}
		m_command = "g_runeEquip " + popUpInitParams[0] + " " + popUpInitParams[1] + " ";
		// The entity is looked up among the player's unit entities by the same ID, even when
		// listing spell runes.
		UnlockEntity unitEntity = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetUnitEntityByDatabaseID(m_entityID);
		m_currentUnitLevel = unitEntity.Level;
		CreateIcons();
		// The message is shown only when the filter left no icon.
		m_noRunesMessage.SetActive(m_iconsCreated.Count == 0);
		return true;
	}

	/// <summary>
	/// Rebuilds the grid from the player's rune inventory and then sets the panel height to fit the
	/// rows that were used.
	/// </summary>
	private void CreateIcons()
	{
		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		int iconCount = default(int);
		for (int i = 0; i < m_iconsCreated.Count; i++)
		{
			// Old icons are destroyed at once, in the same frame, before the list is emptied.
			UnityEngine.Object.DestroyImmediate(m_iconsCreated[i]);
		}
		m_iconsCreated.Clear();
		// Without a panel no icon is built, so the list stays empty and the no-runes message
		// shows.
		if (!(m_runesPanel == null))
		{
			iconCount = 0;
			for (int j = 0; j < gameInstance.Player.Inventory.Runes.Count; j++)
			{
				Rune rune = null;
				RuneEntityData runeEntity = null;
				RuneData runeData = null;
				if (gameInstance.Player.GetRuneDatasFromInventoryID(gameInstance.Player.Inventory.Runes[j].InventoryID, out rune, out runeEntity, out runeData, true))
				{
					if (runeEntity.ApplyableTo != ApplyableTo && runeEntity.ApplyableTo != RuneEntityData.Applyability.Both)
					{
						continue;
					}
					// Skips runes with database ID 0, runes already equipped, runes for another
					// entity, and runes that need a level more than one above the entity's. At
					// entity level 3, a rune with UnitLevel 4 is shown but one with UnitLevel 5 is
					// not.
					if (rune.DatabaseID == 0 || gameInstance.Player.IsRuneEquipped(rune.InventoryID) || runeEntity.UnitEntity != m_entityID || m_currentUnitLevel + 1 < runeEntity.UnitLevel)
					{
						continue;
					}
					// Row and column for a four-wide grid: the sixth icon (iconCount 5) goes to
					// row 1, column 1.
					int row = iconCount / 4;
					int column = iconCount % 4;
					GameObject runeIcon = CreateRuneIcon(runeEntity, rune, equipped: false);
					if (runeIcon != null)
					{
						runeIcon.transform.SetParent(m_runesPanel.transform, worldPositionStays: false);
						RectTransform iconRect = runeIcon.GetComponent<RectTransform>();
						if (iconRect != null)
						{
							// x grows right by one spacing per column; y goes down by one spacing
							// per row, and the offset's y also moves icons down. With spacing
							// (100,120) and offset (10,20), column 1 row 1 lands at (110,-140).
							iconRect.anchoredPosition = new Vector2(column * m_runeIconsSpacing.x + m_runeIconsOffset.x, row * (0f - m_runeIconsSpacing.y) - m_runeIconsOffset.y);
						}
						runeIcon.transform.localScale = Vector3.one * m_runeIconScale;
					}
					// The counter advances whether or not an icon came back, so the row count
					// below counts every rune that passed the filter.
					iconCount++;
				}
			}
			RectTransform panelRect = m_runesPanel.GetComponent<RectTransform>();
			if (panelRect != null)
			{
				// Ceiling division: 5 icons give 2 rows. The height is rows times the vertical
				// spacing, made positive with Abs.
				int rowCount = iconCount / 4;
				if (iconCount % 4 != 0)
				{
					rowCount++;
				}
				float panelHeight = rowCount * (0f - m_runeIconsSpacing.y);
				panelRect.sizeDelta = new Vector2(panelRect.sizeDelta.x, Mathf.Abs(panelHeight));
			}
		}
	}

	private void Update()
	{
		if (!m_initialized)
		{
			Scrollbar scrollbar = GetComponentInChildren<Scrollbar>();
			if (scrollbar != null)
			{
				scrollbar.value = 1f;
			}
			m_initialized = true;
		}
	}

	/// <summary>
	/// Instantiates the prefab, fills its graphics and rune builder when those components exist,
	/// and wires its click. The caller parents and positions the result.
	/// </summary>
	private GameObject CreateRuneIcon(RuneEntityData runeEntity, Rune rune, bool equipped)
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		GameObject runeIcon = UnityEngine.Object.Instantiate(m_runeIconPrefab);
		UIRuneIconBehaviour iconBehaviour = runeIcon.GetComponent<UIRuneIconBehaviour>();
		if (iconBehaviour != null)
		{
			iconBehaviour.UpdateGraphics(rune.InventoryID);
		}
		UIRuneBuilderBehaviour runeBuilder = runeIcon.GetComponent<UIRuneBuilderBehaviour>();
		if (runeBuilder != null)
		{
			runeBuilder.Rebuild(runeEntity);
		}
		Button button = runeIcon.GetComponent<Button>();
		if (button != null)
		{
			// The delegate captures this rune, so each button sends its own inventory ID.
			button.onClick.AddListener(delegate
			{
				instance.CommandsManager.QueueCommandLine(m_command + rune.InventoryID);
				// The pop command is queued after the equip command.
				instance.CommandsManager.QueueCommandLine("g_popPopUp");
			});
		}
		m_iconsCreated.Add(runeIcon);
		return runeIcon;
	}
}
