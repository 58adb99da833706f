/*
 * Shows one entry of a camp's production queue. Initialize, called by the camp pop-up, chooses
 * between the idle look and the active look and caches the matching queue entry, its single-unit
 * production time and the squad capacity. Each game tick then updates the queued amount and the
 * army count against capacity. Every frame, Update toggles the progress bar and fills the wheel
 * from the queue entry's timestamp. The cancel button queues a command that removes this unit from
 * its factory.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UICampQueueSlotBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_amount;

	[SerializeField]
	private Image m_icon;

	[SerializeField]
	private Button m_cancel;

	[SerializeField]
	private Text m_info;

	[SerializeField]
	private Text m_armyStatus;

	[SerializeField]
	private Transform m_activeContent;

	[SerializeField]
	private Slider m_progressValue;

	[SerializeField]
	private Image m_progressWheel;

	[SerializeField]
	private AudioClip m_cancelSound;

	private Queue m_qData;

	private UnitEntityData m_data;

	private UICampUnitSlotBehaviour m_origin;

	private bool m_empty;

	/// <summary>
	/// Production time of one unit from GetSingleProdTime; the divisor for the wheel fill in
	/// Update.
	/// </summary>
	private long m_spt;

	/// <summary>
	/// Capacity for the building's level; the denominator of the army status text and slider.
	/// </summary>
	private int m_squadMaxCount;

	private bool m_progressInitialized;

	private GameObject m_progressBar;

	private bool m_progressVisible = true;

	private void OnEnable()
	{
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTicked;
	}

	private void OnDisable()
	{
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTicked;
	}

	/// <summary>
	/// An empty slot or null data shows the idle text and hides the progress bar through
	/// m_progressVisible, which Update applies.
	/// </summary>
	public void Initialize(bool empty, UnitEntityData ued, UICampUnitSlotBehaviour origin = null)
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		m_empty = empty;
		m_data = ued;
		m_origin = origin;
		if (m_empty || m_data == null)
		{
			m_info.gameObject.SetActive(value: true);
			m_info.text = LocalizationKit.Loc._("UI_Idle");
			if (m_icon != null)
			{
				m_icon.gameObject.SetActive(value: false);
			}
			if (m_activeContent != null)
			{
				m_activeContent.gameObject.SetActive(value: false);
			}
			m_progressVisible = false;
			return;
		}
		m_info.gameObject.SetActive(value: false);
		m_progressVisible = true;
		if (origin != null && origin.Icon != null)
		{
			m_icon.sprite = origin.Icon.sprite;
			if (m_icon != null)
			{
				m_icon.gameObject.SetActive(value: true);
			}
			// Without player unit data the method returns before the queue search, so m_qData and
			// the cancel listener keep their earlier values.
			if (game.Player.GetUnitDataFromUnitEntityID(origin.UnitEntityId) == null)
			{
				return;
			}
			int val = 0;
			BuildingData buildingForUnitEntity = game.Player.GetBuildingForUnitEntity(origin.UnitEntityId, ref val);
			// Passes the level minus one, so a level 3 building passes 2.
			m_squadMaxCount = ued.GetCapacity(buildingForUnitEntity.Level - 1);
		}
		m_qData = null;
		// Scans four queue indexes for an entry of this unit holding at least one unit; when
		// several match, the last match wins.
		for (int i = 0; i < 4; i++)
		{
			Queue queueData = game.Player.Army.GetQueueData(ued.UnitCategory, i);
			if (queueData != null && queueData.Amount >= 1 && queueData.UnitEntityID == ued.ID)
			{
				m_qData = queueData;
				m_spt = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Army.GetSingleProdTime(m_qData);
			}
		}
		if (m_qData != null)
		{
			if (m_activeContent != null)
			{
				m_activeContent.gameObject.SetActive(value: true);
			}
			if (m_cancel != null && m_qData != null)
			{
				m_cancel.onClick.RemoveAllListeners();
				m_cancel.onClick.AddListener(delegate
				{
					// The command uses origin's unit entity ID, not ued.ID.
					CancelButton(origin.UnitEntityId, ued.UnitCategory);
				});
			}
		}
	}

	private void CancelButton(int ueID, UnitEntityData.UnitType type)
	{
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_removeUnitsFromFactory " + type.ToString() + " " + ueID);
		if (m_cancelSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_cancelSound);
		}
	}

	private void OnTicked()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (m_qData == null || m_qData.Amount < 1)
		{
			if (m_activeContent != null && m_activeContent.gameObject.activeInHierarchy)
			{
				m_activeContent.gameObject.SetActive(value: false);
			}
		}
		if (m_amount != null && m_qData != null)
		{
			// Shown as x followed by the amount, for example x3.
			m_amount.text = $"x{m_qData.Amount}";
		}
		if ((bool)m_armyStatus && m_origin != null)
		{
			ArmyData armyDataByUnitEntity = game.Player.Army.GetArmyDataByUnitEntity(m_origin.UnitEntityId);
			int num = 0;
			if (armyDataByUnitEntity != null)
			{
				num = armyDataByUnitEntity.Amount;
			}
			m_armyStatus.text = $"{num}/{m_squadMaxCount}";
			if (m_progressInitialized)
			{
				// For example, 3 units against a capacity of 8 gives a slider value of 0.375.
				m_progressValue.value = (float)num / (float)m_squadMaxCount;
			}
		}
	}

	private void Update()
	{
		if (m_progressBar == null)
		{
			m_progressBar = m_progressValue.transform.parent.gameObject;
		}
		if (m_progressValue != null && m_progressBar != null)
		{
			if (m_progressBar.activeInHierarchy != m_progressVisible)
			{
				m_progressBar.SetActive(m_progressVisible);
			}
			// The slider value is written in OnTicked only after the bar's visibility has been
			// checked once.
			m_progressInitialized = true;
		}
		if (m_qData == null || m_qData.Amount < 1)
		{
			if (m_activeContent != null && m_activeContent.gameObject.activeInHierarchy)
			{
				m_activeContent.gameObject.SetActive(value: false);
			}
		}
		else if (m_progressWheel != null)
		{
			// Remaining fraction of the unit in production: with ProdTimestamp 1000, m_spt 60 and
			// now 1030, (1000 + 60 - 1030) / 60 = 0.5, so the wheel empties as the unit nears
			// completion.
			double num = (double)m_qData.ProdTimestamp + (double)m_spt - RealTime.UnixTimestampPrecise;
			long spt = m_spt;
			float fillAmount = (float)num / (float)spt;
			m_progressWheel.fillAmount = fillAmount;
		}
	}
}
