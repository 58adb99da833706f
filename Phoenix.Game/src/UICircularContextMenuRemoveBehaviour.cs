/*
 * Shows the removal price on the context menu's remove button. The price is the gold price from
 * the building data of the actor's current level. Without a price label it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class UICircularContextMenuRemoveBehaviour : MonoBehaviour 
{
	[SerializeField] private Text m_price;

	public void Initialize(Phoenix.PhoenixActor actor, Phoenix.BuildingEntityData bed)
	{
		if (m_price == null)
		{
			return;
		}
		
		Phoenix.BuildingData data = Phoenix.PhoenixGame.BuildingsDataManager.FindDataByID(bed.Levels[actor.PlayerMapBuilding.BuildingLevel]);

		m_price.text = data.GoldPrice.ToString();
	}
}
