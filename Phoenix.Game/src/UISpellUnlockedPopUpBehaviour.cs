/*
 * Shows a pop-up for a spell that was just unlocked or upgraded, comparing its current-level stats
 * with the next level's. Initialize reads a spell entity id and an unlocked flag from the pop-up
 * parameters. It resolves the player's spell entity, the level data, and the unit and bullet data,
 * then subscribes to rune switches and calls FillValues. FillValues checks the cached data, lets
 * FillValuesUnlocked fill each stat row and upgrade bar, then sets the name, level and description
 * and rebuilds the icon. OnDestroy removes the rune subscription, and ValidateCommand sends a
 * command string that Initialize built.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

using DalviVan;
using DalviVan.Utils;
using DalviVan.GameFramework.Unity;


public class UISpellUnlockedPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Each Slider/Text pair below shows one upgrade property; when the spell entity data says a
    /// property cannot be displayed, the slider's parent object is hidden instead of being filled.
    /// </summary>
    [SerializeField]
    private Text m_spellName = null;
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
    [SerializeField]
    private Text m_spellLevel = null;
    [SerializeField]
    private Transform m_spellIconPosition = null;
    [SerializeField]
    private Text m_titleText = null;
    /// <summary>
    /// Indexed by the integer value of the spell entity's SpellCategory; a category at or past the
    /// array length leaves the frame color unchanged.
    /// </summary>
    [SerializeField]
    private Color[] m_spellCategoryColors = null;
    [SerializeField]
    private Image m_frame = null;

    /// <summary>
    /// Data for the level shown as current: level index 0 for an unlock, or one below the entity's
    /// Level for an upgrade, as chosen in Initialize.
    /// </summary>
    SpellData m_spellData = null;
    SpellEntityData m_spellEntityData = null;
    UnlockEntity m_spellEntity = null;
    BulletData m_bulletData = null;
    UnitData m_unitData = null;
    /// <summary>
    /// True for an unlock and false for an upgrade; it picks the title text and where
    /// FillValuesUnlocked gets its next-level data.
    /// </summary>
    bool m_unlocked = false;

    AssetPath m_iconPath = null;

    /// <summary>
    /// Stays -1 until a valid id is parsed in Initialize.
    /// </summary>
    int m_spellEntityId = -1;

    /// <summary>
    /// Command text that names this pop-up with the same id and flag; ValidateCommand hands it to
    /// the UI.
    /// </summary>
    string m_command = "";

    /// <summary>
    /// Returns false when the parameters or any required data are missing, so the caller learns the
    /// pop-up could not be set up. Example: parameters "12" and "True" give id 12, m_unlocked true
    /// and the command "g_pushPopUp spellUnlocked 12 true".
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="")
    {
        base.Initialize(popUpManager,popUpInitParams, popupName);

        // Hides the standard window chrome: background, title bar, back and close buttons.
        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game.Selection.Count != 1 && popUpInitParams.Length < 2)
        {
            return false;
        }

        m_spellEntityId = -1;

        // TryParse writes 0 on failure, so a failed parse and a negative id are both rejected
        // here.
        if (!int.TryParse(popUpInitParams[0], out m_spellEntityId) || m_spellEntityId < 0)
        {
            return false;
        }

        // Lower-casing makes "True" and "TRUE" count as an unlock; any other text means an
        // upgrade.
        m_unlocked = popUpInitParams[1].ToLower() == "true";
        m_command = "g_pushPopUp spellUnlocked " + m_spellEntityId.ToString() + " " + popUpInitParams[1].ToLower();
        SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(m_spellEntityId);

        // An id with no matching spell entity data ends setup.
        if (spellEntityData == null)
        {
            return false;
        }

        m_spellEntityId = spellEntityData.ID;
        // This entity must be fetched before the next call, because that call's level argument
        // reads m_spellEntity.Level before the out parameters overwrite it.
        m_spellEntity = game.Player.GetSpellEntityByDatabaseID(m_spellEntityId);

        if (m_titleText != null)
        {
            if(m_unlocked)
            {
                m_titleText.text = LocalizationKit.Loc._("Title_SpellUnlocked");
            }
            else
            {
                m_titleText.text = LocalizationKit.Loc._("Title_SpellUpgraded");
            }
            
        }

        // Fills the entity, entity data and level data in one call. The level index is 0 for an
        // unlock, otherwise Level - 1; for example, an entity at Level 3 loads level index 2 as
        // the current data.
        game.Player.GetSpellDatasFromSpellEntityID(m_spellEntityId, out m_spellEntity, out m_spellEntityData, out m_spellData, m_unlocked ? 0 : m_spellEntity.Level - 1);

        if(m_spellData != null)
        {
            if (m_spellData.UnitID != 114)
            {
                m_unitData = PhoenixGame.UnitsDataManager.FindDataByID(m_spellData.UnitID);
            }

            // A BulletID of 0 skips the bullet lookup and leaves m_bulletData unset.
            if (m_spellData.BulletID != 0)
            {
                m_bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_spellData.BulletID);
            }
        }

        // Lets the pop-up refresh when a rune is switched; OnDestroy removes this handler.
        game.SpellEntityRuneSwitched += OnSpellRuneSwitch;

        // Setup succeeds only if the displayed values could be filled.
        return FillValues();
    }

    /// <summary>
    /// Every rune switch refreshes the display, whatever entity id it reports, using the data
    /// cached by Initialize.
    /// </summary>
    private void OnSpellRuneSwitch(int unitEntityID)
    {
        FillValues();
    }


    /// <summary>
    /// Hides the grandparent of the text, which holds the whole stat row; nothing happens if the
    /// text has fewer than two ancestors.
    /// </summary>
    static void DisableTextField(Text val)
    {
        if(val != null && val.transform.parent != null && val.transform.parent.parent != null)
        {
            val.transform.parent.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the rounded original value, then the truncated gain in a rich-text color tag, then
    /// the unit. Example: 10.6 to 15.2 gives "11", then diff (int)4.6 = 4, so the text is
    /// "11&lt;color=#8aff00&gt; + 4&lt;/color&gt; " plus the unit. Gains that truncate to 0 count
    /// as no change and may hide the row.
    /// </summary>
    public static void UpdateFieldValues(Text val, float orgVal, float newVal, bool hideIfNoChange = false, string unit = "")
    {
        if(val != null)
        {
            val.text = Mathf.RoundToInt(orgVal).ToString();
            // The cast truncates toward zero, so any difference between -1 and 1 becomes 0.
            int diff = (int)(newVal - orgVal);

            if(diff == 0)
            {
                val.text += " " + unit;
                if (hideIfNoChange) DisableTextField(val);
            }
            else
            {
                val.text += "<color=#8aff00> + " + diff + "</color> " + unit;
            }

        }
    }

    /// <summary>
    /// The game instance can already be gone during teardown, so the unsubscription is skipped in
    /// that case.
    /// </summary>
    void OnDestroy()
    {
        if(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellEntityRuneSwitched -= OnSpellRuneSwitch;
        }
    }



    /// <summary>
    /// Fills every stat row by comparing four sets of level data: current (m_spellData), next
    /// level, the first level and the max level. Each bar gets 0, current, next and max values.
    /// Returns false only when next-level data cannot be found.
    /// </summary>
    bool FillValuesUnlocked(PhoenixGame game, int currentLevel)
    {
        // Select spell data based on wether we are unlocking or upgrading the spell.
        SpellData nextLevelSpellData = null;
        // On an unlock the next level is the current data itself, so every difference is zero and
        // rows show plain values without a gain.
        if (m_unlocked)
        {
            nextLevelSpellData = m_spellData;
        }
        else
        {
            // On an upgrade the next-level spell id comes from the entity data's level list at the
            // entity's current Level.
            nextLevelSpellData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.GetLevel(m_spellEntity.Level));
        }

        if (nextLevelSpellData == null)
        {
            PhoenixLog.LogError("Next level spell data not found!");
            return false;
        }


        bool isNewConstruction = false;

        // A new construction is detected from the first selected building's action not being NONE.
        if (game.Selection.Count > 0 && game.Player != null)
        {
            isNewConstruction = game.Selection[0].PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.NONE;
        }

        if (!isNewConstruction && nextLevelSpellData == null)
        {
            return false;
        }

        

        // Levels[0] is the first level and Levels[7] serves as the max-level reference for the
        // bars. If either lookup fails, every stat row is skipped and only the frame color is
        // applied.
        SpellData lvl1SpellData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.Levels[0]);
        SpellData maxLevelSpellData = PhoenixGame.SpellsDataManager.FindDataByID(m_spellEntityData.Levels[7]);

        if (lvl1SpellData != null && maxLevelSpellData != null)
        {
            UnitData maxLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(maxLevelSpellData.UnitID);
            UnitData lvl1UnitData = PhoenixGame.UnitsDataManager.FindDataByID(lvl1SpellData.UnitID);
            UnitData nextLevelUnitData = PhoenixGame.UnitsDataManager.FindDataByID(nextLevelSpellData.UnitID);

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Health))
            {
                UpdateFieldValues(m_spellHealth, m_unitData.Health, nextLevelUnitData.Health);
                UIBehaviour.SetupUpgradeBar(m_upgradeHealthSlider, 0, m_unitData.Health, nextLevelUnitData.Health, maxLevelUnitData.Health);
            }
            else
            {
                m_upgradeHealthSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Damage))
            {
                BulletData currentBullet = null;
                BulletData nextBullet = null;
                BulletData maxBullet = null;
                
                // Damage comes from unit bullets when the entity has the "UseUnitBullet" custom
                // property or the spell's BulletID is -1; otherwise it comes from each level's own
                // bullet.
                if (m_spellEntityData.CustomProperties.GetValue<bool>("UseUnitBullet") || m_spellData.BulletID == -1)
                {
                    nextBullet = PhoenixGame.BulletsDataManager.FindDataByID(nextLevelUnitData.Bullet);
                    currentBullet = PhoenixGame.BulletsDataManager.FindDataByID(m_unitData.Bullet);
                    maxBullet = PhoenixGame.BulletsDataManager.FindDataByID(maxLevelUnitData.Bullet);
                    PhoenixGame.BulletsDataManager.FindDataByID(lvl1UnitData.Bullet);
                }
                else
                {
                    nextBullet = PhoenixGame.BulletsDataManager.FindDataByID(nextLevelSpellData.BulletID);
                    currentBullet = PhoenixGame.BulletsDataManager.FindDataByID(m_spellData.BulletID);
                    maxBullet = PhoenixGame.BulletsDataManager.FindDataByID(maxLevelSpellData.BulletID);
                    PhoenixGame.BulletsDataManager.FindDataByID(lvl1SpellData.BulletID);
                }

                UpdateFieldValues(m_spellDamage, currentBullet.Damage, nextBullet.Damage);
                UIBehaviour.SetupUpgradeBar(m_upgradeDamageSlider, 0, currentBullet.Damage, nextBullet.Damage, maxBullet.Damage);
            }
            else
            {
                m_upgradeDamageSlider.transform.parent.gameObject.SetActive(false);
            }

            if(m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Range))
            {
                // Range uses the spell's usable range and the localized meters label.
                UpdateFieldValues(m_spellRange, m_spellData.GetUsableRange(), nextLevelSpellData.GetUsableRange(), false, LocalizationKit.Loc._("Label_MetersUnit"));
                UIBehaviour.SetupUpgradeBar(m_upgradeRangeSlider, 0, m_spellData.GetUsableRange(), nextLevelSpellData.GetUsableRange(), maxLevelSpellData.GetUsableRange());
            }
            else
            {
                m_upgradeRangeSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.ExtraSpeed))
            {
                // Extra speed, extra damage, duration and anti-armour duration are read as float
                // custom properties of each level's spell data.
                float total = m_spellData.CustomProperties.GetFloatValue("ExtraSpeed");
                float newVal = nextLevelSpellData.CustomProperties.GetFloatValue("ExtraSpeed");
                float base_val = lvl1SpellData.CustomProperties.GetFloatValue("ExtraSpeed");
                float max_total = maxLevelSpellData.CustomProperties.GetFloatValue("ExtraSpeed");

                UpdateFieldValues(m_spellExtraSpeed, total, newVal);
                UIBehaviour.SetupUpgradeBar(m_upgradeExtraSpeedSlider, 0, total, newVal, max_total);
            }
            else
            {
                m_upgradeExtraSpeedSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.ExtraDamage))
            {
                float total = m_spellData.CustomProperties.GetFloatValue("ExtraDamage");
                float newVal = nextLevelSpellData.CustomProperties.GetFloatValue("ExtraDamage");
                float base_val = lvl1SpellData.CustomProperties.GetFloatValue("ExtraDamage");
                float max_total = maxLevelSpellData.CustomProperties.GetFloatValue("ExtraDamage");

                UpdateFieldValues(m_spellExtraDamage, total, newVal);
                UIBehaviour.SetupUpgradeBar(m_upgradeExtraDamageSlider, 0, total, newVal, max_total);
            }
            else
            {
                m_upgradeExtraDamageSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Duration))
            {
                float total = m_spellData.CustomProperties.GetFloatValue("Duration");
                float newVal = nextLevelSpellData.CustomProperties.GetFloatValue("Duration");
                float base_val = lvl1SpellData.CustomProperties.GetFloatValue("Duration");
                float max_total = maxLevelSpellData.CustomProperties.GetFloatValue("Duration");

                // Duration values are passed through unscaled with the seconds label.
                UpdateFieldValues(m_spellDuration, total, newVal, false, LocalizationKit.Loc._("Label_SecondsUnit")); 
                UIBehaviour.SetupUpgradeBar(m_upgradeDurationSlider, 0, total, newVal, max_total);
            }
            else
            {
                m_upgradeDurationSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.StunDuration))
            {
                // Stun durations are scaled by 1/1000 before display with the seconds label.
                // Example: 3200 and 4700 become 3.2 and 4.7, shown as "3 + 1".
                float total = m_spellData.CustomProperties.GetFloatValue("StunDuration") / 1000f;
                float newVal = nextLevelSpellData.CustomProperties.GetFloatValue("StunDuration") / 1000f;
                float base_val = lvl1SpellData.CustomProperties.GetFloatValue("StunDuration") / 1000f;
                float max_total = maxLevelSpellData.CustomProperties.GetFloatValue("StunDuration") / 1000f;

                UpdateFieldValues(m_spellStunDuration, total, newVal, false, LocalizationKit.Loc._("Label_SecondsUnit"));
                UIBehaviour.SetupUpgradeBar(m_upgradeStunDurationSlider, 0, total, newVal, max_total);
            }
            else
            {
                m_upgradeStunDurationSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.AntiArmorDuration))
            {
                float total = m_spellData.CustomProperties.GetFloatValue("AntiArmorDuration");
                float newVal = nextLevelSpellData.CustomProperties.GetFloatValue("AntiArmorDuration");
                float base_val = lvl1SpellData.CustomProperties.GetFloatValue("AntiArmorDuration");
                float max_total = maxLevelSpellData.CustomProperties.GetFloatValue("AntiArmorDuration");

                UpdateFieldValues(m_spellAntiArmourDuration, total, newVal, false, LocalizationKit.Loc._("Label_SecondsUnit"));
                UIBehaviour.SetupUpgradeBar(m_upgradeAntiArmourDurationSlider, 0, total, newVal, max_total);
            }
            else
            {
                m_upgradeAntiArmourDurationSlider.transform.parent.gameObject.SetActive(false);
            }

            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.Healing))
            {
                // Healing compares the Value of the buff each level's spell data refers to.
                BuffData currentBuff = PhoenixGame.BuffsDataManager.FindDataByID(m_spellData.Buff);
                BuffData nextBuff= PhoenixGame.BuffsDataManager.FindDataByID(nextLevelSpellData.Buff);
                float base_val = PhoenixGame.BuffsDataManager.FindDataByID(lvl1SpellData.Buff).Value;
                BuffData maxBuff = PhoenixGame.BuffsDataManager.FindDataByID(maxLevelSpellData.Buff);
                float total = currentBuff.Value;
                float newVal = nextBuff.Value;
                float max_total = maxBuff.Value;

                UpdateFieldValues(m_healing, total, newVal);
                UIBehaviour.SetupUpgradeBar(m_healingSlider, 0, total, newVal, max_total);
            }
            else
            {
                m_healingSlider.transform.parent.gameObject.SetActive(false);
            }


            // Mana cost compares the spell data's ManaCost field directly.
            if (m_spellEntityData.CanDisplayUpgradeProperty(UpgradeProperty.ManaCost))
            {
                UpdateFieldValues(m_spellManaCost, m_spellData.ManaCost, nextLevelSpellData.ManaCost);
                UIBehaviour.SetupUpgradeBar(m_upgradeManaCostSlider, 0, m_spellData.ManaCost, nextLevelSpellData.ManaCost, maxLevelSpellData.ManaCost);
            }
            else
            {
                m_upgradeManaCostSlider.transform.parent.gameObject.SetActive(false);
            }
        }

        // The category check guards the array index before the frame is tinted.
        if (m_frame != null && m_spellCategoryColors != null && m_spellCategoryColors.Length > (int)m_spellEntityData.SpellCategory)
        {
            int categoryIndex = (int)m_spellEntityData.SpellCategory;
            m_frame.color = m_spellCategoryColors[categoryIndex];
        }

        return true;
    }

    /// <summary>
    /// Checks the cached data and fills the stat rows first; the name, level text and icon are set
    /// only if that succeeds. Called both from Initialize and on every rune switch.
    /// </summary>
    bool FillValues()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(m_spellEntityData == null)
        {
            PhoenixLog.LogError("Spell entity data not found!");
            return false;
        }

        if(m_spellData == null)
        {
            PhoenixLog.LogError("Spell data not found!");
            return false;
        }

        // Level is read from the entity cached by Initialize and passed on to the stat fill.
        int currentLevel = m_spellEntity.Level;

        if(!FillValuesUnlocked(game, currentLevel))
        {
            return false;
        }

        m_iconPath = m_spellData.MainIconPath;

        if (m_spellName != null) m_spellName.text = LocalizationKit.Loc._(m_spellEntityData.DisplayNameId);
        // The level label shows Level + 1; for example, an entity at Level 2 shows "3".
        if (m_spellLevel != null) m_spellLevel.text = (currentLevel + 1).ToString();
        // The short description uses the localization key made from DescriptionId with "Short"
        // appended.
        if (m_shortDescription != null) m_shortDescription.text = LocalizationKit.Loc._(m_spellEntityData.DescriptionId + "Short");
        

        // Removes the first existing icon child before creating a new one, so a refresh after a
        // rune switch replaces the icon rather than adding another.
        if(m_spellIconPosition.childCount > 0)
        {
            Destroy(m_spellIconPosition.GetChild(0).gameObject);

        }
        CreateIcon(m_iconPath);
        return true;
    }

    /// <summary>
    /// Rebuilds the icon when the object is re-enabled without one. Before FillValues has run,
    /// m_iconPath is null and nothing happens.
    /// </summary>
    void OnEnable()
    {
        if(m_spellIconPosition != null && m_iconPath != null && m_spellIconPosition.childCount==0)
            CreateIcon(m_iconPath);
    }

    /// <summary>
    /// The icon prefab is created by a coroutine on the framework behaviour and placed under
    /// m_spellIconPosition. It appears asynchronously, not within this call.
    /// </summary>
    void CreateIcon(AssetPath iconPath)
    {
        if (m_spellIconPosition != null && iconPath != null)
        {
            PhoenixGameFramworkBehavior framework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
            StartCoroutine(framework.CreatePrefabCoroutine(iconPath, m_spellIconPosition));
        }
    }

    /// <summary>
    /// Scans all spell entity data in index order and returns the first entry whose menu order
    /// matches x and y, or null if none match.
    /// </summary>
    SpellEntityData Spell(int x, int y)
    {
        ObjectDataManager<SpellEntityData> data_mgr = PhoenixGame.SpellEntityManager;
        for (int n = 0; n < data_mgr.ItemsCount; n++)
        {
            SpellEntityData obj = data_mgr.GetDataByIndex(n);
            if (obj.MenuOrderX == x && obj.MenuOrderY == y)
                return obj;
        }
        return null;
    }



    /// <summary>
    /// Sends the stored command to the UI, then runs the rating check.
    /// </summary>
    public void ValidateCommand()
    {
        UIBehaviour.Instance.ValidateCommand(m_command);
        UIReviewAppPopUpBehaviour.CheckRating();
    }
}
