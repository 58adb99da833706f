/*
 * Drives a recruitment camp upgrade pop-up. Initialize reads the camp's unit category from its
 * first parameter, looks up the selected building's data and entity records, and returns false if
 * any of them is missing. It then sets the title and collects the units of that category, sorted
 * by menu order. Each slot object gets a level badge or unlock hint, a capacity bar, and an icon
 * loaded by a coroutine. Last come the upgrade cost, build time and button state. Slot buttons
 * queue a command line that opens a unit description pop-up.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRecruitmentUpgradePopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Set from the inspector but replaced in Initialize by the parsed first parameter.
    /// </summary>
    [SerializeField]
    private UnitEntityData.UnitType m_campType;         // Category of the camp.
    [SerializeField]
    private Text m_softCost;                            // Cost of soft currency for upgrade.
    [SerializeField]
    private Text m_softCostElx;                         // Cost of soft currency for upgrade.
    [SerializeField]
    private Image m_goldIcon;                           // Gold icon.
    [SerializeField]
    private Image m_elixirIcon;                         // Elixir icon.
    [SerializeField]
    private Text m_softTime;                            // Building time for upgrade.
    [SerializeField]
    private Text m_upgradeTitle;                        // Upgrade title.
    [SerializeField]
    private Button m_upgradeButton;                     // Upgrade button.
    [SerializeField]
    private GameObject[] m_unitsSlots;
    [SerializeField]
    private AudioClip m_clickSound;
    [SerializeField]
    private Material m_greyOutMaterial;
    [SerializeField]
    private Image[] m_imagesToGray;
    [SerializeField]
    private Color m_elixirCostColor;

    /// <summary>
    /// Units of m_campType sorted by MenuOrderX; FillUnits reads it by slot index to get each
    /// slot's unit ID.
    /// </summary>
    private List<UnitEntityData> m_campUnits = new List<UnitEntityData>();

    private BuildingData m_buildingData;
    private BuildingEntityData m_buildingEntityData;
    private PhoenixActor m_actor;

    /// <summary>
    /// Checks run in a fixed order: parameter, camp type, selection, building data, entity data.
    /// Each failed check logs and returns false before base.Initialize runs. Only the None camp
    /// type also disables the component.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Enum.IsDefined with a string only matches an exact, case-sensitive member name, so a
        // numeric string such as "1" is rejected here.
        if (popUpInitParams.Length < 1 || !Enum.IsDefined(typeof(UnitEntityData.UnitType), popUpInitParams[0]))
        {
            PhoenixLog.LogError("Recruitment Camp - not enough params or improper type. Camp type not specified!");
            return false;
        }

        m_campType = (UnitEntityData.UnitType)Enum.Parse(typeof(UnitEntityData.UnitType), popUpInitParams[0]);

        if (m_campType == UnitEntityData.UnitType.None)
        {
            PhoenixLog.LogError("Army camp - type not set!");
            this.enabled = false;
            return false;
        }
        m_actor = PhoenixGameFramworkBehavior.Instance.GameInstance.Selection[0];

        if (m_actor == null)
        {
            PhoenixLog.Log("Error: No building selected!");
            return false;
        }

        m_buildingData = m_actor.GetObjectData<BuildingData>();
        if (m_buildingData == null)
        {
            PhoenixLog.Log("Error: Building data not found!");
            return false;
        }

        m_buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(m_actor.PlayerMapBuilding.ID);
        if (m_buildingEntityData == null)
        {
            PhoenixLog.Log("Error: Building Entity data not found!");
            return false;
        }


        // After check.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        // The key is localized; for a type outside the three camps GetTitle gives an empty key.
        this.SetTitle(Loc._(this.GetTitle(m_campType)));

        this.PrepareUnitsList();
        FillUnits();
        return FillValues();
    }

    /// <summary>
    /// Maps a camp category to its localization key for the pop-up title.
    /// </summary>
    string GetTitle(UnitEntityData.UnitType type)
    {
        switch (type)
        {
            case UnitEntityData.UnitType.Infantry: return "UI_InfantryCamp";
            case UnitEntityData.UnitType.Mounted: return "UI_MountedCamp";
            case UnitEntityData.UnitType.Machines: return "UI_MachinesCamp";
            default: return "";
        }
    }

    /// <summary>
    /// Rebuilds m_campUnits from scratch on each call by scanning every unit entity for a matching
    /// UnitCategory.
    /// </summary>
    void PrepareUnitsList()
    {
        if (m_campType == UnitEntityData.UnitType.None)
            return;

        if (m_campUnits == null)
            m_campUnits = new List<UnitEntityData>();

        m_campUnits.Clear();

        int added = 0;
        var entityManager = PhoenixGame.UnitEntityManager;
        for (int i = 0; i < entityManager.ItemsCount; i++)
        {
            if (entityManager.GetDataByIndex(i).UnitCategory == m_campType)
            {
                m_campUnits.Add(entityManager.GetDataByIndex(i));
                added++;
            }
        }
        // Sorts ascending by MenuOrderX. List.Sort is not stable, so units with equal MenuOrderX
        // can end up in any order.
        m_campUnits.Sort((_first, _second) =>
        {
            if (_first.MenuOrderX < _second.MenuOrderX)
                return -1;
            if (_first.MenuOrderX > _second.MenuOrderX)
                return 1;
            return 0;
        });
    }

    /// <summary>
    /// For each slot i, reads the player's level for the i-th camp unit and the unit entity whose
    /// MenuOrderX is i. A negative level means locked: the level badge is hidden and an unlock hint
    /// is shown. A level of zero or more is shown as a 1-based badge. Both branches also choose the
    /// data record whose icon is loaded.
    /// </summary>
    void FillUnits()
    {
        var playerLvlData = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.GetLevel(m_buildingData.Level));
        var lastBuildingData = GetLastValidLevelData(m_buildingEntityData);
        for (int i = 0; i < m_unitsSlots.Length; i++)
        {
            int lvl = UnitLevel(m_campUnits[i].ID);
            var obj = m_unitsSlots[i];
            var unit = GetUnit(i, (int)m_campType);
            var lvlImage = obj.transform.FindChild("LevelImage");
            var unlockText = obj.transform.FindChild("UnlockText");
            var iconPosition = obj.transform.FindChild("Icon2D");
            var slider = obj.transform.FindChild("Squads").GetChild(0).GetChild(0); // All unit objects have same structure.
            AssetPath iconPath = null;
            UnitData data = null;
            if (lvl < 0)    // not unlocked
            {
                if (lvlImage != null)
                    lvlImage.gameObject.SetActive(false);
                if (unlockText != null)
                {
                    var txtComp = unlockText.GetComponent<UnityEngine.UI.Text>();
                    string text = "ERROR";
                    int minimalParentLevel = unit.MinParentLevel;
                    // The first slot of a non-Infantry camp names the first unit of the previous
                    // camp type as its prerequisite. Any other slot names the unit in the previous
                    // slot of the same camp. If no unit is found, the hint keeps the literal
                    // "ERROR".
                    var parentUnit = i == 0 && m_campType > UnitEntityData.UnitType.Infantry?
                        GetUnit(i, (int)m_campType - 1) : GetUnit(i - 1, (int)m_campType);

                    if (parentUnit != null)
                        text = Loc._(parentUnit.DisplayNameId);
                    txtComp.text = string.Format(Loc._("Lab_UpWith"), text, minimalParentLevel);
                }
                // A locked unit has no current level, so its icon comes from the level-0 record.
                data = PhoenixGame.UnitsDataManager.FindDataByID(unit.GetLevel((0)));
            }
            else
            {
                if (lvlImage != null)
                {
                    lvlImage.gameObject.SetActive(true);
                    var txtComp = lvlImage.GetComponentInChildren<UnityEngine.UI.Text>();
                    if (txtComp != null)
                    {
                        // Levels are stored 0-based, so lvl 0 is shown as "1".
                        txtComp.text = (lvl + 1).ToString();
                    }
                }
                if (unlockText != null)
                {

                    unlockText.gameObject.SetActive(false);
                }
                data = PhoenixGame.UnitsDataManager.FindDataByID(unit.GetLevel(lvl));
            }

            if (data != null)
                iconPath = data.MainIconPath;

            // A disabled unit replaces the unlock text with the coming-soon label, reveals a
            // "ComingSoon" child next to the bar, and hides the bar's container.
            if (unit.IsEnabled)
            {
                // The bar uses the building's Level minus one as the capacity index, then compares
                // it with the next index.
                SetupSlider(slider, unit, m_buildingData.Level - 1);
            }
            else
            {
                unlockText.GetComponent<Text>().text = Loc._("Camp_ComingSoon");
                var comingSoon = slider.parent.parent.FindChild("ComingSoon");
                if (comingSoon != null)
                    comingSoon.gameObject.SetActive(true);
                slider.parent.gameObject.SetActive(false);
            }

            // Icon setup runs as a coroutine because the icon prefab may be created
            // asynchronously.
            StartCoroutine(SetupIconCoroutine(i, unit, obj, lvl, iconPosition, iconPath));
        }
    }

    /// <summary>
    /// Fills the capacity bar with the current, next and maximum capacity of the unit. It then
    /// writes the numbers next to the bar.
    /// </summary>
    void SetupSlider(Transform slider, UnitEntityData unitEntityData, int currentBuildingLevel)
    {
        int realHealth = unitEntityData.GetCapacity(currentBuildingLevel);
        int nextRealHealth = unitEntityData.GetCapacity(currentBuildingLevel + 1);
        int totalRealHealth = unitEntityData.GetMaxCapacity();

        UIBehaviour.SetupUpgradeBar(slider.GetComponent<Slider>(), 0f, realHealth, nextRealHealth, totalRealHealth);

        DisplayStatValue(slider, realHealth, nextRealHealth);
    }

    /// <summary>
    /// Writes the current value and, only for a positive gain, a green increase. For example,
    /// current 10 and next 14 give "10 + &lt;color=#8aff00&gt;4&lt;/color&gt;". A zero or negative
    /// difference shows only the current value.
    /// </summary>
    void DisplayStatValue(Transform slider, int current, int next)
    {
        var txtComp = slider.parent.FindChild("Numbers").GetChild(0).GetComponent<Text>();
        if (txtComp == null)
            return;

        txtComp.text = current.ToString();

        int diff = next - current;

        if (diff > 0)
        {
            txtComp.text += " + <color=#8aff00>" + diff.ToString() + "</color>";
        }
    }


    /// <summary>
    /// Creates the icon prefab only when the icon holder has no children yet, so reopening the
    /// pop-up does not stack icons. The grey-out step runs after that yield, so it can find an icon
    /// created during this call.
    /// </summary>
    System.Collections.IEnumerator SetupIconCoroutine(int index, UnitEntityData data, GameObject btn, int unitLevel, Transform iconPosition, AssetPath iconPath)
    {

        if (iconPath != null)
        {
            var game = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
            if (iconPosition != null && iconPosition.childCount == 0)
            {
                yield return StartCoroutine(game.CreatePrefabCoroutine(iconPath, iconPosition, null));
            }
        }

        var iconComp = iconPosition.GetComponentInChildren<Image>();
        if (iconComp != null && unitLevel < 0)
        {
            iconComp.material = m_greyOutMaterial;
        }

        var text = btn.transform.FindChild("Text").GetComponent<Text>();

        if (text == null)
            yield break;

        if (data.IsEnabled)
        {
            text.text = Loc._(data.DisplayNameId);

            // For index 2 and a camp type whose numeric value is 1, this yields "g_pushPopUp
            // unitDescription 2 0".
            string command = "g_pushPopUp unitDescription " + index.ToString() + " " +
                            ((int)m_campType - 1).ToString();

            SetCommandOnChildButton(btn.transform, "BGButton", command);
            SetCommandOnChildButton(iconPosition, "IconImage", command);
            SetCommandOnChildButton(btn.transform, "UnlockText", command);
            SetCommandOnChildButton(btn.transform, "InfoBtn", command);
        }
        else
        {
            // Disabled units get the locked label and no click commands.
            text.text = Loc._("Camp_Locked");
        }
    }

    /// <summary>
    /// Silently skips a null parent, a missing child or a child without a Button.
    /// RemoveAllListeners clears listeners added at runtime, so repeated setup leaves one command
    /// per button.
    /// </summary>
    void SetCommandOnChildButton(Transform parent, string childBtnName, string command)
    {
        if (parent == null)
            return;

        var childBtn = parent.FindChild(childBtnName);

        if (childBtn == null)
            return;

        var btnComp = childBtn.GetComponent<Button>();
        if (btnComp == null)
            return;

        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance as PhoenixGame;

        btnComp.onClick.RemoveAllListeners();
        btnComp.onClick.AddListener(() => {
            // The lambda captures the game instance and command at setup time and queues the
            // command on every click.
            game.CommandsManager.QueueCommandLine(command);
            if (m_clickSound != null)
                UIBehaviour.Instance.PlaySound(m_clickSound);
            });
    }

    /// <summary>
    /// Linear scan that returns the first unit entity with the given MenuOrderX and numeric
    /// category, or null if none matches.
    /// </summary>
    UnitEntityData GetUnit(int x, int campType)
    {
        var manager = PhoenixGame.UnitEntityManager;
        for (int i = 0; i < manager.ItemsCount; i++)
        {
            var data = manager.GetDataByIndex(i);
            if ((data.MenuOrderX == x) && (int)data.UnitCategory == campType)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the player's 0-based level for a unit entity ID. It returns -1 when the unlock data
    /// is absent or the player has no such unit, which callers treat as locked.
    /// </summary>
    int UnitLevel(int unitEntityId)
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance as PhoenixGame;

        if (game.Player.Unlocks == null || game.Player.Unlocks.Units == null)
            return -1;

        var entity = game.Player.GetUnitEntityByDatabaseID(unitEntityId);
        if (entity != null)
            return entity.Level;

        return -1;
    }

    /// <summary>
    /// When the entity record is found, its display name replaces the camp title set in Initialize.
    /// Fails only if no last-level or level-0 building data exists. Cost and time are filled only
    /// when a next level exists.
    /// </summary>
    bool FillValues()
    {
        var buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(m_actor.PlayerMapBuilding.ID);
        if (buildingEntityData != null)
        {
            SetTitle(Loc._(buildingEntityData.DisplayNameId));
        }
        int actorLevel = m_actor.PlayerMapBuilding.BuildingLevel;


        // Next level data may be null at the top level. The title and SetupStats only use it when
        // it exists.
        BuildingData nextLevelBuildingData =
            PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.GetLevel(actorLevel + 1));

        BuildingData maxLevelBuildingData = GetLastValidLevelData(m_buildingEntityData);

        if (maxLevelBuildingData == null)
        {
            PhoenixLog.Log("Error: Building data for last level not found!");
            return false;
        }

        BuildingData minLevelBuildingData = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.GetLevel(0));

        if (minLevelBuildingData == null)
        {
            PhoenixLog.Log("Error: Building data for first level not found!");
            return false;
        }
        // upgrade title    
        bool isEnabled = PhoenixGameFramworkBehavior.Instance.GameInstance.Player.CanUpgradeBuilding(m_actor.PlayerMapBuilding);

        if (m_upgradeTitle != null)
        {
            // Shows the target level only when the upgrade is allowed and a next level exists.
            // Otherwise it shows the castle level the upgrade requires.
            if (isEnabled && nextLevelBuildingData != null)
            {
                m_upgradeTitle.text = string.Format(Loc._("Pop_UpgradeTo"), nextLevelBuildingData.Level);
            }
            else
            {
                m_upgradeTitle.text = string.Format(Loc._("Pop_NextUpdateAt"), PhoenixGameFramworkBehavior.Instance.GameInstance.Player.GetCastleLevelRequiredForUpgrade(m_actor.PlayerMapBuilding));
            }
        }

        if (m_upgradeButton != null)
        {
            // always active
            m_upgradeButton.gameObject.SetActive(true);

            // The button stays visible; only its interactable state and the grey-out follow the
            // upgrade check.
            m_upgradeButton.interactable = isEnabled;

            GrayoutImages(isEnabled);
        }

        if (nextLevelBuildingData != null)
            SetupStats(minLevelBuildingData, m_buildingData, nextLevelBuildingData, maxLevelBuildingData);

        return true;
    }

    /// <summary>
    /// Setting a material to null makes the Image use its default UI material again, which undoes
    /// the grey-out.
    /// </summary>
    void GrayoutImages(bool isEnabled)
    {
        for (int i = 0; i < m_imagesToGray.Length; i++)
        {
            if (m_imagesToGray[i] != null)
                m_imagesToGray[i].material = isEnabled ? null : m_greyOutMaterial;
        }

        if (m_softCostElx != null)
            m_softCostElx.color = isEnabled ? m_elixirCostColor : Color.white;
    }

    /// <summary>
    /// Gold takes precedence: the elixir branch runs only when the gold price is zero. The elixir
    /// branch swaps the gold icon and text for the elixir ones.
    /// </summary>
    private void SetupStats(BuildingData minData, BuildingData data, BuildingData newData, BuildingData maxData)
    {
        if (newData.GoldPrice > 0)
        {
            if (m_softCost != null)
            {
                m_softCost.text = newData.GoldPrice.ToString();
            }
        }
        else if (newData.ElixirPrice > 0)
        {
            if (m_softCostElx != null)
            {
                m_goldIcon.gameObject.SetActive(false);
                m_softCost.gameObject.SetActive(false);
                m_elixirIcon.gameObject.SetActive(true);
                m_softCostElx.gameObject.SetActive(true);

                m_softCostElx.text = newData.ElixirPrice.ToString();
            }
        }

        if (m_softTime != null)
            m_softTime.text = UIBehaviour.GetTimeString(newData.BuildTime);
    }

    /// <summary>
    /// Queues the given command line on the current game instance's command manager.
    /// </summary>
    private void ActionButton(string cmd)
    {
        PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);
    }

    /// <summary>
    /// Walks level indices from highest to lowest and returns the first level whose building data
    /// exists, or null if none does.
    /// </summary>
    BuildingData GetLastValidLevelData(BuildingEntityData buildingEntityData)
    {
        for (int i = m_buildingEntityData.LevelCount - 1; i >= 0; i--)
        {
            int levelId = m_buildingEntityData.GetLevel(i);
            BuildingData levelData = PhoenixGame.BuildingsDataManager.FindDataByID(levelId);
            if (levelData != null)
            {
                return levelData;
            }
        }

        return null;
    }
}
