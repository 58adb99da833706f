/*
 * Fills a league info pop-up with the rewards of each league, where reward panel i shows the
 * reward set referenced by the league at index i + 1. Each reward kind has a child on the panel
 * named after it. A positive amount is written into that child's first Text, and a zero or
 * negative amount destroys the child, so only the rewards a league grants remain.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;
using DalviVan;

public class UILeagueInfoPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	private Transform[] m_rewardPanels;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);
		SetTitleBarEnabled(false);
		SetBackgroundEnabled(false);
		SetBackgroundAlpha(0.8f);
		FillValues();
		return true;
	}

	private void FillValues()
	{
		for (int i = 0; i < m_rewardPanels.Length; i++)
		{
			// Panels are matched to leagues by array order, so panel 0 takes the league at index
			// 1.
			SetupRewards(m_rewardPanels[i], GetLeagueReward(i));
		}
	}


	private LeaguesRewardsData GetLeagueReward(int index)
	{
		// The league's RewardPlace01 value is used as the index into the rewards table.
		LeaguesData nextLeague = Phoenix.PhoenixGame.LeaguesDataManager.GetDataByIndex(index + 1);
		return Phoenix.PhoenixGame.LeaguesRewardsDataManager.GetDataByIndex(nextLeague.RewardPlace01);
	}

	private void SetupRewards(Transform rewardPanel, LeaguesRewardsData reward)
	{
		// A missing panel or reward set leaves the panel unchanged.
		if (rewardPanel == null || reward == null)
		{
			return;
		}

		var gold = rewardPanel.FindChild("Gold");
		if (gold != null)
		{
			if (reward.Gold > 0)
			{
				// The true argument also searches inactive children, and only the first Text found
				// gets the amount.
				var text = gold.GetComponentsInChildren<Text>(true);
				if (text != null && text.Length > 0)
				{
					text[0].text = reward.Gold.ToString();
				}
			}
			else
			{
				Destroy(gold.gameObject);
			}
		}

		var elixir = rewardPanel.FindChild("Elixir");
		if (elixir != null)
		{
			if (reward.Elixir > 0)
			{
				var text = elixir.GetComponentsInChildren<Text>(true);
				if (text != null && text.Length > 0)
				{
					text[0].text = reward.Elixir.ToString();
				}
			}
			else
			{
				Destroy(elixir.gameObject);
			}
		}

		var gems = rewardPanel.FindChild("Gems");
		if (gems != null)
		{
			if (reward.Gems > 0)
			{
				var text = gems.GetComponentsInChildren<Text>(true);
				if (text != null && text.Length > 0)
				{
					text[0].text = reward.Gems.ToString();
				}
			}
			else
			{
				Destroy(gems.gameObject);
			}
		}

		var dust = rewardPanel.FindChild("Dust");
		if (dust != null)
		{
			if (reward.RuneDust > 0)
			{
				var text = dust.GetComponentsInChildren<Text>(true);
				if (text != null && text.Length > 0)
				{
					text[0].text = reward.RuneDust.ToString();
				}
			}
			else
			{
				Destroy(dust.gameObject);
			}
		}

		var silverKey = rewardPanel.FindChild("SilverKey");
		if (silverKey != null)
		{
			if (reward.SilverKey > 0)
			{
				var text = silverKey.GetComponentsInChildren<Text>(true);
				if (text != null && text.Length > 0)
				{
					// Keys are shown as a count with an x prefix, e.g. 3 becomes x3.
					text[0].text = "x" + reward.SilverKey.ToString();
				}
			}
			else
			{
				Destroy(silverKey.gameObject);
			}
		}

		var goldKey = rewardPanel.FindChild("GoldKey");
		if (goldKey != null)
		{
			if (reward.GoldKey > 0)
			{
				var text = goldKey.GetComponentsInChildren<Text>(true);
				if (text != null && text.Length > 0)
				{
					text[0].text = "x" + reward.GoldKey.ToString();
				}
			}
			else
			{
				Destroy(goldKey.gameObject);
			}
		}

		var chest = rewardPanel.FindChild("Chest");
		// A chest has no amount to show; it is only removed when ChestId is zero or less.
		if (chest != null && reward.ChestId <= 0)
		{
			Destroy(chest.gameObject);
		}

		var rune = rewardPanel.FindChild("Rune");
		if (rune != null)
		{
			if (reward.RuneId > 0)
			{
				var runeData = PhoenixGame.RuneEntityManager.FindDataByID(reward.RuneId);
				// If the rune ID finds no data, the rune child is left as it was.
				if (runeData != null)
				{
					// Icons are found by child order, so the rune child's first three children
					// must stay in the order green, orange, purple.
					var greenIcon = rune.GetChild(0);
					var orangeIcon = rune.GetChild(1);
					var purpleIcon = rune.GetChild(2);
					// The matching icon is shown and the other two are destroyed.
					if (runeData.Rarity == RuneRarity.Common)
					{
						greenIcon.gameObject.SetActive(true);
						Destroy(orangeIcon.gameObject);
						Destroy(purpleIcon.gameObject);
					}
					else if (runeData.Rarity == RuneRarity.Legendary)
					{
						orangeIcon.gameObject.SetActive(true);
						Destroy(greenIcon.gameObject);
						Destroy(purpleIcon.gameObject);
					}
					else
					{
						// Any rarity other than Common or Legendary uses the purple icon.
						purpleIcon.gameObject.SetActive(true);
						Destroy(greenIcon.gameObject);
						Destroy(orangeIcon.gameObject);
					}
				}
			}
			else
			{
				Destroy(rune.gameObject);
			}
		}
	}
}
