/*
 * Shows a popup for one unit type from the army camp: its stats, the upgrade to its next level,
 * its equipped rune and its strong and weak matchups. Initialize reads a grid position (menu order
 * X and Y) from the popup parameters, finds the unit entity data at that position and loads the
 * player's unit, unit and bullet data into fields, which FillValues then reads. FillValues picks
 * one of three layouts by the unit's level (locked, maxed or upgradable) before filling the rune
 * section, the matchup icons and the damage or healing label. Button clicks queue console command
 * lines on the game's command manager instead of acting directly. The whole view is rebuilt
 * whenever a rune switch event fires or Refresh is called, so each fill step must cope with
 * running again on the same widgets.
 */
#define PUBLISH

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using static UIBehaviour;


/// <summary>
/// Popup window whose state is the four data fields set in Initialize; every later fill reads those
/// fields rather than looking the unit up again.
/// </summary>
public class UIUpgradeUnitPopUpBehaviour : UIPopUpWindowBehaviour
{
	#region UI IMPLEMENTATION
	#region Public methods
	/// <summary>
	/// Returns false, leaving the popup unbuilt, when fewer than two parameters are given, when
	/// either one fails to parse or is negative, when the unit datas can't be loaded, or when
	/// FillValues fails.
	/// </summary>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		// The length check runs before base.Initialize, so a short parameter array leaves the base
		// window uninitialized as well.
		if ( popUpInitParams.GetLength(0) < 2 )
		{
			return false;
		}

		base.Initialize(popUpManager, popUpInitParams, popupName);

		SetTitle(Loc._("Title_UpUnit"));

		int menuOrderX = -1;
		int menuOrderY = -1;

		// Both parameters must be non-negative integers; for example "2" and "1" select the unit
		// at menu column 2, row 1.
		if ( !Int32.TryParse(popUpInitParams[0], out menuOrderX) ||
			 !Int32.TryParse(popUpInitParams[1], out menuOrderY) ||
			menuOrderX < 0 ||
			menuOrderY < 0
			)
		{
			return false;
		}

		PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// Linear scan over all unit entity data for the one whose menu order matches both
		// coordinates; the field is assigned on every pass, so after the loop it holds the match
		// or, with no match, the last entry scanned.
		for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++ )
		{
			m_unitEntityData = PhoenixGame.UnitEntityManager.GetDataByIndex(i);

			if ( m_unitEntityData.MenuOrderX == menuOrderX && m_unitEntityData.MenuOrderY == menuOrderY )
			{
				// The entity is fetched first only so its Level can choose the level argument
				// below; the call after it then overwrites all three fields.
				m_unitEntity = game.Player.GetUnitEntityByDatabaseID(m_unitEntityData.ID);

				// A negative (locked) level passes 0, and any other level passes -1.
				int baseLevel = m_unitEntity.Level < 0 ? 0 : -1;// We need to get base or upgraded data
				bool result = game.Player.GetUnitDatasFromUnitEntityID(m_unitEntityData.ID,
					out m_unitEntity,
					out m_unitEntityData,
					out m_unitData,
					baseLevel);

				// When the datas can't be resolved, the event below is never subscribed and the
				// popup reports failure.
				if ( !result )
				{
					return false;
				}

				// The bullet is resolved from the unit's Bullet id because damage lives on the
				// bullet; every DPS figure in the popup multiplies this Damage by
				// AttacksPerSecond.
				m_bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_unitData.Bullet);

				break;
			}
		}

        // Subscribed once per Initialize and removed in OnDestroy, so a rune swap made from
        // another popup re-fills this one while it is alive.
        game.UnitEntityRuneSwitched += OnUnitRuneSwitch;

		return FillValues();
	}

	private void OnDestroy()
	{
		// The game instance can already be gone when the scene is torn down, so the handler is
		// removed only if it still exists.
		if ( DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance != null )
			DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.UnitEntityRuneSwitched -= OnUnitRuneSwitch;
	}

	/// <summary>
	/// The entity id is ignored: any rune switch refills the whole popup from the stored fields.
	/// </summary>
	private void OnUnitRuneSwitch(int unitEntityID)
	{
		FillValues();
	}
	#endregion
	#region Private methods
	/// <summary>
	/// Layout for a unit the player has not unlocked: stats, buttons, level and max panels are
	/// hidden and only the unlock hint is shown. Always returns true.
	/// </summary>
	private bool FillValuesLocked(PhoenixGame game)
	{
		if ( m_statsPanel != null )
		{
			m_statsPanel.SetActive(false);
		}

		if ( m_upgradeButton != null )
		{
			m_upgradeButton.gameObject.SetActive(false);
		}

		if (m_runeChangeButton != null)
		{
			m_runeChangeButton.gameObject.SetActive(false);
		}

		if ( m_unitLevel != null )
		{
			m_unitLevel.transform.parent.gameObject.SetActive(false);
		}

		if ( m_maxLevelPanel != null )
		{
			m_maxLevelPanel.gameObject.SetActive(false);
		}

		if ( m_upgradeToLevelText != null )
		{
			m_upgradeToLevelText.gameObject.SetActive(false);
		}

		if ( m_unlockText != null && m_unitEntityData != null )
		{
			m_unlockText.gameObject.SetActive(true);

			int menuOrderX = m_unitEntityData.MenuOrderX;
			int menuOrderY = m_unitEntityData.MenuOrderY;

			// The prerequisite is the previous cell in the army camp grid: one column left, or for
			// the first column the cell one row up. For example (3,1) gives (2,1) and (0,2) gives
			// (0,1).
			UnitEntityData prevData = menuOrderX == 0 && menuOrderY > 0 ? 
				UIArmyCampPopUpBehaviour.Unit(0, menuOrderY - 1) : 
				UIArmyCampPopUpBehaviour.Unit(menuOrderX - 1, menuOrderY);

			// Shown as the unit name when no unit exists at the previous grid cell.
			string unitName = "ERROR";
			int requiredLevel = m_unitEntityData.MinParentLevel;

			if (prevData != null)
			{
				unitName = Loc._(prevData.DisplayNameId);
			}

			// The previous unit's localized name and this unit's MinParentLevel are passed as the
			// two format arguments.
			m_unlockText.text = string.Format(Loc._("Lab_UpWith"), unitName, requiredLevel);
		}

		return true;
	}

	/// <summary>
	/// Hides the slider's grandparent, which takes the whole stat row with it; the slider itself
	/// must not be null.
	/// </summary>
	void TurnOffSlider(Slider slider)
	{
		slider.transform.parent.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Layout for a unit at the top of its upgrade chain: the upgrade button, timer and unlock text
	/// are hidden, the max panel is shown, and each stat the max-level data allows is shown as a
	/// full bar.
	/// </summary>
	private bool FillValuesMax(PhoenixGame game)
	{
		if ( m_upgradeButton != null )
		{
			m_upgradeButton.gameObject.SetActive(false);
		}

		if (m_upgradeTime != null)
		{
			m_upgradeTime.transform.parent.gameObject.SetActive(false);
		}

		if ( m_upgradeToLevelText != null )
		{
			m_upgradeToLevelText.gameObject.SetActive(false);
		}

		if ( m_maxLevelPanel != null )
		{
			m_maxLevelPanel.gameObject.SetActive(true);
		}

		if ( m_unlockText != null )
		{
			m_unlockText.gameObject.SetActive(false);
		}

		// Stats come from the data at the entity's max-level id, not from m_unitData; if that id
		// resolves to nothing, no bar is touched and the rows keep whatever state they already
		// had.
		UnitData maxLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.GetMaxLevelId());

		if ( maxLevelUnitData != null )
		{
			if ( maxLevelUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Health) )
			{
				// Every bar here gets 1 for its current, next and top values, which fills it
				// completely, and each text gets the same number as both current and next, so no
				// difference is shown.
				SetupUpgradeBar(m_upgradeHpSlider, 0f, 1f, 1f, 1f);
				UpdateFieldValues(m_unitHp, false, maxLevelUnitData.Health, maxLevelUnitData.Health);
			}
			else
			{
				TurnOffSlider(m_upgradeHpSlider);
			}

			if ( maxLevelUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Armor) )
			{
				SetupUpgradeBar(m_upgradeArmorSlider, 0, 1f, 1f, 1f);
				UpdateFieldValues(m_unitArmor, false, maxLevelUnitData.Armor, maxLevelUnitData.Armor);
			}
			else
			{
				TurnOffSlider(m_upgradeArmorSlider);
			}

			if ( maxLevelUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Damage) &&
				m_unitDamagePerSecond != null && m_bulletData != null )
			{
				// DPS is bullet damage times attack rate; for example Damage 20 at 1.5 attacks per
				// second gives 30.
				float dps = m_bulletData.Damage * maxLevelUnitData.AttacksPerSecond;
				
				SetupUpgradeBar(m_upgradeDPSSlider, 0, 1f, 1f, 1f);
				UpdateFieldValues(m_unitDamagePerSecond, false, dps, dps);
			}
			else
			{
				TurnOffSlider(m_upgradeDPSSlider);
			}

			if ( maxLevelUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.SquadCapacity) )
			{
				SetupUpgradeBar(m_upgradeSquadSizeSlider, 0, 1f, 1f, 1f);
				UpdateFieldValues(m_unitSquadSize, false, maxLevelUnitData.SquadSize, maxLevelUnitData.SquadSize);
			}
			else
			{
				TurnOffSlider(m_upgradeSquadSizeSlider);
			}

			if ( maxLevelUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.SquadCost) )
			{
				SetupUpgradeBar(m_upgradeSquadCostSlider, 0f, 1f, 1f, 1f);
				UpdateFieldValues(m_unitSquadCost, false, maxLevelUnitData.RecruitmentPrice, maxLevelUnitData.RecruitmentPrice);
			}
			else
			{
				TurnOffSlider(m_upgradeSquadCostSlider);
			}
		}

		if ( m_upgradeToLevelText != null )
		{
			m_upgradeToLevelText.gameObject.SetActive(false);
		}

		return true;
	}

	/// <summary>
	/// Layout for a unit that can still be upgraded. It loads the next level's unit and bullet
	/// data, wires the upgrade button, and compares current and next stats on the bars and texts.
	/// Returns false if the next level's data, its bullet, the player or the army camp building
	/// can't be found.
	/// </summary>
	private bool FillValuesUnlocked(PhoenixGame game, int currentLevel)
	{
		if ( m_maxLevelPanel != null )
		{
			m_maxLevelPanel.gameObject.SetActive(false);
		}

		if ( m_unlockText != null )
		{
			m_unlockText.gameObject.SetActive(false);
		}

		// Display next level data

		UnitData nextLevelData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.GetLevel(currentLevel + 1));

		// The next level's data comes from GetLevel(currentLevel + 1); a missing entry aborts the
		// fill, so no stat row is updated.
		if ( nextLevelData == null )
		{
			PhoenixLog.LogError("Next level unit data not found!");
			return false;
		}

		BulletData nextLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(nextLevelData.Bullet);

		if ( nextLevelBulletData == null )
		{
			PhoenixLog.LogError("Next level bullet data not found!");
			return false;
		}

		if ( game.Player == null )
		{
			return false;
		}

		PlayerMapBuilding playerBuilding = game.GetBuildingFromEntityID(PhoenixGame.CurrentGameData.ArmyCampBuilding);

		if ( playerBuilding == null )
		{
			return false;
		}

		// Any building action in progress on the army camp (not only an upgrade) blocks troop
		// upgrades.
		bool buildingUpgrading = playerBuilding.Action != PlayerMapBuilding.BuildingAction.NONE;

		if ( m_upgradeButton != null )
		{
			string buttonText = string.Empty;

			m_upgradeButton.gameObject.SetActive(true);
			// Clearing listeners first is needed because this runs on every refresh; without it
			// each rune switch would add another handler and one click would queue the upgrade
			// several times.
			m_upgradeButton.onClick.RemoveAllListeners();

			if ( currentLevel > -1 ) // Upgradable
			{
				// Clickable only when the camp is idle and the game accepts the requirements for
				// this camp, next-level id and unit entity.
				m_upgradeButton.interactable = !buildingUpgrading && game.CheckUnitRequirements(playerBuilding.UniqueID, nextLevelData.ID, m_unitEntityData.ID);

				// The upgrade command is queued before the popup is popped, so the action runs in
				// that order; the lambda reads m_unitEntityData when clicked, not when wired.
				m_upgradeButton.onClick.AddListener(() =>
				{
					game.CommandsManager.QueueCommandLine(string.Format("{0} {1} {2} {3}", "g_performBuildingAction", playerBuilding.UniqueID, "upgradeTroop", m_unitEntityData.ID));
					game.CommandsManager.QueueCommandLine("g_popPopUp");
					if (m_clickSound != null)
					{
						Instance.PlaySound(m_clickSound);
					}
				} );

				buttonText = Loc._("Button_Upgrade");

				if ( buildingUpgrading )
				{
					// Only the look is greyed here; the button's interactable state was already
					// set from the same flag above.
					UIArmyCampPopUpBehaviour.SetMaterialOnImagesRecursively(m_upgradeButton.gameObject, m_grayoutMaterial);

					if ( m_upgradeCost != null )
					{
						m_upgradeCost.color = Color.gray;
					}
				}
			
				if ( m_upgradeToLevelText != null )
				{
					// Levels are zero-based internally but shown one-based, so the next level
					// shown is currentLevel + 2; for example internal level 0 (shown as 1) reads
					// "upgrade to 2".
					m_upgradeToLevelText.text = string.Format(Loc._("Pop_UpgradeTo"), currentLevel + 2);
				}

				// Despite their names, the first variable gets the data at Levels[0] and the
				// second the data at the max-level id; the second supplies every bar's top value
				// and the first only the bullet null check below.
				UnitData maxLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.Levels[0]);
				UnitData currentLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.GetMaxLevelId());

				if ( currentLevelUnitData != null )
				{
					if ( nextLevelData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Health) )
					{
						// Bars get 0, the current stat, the next level's stat and the max-level
						// stat, in that order, so one bar shows both the step and the distance
						// left to the cap.
						SetupUpgradeBar(m_upgradeHpSlider, 0, m_unitData.Health, nextLevelData.Health, currentLevelUnitData.Health);
					}
					else
					{
						TurnOffSlider(m_upgradeHpSlider);
					}

					if ( nextLevelData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Armor) )
					{
						SetupUpgradeBar(m_upgradeArmorSlider, 0, m_unitData.Armor, nextLevelData.Armor, currentLevelUnitData.Armor);
					}
					else
					{
						TurnOffSlider(m_upgradeArmorSlider);
					}

					BulletData currentLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(currentLevelUnitData.Bullet);
					BulletData firstLevelBulletData = PhoenixGame.BulletsDataManager.FindDataByID(maxLevelUnitData.Bullet);

					if ( nextLevelData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Damage) &&
						 currentLevelBulletData != null && firstLevelBulletData != null )
					{
						// Current DPS uses the bullet loaded in Initialize; the damage row is
						// drawn only when both compared bullets were found.
						float baseDPS = m_bulletData.Damage * m_unitData.AttacksPerSecond;
						float nextLevelDPS = nextLevelBulletData.Damage * nextLevelData.AttacksPerSecond;
						float currentLevelDPS = currentLevelBulletData.Damage * currentLevelUnitData.AttacksPerSecond;

						SetupUpgradeBar(m_upgradeDPSSlider, 0, baseDPS, nextLevelDPS, currentLevelDPS);
					}
					else
					{
						TurnOffSlider(m_upgradeDPSSlider);
					}

					if ( nextLevelData.CanDisplayUpgradeProperty(UnitUpgradeProperty.SquadCapacity) )
					{
						// Squad size and cost texts are written here, inside the property check;
						// health, armor and DPS texts are written further down for any level below
						// MaxLevel.
						UpdateFieldValues(m_unitSquadSize, true, m_unitData.SquadSize, nextLevelData.SquadSize, false, false, false);
						SetupUpgradeBar(m_upgradeSquadSizeSlider, 0, m_unitData.SquadSize, nextLevelData.SquadSize, currentLevelUnitData.SquadSize);
					}
					else
					{
						TurnOffSlider(m_upgradeSquadSizeSlider);
					}

					if ( nextLevelData.CanDisplayUpgradeProperty(UnitUpgradeProperty.SquadCost) )
					{
						UpdateFieldValues(m_unitSquadCost, true, m_unitData.RecruitmentPrice, nextLevelData.RecruitmentPrice, false, false, false);
						SetupUpgradeBar(m_upgradeSquadCostSlider, 0, m_unitData.RecruitmentPrice, nextLevelData.RecruitmentPrice, currentLevelUnitData.RecruitmentPrice);
					}
					else
					{
						TurnOffSlider(m_upgradeSquadCostSlider);
					}
				}
			}
			else // Just unlocked
			{
				// Hides the whole cost row, not just the number.
				if ( m_upgradeCost != null )
				{
					m_upgradeCost.transform.parent.gameObject.SetActive(false);
				}

				m_upgradeButton.interactable = false;
				UIArmyCampPopUpBehaviour.SetMaterialOnImagesRecursively(m_upgradeButton.gameObject, m_grayoutMaterial);
					
				buttonText = Loc._("Button_Locked");

				if ( m_upgradeToLevelText != null )
				{
					m_upgradeToLevelText.text = buttonText;
				}

				// Every bar gets 0 current, 0 next and a top of 1, so each shows empty.
				SetupUpgradeBar(m_upgradeHpSlider, 0, 0f, 0f, 1f);
				SetupUpgradeBar(m_upgradeArmorSlider, 0, 0f, 0f, 1f);
				SetupUpgradeBar(m_upgradeDPSSlider, 0, 0f, 0f, 1f);
				SetupUpgradeBar(m_upgradeSquadSizeSlider, 0, 0f, 0f, 1f);
				SetupUpgradeBar(m_upgradeSquadCostSlider, 0, 0f, 0f, 1f);
			}

			// Looks up a direct child named "Text" and then takes the first Text component on it
			// or below it.
			Transform buttonTextTransform = m_upgradeButton.transform.FindChild("Text");

			if ( buttonTextTransform != null )
			{
				Text buttonTextText = buttonTextTransform.GetComponentInChildren<Text>();

				if ( buttonTextText != null )
				{
					buttonTextText.text = buttonText;

					// Re-centers the label only when the button reads as locked.
					if (currentLevel == -1)
					{
						buttonTextText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
					}
				}
			}
		}

		// Time and cost are shown only while the current level is below MaxLevel, and come from
		// the next level's BuildTime and ElixirPrice.
		if ( currentLevel < m_unitEntityData.MaxLevel )
		{
			if ( nextLevelData == null )
			{
				return false;
			}

			if ( m_upgradeTime != null )
			{
				m_upgradeTime.text = GetTimeString(nextLevelData.BuildTime);
			}

			if ( m_upgradeCost != null )
			{
				m_upgradeCost.text = nextLevelData.ElixirPrice.ToString();
			}

			// Texts get the current value and the next value, as do the DPS texts, which use the
			// same bullet damage times attack rate formula as the bars.
			UpdateFieldValues(m_unitHp, true, m_unitData.Health, nextLevelData.Health, false, false, false);
			UpdateFieldValues(m_unitArmor, true, m_unitData.Armor, nextLevelData.Armor, false, false, false);

			if ( m_unitDamagePerSecond != null )
			{
				float baseDPS = m_bulletData.Damage * m_unitData.AttacksPerSecond;
				float nextLevelDPS = nextLevelBulletData.Damage * nextLevelData.AttacksPerSecond;

				UpdateFieldValues(m_unitDamagePerSecond, true, baseDPS, nextLevelDPS, false, false, false);
			}
		}

		return true;
	}

	/// <summary>
	/// Toggles the stat text's parent, so its label and icon hide with it.
	/// </summary>
	void SetRuneStatTextActive(Text text, bool val)
	{
		text.gameObject.transform.parent.gameObject.SetActive(val);
	}

	/// <summary>
	/// True when the scene has at least one building with the rune lab entity id; false when there
	/// is no game instance.
	/// </summary>
	bool IsRuneLabBuilt()
	{
		PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if (game == null)
		{
			return false;
		}

		List<PhoenixActor> runeLabList = new List<PhoenixActor>();
		game.Scene.GetBuildingsWithEntityID(PhoenixGame.CurrentGameData.RuneLabBuilding, runeLabList);

		return runeLabList.Count > 0;
	}

	/// <summary>
	/// Shows the rune's gain as a signed difference in up to four significant digits; for example
	/// 120 against 100 gives "+20" and 12.3456 against 0 gives "+12.35".
	/// </summary>
	string GetStatText(float adjustedStat, float baseStat)
	{
		return "+" + (adjustedStat - baseStat).ToString("G4");
	}
	
	/// <summary>
	/// Central refresh: called from Initialize, Refresh and the rune switch event. It fails only if
	/// the stored entity data or unit data is missing or a layout method fails; the rune section,
	/// icons and matchups are filled after the layout is chosen.
	/// </summary>
	bool FillValues()
	{
		PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if (m_unitEntityData == null)
		{
			PhoenixLog.LogError("Unit entity data not found!");
			return false;
		}

		if (m_unitData == null)
		{
			PhoenixLog.LogError("Unit data not found!");
			return false;
		}

		// Level -1 means locked; 0 and above are unlocked, zero-based levels.
		int level = m_unitEntity.Level;
		AssetPath unitIconPath = null;

		// A locked unit takes its 3D icon from its first level's data, since it has no level of
		// its own.
		if ( level == -1) // Locked
		{
			if(!FillValuesLocked(game))
			{
				return false;
			}

			UnitData nextLevelData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.GetLevel(level + 1));

			if ( nextLevelData != null )
			{
				unitIconPath = nextLevelData.Icon3DPrefabPath;
			}
		}
		else // Normal
		{
			// The next level id is looked up first so that a missing or end-of-chain entry also
			// selects the max layout.
			int nextLevel = m_unitEntityData.GetLevel(level + 1);
			// The max layout is used one level before MaxLevel, or when GetLevel returns 114 or
			// -1 for the next level. For example, MaxLevel 10 switches at level 9.
			if (level >= m_unitEntityData.MaxLevel - 1 ||
				nextLevel == 114 ||
				nextLevel == -1)
			{
				if(!FillValuesMax(game))
				{
					return false;
				}
			}
			else
			{
				if(!FillValuesUnlocked(game, level))
				{
					return false;
				}
			}

			if ( m_unitLevel != null )
			{
				m_unitLevel.text = (level + 1).ToString();
			}

			// Unlocked units use the icon of the data loaded in Initialize.
			unitIconPath = m_unitData.Icon3DPrefabPath;
		}

		if ( m_unitName != null )
		{
			m_unitName.text = Loc._(m_unitEntityData.DisplayNameId);
		}

		// A rune id of 0 shows as "Equip" on the button, and both 0 and -1 count as no rune
		// equipped below.
		int runeID = m_unitEntity.Rune;

		if (m_runeChangeButton != null)
		{
			Text runeButtonText = m_runeChangeButton.GetComponentInChildren<Text>();

			// For unlocked units the button opens the rune equip popup for this unit entity; it
			// stays clickable only while a rune lab exists in the scene.
			if (level > -1) //update rune equipment and remove slot on first level (unbuilt)
			{
				if (runeButtonText != null)
				{
					if (runeID == 0)
					{
						runeButtonText.text = Loc._("Button_Equip");
					}
					else
					{
						runeButtonText.text = Loc._("Button_Change");
					}
				}
				// Cleared first for the same reason as the upgrade button: FillValues runs again
				// on every refresh.
				m_runeChangeButton.onClick.RemoveAllListeners();
				m_runeChangeButton.onClick.AddListener(() =>
				{

					int unitEntityID = m_unitEntity.DatabaseID;
					game.CommandsManager.QueueCommandLine("g_pushPopUp equipRune unit " + unitEntityID);

					if (m_clickSound != null)
					{
						Instance.PlaySound(m_clickSound);
					}
				});
				m_runeChangeButton.interactable = IsRuneLabBuilt();
			}
			else
			{
				UIArmyCampPopUpBehaviour.SetMaterialOnImagesRecursively(m_runeChangeButton.gameObject, m_grayoutMaterial);

				if (runeButtonText != null)
				{
					runeButtonText.text = Loc._("Button_Locked");
				}

				if (m_runeChangeButton != null)
					m_runeChangeButton.interactable = false;
			}
		}

		// Any other id is taken as an inventory id and resolved to the rune, its entity data and
		// its data through the player.
		if ( runeID != 0 && runeID != -1)
		{
			if (m_runeNotEquippedPanel != null)
			{
				m_runeNotEquippedPanel.SetActive(false);
			}
			if (m_runeEquippedPanel != null)
			{
				m_runeEquippedPanel.SetActive(true);
			}

			Rune rune = null;
			RuneEntityData runeEntityData = null;
			RuneData runeData = null;

			game.Player.GetRuneDatasFromInventoryID(runeID, out rune, out runeEntityData, out runeData);

			if ( runeEntityData != null && rune != null )
			{
				//add new
				if (m_runeIconPlace != null)
				{
					//delete old
					if (m_runeIconPlace.transform.childCount > 0)
					{
						// Removes only the first child under the icon place before creating the
						// new icon, so this slot is expected to hold at most one icon.
						GameObject.Destroy(m_runeIconPlace.transform.GetChild(0).gameObject);
					}
					UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runeIconPlace.transform, rune.InventoryID, m_runeIconPrefab, runeEntityData);
				}


				// Rune stats are shown as the rune-adjusted unit data minus the unmodified data.
				UnitData adjustedUnitData = runeData.GetAdjustedUnitData(m_unitData);

				if ( m_runeHealthMod != null )
				{
					// A row is shown only when the rune changes that stat, that is, when its
					// multiplier isn't 1 or its addend isn't 0.
					if (runeData.HpMod != 1f ||
						runeData.HpAdd != 0f)
					{
						SetRuneStatTextActive(m_runeHealthMod, true);
						m_runeHealthMod.text = GetStatText(adjustedUnitData.Health, m_unitData.Health);
					}
					else
					{
						SetRuneStatTextActive(m_runeHealthMod, false);
					}
				}

				if (m_runeDamageMod != null)
				{
					if (runeData.DamageMod != 1f ||
						runeData.DamageAdd != 0f)
					{
						SetRuneStatTextActive(m_runeDamageMod, true);
						// Damage is adjusted here from the bullet, because it isn't part of the
						// unit data; for example Damage 10 with mod 1.5 and add 2 gives 17, shown
						// as "+7".
						float adjustedDamage = m_bulletData.Damage * runeData.DamageMod + runeData.DamageAdd;
						m_runeDamageMod.text = GetStatText(adjustedDamage, m_bulletData.Damage);
					}
					else
					{
						SetRuneStatTextActive(m_runeDamageMod, false);
					}
				}

				if (m_runeApsMod != null)
				{
					if (runeData.AttacksPerSecondMod != 1f ||
						runeData.AttacksPerSecondAdd != 0f)
					{
						SetRuneStatTextActive(m_runeApsMod, true);
						m_runeApsMod.text = GetStatText(adjustedUnitData.AttacksPerSecond, m_unitData.AttacksPerSecond);
					}
					else
					{
						SetRuneStatTextActive(m_runeApsMod, false);
					}
				}

				if (m_runeArmorMod != null)
				{
					if (runeData.ArmorMod != 1f ||
						runeData.ArmorAdd != 0f)
					{
						SetRuneStatTextActive(m_runeArmorMod, true);
						m_runeArmorMod.text = GetStatText(adjustedUnitData.Armor, m_unitData.Armor);
					}
					else
					{
						SetRuneStatTextActive(m_runeArmorMod, false);
					}
				}
			}
			else
			{
				PhoenixLog.LogError("Cannot create rune icon - runeEntityData or rune is null!");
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

		// The flag limits the 3D icon to one per popup, so later refreshes don't spawn duplicate
		// models.
		if ( m_unitIconPosition != null && unitIconPath != null && !m_3DIconInitialized )
		{
			m_3DIconInitialized = true;
			StartCoroutine(Create3DIcon(unitIconPath));
		}

		// Slot i is lit when the enum value minus 1 equals i, so value 1 lights slot 0; a value of
		// 0 lights no slot.
		for (int i = 0; i < m_weekAgainst.Length; i++)
		{
			if(m_weekAgainst[i] != null)
				m_weekAgainst[i].SetActive(i == (int)m_unitEntityData.WeakAgainst - 1);
		}
		if (m_weekAgainstText != null)
			m_weekAgainstText.text = Loc._(m_unitEntityData.WeakAgainstTextID);

		for (int i = 0; i < m_strongAgainst.Length; i++)
		{
			if (m_strongAgainst[i] != null)
				m_strongAgainst[i].SetActive(i == (int)m_unitEntityData.StrongAgainst - 1);
		}
		if (m_strongAgainstText != null)
			m_strongAgainstText.text = Loc._(m_unitEntityData.StrongAgainstTextID);

		// Runs after the matchups are filled and reads the same StrongAgainst value.
		UpdateHealerParams();

		return true;
	}

	/// <summary>
	/// The result of FillValues is discarded here; a failed refill just leaves the earlier contents
	/// on screen.
	/// </summary>
	public override void Refresh()
	{
		FillValues();
	}

	/// <summary>
	/// A unit whose StrongAgainst is None is shown as a healer: the healing icon and label replace
	/// the damage ones, and the rune section copies the same choice.
	/// </summary>
	void UpdateHealerParams()
	{
		if ( m_unitEntityData == null || m_damageImage == null || m_healImage == null || m_damageHealLabel == null )
		{
			return;
		}

		bool isHealer = m_unitEntityData.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None;

		m_damageImage.SetActive(!isHealer);
		m_healImage.SetActive(isHealer);
		m_damageHealLabel.text = isHealer ? Loc._("Icon_Healing") : Loc._("Icon_Damage");

		if ( m_runeDamageHealLabel != null )
		{
			m_runeDamageHealLabel.text = m_damageHealLabel.text;
		}

		m_runeDamageImage?.SetActive(!isHealer);
		m_runeHealImage?.SetActive(isHealer);
	}
	#endregion
	#region Protected methods

	/// <summary>
	/// Loads the prefab at the given asset path under the unit icon position and waits until that
	/// nested coroutine finishes.
	/// </summary>
	IEnumerator Create3DIcon(AssetPath assetPath)
	{
		PhoenixGameFramworkBehavior gameBehaviour = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		yield return StartCoroutine(gameBehaviour.CreatePrefabCoroutine(assetPath, m_unitIconPosition.transform));
	}
	#endregion
	#endregion
	#region Fields

	/// <summary>
	/// Scene-assigned widgets; most uses check for null, so a popup prefab may leave out optional
	/// rows.
	/// </summary>
	[SerializeField]
	private Button m_upgradeButton;
	[SerializeField]
	private Text m_upgradeTime;
	[SerializeField]
	private Text m_upgradeCost;
	[SerializeField]
	private Text m_upgradeToLevelText;
	[SerializeField]
	private Slider m_upgradeHpSlider;
	[SerializeField]
	private Slider m_upgradeDPSSlider;
	[SerializeField]
	private Slider m_upgradeArmorSlider;
	[SerializeField]
	private Slider m_upgradeSquadCostSlider;
	[SerializeField]
	private Slider m_upgradeSquadSizeSlider;
	[SerializeField]
	private Text m_unitName;
	[SerializeField]
	Transform m_unitIconPosition;
	[SerializeField]
	private Text m_unitHp;
	[SerializeField]
	private Text m_unitDamagePerSecond;
	[SerializeField]
	private Text m_unitArmor;
	[SerializeField]
	private Text m_unitLevel;
	[SerializeField]
	private Text m_unitSquadSize;
	[SerializeField]
	private Text m_unitSquadCost;
	[SerializeField]
	private Text m_unlockText;
	[SerializeField]
	private GameObject m_statsPanel;
	[SerializeField]
	private GameObject m_maxLevelPanel;
	[SerializeField]
	private GameObject m_runeIconPrefab;
	[SerializeField]
	private GameObject m_runeIconPlace;
	[SerializeField]
	private GameObject m_runeEquippedPanel;
	[SerializeField]
	private GameObject m_runeNotEquippedPanel;
	[SerializeField]
	private Button m_runeChangeButton;
	[SerializeField]
	private Text m_runeArmorMod;
	[SerializeField]
	private Text m_runeHealthMod;
	[SerializeField]
	private Text m_runeDamageMod;
	[SerializeField]
	private Text m_runeApsMod;
	/// <summary>
	/// Indexed by matchup enum value minus 1; the size set in the inspector replaces these
	/// defaults.
	/// </summary>
	[SerializeField]
	GameObject[] m_strongAgainst = new GameObject[6];
    [SerializeField]
    GameObject[] m_weekAgainst = new GameObject[6];
	[SerializeField]
	private Text m_strongAgainstText;
    [SerializeField]
    private Text m_weekAgainstText;
	/// <summary>
	/// Applied to every image under a button to grey it out when it can't be used.
	/// </summary>
	[SerializeField]
	Material m_grayoutMaterial;
	[SerializeField]
	AudioClip m_clickSound;

	[SerializeField]
	private GameObject m_damageImage;

	[SerializeField]
	private GameObject m_healImage;

	[SerializeField]
	private Text m_damageHealLabel;

	[SerializeField]
	private GameObject m_runeDamageImage;

	[SerializeField]
	private GameObject m_runeHealImage;

	[SerializeField]
	private Text m_runeDamageHealLabel;

	/// <summary>
	/// Set by Initialize, then read by every fill method and click handler.
	/// </summary>
	UnlockEntity m_unitEntity;
	UnitEntityData m_unitEntityData;
	UnitData m_unitData;
	BulletData m_bulletData;
	/// <summary>
	/// Set once the 3D icon coroutine starts and never cleared.
	/// </summary>
	bool m_3DIconInitialized;
	#endregion
}
