/*
 * Displays one reward mail as a row in the inbox and lets the player collect it. SetupMessage runs
 * only when mail data is present; it shows each reward widget only when its amount or ID is
 * positive, fills the amount texts and sets a localized title from the mail type. Collect first
 * checks chest storage space when the mail carries a chest, then queues a command that consumes
 * the mail's reward by ID. The parent popup is used to show a waiting screen and, in ShowDetails,
 * is replaced by the league or guild view.
 */
using System.Collections;
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;


public class UIInboxMessageItemBehaviour : UIRewardsItemBehaviour
{
	#region fields
	/// <summary>
	/// Each reward has a container object, shown only when its value is positive, and usually a
	/// Text for the amount. Every widget is null-checked, so a prefab may leave any of them out.
	/// </summary>
	[SerializeField] private GameObject m_goldReward;
	[SerializeField] private Text m_goldAmount;

	[SerializeField] private GameObject m_elixirReward;
	[SerializeField] private Text m_elixirAmount;

	[SerializeField] private GameObject m_gemsReward;
	[SerializeField] private Text m_gemsAmount;

	[SerializeField] private GameObject m_runeReward;
	/// <summary>
	/// One object per rune rarity, indexed by the integer value of the rune's Rarity.
	/// </summary>
	[SerializeField] private GameObject[] m_runeTypes;

	[SerializeField] private GameObject m_silverKeyReward;
	[SerializeField] private Text m_silverKeyAmount;

	[SerializeField] private GameObject m_goldKeyReward;
	[SerializeField] private Text m_goldKeyAmount;

	[SerializeField] private GameObject m_runeDustReward;
	[SerializeField] private Text m_runeDustAmount;

	[SerializeField] private Transform m_leagueRoot;
	[SerializeField] private Text m_leagueType;

	[SerializeField] private GameObject m_chestReward;

	[SerializeField] private Text m_messageTitle;

	[SerializeField] private GameObject m_summonersDustReward;
	[SerializeField] private Text m_summonersDustRewardAmount;
	#endregion

	#region interface
	/// <summary>
	/// Initializes the item.
	/// </summary>
	public override void Initialize(MailData mail, UIInboxPopUpBehaviour parentPopup)
	{
		base.Initialize(mail, parentPopup);
	}
	#endregion

	#region SetupMessage
	/// <summary>
	/// Sets up the message.
	/// </summary>
	protected override void SetupMessage()
	{
		// Without mail data the row is left as it is and the base setup is skipped too.
		if (m_mailData == null)
			return;

		base.SetupMessage();

		if (m_collectButton != null)
		{
			// Rune and chest rewards count through their IDs, so a mail whose only reward is
			// ChestId 3 still shows the collect button.
			bool hasReward = m_mailData.Gold > 0 ||
							 m_mailData.Elixir > 0 ||
							 m_mailData.Gems > 0 ||
							 m_mailData.RuneId > 0 ||
							 m_mailData.ChestId > 0 ||
							 m_mailData.SilverKey > 0 ||
							 m_mailData.GoldKey > 0 ||
							 m_mailData.RuneDust > 0 ||
							 m_mailData.SummonerDust > 0;
			m_collectButton.SetActive(hasReward);
		}
		
		if (m_goldReward != null)
			m_goldReward.SetActive(m_mailData.Gold > 0);

		if (m_goldAmount != null)
			m_goldAmount.text = m_mailData.Gold.ToString();


		if (m_elixirReward != null)
			m_elixirReward.SetActive(m_mailData.Elixir > 0);

		if (m_elixirAmount != null)
			m_elixirAmount.text = m_mailData.Elixir.ToString();


		if (m_gemsReward != null)
			m_gemsReward.SetActive(m_mailData.Gems > 0);

		if (m_gemsAmount != null)
			m_gemsAmount.text = m_mailData.Gems.ToString();


		if (m_runeReward != null)
			m_runeReward.SetActive(m_mailData.RuneId > 0);

		if(m_mailData.RuneId > 0)
		{
			RuneEntityData data = PhoenixGame.RuneEntityManager.FindDataByID(m_mailData.RuneId);
			if (data == null)
				return;

			// Only the entry whose index equals the rarity is shown; for example, rarity 2 with
			// four entries activates index 2 and hides 0, 1 and 3.
			for(int i = 0; i < m_runeTypes.Length; ++i)
				m_runeTypes[i].SetActive(i == (int)data.Rarity);
		}


		if (m_silverKeyReward != null)
			m_silverKeyReward.SetActive(m_mailData.SilverKey > 0);

		// Key counts get an "x" prefix, for example "x3", while the other amounts show the bare
		// number.
		if (m_silverKeyAmount != null)
			m_silverKeyAmount.text = "x" + m_mailData.SilverKey;


		if (m_goldKeyReward != null)
			m_goldKeyReward.SetActive(m_mailData.GoldKey > 0);

		if (m_goldKeyAmount != null)
			m_goldKeyAmount.text = "x" + m_mailData.GoldKey;


		if (m_runeDustReward != null)
			m_runeDustReward.SetActive(m_mailData.RuneDust > 0);

		if (m_runeDustAmount != null)
			m_runeDustAmount.text = m_mailData.RuneDust.ToString();


		if (m_chestReward != null)
			m_chestReward.SetActive(m_mailData.ChestId > 0);	
		
		if (m_summonersDustReward != null)
			m_summonersDustReward.SetActive(m_mailData.SummonerDust>0);

		if (m_summonersDustRewardAmount != null)
			m_summonersDustRewardAmount.text = m_mailData.SummonerDust.ToString();

		// The title is chosen from the mail type, not from the rewards.
		SetupTitle();
	}

	#endregion

	#region Collect
	/// <summary>
	/// Called when you hit collect button
	/// </summary>
	public override void Collect()
	{
		// Collect does nothing until the game, player and mail data all exist.
		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if (gameInstance == null || gameInstance.Player == null || m_mailData == null)
			return;

		if (m_mailData.ChestId > 0)
		{
			ChestData data = PhoenixGame.ChestDataManager.FindDataByID(m_mailData.ChestId);
			if (data == null)
				return;

			// The check uses the runes this chest would give. When storage is full, a storage-full
			// popup is appended and the method returns before the consume command, so the mail
			// stays in the inbox.
			if (!gameInstance.StorageHasFreeSpace(data.RunesFromChest))
			{
				GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand("g_appendPopUp maxStorageReached true false UI_MakeStorageSpace");
				return;
			}
			else
			{
				// The waiting screen appears only for chest mails. The popup hides it again when
				// the chest's runes arrive.
				if (m_parentPopup != null)
					m_parentPopup.ShowPleaseWait();
			}
		}
		
		// Mails without a chest come straight here. The row itself is removed later, when the
		// popup handles MailRewardConsumed.
		gameInstance.CommandsManager.QueueCommandLine("g_consumeMailReward " + m_mailData.ID);
	}
	#endregion
	#region SetLeagueDetails
	private void SetLeagueDetails(int leagueType)
	{
		if (leagueType == 0)
		{
			m_leagueRoot.parent.gameObject.SetActive(false);
			return;
		}

		LeaguesData leagueData = PhoenixGame.LeaguesDataManager.FindDataByID(leagueType);

		if (leagueData == null || leagueData.ID == 0)
			return;

		if (m_leagueType != null)
			m_leagueType.text = Loc._(leagueData.TitleId);
		StartCoroutine(LoadLeagueIcon(leagueData.IconPath));
	}
	#endregion

	#region LoadLeagueIcon
	private IEnumerator LoadLeagueIcon(AssetPath path)
	{
		if (m_leagueRoot.childCount > 0)
		{
			Object.Destroy(m_leagueRoot.GetChild(0).gameObject);
		}
		PhoenixGameFramworkBehavior phxBeh = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
		yield return StartCoroutine(phxBeh.CreatePrefabCoroutine(path, m_leagueRoot, result));
	}
	#endregion

	#region SetupTitle
	private void SetupTitle()
	{
		if (m_mailData == null)
			return;

		string localizationId = "";

		// Only league and guild reward mails get a title key here.
		switch(m_mailData.MailType)
		{
		case MailType.LeagueReward:
			localizationId = "UI_Gift_LeagueRewardTitle";
			break;

		case MailType.GuildReward:
			localizationId = "UI_Gift_GuildReward";
			break;
		}

		if (m_messageTitle != null)
			m_messageTitle.text = Loc._(localizationId);
	}
	#endregion

	#region ShowDetails
	/// <summary>
	/// Queues a pop of the current popup and then the push for the detail view, in that order, so
	/// the inbox closes before the league view (pushed with argument 1) or the guild panel opens.
	/// </summary>
	public void ShowDetails()
	{ 
		PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

		if (gameInstance == null || m_mailData == null)
			return;

		string popupName = "";

		switch(m_mailData.MailType)
		{
		case MailType.LeagueReward:
			popupName = "g_pushAndWaitForPopUp" + " " + "leaguesView" + " " + 1;
			break;

		case MailType.GuildReward:
			popupName = "g_pushAndWaitForPopUp" + " " + "guildPanel";
			break;
		}

		gameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
		gameInstance.CommandsManager.QueueCommandLine(popupName);
	}
	#endregion
}
