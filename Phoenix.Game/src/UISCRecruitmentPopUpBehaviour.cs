/*
 * Runs the summoners camp recruitment pop-up, which shows the first summons-category unit, how
 * many of it the player has, its production queue and the recruit price, and sends recruit, cancel
 * and gift commands. Initialize asks for camp details and shows the loading panel until
 * GotSummonersCampDetails swaps in the loaded panel. While the window is enabled it is subscribed
 * to the game tick, and each tick calls InitializeFields, which re-reads player, army and queue
 * data and rebuilds every widget. m_unitEntityData, m_qData and m_armyData are set there and then
 * read by CanRecruitMore, Recruit, CancelButton and the setup helpers.
 */
using System.Collections;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UISCRecruitmentPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	private Transform m_unitIconPlace;

	[SerializeField]
	private Button m_unitInfo;
	[SerializeField]
	private Text m_unitLevel;
	[SerializeField] 
	private Text m_unitInTraining;

	[SerializeField]
	private Slider m_recruitedSlider;

	[SerializeField]
	private Button m_recruitButton;
	[SerializeField]
	private Text m_recruitPrice;
	[SerializeField]
	private Button m_sendGiftsButton;
    [SerializeField]
    private Text m_resources;
    [SerializeField]
    private Text m_priceResetTimer;
    
    [SerializeField]
	private GameObject m_recruitmentPanel;
	[SerializeField]
	private Image m_recruitmentCooldown;
	[SerializeField]
	private Text m_recruitmentTimeLeft;
	[SerializeField]
	private AudioClip m_cancelSound;

	[SerializeField]
	private GameObject m_loadingPanel;

	[SerializeField]
	private GameObject m_loadedPanel;

	[SerializeField]
	private GameObject m_totalTimeLeftPanel;
	[SerializeField]
	private Text m_totalTimeLeftText;
    [SerializeField]
    private GameObject m_inProduction;
    [SerializeField]
	private Button m_cancelButton;

	/// <summary>
	/// Set while the tick handler is subscribed, so OnEnable subscribes only once and OnDisable or
	/// OnDestroy unsubscribe only what was added.
	/// </summary>
	private bool m_initDone = false;
	private Phoenix.Queue m_qData;
	private ArmyData m_armyData;
	private UnitEntityData m_unitEntityData;

	private void SendGift()
	{
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// The current pop-up is popped before the invite pop-up is pushed, so the invite replaces
		// this window rather than stacking on it.
		game.CommandsManager.QueueCommandLine("g_popPopUp");
		game.CommandsManager.QueueCommandLine("g_pushPopUp socialSendInvite");
	}

	private void Recruit()
	{
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// Not enough sc or max queue occupied
		if(!CanRecruitMore())
		{
			// Recheck here because the button state only updates on the next tick, so a click can
			// arrive after resources or queue space ran out.
			return;
		}

		game.CommandsManager.QueueCommandLine("g_scRecruit"); // Sc price reset timer for earliest arrow
		// The unit ID and a count of one go into the factory queue; the details refresh then
		// updates the resources and the queue shown on the next tick.
		game.CommandsManager.QueueCommandLine("g_addUnitsToFactory " + m_unitEntityData.ID + " 1"); // Add to factory
		game.CommandsManager.QueueCommandLine("g_getSCDetails"); // Recalculate resources
	}
	
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		// Prepare cross dependencies
		base.Initialize(popUpManager, popUpInitParams, popupName);

		// Set title
		SetTitle(LocalizationKit.Loc._("Title_SummonersCamp"));

		// Game data
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// Get spell details
		var commandsManager =  (game).CommandsManager;
		// The request is queued before the handler is attached, so the reply event is only handled
		// if it fires after this method returns.
		commandsManager.QueueCommandLine("g_getSCDetails");
		game.GotSummonersCampDetails += OnSummonerCampDetails;

		if(m_loadingPanel != null)
		{
			m_loadingPanel.SetActive(true);
		}

		if(m_loadedPanel != null)
		{
			m_loadedPanel.SetActive(false);
		}

		if(m_cancelButton != null)
		{
			m_cancelButton.onClick.RemoveAllListeners();
			// Listeners are cleared first so that initializing the window again does not add the
			// cancel handler twice.
			m_cancelButton.onClick.AddListener(CancelButton);
		}
		
		return true;
	}

	private void OnEnable()
	{
		if(!m_initDone)
		{
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTicked;

			m_initDone = true;
		}
	}

	private void OnDisable()
	{
		if(m_initDone && GameFrameworkBehavior<PhoenixGame>.Instance != null && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance != null)
		{
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTicked;

			m_initDone = false;
		}
	}

	private void OnDestroy()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
		if(game != null)
		{
			// Detached here and not in OnDisable, so a details reply that arrives while the window
			// is hidden still swaps the panels.
			game.GotSummonersCampDetails -= OnSummonerCampDetails;
		}

		if(m_initDone && game != null)
		{
			game.Ticked -= OnTicked;

			m_initDone = false;
		}
	}

	private void OnSummonerCampDetails(int level, uint hatID)
	{
		if(m_loadingPanel != null)
		{
			m_loadingPanel.SetActive(false);
		}

		if(m_loadedPanel != null)
		{
			m_loadedPanel.SetActive(true);
		}
	}

	private int ThisDayRecruitments()
	{
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		return game.Player.ThisDaySummonersCampRecruitments();
	}

	public bool InitializeFields()
	{
		// Data game
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// The unit is looked up once and cached; later ticks reuse it.
		if(m_unitEntityData == null)
		{
			// Find ww2 unit
			for(int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
			{
				var ued = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
				if(ued != null && ued.UnitCategory == UnitEntityData.UnitType.Summons)
				{
					m_unitEntityData = ued;
					// Only the first summons-category entry in the manager's order is used.
					break;
				}
			}
		}

		if(m_unitEntityData == null) // If wasnt found!
		{
			return false;
		}

		// Cleared on every call so a queue that has emptied since the last tick is not kept.
		m_qData = null;
		// Find queue ww2
		for(int i = 0; i < 4; i++)
		{
			var qd = game.Player.Army.GetQueueData(m_unitEntityData.UnitCategory, i);
			if(qd != null && qd.Amount >= 1 && qd.UnitEntityID == m_unitEntityData.ID)
			{
				m_qData = qd;
			}
		}

		var lastRecruitTime = game.Player.SummonersCampFirstRecruitmentTime;
		var currentSCPrice = game.Player.SummonersCampRecruitmentPrice();
		var SCResetTime = PhoenixGame.CurrentGameData.SummonersCampPriceCooldown;
		
		var armyCount = 0;
		m_armyData = game.Player.Army.GetArmyDataByUnitEntity(m_unitEntityData.ID);
		if(m_armyData != null)
		{
			armyCount = m_armyData.Amount;
		}
		var maxQueue = PhoenixGame.CurrentGameData.SummonersCampMaxUnits;

		var currentSC = game.Player.ResourceManager.GetResource(CurrencyType.Soft4);

		// Value used for cooldown timer
		var currentUTC = RealTime.UnixTimestamp;

		// Calculate cooldown time
		var totalWork = m_qData == null ? 0f : game.Player.Army.GetSingleProdTime(m_qData);
		// Total remaining work is queued amount times the time for one unit, for example 3 units
		// at 60 seconds each give 180 seconds.
		var timeLeft = m_qData == null ? 0f : m_qData.Amount * totalWork;
		// With no queue or zero work both the in-production marker and the total-time panel are
		// hidden.
		if(timeLeft <= 0)
		{
			if(m_totalTimeLeftPanel != null)
			{
				m_totalTimeLeftPanel.SetActive(false);
			}

			if(m_inProduction != null)
			{
				m_inProduction.SetActive(false);
			}
		}
		else
		{
			if(m_inProduction != null)
			{
				m_inProduction.SetActive(true);
			}

			if(m_totalTimeLeftPanel != null)
			{
				m_totalTimeLeftPanel.SetActive(true);
			}

			if(m_totalTimeLeftText != null)
			{
				m_totalTimeLeftText.text = UIBehaviour.GetTimeString((long)timeLeft);
			}
		}

		// -----------------------------------------
		// Setup screen

		// Unit
		SetupUnit(m_unitEntityData);

		// Recruitment bar
		SetupRecruitmentBar(armyCount, maxQueue);

		// Resources
		if(m_resources != null)
		{
			m_resources.text = currentSC.ToString();
		}

		// Recruitment Button
		SetupRecruitmentButton(currentSC, currentSCPrice, lastRecruitTime, SCResetTime, currentUTC);

		//Recruitment
		SetupRecruitment(timeLeft, totalWork);

		// Send gifts
		if(m_sendGiftsButton != null)
		{
			// Runs every tick, so listeners are removed before adding to keep exactly one SendGift
			// handler.
			m_sendGiftsButton.GetComponent<Button>().onClick.RemoveAllListeners();
			m_sendGiftsButton.GetComponent<Button>().onClick.AddListener(SendGift);
		}

		return true;
	}

	private bool CanRecruitMore()
	{
		// Data game
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// Army amount
		int readyUnits = 0;
		// Queued units count even when none is ready yet.
		if(m_armyData != null)
		{
			// Ready units and queued units are added together and compared with
			// SummonersCampMaxUnits.
			readyUnits = m_armyData.Amount;
		}
		if(m_qData != null)
		{
			readyUnits += m_qData.Amount;
		}

		// Fails on any of three checks: soft currency below today's price, indexed by this day's
		// recruitment count; ready plus queued units at the maximum; or the army refusing another
		// queue entry.
		if(game.Player.ResourceManager.GetResource(CurrencyType.Soft4) < PhoenixGame.CurrentGameData.SummonersCampPrice[ThisDayRecruitments()] ||
		   readyUnits >= PhoenixGame.CurrentGameData.SummonersCampMaxUnits ||
		   !game.Player.Army.CanAddToQueue(m_unitEntityData.ID)) // Check if queue is occupied
		{
			return false;
		}

		return true;
	}

	private void SetupRecruitment(float timeLeft, float currentUnitRecruitmentTime)
	{
		if(timeLeft <= 0)
		{
			if(m_recruitmentPanel != null)
			{
				m_recruitmentPanel.SetActive(false);
			}

			if(m_recruitmentCooldown != null)
			{
				m_recruitmentCooldown.fillAmount = 0;
			}

			return;
		}
		else
		{
			if(m_recruitmentPanel != null)
			{
				m_recruitmentPanel.SetActive(true);
			}
		}

		// Shows progress of the unit being built now, not the whole queue.
		if(m_qData != null && m_qData.Amount >= 0)
		{
			var ws = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Army.GetSingleProdTime(m_qData);
			// Seconds until the current unit finishes, for example started at 1000 with 60 seconds
			// per unit at time 1015 gives 45.
			var nextBuildTime = m_qData.ProdTimestamp + ws - RealTime.UnixTimestampPrecise;

			if(m_recruitmentCooldown != null)
			{
				// The fill drains from 1 to 0 as the unit builds; 45 of 60 seconds left gives
				// 0.75.
				m_recruitmentCooldown.fillAmount = (float)nextBuildTime / (float) ws;
			}

			if(m_recruitmentTimeLeft != null)
			{
				m_recruitmentTimeLeft.text = UIBehaviour.GetTimeString((long)nextBuildTime);
			}
		}
	}

	private void SetupRecruitmentButton(int sdAmount, int sdRequired, long lastResetTime,  long priceCooldown, long currentUTCTime)
	{
		// Data game
		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Recruit button
        if (m_recruitButton != null)
        {
            // Recomputed each tick so the button greys out as soon as money or queue space runs
            // out.
            m_recruitButton.interactable = CanRecruitMore();

            m_recruitButton.GetComponent<Button>().onClick.RemoveAllListeners();
            m_recruitButton.GetComponent<Button>().onClick.AddListener(Recruit);
        }

        // Recruitment price
        if (m_recruitPrice != null)
        {
            m_recruitPrice.text = sdRequired.ToString();
        }

        // Recruitment timer
        var resetTimer = priceCooldown - (currentUTCTime - lastResetTime);
        if(m_priceResetTimer != null)
        {
            // The timer's parent object is hidden once the reset time has passed, that is when
            // resetTimer is zero or less.
            m_priceResetTimer.transform.parent.gameObject.SetActive(resetTimer > 0);
            m_priceResetTimer.text = UIBehaviour.GetTimeString(resetTimer);
        }
    }

    private void SetupRecruitmentBar(int current, int max)
    {
        if (m_recruitedSlider == null)
        {
            return;
        }

        // Slider shows units owned out of the camp maximum; 2 of 5 gives 0.4 and the label "2/5".
        m_recruitedSlider.value = (float)current / (float) max;

        var texts = m_recruitedSlider.GetComponentsInChildren<Text>(true);
        if ((texts == null) || (texts.Length == 0))
        {
            return;
        }

        // Only the first Text under the slider, inactive ones included, gets the count label.
        texts[0].text = current + "/" + max;
    }

    private void SetupUnit(UnitEntityData ued)
    {
        if (ued == null)
        {
            return;
        }

        // Get level
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Setup icon
        var level = game.GetTownHallLevel();
        // The unit entity maps the town hall level to the unit data ID of that level, whose icon
        // is then loaded.
        var unit = PhoenixGame.UnitsDataManager.FindDataByID(ued.GetLevel(level));
        // Called every tick, so the icon container is cleared and the prefab loaded again each
        // time.
        StartCoroutine(SetupIconCoroutine(unit.MainIconPath, m_unitIconPlace));
            
        // Setup info
        if (m_unitInfo != null)
        {
            m_unitInfo.GetComponent<Button>().onClick.RemoveAllListeners();
            m_unitInfo.GetComponent<Button>().onClick.AddListener(() =>
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp unitDescription " + ued.MenuOrderX + " " + ued.MenuOrderY + " " + ued.ID);
            });

        }

        // Setup level
        if (m_unitLevel != null)
        {
            // The level is shown one-based, so town hall level 0 displays as "1".
            m_unitLevel.GetComponent<Text>().text = (level + 1).ToString();
        }

        // Setup current level available
        if (m_unitInTraining != null && m_qData != null)
        {
            m_unitInTraining.text = m_qData.Amount.ToString();
        }
    }

    private IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        // Existing children are destroyed before the new prefab loads so icons from earlier calls
        // do not pile up.
        var prevCount = iconContainer.childCount;
        for(int i = 0; i < prevCount; i++)
        {
            Destroy(iconContainer.GetChild(i).gameObject);
        }

        PhoenixGameFramworkBehavior gfb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        AsyncPrefabLoadResult pResult = new AsyncPrefabLoadResult();
        // Waits until the framework has created the prefab under the container; the load result is
        // not read afterwards.
        yield return StartCoroutine(gfb.CreatePrefabCoroutine(assetPath, iconContainer, pResult));
    }

    private void CancelButton()
    {
        if(m_unitEntityData == null)
        {
            return;
        }

        // Removes this unit from the summons factory queue, then refreshes the camp details so
        // resources and queue update.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_removeUnitsFromFactory " + UnitEntityData.UnitType.Summons + " " + m_unitEntityData.ID);

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_getSCDetails");

        if(m_cancelSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_cancelSound);
        }
    }

    private void OnTicked()
    {
        // Rebuilds the whole screen every game tick so timers and button states stay current.
        InitializeFields();
    }
}
