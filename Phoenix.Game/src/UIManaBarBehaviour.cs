/*
 * Displays the local player's mana. OnEnable sets the slider maximum from the ManaManager and
 * records the full width of the top rectangle. Update then copies the current mana into the text
 * (floored), into the slider, and into a top rectangle whose width shrinks as the bar fills.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class UIManaBarBehaviour : MonoBehaviour {
	[SerializeField] Slider m_manaLevel;
	[SerializeField] RectTransform m_manaTop;
	[SerializeField] Text m_manaVal;
	private float m_defaultSize;

	void OnEnable(){
		if (m_manaLevel == null)
			return;

		var instance = GameFrameworkBehavior<PhoenixGame>.Instance;
		ManaManager mana = instance.GameInstance.Player.ManaManager;
		m_manaLevel.maxValue = mana.MaxMana;
		if (m_manaTop == null)
			return;
		m_defaultSize = m_manaTop.sizeDelta.x;
	}
	
	void Update () {
		if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
			return;
		if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player == null)
			return;

		var instance = GameFrameworkBehavior<PhoenixGame>.Instance;
		ManaManager mana = instance.GameInstance.Player.ManaManager;
		if (mana == null)
			return;

		if (m_manaVal != null)
			m_manaVal.text = Mathf.FloorToInt (mana.CurrentMana).ToString();

		if (m_manaLevel != null)
			m_manaLevel.value = mana.CurrentMana;

		if (m_manaTop != null&&m_manaLevel!=null) {
			// The width is the unfilled fraction of the full width: a normalizedValue of 0.75 with
			// a recorded width of 200 gives 50.
			m_manaTop.sizeDelta = new Vector2( ( 1-m_manaLevel.normalizedValue ) * m_defaultSize , m_manaTop.sizeDelta.y );
		}
	}
}
