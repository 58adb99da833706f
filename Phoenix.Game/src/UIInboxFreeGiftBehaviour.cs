/*
 * Fills an inbox gift message with its rewards and claims them. SetupMessage shows the collect
 * button only when the mail holds at least one positive reward. It then shows or hides one widget
 * per reward type and writes its amount. Collect first checks that storage has room when the gift
 * includes a chest; if there is no room, it opens a popup and stops. Otherwise it queues a command
 * that consumes the mail's reward by its ID.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class UIInboxFreeGiftBehaviour : UIRewardsItemBehaviour
{
	[SerializeField]
	private GameObject m_goldReward;
	[SerializeField]
	private Text m_goldAmount;
	[SerializeField]
	private GameObject m_elixirReward;
	[SerializeField]
	private Text m_elixirAmount;
	[SerializeField]
	private GameObject m_gemsReward;
	[SerializeField]
	private Text m_gemsAmount;
	[SerializeField]
	private GameObject m_runeReward;
	/// <summary>
	/// Indexed by rune rarity; exactly one entry is shown, namely the one whose index equals the
	/// rarity's integer value.
	/// </summary>
	[SerializeField]
	private GameObject[] m_runeTypes;
	[SerializeField]
	private GameObject m_silverKeyReward;
	[SerializeField]
	private Text m_silverKeyAmount;
	[SerializeField]
	private GameObject m_goldKeyReward;
	[SerializeField]
	private Text m_goldKeyAmount;
	[SerializeField]
	private GameObject m_runeDustReward;
	[SerializeField]
	private Text m_runeDustAmount;
	[SerializeField]
	private GameObject m_summonersDustReward;
	[SerializeField]
	private Text m_summonersDustRewardAmount;
	[SerializeField]
	private GameObject m_chestReward;

	public override void Initialize(MailData mail, UIInboxPopUpBehaviour parentPopup)
	{
		base.Initialize(mail, parentPopup);
	}

	protected override void SetupMessage()
	{
		// Returns before base setup when there is no mail data to display.
		if (m_mailData == null)
			return;

		base.SetupMessage();

		if (m_collectButton != null)
		{
			m_collectButton.SetActive(
				m_mailData.Gold > 0
				|| m_mailData.Elixir > 0
				|| m_mailData.Gems > 0
				|| m_mailData.RuneId > 0
				|| m_mailData.ChestId > 0
				|| m_mailData.SilverKey > 0
				|| m_mailData.GoldKey > 0
				|| m_mailData.RuneDust > 0
				|| m_mailData.SummonerDust > 0
				);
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

		// For example, a rune whose rarity converts to 2 activates m_runeTypes[2] and hides the
		// other entries.
		if (m_mailData.RuneId > 0)
		{
			RuneEntityData rune = PhoenixGame.RuneEntityManager.FindDataByID(m_mailData.RuneId);
			if (rune == null)
				return;

			for (int i = 0; i < m_runeTypes.Length; ++i)
				m_runeTypes[i].SetActive(i == (int)rune.Rarity);
		}

		if (m_silverKeyReward != null)
			m_silverKeyReward.SetActive(m_mailData.SilverKey > 0);

		// Key counts are shown with an "x" prefix, such as "x3", while currency and dust amounts
		// are shown as plain numbers.
		if (m_silverKeyAmount != null)
			m_silverKeyAmount.text = "x" + m_mailData.SilverKey.ToString();

		if (m_goldKeyReward != null)
			m_goldKeyReward.SetActive(m_mailData.GoldKey > 0);

		if (m_goldKeyAmount != null)
			m_goldKeyAmount.text = "x" + m_mailData.GoldKey.ToString();

		if (m_runeDustReward != null)
			m_runeDustReward.SetActive(m_mailData.RuneDust > 0);

		if (m_runeDustAmount != null)
			m_runeDustAmount.text = m_mailData.RuneDust.ToString();

		if (m_summonersDustReward != null)
			m_summonersDustReward.SetActive(m_mailData.SummonerDust > 0);

		if (m_summonersDustRewardAmount != null)
			m_summonersDustRewardAmount.text = m_mailData.SummonerDust.ToString();

		if (m_chestReward != null)
			m_chestReward.SetActive(m_mailData.ChestId > 0);
	}

	public override void Collect()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (game == null || game.Player == null || m_mailData == null)
			return;

		// Only chest gifts need a storage check, because the chest's runes must fit in storage;
		// other reward types go straight to the consume command.
		if (m_mailData.ChestId > 0)
		{
			ChestData data = PhoenixGame.ChestDataManager.FindDataByID(m_mailData.ChestId);
			if (data == null)
				return;

			// When storage is full, a "maxStorageReached" popup is appended through the framework
			// and the reward stays unclaimed in the mail.
			if (game.StorageHasFreeSpace(data.RunesFromChest) == false)
			{
				GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(
					string.Format("g_appendPopUp maxStorageReached true false {0}",
					"UI_MakeStorageSpace"));
				return;
			}

			// The wait indicator is shown only for chest rewards, before the consume command is
			// queued.
			if (m_parentPopup != null)
				m_parentPopup.ShowPleaseWait();
		}

		game.CommandsManager.QueueCommandLine(
			"g_consumeMailReward " + m_mailData.ID);
	}
}
