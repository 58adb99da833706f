/*
 * Fills the upgrade button's large and small price labels from the next level's building data.
 * Gold is shown when it costs any; otherwise elixir is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICircularContextMenuUpgradeBehaviour : MonoBehaviour 
{
	[SerializeField] private Text m_goldPrice;
	[SerializeField] private Text m_elixirPrice;
	[SerializeField] private Text m_goldPriceSmall;
	[SerializeField] private Text m_elixirPriceSmall;

	public void Initialize(Phoenix.PhoenixActor actor, Phoenix.BuildingEntityData bed)
	{
		// Reads index level+1, which exists only below max level; the menu drops this button at
		// max level before calling Initialize.
		Phoenix.BuildingData data = Phoenix.PhoenixGame.BuildingsDataManager.FindDataByID(bed.Levels[actor.PlayerMapBuilding.BuildingLevel + 1]);
		
		if (data.GoldPrice > 0)
		{
			SetPrice(m_goldPrice, data.GoldPrice, true);
			SetPrice(m_goldPriceSmall, data.GoldPrice, true);

			SetPrice(m_elixirPrice, 0, false);
			SetPrice(m_elixirPriceSmall, 0, false);
		}
		else
		{
			SetPrice(m_goldPrice, 0, false);
			SetPrice(m_goldPriceSmall, 0, false);

			SetPrice(m_elixirPrice, data.ElixirPrice, true);
			SetPrice(m_elixirPriceSmall, data.ElixirPrice, true);
		}
	}

	private void SetPrice(Text text, int amount, bool enabled)
	{
		if (text == null)
		{
			return;
		}
		
		text.text = amount.ToString();
		// Turns the label's parent on or off along with the price, so the hidden currency shows no
		// box at all.
		text.transform.parent.gameObject.SetActive(enabled);
	}
}
