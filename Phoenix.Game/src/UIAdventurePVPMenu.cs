/*
 * Greys out and disables the PvP menu when the player's solo manager reports PvP not enabled;
 * otherwise it hides the lock marker. Without a player or solo manager, nothing changes.
 */
using UnityEngine;
using Phoenix;
using UnityEngine.UI;

internal class UIAdventurePVPMenu : MonoBehaviour 
{
	[SerializeField] private Image[] m_imagesToGray;
	[SerializeField] private Text m_title;
	[SerializeField] private Button[] m_buttons;
	[SerializeField] private Material m_grayMaterial;
	[SerializeField] private Color m_colorWhenDisabled = Color.white;
	[SerializeField] private Text[] m_labelsToGray;
	[SerializeField] private GameObject m_lockedGO;

	public void Start()
	{
		var player = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.Player;
		if (player == null)
			return;

		var soloManager = player.SoloManager;
		if (soloManager == null)
			return;

		// Images are greyed only if a grey material is set; buttons have their component disabled,
		// and the lock marker keeps its state.
		if (!soloManager.IsPvpEnabled())
		{
			if (m_grayMaterial != null)
			{
				foreach (Image img in m_imagesToGray)
				{
					if (img != null)
					{
						img.material = m_grayMaterial;
						img.color = m_colorWhenDisabled;
					}
				}
			}
			if (m_title != null)
			{
				m_title.color = Color.white;
			}
			foreach (Button button in m_buttons)
			{
				if (button != null)
					button.enabled = false;
			}
			foreach (Text t in m_labelsToGray)
			{
				if (t != null)
					t.color = Color.gray;
			}
		}
        else if(m_lockedGO != null)
        {
			m_lockedGO.SetActive(false);
        }
	}
}
