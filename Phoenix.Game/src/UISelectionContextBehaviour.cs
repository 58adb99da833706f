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
		// The button is shown again when a reused panel gets a building that can be upgraded.
		if(m_upgradeButton != null)
		{
			m_upgradeButton.gameObject.SetActive(buildingAction == PlayerMapBuilding.BuildingAction.NONE ||
			                                     buildingAction == PlayerMapBuilding.BuildingAction.PRODUCTION);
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
