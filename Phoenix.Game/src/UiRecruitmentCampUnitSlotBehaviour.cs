/*
 * Drives one unit slot in the recruitment camp screen. InitializeUnit binds a unit entity and camp
 * level: it picks the unit data, fills the name, cost and time texts, finds the unit's production
 * queue, applies the locked styling and reloads the icon. While enabled, the slot listens to the
 * game's Ticked and ArmyCampSlotUnitUsed events. Ticks refresh the army count, the capacity slider
 * and the full or locked styling, and slot-used events re-scan the queues. Update runs every frame
 * and shows the active panel and progress wheel only while the found queue holds at least one
 * unit. The recruit and cancel buttons only queue text commands on the game's CommandsManager, so
 * the slot's display changes only through later ticks and queue re-scans.
 */
using DalviVan;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DalviVan.GameFramework.Unity;

public class UIRecruitmentCampUnitSlotBehaviour : MonoBehaviour {

	#region Inspector Variables
	[SerializeField] private Text m_unitName;
    // this is the text that will be shown on the lock overlay when the unit is locked
    [SerializeField] private Text m_unlockMessage;
	[SerializeField] private Text m_armyStatus;
	[SerializeField] private Text m_currentRecruitment;
	[SerializeField] private Image m_progressWheel;
	[SerializeField] private Slider m_capacitySlider;
	[SerializeField] private Text m_recruitmentCost;
	[SerializeField] private GameObject m_activeContentPanel;
	[SerializeField] private Transform m_iconSpot;
	[SerializeField] private AudioClip m_cancelSound;
	[SerializeField] private Material m_grayoutMaterial;
    [SerializeField] private Text m_recruitmentTime;
    [SerializeField] private Graphic[] m_imagesToGrayForLocked;
    [SerializeField] private Text[] m_textsToGrayForLocked;
    [SerializeField] private Graphic[] m_imagesToGrayForQueueFull;
    [SerializeField] private Text[] m_textsToGrayForQueueFull;
    [SerializeField] private Color m_grayColor;
    [SerializeField] private Color m_redColor;
    [SerializeField] private Color m_elixirColor;
    [SerializeField] private Text m_elixirLabel;
    [SerializeField] private Button m_recruitButton;
	#endregion Inspector Variables

	#region Member Variables
	/// <summary>
	/// Bound unit entity. It is null until InitializeUnit runs, which is why the handlers and
	/// button callbacks check it before use.
	/// </summary>
	private UnitEntityData m_currentEntityData;
	private UnitData m_currentUnitData;
	/// <summary>
	/// Production queue in the unit's category whose UnitEntityID matches this unit and whose
	/// Amount is at least 1. Only InitializeUnit resets it to null.
	/// </summary>
	private Phoenix.Queue m_armyQueue;
	/// <summary>
	/// Single-unit production time for m_armyQueue, from GetSingleProdTime. Update divides by it to
	/// get the progress wheel's fill.
	/// </summary>
	private long m_productionTimestamp;
	private int m_maxQueueSlots;
	private bool m_isUnlocked;
	/// <summary>
	/// Time.time of the last accepted recruit press, used for the 0.25 second debounce.
	/// </summary>
	private float m_actionButtonTimestamp;
	/// <summary>
	/// Last Amount read from the unit's ArmyData. It keeps its previous value on ticks where no
	/// army data is found.
	/// </summary>
	private int m_currentQueueSlots;
	/// <summary>
	/// Cached full state, so the queue-full gray styling is only rewritten when the state flips.
	/// </summary>
	private bool m_isFull;
    #endregion Member Variables

    #region Public API Functions

    /// <summary>
    /// Rebinding to the same entity (compared with ==) at the same camp level returns early, so a
    /// repeat call does not reload the icon or restyle the slot.
    /// </summary>
    public void InitializeUnit( UnitEntityData unitEntityData, int campLevel )
	{
        if (m_currentEntityData != null &&
            m_currentEntityData == unitEntityData &&
            m_currentCampLevel == campLevel)
        {
            return;
        }
        
        m_currentEntityData = unitEntityData;
        m_currentCampLevel = campLevel;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_isUnlocked = IsUnitUnlocked(m_currentEntityData.ID);

        // Unlocked units request their data with -1 and locked ones with level 0, so a locked slot
        // still shows a level-0 cost and recruit time.
        if (m_isUnlocked)
        {
            m_currentUnitData = game.Player.GetUnitDataFromUnitEntityID(m_currentEntityData.ID, -1);
        }
        else
        {
            m_currentUnitData = game.Player.GetUnitDataFromUnitEntityID(m_currentEntityData.ID, 0);
        }
        if (m_currentUnitData == null) {
            // Level 0 not found, no data
            return;
        }

        m_recruitmentCost.text = m_currentUnitData.RecruitmentPrice.ToString();
        m_unitName.text = LocalizationKit.Loc._( m_currentEntityData.DisplayNameId );
        m_recruitmentTime.text = UIBehaviour.GetTimeString(m_currentUnitData.RecruitTime);

        // UpdateArmyQueue only assigns on a match, so without this reset a queue found for a
        // previously bound unit would stay in place.
        m_armyQueue = null;
        UpdateArmyQueue();

        m_maxQueueSlots = m_currentEntityData.GetCapacity(campLevel);

		// The panel is shown only when a queue was found. Update hides it again once that queue's
		// Amount drops below 1.
		if ( m_armyQueue != null && m_activeContentPanel != null )
		{
			m_activeContentPanel.gameObject.SetActive(true);
		}

        // SetStatus writes to m_unlockMessage without a null check, so it runs only when that text
        // is wired.
        if ( m_unlockMessage != null )
        {
            SetStatus();
        }

		// Children are destroyed from the last index down, clearing the old icon before the new
		// one is loaded.
		for (int i = m_iconSpot.childCount - 1; i >= 0; i--)
		{
			Destroy(m_iconSpot.GetChild(i).gameObject);
		}
		StartCoroutine( LoadIcon(m_currentUnitData.MainIconPath, m_iconSpot) );
	}

    /// <summary>
    /// A unit counts as unlocked only when the player has an unlock record for it with Level 0 or
    /// higher. A missing record or a negative level means locked.
    /// </summary>
    private bool IsUnitUnlocked(int ueId)
    {
        UnlockEntity unlockedEntity = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetUnitEntityByDatabaseID(ueId);
        if (unlockedEntity != null && unlockedEntity.Level >= 0)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Waits for the framework to instantiate the prefab under the spot, then applies gray-out
	/// based on m_isUnlocked as it stands when loading finishes.
	/// </summary>
	private IEnumerator LoadIcon( AssetPath path, Transform spot )
	{
		PhoenixGameFramworkBehavior framework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		AsyncPrefabLoadResult asyncPrefabLoadResult = new AsyncPrefabLoadResult();

		yield return StartCoroutine( framework.CreatePrefabCoroutine( path, spot, asyncPrefabLoadResult ) );

		// The icon is taken from the last child of the spot. If loading added nothing, the slot
		// shows no icon.
		if( spot.childCount == 0 ) {
			// couldn't load prefab
			yield break;
		}

        // The newly created icon is taken to be the spot's last child, and it needs an Image
        // component for the material change.
        Transform icon = spot.GetChild(spot.childCount - 1);
        if (m_isUnlocked)
        {
            icon.GetComponent<Image>().material = null;
        }
        else
        {
            icon.GetComponent<Image>().material = m_grayoutMaterial;
		}
	}
	#endregion Public API Functions

	#region MonoBehaviour Functions
	/// <summary>
	/// If the game is not ready yet, the slot stays unsubscribed until it is disabled and enabled
	/// again.
	/// </summary>
	private void OnEnable()
	{
		if ( GameFrameworkBehavior<PhoenixGame>.Instance == null || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null )
		{
			return;
		}

		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTicked;
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ArmyCampSlotUnitUsed += OnArmyCampUnitSlotUsed;
	}

	/// <summary>
	/// Mirrors OnEnable, so the game's events keep no handlers for a disabled slot.
	/// </summary>
	private void OnDisable()
	{
		if ( GameFrameworkBehavior<PhoenixGame>.Instance == null || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null )
		{
			return;
		}

		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTicked;
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ArmyCampSlotUnitUsed -= OnArmyCampUnitSlotUsed;
	}

	/// <summary>
	/// The unit entity id is ignored; any slot-used event re-scans this unit's queues.
	/// </summary>
	private void OnArmyCampUnitSlotUsed( int ueId )
	{
        UpdateArmyQueue();
    }

    /// <summary>
    /// Per-tick refresh. A missing or empty queue hides the panel, and a queue of 3 shows "x3".
    /// </summary>
    private void OnTicked()
	{
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_armyQueue == null || m_armyQueue.Amount < 1)
        {
            if (m_activeContentPanel != null && m_activeContentPanel.gameObject.activeInHierarchy)
            {
                m_activeContentPanel.gameObject.SetActive(false);
            }
        }

        if (m_currentRecruitment != null && m_armyQueue != null)
        {
            m_currentRecruitment.text = string.Format("x{0}", m_armyQueue.Amount);
        }

        if (m_armyStatus != null && m_currentEntityData != null)
        {
            // Example: an army amount of 7 with a capacity of 20 shows "7/20" and sets the slider
            // to 0.35.
            ArmyData armyData = game.Player.Army.GetArmyDataByUnitEntity(m_currentEntityData.ID);
            if (armyData != null)
            {
                m_currentQueueSlots = armyData.Amount;
            }
            m_armyStatus.text = string.Format("{0}/{1}", m_currentQueueSlots, m_maxQueueSlots);

            if (m_capacitySlider != null)
            {
                // Zero capacity sets the slider to 0 instead of dividing by zero.
                m_capacitySlider.value = m_maxQueueSlots == 0 ? 0.0f : (float)m_currentQueueSlots / m_maxQueueSlots;
            }
        }

        UpdateFullStatus();
    }

    /// <summary>
    /// The slot is full when army units plus queued units reach capacity; for example 7 + 13 &gt;=
    /// 20. The gray styling changes only on a flip, but the button and label are updated on every
    /// call.
    /// </summary>
    private void UpdateFullStatus()
    {
        int queueAmount = 0;
        if (m_armyQueue != null)
        {
            queueAmount = m_armyQueue.Amount;
        }
        bool full = (m_currentQueueSlots + queueAmount >= m_maxQueueSlots);

        if (full != m_isFull)
        {
            m_isFull = full;
            for (int i = 0; i < m_imagesToGrayForQueueFull.Length; i++)
            {
				m_imagesToGrayForQueueFull[i].material = m_isFull ? m_grayoutMaterial : null;
            }
            for (int i = 0; i < m_textsToGrayForQueueFull.Length; i++)
            {
				m_textsToGrayForQueueFull[i].color = m_isFull ? m_grayColor : Color.white;
            }
        }

        if (m_recruitButton != null)
		{
		    m_recruitButton.interactable = !m_isFull && m_isUnlocked;
        }
        if (m_elixirLabel != null)
		{
		    // The label is gray when the slot is full or locked. Otherwise GetPriceColor makes it
		    // red when the player can't afford the recruit price.
		    m_elixirLabel.color = (m_isFull || !m_isUnlocked) ? m_grayColor : GetPriceColor();
		}
	}

    private Color GetPriceColor()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Compares the player's Soft2 currency with the recruit price. With no unit data bound, it
        // keeps the normal elixir color.
        if (m_currentUnitData != null && game.Player.ResourceManager.GetResource(CurrencyType.Soft2) < m_currentUnitData.RecruitmentPrice)
        {
            return m_redColor;
        }

        return m_elixirColor;
    }

	/// <summary>
	/// Per-frame check of panel visibility, plus the progress wheel while a queue is active.
	/// </summary>
	private void Update()
	{
		if ( m_armyQueue == null || m_armyQueue.Amount < 1 )
		{
			if ( m_activeContentPanel != null && m_activeContentPanel.gameObject.activeInHierarchy )
			{
				m_activeContentPanel.gameObject.SetActive( false );
			}

			return;
		}

		if ( m_activeContentPanel != null && m_activeContentPanel.gameObject.activeInHierarchy == false )
		{
			m_activeContentPanel.gameObject.SetActive(true);
		}

		if ( m_progressWheel != null )
		{
			// Example: a ProdTimestamp of 1000, a single-unit time of 30 and a current time of
			// 1010 give 20 seconds left, for a fill of 20/30, about 0.67. The wheel empties as
			// time passes.
			double time = m_armyQueue.ProdTimestamp + m_productionTimestamp - RealTime.UnixTimestampPrecise;
			long ptimestamp = m_productionTimestamp;
			float tt = (float)time / ptimestamp;
			m_progressWheel.fillAmount =  tt;
		}
	}
	#endregion MonoBehaviour Functions

	#region UnityUI Callback Functions
	/// <summary>
	/// Queues "g_removeUnitsFromFactory &lt;category&gt; &lt;id&gt;" for the bound unit. The cancel
	/// sound plays as soon as the command is queued.
	/// </summary>
	public void CancelButton()
	{
		if ( m_currentEntityData == null )
		{
			return;
		}

		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine( string.Format( "g_removeUnitsFromFactory {0} {1}", m_currentEntityData.UnitCategory, m_currentEntityData.ID ) );

		if ( m_cancelSound != null )
		{
			UIBehaviour.Instance.PlaySound( m_cancelSound );
		}
	}

	/// <summary>
	/// Presses within 0.25 seconds of the last accepted press are ignored. The timestamp is set
	/// only after the entity check passes, and each accepted press queues one unit.
	/// </summary>
	public void RecruitButton()
	{
		if ( Time.time - m_actionButtonTimestamp < 0.25f )
		{
			return;
		}

		if ( m_currentEntityData == null )
		{
			return;
		}

		m_actionButtonTimestamp = Time.time;

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine ( "g_addUnitsToFactory " + m_currentEntityData.ID + " 1");
	}
    #endregion UnityUI Callback Functions

    #region Helper Functions
    /// <summary>
    /// Scans queue indices 0 to 3 in the unit's category. A later match overwrites an earlier one,
    /// and with no match m_armyQueue and m_productionTimestamp keep their old values.
    /// </summary>
    public void UpdateArmyQueue()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // A slot the camp has no unit for (the prefab's slots outnumber the camp's units) has no queue.
        if (game == null || m_currentEntityData == null)
            return;

        for (int i = 0; i < 4; i++)
        {
            Phoenix.Queue queue = game.Player.Army.GetQueueData(m_currentEntityData.UnitCategory, i);
            if (queue != null && queue.Amount >= 1 && queue.UnitEntityID == m_currentEntityData.ID)
            {
                m_armyQueue = queue;
                m_productionTimestamp = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Army.GetSingleProdTime(m_armyQueue);
            }
        }
    }

    /// <summary>
    /// Applies the locked, disabled and unlocked styling. Because of the early null check in
    /// InitializeUnit, it needs m_unlockMessage to be set.
    /// </summary>
    private void SetStatus()
    {
        if (m_currentEntityData.IsEnabled && !m_isUnlocked)
        {
            // if a unit is not unlocked, and its precursor is available
            // then we can unlock it and show a message about the precursor
            int i = m_currentEntityData.MenuOrderX;
            int j = m_currentEntityData.MenuOrderY;
            // The precursor is the unit to the left in the menu grid, or the last unit of the row
            // above when in column 0. For example, (0,2) looks up (0,1) and (3,1) looks up (2,1).
            UnitEntityData precursor = (i == 0 && j > 0) ? UIArmyCampPopUpBehaviour.Unit(0, j - 1) : UIArmyCampPopUpBehaviour.Unit(i - 1, j);
            if (precursor != null)
            {
                string name = LocalizationKit.Loc._(precursor.DisplayNameId);
                // The message is formatted with the precursor's localized name and the entity's
                // MinParentLevel.
                m_unlockMessage.text = string.Format(LocalizationKit.Loc._("Lab_UpWith"), name, m_currentEntityData.MinParentLevel);
            }

            if (m_recruitButton != null)
            {
                m_recruitButton.interactable = false;
            }
            // show the overlay
            m_unlockMessage.gameObject.SetActive(true);


            if (m_recruitButton != null)
            {
                m_recruitButton.interactable = false;
            }
        }

        // A disabled entity shows the "Camp_ComingSoon" text in place of its name and hides the
        // unlock overlay.
        if (!m_currentEntityData.IsEnabled)
        {
            m_unitName.text = LocalizationKit.Loc._("Camp_ComingSoon");
            m_unlockMessage.gameObject.SetActive(false);
        }
        else if (m_isUnlocked)
        {
            // hide the overlay
            m_unlockMessage.gameObject.SetActive(false);
        }

        // Disabled or locked units get the gray material and gray text, while others are reset to
        // no material and white text.
        if (!m_currentEntityData.IsEnabled || !m_isUnlocked)
        {
            // when a unit is not unlocked
            // make its image gray
            for (int i = 0; i < m_imagesToGrayForLocked.Length; i++)
            {
				m_imagesToGrayForLocked[i].material = m_grayoutMaterial;
            }
            for (int i = 0; i < m_textsToGrayForLocked.Length; i++)
            {
			    m_textsToGrayForLocked[i].color = m_grayColor;
            }
            if (m_recruitButton != null)
            {
                m_recruitButton.interactable = false;
            }
        }
        else
        {
            for (int i = 0; i < m_imagesToGrayForLocked.Length; i++)
            {
				m_imagesToGrayForLocked[i].material = null;
            }
            for (int i = 0; i < m_textsToGrayForLocked.Length; i++)
            {
			    m_textsToGrayForLocked[i].color = Color.white;
            }
        }
    }
	#endregion Helper Functions
	
    /// <summary>
    /// Camp level of the last binding, used by the early-return check in InitializeUnit. It starts
    /// at -1.
    /// </summary>
    private int m_currentCampLevel = -1;
}
