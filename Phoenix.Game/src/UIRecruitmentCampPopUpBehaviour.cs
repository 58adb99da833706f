/*
 * Shows one recruitment camp, chosen by a unit-type name. The unit definitions of that type are
 * sorted by menu order into fixed slot widgets, and the soft2 and hard1 resource totals are shown.
 * While production is running, a panel shows the time left and the gem price to speed it up.
 * Initialize parses the type and reads the camp's queue slots and level. It then wires the next
 * and previous buttons to swap this popup for the neighbouring usable camp, builds the unit list
 * and fills the slots. Ticks refresh the timer panel, and slot-used events refresh the slots and
 * resources.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DalviVan.GameFramework.Unity;
using DalviVan;

public class UIRecruitmentCampPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_gemsCount;
    [SerializeField]
    private Text m_elixirCount;
    [SerializeField]
    private Text m_gemsAccelerateCost;
    [SerializeField]
    private UIRecruitmentCampUnitSlotBehaviour[] m_unitSlots;
    [SerializeField]
    private Button m_nextBtn;
    [SerializeField]
    private Button m_prevBtn;
    [SerializeField]
    private Button m_accelerationButton;
    [SerializeField]
    private AudioClip m_clickSound;
    [SerializeField]
    private Text m_timeLeft;

    [SerializeField]
    private GameObject m_accelerationPanel;

    PhoenixGame m_game;
    /// <summary>
    /// Set only by Initialize; UpdateWindow and PrepareUnitsList do nothing while it is None.
    /// </summary>
    UnitEntityData.UnitType m_campType;
    int[] m_list;
    int m_maxQueueSlots;
    int m_campLevel;
    List<UnitEntityData> m_campUnits = new List<UnitEntityData>();

    /// <summary>
    /// The first parameter must be a defined name of UnitType and must not be None. None also
    /// disables the behaviour. A camp level of -1 from GetAvailableQueueSlots fails the popup
    /// before the buttons or base popup are set up.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (popUpInitParams.Length < 1)
        {
            PhoenixLog.LogError("Recruitment Camp - not enough params. Camp type not specified!");
            return false;
        }

        if (!Enum.IsDefined(typeof(UnitEntityData.UnitType), popUpInitParams[0]))
        {
            PhoenixLog.LogError("Recruitment Camp - Improper camp type!");
            return false;
        }

        m_campType = (UnitEntityData.UnitType)Enum.Parse(typeof(UnitEntityData.UnitType), popUpInitParams[0]);
        if (m_campType == UnitEntityData.UnitType.None)
        {
            PhoenixLog.LogError("Army camp - type not set!");
            this.enabled = false;
            return false;
        }

        m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // A fresh array of four entries is handed to the army to fill by reference, along with the
        // camp level.
        m_list = new int[4];
        m_game.Player.Army.GetAvailableQueueSlots(m_campType, ref m_list, ref m_campLevel);
        if (m_campLevel == -1)
            return false;
        m_maxQueueSlots = m_game.Player.Army.GetAvailableQueueSlotsCount(m_campType);

        SetupNavigationButtons(m_campType);

        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitle(LocalizationKit.Loc._(UICampArmyPopUpBehaviour.GetTitle(m_campType)));

        PrepareUnitsList();
        UpdateWindow();

        return true;
    }

    /// <summary>
    /// UpdateWindow returns at once if this runs before Initialize has set m_game.
    /// </summary>
    private void OnEnable()
    {
        PhoenixGameBehavior.Instance.GameInstance.Ticked += new PhoenixGame.TickDelegate(OnTicked);
        PhoenixGameBehavior.Instance.GameInstance.ArmyCampSlotUnitUsed += new PhoenixGame.ArmyCampSlotUnitUsedDelegate(OnArmyCampUnitSlotUsed);
        UpdateWindow();
    }

    private void OnDisable()
    {
        if (PhoenixGameBehavior.Instance.GameInstance == null)
            return;
        PhoenixGameBehavior.Instance.GameInstance.Ticked -= new PhoenixGame.TickDelegate(OnTicked);
        PhoenixGameBehavior.Instance.GameInstance.ArmyCampSlotUnitUsed -= new PhoenixGame.ArmyCampSlotUnitUsedDelegate(OnArmyCampUnitSlotUsed);
    }

    /// <summary>
    /// Runs on every tick. A positive time left opens the panel and updates the time text and
    /// acceleration price. Zero or less closes it. The panel is only toggled when its state
    /// actually differs.
    /// </summary>
    void OnTicked()
    {
        if (m_timeLeft == null || m_accelerationPanel == null)
            return;

        long secLeft = m_game.Player.Army.GetProductionTimeLeft(m_campType);
        if (secLeft > 0)
        {
            if (!m_accelerationPanel.activeInHierarchy)
                m_accelerationPanel.SetActive(true);
            m_timeLeft.text = UIBehaviour.GetTimeString(secLeft);

            if (m_gemsAccelerateCost != null)
                m_gemsAccelerateCost.text = PhoenixGame.GetPriceForAccelerationInSeconds((int)secLeft).ToString();
        }
        else
        {
            if (m_accelerationPanel.activeInHierarchy)
                m_accelerationPanel.SetActive(false);
        }
    }

    void OnArmyCampUnitSlotUsed(int ueId)
    {
        UpdateWindow();
    }

    /// <summary>
    /// Pairs unit i with slot i and stops once the slots run out. For example, with five units and
    /// four slots, the fifth unit is not shown. Null units or slots are skipped.
    /// </summary>
    void UpdateWindow()
    {
        if (m_campType == UnitEntityData.UnitType.None || m_unitSlots == null || m_game == null)
            return;

        UpdateResources();
        for (int i = 0; i < m_campUnits.Count; i++)
        {
            if (i >= m_unitSlots.Length)
                return;

            UnitEntityData entity = m_campUnits[i];
            if (entity == null)
                continue;

            var unitSlot = m_unitSlots[i];
            if (unitSlot == null)
                continue;

            unitSlot.InitializeUnit(entity, m_campLevel);
        }
    }

    void UpdateResources()
    {
        if (m_game == null || m_elixirCount == null || m_gemsCount == null)
            return;

        m_elixirCount.text = m_game.Player.ResourceManager.GetResource(CurrencyType.Soft2).ToString();
        m_gemsCount.text = m_game.Player.ResourceManager.GetResource(CurrencyType.Hard1).ToString();
    }

    /// <summary>
    /// The parameter hides the field of the same name, so the lambdas below capture the value
    /// passed in.
    /// </summary>
    void SetupNavigationButtons(UnitEntityData.UnitType m_campType)
    {
        if (m_nextBtn == null || m_prevBtn == null)
            return;

        int _camps = Enum.GetNames(typeof(UnitEntityData.UnitType)).Length;
        UnitEntityData.UnitType _startType;
        bool noMore = false;

        m_prevBtn.onClick.RemoveAllListeners();
        m_nextBtn.onClick.RemoveAllListeners();
        // Walks the enum forward, wrapping through EnumHelper, to the first other camp whose
        // building exists and is not in the BUILDING state; the walk ends on getting back to
        // this camp.
        _startType = EnumHelper.Next(m_campType);
        while (_startType != m_campType)
        {
            var campBuilding = m_game.Player.GetPlayerBuildingForUnitType(_startType);
            if (campBuilding != null)
            {
                if (campBuilding.Action != PlayerMapBuilding.BuildingAction.BUILDING)
                {
                    // Listener order matters: the current popup is popped first, then the found
                    // camp's popup is pushed.
                    m_nextBtn.onClick.AddListener(() => { ActionButton("g_popPopUp"); });

                    // The lambda captures this string, built from the camp found at this point in
                    // the walk.
                    string camp = _startType.ToString();
                    m_nextBtn.onClick.AddListener(() => { ActionButton("g_pushPopUp recruitmentCamp " + camp); });
                    noMore = true;
                    break;
                }
            }
            _startType = EnumHelper.Next(_startType);
        }
        // With no other usable camp, the button is hidden rather than left without listeners.
        if (!noMore)
            m_nextBtn.gameObject.SetActive(false);

        noMore = false;
        // Same walk backwards through EnumHelper.Prev, wiring the previous button to the nearest
        // earlier usable camp.
        _startType = EnumHelper.Prev(m_campType);
        while (_startType != m_campType)
        {
            var campBuilding = m_game.Player.GetPlayerBuildingForUnitType(_startType);
            if (campBuilding != null)
            {
                if (campBuilding.Action != PlayerMapBuilding.BuildingAction.BUILDING)
                {
                    m_prevBtn.onClick.AddListener(() => { ActionButton("g_popPopUp"); });

                    string camp = _startType.ToString();
                    m_prevBtn.onClick.AddListener(() => { ActionButton("g_pushPopUp recruitmentCamp " + camp); });
                    noMore = true;
                    break;
                }
            }
            _startType = EnumHelper.Prev(_startType);
        }
        if (!noMore)
            m_prevBtn.gameObject.SetActive(false);

        if(m_accelerationButton != null)
        {
            m_accelerationButton.onClick.RemoveAllListeners();
            // The accelerate command carries the camp type's name as its argument.
            m_accelerationButton.onClick.AddListener(() => { ActionButton("g_accelerateRecruitment " + m_campType); });
        }
    }

    /// <summary>
    /// Queues the command and plays the click sound when one is assigned.
    /// </summary>
    void ActionButton(string cmd)
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);
        if (m_clickSound != null)
            UIBehaviour.Instance.PlaySound(m_clickSound);
    }

    /// <summary>
    /// Scans every unit definition and keeps those whose category equals this camp. It then sorts
    /// them by MenuOrderX, lowest first. List.Sort is not stable, so units with equal MenuOrderX
    /// may come out in any order.
    /// </summary>
    void PrepareUnitsList()
    {
        if (m_campType == UnitEntityData.UnitType.None)
            return;
        if (m_campUnits == null)
            m_campUnits = new List<UnitEntityData>();
        m_campUnits.Clear();
        int _campUnitCount = 0;
        int unitCount = PhoenixGame.UnitEntityManager.ItemsCount;
        for (int i = 0; i < unitCount; ++i)
        {
            UnitEntityData ued = PhoenixGame.UnitEntityManager.GetDataByIndex(i);

            if (ued.UnitCategory == m_campType)
            {
                m_campUnits.Add(ued);
                _campUnitCount++;
            }
        }
        m_campUnits.Sort(delegate (UnitEntityData _first, UnitEntityData _second)
        {
            if (_first.MenuOrderX < _second.MenuOrderX)
                return -1;
            else if (_first.MenuOrderX > _second.MenuOrderX)
                return 1;
            return 0;
        });
    }
}
