/*
 * Shows a pop-up for a newly found rune: the first init parameter gives a rune entity id, which is
 * looked up together with its first-tier rune data, the unit it belongs to and that unit's bullet.
 * Initialize picks a chest animation from the second parameter and then calls FillValues, which
 * fills the labels and shows only the stat rows that the rune changes. Icons are spawned by
 * coroutines through the framework behaviour. Update later rebuilds one rune-builder child once
 * one becomes active, so Initialize must run before the first Update.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using Phoenix;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;
using DalviVan;
using GameFramework = DalviVan.GameFramework;
using LocalizationKit;

public class UIRuneDiscoveredPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	UI.Text m_runeName;

	[SerializeField]
	GameObject[] m_runeRarities;

	[SerializeField]
	UI.Text m_runeEffect;

	[SerializeField]
	UI.Text m_unitName;

	[SerializeField]
	GameObject m_unitIcon;

	[SerializeField]
	UI.Text m_unitLevel;

	[SerializeField]
	UI.Text m_health;

	[SerializeField]
	UI.Text m_damage;

	[SerializeField]
	UI.Text m_aps;

	[SerializeField]
	UI.Text m_armor;

	[SerializeField]
	UI.Text m_critical;

	[SerializeField]
	UI.Text m_evade;

	[SerializeField]
	GameObject m_criticalRoot;

	[SerializeField]
	GameObject m_unlockAtTier;

	[SerializeField]
	GameObject[] m_tiers;

	[SerializeField]
	UI.Button m_button;

	[SerializeField]
	AudioClip m_clickSound;

	// healing
	[SerializeField]
	GameObject m_damageImage;

	[SerializeField]
	GameObject m_healImage;

	[SerializeField]
	UI.Text m_damageHealLabel;

	[SerializeField]
	GameObject m_criticalMultiplierRoot;

	[SerializeField]
	UI.Text m_criticalMultiplier;

	[SerializeField]
	GameObject m_evadeReductionRoot;

	[SerializeField]
	UI.Text m_evadeReduction;

	[SerializeField]
	Transform m_specialIcon;

	[SerializeField]
	Vector2 m_noSpecialStatsAndIconOffset = new Vector2(0f, -70f);


	/// <summary>
	/// Lookups cached by Initialize and FillValues for the whole life of the pop-up.
	/// </summary>
	UnitData m_affectedUnitData;
	BulletData m_affectedBulletData;
	UnitEntityData m_affectedUnitEntityData;
	UnlockEntity m_affectedUnit;
	RuneEntityData m_runeEntity;
	RuneData m_runeData;
	
	int m_runeEntityId;

	UIRuneBuilderBehaviour[] m_runesToSetup;
	/// <summary>
	/// Set once a rune builder has been rebuilt, so that Update stops scanning.
	/// </summary>
	bool m_runeSetupDone = false;

	/// <summary>
	/// Parameters are [0] the rune entity id, [1] the source name and [2] a chest number used only
	/// for "runeLab". Returns false when the id does not parse or is negative. If an Animator is
	/// present, at least two parameters are needed.
	/// </summary>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);

		SetTitle("You discovered");
		SetBackgroundEnabled(false);
		SetTitleBarEnabled(false);
		SetBackButtonEnabled(false);
		SetCloseButtonEnabled(false);

		if (!int.TryParse(popUpInitParams[0], out m_runeEntityId) || m_runeEntityId < 0)
			return false;


		var gm = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		m_runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(m_runeEntityId);
		// Every stat bonus shown below comes from the rune's first tier only.
		m_runeData = PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tiers[0]);
		Animator anim = GetComponent<Animator>();
		if(anim != null)
		{
			if(popUpInitParams[1] == "victoryScreen")
			{
				anim.SetInteger("Chest", 1);

				if(m_button != null)
				{
					m_button.onClick.RemoveAllListeners();
					m_button.onClick.AddListener(OnVictoryScreenCollect);
				}
			}
			else if(popUpInitParams[1] == "runeLab")
				anim.SetInteger("Chest", int.Parse(popUpInitParams[2]));
			else if(popUpInitParams[1] == "pvpRewardsChest")
				anim.SetInteger("Chest", 1);
			else if(popUpInitParams[1] == "pvpRewardsRune")
				anim.SetBool("HideChest", true);
			else
				anim.SetInteger("Chest", (int)(m_runeEntity.Rarity) + 1);

			// The trigger fires after the integer or bool is set, so the transition it starts can
			// read that value.
			anim.SetTrigger("ActiveChest");
		}

		// Passing true also collects inactive children, so builders hidden now can still be
		// rebuilt in Update when they appear.
		m_runesToSetup = GetComponentsInChildren<UIRuneBuilderBehaviour>(true);

		return FillValues();
	}

	/// <summary>
	/// With no free squads, whether the list is null or empty, it goes to edit mode and clears all
	/// pop-ups. Otherwise it opens the free-squads pop-up. The click sound plays in both cases.
	/// </summary>
	public void OnVictoryScreenCollect()
	{
		var gm = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (gm.Player.FreeSquads == null || gm.Player.FreeSquads.UnitsCount == 0)
		{
			gm.CommandsManager.QueueCommandLine("g_switchMode edit");
			gm.CommandsManager.QueueCommandLine("g_popAllPopUps");
		}
		else
		{
			gm.CommandsManager.QueueCommandLine("g_pushPopUp freeSquads");
		}

		if(m_clickSound != null)
			UIBehaviour.Instance.PlaySound(m_clickSound);
	}

	/// <summary>
	/// Queues the same edit-mode commands as the empty-squad branch and also blacks the screen out.
	/// It does nothing if there is no game instance.
	/// </summary>
	void GoToEditMode()
	{
		var gm = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if (gm == null)
			return;

		gm.CommandsManager.QueueCommandLine("g_switchMode edit");
		gm.CommandsManager.QueueCommandLine("g_popAllPopUps");

		UIBlackoutBehaviour.ShowBlackNoDelay();
	}


	/// <summary>
	/// The add value is added to the multiplier, not to the stat. For example, base 100 with mod
	/// 1.2 and add 0.1 gives a total multiplier of 1.3, a change of 30 and the text "+30". With
	/// rounding off, base 1.5 and mod 1.1 give "+0.150".
	/// </summary>
	string StatText(float baseStat, float modVal, float addVal, bool roundToInt)
	{
		float totalMod = modVal + addVal;
		float totalStatsChange = baseStat*totalMod - baseStat;

		return "<color=#8aff00>+" + (roundToInt ? Mathf.RoundToInt(totalStatsChange).ToString() : totalStatsChange.ToString("F3")) + "</color>";
	}

	bool FillValues()
	{
		var gm = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		m_affectedUnit = gm.Player.GetUnitEntityByDatabaseID(m_runeEntity.UnitEntity);
		m_affectedUnitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_runeEntity.UnitEntity);
		// Levels is indexed from zero, so UnitLevel 1 reads Levels[0], and UnitLevel must be at
		// least 1.
		m_affectedUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_affectedUnitEntityData.Levels[m_runeEntity.UnitLevel - 1]);
		m_affectedBulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_affectedUnitData.Bullet);
		// Rarity markers are toggled only when more than two exist. The marker whose index equals
		// the rarity is shown and the others are hidden.
		if (m_runeRarities.Length > 2)
		{
			for (int i = 0; i < m_runeRarities.Length; ++i)
			{
				m_runeRarities[i].SetActive(i == (int)m_runeEntity.Rarity);
			}
		}
	
		if(m_unlockAtTier != null)
		{
			// The tier note appears only for EffectTier above 1, and tier 3 activates m_tiers[2].
			if(m_runeEntity.EffectTier > 1)
			{
				m_unlockAtTier.SetActive(true);

				if(m_tiers.Length > 2)
				{
					for(int i = 0; i < m_tiers.Length; ++i)
					{
						m_tiers[i].SetActive(i == m_runeEntity.EffectTier - 1);
					}
				}
			}
			else
			{
				m_unlockAtTier.SetActive(false);
			}
		}

		if (m_unitIcon != null)
		{
			// Old icons are removed before a new one is spawned. Destroy takes effect at the end
			// of the frame, so childCount stays stable during this loop.
			for (var i = 0; i < m_unitIcon.transform.childCount; ++i)
			{
				Destroy(m_unitIcon.transform.GetChild(i).gameObject);
			}
			
			if(PhoenixGame.UnitEntityManager.FindDataByID(m_affectedUnit.DatabaseID) != null && m_affectedUnitData.MainIconPath != null)
				StartCoroutine(SetupIconCoroutine(m_affectedUnitData.MainIconPath, m_unitIcon.transform));
		}

		if(m_unitName != null)
		{
			m_unitName.text = Loc._(m_affectedUnitEntityData.DisplayNameId);
		}
		if(m_unitLevel != null)
		{
			m_unitLevel.text = m_runeEntity.UnitLevel.ToString();
		}
		if(m_runeName != null)
		{
			m_runeName.text = Loc._("f" + m_runeEntity.DisplayNameID);
		}
		if(m_runeEffect != null && !string.IsNullOrEmpty(m_runeEntity.EffectNameId))
		{
			m_runeEffect.text = Loc._(m_runeEntity.EffectNameId);
		}
		if(m_runeEffect != null)
		{
			// The effect row follows SpecialBehaviour, whether or not its text was set above.
			m_runeEffect.transform.parent.gameObject.SetActive(m_runeEntity.SpecialBehaviour);
		}

		if(m_health != null)
		{
			// A row is shown only when the rune changes the stat, meaning mod is not 1 or add is
			// not 0. The object three parents above the label is the row that is toggled.
			if(m_runeData.HpMod != 1f || m_runeData.HpAdd != 0f)
			{
				m_health.transform.parent.parent.parent.gameObject.SetActive(true);

				m_health.text = StatText(m_affectedUnitData.Health, m_runeData.HpMod, m_runeData.HpAdd, true);
			}
			else
			{
				m_health.transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}
		if(m_damage != null)
		{
			if(m_runeData.DamageMod != 1f || m_runeData.DamageAdd != 0f)
			{
				m_damage.transform.parent.parent.parent.gameObject.SetActive(true);

				m_damage.text = StatText(m_affectedBulletData.Damage, m_runeData.DamageMod, m_runeData.DamageAdd, true);
			}
			else
			{
				m_damage.transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}
		if(m_aps != null)
		{
			if(m_runeData.AttacksPerSecondMod != 1f || m_runeData.AttacksPerSecondAdd != 0f)
			{
				m_aps.transform.parent.parent.parent.gameObject.SetActive(true);

				// Attacks per second is fractional, so it is not rounded and shows three decimals.
				m_aps.text = StatText(m_affectedUnitData.AttacksPerSecond, m_runeData.AttacksPerSecondMod, m_runeData.AttacksPerSecondAdd, false);
			}
			else
			{
				m_aps.transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}

		if(m_armor != null)
		{
			if(m_runeData.ArmorMod != 1f || m_runeData.ArmorAdd != 0f)
			{
				m_armor.transform.parent.parent.parent.gameObject.SetActive(true);

				m_armor.text = StatText(m_affectedUnitData.Armor, m_runeData.ArmorMod, m_runeData.ArmorAdd, true);
			}
			else
			{
				m_armor.transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}
		if(m_critical != null && m_criticalRoot != null)
		{
			if(m_runeData.CriticalValueMul != 1f || m_runeData.CriticalValueAdd != 0f || m_runeData.CriticalChanceMul != 1f || m_runeData.CriticalChanceAdd != 0f)
			{
				m_criticalRoot.SetActive(true);
				// Shows the final critical chance and multiplier, not the bonus.
				m_criticalMultiplierRoot.SetActive(true);

				float unitCriticalValueMul = m_affectedBulletData.CriticalHitValueMul;
				float unitCriticalChance = m_affectedBulletData.CriticalChance;

				// Here the add value is applied after multiplying the unit's own value. For
				// example, a crit chance of 0.1 with mul 1.5 and add 0.05 gives 0.2.
				float totalCriticalValueMul = m_runeData.CriticalValueMul * unitCriticalValueMul + m_runeData.CriticalValueAdd;
				float totalCriticalChance = m_runeData.CriticalChanceMul*unitCriticalChance + m_runeData.CriticalChanceAdd;

				m_critical.text = UIBehaviour.FactorToPercentageString(totalCriticalChance, false, true);
				m_criticalMultiplier.text = UIBehaviour.FactorToPercentageString(totalCriticalValueMul, true, true);
			}
			else
			{
				m_criticalRoot.SetActive(false);
				m_criticalMultiplierRoot.SetActive(false);
			}
		}
		if(m_evade != null)
		{
			if(m_runeData.EvadeChanceMul != 1f || m_runeData.EvadeChanceAdd != 0f)
			{
				m_evade.transform.parent.parent.parent.gameObject.SetActive(true);
				m_evadeReductionRoot.SetActive(true);

				float totalEvadeChance = m_runeData.EvadeChanceMul*m_affectedUnitData.EvadeChance + m_runeData.EvadeChanceAdd;
				float totalEvadeDamageFactor = (m_runeData.EvadeDamageFactorMul*m_affectedUnitData.EvadeDamageFactor + m_runeData.EvadeDamageFactorAdd);

				m_evade.text = UIBehaviour.FactorToPercentageString(totalEvadeChance, true, true);
				// The evade-reduction label shows one minus the damage factor, so a factor of 0.6
				// appears as a reduction of 0.4.
				m_evadeReduction.text = UIBehaviour.FactorToPercentageString(1f - totalEvadeDamageFactor, false, true);
			}
			else
			{
				m_evadeReductionRoot.SetActive(false);
				m_evade.transform.parent.parent.parent.gameObject.SetActive(false);
			}
		}
		if(m_runeEntity.SpecialBehaviour && m_specialIcon != null)
		{
			StartCoroutine(SetupIconCoroutine(m_runeEntity.EffectIconPath, m_specialIcon));
		}

		// The unit counts as a healer when StrongAgainst is None. If the entity data is null, the
		// comparison is false and the damage icon is shown.
		SetupHealing(m_affectedUnitEntityData?.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None);

		return true;
	}

	/// <summary>
	/// Runs every frame until one builder is active in the hierarchy. Only that first active
	/// builder is rebuilt, and afterwards the flag stops all further scanning.
	/// </summary>
	void Update()
	{
		if(m_runeSetupDone == false)
		{
			for(int i = 0; i < m_runesToSetup.Length; ++i)
			{
				if(m_runesToSetup[i].gameObject.activeInHierarchy)
				{
					m_runesToSetup[i].Rebuild(m_runeEntity);
					m_runeSetupDone = true;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Waits for the framework to create the prefab at assetPath as a child of iconContainer.
	/// </summary>
	IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
	{
		PhoenixGameFramworkBehavior gfb = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		yield return StartCoroutine(gfb.CreatePrefabCoroutine(assetPath, iconContainer));
	}

	/// <summary>
	/// Does nothing unless all three references are assigned. It then shows either the heal icon or
	/// the damage icon, with the matching localized label.
	/// </summary>
	void SetupHealing(bool isHealer)
	{
		if(m_damageImage == null || m_healImage == null || m_damageHealLabel == null)
			return;

		m_damageImage.SetActive(!isHealer);
		m_healImage.SetActive(isHealer);
		m_damageHealLabel.text = isHealer ? Loc._("Icon_Healing") : Loc._("Icon_Damage");
	}

	/// <summary>
	/// Always returns false. The victory-screen button closes the pop-up through its queued
	/// commands instead.
	/// </summary>
	public override bool CanBePopped()
	{
		return false;
	}
}
