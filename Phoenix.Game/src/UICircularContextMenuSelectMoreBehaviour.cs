/*
 * Click handler that enters move mode first, then asks the game to expand the selection.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;

public class UICircularContextMenuSelectMoreBehaviour : MonoBehaviour 
{
	public void OnClick()
	{
		var game = GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		game.InvokeSetMoveMode(true);
		game.InvokeExpandSelection();
	}
}
