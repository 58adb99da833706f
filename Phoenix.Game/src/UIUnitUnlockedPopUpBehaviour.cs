/*
 * Shows a pop-up after a unit is unlocked or upgraded. Initialize takes a unit entity id and a
 * "true"/"false" unlocked flag, and hides the default window chrome. It stores a command that
 * re-pushes this same pop-up and loads stats for the level being compared from. FillValues then
 * sets the level, name, description and 3D icon. Through FillValuesUnlocked it also sets the
 * upgrade bars and the current-versus-next stat texts. Initialize subscribes to the game's
 * rune-switch event so the values are refilled; OnDestroy unsubscribes. ValidateCommand later
 * hands the stored command to the UI.
 */
using UnityEngine;
using System;
using System.Collections;
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;

/// <summary>
/// Pop-up for new unlocked unit.
/// </summary>
public class UIUnitUnlockedPopUpBehaviour : UIPopUpWindowBehaviour
{
    // Upgrade sliders
    [SerializeField] private UnityEngine.UI.Slider m_upgradeHpSlider;
    /// <summary>
    /// Each slider sits inside a stat row. TurnOffSlider hides the slider's grandparent, which
    /// removes the whole row.
    /// </summary>
    [SerializeField] private UnityEngine.UI.Slider m_upgradeDPSSlider;
    [SerializeField] private UnityEngine.UI.Slider m_upgradeArmorSlider;
    [SerializeField] private UnityEngine.UI.Slider m_upgradeSquadCostSlider;
    [SerializeField] private UnityEngine.UI.Slider m_upgradeSquadSizeSlider;

    // Texts
    [SerializeField] private UnityEngine.UI.Text m_unitName;
    [SerializeField] private Transform m_unitIconPosition;
    [SerializeField] private UnityEngine.UI.Text m_unitHp;
    [SerializeField] private UnityEngine.UI.Text m_unitDamagePerSecond;
    [SerializeField] private UnityEngine.UI.Text m_unitArmor;
    [SerializeField] private UnityEngine.UI.Text m_unitLevel;
    [SerializeField] private UnityEngine.UI.Text m_unitSquadSize;
    [SerializeField] private UnityEngine.UI.Text m_unitSquadCost;
    [SerializeField] private UnityEngine.UI.Text m_titleText;
    [SerializeField] private UnityEngine.UI.Text m_shortDescription;
    [SerializeField] private GameObject m_damageImage;
    [SerializeField] private GameObject m_healImage;
    [SerializeField] private UnityEngine.UI.Text m_damageHealLabel;

    // Current unit data.
    private UnlockEntity m_unitEntity;
    private UnitEntityData m_unitEntityData;
    /// <summary>
    /// Holds the stats of the level being compared from: level 0 for a new unlock, otherwise one
    /// level below the entity's current level.
    /// </summary>
    private UnitData m_unitData;
    private BulletData m_bulletData;
    /// <summary>
    /// Kept after Initialize so OnEnable can recreate the 3D icon when the icon holder is empty.
    /// </summary>
    private AssetPath m_iconPath;

    // Is unit unlocked or new level is unlocked.
    private bool m_unlocked;

    /// <summary>
    /// Initializes the pop-up.
    /// </summary>
    /// <returns><c>true</c>, if the pop-up was initialized, <c>false</c> otherwise.</returns>
    /// <param name="popUpManager">Pop up manager.</param>
    /// <param name="popUpInitParams">Pop up init parameters.</param>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Two parameters are required, the unit entity id and the unlocked flag. They are checked
        // before base initialization runs.
        if (popUpInitParams.GetLength(0) < 2)
        {
            return false;
        }

        base.Initialize(popUpManager, popUpInitParams, popupName);

        // Setup default UI variables
        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        // Parse params into variables.
        int unitEntityId = -1;
        // A non-numeric or negative id rejects the pop-up.
        if (Int32.TryParse(popUpInitParams[0], out unitEntityId) == false || unitEntityId < 0)
        {
            return false;
        }
        // The flag is compared case-insensitively with "true". Any other text is treated as an
        // upgrade.
        m_unlocked = popUpInitParams[1].ToLower() == "true";

        // Setup validation command.
        m_command = "g_pushPopUp unitUnlocked " + unitEntityId.ToString() + " " + popUpInitParams[1].ToLower();

        // Set title text.
        if (m_titleText != null)
        {
            if (m_unlocked)
            {
                m_titleText.text = Loc._("Title_UnitUnlocked");
            }
            else
            {
                m_titleText.text = Loc._("Title_UnitUpgraded");
            }
        }

        // Get unit data.
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // These lookups supply m_unitEntity.Level for the level argument below. The call below
        // then overwrites both fields through its out parameters.
        m_unitEntityData = Phoenix.PhoenixGame.UnitEntityManager.FindDataByID(unitEntityId);
        m_unitEntity = game.Player.GetUnitEntityByDatabaseID(unitEntityId);

        // The level argument is 0 for a new unlock and Level - 1 otherwise. For example, an entity
        // at Level 3 loads the level-2 data as the current stats.
        if (!game.Player.GetUnitDatasFromUnitEntityID(unitEntityId, out m_unitEntity, out m_unitEntityData, out m_unitData, m_unlocked ? 0 : m_unitEntity.Level - 1))
        {
            return false;
        }

        // The current level's bullet gives the damage used in the DPS values.
        m_bulletData = Phoenix.PhoenixGame.BulletsDataManager.FindDataByID(m_unitData.Bullet);

        // Any rune switch refills the whole pop-up. The subscription is removed in OnDestroy.
        game.UnitEntityRuneSwitched += OnUnitRuneSwitch;

        return FillValues();
    }

    void OnDestroy()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null) {
            // Unsubscribing stops the game's event from calling back into a destroyed pop-up.
            game.UnitEntityRuneSwitched -= OnUnitRuneSwitch;
        }
    }

    /// <summary>
    /// The unit id is ignored, so a rune switch on any unit refills the values.
    /// </summary>
    void OnUnitRuneSwitch(int unitEntityID) {
        FillValues();
    }

    void TurnOffSlider(UnityEngine.UI.Slider slider)
    {
        slider.transform.parent.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the values for unlocked unit.
    /// </summary>
    /// <returns><c>true</c>, if values were filled, <c>false</c> otherwise.</returns>
    /// <param name="game">Game.</param>
    /// <param name="currentLevel">Current level.</param>
    bool FillValuesUnlocked(PhoenixGame game, int currentLevel)
    {
        // The next-level data is level 0 for an unlock, which is the same as the current data, or
        // the entity's Level for an upgrade, which is one above the current data.
        UnitData nextUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.GetLevel(m_unlocked ? 0 : m_unitEntity.Level));
        if (nextUnitData == null)
        {
            PhoenixLog.LogError("Next level unit data not found!");
            return false;
        }

        BulletData nextBulletData = PhoenixGame.BulletsDataManager.FindDataByID(nextUnitData.Bullet);
        if (nextBulletData == null)
        {
            PhoenixLog.LogError("Next level bullet data not found!");
            return false;
        }

        // Find max values.
        UnitData minUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.Levels[0]);
        // Each bar is scaled from 0 to the value at the unit's highest level. The first-level data
        // is used here only to find the lowest-level bullet.
        UnitData maxUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.GetMaxLevelId());

        if (maxUnitData != null)
        {
            // Upgrade: HP.
            if (nextUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Health))
            {
                // The arguments are, in order: bar minimum, current value, next value and the
                // maximum from the highest level.
                UIBehaviour.SetupUpgradeBar(m_upgradeHpSlider, 0.0f, m_unitData.Health, nextUnitData.Health, maxUnitData.Health);
            }
            else
            {
                TurnOffSlider(m_upgradeHpSlider);
            }

            // Upgrade: ARMOR.
            if (nextUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Armor))
            {
                UIBehaviour.SetupUpgradeBar(m_upgradeArmorSlider, 0.0f, m_unitData.Armor, nextUnitData.Armor, maxUnitData.Armor);
            }
            else
            {
                TurnOffSlider(m_upgradeArmorSlider);
            }

            // Upgrade: DPS.
            BulletData maxBullet = PhoenixGame.BulletsDataManager.FindDataByID(maxUnitData.Bullet);
            BulletData minBullet = PhoenixGame.BulletsDataManager.FindDataByID(minUnitData.Bullet);
            // The DPS bar needs both the highest-level and the lowest-level bullet records. If
            // either is missing, the row is hidden.
            if (nextUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.Damage) && maxBullet != null && minBullet != null)
            {
                // DPS is bullet damage times attacks per second. For example, 12 damage at 1.5
                // attacks per second gives 18.
                float dps = m_bulletData.Damage * m_unitData.AttacksPerSecond;
                float nextDps = nextBulletData.Damage * nextUnitData.AttacksPerSecond;
                float maxDps = maxBullet.Damage * maxUnitData.AttacksPerSecond;

                UIBehaviour.SetupUpgradeBar(m_upgradeDPSSlider, 0.0f, dps, nextDps, maxDps);
                // The damage or heal icon is refreshed only when the DPS row is shown.
                UpdateDamageIcon();
            }
            else
            {
                TurnOffSlider(m_upgradeDPSSlider);
            }

            // Upgrade: SQUAD SIZE.
            if (nextUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.SquadCapacity))
            {
                // The squad-size text and its bar both compare the current value with the next
                // level's value.
                UIBehaviour.UpdateFieldValues(m_unitSquadSize, true, m_unitData.SquadSize, nextUnitData.SquadSize, false, false, false, true, true, true);
                UIBehaviour.SetupUpgradeBar(m_upgradeSquadSizeSlider, 0.0f, m_unitData.SquadSize, nextUnitData.SquadSize, maxUnitData.SquadSize);
            }
            else
            {
                TurnOffSlider(m_upgradeSquadSizeSlider);
            }

            // Upgrade: SQUAD COST.
            if (nextUnitData.CanDisplayUpgradeProperty(UnitUpgradeProperty.SquadCost))
            {
                UIBehaviour.UpdateFieldValues(m_unitSquadCost, true, m_unitData.RecruitmentPrice, nextUnitData.RecruitmentPrice, false, false, false, true, true, true);
                UIBehaviour.SetupUpgradeBar(m_upgradeSquadCostSlider, 0.0f, m_unitData.RecruitmentPrice, nextUnitData.RecruitmentPrice, maxUnitData.RecruitmentPrice);
            }
            else
            {
			// The squad-cost bar is hidden only when its property is not displayable.
			TurnOffSlider(m_upgradeSquadCostSlider);
            }
        }

        // Existing values.
        // Descriptions, need to show upgrade on key variables, so need to show rsult in format of [current +(-) next]
        if (currentLevel < m_unitEntityData.MaxLevel)
        {
            // This block runs only while the entity's level is below MaxLevel. At max level, the
            // HP, armor and DPS texts keep whatever they showed before.
            if (nextUnitData == null)
            {
                return false;
            }

            // HP.
            if (m_unlocked)
            {
                // For a new unlock the current value is passed twice, so no change is shown. An
                // upgrade passes the current and next values instead.
                UIBehaviour.UpdateFieldValues(m_unitHp, true, m_unitData.Health, m_unitData.Health, false, false, false, true, true, true);
            }
            else
            {
                UIBehaviour.UpdateFieldValues(m_unitHp, true, m_unitData.Health, nextUnitData.Health, false, false, false, true, true, true);
            }

            // ARMOR.
            if (m_unlocked)
            {
                UIBehaviour.UpdateFieldValues(m_unitArmor, true, m_unitData.Armor, m_unitData.Armor, false, false, false, true, true, true);
            }
            else
            {
                UIBehaviour.UpdateFieldValues(m_unitArmor, true, m_unitData.Armor, nextUnitData.Armor, false, false, false, true, true, true);
            }

            // DPS.
            if (m_unitDamagePerSecond != null)
            {
                // Uses the same damage-times-rate formula as the DPS bar.
                float dps = m_bulletData.Damage * m_unitData.AttacksPerSecond;
                float nextDps = nextBulletData.Damage * nextUnitData.AttacksPerSecond;

                if (m_unlocked)
                {
                    UIBehaviour.UpdateFieldValues(m_unitDamagePerSecond, true, dps, dps, false, false, false, true, true, true);
                }
                else
                {
                    UIBehaviour.UpdateFieldValues(m_unitDamagePerSecond, true, dps, nextDps, false, false, false, true, true, true);
                }
            }
        }

        return true;
    }

    void UpdateDamageIcon()
    {
        // A unit whose StrongAgainst is None is shown as a healer, with the heal icon and label
        // instead of the damage ones.
        bool isHealing = m_unitEntityData.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None;

        m_damageImage.SetActive(!isHealing);
        m_healImage.SetActive(isHealing);

        m_damageHealLabel.text = isHealing ? Loc._("Icon_Healing") : Loc._("Icon_Damage");
    }

    /// <summary>
    /// Shows or hides the row that contains the given text, by toggling the text's parent.
    /// </summary>
    void SetRuneStatTextActive(UnityEngine.UI.Text text, bool val)
    {
        text.gameObject.transform.parent.gameObject.SetActive(val);
    }

    /// <summary>
    /// Fills the values.
    /// </summary>
    /// <returns><c>true</c>, if values were filled, <c>false</c> otherwise.</returns>
    bool FillValues()
    {
        // Validates the cached data and then fills every section. This also runs again on each
        // rune switch.
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        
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
        
		// The level text uses the entity's current level plus one, even when m_unitData holds the
		// previous level's stats.
		int level = m_unitEntity.Level;

        if (FillValuesUnlocked(game, level) == false)
        {
            return false;
        }

        // Level
        if (m_unitLevel != null)
        {
            m_unitLevel.text = (level + 1).ToString();
        }

        // Icon
        m_iconPath = m_unitData.Icon3DPrefabPath;

        // Name
        if (m_unitName != null)
        {
            m_unitName.text = Loc._(m_unitEntityData.DisplayNameId);
        }

        // UnitIconPosition
        if (m_unitIconPosition.transform.childCount > 0)
        {
            // The old icon is removed first so that a refill after a rune switch does not leave
            // two icons.
            Destroy(m_unitIconPosition.transform.GetChild(0).gameObject);
        }

        if (m_unitIconPosition != null && m_iconPath != null)
        {
            // The icon prefab is created asynchronously under m_unitIconPosition.
            StartCoroutine(Create3DIcon(m_iconPath));
        }

        // Description.
        if (m_shortDescription != null)
        {
            // The short description key is the unit's description id with "Short" appended.
            m_shortDescription.text = Loc._(m_unitEntityData.DescriptionId + "Short");
        }

        return true;
    }

    /// <summary>
    /// Window enabled handler
    /// </summary>
    private void OnEnable()
    {
        // Before Initialize, m_iconPath is null and nothing is created. Afterwards the icon is
        // rebuilt only when the holder has no child, so re-enabling the window does not duplicate
        // it.
        if (m_unitIconPosition != null && m_iconPath != null && m_unitIconPosition.transform.childCount == 0)
        {
            // Create asynchronous UI 3D icon
            StartCoroutine(Create3DIcon(m_iconPath));
        }
    }

    /// <summary>
    /// Creates 3D icon for unit pop-up asynchronously
    /// </summary>
    /// <param name="assetPath">Asset path</param>
    private IEnumerator Create3DIcon(AssetPath assetPath)
    {
        // Waits on the framework's prefab coroutine, which places the created icon under
        // m_unitIconPosition.
        PhoenixGameFramworkBehavior fmwBehaviour = GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        
        // Wait for pre-loading to complete
        yield return StartCoroutine(fmwBehaviour.CreatePrefabCoroutine(assetPath, m_unitIconPosition, null));
    }

    public void ValidateCommand()
    {
        // Hands the stored re-push command to the UI, then runs the app-rating check.
        UIBehaviour.Instance.ValidateCommand(m_command);
        UIReviewAppPopUpBehaviour.CheckRating();
    }

    // Member variables.
    string m_command = "";
}
