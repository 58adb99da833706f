/*
 * Builds the upgrade pop-up for the single selected building, comparing its current level with the
 * next one. Initialize checks the selection and loads the building's current level data and its
 * entity data into fields. FillValues, which Refresh also calls, then looks up the next-level,
 * first-level and last-valid-level data and fills the icons, titles and upgrade button. SetupStats
 * passes those four levels to PositionStat, which writes one stat row and its bar. Each stat row
 * turns itself off when the building type has no such stat, and the cost section shows either gold
 * or elixir.
 */
using System.Collections;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradePopUpBehaviour : UIPopUpWindowBehaviour
{
    [UnityEngine.SerializeField]
    private Button m_upgradeButton;

    [UnityEngine.SerializeField]
    private Text m_upgradeTitle;

    [UnityEngine.SerializeField]
    private Text m_lockedTitle;

    [UnityEngine.SerializeField]
    private Text m_healthStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_healthStatSlider;

    [UnityEngine.SerializeField]
    private Text m_armorStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_armorStatSlider;

    [UnityEngine.SerializeField]
    private Text m_dpsStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_dpsStatSlider;

    [UnityEngine.SerializeField]
    private Text m_attackRangeStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_attackRangeStatSlider;

    [UnityEngine.SerializeField]
    private Text m_elixirProdStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_elixirProdStatSlider;

    [UnityEngine.SerializeField]
    private Text m_goldProdStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_goldProdStatSlider;

    [UnityEngine.SerializeField]
    private Text m_elixirMaxStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_elixirMaxStatSlider;

    [UnityEngine.SerializeField]
    private Text m_goldMaxStatNewValue;

    [UnityEngine.SerializeField]
    private Slider m_goldMaxStatSlider;

    [UnityEngine.SerializeField]
    private Text m_maxManaStatValue;

    [UnityEngine.SerializeField]
    private Slider m_maxManaStatSlider;

    [UnityEngine.SerializeField]
    private Text m_manaPerSecondStatValue;

    [UnityEngine.SerializeField]
    private Slider m_manaPerSecondStatSlider;

    [UnityEngine.SerializeField]
    private Text m_storageCapacityStatValue;

    [UnityEngine.SerializeField]
    private Slider m_storageCapacitySlider;

    [UnityEngine.SerializeField]
    private Slider m_bunkerWaveTimeSlider;

    [UnityEngine.SerializeField]
    private Text m_bunkerWaveTimeValue;

    [UnityEngine.SerializeField]
    private Text m_instantCost;

    [UnityEngine.SerializeField]
    private Text m_softCost;

    [UnityEngine.SerializeField]
    private Text m_softCostElx;

    [UnityEngine.SerializeField]
    private Image m_goldIcon;

    [UnityEngine.SerializeField]
    private Image m_elixirIcon;

    [UnityEngine.SerializeField]
    private Text m_softTime;

    [UnityEngine.SerializeField]
    private Transform m_buildingIconPosition;

    [UnityEngine.SerializeField]
    private Transform m_buildingIconPosition2;

    [UnityEngine.SerializeField]
    private Text m_level;

    [UnityEngine.SerializeField]
    private Text m_level2;

    protected PhoenixActor m_actor;

    protected BuildingData m_buildingData;

    protected BuildingEntityData m_buildingEntityData;

    private float m_posY = 488f;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // The check runs before base.Initialize, so a selection of zero or several actors rejects
        // the pop-up before the base window is set up.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection.Count != 1)
        {
            return false;
        }
        base.Initialize(popUpManager, popUpInitParams, popupName);
        m_actor = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection[0];
        if (m_actor == null)
        {
            PhoenixLog.Log("Error: No building selected!");
            return false;
        }
        // This is the data for the level the building is at now. FillValues and SetupStats use it
        // as the "current" column.
        m_buildingData = m_actor.GetObjectData<BuildingData>();
        if (m_buildingData == null)
        {
            PhoenixLog.Log("Error: Building data not found!");
            return false;
        }
        // The entity data holds the ordered list of level IDs. GetLastValidLevelData, FillValues
        // and PositionStat read it through this field.
        m_buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(m_actor.PlayerMapBuilding.ID);
        if (m_buildingEntityData == null)
        {
            PhoenixLog.Log("Error: Building Entity data not found!");
            return false;
        }
        return FillValues();
    }

    /// <summary>
    /// Walks the level list from the last index down and returns the first level whose data exists.
    /// It reads the field, not the parameter. For example, with LevelCount 5 and no data for index
    /// 4, it logs one warning and returns index 3's data. It returns null when no level resolves.
    /// </summary>
    private BuildingData GetLastValidLevelData(BuildingEntityData buildingEntityData)
    {
        for (int levelIndex = m_buildingEntityData.LevelCount - 1; levelIndex >= 0; levelIndex--)
        {
            int level = m_buildingEntityData.GetLevel(levelIndex);
            BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(level);
            if (buildingData != null)
            {
                return buildingData;
            }
            PhoenixLog.LogWarning("Building data for max level not found! Looking for last valid... (Check BuildingEntity DB and resave to avoid this problem.)");
        }
        return null;
    }

    private bool FillValues()
    {
        // This is a second lookup by the same ID, used only for the title. When it fails, the
        // title is left unchanged and the method carries on.
        BuildingEntityData buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(m_actor.PlayerMapBuilding.ID);
        if (buildingEntityData != null)
        {
            SetTitle(Loc._(buildingEntityData.DisplayNameId));
        }
        int buildingLevel = m_actor.PlayerMapBuilding.BuildingLevel;
        // Next level's data; GetLevel(buildingLevel + 1) treats BuildingLevel as a zero-based
        // index into the entity's level list. At max level this can be null, in which case
        // FillValues returns false before buildingData.Level and newData fields are read.
        BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.GetLevel(buildingLevel + 1));
        // The current-level icon and level text are filled before the next-level data is
        // null-checked. At max level the left icon still appears even though the method then
        // returns false.
        if ((Object)m_buildingIconPosition != (Object)null && m_buildingData.Icon3DPrefabPath != null)
        {
            // Icon creation runs as a coroutine, so the prefab appears after this method has
            // already returned.
            StartCoroutine(Create3DIcon(m_buildingIconPosition, m_buildingData.Icon3DPrefabPath));
            m_level.text = string.Format(Loc._("UI_Level"), m_buildingData.Level);
        }
        if ((Object)m_buildingIconPosition2 != (Object)null && buildingData != null && buildingData.Icon3DPrefabPath != null)
        {
            StartCoroutine(Create3DIcon(m_buildingIconPosition2, buildingData.Icon3DPrefabPath));
            m_level2.text = string.Format(Loc._("UI_Level"), buildingData.Level);
        }
        if (buildingData == null)
        {
            PhoenixLog.Log("Error: Building data for next level not found!");
            return false;
        }
        // The last valid level is the upper end of every stat bar.
        BuildingData lastValidLevelData = GetLastValidLevelData(m_buildingEntityData);
        if (lastValidLevelData == null)
        {
            PhoenixLog.Log("Error: Building data for last level not found!");
            return false;
        }
        // Index 0 is the first level. Its values decide below whether a stat row is shown at all.
        BuildingData min = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.GetLevel(0));
        if (min == null)
        {
            PhoenixLog.Log("Error: Building data for first level not found!");
            return false;
        }
        bool canUpgrade = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.CanUpgradeBuilding(m_actor.PlayerMapBuilding);
        // The locked title is only written when the upgrade-title reference is assigned. The two
        // titles share one branch.
        if ((Object)m_upgradeTitle != (Object)null)
        {
            if (canUpgrade)
            {
                m_upgradeTitle.text = string.Format(Loc._("Pop_UpgradeTo"), buildingData.Level);
            }
            else
            {
                m_lockedTitle.text = string.Format(Loc._("Pop_NextUpdateAt"), GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetCastleLevelRequiredForUpgrade(m_actor.PlayerMapBuilding));
            }
        }
        SetupStats(min, m_buildingData, buildingData, lastValidLevelData);
        if ((Object)m_upgradeButton != (Object)null)
        {
            // The button's final visibility is set by the later SetActive(canUpgrade), so a
            // blocked upgrade ends with the button hidden. Only the titles tell the player why.
            m_upgradeButton.gameObject.SetActive(value: true);
            m_upgradeButton.interactable = canUpgrade;
            if ((Object)m_upgradeTitle != (Object)null)
            {
                m_upgradeTitle.gameObject.SetActive(canUpgrade);
            }
            if ((Object)m_lockedTitle != (Object)null)
            {
                m_lockedTitle.gameObject.SetActive(!canUpgrade);
            }
            m_upgradeButton.gameObject.SetActive(canUpgrade);
        }
        return true;
    }

    private IEnumerator Create3DIcon(Transform destination, AssetPath assetPath)
    {
        // The cast gives access to CreatePrefabCoroutine, which puts the prefab under the
        // destination transform.
        PhoenixGameFramworkBehavior phoenixGameFramworkBehavior = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        yield return StartCoroutine(phoenixGameFramworkBehavior.CreatePrefabCoroutine(assetPath, destination.transform, null));
    }

    /// <summary>
    /// Writes one stat row: the current value as text, a green "+N" when the next level rounds
    /// higher, and a bar running from 0 to maxStat. The bar shows the current and next values.
    /// </summary>
    private void PositionStat(BuildingEntityData.StatsToDisplay statType, Text value, Slider slider, float minStat, float stat, float newStat, float maxStat, ref int ic)
    {
        // A missing Text reference skips the whole row, including its slider.
        if (!((Object)value == (Object)null))
        {
            // Values are rounded up for display, and a current value of 0 leaves the text blank
            // rather than "0".
            value.text = ((stat != 0f) ? Mathf.CeilToInt(stat).ToString() : "");
            // The increase is the difference of the rounded-up values. For example, stat 12.2 and
            // newStat 15.0 give 15 - 13 = 2, shown as "13 + 2" with the 2 in rich-text green.
            int increase = Mathf.CeilToInt(newStat) - Mathf.CeilToInt(stat);
            // The entity data can veto a stat type per building. In that case the whole row (the
            // Text's parent) is hidden, after its text was already written.
            if (!m_buildingEntityData.CanDisplayUpgradeStat(statType))
            {
                value.transform.parent.gameObject.SetActive(value: false);
                return;
            }
            if (increase > 0)
            {
                value.text += " + <color=#8aff00>" + increase + "</color>";
            }
            UIBehaviour.SetupUpgradeBar(slider, 0f, stat, newStat, maxStat);
        }
    }

    private void SetupStats(BuildingData minData, BuildingData data, BuildingData newData, BuildingData maxData)
    {
        int ic = 0;
        if ((Object)m_healthStatNewValue != (Object)null)
        {
            // The health row's parent Y position replaces the default of 488 when the health row
            // is assigned.
            m_posY = m_healthStatNewValue.rectTransform.parent.GetComponent<RectTransform>().anchoredPosition.y;
        }
        // Health, armor and attack range are always passed on. Each row can still be hidden by the
        // entity's display rules.
        PositionStat(BuildingEntityData.StatsToDisplay.STATS_HEALTH, m_healthStatNewValue, m_healthStatSlider, minData.Health, data.Health, newData.Health, maxData.Health, ref ic);
        PositionStat(BuildingEntityData.StatsToDisplay.STATS_ARMOR, m_armorStatNewValue, m_armorStatSlider, minData.Armor, data.Armor, newData.Armor, maxData.Armor, ref ic);
        PositionStat(BuildingEntityData.StatsToDisplay.STATS_ATTACK_RANGE, m_attackRangeStatNewValue, m_attackRangeStatSlider, minData.AttackRange, data.AttackRange, newData.AttackRange, maxData.AttackRange, ref ic);
        BulletData bulletData = PhoenixGame.BulletsDataManager.FindDataByID(data.Bullet);
        // The DPS row is only filled when the current level's bullet resolves. For each level, DPS
        // is AttacksPerSecond times that level's bullet damage; for example, 2 attacks per second
        // with 15 damage gives 30.
        if (bulletData != null)
        {
            float damage = bulletData.Damage;
            BulletData dataMin = PhoenixGame.BulletsDataManager.FindDataByID(minData.Bullet);
            BulletData newBulletData = PhoenixGame.BulletsDataManager.FindDataByID(newData.Bullet);
            BulletData maxBulletData = PhoenixGame.BulletsDataManager.FindDataByID(maxData.Bullet);
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_DPS, m_dpsStatNewValue, m_dpsStatSlider, minData.AttacksPerSecond * dataMin.Damage, data.AttacksPerSecond * damage, newData.AttacksPerSecond * newBulletData.Damage, maxData.AttacksPerSecond * maxBulletData.Damage, ref ic);
        }
        // From here on, each row depends on the first level having the stat, and hides its parent
        // otherwise. Both production rows share the STATS_RESOURCE_PROD display flag, and both
        // max-storage rows share STATS_STORAGE.
        if (minData.ProdutionGold > 0)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_RESOURCE_PROD, m_goldProdStatNewValue, m_goldProdStatSlider, minData.ProdutionGold, data.ProdutionGold, newData.ProdutionGold, maxData.ProdutionGold, ref ic);
        }
        else
        {
            m_goldProdStatNewValue.transform.parent.gameObject.SetActive(value: false);
        }
        if (minData.ProdutionElixir > 0)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_RESOURCE_PROD, m_elixirProdStatNewValue, m_elixirProdStatSlider, minData.ProdutionElixir, data.ProdutionElixir, newData.ProdutionElixir, maxData.ProdutionElixir, ref ic);
        }
        else
        {
            m_elixirProdStatNewValue.transform.parent.gameObject.SetActive(value: false);
        }
        if (minData.MaxElixir > 0)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_STORAGE, m_elixirMaxStatNewValue, m_elixirMaxStatSlider, minData.MaxElixir, data.MaxElixir, newData.MaxElixir, maxData.MaxElixir, ref ic);
        }
        else
        {
            m_elixirMaxStatNewValue.transform.parent.gameObject.SetActive(value: false);
        }
        if (minData.MaxGold > 0)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_STORAGE, m_goldMaxStatNewValue, m_goldMaxStatSlider, minData.MaxGold, data.MaxGold, newData.MaxGold, maxData.MaxGold, ref ic);
        }
        else
        {
            m_goldMaxStatNewValue.transform.parent.gameObject.SetActive(value: false);
        }
        if (minData.MaxMana > 0f)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_RUNES, m_maxManaStatValue, m_maxManaStatSlider, minData.MaxMana, data.MaxMana, newData.MaxMana, maxData.MaxMana, ref ic);
        }
        else
        {
            m_maxManaStatValue.transform.parent.gameObject.SetActive(value: false);
        }
        if (minData.ManaPerSecond > 0f)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_MANA, m_manaPerSecondStatValue, m_manaPerSecondStatSlider, minData.ManaPerSecond, data.ManaPerSecond, newData.ManaPerSecond, maxData.ManaPerSecond, ref ic);
        }
        else
        {
            m_manaPerSecondStatValue.transform.parent.gameObject.SetActive(value: false);
        }
        if (minData.StorageCapacity > 0)
        {
            // The same capacity row shows StorageCapacity for the rune lab building and
            // Bunker_WaveCount for every other building with capacity. Both use the
            // STATS_RUNASTORAGE flag.
            if (m_buildingEntityData.ID == PhoenixGame.CurrentGameData.RuneLabBuilding)
            {
                PositionStat(BuildingEntityData.StatsToDisplay.STATS_RUNASTORAGE, m_storageCapacityStatValue, m_storageCapacitySlider, minData.StorageCapacity, data.StorageCapacity, newData.StorageCapacity, maxData.StorageCapacity, ref ic);
            }
            else
            {
                PositionStat(BuildingEntityData.StatsToDisplay.STATS_RUNASTORAGE, m_storageCapacityStatValue, m_storageCapacitySlider, minData.Bunker_WaveCount, data.Bunker_WaveCount, newData.Bunker_WaveCount, maxData.Bunker_WaveCount, ref ic);
            }
        }
        else
        {
            m_storageCapacityStatValue.transform.parent.gameObject.SetActive(value: false);
        }
        // The wave-timer row is also gated on StorageCapacity, not on the timer value itself.
        if (minData.StorageCapacity > 0)
        {
            PositionStat(BuildingEntityData.StatsToDisplay.STATS_BUNKEREXPLOSION, m_bunkerWaveTimeValue, m_bunkerWaveTimeSlider, minData.Bunker_WaveTimer, data.Bunker_WaveTimer, newData.Bunker_WaveTimer, maxData.Bunker_WaveTimer, ref ic);
        }
        else
        {
            m_bunkerWaveTimeValue.transform.parent.gameObject.SetActive(value: false);
        }
        if ((Object)m_instantCost != (Object)null)
        {
            // All costs and the build time come from the next level's data, since they describe
            // the upgrade being bought.
            m_instantCost.text = newData.HardCurrencyPrice.ToString();
        }
        // Gold takes priority. Elixir is shown only when the gold price is 0, and then the gold
        // icon and text are swapped for the elixir ones.
        if (newData.GoldPrice > 0)
        {
            if ((Object)m_softCost != (Object)null)
            {
                m_softCost.text = newData.GoldPrice.ToString();
            }
        }
        else if (newData.ElixirPrice > 0 && (Object)m_softCostElx != (Object)null)
        {
            m_goldIcon.gameObject.SetActive(value: false);
            m_softCost.gameObject.SetActive(value: false);
            m_elixirIcon.gameObject.SetActive(value: true);
            m_softCostElx.gameObject.SetActive(value: true);
            m_softCostElx.text = newData.ElixirPrice.ToString();
        }
        if ((Object)m_softTime != (Object)null)
        {
            m_softTime.text = UIBehaviour.GetTimeString(newData.BuildTime);
        }
    }

    public override void Refresh()
    {
        // The bool result is ignored here, so a failed refresh leaves whatever was shown before.
        FillValues();
    }
}
