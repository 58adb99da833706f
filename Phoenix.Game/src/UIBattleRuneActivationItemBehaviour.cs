/*
 * Animates one rune-activation entry in the battle UI. The entry slides in from the left and shows
 * the equipping unit's icon, plus the rune's name, short description and buff percentage tinted by
 * rarity. It later slides out and destroys itself. OnStart must be called first to supply the
 * rune; it starts the slide-in and fills the fields in the same call. OnEnd starts the slide-out.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleRuneActivationItemBehaviour : MonoBehaviour
{
	[SerializeField]
	private Transform m_iconPlace;
	[SerializeField]
	private Text m_message;
	[SerializeField]
	private Text m_description;
	[SerializeField]
	private Text m_value;
	[SerializeField]
	private Image m_runeGlow;
	[SerializeField]
	private float m_killTime = 0.5f;

	private Phoenix.Rune m_rune;

	public void OnStart(Phoenix.Rune rune)
	{
		m_rune = rune;

		StartCoroutine(StartAnim());

		FillValues();		
	}

	/// <summary>
	/// Looks up, in order, the unit carrying this rune, that unit's data, the rune's entity data
	/// and its lerped rune data. It returns false at the first lookup that fails, leaving every
	/// field not yet filled untouched, and true once all fields are set.
	/// </summary>
	private bool FillValues()
	{
		Phoenix.PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
		{
			return false;
		}

		Phoenix.UnlockEntity unit = phoenixGame.Player.GetUnitWithRuneEquipped(m_rune.InventoryID);
		if (unit == null)
		{
			return false;
		}

		Phoenix.UnlockEntity unitType = null;
		Phoenix.UnitEntityData unitEntitytData = null;
		Phoenix.UnitData unitData = null;
		if (phoenixGame.Player.GetUnitDatasFromUnitEntityID(unit.DatabaseID, out unitType, out unitEntitytData, out unitData, 0))
		{
			if (unitData != null && unitData.MainIconPath != null)
			{
				// The icon prefab is built by a coroutine under m_iconPlace, so it may not exist
				// yet when this method returns.
				StartCoroutine(SetupIconCoroutine(unitData.MainIconPath, m_iconPlace));
			}
		}
		else
		{
			return false;
		}

		Phoenix.RuneEntityData runeEntityData = Phoenix.PhoenixGame.RuneEntityManager.FindDataByID(m_rune.DatabaseID);
		if (runeEntityData == null)
		{
			return false;
		}

		Phoenix.RuneData finalRune = runeEntityData.GetLerpedRuneData(m_rune, Phoenix.PhoenixGame.RuneManager);
		if (finalRune == null)
		{
			return false;
		}

		if (m_message != null)
		{
			m_message.text = LocalizationKit.Loc._(runeEntityData.EffectNameId);
			// Rarities other than Common, Rare and Legendary keep the text's current color; the
			// glow below follows the same rule.
			if (runeEntityData.Rarity == Phoenix.RuneRarity.Common)
			{
				m_message.color = Phoenix.PhoenixGame.CurrentGameData.RarityCommon;
			}
			else if (runeEntityData.Rarity == Phoenix.RuneRarity.Legendary)
			{
				m_message.color = Phoenix.PhoenixGame.CurrentGameData.RarityLegendary;
			}
			else if (runeEntityData.Rarity == Phoenix.RuneRarity.Rare)
			{
				m_message.color = Phoenix.PhoenixGame.CurrentGameData.RarityRare;
			}
		}

		Phoenix.BuffData buffData = null;
		// A negative SpecialBuff skips the buff lookup, and the value text then keeps whatever it
		// showed before.
		if (finalRune.SpecialBuff >= 0)
		{
			buffData = Phoenix.PhoenixGame.BuffsDataManager.FindDataByID(finalRune.SpecialBuff);
		}

		if (m_description != null && !string.IsNullOrEmpty(runeEntityData.EffectShortDescriptionId))
		{
			m_description.text = LocalizationKit.Loc._(runeEntityData.EffectShortDescriptionId);
		}

		if (m_value != null && buffData != null)
		{
			m_value.text = buffData.GuessValueChangePercentage().ToString() + "%";
		}

		if (m_runeGlow != null)
		{
			if (runeEntityData.Rarity == Phoenix.RuneRarity.Common)
			{
				m_runeGlow.color = Phoenix.PhoenixGame.CurrentGameData.RarityCommon;
			}
			else if (runeEntityData.Rarity == Phoenix.RuneRarity.Legendary)
			{
				m_runeGlow.color = Phoenix.PhoenixGame.CurrentGameData.RarityLegendary;
			}
			else if (runeEntityData.Rarity == Phoenix.RuneRarity.Rare)
			{
				m_runeGlow.color = Phoenix.PhoenixGame.CurrentGameData.RarityRare;
			}
		}

		return true;
	}

	IEnumerator SetupIconCoroutine(DalviVan.AssetPath assetPath, Transform parent)
	{
		PhoenixGameFramworkBehavior phoenixGameFramework = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

		yield return StartCoroutine(phoenixGameFramework.CreatePrefabCoroutine(assetPath, parent));
	}

	public void OnEnd()
	{
		StartCoroutine(KillAnim());
	}

	IEnumerator KillAnim()
	{
		RectTransform rect = GetComponent<RectTransform>();
		Vector2 fromPosition = rect.anchoredPosition;
		// Moves 400 units left of where the entry stands, over m_killTime seconds of Time.time, so
		// the slide stretches or stalls with Time.timeScale.
		Vector2 endPosition = rect.anchoredPosition - new Vector2(400, 0);

		float timeStart = Time.time;
		while (Time.time - timeStart < m_killTime)
		{
			float percentage = (Time.time - timeStart) / m_killTime;

			rect.anchoredPosition = Vector2.Lerp(fromPosition, endPosition, percentage);
			yield return new WaitForEndOfFrame();
		}

		// The entry destroys itself right after the slide, with no final snap to the end position.
		Destroy(gameObject);
	}

	IEnumerator StartAnim()
	{
		RectTransform rect = GetComponent<RectTransform>();
		Vector2 endPosition = rect.anchoredPosition;
		// Mirror of KillAnim: starts 400 units to the left and moves to the laid-out position over
		// the same m_killTime.
		Vector2 fromPosition = rect.anchoredPosition - new Vector2(400, 0);

		float timeStart = Time.time;
		while (Time.time - timeStart < m_killTime)
		{
			float percentage = (Time.time - timeStart) / m_killTime;

			rect.anchoredPosition = Vector2.Lerp(fromPosition, endPosition, percentage);
			yield return new WaitForEndOfFrame();
		}

		// Snaps to the exact end, because the last loop frame stops short of 100 percent.
		rect.anchoredPosition = endPosition;
	}

	private void Start()
	{
		
	}
}
