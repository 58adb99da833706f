/*
 * Fills a pop-up with the stats of one rune from the player's inventory and offers buttons to
 * equip, boost or disenchant it. Initialize reads the inventory id from the pop-up parameters, or
 * picks one itself, then calls FillValues. FillValues resolves the rune's data, the unit it
 * applies to and that unit's bullet data. It then sets the equip button, special-effect panel,
 * stat bars, XP slider, dust amount and tier colours. SetupBaseStatBars must run before the stat
 * bars are filled, because it swaps which Text and Slider fields those bars write to. Refresh
 * repeats FillValues, and actions are queued as console command lines instead of being applied
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using UnityEngine.EventSystems;
using System;
using System.Collections;
using Phoenix;
using System.Collections.Generic;
using LocalizationKit;

public class UIRuneInfoPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	private Button m_equipBtn;
	[SerializeField]
	private Button m_boostBtn;
	/// <summary>
	/// Seconds that the equip-failure text stays visible after pressing a locked equip button.
	/// </summary>
	[SerializeField]
	private float m_equipFailMessageTime = 3.0f;
	/// <summary>
	/// Added to the button's anchored y to place the label once the rune shows as equipped and the
	/// button image is hidden.
	/// </summary>
	[SerializeField]
	private float m_runeEquippedTextOffset = 130.0f;

	[SerializeField]
	private GameObject m_runeIconPlace;
	[SerializeField]
	private GameObject m_effectPanel;
	[SerializeField]
	private GameObject m_noEffectPanel;
	[SerializeField]
	private Text m_effectName;
	[SerializeField]
	private Text m_effectDescription;
	[SerializeField]
	private Text m_healthStat;
	[SerializeField]
	private Text m_damageStat;
	[SerializeField]
	private Text m_armorStat;
	[SerializeField]
	private Text m_apsStat;
	[SerializeField]
	private Text m_evasionChance;
	[SerializeField]
	private Text m_evasionValue;
	[SerializeField]
	private Text m_criticalChance;
	[SerializeField]
	private Text m_criticalValue;

	/// <summary>
	/// The common and single sets below are alternative targets; SetupBaseStatBars copies one set
	/// into the health, damage, armor and APS fields above.
	/// </summary>
	[SerializeField]
	private Text m_commonHealthStat;
	[SerializeField]
	private Text m_commonDamageStat;
	[SerializeField]
	private Text m_commonArmorStat;
	[SerializeField]
	private Text m_commonApsStat;
	[SerializeField]
	private Text m_singleHealthStat;
	[SerializeField]
	private Text m_singleDamageStat;
	[SerializeField]
	private Text m_singleArmorStat;
	[SerializeField]
	private Text m_singleApsStat;

	[SerializeField]
	private GameObject m_runePrefab;
	[SerializeField]
	private Slider m_upgradeHpSlider;
	[SerializeField]
	private Slider m_upgradeDamageSlider;
	[SerializeField]
	private Slider m_upgradeArmorSlider;
	[SerializeField]
	private Slider m_upgradeApsSlider;
	[SerializeField]
	private Slider m_upgradeEvasionChanceSlider;
	[SerializeField]
	private Slider m_upgradeEvasionValueSlider;
	[SerializeField]
	private Slider m_upgradeCriticalChanceSlider;
	[SerializeField]
	private Slider m_upgradeCriticalValueSlider;

	[SerializeField]
	private Slider m_upgradeCommonHpSlider;
	[SerializeField]
	private Slider m_upgradeCommonDamageSlider;
	[SerializeField]
	private Slider m_upgradeCommonArmorSlider;
	[SerializeField]
	private Slider m_upgradeCommonApsSlider;
	[SerializeField]
	private Slider m_upgradeSingleHpSlider;
	[SerializeField]
	private Slider m_upgradeSingleDamageSlider;
	[SerializeField]
	private Slider m_upgradeSingleArmorSlider;
	[SerializeField]
	private Slider m_upgradeSingleApsSlider;

	[SerializeField]
	private GameObject m_commonBaseStats;
	[SerializeField]
	private GameObject m_uncommonBaseStats;
	[SerializeField]
	private GameObject m_uncommonSingleBaseStats;

	[SerializeField]
	private Slider m_levelXpSlider;
	[SerializeField]
	private Text m_levelXpSliderText;

	[SerializeField]
	private GameObject m_boostPanel;
	[SerializeField]
	private GameObject m_infoPanel;
	/// <summary>
	/// Tier markers; their starting Image colours are saved in m_tierColors so UpdateTierColors can
	/// restore unreached tiers.
	/// </summary>
	[SerializeField]
	private GameObject[] m_tiers;
	[SerializeField]
	private GameObject m_reqText;
	[SerializeField]
	private AudioClip m_runeEquippedSound;

	[SerializeField]
	private Material m_grayoutMaterial;

	[SerializeField]
	private GameObject[] m_damageImage;
	[SerializeField]
	private GameObject[] m_healImage;
	[SerializeField]
	private Text[] m_damageHealLabel;
	[SerializeField]
	private Text[] m_specialUnlockTiers;
	[SerializeField]
	private GameObject m_specialUnlockAtBar;
	[SerializeField]
	private GameObject m_specialNextAtBar;
	[SerializeField]
	private Text m_specialPercent;
	[SerializeField]
	private Text m_specialDuration;
	[SerializeField]
	private Text m_specialCharge;
	[SerializeField]
	private Transform m_specialIcon;
	[SerializeField]
	private Image[] m_specialGreyedImages;

	[SerializeField]
	private Text m_runeDust;

	/// <summary>
	/// Set from the second pop-up parameter; it decides whether the equip button acts or is hidden
	/// or shows the failure message.
	/// </summary>
	private bool m_showEquipButton = true;

	private UnitData m_affectedUnitData;
	private BulletData m_affectedBulletData;
	private UnitEntityData m_affectedUnitEntityData;
	private UnlockEntity m_affectedUnit;
	private Rune m_rune;
	private RuneEntityData m_runeEntity;
	/// <summary>
	/// Rune data from the inventory lookup; the data that FillValues uses for the shown values is
	/// m_leveledRuneData.
	/// </summary>
	private RuneData m_baseRuneData;
	private RuneData m_leveledRuneData;

	private Animator m_runeAnimator;
	private Transform m_runeIcon;

	/// <summary>
	/// A negative value means no rune was given, so Initialize picks one through GetNewestRune.
	/// </summary>
	private int m_runeInventoryId = -1;

	private List<Color> m_tierColors = new List<Color>();

	/// <summary>
	/// Expects popUpInitParams[0] to be an integer rune inventory id and an optional
	/// popUpInitParams[1] equal to "true". Returns false if the id does not parse, if no rune can
	/// be picked, or if FillValues fails.
	/// </summary>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize (popUpManager, popUpInitParams, popupName);

		// parse rune inventory id
		if (!Int32.TryParse (popUpInitParams[0], out m_runeInventoryId))
		{	
		return false;
		}

		// The same flag also chooses which rune GetNewestRune picks: an equipped one when true,
		// the last inventory entry otherwise.
		m_showEquipButton = popUpInitParams.GetLength (0) > 1 && popUpInitParams[1] == "true";

		if (m_runeInventoryId < 0 && !GetNewestRune(m_showEquipButton))
		{
			return false;
		}

		// The pop-up always opens on the boost panel; ToggleInfo swaps it with the info panel.
		m_boostPanel.SetActive(true);
		m_infoPanel.SetActive(false);

		// Colours are captured before FillValues because FillValues ends in UpdateTierColors,
		// which overwrites them.
		for (int i = 0; i < m_tiers.Length; ++i)
		{
			Image image = m_tiers[i].GetComponent<Image>();
			if (image != null)
			{
				m_tierColors.Add(image.color);
			}
		}

		return FillValues ();
	}

	/// <summary>
	/// Colours every tier marker up to and including the current tier green and restores the rest.
	/// For example, with tier 1 the markers at indexes 0 and 1 turn green. Arrays of two or fewer
	/// markers are left untouched.
	/// </summary>
	void UpdateTierColors()
	{
		if (m_tiers.Length <= 2)
		{
			return;
		}

		int tier = m_runeEntity.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager);
		for (int i = 0; i < m_tiers.Length; ++i)
		{
			Image image = m_tiers[i].GetComponent<Image>();
			if (image != null)
			{
				// The tier is zero-based, so tier 0 still greens the first marker.
				if(i <= tier)
					image.color = Color.green;
				else
					image.color = m_tierColors[i];
			}
		}
	}

	/// <summary>
	/// Sets m_runeInventoryId from the player's inventory and returns false only when there is no
	/// game instance or the rune list is empty. With equipped set, it takes the first rune in list
	/// order that the player has equipped; otherwise it takes the last rune in the list.
	/// </summary>
	bool GetNewestRune(bool equipped)
	{
		PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance as PhoenixGame;
		if (game == null)
		{
			return false;
		}

		if (game.Player.Inventory.Runes.Count == 0)
		{
			return false;
		}

		if (equipped)
		{
			for(int i = 0; i < game.Player.Inventory.Runes.Count; ++i)
			{
				int id = game.Player.Inventory.Runes[i].InventoryID;
				if(game.Player.IsRuneEquipped(id))
				{
					m_runeInventoryId = id;
					break;
				}
			}
		}
		else
		{
			m_runeInventoryId = game.Player.Inventory.Runes[game.Player.Inventory.Runes.Count-1].InventoryID;
		}

		return true;
	}

	/// <summary>
	/// Counts how many of the four base stats (health, armor, damage, attacks per second) the rune
	/// changes at its current level or at its top tier. A stat counts when its Mod differs from 1
	/// or its Add differs from 0, so the result is between 0 and 4.
	/// </summary>
	int CountAffectedStats(RuneData maxRuneData)
	{
		int count = 0;
		if (m_leveledRuneData.HpMod != 1 || m_leveledRuneData.HpAdd != 0 ||  maxRuneData.HpMod != 1 || maxRuneData.HpAdd != 0)
			count++;
		if (m_leveledRuneData.ArmorMod != 1 || m_leveledRuneData.ArmorAdd != 0 || maxRuneData.ArmorMod != 1 || maxRuneData.ArmorAdd != 0)
			count++;
		if (m_leveledRuneData.DamageMod != 1 || m_leveledRuneData.DamageAdd != 0 || maxRuneData.DamageMod != 1 || maxRuneData.DamageAdd != 0)
			count++;
		if (m_leveledRuneData.AttacksPerSecondMod != 1 || m_leveledRuneData.AttacksPerSecondAdd != 0 || maxRuneData.AttacksPerSecondMod != 1 || maxRuneData.AttacksPerSecondAdd != 0)
			count++;

		return count;
	}

	/// <summary>
	/// Looks only at the top-tier data and reports whether any critical or evasion multiplier
	/// differs from 1 or any add differs from 0.
	/// </summary>
	bool EvadeOrCriticalAffected(RuneData maxRuneData)
	{
		return maxRuneData.CriticalValueMul != 1 || maxRuneData.CriticalValueAdd != 0 || maxRuneData.CriticalChanceMul != 1 || maxRuneData.CriticalChanceAdd != 0 ||
			maxRuneData.EvadeChanceMul != 1 || maxRuneData.EvadeChanceAdd != 0 || maxRuneData.EvadeDamageFactorMul != 1 || maxRuneData.EvadeDamageFactorAdd != 0;
	}

	/// <summary>
	/// Picks one of three layouts. The common layout is used for common runes, or for runes that
	/// change fewer than three base stats and no critical or evasion value. The single layout is
	/// used when exactly one base stat changes. The uncommon layout is used otherwise. Example: an
	/// uncommon rune changing only health plus critical chance counts 1 and is not common, so it
	/// gets the single layout.
	/// </summary>
	void SetupBaseStatBars(RuneEntityData red, RuneData maxRuneData)
	{
		int affected = CountAffectedStats(maxRuneData);
		if (red.Rarity == RuneRarity.Common || (affected < 3 && !EvadeOrCriticalAffected(maxRuneData)))
		{
			if (m_commonBaseStats != null)
			{
				m_commonBaseStats.SetActive(true);
			}
			if (m_uncommonBaseStats != null)
			{
				m_uncommonBaseStats.SetActive(false);
			}
			
			if (m_uncommonSingleBaseStats != null)
			{
				m_uncommonSingleBaseStats.SetActive(false);
			}
			// Overwrites the serialized references, so the bar code in FillValues and later
			// Refresh calls write into the common set.
			m_upgradeHpSlider = m_upgradeCommonHpSlider;
			m_upgradeDamageSlider = m_upgradeCommonDamageSlider;
			m_upgradeArmorSlider = m_upgradeCommonArmorSlider;
			m_upgradeApsSlider = m_upgradeCommonApsSlider;
			
			m_healthStat = m_commonHealthStat;
			m_damageStat = m_commonDamageStat;
			m_armorStat = m_commonArmorStat;
			m_apsStat = m_commonApsStat;
		}
		else
		{
			if (m_commonBaseStats != null)
			{
				m_commonBaseStats.SetActive(false);
			}
			
			if(affected == 1)
			{
				if (m_uncommonBaseStats != null)
				{
					m_uncommonBaseStats.SetActive(false);
				}
				if (m_uncommonSingleBaseStats != null)
				{
					m_uncommonSingleBaseStats.SetActive(true);
				}
				m_healthStat = m_singleHealthStat;
				m_damageStat = m_singleDamageStat;
				m_armorStat = m_singleArmorStat;
				m_apsStat = m_singleApsStat;
				
				m_upgradeHpSlider = m_upgradeSingleHpSlider;
				m_upgradeDamageSlider = m_upgradeSingleDamageSlider;
				m_upgradeArmorSlider = m_upgradeSingleArmorSlider;
				m_upgradeApsSlider = m_upgradeSingleApsSlider;
			}
			else
			{
				// In this branch the health, damage, armor and APS fields keep their current
				// targets and are not reassigned.
				if (m_uncommonBaseStats != null)
				{
					m_uncommonBaseStats.SetActive(true);
				}
				if (m_uncommonSingleBaseStats != null)
				{
					m_uncommonSingleBaseStats.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Queues "g_runeEquip unit &lt;unit entity id&gt; &lt;inventory id&gt;", shows the button in
	/// its equipped state and plays the equip sound. It then triggers "equip" on the Animator under
	/// the icon's "Icon3D" child. The animator is looked up once and cached; m_runeIcon must
	/// already be set by FillValues.
	/// </summary>
	void EquipRune()
	{
		PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance as PhoenixGame;

		// run console command for equip the rune
		game.CommandsManager.QueueCommandLine("g_runeEquip unit " + m_affectedUnitEntityData.ID + " " + m_runeInventoryId.ToString(),null);

		ShowEquipButton(false, true);

		UIBehaviour.Instance.PlaySound(m_runeEquippedSound, 1f);

		if(m_runeAnimator == null)
		{
			m_runeAnimator = m_runeIcon.FindChild("Icon3D")?.GetComponentInChildren<Animator>();
		}
		if(m_runeAnimator != null)
		{
			m_runeAnimator.SetTrigger("equip");
		}
	}

	/// <summary>
	/// canEquip true makes the button equip on click, and it is interactable unless already
	/// equipped. canEquip false with equipped false paints the label red, and a click shows the
	/// requirement text instead. canEquip false with equipped true disables the button.
	/// </summary>
	void ShowEquipButton(bool canEquip, bool equipped)
	{
		if (m_equipBtn == null)
		{
			return;
		}

		Text text = m_equipBtn.GetComponentInChildren<Text>();
		if(text != null)
		{
			if(equipped)
			{
				text.text = Loc._("Label_Equiped");
			}
			else
			{
				text.text = Loc._("Button_Equip");
			}
		}

		Text btnText = m_equipBtn.GetComponentInChildren<Text>();
		if (canEquip)
		{
			m_equipBtn.interactable = !equipped;
			if(btnText != null)
				btnText.color = Color.white;
			// Listeners are cleared before adding so repeated Refresh calls do not stack several
			// handlers on one click.
			m_equipBtn.onClick.RemoveAllListeners();
			m_equipBtn.onClick.AddListener(EquipRune);
		}
		else if(!equipped)
		{
			if(btnText != null)
				btnText.color = Color.red;
			m_equipBtn.onClick.RemoveAllListeners();
			m_equipBtn.onClick.AddListener( () => { StartCoroutine(ShowRuneEquipFail(m_equipFailMessageTime)); } );
		}
		else
		{
			m_equipBtn.interactable = false;
		}

		// An equipped rune turns the button into a plain label: the background image is hidden and
		// the text moves up by m_runeEquippedTextOffset relative to the button's own y.
		if (equipped)
		{
			Image img = m_equipBtn.GetComponent<Image> ();
			if (img != null) 
			{
				img.enabled = false;	
			}

			RectTransform buttonRT = m_equipBtn.transform.GetComponent<RectTransform>();
			if (buttonRT != null)
			{
				RectTransform textRT = btnText.GetComponent<RectTransform> ();
				textRT.anchoredPosition = new Vector2 (textRT.anchoredPosition.x, buttonRT.anchoredPosition.y + m_runeEquippedTextOffset);
			}
		}

		m_equipBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shows the requirement text for t seconds and then hides it again; it does nothing when no
	/// text object is assigned.
	/// </summary>
	IEnumerator ShowRuneEquipFail(float t)
	{
		if(m_reqText == null)
		{
			yield break;
		}

		m_reqText.SetActive (true);
		yield return new WaitForSeconds (t);
		m_reqText.SetActive (false);
	}

	/// <summary>
	/// A tier of 0 or more shows the parent of the tier labels and only the label at that index. It
	/// also shows either the "unlock at" bar (locked) or the "next at" bar (not locked). A negative
	/// tier hides the labels and both bars. Nothing happens when there are no labels.
	/// </summary>
	void SpecialSetupTier(int tier, bool locked)
	{
		if(m_specialUnlockTiers.Length == 0)
			return;
		if(tier >= 0)
		{
			m_specialUnlockTiers[0].transform.parent.gameObject.SetActive( true );
			for(int i = 0; i < m_specialUnlockTiers.Length; ++i)
			{
				m_specialUnlockTiers[ i ].gameObject.SetActive( tier == i );
			}
			if(m_specialUnlockAtBar != null)
				m_specialUnlockAtBar.SetActive( locked );
			if(m_specialNextAtBar != null)
				m_specialNextAtBar.SetActive( !locked );
		}
		else
		{
			m_specialUnlockTiers[0].transform.parent.gameObject.SetActive( false );
			if(m_specialUnlockAtBar != null)
				m_specialUnlockAtBar.SetActive( false );
			if(m_specialNextAtBar != null)
				m_specialNextAtBar.SetActive( false );
		}
	}
	/// <summary>
	/// Writes the special buff's percentage, lifetime and the rune's recharge time, wrapped in one
	/// rich-text colour when available and another when not. Unavailable effects also get the
	/// grey-out material on their images; setting the material to null restores the default.
	/// </summary>
	void SpecialSetupStats(RuneData runeData, bool available)
	{
		if(runeData == null)
			return;
		BuffData buffData = PhoenixGame.BuffsDataManager.FindDataByID(runeData.SpecialBuff);
		string startColor = available ? "<color=#8aff00>" : "<color=#8a8a8a>";
		if(m_specialPercent != null)
			m_specialPercent.text = startColor + "+" + buffData.GuessValueChangePercentage() + "%</color>";
		if(m_specialDuration != null)
			m_specialDuration.text = startColor + buffData.Lifetime + "s</color>";
		if(m_specialCharge != null)
			m_specialCharge.text = startColor + runeData.SpecialRechargeTime + "s</color>";
		for(int i = 0; i < m_specialGreyedImages.Length; ++i)
		{
			m_specialGreyedImages[ i ].material = available ? null : m_grayoutMaterial;
		}
	}
	/// <summary>
	/// Returns the rune data stored for the given zero-based tier, or null for runes without a
	/// special behaviour, which makes SpecialSetupStats return at once.
	/// </summary>
	RuneData SpecialGetRuneorTier(int tier)
	{
		if(m_runeEntity == null || !m_runeEntity.SpecialBehaviour)
			return null;
		return PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tiers[tier]);
	}

	/// <summary>
	/// Returns false when the rune or its first- or top-tier data cannot be found. On success it
	/// rebuilds every part of the pop-up from the current inventory state, which is why Refresh can
	/// simply call it again.
	/// </summary>
	bool FillValues()
	{
		SetTitle (Loc._("Title_RuneInfo"));

		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// The last argument differs between the two lookups: false here fills m_baseRuneData, and
		// true below fills m_leveledRuneData, which the displayed values use.
		if (!game.Player.GetRuneDatasFromInventoryID(m_runeInventoryId, out m_rune, out m_runeEntity, out m_baseRuneData, false))
		{
			return false;
		}

		m_affectedUnit = game.Player.GetUnitEntityByDatabaseID(m_runeEntity.UnitEntity);
		m_affectedUnitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_runeEntity.UnitEntity);
		// The rune's UnitLevel is used as a one-based index into the unit entity's level list to
		// pick the unit data whose stats the rune modifies.
		m_affectedUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_affectedUnitEntityData.Levels[m_runeEntity.UnitLevel-1]);
		m_affectedBulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_affectedUnitData.Bullet);

		if (!game.Player.GetRuneDatasFromRune(m_rune, out m_runeEntity, out m_leveledRuneData, true))
		{
			return false;
		}

		// Viewing a rune clears its "new" flag through a queued command rather than changing the
		// rune directly.
		if(m_rune.New)
		{
			game.CommandsManager.QueueCommandLine(string.Format("g_runeSetNewStatus {0} false", m_runeInventoryId), null);
		}

		// equip button setup
		if(m_runeEntity.ApplyableTo != RuneEntityData.Applyability.Spells)
		{ 
			// For unit runes, canEquip compares Level+1 against the required level. For example, a
			// unit at Level 2 can equip a rune with UnitLevel 3, because 2+1 >= 3.
			if (game.Player.GetUnitWithRuneEquipped(m_runeInventoryId) == null)
			{
				if(m_equipBtn != null)
				{
					// When the pop-up was opened with the "true" flag, an unequipped rune gets the
					// non-equippable state.
					if (m_showEquipButton)
					{
						ShowEquipButton (false, false);
					}
					else
					{
						ShowEquipButton(m_affectedUnit.Level+1 >= m_runeEntity.UnitLevel, false);
					}
				}
			}
			else
			{
				ShowEquipButton(m_affectedUnit.Level+1 >= m_runeEntity.UnitLevel, true);
			}
		}
		else
		{
			// rune is spell -> different info
			if (game.Player.GetSpellWithRuneEquipped(m_runeInventoryId) == null)
			{
				if(m_equipBtn != null)
				{
					if (m_showEquipButton)
					{
						m_equipBtn.gameObject.SetActive(false);
					}
					else
					{
						m_equipBtn.onClick.RemoveAllListeners();
						m_equipBtn.onClick.AddListener(() => { game.CommandsManager.QueueCommandLine("g_pushPopUp spellToEquip " + m_runeInventoryId.ToString(),null); } );
					}
				}
			}
		}

		// Every Text under the requirement object, including inactive ones, is filled with the
		// unit's localized name and required level.
		if(m_reqText != null)
		{
			foreach (Text text in m_reqText.GetComponentsInChildren<Text>(true))
			{
				text.text = string.Format (Loc._("Label_RuneEquipFail"), 
					Loc._(m_affectedUnitEntityData.DisplayNameId),
					m_runeEntity.UnitLevel.ToString());
			}
		}

		if(m_boostBtn != null)
		{
			// Boosting is allowed only while the rune's tier is 0 or 1; the button is greyed out
			// at tier 2 and above.
			m_boostBtn.interactable = m_runeEntity.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager) < 2;
			m_boostBtn.onClick.RemoveAllListeners();
			m_boostBtn.onClick.AddListener(() => { game.CommandsManager.QueueCommandLine("g_pushPopUp boostRune " + m_runeInventoryId.ToString(),null); } );
			m_boostBtn.targetGraphic.material = m_boostBtn.interactable ? null : m_grayoutMaterial;
		}

		if (m_runeIconPlace != null)
		{
            GameObject go = null;

            // An existing child icon is reused so that Refresh does not instantiate a second rune
            // icon.
            if ( m_runeIconPlace.transform.childCount > 0 )
            {
                go = m_runeIconPlace.transform.GetChild( 0 ).gameObject;
            }
            else
            {
                go = Instantiate( m_runePrefab );
                if ( go != null )
                {
                    go.transform.SetParent( m_runeIconPlace.transform, false );
                }
            }

            m_runeIcon = go.transform;

            var runeBehaviour = go.GetComponent<UIRuneIconBehaviour>();
            if ( runeBehaviour != null )
            {
                runeBehaviour.UpdateGraphics( m_rune.InventoryID, true, true );
            }

			var runeBuilderBehav = go.GetComponent<UIRuneBuilderBehaviour>();
			if(runeBuilderBehav != null)
			{
				runeBuilderBehav.Rebuild(m_runeEntity);
			}
		}

		if (m_effectPanel != null)
		{
			// Special runes unlock their effect at EffectTier, which is one-based, while tier is
			// zero-based. For example, with EffectTier 2: at tier 0 the stats of tier index 1 show
			// greyed and marked "unlock at" that tier. At tier 1 the stats show as available and
			// tier 2 shows as next. At tier 2 the tier labels are hidden.
			if(m_runeEntity.SpecialBehaviour)
			{
				// Indicate current unlocked tier
				int tier = m_runeEntity.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager);

				// Effect
				if ( m_effectName != null )
				{
					m_effectName.text = Loc._(m_runeEntity.EffectNameId);
				}
				if (m_effectDescription != null)
				{
					m_effectDescription.text = Loc._(m_runeEntity.EffectDescriptionId);
				}
				// Locking
				if(tier >= m_runeEntity.EffectTier-1)
				{	// Unlocked special buff min tier or higher
					if(tier < 2)
						// Next unlockable tier
						SpecialSetupTier( tier+1, false );
					else
						// All unlocked already
						SpecialSetupTier(-1, false );
					SpecialSetupStats( SpecialGetRuneorTier(tier), true );
				}
				else
				{	// The unlock tier of buff is higher than current tier
					SpecialSetupStats( SpecialGetRuneorTier(m_runeEntity.EffectTier-1), false);
					SpecialSetupTier( m_runeEntity.EffectTier-1, true );
				}
				if(m_specialIcon != null)
				{
					StartCoroutine( SetupIconCoroutine( m_runeEntity.EffectIconPath, m_specialIcon ) );
				}
			}
			else
			{
				if (m_noEffectPanel != null)
				{
					m_noEffectPanel.SetActive(true);
				}
				m_effectPanel.SetActive(false);
			}
		}

		// Top and first tier data bound the stat bars. The first tier is used only for the lower
		// end of the evasion chance bar.
		RuneData maxRuneData = PhoenixGame.RuneManager.FindDataByID (m_runeEntity.Tiers [m_runeEntity.MaxTiers - 1]);
		if (maxRuneData == null)
		{
			return false;
		}

		RuneData minRuneData = PhoenixGame.RuneManager.FindDataByID (m_runeEntity.Tiers [0]);
		if (minRuneData == null)
		{
			return false;
		}

		// Must run before the bars below, since it decides which Text and Slider fields they write
		// into.
		SetupBaseStatBars(m_runeEntity, maxRuneData);

		// set up hp bar
		if (m_leveledRuneData.HpMod != 1 || m_leveledRuneData.HpAdd != 0 || maxRuneData.HpMod != 1 || maxRuneData.HpAdd != 0)
		{
            // The row to show or hide is the slider's grandparent, not the slider itself.
            m_upgradeHpSlider.transform.parent.parent.gameObject.SetActive( true );

			// Mod and Add are summed into one multiplier. For example, unit Health 200 with HpMod
			// 1.1 and HpAdd 0 gives value 1.1, so the label shows round(220) - 200 = 20, the bonus
			// only.
			float value = m_leveledRuneData.HpMod + m_leveledRuneData.HpAdd;
			float max = maxRuneData.HpMod + maxRuneData.HpAdd;

			if (m_healthStat != null)
			{
                int unitHealth = Mathf.RoundToInt(m_affectedUnitData.Health);
                int runeHealth = Mathf.RoundToInt(value * m_affectedUnitData.Health) - unitHealth;
				UIBehaviour.UpdateFieldValues(m_healthStat,true, 0.0f, runeHealth,false,true,false,false,true,true);
			}

			// The bar runs from 0 to the top-tier multiplier, with the current multiplier as its
			// value.
			UIBehaviour.SetupUpgradeBar(m_upgradeHpSlider,0.0f,value, value, max);
		}
		else
		{
            m_upgradeHpSlider.transform.parent.parent.gameObject.SetActive( false );
		}

		// set up armor bar
		if (m_leveledRuneData.ArmorMod != 1 || m_leveledRuneData.ArmorAdd != 0 || maxRuneData.ArmorMod != 1 || maxRuneData.ArmorAdd != 0)
		{
            m_upgradeArmorSlider.transform.parent.parent.gameObject.SetActive( true );

			float value = m_leveledRuneData.ArmorMod + m_leveledRuneData.ArmorAdd;
			float max = maxRuneData.ArmorMod + maxRuneData.ArmorAdd;

			if(m_armorStat != null)
			{
                // Like health, armour shows only the bonus above the unit's own value.
                int runeArmor = Mathf.RoundToInt(value * m_affectedUnitData.Armor) - Mathf.RoundToInt(m_affectedUnitData.Armor);
                UIBehaviour.UpdateFieldValues(m_armorStat,true, 0.0f, runeArmor,false,true,false,false,true,true);
			}

			UIBehaviour.SetupUpgradeBar(m_upgradeArmorSlider,0.0f,value, value, max);
		}
		else
		{
            m_upgradeArmorSlider.transform.parent.parent.gameObject.SetActive( false );
		}

		// set up damage bar
		if (m_leveledRuneData.DamageMod != 1 || m_leveledRuneData.DamageAdd != 0 || maxRuneData.DamageMod != 1 || maxRuneData.DamageAdd != 0)
		{
			m_upgradeDamageSlider.transform.parent.parent.gameObject.SetActive( true );

			float value = m_leveledRuneData.DamageMod + m_leveledRuneData.DamageAdd;
			float max = maxRuneData.DamageMod + maxRuneData.DamageAdd;

			if(m_damageStat != null)
			{
				int unitDMG = Mathf.RoundToInt(m_affectedBulletData.Damage);
				// Damage comes from the unit's bullet data, not the unit data. With bullet damage
				// 40 and value 1.25 the label shows 50 - 40 = 10.
				int runeDmg = Mathf.RoundToInt(value * m_affectedBulletData.Damage) - unitDMG;
                UIBehaviour.UpdateFieldValues(m_damageStat,true, 0.0f, runeDmg,false,true,false,false,true,true);
			}

			UIBehaviour.SetupUpgradeBar(m_upgradeDamageSlider,0.0f,value,value,max);
		}
		else
		{
			m_upgradeDamageSlider.transform.parent.parent.gameObject.SetActive( false );
		}

		// set up aps bar
		if (m_leveledRuneData.AttacksPerSecondMod != 1 || m_leveledRuneData.AttacksPerSecondAdd != 0 || maxRuneData.AttacksPerSecondMod != 1 || maxRuneData.AttacksPerSecondAdd != 0)
		{
			m_upgradeApsSlider.transform.parent.parent.gameObject.SetActive( true );

			float value = m_leveledRuneData.AttacksPerSecondMod + m_leveledRuneData.AttacksPerSecondAdd;
			float max = maxRuneData.AttacksPerSecondMod + maxRuneData.AttacksPerSecondAdd;

			if(m_apsStat != null)
			{
				float unitAPS = m_affectedUnitData.AttacksPerSecond;
				// Unlike health, armor and damage this is not rounded. With 2.0 attacks per second
				// and value 1.25 the bonus is 0.5.
				float runeAPS = value * unitAPS - unitAPS;
				UIBehaviour.UpdateFieldValues (m_apsStat, true, 0.0f, runeAPS, false, true, false, false, true, true);
			}

			UIBehaviour.SetupUpgradeBar(m_upgradeApsSlider,0.0f,value,value,max);
		}
		else
		{
			m_upgradeApsSlider.transform.parent.parent.gameObject.SetActive( false );
		}

		// Critical chance
		// Critical value


		if (m_leveledRuneData.CriticalValueMul != 1 || m_leveledRuneData.CriticalValueAdd != 0 || maxRuneData.CriticalValueMul != 1 || maxRuneData.CriticalValueAdd != 0 ||
			m_leveledRuneData.CriticalChanceMul != 1 || m_leveledRuneData.CriticalChanceAdd != 0 || maxRuneData.CriticalChanceMul != 1 || maxRuneData.CriticalChanceAdd != 0) 
		{	
			m_upgradeCriticalChanceSlider.transform.parent.parent.gameObject.SetActive (true);
			m_upgradeCriticalValueSlider.transform.parent.parent.gameObject.SetActive (true);

			float criticalChanceBase = m_affectedBulletData.CriticalChance;
			// Critical chance applies Mul then Add to the bullet's base chance. For example, base
			// 0.1 with Mul 1 and Add 0.05 gives 0.15, shown as "15.00%".
			float criticalChanceValue = m_leveledRuneData.CriticalChanceMul * criticalChanceBase + m_leveledRuneData.CriticalChanceAdd;
			float criticalChanceMax = maxRuneData.CriticalChanceMul * criticalChanceBase + maxRuneData.CriticalChanceAdd;

			// The bar is shifted by the base chance so that it starts at 0 and shows only the
			// rune's gain, 0.05 in the example.
			float criticalChancefinalBase = criticalChanceBase - criticalChanceBase;
			float criticalChancefinalValue = criticalChanceValue - criticalChanceBase;
			float criticalChancefinalMax = criticalChanceMax - criticalChanceBase;

			UIBehaviour.SetupUpgradeBar(m_upgradeCriticalChanceSlider,criticalChancefinalBase,criticalChancefinalValue, criticalChancefinalValue, criticalChancefinalMax);

			if (m_criticalChance != null)
			{
				m_criticalChance.text = string.Format("{0:0.00}%", criticalChanceValue * 100f);
			}

			float criticalValueBase = m_affectedBulletData.CriticalHitValueMul;
			// Critical value works the same way on the bullet's critical multiplier. For example,
			// 1.5 with Add 0.2 gives 1.7, and the label receives 0.7 to format as a percentage.
			float criticalValue = m_leveledRuneData.CriticalValueMul * criticalValueBase + m_leveledRuneData.CriticalValueAdd;
			float criticalValueMax = maxRuneData.CriticalValueMul * criticalValueBase + maxRuneData.CriticalValueAdd;

			float criticalValuefinalBase = criticalValueBase - m_affectedBulletData.CriticalHitValueMul;
			float criticalValuefinalValue = criticalValue - m_affectedBulletData.CriticalHitValueMul;
			float criticalValuefinalMax = criticalValueMax - m_affectedBulletData.CriticalHitValueMul;

			UIBehaviour.SetupUpgradeBar(m_upgradeCriticalValueSlider,criticalValuefinalBase,criticalValuefinalValue, criticalValuefinalValue, criticalValuefinalMax);

			if (m_criticalValue != null)
			{
				m_criticalValue.text = UIBehaviour.FactorToPercentageString(criticalValue-1f,true,true);
			}

		} 
		else
		{
			m_upgradeCriticalValueSlider.transform.parent.parent.gameObject.SetActive (false);
			m_upgradeCriticalChanceSlider.transform.parent.parent.gameObject.SetActive (false);
		}

		// Evasion chance
		// Evasion power

		if (m_leveledRuneData.EvadeChanceMul != 1 ||
		    m_leveledRuneData.EvadeChanceAdd != 0 ||
		    maxRuneData.EvadeChanceMul != 1 ||
		    maxRuneData.EvadeChanceAdd != 0 ||
		    m_leveledRuneData.EvadeDamageFactorMul != 1 ||
		    m_leveledRuneData.EvadeDamageFactorAdd != 0 ||
		    maxRuneData.EvadeDamageFactorMul != 1 ||
		    maxRuneData.EvadeDamageFactorAdd != 0)
		{
			m_upgradeEvasionChanceSlider.transform.parent.parent.gameObject.SetActive (true);
			m_upgradeEvasionValueSlider.transform.parent.parent.gameObject.SetActive (true);

			// EvadeDamageFactor.

			float evadeDamageFactor = m_affectedUnitData.EvadeDamageFactor;
			
			float evadeDamageFactorMul = m_leveledRuneData.EvadeDamageFactorMul;
			float evadeDamageFactorAdd = m_leveledRuneData.EvadeDamageFactorAdd;
			// The evade damage factor is the share of damage still taken when evading, so a lower
			// value is better.
			float evadeDamageFactorValue = evadeDamageFactorMul * evadeDamageFactor + evadeDamageFactorAdd;
			
			float evadeDamageFactorMulMax = maxRuneData.EvadeDamageFactorMul;
			float evadeDamageFactorAddMax = maxRuneData.EvadeDamageFactorAdd;
			float evadeDamageFactorMax = evadeDamageFactorMulMax * evadeDamageFactor + evadeDamageFactorAddMax;

			// actual damage needs to be inverted
			float evadeDamageFactorValue2 = (1.0f - evadeDamageFactorValue) / (1.0f - evadeDamageFactorMax);

			UIBehaviour.SetupUpgradeBar(m_upgradeEvasionValueSlider, 0.0f, evadeDamageFactorValue2, evadeDamageFactorValue2, 1.0f);
			if(m_evasionValue != null)
			{
				m_evasionValue.text = UIBehaviour.FactorToPercentageString(1f - evadeDamageFactorValue,false,true);
			}

			// EvadeChance.
			
			float evadeChance = m_affectedUnitData.EvadeChance;
			
			float minEvadeChanceMul = minRuneData.EvadeChanceMul;
			float minEvadeChanceAdd = minRuneData.EvadeChanceAdd;
			float minEvadeChanceValue = minEvadeChanceMul * evadeChance + minEvadeChanceAdd;
			
			float evadeChanceMul = m_leveledRuneData.EvadeChanceMul;
			float evadeChanceAdd = m_leveledRuneData.EvadeChanceAdd;
			float evadeChanceValue = evadeChanceMul * evadeChance + evadeChanceAdd;
			
			float evadeChanceMulMax = maxRuneData.EvadeChanceMul;
			float evadeChanceAddMax = maxRuneData.EvadeChanceAdd;
			float evadeChanceMax = evadeChanceMulMax * evadeChance + evadeChanceAddMax;
			
			// The chance bar is normalized to the top tier, with its base at the first tier. For
			// example, base 0.1 with Mul 1, 1.5 and 2 for first, current and top tier gives 0.15 /
			// 0.2 = 0.75 as value and 0.1 / 0.2 = 0.5 as base.
			float evadeChanceValue2 = evadeChanceValue / evadeChanceMax;
			float evadeChanceValue3 = minEvadeChanceValue / evadeChanceMax;

			UIBehaviour.SetupUpgradeBar(m_upgradeEvasionChanceSlider, evadeChanceValue3, evadeChanceValue2, evadeChanceValue2, 1.0f);

			if(m_evasionChance != null)
			{
				m_evasionChance.text = string.Format("{0:0.00}%", evadeChanceValue * 100f);
			}
		}
		else
		{
			m_upgradeEvasionChanceSlider.transform.parent.parent.gameObject.SetActive (false);
			m_upgradeEvasionValueSlider.transform.parent.parent.gameObject.SetActive (false);
		}

		// Level slider

		if (m_levelXpSlider != null)
		{
			// While this check passes, the bar runs from 0 XP to the top tier's MinXp and shows
			// the rune's XP; otherwise it is drawn full.
			if (m_runeEntity != null && m_rune != null && maxRuneData != null && m_runeEntity.MaxTiers > m_runeEntity.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager))
			{
				m_levelXpSlider.minValue = 0;
				m_levelXpSlider.maxValue = maxRuneData.MinXp;
				m_levelXpSlider.value = m_rune.Xp;

				if(m_levelXpSliderText != null)
				{
					m_levelXpSliderText.text = m_rune.Xp + " XP";
				}
			}
			else
			{
				m_levelXpSlider.minValue = 0;
				m_levelXpSlider.maxValue = 1;
				m_levelXpSlider.value = 1;
			}
		}

		if (m_runeDust != null)
		{
			// The dust amount comes from the game data, based on the rune, its entity data and its
			// leveled data.
			m_runeDust.text = PhoenixGame.CurrentGameData.GetRuneDustAmount(m_rune, m_runeEntity, m_leveledRuneData).ToString();
		}

		UpdateTierColors ();

        // A unit whose StrongAgainst is None counts as a healer; when the entity data is null the
        // comparison is false and the damage look is used.
        SetupHealing( m_affectedUnitEntityData?.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None );

        return true;
	}

	/// <summary>
	/// Waits until the effect icon prefab has been created under the container, then makes its
	/// first Image clickable, adding a Button if it has none. A click opens the unit selection
	/// pop-up for this rune.
	/// </summary>
	IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
	{
		PhoenixGameFramworkBehavior pgfb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

		yield return StartCoroutine(pgfb.CreatePrefabCoroutine(
			assetPath,
			iconContainer,
			null));
		
		if(iconContainer != null)
		{
			Image img = iconContainer.GetComponentInChildren<Image>();
			if(img != null)
			{
				Button btn = img.GetComponent<Button>();
				if (btn == null)
				{
					btn = img.gameObject.AddComponent<Button>();
				}

				btn.onClick.RemoveAllListeners();
				btn.onClick.AddListener( () => { PushEquipPopUp(); });
			}
		}		
	}

	public void PushEquipPopUp ()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		game.CommandsManager.QueueCommandLine("g_pushPopUp unitToEquip " + m_runeInventoryId.ToString(),null);
	}

	/// <summary>
	/// Rebuilds the whole pop-up, re-reading the rune from the inventory, for example after an
	/// equip or boost command has run.
	/// </summary>
	public override void Refresh ()
	{
		FillValues ();
	}

	/// <summary>
	/// Swaps which of the boost and info panels is active.
	/// </summary>
	public void ToggleInfo()
	{
		if (m_boostPanel.activeSelf)
		{
			m_boostPanel.SetActive(false);
			m_infoPanel.SetActive(true);
		}
		else
		{
			m_boostPanel.SetActive(true);
			m_infoPanel.SetActive(false);
		}
	}

	/// <summary>
	/// Only opens a confirmation pop-up for this rune; nothing is removed here.
	/// </summary>
	public void OnButtonDisenchance()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		game.CommandsManager.QueueCommandLine("g_pushPopUp disenchanceConfirm " + m_runeInventoryId.ToString(),null);
	}

    /// <summary>
    /// Toggles damage versus healing icons and labels per index. The loop runs over m_damageImage,
    /// so m_healImage and m_damageHealLabel need at least as many entries. Null entries in the
    /// image arrays are skipped.
    /// </summary>
    void SetupHealing( bool isHealer )
    {
        if ( m_damageImage == null ||
             m_healImage == null ||
             m_damageHealLabel == null )
        {
            return;
        }

        for ( int i = 0; i < m_damageImage.Length; ++i )
        {
            m_damageImage[ i ]?.SetActive( !isHealer );
            m_healImage[ i ]?.SetActive( isHealer );
			if(m_damageHealLabel[i] != null)
				m_damageHealLabel[ i ].text = isHealer ? LocalizationKit.Loc._("Icon_Healing") : LocalizationKit.Loc._("Icon_Damage");
        }
    }
}
