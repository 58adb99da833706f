/*
 * Builds the spell information pop-up for the spell found at a menu column and row, given as the
 * first two pop-up parameters. Initialize scans the spell entity table for that position, resolves
 * the player's entity, entity data and level data into three shared fields, then calls FillValues.
 * FillValues reads those fields to fill each stat row, hides rows that don't apply, and stacks the
 * visible rows in order with PositionStat. Refresh runs FillValues again on the same fields, so
 * Initialize must have succeeded first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;


/// <summary>
/// Spell description pop up window.
/// </summary>
public class UISpellDescriptionPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Class name text.
    /// </summary>
    [SerializeField]
    private Text m_class = null;

    /// <summary>
    /// Icons indexed by spell category; only the one whose index equals the category is left
    /// active.
    /// </summary>
    [SerializeField]
    private Image[] m_classIcons = null;

    /// <summary>
    /// Health text.
    /// </summary>
    [SerializeField]
    private Text m_health = null;
    
	/// <summary>
	/// Damage text.
	/// </summary>
	[SerializeField]
	private Text m_damage = null;
    
	/// <summary>
	/// Armor text.
	/// </summary>
	[SerializeField]
	private Text m_armor = null;   
    
	/// <summary>
	/// Duration text.
	/// </summary>
	[SerializeField]
	private Text m_duration = null;
    
	/// <summary>
	/// Level text.
	/// </summary>
	[SerializeField]
	private Text m_level = null;

    /// <summary>
    /// Range text.
    /// </summary>
    [SerializeField]
    private Text m_range = null;
    
	/// <summary>
	/// Mana cost text.
	/// </summary>
	[SerializeField]
	private Text m_manaCost = null;

    /// <summary>
    /// Extra speed row, filled from the spell's "ExtraSpeed" custom float property.
    /// </summary>
    [SerializeField]
    private Text m_extraSpeed = null;

    [SerializeField]
    private Text m_extraDamage = null;

    /// <summary>
    /// Stun duration row; the stored value is divided by 1000 before being shown in seconds.
    /// </summary>
    [SerializeField]
    private Text m_stunDuration = null;

    [SerializeField]
    private Text m_antiArmorDuration = null;
           
	/// <summary>
	/// Name text.
	/// </summary>
	[SerializeField]
	private Text m_name = null;

	/// <summary>
	/// Description text.
	/// </summary>
	[SerializeField]
	private Text m_description = null;    
    
    /// <summary>
    /// Spell icon position.
    /// </summary>
    [SerializeField]
    private Transform m_spellIconPosition = null;

    /// <summary>
    /// Height difference betweeen text statistics.
    /// </summary>
    [SerializeField]
    private float m_yStatSpace = 100.0f;
    
    /// <summary>
    /// Y position of the first visible stat row; each later row sits m_yStatSpace lower.
    /// </summary>
    [SerializeField]
    private float m_yStatInitialPos = 0.0f;

    /// <summary>
    /// Frame colours indexed by spell category; a category beyond the array's end leaves the frame
    /// colour unchanged.
    /// </summary>
    [SerializeField]
    private Color[] m_spellCategoryColors = null;
        
    [SerializeField]
    private Image m_frame = null;

    /// <summary>
    /// Healing text.
    /// </summary>
    [SerializeField]
    private Text m_healing = null;

    /// <summary>
    /// Resolved by Initialize and read by FillValues and Refresh.
    /// </summary>
    private UnlockEntity m_spellEntity = null;
    private SpellEntityData m_spellEntityData = null;
    private SpellData m_spellData = null;

    /// <summary>
    /// Initialize window with params.
    /// </summary>
    /// <param name="popUpManager">Pop up behaviour owning this popup.</param>
    /// <param name="popUpInitParams">Parameters of popup.</param>
    /// <param name="popupName">Name of popup window.</param>
    /// <returns>Value indicating whether initialization was done.</returns>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Two parameters are required, the menu column then the menu row.
        if (popUpInitParams.GetLength(0) < 2)
        {
            return false;
        }

        // Runs only after the parameter count check, so a short array returns false without any
        // base setup.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        int posX = -1;
        int posY = -1;

        // Both values must parse as integers and be zero or more; -1 is the value left on failure.
        if (!int.TryParse(popUpInitParams[0], out posX) || !int.TryParse(popUpInitParams[1], out posY) || posX < 0 || posY < 0)
        {
            return false;
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;

        if (game == null)
        {
            return false;
        }

        // m_spellEntityData is not cleared here because the loop overwrites it on each pass.
        m_spellEntity = null;
        m_spellData = null;

        for (int i = 0; i < PhoenixGame.SpellEntityManager.ItemsCount; i++)
        {
            m_spellEntityData = PhoenixGame.SpellEntityManager.GetDataByIndex(i);
            
            if (m_spellEntityData.MenuOrderX == posX && m_spellEntityData.MenuOrderY == posY)
            {
                UnlockEntity se = game.Player.GetSpellEntityByDatabaseID(m_spellEntityData.ID);
                // A level of -1 is read as level 0, so data for the first level is used for the
                // lookup.
                int lvl = (se.Level == -1) ? 0 : se.Level;
                // Overwrites all three fields with the player's entity, entity data and level
                // data.
                if (!game.Player.GetSpellDatasFromSpellEntityID(m_spellEntityData.ID, out m_spellEntity, out m_spellEntityData, out m_spellData, lvl))
                {
                    return false;
                }
                break;
            }
        }

        // No spell matched the position; after a full loop m_spellEntityData holds the last
        // scanned entry, so it is cleared.
        if (m_spellData == null || m_spellEntity == null)
        {
            m_spellEntityData = null;
            return false;
        }

        return FillValues();
    }
    
    /// <summary>
	/// Fill all values of spell pop up window.
	/// </summary>
    /// <returns>True on success.</returns>
	private bool FillValues()
	{
        // Setup title
        SetTitle(LocalizationKit.Loc._("Title_InfoSpell"));

        // A UnitID of 114 skips the unit lookup, leaving unitData null.
        UnitData unitData = null;
        if (m_spellData.UnitID != 114)
        {
            unitData = PhoenixGame.UnitsDataManager.FindDataByID(m_spellData.UnitID);
        }
        BulletData bulletData = null;
        // The bullet comes from the unit when one was found, otherwise from the spell's own
        // BulletID.
        if(unitData == null)
        {
            bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_spellData.BulletID);
        }
        else
        {
            bulletData = PhoenixGame.BulletsDataManager.FindDataByID(unitData.Bullet);
        }

        // Counts visible rows; PositionStat uses it and advances it, so the order of the blocks
        // below is the top-to-bottom order on screen.
        int posIndex = 0;

        // Setup health
        if (m_health != null)
        {
            // Health and armor need unit data as well as permission to show the stat.
            if (unitData != null && m_spellEntityData.CanDisplayStat(SpellStats.Health))
            {
                PositionStat(m_health, unitData.Health.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_health);
            }
        }

        // Setup armor
        if (m_armor != null)
        {
            if (unitData != null && m_spellEntityData.CanDisplayStat(SpellStats.Armor))
            {
                PositionStat(m_armor, unitData.Armor.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_armor);
            }
        }

        // Setup duration
        if (m_duration != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.Duration))
            {
                PositionStat(m_duration, m_spellData.Lifetime.ToString() + " " + LocalizationKit.Loc._("Label_SecondsUnit"), ref posIndex);
            }
            else
            {
                DisableStat(m_duration);
            }
        }

        // Setup range
        if (m_range != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.Range))
            {
                // Range is the value from GetUsableRange, followed by the localized meters label.
                PositionStat(m_range, m_spellData.GetUsableRange().ToString() + " " + LocalizationKit.Loc._("Label_MetersUnit"), ref posIndex);
            }
            else
            {
                DisableStat(m_range);
            }
        }

        // Extra speed
        if (m_extraSpeed != null)
        {
            if(m_spellEntityData.CanDisplayStat(SpellStats.ExtraSpeed))
            {
                float value = m_spellData.CustomProperties.GetFloatValue("ExtraSpeed");
                PositionStat(m_extraSpeed, value.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_extraSpeed);
            }
        }

        // Extra damage
        if (m_extraDamage != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.ExtraDamage))
            {
                float value = m_spellData.CustomProperties.GetFloatValue("ExtraDamage");
                PositionStat(m_extraDamage, value.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_extraDamage);
            }
        }

        // Stun duration
        if (m_stunDuration != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.StunDuration))
            {
                // For example, a stored 2500 shows as "2.5" followed by the seconds label.
                float duration = m_spellData.CustomProperties.GetFloatValue("StunDuration") / 1000.0f;
                PositionStat(m_stunDuration, duration.ToString() + " " + LocalizationKit.Loc._("Label_SecondsUnit"), ref posIndex);
            }
            else
            {
                DisableStat(m_stunDuration);
            }
        }

        // Anti armor duration
        if (m_antiArmorDuration != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.AntiArmorDuration))
            {
                // Shown as stored, with no division, followed by the seconds label.
                float duration = m_spellData.CustomProperties.GetFloatValue("AntiArmorDuration");
                PositionStat(m_antiArmorDuration, duration.ToString() + " " + LocalizationKit.Loc._("Label_SecondsUnit"), ref posIndex);
            }
            else
            {
                DisableStat(m_antiArmorDuration);
            }
        }

        // Setup damage
        if (m_damage != null)
        {
            // Damage needs bullet data, whether it came from the unit or from the spell.
            if (bulletData != null && m_spellEntityData.CanDisplayStat(SpellStats.Damage))
            {
                PositionStat(m_damage, bulletData.Damage.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_damage);
            }
        }

        if (m_healing != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.Healing))
            {
                // Healing shows the Value of the buff referenced by the spell.
                var buff = PhoenixGame.BuffsDataManager.FindDataByID(m_spellData.Buff);
                PositionStat(m_healing, buff.Value.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_healing);
            }
        }

        // Setup mana cost
        if (m_manaCost != null)
        {
            if (m_spellEntityData.CanDisplayStat(SpellStats.ManaCost))
            {
                PositionStat(m_manaCost, m_spellData.ManaCost.ToString(), ref posIndex);
            }
            else
            {
                DisableStat(m_manaCost);
            }
        }

        // Setup class
        if (m_spellEntityData.CanDisplayStat(SpellStats.Class))
        {
            string spellCathegory = "";

            if (m_class != null)
            {
                // The label follows the menu row: 0, 1 and 2 get localized labels, and any other
                // row leaves the string empty.
                switch ((int)m_spellEntityData.MenuOrderY)
                {
                    case 0:
                        spellCathegory = LocalizationKit.Loc._("Spell_Off");
                        break;
                    case 1:
                        spellCathegory = LocalizationKit.Loc._("Spell_Def");
                        break;
                    case 2:
                        spellCathegory = LocalizationKit.Loc._("Spell_Supp");
                        break;
                    default:
                        break;
                }
            }

            // With an empty label PositionStat hides the row, so an unknown row takes no vertical
            // slot.
            PositionStat(m_class, spellCathegory, ref posIndex);

            // The length check keeps the category index inside the colour array.
            if (m_frame != null && m_spellCategoryColors != null && m_spellCategoryColors.Length > (int)m_spellEntityData.SpellCategory)
            {
                m_frame.color = m_spellCategoryColors[(int)m_spellEntityData.SpellCategory];
            }

            for (int i = 0; i < m_classIcons.Length; i++)
            {
                if (m_classIcons[i] != null)
                {
                    m_classIcons[i].gameObject.SetActive(i == (int)m_spellEntityData.SpellCategory);
                }
            }
        }
        else
        {
            DisableStat(m_class);
        }

        // Setup level
        if (m_level != null)
        {
            // Level is stored zero-based and shown one-based, so 0 displays "1"; -1 hides the row.
            if (m_spellEntity.Level >= 0)
            {
                // Set directly, not through PositionStat, so the level text takes no stacked slot.
                m_level.text = (m_spellEntity.Level + 1).ToString();
            }
            else
            {
                DisableStat(m_level);
            }
        }

        // Setup name
        if (m_name != null)
        {
            // Name and description are localized from the entity data's ids and are not stacked
            // either.
            m_name.text = LocalizationKit.Loc._(m_spellEntityData.DisplayNameId);
		}

        // Setup description
		if (m_description != null)
		{
            m_description.text = LocalizationKit.Loc._(m_spellEntityData.DescriptionId);
		}

        AssetPath assetPath = null;

        int lvl = m_spellEntity.Level;

        // At level -1 the icon comes from the spell data that GetLevel(0) points to; if that
        // lookup fails the path stays null.
        if (lvl == -1)
        {
            SpellData spellData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.GetLevel(lvl + 1));

            if (spellData != null)
            {
                assetPath = spellData.MainIconPath;
            }
        }
        else
        {
            assetPath = m_spellData.MainIconPath;
        }

        // The icon is created asynchronously, so FillValues returns true before the prefab exists.
        StartCoroutine(SetupIconCoroutine(assetPath));

        return true;
    }

	/// <summary>
    /// Sets up statistic in pop up.
	/// </summary>
	/// <param name="text">Text widget to set up.</param>
    /// <param name="value">Statistic value.</param>
	/// <param name="posIndex">Index for vertical position.</param>
	private void PositionStat(Text text, string value, ref int posIndex)
	{
		// A null or empty value hides the whole row (the text's parent) and leaves posIndex
		// unchanged.
		if (string.IsNullOrEmpty(value))
		{
			text.transform.parent.gameObject.SetActive(false);
			return;
		} // End of if

		text.text = value;

		// The parent object, not the text itself, is the row that gets moved.
		RectTransform rTransform = text.transform.parent.GetComponent<RectTransform>();

		if (rTransform != null)
		{
            // Only the Y coordinate changes; with the first row at 0 and a spacing of 100, the
            // third visible row gets Y = 0 - 2 * 100 = -200.
            rTransform.anchoredPosition = new Vector2(rTransform.anchoredPosition.x, (m_yStatInitialPos -  posIndex * m_yStatSpace));

			// The index advances only when the parent has a RectTransform, so rows without one
			// don't take a slot.
			posIndex++;
		} // End of if
	}

    /// <summary>
    /// Disables one of stats in pop up.
    /// </summary>
    /// <param name="text">Text widget to disable.</param>
    private void DisableStat(Text text)
    {
        // Hiding the parent removes the whole row; since posIndex is not advanced, the rows below
        // move up and leave no gap.
        text.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Coroutine for setuping up pop up's icon.
    /// </summary>
    /// <param name="iconPath">Path to icon prefab.</param>
    /// <returns>Yield return.</returns>
    private IEnumerator SetupIconCoroutine(AssetPath iconPath)
    {
        // Takes the framework behaviour as PhoenixGameFramworkBehavior in order to use its
        // prefab-creation coroutine.
        PhoenixGameFramworkBehavior behaviour = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        // Instantiate prefab
        yield return StartCoroutine(behaviour.CreatePrefabCoroutine(iconPath, m_spellIconPosition, null));
	}

    /// <summary>
    /// Refresh the pop up.
    /// </summary>
    public override void Refresh()
    {
        // Uses the fields Initialize stored, so the pop-up is rebuilt for the same spell and
        // level.
        FillValues();
    }
}
