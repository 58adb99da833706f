/*
 * Builds and refreshes a popup that shows one spell's current stats against its next level, along
 * with its unlock requirement, its max-level state and any equipped rune. Initialize reads two
 * grid coordinates from the popup parameters and finds the spell entity at that menu position. It
 * then loads the spell's entity, level and unit or bullet data into fields, subscribes to rune
 * switches and calls FillValues. FillValues picks one of three fill paths by level (-1 for locked,
 * 7 or more for max, otherwise upgradable) and then fills the shared parts: name, level, rune
 * panel, icon and frame colour. Every later rune switch reruns FillValues on the same cached data.
 */
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade Spell Popup
/// </summary>
public class UISpellUpgradePopUpBehaviour : UIPopUpWindowBehaviour
{
	// labels
	[SerializeField]
	private Text m_spellName = null;
	/// <summary>
	/// Each Text or Slider below is optional in the sense that most fill code checks it for null,
	/// but the stat sliders' parents are switched off without a check when a property is not
	/// displayed.
	/// </summary>
	[SerializeField]
	private Text m_upgradeLvl = null;
	[SerializeField]
	private Button m_upgradeButton = null;
	[SerializeField]
	private Button m_runeChangeButton = null;
	[SerializeField]
	private Text m_upgradeTime = null;
	[SerializeField]
	private Text m_upgradeCost = null;
	[SerializeField]
	private Text m_upgradeToLevelText = null;

	// spell stats progress bars and fields
	[SerializeField]
	private Slider m_upgradeManaCostSlider = null;
	[SerializeField]
	private Text m_spellManaCost = null;
	[SerializeField]
	private Slider m_upgradeDamageSlider = null;
	[SerializeField]
	private Text m_spellDamage = null;
	[SerializeField]
	private Slider m_upgradeDurationSlider = null;
	[SerializeField]
	private Text m_spellDuration = null;
	[SerializeField]
	private Slider m_upgradeStunDurationSlider = null;
	[SerializeField]
	private Text m_spellStunDuration = null;
	[SerializeField]
	private Slider m_upgradeAntiArmourDurationSlider = null;
	[SerializeField]
	private Text m_spellAntiArmourDuration = null;
	[SerializeField]
	private Slider m_upgradeHealthSlider = null;
	[SerializeField]
	private Text m_spellHealth = null;
	[SerializeField]
	private Slider m_upgradeExtraSpeedSlider = null;
	[SerializeField]
	private Text m_spellExtraSpeed = null;
	[SerializeField]
	private Slider m_upgradeRangeSlider = null;
	[SerializeField]
	private Text m_spellRange = null;
	[SerializeField]
	private Slider m_upgradeExtraDamageSlider = null;
	[SerializeField]
	private Text m_spellExtraDamage = null;
	[SerializeField]
	private Slider m_healingSlider = null;
	[SerializeField]
	private Text m_healing = null;
	[SerializeField]
	private Text m_shortDescription = null;

	// rune
	[SerializeField]
	private GameObject m_runeIconPrefab = null;
	[SerializeField]
	private GameObject m_runeIconPlace = null;
	[SerializeField]
	private GameObject m_runeEquippedPanel = null;
	[SerializeField]
	private GameObject m_runeNotEquippedPanel = null;

	[SerializeField]
	private Text m_spellLevel;

	[SerializeField]
	private Text m_unlockText;

	[SerializeField]
	private GameObject m_statsPanel;
	[SerializeField]
	private GameObject m_spellMaxLevelPanel;

	[SerializeField]
	private Transform m_spellIconPosition = null;

	[SerializeField]
	private Material m_grayoutMaterial = null;

	// Rune modifier:
	[SerializeField]
	private Text m_runeArmorMod = null;
	[SerializeField]
	private Text m_runeHealthMod = null;
	[SerializeField]
	private Text m_runeDpsMod = null;
	[SerializeField]
	private Text m_runeDurationMod = null;
	[SerializeField]
	private Text m_runeCooldownMod = null;
	[SerializeField]
	private Text m_runeManaCostMod = null;

	// frame images
	[SerializeField]
	private Color[] m_spellCategoryColors = null;
	[SerializeField]
	private Image m_frame = null;

	
	/// <summary>
	/// Spell entity ID
	/// </summary>
	private int m_spellEntityId = -1;

	/// <summary>
	/// Cached by Initialize for the player's current level of the spell (level 0 data when the
	/// spell is locked). FillValues and its helpers read these fields again on every rune switch,
	/// and the unit and bullet fields stay null when the spell has none.
	/// </summary>
	private SpellData m_spellData = null;
	private SpellEntityData m_spellEntityData = null;
	private UnlockEntity m_spellEntity = null;
	private BulletData m_bulletData = null;
	private UnitData m_unitData = null;

	/// <summary>
	/// Initialize the popup.
	/// </summary>
	/// <param name="popUpManager">Pop-up manager.</param>
	/// <param name="popUpInitParams">Pop-up initialization parameters.</param>
	/// <param name="popupName">Actual name of this popup.</param>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		// The base popup is initialised before any parameter check, so an early false return still
		// leaves the base set up.
		base.Initialize(popUpManager, popUpInitParams, popupName);

		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;
		// Continues only when at least two init parameters were passed, since both are indexed
		// below.
		if (popUpInitParams.Length < 2)
		{
			return false;
		}

		int x = -1, y = -1;

		// Both parameters must parse as non-negative integers; for example "2","3" gives x=2, y=3,
		// while "a","3" or "-1","0" returns false.
		if (!(int.TryParse(popUpInitParams[0], out x) && int.TryParse(popUpInitParams[1], out y)) || (x < 0 || y < 0))
		{
			return false;
		}
		// x and y are the spell's MenuOrderX and MenuOrderY in the magic school grid, and the
		// first matching entity is used.
		var spell = Spell(x, y);
		if (spell == null)
		{
			return false;
		}

		m_spellEntityId = spell.ID;

		// Level is -1 for a locked spell, so the label reads "Upgrade to level 0" in that case;
		// level 2 gives "Upgrade to level 3".
		int availableLevel = game.Player.GetSpellEntityByDatabaseID(m_spellEntityId).Level;

		SetTitle(LocalizationKit.Loc._("Title_UpgradeSpell"));
		m_upgradeLvl.text = "Upgrade to level " + (availableLevel + 1);

		// Locked spells (level -1) are clamped to level 0 so that the first level's data is still
		// loaded for display.
		game.Player.GetSpellDatasFromSpellEntityID(m_spellEntityId, out m_spellEntity, out m_spellEntityData, out m_spellData, availableLevel < 0 ? 0 : availableLevel);

		if (m_spellData != null)
		{
			// The unit lookup is skipped for this one UnitID, which leaves m_unitData null, and
			// the unit-based rows then depend on the null checks further down.
			if (m_spellData.UnitID != 114)
			{
				m_unitData = PhoenixGame.UnitsDataManager.FindDataByID(m_spellData.UnitID);
			}

			// A BulletID of 0 means no bullet lookup; -1 is handled later as "use the unit's
			// bullet".
			if (m_spellData.BulletID != 0)
			{
				m_bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_spellData.BulletID);
			}
		}

		// Paired with the unsubscribe in OnDestroy; each rune switch re-runs FillValues against
		// the cached level data.
		game.SpellEntityRuneSwitched += OnSpellRuneSwitch;

		// The popup's initialisation result is the result of the first fill, so missing entity or
		// level data makes Initialize return false.
		return FillValues();
	}

	/// <summary>
	/// The event's id argument is ignored; any rune switch refreshes this popup.
	/// </summary>
	void OnSpellRuneSwitch(int unitEntityID)
	{
		FillValues();
	}

	/// <summary>
	/// Hides the grandparent of the text, which is taken as the whole stat row; nothing happens if
	/// either parent is missing.
	/// </summary>
	private static void DisableTextField(Text val)
	{
		if (val != null && val.transform.parent != null && val.transform.parent.parent != null)
		{
			val.transform.parent.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the current value rounded, then appends the gain in green when the truncated
	/// difference is non-zero. For example, 10.6 and 12.2 give "11" and a change of (int)1.6 = 1,
	/// which displays "11 + 1 unit". A difference between -1 and 1 truncates to 0 and counts as no
	/// change, and with hideIfNoChange the row is hidden.
	/// </summary>
	public static void UpdateFieldValues(Text val, float orgVal, float newVal, bool hideIfNoChange = false, string unit = "")
	{
		if (val != null)
		{
			val.text = Mathf.RoundToInt(orgVal).ToString();
			int change = (int)(newVal - orgVal);
			if (change == 0)
			{
				val.text += " " + unit;
				if (hideIfNoChange)
				{
					DisableTextField(val);
				}
			}
			else
			{
				val.text += "<color=#8aff00> + " + change + "</color> " + unit;
			}
		}
	}

    /// <summary>
    /// Removes the handler added in Initialize so the game no longer calls into a destroyed popup;
    /// the check skips the removal when the game instance is already gone.
    /// </summary>
    void OnDestroy()
	{
		if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
		{
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellEntityRuneSwitched -= OnSpellRuneSwitch;
		}
	}

	/// <summary>
	/// Fills the locked state: it hides stats, upgrade and rune buttons, the level and the
	/// upgrade-to label, and explains which parent spell and level unlock this one. It always
	/// returns true.
	/// </summary>
	private bool FillValuesLocked(PhoenixGame game)
	{
		if (m_statsPanel != null)
		{
			m_statsPanel.SetActive(false);
		}
		if (m_upgradeButton != null)
		{
			m_upgradeButton.gameObject.SetActive(false);
		}
		if (m_runeChangeButton != null)
		{
			m_runeChangeButton.gameObject.SetActive(false);
		}
		if (m_spellLevel != null)
		{
			m_spellLevel.transform.parent.gameObject.SetActive(false);
		}
		if (m_upgradeToLevelText != null)
		{
			m_upgradeToLevelText.gameObject.SetActive(false);
		}
		if (m_unlockText != null && m_spellEntityData != null)
		{
			m_unlockText.gameObject.SetActive(true);

			int x = m_spellEntityData.MenuOrderX;
			int y = m_spellEntityData.MenuOrderY;

			SpellEntityData parentData;
			// Chooses the parent one row up (y-1): column 0 when the spell sits in row 1 or in
			// column 0 or 1, otherwise column 1. For example, (3,2) uses (1,1) and (1,3) uses
			// (0,2).
			if (y == 1 || x < 2)
			{
				parentData = UIMagicSchoolPopUpBehaviour.Spell(0, y - 1);
			}
			else
			{
				parentData = UIMagicSchoolPopUpBehaviour.Spell(1, y - 1);
			}

			// If no parent is found at that position, the message shows this placeholder name
			// together with the required level.
			string spellName = "ERROR";
			int level = m_spellEntityData.MinParentLevel;
			if (parentData != null)
			{
				spellName = LocalizationKit.Loc._(parentData.DisplayNameId);
			}

			m_unlockText.text = string.Format(LocalizationKit.Loc._("Lab_UpWith"), spellName, level);
		}
		return true;
	}

	/// <summary>
	/// Fills the upgradable state: it looks up the next level's data, sets time and cost, wires the
	/// upgrade button and fills every displayable stat with its current value, next value and value
	/// at level index 7. It returns false when the next level has no data.
	/// </summary>
	private bool FillValuesUnlocked(PhoenixGame game, int currentLevel)
	{
		if (m_unlockText != null)
		{
			m_unlockText.gameObject.SetActive(false);
		}
		if (m_spellMaxLevelPanel != null)
		{
			m_spellMaxLevelPanel.gameObject.SetActive(false);
		}
		// GetLevel maps a zero-based level index to a SpellData id; with currentLevel 2 it looks
		// up index 3.
		SpellData nextLevelData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.GetLevel(currentLevel + 1));
		if (nextLevelData == null)
		{
			PhoenixLog.LogError("Next level spell data not found!");
			return false;
		}

		bool buildingIsBusy = false;
		// The first selected object is treated as the magic school building, and any action other
		// than NONE marks it as busy, which disables upgrading.
		if (game.Selection.Count > 0 && game.Player != null)
		{
			buildingIsBusy = game.Selection[0].PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.NONE;
		}

		if (nextLevelData == null)
		{
			return false;
		}

		if (m_upgradeTime != null)
		{
			m_upgradeTime.text = UIBehaviour.GetTimeString(nextLevelData.UpgradeTime);
		}

		if (m_upgradeCost != null)
		{
			m_upgradeCost.text = nextLevelData.GoldPrice.ToString();
		}

		if (m_upgradeButton != null)
		{
			// The selected building is captured now, so the click handler uses the building that
			// was selected when the popup was filled.
			var magicSchoolBuilding = game.Selection[0];
			m_upgradeButton.interactable = !buildingIsBusy;
			// Listeners are cleared before one is added, so refills leave a single upgrade handler
			// on this button.
			m_upgradeButton.onClick.RemoveAllListeners();
			m_upgradeButton.onClick.AddListener(() =>
			{
				// The upgrade goes through the command queue by building id and spell entity id,
				// and the second command closes this popup after it.
				game.CommandsManager.QueueCommandLine("g_performBuildingAction " + magicSchoolBuilding.PlayerMapBuilding.UniqueID + " upgradeSpell " + m_spellEntityData.ID , null);
				game.CommandsManager.QueueCommandLine("g_popPopUp", null);
			});

			if (buildingIsBusy)
			{
				// A busy building greys out the button images and the cost text; nothing here
				// restores them.
				UIArmyCampPopUpBehaviour.SetMaterialOnImagesRecursively(m_upgradeButton.gameObject, m_grayoutMaterial);
				if (m_upgradeCost != null)
				{
					m_upgradeCost.color = Color.gray;
				}
			}

			if (m_upgradeToLevelText != null)
			{
				// Levels are zero-based internally and shown one-based, so the next level shows as
				// currentLevel+2: at index 2 (shown as 3) it reads 4.
				m_upgradeToLevelText.text = string.Format(LocalizationKit.Loc._("Pop_UpgradeTo"), currentLevel + 2);
			}

			Transform textTransform = m_upgradeButton.transform.FindChild("Text");
			if (textTransform != null)
			{
				Text buttonText = textTransform.GetComponentInChildren<Text>();
				if (buttonText != null)
				{
					buttonText.text = LocalizationKit.Loc._("Button_Upgrade");
				}
			}

			// Levels[0] and Levels[7] give the first and max level data; the bars use the max
			// level as their full scale.
			SpellData firstLevelData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.Levels[0]);
			SpellData maxLevelData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.Levels[7]);

			if (maxLevelData != null && firstLevelData != null)
			{
				UnitData maxUnitData = PhoenixGame.UnitsDataManager.FindDataByID(maxLevelData.UnitID);
				UnitData firstLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(firstLevelData.UnitID);
				UnitData nextLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(nextLevelData.UnitID);

				// Each block below shows one stat only when the spell entity allows it and
				// otherwise hides the slider's row. The bar gets 0 as its minimum and the current,
				// next and max values in that order.
				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Health))
				{
					UpdateFieldValues(m_spellHealth, m_unitData.Health, nextLevelUnitData.Health);
					UIBehaviour.SetupUpgradeBar(m_upgradeHealthSlider, 0, m_unitData.Health, nextLevelUnitData.Health, maxUnitData.Health);
				}
				else
				{
					m_upgradeHealthSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Damage))
				{
					BulletData bulletData = null;
					BulletData nextLevelBulletData = null;
					BulletData maxLevelBulletData = null;

					// The damage source is the unit's bullet when the entity sets UseUnitBullet or
					// the spell's BulletID is -1, and the spell's own bullet otherwise; current,
					// next and max are taken from the same source.
					if (m_spellEntityData.CustomProperties.GetValue<bool>("UseUnitBullet") ||
						m_spellData.BulletID == -1)
					{
						nextLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(nextLevelUnitData.Bullet);
						bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_unitData.Bullet);
						maxLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(maxUnitData.Bullet);
						PhoenixGame.BulletsDataManager.FindDataByID(firstLevelUnitData.Bullet);
					}
					else
					{
						nextLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(nextLevelData.BulletID);
						bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_spellData.BulletID);
						maxLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(maxLevelData.BulletID);
						PhoenixGame.BulletsDataManager.FindDataByID(firstLevelData.BulletID);
					}

					UpdateFieldValues(m_spellDamage, bulletData.Damage, nextLevelBulletData.Damage);
					UIBehaviour.SetupUpgradeBar(m_upgradeDamageSlider, 0, bulletData.Damage, nextLevelBulletData.Damage, maxLevelBulletData.Damage);
				}
				else
				{
					m_upgradeDamageSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Range))
				{
					UpdateFieldValues(m_spellRange, m_spellData.GetUsableRange(), nextLevelData.GetUsableRange(), false,
						LocalizationKit.Loc._("Label_MetersUnit"));
					UIBehaviour.SetupUpgradeBar(m_upgradeRangeSlider, 0, m_spellData.GetUsableRange(), nextLevelData.GetUsableRange(), maxLevelData.GetUsableRange());
				}
				else
				{
					m_upgradeRangeSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.ExtraSpeed))
				{
					float data = m_spellData.CustomProperties.GetFloatValue("ExtraSpeed");
					float nextlev = nextLevelData.CustomProperties.GetFloatValue("ExtraSpeed");
					float firstlev = firstLevelData.CustomProperties.GetFloatValue("ExtraSpeed");
					float maxlev = maxLevelData.CustomProperties.GetFloatValue("ExtraSpeed");

					UpdateFieldValues(m_spellExtraSpeed, data, nextlev);
					UIBehaviour.SetupUpgradeBar(m_upgradeExtraSpeedSlider, 0, data, nextlev, maxlev);
				}
				else
				{
					m_upgradeExtraSpeedSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.ExtraDamage))
				{
					float data = m_spellData.CustomProperties.GetFloatValue("ExtraDamage");
					float nextlev = nextLevelData.CustomProperties.GetFloatValue("ExtraDamage");
					float firstlev = firstLevelData.CustomProperties.GetFloatValue("ExtraDamage");
					float maxlev = maxLevelData.CustomProperties.GetFloatValue("ExtraDamage");

					UpdateFieldValues(m_spellExtraDamage, data, nextlev);
					UIBehaviour.SetupUpgradeBar(m_upgradeExtraDamageSlider, 0, data, nextlev, maxlev);
				}
				else
				{
					m_upgradeExtraDamageSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Duration))
				{
					float data = m_spellData.CustomProperties.GetFloatValue("Duration");
					float nextlev = nextLevelData.CustomProperties.GetFloatValue("Duration");
					float firstlev = firstLevelData.CustomProperties.GetFloatValue("Duration");
					float maxlev = maxLevelData.CustomProperties.GetFloatValue("Duration");

					UpdateFieldValues(m_spellDuration, data, nextlev, false,
						LocalizationKit.Loc._("Label_SecondsUnit"));
					UIBehaviour.SetupUpgradeBar(m_upgradeDurationSlider, 0, data, nextlev, maxlev);
				}
				else
				{
					m_upgradeDurationSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.StunDuration))
				{
					// Stun duration is divided by 1000 before it is shown with the seconds unit
					// label, in the same way as in FillValuesMax.
					float data = m_spellData.CustomProperties.GetFloatValue("StunDuration") / 1000;
					float nextlev = nextLevelData.CustomProperties.GetFloatValue("StunDuration") / 1000;
					float firstlev = firstLevelData.CustomProperties.GetFloatValue("StunDuration") / 1000;
					float maxlev = maxLevelData.CustomProperties.GetFloatValue("StunDuration") / 1000;

					UpdateFieldValues(m_spellStunDuration, data, nextlev, false,
						LocalizationKit.Loc._("Label_SecondsUnit"));
					UIBehaviour.SetupUpgradeBar(m_upgradeStunDurationSlider, 0, data, nextlev, maxlev);
				}
				else
				{
					m_upgradeStunDurationSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.AntiArmorDuration))
				{
					float data = m_spellData.CustomProperties.GetFloatValue("AntiArmorDuration");
					float nextlev = nextLevelData.CustomProperties.GetFloatValue("AntiArmorDuration");
					float firstlev = firstLevelData.CustomProperties.GetFloatValue("AntiArmorDuration");
					float maxlev = maxLevelData.CustomProperties.GetFloatValue("AntiArmorDuration");

					UpdateFieldValues(m_spellAntiArmourDuration, data, nextlev, false,
						LocalizationKit.Loc._("Label_SecondsUnit"));
					UIBehaviour.SetupUpgradeBar(m_upgradeAntiArmourDurationSlider, 0, data, nextlev, maxlev);
				}
				else
				{
					m_upgradeAntiArmourDurationSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Healing))
				{
					// Healing comes from the Value of the buff that each level's SpellData
					// references.
					float data = PhoenixGame.BuffsDataManager.FindDataByID(m_spellData.Buff).Value;
					float nextlev = PhoenixGame.BuffsDataManager.FindDataByID(nextLevelData.Buff).Value;
					float firstlev = PhoenixGame.BuffsDataManager.FindDataByID(firstLevelData.Buff).Value;
					float maxlev = PhoenixGame.BuffsDataManager.FindDataByID(maxLevelData.Buff).Value;

					UpdateFieldValues(m_healing, data, nextlev);
					UIBehaviour.SetupUpgradeBar(m_healingSlider, 0, data, nextlev, maxlev);
				}
				else
				{
					m_healingSlider.transform.parent.gameObject.SetActive(false);
				}

				if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.ManaCost))
				{
					UpdateFieldValues(m_spellManaCost, m_spellData.ManaCost, nextLevelData.ManaCost);
					UIBehaviour.SetupUpgradeBar(m_upgradeManaCostSlider, 0, m_spellData.ManaCost, nextLevelData.ManaCost, maxLevelData.ManaCost);
				}
				else
				{
					m_upgradeManaCostSlider.transform.parent.gameObject.SetActive(false);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Fills the max-level state: it shows the max panel, hides the upgrade button, time row and
	/// upgrade-to label, and shows each displayable stat at its current value with a full bar. It
	/// always returns true.
	/// </summary>
	private bool FillValuesMax(PhoenixGame game)
	{
		if (m_unlockText != null)
		{
			m_unlockText.gameObject.SetActive(false);
		}
		if (m_spellMaxLevelPanel != null)
		{
			m_spellMaxLevelPanel.gameObject.SetActive(true);
		}

		m_upgradeButton.gameObject.SetActive(false);

		if (m_upgradeTime != null)
		{
			m_upgradeTime.transform.parent.gameObject.SetActive(false);
		}
		if (m_upgradeToLevelText != null)
		{
			m_upgradeToLevelText.gameObject.SetActive(false);
		}

		if (m_spellMaxLevelPanel != null)
		{
			m_spellMaxLevelPanel.gameObject.SetActive(true);
		}
		// Duration is read here with GetValue<int>, whereas the upgradable path reads it as a
		// float.
		FillMax(UpgradeProperty.Duration, m_spellDuration, m_upgradeDurationSlider, m_spellData.CustomProperties.GetValue<int>("Duration"), LocalizationKit.Loc._("Label_SecondsUnit"));
		FillMax(UpgradeProperty.AntiArmorDuration, m_spellAntiArmourDuration, m_upgradeAntiArmourDurationSlider, m_spellData.CustomProperties.GetFloatValue("AntiArmorDuration"), LocalizationKit.Loc._("Label_SecondsUnit"));
		FillMax(UpgradeProperty.ExtraDamage, m_spellExtraDamage, m_upgradeExtraDamageSlider, m_spellData.CustomProperties.GetFloatValue("ExtraDamage"));
		FillMax(UpgradeProperty.ExtraSpeed, m_spellExtraSpeed, m_upgradeExtraSpeedSlider, m_spellData.CustomProperties.GetFloatValue("ExtraSpeed"));
		// Unlike the upgradable path, missing unit or buff data falls back to 0 here.
		FillMax(UpgradeProperty.Health, m_spellHealth, m_upgradeHealthSlider, m_unitData == null ? 0 : m_unitData.Health);
		FillMax(UpgradeProperty.ManaCost, m_spellManaCost, m_upgradeManaCostSlider, m_spellData.ManaCost);
		FillMax(UpgradeProperty.Range, m_spellRange, m_upgradeRangeSlider, m_spellData.GetUsableRange(), LocalizationKit.Loc._("Label_MetersUnit"));
		FillMax(UpgradeProperty.StunDuration, m_spellStunDuration, m_upgradeStunDurationSlider, m_spellData.CustomProperties.GetFloatValue("StunDuration") / 1000, LocalizationKit.Loc._("Label_SecondsUnit"));
		FillMax(UpgradeProperty.Healing, m_healing, m_healingSlider, PhoenixGame.BuffsDataManager.FindDataByID(m_spellData.Buff)?.Value ?? 0);

		bool shallUseUnitBullet = m_spellEntityData.CustomProperties.GetValue<bool>("UseUnitBullet");

		BulletData bullet = null;
		float maxLevelBulletDamage = 0;
		// Uses the same bullet source rule as the upgradable path; with no unit or bullet found,
		// damage shows 0.
		if (shallUseUnitBullet || m_spellData.BulletID == -1)
		{
			if (m_unitData != null)
			{
				bullet = PhoenixGame.BulletsDataManager.FindDataByID(m_unitData.Bullet);
			}
		}
		else
		{
			bullet = PhoenixGame.BulletsDataManager.FindDataByID(m_spellData.BulletID);
		}

		if (bullet != null)
		{
			maxLevelBulletDamage = bullet.Damage;
			FillMax(UpgradeProperty.Damage, m_spellDamage, m_upgradeDamageSlider, maxLevelBulletDamage);
		}
		else
		{
			FillMax(UpgradeProperty.Damage, m_spellDamage, m_upgradeDamageSlider, 0);
		}

		if (m_upgradeToLevelText != null)
		{
			m_upgradeToLevelText.gameObject.SetActive(false);
		}

		return true;
	}

	/// <summary>
	/// Passing the same value twice makes UpdateFieldValues show no gain, and bar values of 1,1,1
	/// fill the bar completely; a property that is not displayable hides the slider's row instead.
	/// </summary>
	private void FillMax(UpgradeProperty property, Text text, Slider slider, float value, string suffix = "")
	{
		if (m_spellEntityData.CanDisplayUpgradeProperty(property))
		{
			UpdateFieldValues(text, value, value, false, suffix);
			UIBehaviour.SetupUpgradeBar(slider, 0, 1, 1, 1);
		}
		else
		{
			slider.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Validates the cached data, then sends the level-specific part to one of the three fill paths
	/// before filling the parts that all states share. It returns false when data is missing or the
	/// chosen path fails, and it can run again on the same popup after a rune switch.
	/// </summary>
	private bool FillValues()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;

		if (m_spellEntityData == null)
		{
			PhoenixLog.LogError("Spell entity data not found!");
			return false;
		}

		if (m_spellData == null)
		{
			PhoenixLog.LogError("Spell data not found!");
			return false;
		}

		AssetPath nextSpellPath = null;
		// The level is read from the cached entity, so a level change after Initialize is not
		// picked up by later refills.
		int currentLevel = m_spellEntity.Level;
		if (currentLevel == -1)
		{
			if (!FillValuesLocked(game))
			{
				return false;
			}

			// A locked spell shows the icon of level index 0, the level it would unlock into.
			SpellData nextLevelSpell = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.GetLevel(currentLevel + 1));
			if (nextLevelSpell != null)
			{
				nextSpellPath = nextLevelSpell.MainIconPath;
			}
		}
		else if (currentLevel >= 7)
		{
			if (!FillValuesMax(game))
			{
				return false;
			}
			nextSpellPath = m_spellData.MainIconPath;
		}
		else
		{
			if (!FillValuesUnlocked(game, currentLevel))
			{
				return false;
			}
			nextSpellPath = m_spellData.MainIconPath;
		}

		if (m_spellName != null)
		{
			m_spellName.text = LocalizationKit.Loc._(m_spellEntityData.DisplayNameId);
		}

		if (m_spellLevel != null)
		{
			// Shown one-based, so a locked spell (-1) shows 0.
			m_spellLevel.text = (currentLevel + 1).ToString();
		}

		if (m_shortDescription != null)
		{
			// The short description key is the entity's description id with "Short" appended.
			m_shortDescription.text = LocalizationKit.Loc._(m_spellEntityData.DescriptionId + "Short");
		}

		int runeId = m_spellEntity.Rune;

		if (m_runeChangeButton != null)
		{
			Text text = m_runeChangeButton.GetComponentInChildren<Text>();
			// Only an unlocked spell gets a working rune button; its label is Equip when no rune
			// is set (id 0) and Change otherwise.
			if (currentLevel > -1)
			{
				if (text != null)
				{
					if (runeId == 0)
					{
						text.text = LocalizationKit.Loc._("Button_Equip");
					}
					else
					{
						text.text = LocalizationKit.Loc._("Button_Change");
					}
				}
				// Old listeners are cleared first so that refills after rune switches keep one
				// handler; the click opens the rune equip popup for this spell entity.
				m_runeChangeButton.onClick.RemoveAllListeners();

				m_runeChangeButton.onClick.AddListener(() =>
				{
					int spellEntityID = m_spellEntity.DatabaseID;
					game.CommandsManager.QueueCommandLine("g_pushPopUp equipRune spell " + spellEntityID, null);
				});
			}
			else
			{
				// A locked spell's rune button is greyed out and labelled Locked, and this branch
				// adds no click handler.
				UIArmyCampPopUpBehaviour.SetMaterialOnImagesRecursively(m_runeChangeButton.gameObject, m_grayoutMaterial);
				if (text != null)
				{
					text.text = LocalizationKit.Loc._("Button_Locked");
				}
			}
		}

		// Rune ids 0 and -1 both mean no rune; any other id is looked up in the player's
		// inventory.
		if (runeId != 0 && runeId != -1)
		{
			if (m_runeNotEquippedPanel != null)
			{
				m_runeNotEquippedPanel.SetActive(false);
			}
			if (m_runeEquippedPanel != null)
			{
				m_runeEquippedPanel.SetActive(true);
			}

			Rune rune;
			RuneData runeData;
			RuneEntityData runeEntityData;
			game.Player.GetRuneDatasFromInventoryID((int)runeId, out rune, out runeEntityData, out runeData, true);

			if (m_runeIconPlace != null)
			{
				if (m_runeIconPlace.transform.childCount > 0)
				{
					// Unity's Destroy takes effect later in the frame, and only the first child is
					// removed before the new icon is added.
					Destroy(m_runeIconPlace.transform.GetChild(0).gameObject);
				}
				UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runeIconPlace.transform, rune.InventoryID, m_runeIconPrefab, runeEntityData, false);
			}

			if (runeData != null)
			{
				// The rune's adjusted copy of the spell data is compared with the unmodified data,
				// and each unchanged value hides its row.
				SpellData modSpell = runeData.GetAdjustedSpellData(m_spellData);
				UpdateFieldValues(m_runeDurationMod, m_spellData.Lifetime, modSpell.Lifetime, true);
				UpdateFieldValues(m_runeCooldownMod, m_spellData.Cooldown, modSpell.Cooldown, true);
				UpdateFieldValues(m_runeManaCostMod, m_spellData.ManaCost, modSpell.ManaCost, true);

				if (m_bulletData != null)
				{
					// Damage is multiplied by the rune's DamageMod and then DamageAdd is added;
					// for example, 20 damage with a mod of 1.5 and an add of 5 gives 35.
					float modBulletDamage = m_bulletData.Damage * runeData.DamageMod + runeData.DamageAdd;
					UpdateFieldValues(m_runeDpsMod, m_bulletData.Damage, modBulletDamage, true);
				}
				else
				{
					DisableTextField(m_runeDpsMod);
				}

				if (m_unitData != null)
				{
					UnitData modUnit = runeData.GetAdjustedUnitData(m_unitData);

					if (m_runeDpsMod != null && m_bulletData != null)
					{
						// DPS is bullet damage times attacks per second, and only the attack rate
						// changes with the rune, so 2 to 2.5 attacks per second gives a factor of
						// 0.25.
						float oldDPS = m_bulletData.Damage * m_unitData.AttacksPerSecond;
						float modDPS = m_bulletData.Damage * modUnit.AttacksPerSecond;
						if (oldDPS != modDPS)
						{
							m_runeDpsMod.text = UIBehaviour.FactorToPercentageString(modDPS / oldDPS - 1, true, true);
						}
						else
						{
							DisableTextField(m_runeDpsMod);
						}
					}

					if (m_runeArmorMod != null)
					{
						// The armour and health texts show the rune's ratio to the base value
						// minus one, and an unchanged value hides the row.
						if (modUnit.Armor != m_unitData.Armor)
						{
							m_runeArmorMod.text = UIBehaviour.FactorToPercentageString(modUnit.Armor / m_unitData.Armor - 1, true, true);
						}
						else
						{
							DisableTextField(m_runeArmorMod);
						}
					}

					if (m_runeHealthMod != null)
					{
						if (modUnit.Health != m_unitData.Health)
						{
							m_runeHealthMod.text = UIBehaviour.FactorToPercentageString(modUnit.Health / m_unitData.Health - 1, true, true);
						}
						else
						{
							DisableTextField(m_runeHealthMod);
						}
					}
				}
				else
				{
					// Without unit data there is no base for DPS, health or armour changes, so all
					// three rows are hidden.
					DisableTextField(m_runeDpsMod);
					DisableTextField(m_runeHealthMod);
					DisableTextField(m_runeArmorMod);
				}
			}
		}
		else
		{
			if (m_runeEquippedPanel != null)
			{
				m_runeEquippedPanel.SetActive(false);
			}
			if (m_runeNotEquippedPanel != null)
			{
				m_runeNotEquippedPanel.SetActive(true);
			}
		}

		// Locked spells pass the next level's icon path, other states pass the current level's
		// path, and a null path creates nothing.
		CreateIcon(nextSpellPath);

		if (m_frame != null && m_spellCategoryColors != null && m_spellCategoryColors.Length > (int)m_spellEntityData.SpellCategory)
		{
			m_frame.color = m_spellCategoryColors[(int)m_spellEntityData.SpellCategory];
		}

		return true;
	}

	/// <summary>
	/// Loads the icon prefab asynchronously under m_spellIconPosition through the framework's
	/// coroutine; it does nothing without a position or a path.
	/// </summary>
	private void CreateIcon(AssetPath iconPath)
	{
		if (m_spellIconPosition != null && iconPath != null)
		{
			var gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
			StartCoroutine(gameFramework.CreatePrefabCoroutine(iconPath, m_spellIconPosition, null));
		}
	}

	/// <summary>
	/// Scans every spell entity in order and returns the first whose MenuOrderX and MenuOrderY
	/// match, or null when none match.
	/// </summary>
	private SpellEntityData Spell(int x, int y)
	{
		ObjectDataManager<SpellEntityData> manager = PhoenixGame.SpellEntityManager;
		for (int i = 0; i < manager.ItemsCount; i++)
		{
			SpellEntityData data = manager.GetDataByIndex(i) as SpellEntityData;
			if (data.MenuOrderX == x && data.MenuOrderY == y)
			{
				return data;
			}
		}

		return null;
	}
}
