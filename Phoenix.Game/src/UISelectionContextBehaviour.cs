using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UISelectionContextBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_infoText;

	[SerializeField]
	private Button m_upgradeButton;

	public virtual void Setup(PhoenixActor actor)
	{
		m_infoText.text = actor.ObjectData.Name;

		// Remove upgrade button if building cant be upgraded
		var buildingAction = actor.PlayerMapBuilding.Action;
		// The button is only hidden, never reshown, so a reused panel keeps it hidden.
		if(m_upgradeButton != null &&
		   buildingAction != PlayerMapBuilding.BuildingAction.NONE &&
		   buildingAction != PlayerMapBuilding.BuildingAction.PRODUCTION)
		{
			m_upgradeButton.gameObject.SetActive(false);
		}
	}

	private void Start()
	{
		// Disabled when no info text is assigned.
		if(m_infoText == null)
		{
			enabled = false;
		}
	}
}
