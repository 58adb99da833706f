/*
 * Shows one recruitable unit type in the camp army pop-up and lets the player queue it for
 * training. Initialize reads the unit's entity data and picks a path. A locked unit gets a banner
 * and a greyed first-level icon. An unlocked unit gets the player's level icon, a squad cap worked
 * out from the matching building's level, the recruitment price, and press and hold handlers.
 * While enabled the slot follows the game's Ticked event to show owned plus queued against the
 * cap, and turns grey and non-interactive when full. Start finds the parent pop-up, which is told
 * to update its queue after the icon loads and after each recruit.
 */
using System.Collections;
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UICampUnitSlotBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text m_name;

    [SerializeField]
    private Text m_amount;

    [SerializeField]
    private Transform m_iconParent;

    [SerializeField]
    private Image m_priceIconElx;

    [SerializeField]
    private Image m_priceIconGold;

    [SerializeField]
    private Text m_priceElx;

    [SerializeField]
    private Text m_priceGold;

    [SerializeField]
    private GameObject m_lockedBanner;

    [SerializeField]
    private Material m_greyOutMat;

    /// <summary>
    /// Horizontal size the loaded icon is set to.
    /// </summary>
    [SerializeField]
    private int m_maxIconWidth = 240;

    [SerializeField]
    private PhoenixButton m_button;

    [SerializeField]
    private Text m_fullBanner;

    [SerializeField]
    private Button m_infoButton;

    /// <summary>
    /// -1 means no unit; Initialize then disables the component, which runs OnDisable and drops the
    /// tick handler.
    /// </summary>
    private int m_unitEntityId = -1;

    public int UnitEntityId { get { return m_unitEntityId; } }
    /// <summary>
    /// Stays 0 until a matching building is found. At 0 the full check fails for any count, so the
    /// button is non-interactable.
    /// </summary>
    private int m_squadMaxCount;

    private Image m_icon;
    public Image Icon { get { return m_icon; } }
    private Image m_frame;

    private int m_goldPrice;
    private int m_recruitPrice;
    /// <summary>
    /// Time of the last accepted press, used to drop presses within 0.25 s.
    /// </summary>
    private float m_actionButtonTimestamp;

    private UnitEntityData.UnitType m_type;

    private UICampArmyPopUpBehaviour m_parentPopUp;

    public string Name
    {
        get
        {
            if (m_name != null)
                return m_name.text;
            return "";
        }
    }

    private void OnEnable()
    {
        // Paired with the removal in OnDisable, so each enable adds one handler.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTicked;
    }

	private void Start()
	{
        m_parentPopUp = null;
        Transform currentTransform = transform;
        // GetComponentInParent already searches this object and all its ancestors. The loop ends
        // at the first call that finds the pop-up, or at the root.
        while (currentTransform.parent != null && m_parentPopUp == null)
        {
            m_parentPopUp = GetComponentInParent<UICampArmyPopUpBehaviour>();
            currentTransform = currentTransform.parent;
        }
	}
	
	private void SetupIcon(UnitData ud, bool locked = false)
    {
        if (m_iconParent == null)
            return;

        StartCoroutine(SetupIconCoroutine(ud.MainIconPath, m_iconParent, locked));
    }

    private IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform parent, bool locked)
    {
        // The prefab is only created when the parent is empty, so a second Initialize reuses the
        // existing icon.
        if (m_iconParent.childCount < 1)
        {
            PhoenixGameFramworkBehavior gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
            yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(assetPath, parent));
        }

        // GetComponentInChildren checks the parent object itself before its children.
        m_icon = parent.GetComponentInChildren<Image>();
        if (m_icon != null)
        {
            if(locked && m_greyOutMat != null)
                m_icon.material = m_greyOutMat;
            
            m_icon.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, m_maxIconWidth);
        }
		
		// Lets the pop-up refresh its queue once the icon exists.
		m_parentPopUp.UpdateQueue();
    }

    public void Initialize(int initId = -1)
    {
        m_frame = GetComponent<Image>();

        // Passing -1 keeps the previously set id, so the slot can be re-initialised without one.
        if (initId != -1)
            m_unitEntityId = initId;

        if (m_unitEntityId == -1)
            enabled = false;
        else
            enabled = true;

        UnitEntityData entityData = PhoenixGame.UnitEntityManager.FindDataByID(m_unitEntityId);
        if (entityData == null)
            return;

        m_type = entityData.UnitCategory;

        if (m_name != null)
        {
            // Disabled entries show the coming-soon text and hide the info button.
            if (entityData.IsEnabled)
                m_name.text = Loc._(entityData.DisplayNameId);
            else
                m_name.text = Loc._("Camp_ComingSoon");
        }


        if (m_infoButton != null)
        {
            if (entityData.IsEnabled)
            {
                m_infoButton.onClick.RemoveAllListeners();
                m_infoButton.onClick.AddListener(() =>
                {
                    InfoButton(entityData.MenuOrderX, entityData.MenuOrderY);
                });
            }
            else
                m_infoButton.gameObject.SetActive(false);
        }

        // Set up visual asset
        if (!IsUnitUnlocked(entityData.ID))
        {
            // Locked path: prices and amount are hidden and the banner explains the unlock.
            m_priceIconElx.gameObject.SetActive(false);
            m_priceIconGold.gameObject.SetActive(false);
            m_amount.gameObject.SetActive(false);

            SetLockedMessage(entityData);
            m_lockedBanner.SetActive(true);

            // Level 0 of the entity gives the unit data used for the locked icon.
            UnitData lockedData = PhoenixGame.UnitsDataManager.FindDataByID(entityData.GetLevel(0));
            if (lockedData != null)
            {
                SetupIcon(lockedData, true);
                UpdateSlotVisuals();
            }

            // Returns before the price and button setup, so a locked slot gets no recruit handlers
            // here.
            return;
        }

        m_lockedBanner.SetActive(false);
        if (m_amount != null)
            m_amount.gameObject.SetActive(true);

        // Unlocked units use the data for the player's current level of this unit.
        UnitData icon = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetUnitDataFromUnitEntityID(entityData.ID);
        if (icon == null)
            return;

        m_goldPrice = icon.GoldPrice;
        m_recruitPrice = icon.RecruitmentPrice;

        SetupIcon(icon);

        // Set up amount
        if (m_amount != null)
        {
            BuildingData buildingData = null;
            // Finds the building entity for this unit category, then the player's map building
            // with that ID, and reads its level. Both loops stop at the first building data found.
            for (int i = 0; i < PhoenixGame.BuildingEntityManager.ItemsCount; i++)
            {
                BuildingEntityData building = PhoenixGame.BuildingEntityManager.GetDataByIndex(i);
                if (building.UnitType == entityData.UnitCategory)
                {
                    for (int j = 0; j < GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Map.Buildings.Count; j++)
                    {
                        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Map.Buildings[j].ID == building.ID)
                        {
                            int buildingLevel = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Map.Buildings[j].BuildingLevel;
                            int currentBuildingId = building.GetLevel(buildingLevel);
                            buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(currentBuildingId);
                            if (buildingData != null)
                                break;
                        }
                    }
                }

                if (buildingData != null)
                    break;
            }

            if (buildingData != null)
            {
                // For example, building data at Level 3 reads capacity index 2.
                m_squadMaxCount = entityData.GetCapacity(buildingData.Level-1); // 0-based level system, so capacity has to be retrieved from previous index
                UpdateSlotVisuals();
            }
        }

        if (m_priceElx != null && m_priceGold != null)
        {
            // Only the recruitment price is shown; the gold label is blanked and its icon hidden.
            m_priceGold.text = "";
            m_priceElx.text = icon.RecruitmentPrice.ToString();

            if (m_priceIconGold != null)
                m_priceIconGold.gameObject.SetActive(false);

            if (m_priceIconElx != null)
                m_priceIconElx.gameObject.SetActive(true);
        }

        if (m_button != null)
        {
            m_button.onHold.RemoveAllListeners();
            // Both holding and pressing recruit. The 0.25 s check in ActionButton limits a hold to
            // at most one command per quarter second.
            m_button.onHold.AddListener(() =>
            {
                ActionButton(entityData.ID);
            });

            m_button.onMouseDown.RemoveAllListeners();
            m_button.onMouseDown.AddListener(() =>
            {
                ActionButton(entityData.ID);
            });
        }
        CreateTutorialObject();
    }

    private bool IsUnitUnlocked(int ueId)
    {
        UnlockEntity unlockEntity = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetUnitEntityByDatabaseID(ueId);
        // A unit counts as unlocked when the player has an entry for it with level 0 or higher.
        return unlockEntity != null && unlockEntity.Level >= 0;
    }

    private void SetLockedMessage(UnitEntityData current)
    {
        int x = current.MenuOrderX;
        int y = current.MenuOrderY;
        if (!current.IsEnabled)
            return;

        // Picks the unit before this one in the menu grid. (2,1) gives (1,1); (0,3) gives (0,2);
        // (0,0) falls to (-1,0).
        var parent = x == 0 && y > 0 ? UIArmyCampPopUpBehaviour.Unit(0, y - 1) : UIArmyCampPopUpBehaviour.Unit(x - 1, y);

        string prevUnit = Loc._(parent.DisplayNameId);

        // Turned off so the static localisation does not replace the formatted text.
        m_lockedBanner.GetComponent<UIStaticTextLocalization>().enabled = false;
        m_lockedBanner.GetComponent<Text>().text = string.Format(Loc._("Lab_UpWith"), prevUnit, current.MinParentLevel);
    }

    private void UpdateSlotVisuals()
    {
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(game == null)
			return;
		
        if (m_amount == null || game.Player == null)
            return;

        int currentAmount = game.Player.Army[m_unitEntityId];
        int queueAmount = game.Player.Army.GetQueueAmount(m_type, m_unitEntityId); 
        // Queued units count toward the cap. With 3 owned, 2 queued and a cap of 5 the label reads
        // "5/5" and the button is disabled.
        int totalAmount = currentAmount + queueAmount;
        m_amount.text = string.Format("{0}/{1}", totalAmount, m_squadMaxCount);

        if (m_button != null)
        {
            m_button.interactable = totalAmount < m_squadMaxCount;

            if (m_frame != null)
                m_frame.material = m_button.interactable ? null : m_greyOutMat;

            if (m_icon != null)
                m_icon.material = m_button.interactable ? null : m_greyOutMat;

            if (m_fullBanner != null)
            {
                // The full banner is only shown when the locked banner is not, so the two never
                // show together.
                if (m_button.interactable)
                    m_fullBanner.gameObject.SetActive(false);
                else if (!m_lockedBanner.activeInHierarchy)
                    m_fullBanner.gameObject.SetActive(true);
            }
        }
    }

    private void ActionButton(int ueID)
    {
        // "90s clickdetect fix"
        if (Time.time - m_actionButtonTimestamp < 0.25f)
            return;

        m_actionButtonTimestamp = Time.time;

        // For example, entity 12 sends "g_addUnitsToFactory 12 1".
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_addUnitsToFactory " + ueID + " 1");
		if(m_parentPopUp != null)
            m_parentPopUp.UpdateQueue();
    }

    private void InfoButton(int x, int y)
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp unitDescription " + x + " " + y);
    }

    private void OnTicked()
    {
        // Locked slots keep their greyed state and skip the per-tick refresh.
        if (m_unitEntityId == -1 || m_lockedBanner.activeInHierarchy)
            return;

        UpdateSlotVisuals();
    }

    private void OnDisable()
    {
        // The framework or game may already be gone when the object is disabled during teardown.
        if (GameFrameworkBehavior<PhoenixGame>.Instance != null && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
        {
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTicked;
        }
    }

    private void CreateTutorialObject()
    {
        if (m_unitEntityId == -1)
            return;

        // The component is added once and reused on later Initialize calls.
        TutorialObject tutorialObject = GetComponent<TutorialObject>();
        if (tutorialObject == null)
        {
            tutorialObject = gameObject.AddComponent<TutorialObject>();
        }

        // The ID comes from the unit entity id, for example "CampUnitButton_12".
        tutorialObject.TutorialID = "CampUnitButton_" + m_unitEntityId;
    }
}
