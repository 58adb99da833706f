/*
 * Hosts a short collect effect at its own position. It runs the gem-flight coroutine on itself, so
 * the effect lives only as long as this object. It also spawns a resource text showing the spent
 * value as a negative Hard1 change, unless there is no text prefab or a popup is open.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;

public class PlayCollectAnimationTempObjectBehaviour : MonoBehaviour 
{
	public void Initialize(GameObject prefab, GameObject textPrefab, int gemsCount, int value, float interval, float travel, float textDuration, string targetTag = "UIStoneTarget", bool reverse = true)
	{
		StartCoroutine(LootCoinEffect.PlayCollectAnim(transform.position, prefab, gemsCount, interval, travel, reverse, targetTag));

		if (textPrefab == null || UIBehaviour.AnyPopUpOpened())
		{
			return;
		}

		// Text
		ResourceAnimationEffect resAnimation = Instantiate(textPrefab).GetComponent<ResourceAnimationEffect>();

		if (resAnimation != null)
		{
			resAnimation.Initialize(gameObject, textDuration, -value, Phoenix.CurrencyType.Hard1);
		}
	}
}
