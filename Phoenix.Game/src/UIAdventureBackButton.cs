/*
 * Hides the back button when adventure is disabled for the player; Back passes -1 to the game
 * instance's chapter choice.
 */
using UnityEngine;
using Phoenix;

internal class UIAdventureBackButton : MonoBehaviour 
{
	void Start()
	{
		if (!DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.Player.SoloManager.IsAdventureEnabled())
		{
			gameObject.SetActive(false);
		}
	}

	public void Back()
	{
		DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.InvokeChooseChapter (-1);
	}
}
