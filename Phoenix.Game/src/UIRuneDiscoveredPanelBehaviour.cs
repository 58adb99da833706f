/*
 * Fills a panel describing a discovered rune: its 3D model and icon, rarity tint and marker,
 * effect tier and effect icon, and the stat changes the rune's first tier makes to the unit it
 * affects. Initialize is the entry point: it looks up the rune entity and its first-tier data,
 * rebuilds the visuals and tints, then calls FillValues. FillValues resolves the unit entity, the
 * unit data at the rune's unit level and that unit's bullet. It then shows or hides each stat row
 * depending on whether the rune changes that stat. Most rows are skipped when their UI references
 * are unset.
 */
using UnityEngine;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;
using UnityEngine.UI;
using System.Collections;

public class UIRuneDiscoveredPanelBehaviour : MonoBehaviour
{
    [SerializeField]
    Text m_runeName;
    [SerializeField]
    GameObject[] m_runeRarities;
    [SerializeField]
    Color m_commonColor = Color.green;
    [SerializeField]
    Color m_rareColor = Color.blue;
    [SerializeField]
    Color m_legendaryColor = Color.white;
    [SerializeField]
    Image m_background;
    [SerializeField]
    Image m_frame;
    [SerializeField]
    Image m_shine;
    [SerializeField]
    GameObject m_healthObject;
    [SerializeField]
    Text m_healthValue;
    [SerializeField]
    GameObject m_damageObject;
    [SerializeField]
    Text m_damageValue;
    [SerializeField]
    Text m_damageHealLabel;
    [SerializeField]
    GameObject m_damageImage;
    [SerializeField]
    GameObject m_healImage;
    [SerializeField]
    GameObject m_criticalObject;
    [SerializeField]
    Text m_criticalValue;
    [SerializeField]
    GameObject m_criticalMultiplicatorObject;
    [SerializeField]
    Text m_criticalMultiplicatorValue;
    [SerializeField]
    GameObject m_evasionObject;
    [SerializeField]
    Text m_evasionValue;
    [SerializeField]
    GameObject m_evasionMultiplierObject;
    [SerializeField]
    Text m_evasionMultiplierValue;
    [SerializeField]
    GameObject m_attackPerSecondObject;
    [SerializeField]
    Text m_attackPerSecondValue;
    [SerializeField]
    GameObject m_armorObject;
    [SerializeField]
    Text m_armorValue;
    [SerializeField]
    GameObject m_unlockAtTier;
    [SerializeField]
    GameObject[] m_tiers;
    [SerializeField]
    Text m_runeEffectName;
    [SerializeField]
    GameObject m_runeEffect;
    [SerializeField]
    GameObject m_noRuneEffect;
    [SerializeField]
    UIRuneBuilderBehaviour m_runeToSetup = null;
    [SerializeField]
    UIRuneIconBehaviour m_runeIconToSetup = null;

    RuneEntityData m_runeEntityData = null;
    RuneData m_runeData = null;
    UnitData m_affectedUnitData;
    BulletData m_affectedBulletData;
    UnitEntityData m_affectedUnitEntityData;
    UnlockEntity m_affectedUnit;

    /// <summary>
    /// The panel is shown before it is filled, and every stat comes from Tiers[0], the first tier
    /// only.
    /// </summary>
    public void Initialize(int runeEntityId)
    {
        this.gameObject.SetActive(true);
        
        m_runeEntityData = PhoenixGame.RuneEntityManager.FindDataByID(runeEntityId);
        m_runeData = PhoenixGame.RuneManager.FindDataByID(m_runeEntityData.Tiers[0]);
        m_runeToSetup.Rebuild(m_runeEntityData);
        m_runeIconToSetup.UpdateDefaultGraphics(m_runeEntityData, true, false, true);

        // Background, shine and frame all share the rarity colour.
        Color color = GetColorFromRarity((RuneRarity)m_runeEntityData.Rarity);
        m_background.color = color;
        m_shine.color = color;
        m_frame.color = color;

        FillValues();
    }

    public void HidePanel()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Any rarity outside the three cases falls back to white rather than a configured colour.
    /// </summary>
    Color GetColorFromRarity(RuneRarity rarity)
    {
        switch (rarity)
        {
            case RuneRarity.Common:
                return m_commonColor;
            case RuneRarity.Rare:
                return m_rareColor;
            case RuneRarity.Legendary:
                return m_legendaryColor;
            default:
                return Color.white;
        }
    }

    /// <summary>
    /// Does nothing unless all three references are set; otherwise it shows exactly one of the
    /// damage and heal images.
    /// </summary>
    void SetupHealing(bool isHealer)
    {
        if (m_damageImage == null || m_healImage == null || m_damageHealLabel == null) {
            return;
        }

        m_damageImage.SetActive(!isHealer);
        m_healImage.SetActive(isHealer);
        m_damageHealLabel.text = isHealer ? LocalizationKit.Loc.@_("Icon_Healing") : LocalizationKit.Loc.@_("Icon_Damage");
    }
    
    /// <summary>
    /// Reassigns the four m_affected fields on each call, so reopening the panel for another rune
    /// refreshes them; always returns true.
    /// </summary>
    bool FillValues()
    {
        PhoenixGame mainGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_affectedUnit = mainGameInstance.Player.GetUnitEntityByDatabaseID(m_runeEntityData.UnitEntity);
        m_affectedUnitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_runeEntityData.UnitEntity);
        // UnitLevel is 1-based: level 1 reads Levels[0].
        m_affectedUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_affectedUnitEntityData.Levels[m_runeEntityData.UnitLevel - 1]);
        m_affectedBulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_affectedUnitData.Bullet);


        // Only the marker whose index equals the rarity value stays active; arrays with 2 or fewer
        // entries are left untouched.
        if (m_runeRarities.Length > 2)
        {
            for (int i = 0; i < m_runeRarities.Length; ++i)
                m_runeRarities[i].SetActive(i == (int)m_runeEntityData.Rarity);
        }
        

        if (m_unlockAtTier != null)
        {
            // EffectTier is 1-based against 0-based markers: EffectTier 3 activates m_tiers[2].
            // Tier 1 or lower hides the unlock note entirely.
            if (m_runeEntityData.EffectTier > 1)
            {
                m_unlockAtTier.SetActive(true);

                if (m_tiers.Length >2)
                {      
                    for (int i = 0; i < m_tiers.Length; ++i)
                    {
                        m_tiers[i].SetActive(i == m_runeEntityData.EffectTier-1);
                    }
                }
            }
            else
            {
                m_unlockAtTier.SetActive(false);
            }
        }

        if (m_runeName != null)
        {
            m_runeName.text = LocalizationKit.Loc.@_(m_runeEntityData.DisplayNameID);
        }

        if (m_runeEffectName != null && !string.IsNullOrEmpty(m_runeEntityData.EffectNameId))
        {
            m_runeEffectName.text = LocalizationKit.Loc.@_(m_runeEntityData.EffectNameId);
        }
        if (m_runeEntityData.SpecialBehaviour && m_runeEffect != null)
        {
            // The placeholder image is disabled, and the effect icon prefab is loaded into the
            // same container in its place.
            Transform iconContainer = m_runeEffect.transform.FindChild("EffectImage");
            if (iconContainer != null)
            {
                var noTexture = iconContainer.GetComponent<Image>();
                if (noTexture != null) noTexture.enabled = false;

                StartCoroutine(SetupIconCoroutine(m_runeEntityData.EffectIconPath, iconContainer));
            }
        }

        if (m_runeEffect != null)
        {
            m_runeEffect.SetActive(m_runeEntityData.SpecialBehaviour);
        }

        if (m_noRuneEffect != null)
        {
            m_noRuneEffect.SetActive(!m_runeEntityData.SpecialBehaviour);
        }


        // A row shows only when the rune departs from modifier 1 and add 0, and it displays the
        // change, not the new total.
        if(m_healthObject != null && m_healthValue != null) {
            if (m_runeData.HpMod != 1 || m_runeData.HpAdd != 0) {
                m_healthObject.SetActive(true);
                m_healthValue.text = StatText(m_affectedUnitData.Health, m_runeData.HpMod, m_runeData.HpAdd, true);
            } else {
                m_healthObject.SetActive(false);
            }
        }

        if (m_damageObject != null && m_damageValue != null) {
            if (m_runeData.DamageMod != 1 || m_runeData.DamageAdd != 0) {
                m_damageObject.SetActive(true);
                m_damageValue.text = StatText(m_affectedBulletData.Damage, m_runeData.DamageMod, m_runeData.DamageAdd, true);
            } else {
                m_damageObject.SetActive(false);
            }
        }

        if (m_attackPerSecondObject != null && m_attackPerSecondValue != null) {
            // Attacks per second and the critical and evasion stats use a multiplier whose neutral
            // value is 1. Health, damage and armour use the same neutral values.
            if (m_runeData.AttacksPerSecondMod != 1 || m_runeData.AttacksPerSecondAdd != 0) {
                m_attackPerSecondObject.SetActive(true);
                m_attackPerSecondValue.text = StatText(m_affectedUnitData.AttacksPerSecond, m_runeData.AttacksPerSecondMod, m_runeData.AttacksPerSecondAdd, false);
            } else {
                m_attackPerSecondObject.SetActive(false);
            }
        }

        if (m_armorObject != null && m_armorValue != null) {
            if (m_runeData.ArmorMod != 1 || m_runeData.ArmorAdd != 0) {
                m_armorObject.SetActive(true);
                m_armorValue.text = StatText(m_affectedUnitData.Armor, m_runeData.ArmorMod, m_runeData.ArmorAdd, true);
            } else {
                m_armorObject.SetActive(false);
            }
        }

        if (m_criticalObject != null && m_criticalMultiplicatorObject != null && m_criticalMultiplicatorValue != null && m_criticalValue != null) {
            // Visibility depends on the critical damage and chance factors.
            if (m_runeData.CriticalValueMul != 1 || m_runeData.CriticalValueAdd != 0 || m_runeData.CriticalChanceMul != 1 || m_runeData.CriticalChanceAdd != 0) {
                m_criticalObject.SetActive(true);
                m_criticalMultiplicatorObject.SetActive(true);

                // Unlike the rows above, critical and evasion show resulting values: chance as a
                // percentage, multiplier prefixed with x. For example, base multiplier 2 with Mul
                // 1 and Add 0.5 shows x2.5.
                float curriticalMultiplier = m_affectedBulletData.CriticalHitValueMul;
                float criticalChance = m_affectedBulletData.CriticalChance;
                float criticalMultiplierIncrease = m_runeData.CriticalValueMul * curriticalMultiplier + m_runeData.CriticalValueAdd;
                float criticalChanceIncrease = m_runeData.CriticalChanceMul * criticalChance + m_runeData.CriticalChanceAdd;
                m_criticalValue.text = UIBehaviour.FactorToPercentageString(criticalChanceIncrease, true, true);
                m_criticalMultiplicatorValue.text = "x" + criticalMultiplierIncrease;
            }
			else {
				m_criticalObject.SetActive(false);
				m_criticalMultiplicatorObject.SetActive(false);
			}
        }

        if (m_evasionMultiplierObject != null && m_evasionMultiplierValue != null && m_evasionObject != null && m_evasionValue != null) {
            if (m_runeData.EvadeChanceMul != 1 || m_runeData.EvadeChanceAdd != 0) {
                m_evasionObject.SetActive(true);
                m_evasionMultiplierObject.SetActive(true);

                // Evade chance and damage factor each apply Mul to the unit's base value and then
                // add Add, as the critical values do.
                float evadeChance = m_runeData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_runeData.EvadeChanceAdd;
                float evadeDamageIncrease = m_runeData.EvadeDamageFactorMul * m_affectedUnitData.EvadeDamageFactor + m_runeData.EvadeDamageFactorAdd;
                m_evasionValue.text = UIBehaviour.FactorToPercentageString(evadeChance, true, true);
                m_evasionMultiplierValue.text = "x" + evadeDamageIncrease;
            }
			else {
				m_evasionObject.SetActive(false);
				m_evasionMultiplierObject.SetActive(false);
			}
        }

		// The unit counts as a healer when StrongAgainst is None; if the unit entity data is null,
		// the lifted comparison is false and the damage label is used.
		SetupHealing(m_affectedUnitEntityData?.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None);
		
        return true;
    }

    /// <summary>
    /// Computes base * (mod + add) - base, the change the rune makes, with add applied to the
    /// multiplier rather than to the stat. Example: base 100, mod 1.2, add 0 gives 20; attacks per
    /// second 1.5 with mod 1.1 gives 0.150 at three decimals.
    /// </summary>
    string StatText(float baseStat, float modVal, float addVal, bool roundToInt)
    {
        float val = modVal + addVal;
        float res = (baseStat * val) - baseStat;
        return roundToInt ? Mathf.RoundToInt(res).ToString() : res.ToString("F3");
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so removing children while iterating the
    /// transform is allowed. No result object is passed, so this code keeps no reference to the new
    /// icon.
    /// </summary>
    IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        PhoenixGameFramworkBehavior fwb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        // Icons loaded by earlier openings are removed from the container before the new one loads.
        foreach (Transform child in iconContainer)
            Destroy(child.gameObject);
        yield return StartCoroutine(fwb.CreatePrefabCoroutine(assetPath, iconContainer, null));
    }
}
