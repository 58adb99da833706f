/*
 * Mirrors a unit slot's state on this object's Slider: Start caches the slider's colors, and each
 * frame Update looks up the player's slot at m_slotId and sets the slider to 0 when that slot
 * fails validation.
 */
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class UISlotCapacityBehaviour : MonoBehaviour {
	public int m_slotId;
	
	ColorBlock m_defaultColorBlock;
	Color m_normalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	
	void Start () {
		var slider = GetComponent<Slider>();
		if (slider != null)
		{
			m_defaultColorBlock = slider.colors;
			m_normalColor = m_defaultColorBlock.normalColor;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player == null)
			return;
		
		// m_slotId must be a valid index into Slots; a slot that is not a UnitActionSlot becomes
		// null and the frame is skipped.
		UnitActionSlot slot = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.UnitSlotsManager.Slots[m_slotId] as UnitActionSlot;
		
		if (slot == null)
			return;
		
		Slider slider = gameObject.GetComponent<Slider>();
		
		if (slider != null)
		{
			// The slider is reset to 0 only when the slider exists and the slot fails validation.
			if (slot.Validate() == false)
			{
				slider.value = 0.0f;
				return;
			}
		}
		
		BuildingData buildingData = slot.GetBuildingData();
		BuildingData originalBuildingData = slot.GetOriginalBuildingData();
		
	}
}
