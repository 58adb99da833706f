/*
 * Shows the reward pop-up for one PvP progress stage, whose ID comes from the first init
 * parameter. It shows how many silver and gold keys the stage grants and, if the stage has a rune,
 * the rune icon, its effect text and the stat gains for the unit the rune affects. Initialize
 * takes the first entry off the player's pending reward list, then fills in the keys and the rune.
 * The collect button then opens a pop-up for the next pending reward or, when none remain, returns
 * to edit mode and closes every pop-up.
 */
using Phoenix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPvPRewardsPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	private GameObject m_runePrefab;
	[SerializeField]
	private GameObject m_silverKey;
	[SerializeField]
	private Text m_silverKeyCount;
	[SerializeField]
	private GameObject m_goldKey;
	[SerializeField]
	private Text m_goldKeyCount;
	[SerializeField]
	private GameObject m_rune;
	[SerializeField]
	private Transform m_runeSpot;
	[SerializeField]
	private Text m_runeEffect;
	[SerializeField]
	private Text m_health;
	[SerializeField]
	private Text m_damage;
	[SerializeField]
	private Text m_aps;
	[SerializeField]
	private Text m_armor;
	[SerializeField]
	private Text m_critical;
	[SerializeField]
	private Text m_evade;
	[SerializeField]
	private GameObject m_unlockAtTier;
	[SerializeField]
	private GameObject[] m_tiers;
	[SerializeField]
	private Button m_button;
	private int m_rewardStageId;
	private int m_runeEntityId;
	private RuneEntityData m_runeEntity;
	private RuneData m_runeData;
	private UnitData m_affectedUnitData;
	private BulletData m_affectedBulletData;
	private UnitEntityData m_affectedUnitEntityData;
	private UnlockEntity m_affectedUnit;
	private PvPProgressStageData m_stageData;
	/// <summary>
	/// Pending stage IDs read from the PvP manager; the first entry belongs to the pop-up being
	/// shown.
	/// </summary>
	private List<int> m_rewardsToCollect;
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);
		SetTitleBarEnabled(true);
		SetTitleBarMainEnabled(false);
		SetBackgroundEnabled(false);
		SetBackButtonEnabled(false);
		SetCloseButtonEnabled(false);
		SetBackgroundAlpha(0.9f);
		PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		m_rewardsToCollect = gameInstance.Player.PvPManager.LastCollectedRewards;
		if (m_rewardsToCollect != null && m_rewardsToCollect.Count > 0)
		{
			// The entry is dropped before the ID is parsed, so it is used up even if Initialize
			// later returns false. OnCollect reads the property again and pushes its first entry,
			// so when the property returns this same list the pop-ups step through it in order.
			m_rewardsToCollect.RemoveAt(0);
		}
		// A non-numeric or negative ID, or one with no stage data, fails initialization before any
		// UI is filled in.
		if (!int.TryParse(popUpInitParams[0], out m_rewardStageId) || m_rewardStageId < 0)
		{
			return false;
		}
		m_stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(m_rewardStageId);
		if (m_stageData == null)
		{
			return false;
		}
		UpdateKeys();
		UpdateRune();
		if (m_button != null)
		{
			// Clearing first stops a reused button from calling OnCollect more than once per
			// click.
			m_button.onClick.RemoveAllListeners();
			m_button.onClick.AddListener(OnCollect);
		}
		return true;
	}
	public void OnCollect()
	{
		PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		List<int> lastCollectedRewards = gameInstance.Player.PvPManager.LastCollectedRewards;
		// A null or empty list means no rewards are left, so the game switches to edit mode, pops
		// all pop-ups and shows the blackout at once.
		if (lastCollectedRewards == null || lastCollectedRewards.Count == 0)
		{
			gameInstance.CommandsManager.QueueCommandLine("g_switchMode edit");
			gameInstance.CommandsManager.QueueCommandLine("g_popAllPopUps");
			UIBlackoutBehaviour.ShowBlackNoDelay();
		}
		else
		{
			gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp pvpRewards " + lastCollectedRewards[0]);
		}
	}
	private void UpdateKeys()
	{
		UpdateKey(m_stageData.SilverKey, m_silverKey, m_silverKeyCount);
		UpdateKey(m_stageData.GoldKey, m_goldKey, m_goldKeyCount);
	}
	private void UpdateKey(int keys, GameObject keyObject, Text keyCount)
	{
		if (keys > 0)
		{
			keyObject.SetActive(value: true);
			// The count label is filled only above one: 3 keys gives "x3", a single key shows the
			// icon with an empty label, and zero or less hides the icon.
			keyCount.text = ((keys > 1) ? $"x{keys}" : "");
		}
		else
		{
			keyObject.SetActive(value: false);
		}
	}
	private void UpdateRune()
	{
		m_runeEntityId = m_stageData.RuneId;
		if (m_runeEntityId > 0 && m_runeEntityId != 0)
		{
			m_runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(m_runeEntityId);
			// If the rune entity or its rune data is missing, the method returns without changing
			// whether m_rune is active.
			if (m_runeEntity == null)
			{
				return;
			}
			// The stats come from the first tier of the rune entity.
			m_runeData = PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tiers[0]);
			if (m_runeData == null)
			{
				return;
			}
			// The coroutine builds the icon a frame later, while FillValues runs right away.
			StartCoroutine(CreateRune());
			FillValues();
			m_rune.SetActive(value: true);
		}
		else
		{
			m_rune.SetActive(value: false);
		}
	}
	private System.Collections.IEnumerator CreateRune()
	{
		// Waits one frame before building the icon under m_runeSpot.
		yield return null;
		UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runeSpot, m_runePrefab, m_runeEntity);
	}
	private string StatText(float baseStat, float modVal, float addVal, bool roundToInt)
	{
		// Returns only the gain over the base stat: base 100, mod 1.2 and add 0 give 100 * 1.2 -
		// 100 = 20, shown as "+20" in green.
		float factor = modVal + addVal;
		float gain = baseStat * factor - baseStat;
		return "<color=#8aff00>+" + (roundToInt ? Mathf.RoundToInt(gain).ToString() : gain.ToString("F3")) + "</color>";
	}
	private bool FillValues()
	{
		PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		m_affectedUnit = gameInstance.Player.GetUnitEntityByDatabaseID(m_runeEntity.UnitEntity);
		m_affectedUnitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_runeEntity.UnitEntity);
		// UnitLevel is treated as one-based, so level 1 reads Levels[0].
		m_affectedUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_affectedUnitEntityData.Levels[m_runeEntity.UnitLevel - 1]);
		m_affectedBulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_affectedUnitData.Bullet);
		if (m_unlockAtTier != null)
		{
			if (m_runeEntity.EffectTier > 1)
			{
				m_unlockAtTier.SetActive(value: true);
				// Only the tier object at index EffectTier - 1 stays active; for example,
				// EffectTier 3 shows m_tiers[2]. With two or fewer tier objects, none are changed.
				if (m_tiers.Length > 2)
				{
					for (int i = 0; i < m_tiers.Length; i++)
					{
						m_tiers[i].SetActive(i == m_runeEntity.EffectTier - 1);
					}
				}
			}
			else
			{
				m_unlockAtTier.SetActive(value: false);
			}
		}
		if (m_runeEffect != null)
		{
			if (!string.IsNullOrEmpty(m_runeEntity.EffectDescriptionId))
			{
				m_runeEffect.text = LocalizationKit.Loc._(m_runeEntity.EffectDescriptionId);
			}
			else
			{
				// With no description, the text's parent object is hidden rather than the text
				// being emptied.
				m_runeEffect.transform.parent.gameObject.SetActive(value: false);
			}
		}
		if (m_health != null)
		{
			// A stat row shows only when the rune changes that stat, meaning its mod is not 1 or
			// its add is not 0. The row is the label's great-grandparent object.
			if (m_runeData.HpMod != 1f || m_runeData.HpAdd != 0f)
			{
				m_health.transform.parent.parent.parent.gameObject.SetActive(value: true);
				m_health.text = StatText(m_affectedUnitData.Health, m_runeData.HpMod, m_runeData.HpAdd, roundToInt: true);
			}
			else
			{
				m_health.transform.parent.parent.parent.gameObject.SetActive(value: false);
			}
		}
		if (m_damage != null)
		{
			if (m_runeData.DamageMod != 1f || m_runeData.DamageAdd != 0f)
			{
				m_damage.transform.parent.parent.parent.gameObject.SetActive(value: true);
				m_damage.text = StatText(m_affectedBulletData.Damage, m_runeData.DamageMod, m_runeData.DamageAdd, roundToInt: true);
			}
			else
			{
				m_damage.transform.parent.parent.parent.gameObject.SetActive(value: false);
			}
		}
		if (m_aps != null)
		{
			if (m_runeData.AttacksPerSecondMod != 1f || m_runeData.AttacksPerSecondAdd != 0f)
			{
				m_aps.transform.parent.parent.parent.gameObject.SetActive(value: true);
				// The gain is base * (mod + add) - base, shown
				// to three decimals; base 1, mod 1.5, add 0 gives "+0.500".
				m_aps.text = StatText(m_affectedUnitData.AttacksPerSecond, m_runeData.AttacksPerSecondMod, m_runeData.AttacksPerSecondAdd, roundToInt: false);
			}
			else
			{
				m_aps.transform.parent.parent.parent.gameObject.SetActive(value: false);
			}
		}
		if (m_armor != null)
		{
			if (m_runeData.ArmorMod != 1f || m_runeData.ArmorAdd != 0f)
			{
				m_armor.transform.parent.parent.parent.gameObject.SetActive(value: true);
				m_armor.text = StatText(m_affectedUnitData.Armor, m_runeData.ArmorMod, m_runeData.ArmorAdd, roundToInt: true);
			}
			else
			{
				m_armor.transform.parent.parent.parent.gameObject.SetActive(value: false);
			}
		}
		if (m_critical != null)
		{
			if (m_runeData.CriticalValueMul != 1f || m_runeData.CriticalValueAdd != 0f || m_runeData.CriticalChanceMul != 1f || m_runeData.CriticalChanceAdd != 0f)
			{
				m_critical.transform.parent.parent.parent.gameObject.SetActive(value: true);
				float criticalHitValueMul = m_affectedBulletData.CriticalHitValueMul;
				float criticalChance = m_affectedBulletData.CriticalChance;
				// These are the resulting values, not gains: a bullet multiplier of 2 with rune
				// mul 1.5 and add 0 gives "x3". The chance is formatted by
				// FactorToPercentageString.
				float resultMultiplier = m_runeData.CriticalValueMul * criticalHitValueMul + m_runeData.CriticalValueAdd;
				float resultChance = m_runeData.CriticalChanceMul * criticalChance + m_runeData.CriticalChanceAdd;
				m_critical.text = "<color=#8aff00>x" + Mathf.RoundToInt(resultMultiplier).ToString() + " " + LocalizationKit.Loc._("Rune_Info_Damage") + " (" + UIBehaviour.FactorToPercentageString(resultChance) + " " + LocalizationKit.Loc._("Rune_Info_Luck") + ")</color>";
			}
			else
			{
				m_critical.transform.parent.parent.parent.gameObject.SetActive(value: false);
			}
		}
		if (m_evade != null)
		{
			if (m_runeData.EvadeChanceMul != 1f || m_runeData.EvadeChanceAdd != 0f)
			{
				m_evade.transform.parent.parent.parent.gameObject.SetActive(value: true);
				// This is the resulting evade chance as a rounded percentage: unit chance 0.1, mul
				// 1 and add 0.05 give 0.15, shown as "+15%".
				float evadeChance = m_runeData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_runeData.EvadeChanceAdd;
				m_evade.text = "<color=#8aff00>+" + Mathf.RoundToInt(evadeChance * 100f).ToString() + "%</color>";
			}
			else
			{
				m_evade.transform.parent.parent.parent.gameObject.SetActive(value: false);
			}
		}
		return true;
	}
}
