/*
 * Runs the inbox popup: battle-log tabs plus a tab of reward mails. Initialize queues requests for
 * battle logs and the mail list, draws whatever is already cached and picks the starting tab.
 * Handlers attached in OnEnable rebuild the logs or mail rows when the game raises its events,
 * remove rows when a mail reward is consumed, and turn runes from a chest into rune commands and
 * discovery popups. Log rows are placed by hand in a downward stack. Mail rows are parented to a
 * root whose height follows the row count. Message rows call ShowPleaseWait while a chest reward
 * is pending.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DalviVan.GameFramework;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix.NetProtocol;
using DalviVan.MultiplatformSDK;
using LocalizationKit;


public class UIInboxPopUpBehaviour : UIPopUpWindowBehaviour
{
	#region Initialization
	/// <summary>
	/// Layout values: the spacing, first-row offset and minimum height are used by GenerateLog, and
	/// the per-row height by the mail list sizing.
	/// </summary>
	[SerializeField]private float m_itemsSpace = 5.0f;
	[SerializeField]private float m_panelsOffset = -125.0f;
	[SerializeField]private float m_minSize = 730.0f;
	[SerializeField]private float m_mailItemHeight = 250.0f;

	/// <summary>
	/// It starts at -1 so that the first SetTab call applies even for tab 0.
	/// </summary>
	private int m_currentTab = -1;
	#endregion

	#region Popups
	[SerializeField]private GameObject[] m_tabs = null;
	#endregion

	#region Animator
	[SerializeField]private Animator m_animator = null;
	#endregion

	#region Defense/Attack/Messages Battle Logs
	[SerializeField]private Transform m_attackLogRoot;
	[SerializeField]private Transform m_defenseLogRoot;
	[SerializeField]private Transform m_messagesLogRoot;
	[SerializeField]private UIInboxLogItemBehaviour m_logItemPrefab = null;
	[SerializeField]private UIInboxMessageItemBehaviour m_messagePrefab = null;
	[SerializeField] private UIInboxSocialRewardBehaviour m_socialRewardPrefab = null;
	[SerializeField] private UIInboxFreeGiftBehaviour m_freeGiftPrefab = null;
	[SerializeField]private GameObject m_pleaseWaitScreen = null;

	private List<UIInboxLogItemBehaviour> m_createdLogs = new List<UIInboxLogItemBehaviour>();
	/// <summary>
	/// Holds the rows for every mail type. All of them are destroyed and rebuilt on each mail list
	/// refresh.
	/// </summary>
	private List<UIRewardsItemBehaviour> m_createdMessages = new List<UIRewardsItemBehaviour>();
	#endregion

	#region Events
	/// <summary>
	/// Keeps handlers from being added twice if OnEnable runs again before OnDisable.
	/// </summary>
	bool m_eventsAttached = false;
	#endregion

	/// <summary>
	/// Because this is static, it outlives a single popup. While it is true, later openings that
	/// have no unread mail start on tab 1.
	/// </summary>
	private static bool m_playingPvP;

	#region Initialize
	/// <summary>
	/// Initializes the popup.
	/// </summary>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);

		SetTitle(Loc._("Title_Inbox"));
		SetBackgroundAlpha(0.7f);

		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		
		// Logs are requested again when either list is missing or a PvP battle was played since;
		// the reply arrives through BattleLogsObtained. Otherwise the cached logs are drawn at
		// once.
		if (gameInstance.AttackLog == null || gameInstance.DefenseLog == null || gameInstance.PvPPlayed)
		{
			gameInstance.CommandsManager.QueueCommandLine("g_pvpRequestLogs");
		}
		else
		{
			UpdateBattleLogs();
		}

		string accessToken = "";
		// The mail list request carries the Facebook user ID when there is one.
		accessToken = FacebookPlatform.Instance?.AccessToken?.UserId;

		gameInstance.CommandsManager.QueueCommandLine("g_requestMailList " + accessToken);

		// Unread mail opens tab 2. Otherwise tab 1 opens after PvP play, when the static flag is
		// set, or when the defense log is empty but the attack log is not. All other cases open
		// tab 0.
		if (!gameInstance.MailsManager.HaveUnreadMessages())
		{
			if (gameInstance.PvPPlayed || m_playingPvP || (gameInstance.DefenseLog != null && gameInstance.DefenseLog.Count == 0 && gameInstance.AttackLog.Count > 0))
			{
				m_playingPvP = true;
				SetTab(1);
			}
			else
			{
				SetTab(0);
			}
		}
		else
		{
			SetTab(2);
		}

		// Rows are built from the cached mails right away, and MailListRecived rebuilds them when
		// the requested list arrives.
		UpdateMailList();
		// The flag is cleared only after both checks above have read it.
		gameInstance.PvPPlayed = false;
		
		return true;
	}
	#endregion

	#region OnEnable
	private void OnEnable()
	{
		if (m_eventsAttached)
			return;

		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null)
			return;

		// Each handler added here is removed in OnDisable, so a hidden popup stops reacting to
		// game events.
		gameInstance.BattleLogsObtained += UpdateBattleLogs;
		gameInstance.MailListRecived += UpdateMailList;
		gameInstance.MailRewardConsumed += MailRewardConsumed;
		gameInstance.RunesFromChestReceived += OnGotMultipleRunesFromServer;

		m_eventsAttached = true;
	}
	#endregion

	#region OnDisable
	private void OnDisable()
	{
		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null || !m_eventsAttached)
			return;

		gameInstance.BattleLogsObtained -= UpdateBattleLogs;
		gameInstance.MailListRecived -= UpdateMailList;
		gameInstance.MailRewardConsumed -= MailRewardConsumed;
		gameInstance.RunesFromChestReceived -= OnGotMultipleRunesFromServer;

		m_eventsAttached = false;
	}
	#endregion

	#region UpdateBattleLogs
	private void UpdateBattleLogs()
	{
		// Attack and defense rows share one list, so both tabs are cleared before either is
		// rebuilt.
		for (int i = 0; i < m_createdLogs.Count; ++i)
			Destroy(m_createdLogs[i].gameObject);
		m_createdLogs.Clear();

		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null || gameInstance.Player == null)
			return;

		GenerateLog(m_attackLogRoot, gameInstance.AttackLog, true);
		GenerateLog(m_defenseLogRoot, gameInstance.DefenseLog, false);
	}
	#endregion

	#region UpdateMailList
	private void UpdateMailList()
	{
		for (int i = 0; i < m_createdMessages.Count; ++i)
			Destroy(m_createdMessages[i].gameObject);
		m_createdMessages.Clear();

		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null || gameInstance.Player == null)
			return;

		List<MailData> mails = gameInstance.MailsManager.Mails;
		for (int i = 0; i < mails.Count; ++i)
		{
			CreateMail(mails[i]);
		}

		RectTransform rt = m_messagesLogRoot.GetComponent<RectTransform>();
		// The height is rows times the item height, with at least 700. For example, 2 rows of 250
		// give 500, raised to 700, while 4 rows give 1000.
		rt.sizeDelta = new Vector2(rt.sizeDelta.x, Mathf.Max(m_mailItemHeight * m_createdMessages.Count, 700));
	}
	#endregion

	#region CreateMail
	private void CreateMail(MailData mail)
	{
		if (mail == null)
			return;
		
		// The prefab is chosen by mail type. A type with no mapped prefab, or an unassigned
		// prefab, produces no row.
		UIRewardsItemBehaviour instance = GetNewMailInstance(mail.MailType)?.GetComponent<UIRewardsItemBehaviour>();
		if (instance == null)
			return;

		instance.Initialize(mail, this);
		instance.transform.SetParent(m_messagesLogRoot);
		
		// SetParent keeps world position by default, so the scale is reset to one after
		// reparenting.
		instance.transform.localScale = Vector3.one;

		m_createdMessages.Add(instance);
	}
	#endregion

	#region GetNewMailInstance
	private GameObject GetNewMailInstance(MailType type)
	{
		GameObject mailPrefab = null;
		switch(type)
		{
		case MailType.LeagueReward:
			mailPrefab = m_messagePrefab?.gameObject;
			break;

		case MailType.SocialReward:
			mailPrefab = m_socialRewardPrefab?.gameObject;
			break;

		case MailType.GuildReward:
			mailPrefab = m_messagePrefab?.gameObject;
			break;

		case MailType.FreeGift:
			mailPrefab = m_freeGiftPrefab?.gameObject;
			break;
		}

		if (mailPrefab != null)
			return Instantiate(mailPrefab);

		return null;
	}
	#endregion

	#region MailRewardConsumed
	private void MailRewardConsumed(ulong id)
	{
		for (int i = 0; i < m_createdMessages.Count; ++i)
		{
			// Every row whose RemoveId returns true for this ID is destroyed and dropped from the
			// list.
			if (m_createdMessages[i].RemoveId(id))
			{
				Destroy(m_createdMessages[i].gameObject);
				m_createdMessages.RemoveAt(i);
			}
		}


		RectTransform rt = m_messagesLogRoot.GetComponent<RectTransform>();
		// The root height is then recomputed from the remaining rows.
		rt.sizeDelta = new Vector2(rt.sizeDelta.x, m_mailItemHeight * m_createdMessages.Count);
	}
	#endregion

	#region GenerateLog
	/// <summary>
	/// Stacks one row per log entry downward from the top offset, then sizes and shifts the root to
	/// fit them. Empty or missing lists leave the root unchanged.
	/// </summary>
	private void GenerateLog(Transform logRoot, List<CBattleLog> logItems, bool attackLog = false)
	{
		if (logRoot == null || logItems == null || logItems.Count == 0)
			return;

		float yOffset = 0.0f;
		RectTransform rt = null;

		for (int i = 0; i < logItems.Count; ++i)
		{
			UIInboxLogItemBehaviour logBehaviour = Instantiate(m_logItemPrefab);

			if (logBehaviour == null)
				return;

			logBehaviour.Initialize(logItems[i], attackLog);
			logBehaviour.transform.SetParent(logRoot);
			logBehaviour.transform.localScale = Vector3.one;

			rt = logBehaviour.GetComponent<RectTransform>();

			if (rt != null)
			{
				// For example, with an offset of -125 the first row sits at y 125. A 100-high row
				// plus spacing 5 puts the next row at 20.
				rt.anchoredPosition = new Vector2(0.0f, -m_panelsOffset - yOffset);

				yOffset += rt.sizeDelta.y + m_itemsSpace;
			}

			m_createdLogs.Add(logBehaviour);
		}

		rt = logRoot.GetComponent<RectTransform>();

		if (rt != null)
		{
			// The height is at least m_minSize. For example, three 100-high rows give yOffset 315,
			// so the height is 730 and the root moves to y -157.5.
			rt.sizeDelta = new Vector2(0.0f, Mathf.Clamp(yOffset, m_minSize, float.MaxValue));
			rt.anchoredPosition = new Vector2(0.0f, -(yOffset / 2));
		}
	}
	#endregion

	#region SetTab
	/// <summary>
	/// Sets the tab.
	/// </summary>
	public void SetTab(int id)
	{
		// Asking for the current tab again does nothing. Otherwise only the matching tab object is
		// active, and the animator's Tab parameter gets the same ID.
		if (id == m_currentTab)
			return;

		for (int i = 0; i < m_tabs.Length; ++i)
			m_tabs[i].SetActive(i == id);

		if (m_animator != null)
			m_animator.SetInteger("Tab", id);

		m_currentTab = id;
	}
	#endregion

	#region ShowPleaseWait
	public void ShowPleaseWait()
	{
		if(m_pleaseWaitScreen != null)
		{
			m_pleaseWaitScreen.SetActive(true);
		}
	}
	#endregion
	#region OnGotMultipleRunesFromServer
	/// <summary>
	/// The waiting screen is hidden first, even when the reply carries no runes.
	/// </summary>
	void OnGotMultipleRunesFromServer(int chestId, List<int> runes)
	{
		if (m_pleaseWaitScreen != null)
		{
			m_pleaseWaitScreen.SetActive(false);
		}
		if (chestId == 0 || runes.Count == 0)
			return;

		string runesCommmandString = "";

		for (int i = 0; i < runes.Count; ++i)
			runesCommmandString += " " + runes[i];

		ChestData chestData = PhoenixGame.ChestDataManager.FindDataByID(chestId);
		RunesGatchaMachineData gatchaData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(chestData.GatchaID);
		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// Several runes are added together with the gatcha machine's hard-currency price and shown
		// in one popup. A single rune gets a discovery popup, followed by the chest-opening
		// command.
		if (runes.Count > 1)
		{
			int hardPrice = gatchaData.HardCurrencyPrice;

			gameInstance.CommandsManager.QueueCommandLine("g_runeAddMultiple " + runesCommmandString + " " + hardPrice.ToString());

			gameInstance.CommandsManager.QueueCommandLine("g_appendPopUp multiRunesDiscovered " + runesCommmandString);
		}
		else
		{
			RuneEntityData rune = PhoenixGame.RuneEntityManager.FindDataByID(runes[0]);
			if (rune == null)
				return;

			gameInstance.CommandsManager.QueueCommandLine("g_appendPopUp youDiscovered" + " " + rune.ID + " " + "pvpRewardsChest");

			gameInstance.CommandsManager.QueueCommandLine("g_openRuneShopChest " + chestData.ID);
		}
	}
	#endregion
}
