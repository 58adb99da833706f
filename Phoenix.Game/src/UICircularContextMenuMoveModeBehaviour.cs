/*
 * Click handler for the context menu's move button. It puts the game into move mode and plays the
 * optional click sound.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;

public class UICircularContextMenuMoveModeBehaviour : MonoBehaviour 
{
	[SerializeField] private AudioClip m_clickSound;

	public void OnClick()
	{
		GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.InvokeSetMoveMode(true);
		
		if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound);
		}
	}
}
