/*
 * Plays the reveal for a rune after it gains XP. Initialize reads the rune's inventory id and the
 * XP gained, and loads two sets of rune data: the tier held before the gain and data interpolated
 * at the current XP. It then builds the rune visuals and saves each tier image's color. FillValues
 * adds the max tier and the affected unit and bullet data, fills one comparison bar per modified
 * stat, and starts FillXPBar. That coroutine counts the XP up over m_xpBarFillTime seconds, and on
 * each tier change it recolors tiers, fires "TierNUnlocked" animator triggers and sends an
 * analytics event.
 */
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIRuneEnhanceAnimationPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Duration in seconds of the XP count-up in FillXPBar.
    /// </summary>
    [SerializeField]
    private float m_xpBarFillTime = 3f;

    [SerializeField]
    private Text m_xpSliderText;

    [SerializeField]
    private Slider m_xpSlider;

    [SerializeField]
    private Text m_runeName;

    [SerializeField]
    private GameObject[] m_runeRarities;

    [SerializeField]
    private Text m_runeEffect;

    [SerializeField]
    private Transform m_runeIconPlace;

    [SerializeField]
    private GameObject m_runeAnimation;

    [SerializeField]
    private GameObject m_runeDisplayIconPrefab;

    [SerializeField]
    private Text m_healthText;

    [SerializeField]
    private Text m_damageText;

    [SerializeField]
    private Text m_criticalText;

    [SerializeField]
    private Text m_evadeText;

    [SerializeField]
    private Text m_armorText;

    [SerializeField]
    private Text m_apsText;

    [SerializeField]
    private Slider m_upgradeHpSlider;

    [SerializeField]
    private Slider m_upgradeDamageSlider;

    [SerializeField]
    private Slider m_upgradeCriticalSlider;

    [SerializeField]
    private Slider m_upgradeEvadeSlider;

    [SerializeField]
    private Slider m_upgradeArmorSlider;

    [SerializeField]
    private Slider m_upgradeApsSlider;

    [SerializeField]
    private GameObject[] m_tiers;

    [SerializeField]
    private GameObject m_enhancedTitle;

    [SerializeField]
    private GameObject m_tierUnlockedTitle;

    [SerializeField]
    private GameObject m_enhancedRune;

    [SerializeField]
    private AudioSource m_audioSource;

    [SerializeField]
    private GameObject m_damageImage;

    [SerializeField]
    private GameObject m_healImage;

    [SerializeField]
    private Text m_damageHealLabel;

    /// <summary>
    /// Original color of each tier image, saved in Initialize before any recoloring, so
    /// UpdateTierColors can restore tiers above the reached one.
    /// </summary>
    private List<Color> m_tierColors = new List<Color>();
    /// <summary>
    /// Only checked for null in FillValues; a missing Tier01 entry aborts the popup.
    /// </summary>
    private RuneData m_minRuneData;

    /// <summary>
    /// Tier data for the XP held before this gain, i.e. m_oldXp; stat rows show it as the "before"
    /// value.
    /// </summary>
    private RuneData m_baseRuneData;

    /// <summary>
    /// Rune data interpolated at the rune's current XP; stat rows show it as the upgraded value.
    /// </summary>
    private RuneData m_lerpedRuneData;

    /// <summary>
    /// Data of the highest tier; it sets the XP bar's maximum and the far end of every stat bar.
    /// </summary>
    private RuneData m_maxRuneData;

    private RuneEntityData m_runeEntity;

    private Rune m_rune;

    private int m_runeInvId;

    /// <summary>
    /// XP before the gain, derived as the rune's current XP minus the gained amount from the second
    /// init param.
    /// </summary>
    private int m_oldXp;

    private int m_newXp;

    private global::Phoenix.UnitData m_affectedUnitData;

    private BulletData m_affectedBulletData;

    private global::Phoenix.UnitEntityData m_affectedUnitEntityData;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);
        // The first param must parse to a non-negative inventory id, otherwise the popup refuses
        // to open.
        if (popUpInitParams.Length == 0 || !int.TryParse(popUpInitParams[0], out m_runeInvId) || m_runeInvId < 0)
        {
            return false;
        }
        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        if (m_audioSource != null && UIBehaviour.Instance != null)
        {
            m_audioSource.outputAudioMixerGroup = UIBehaviour.Instance.GetUIAudioGroup();
            m_audioSource.Play();
        }
        if (m_runeAnimation != null)
        {
            Animator runeAnimator = m_runeAnimation.GetComponent<Animator>();
            if (runeAnimator != null)
            {
                // The "Animation" integer is set here and the "ChestOpen" trigger only after the
                // icon is created further down.
                runeAnimator.SetInteger("Animation", 2);
            }
        }
        // The second param is the XP gained; if it is missing, failure is reported only after the
        // audio and animator have already started.
        int xpGained = 0;
        if (popUpInitParams.Length < 2 || !int.TryParse(popUpInitParams[1], out xpGained))
        {
            return false;
        }
        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null || gameInstance.Player == null)
        {
            return false;
        }
        m_rune = gameInstance.Player.GetRuneByInventoryId(m_runeInvId);
        m_runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(m_rune.DatabaseID);
        // The tier index comes from the XP before the gain, e.g. current Xp 400 and xpGained 300
        // look up the tier holding 100 XP, then map that index through Tiers to a RuneData id.
        m_baseRuneData = PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tiers[m_runeEntity.GetTierForXp(m_rune.Xp - xpGained, PhoenixGame.RuneManager)]);
        m_lerpedRuneData = m_runeEntity.GetLerpedRuneData(m_rune.Xp, PhoenixGame.RuneManager);
        m_oldXp = m_rune.Xp - xpGained;
        m_newXp = m_rune.Xp;
        if (m_enhancedRune != null)
        {
            m_enhancedRune.SetActive(value: true);
            // Inactive children are included so builders under hidden sub-objects are rebuilt for
            // this rune as well.
            UIRuneBuilderBehaviour[] runeBuilders = m_enhancedRune.GetComponentsInChildren<UIRuneBuilderBehaviour>(includeInactive: true);
            foreach (UIRuneBuilderBehaviour runeBuilder in runeBuilders)
            {
                runeBuilder.Rebuild(m_runeInvId);
            }
        }
        UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runeIconPlace.transform, m_runeInvId, m_runeDisplayIconPrefab, m_runeEntity);
        if (m_runeAnimation != null)
        {
            Animator runeAnimator = m_runeAnimation.GetComponent<Animator>();
            if (runeAnimator != null)
            {
                runeAnimator.SetTrigger("ChestOpen");
            }
        }
        // Colors are appended in tier order; UpdateTierColors reads m_tierColors[i] with the same
        // index as m_tiers, which lines up only when every tier has an Image.
        for (int j = 0; j < m_tiers.Length; j++)
        {
            Image tierImage = m_tiers[j].GetComponent<Image>();
            if (tierImage != null)
            {
                m_tierColors.Add(tierImage.color);
            }
        }
        return FillValues();
    }

    /// <summary>
    /// Paints every tier up to and including the one for m_newXp green and resets the rest to their
    /// saved colors. Because it uses the final XP rather than the XP being shown, the first tier
    /// change during the count-up already paints all tiers the rune will reach. It does nothing
    /// with two or fewer tier objects.
    /// </summary>
    private void UpdateTierColors()
    {
        if (m_tiers.Length > 2)
        {
            int newTier = m_runeEntity.GetTierForXp(m_newXp, PhoenixGame.RuneManager);
            for (int i = 0; i < m_tiers.Length; i++)
            {
                Image tierImage = m_tiers[i].GetComponent<Image>();
                if (tierImage != null)
                {
                    if (i <= newTier)
                    {
                        tierImage.color = Color.green;
                    }
                    else
                    {
                        tierImage.color = m_tierColors[i];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false when the max-tier or Tier01 data is missing. Otherwise it fills the XP bar,
    /// every stat row, the rarity, the name, the effect and the damage/heal icon, and returns true.
    /// m_runeEntity, m_rune, m_oldXp and m_newXp must already be set by Initialize.
    /// </summary>
    private bool FillValues()
    {
        PhoenixGame gameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_maxRuneData = m_runeEntity.GetMaxRune(PhoenixGame.RuneManager);
        if (m_maxRuneData == null)
        {
            return false;
        }
        m_minRuneData = PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tier01);
        if (m_minRuneData == null)
        {
            return false;
        }
        m_affectedUnitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_runeEntity.UnitEntity);
        // Levels is indexed with UnitLevel - 1, so UnitLevel counts from 1.
        m_affectedUnitData = PhoenixGame.UnitsDataManager.FindDataByID(m_affectedUnitEntityData.Levels[m_runeEntity.UnitLevel - 1]);
        m_affectedBulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_affectedUnitData.Bullet);
        UpdateTierColors();
        if (m_xpSlider != null)
        {
            m_xpSlider.minValue = 0f;
            // The bar's range ends at the XP needed for the top tier, so a full bar means the max
            // tier.
            m_xpSlider.maxValue = m_maxRuneData.MinXp;
            m_xpSlider.value = 0f;
        }
        if (m_xpSliderText != null)
        {
            m_xpSliderText.text = "0XP";
        }
        // StartCoroutine runs FillXPBar right away until its first yield, so the bar already shows
        // the old XP here. Later frames of the coroutine keep writing the slider value and text
        // after this method returns.
        StartCoroutine(FillXPBar(m_oldXp, m_newXp));
        RuneData runeData = null;
        // The flag is raised only while the temporary Rune is built with the new XP, and it is
        // lowered before the data lookup.
        ServerSecurityCheck.IsExecutingOnServer = true;
        Rune rune = new Rune();
        rune.Xp = m_newXp;
        rune.DatabaseID = m_rune.DatabaseID;
        rune.InventoryID = m_rune.InventoryID;
        ServerSecurityCheck.IsExecutingOnServer = false;
        // This lookup also replaces m_runeEntity through its out parameter, and the rest of the
        // method uses that value.
        if (!gameInstance.Player.GetRuneDatasFromRune(rune, out m_runeEntity, out runeData))
        {
            return false;
        }
        if (m_xpSlider != null)
        {
            UIBehaviour.SetupUpgradeBar(m_xpSlider, 0f, m_rune.Xp, m_newXp, m_maxRuneData.MinXp);
            // Below the top tier the text shows the new XP; at the top tier the bar is forced full
            // and shows the rune's own XP.
            if (m_runeEntity.MaxTiers > m_runeEntity.GetTierForXp(m_newXp, PhoenixGame.RuneManager))
            {
                if (m_xpSliderText != null)
                {
                    m_xpSliderText.text = m_newXp.ToString() + "XP";
                }
            }
            else
            {
                m_xpSlider.minValue = 0f;
                m_xpSlider.maxValue = 1f;
                m_xpSlider.value = 1f;
                if (m_xpSliderText != null)
                {
                    m_xpSliderText.text = m_rune.Xp.ToString() + "XP";
                }
            }
        }
        // A row is shown when either the current or the max data changes the stat, meaning a Mod
        // other than 1 or an Add other than 0; otherwise the row's grandparent is hidden.
        if (m_lerpedRuneData.HpMod != 1f || m_lerpedRuneData.HpAdd != 0f || m_maxRuneData.HpMod != 1f || m_maxRuneData.HpAdd != 0f)
        {
            m_upgradeHpSlider.transform.parent.parent.gameObject.SetActive(value: true);
            // Each value is Mod * unit stat + Add. Health and damage are then shown as bonuses
            // over the unit's base stat: with Health 100, current 1.2/5 gives 125 and a bonus of
            // 25, base 1.1/0 gives 10, and max 1.5/10 gives 60.
            float upgradedHealth = m_lerpedRuneData.HpMod * m_affectedUnitData.Health + m_lerpedRuneData.HpAdd;
            float maxHealth = m_maxRuneData.HpMod * m_affectedUnitData.Health + m_maxRuneData.HpAdd;
            float baseHealth = m_baseRuneData.HpMod * m_affectedUnitData.Health + m_baseRuneData.HpAdd;
            int upgradedValue = Mathf.RoundToInt(upgradedHealth - m_affectedUnitData.Health);
            int baseValue = Mathf.RoundToInt(baseHealth - m_affectedUnitData.Health);
            int maxValue = Mathf.RoundToInt(maxHealth - m_affectedUnitData.Health);
            if (m_healthText != null)
            {
                UIBehaviour.UpdateFieldValues(m_healthText, true, upgradedValue, baseValue);
            }
            UIBehaviour.SetupUpgradeBar(m_upgradeHpSlider, 0f, upgradedValue, baseValue, maxValue);
        }
        else
        {
            m_upgradeHpSlider.transform.parent.parent.gameObject.SetActive(value: false);
        }
        if (m_lerpedRuneData.DamageMod != 1f || m_lerpedRuneData.DamageAdd != 0f || m_maxRuneData.DamageMod != 1f || m_maxRuneData.DamageAdd != 0f)
        {
            m_upgradeDamageSlider.transform.parent.parent.gameObject.SetActive(value: true);
            float upgradedDamage = m_lerpedRuneData.DamageMod * m_affectedBulletData.Damage + m_lerpedRuneData.DamageAdd;
            float maxDamage = m_maxRuneData.DamageMod * m_affectedBulletData.Damage + m_maxRuneData.DamageAdd;
            float baseDamage = m_baseRuneData.DamageMod * m_affectedBulletData.Damage + m_baseRuneData.DamageAdd;
            int upgradedValue = Mathf.RoundToInt(upgradedDamage - m_affectedBulletData.Damage);
            int baseValue = Mathf.RoundToInt(baseDamage - m_affectedBulletData.Damage);
            int maxValue = Mathf.RoundToInt(maxDamage - m_affectedBulletData.Damage);
            if (m_damageText != null)
            {
                UIBehaviour.UpdateFieldValues(m_damageText, true, upgradedValue, baseValue);
            }
            UIBehaviour.SetupUpgradeBar(m_upgradeDamageSlider, 0f, upgradedValue, baseValue, maxValue);
        }
        else
        {
            m_upgradeDamageSlider.transform.parent.parent.gameObject.SetActive(value: false);
        }
        if (m_lerpedRuneData.AttacksPerSecondMod != 1f || m_lerpedRuneData.AttacksPerSecondAdd != 0f || m_maxRuneData.AttacksPerSecondMod != 1f || m_maxRuneData.AttacksPerSecondAdd != 0f)
        {
            m_upgradeApsSlider.transform.parent.parent.gameObject.SetActive(value: true);
            // Unlike health and damage, attacks per second and armor are passed as full stat
            // values, not as bonuses over the unit's base.
            float upgradedAps = m_lerpedRuneData.AttacksPerSecondMod * m_affectedUnitData.AttacksPerSecond + m_lerpedRuneData.AttacksPerSecondAdd;
            float maxAps = m_maxRuneData.AttacksPerSecondMod * m_affectedUnitData.AttacksPerSecond + m_maxRuneData.AttacksPerSecondAdd;
            float baseAps = m_baseRuneData.AttacksPerSecondMod * m_affectedUnitData.AttacksPerSecond + m_baseRuneData.AttacksPerSecondAdd;
            if (m_apsText != null)
            {
                UIBehaviour.UpdateFieldValues(m_apsText, true, upgradedAps, baseAps);
            }
            UIBehaviour.SetupUpgradeBar(m_upgradeApsSlider, 0f, upgradedAps, baseAps, maxAps);
        }
        else
        {
            m_upgradeApsSlider.transform.parent.parent.gameObject.SetActive(value: false);
        }
        if (m_lerpedRuneData.ArmorMod != 1f || m_lerpedRuneData.ArmorAdd != 0f || m_maxRuneData.ArmorMod != 1f || m_maxRuneData.ArmorAdd != 0f)
        {
            m_upgradeArmorSlider.transform.parent.parent.gameObject.SetActive(value: true);
            float upgradedArmor = m_lerpedRuneData.ArmorMod * m_affectedUnitData.Armor + m_lerpedRuneData.ArmorAdd;
            float maxArmor = m_maxRuneData.ArmorMod * m_affectedUnitData.Armor + m_maxRuneData.ArmorAdd;
            float baseArmor = m_baseRuneData.ArmorMod * m_affectedUnitData.Armor + m_baseRuneData.ArmorAdd;
            if (m_armorText != null)
            {
                // Armor is rounded only for the text; the bar gets the unrounded floats.
                UIBehaviour.UpdateFieldValues(m_armorText, true, Mathf.RoundToInt(upgradedArmor), Mathf.RoundToInt(baseArmor));
            }
            UIBehaviour.SetupUpgradeBar(m_upgradeArmorSlider, 0f, upgradedArmor, baseArmor, maxArmor);
        }
        else
        {
            m_upgradeArmorSlider.transform.parent.parent.gameObject.SetActive(value: false);
        }
        if (m_lerpedRuneData.EvadeChanceMul != 1f || m_lerpedRuneData.EvadeChanceAdd != 0f || m_maxRuneData.EvadeChanceMul != 1f || m_maxRuneData.EvadeChanceAdd != 0f)
        {
            // The evade and critical rows toggle their direct parent, while the other stats toggle
            // the grandparent.
            m_upgradeEvadeSlider.transform.parent.gameObject.SetActive(value: true);
            float upgradedEvade = m_lerpedRuneData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_lerpedRuneData.EvadeChanceAdd;
            float maxEvade = m_maxRuneData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_maxRuneData.EvadeChanceAdd;
            float baseEvade = m_baseRuneData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_baseRuneData.EvadeChanceAdd;
            if (m_evadeText != null)
            {
                UIBehaviour.UpdateFieldValues(m_evadeText, true, upgradedEvade, baseEvade);
            }
            UIBehaviour.SetupUpgradeBar(m_upgradeEvadeSlider, 0f, upgradedEvade, baseEvade, maxEvade);
        }
        else
        {
            m_upgradeEvadeSlider.transform.parent.gameObject.SetActive(value: false);
        }
        // The critical row covers both the crit multiplier and the crit chance, and it is shown
        // when either of them is modified.
        if (m_lerpedRuneData.CriticalValueMul != 1f || m_lerpedRuneData.CriticalValueAdd != 0f || m_maxRuneData.CriticalValueMul != 1f || m_maxRuneData.CriticalValueAdd != 0f ||
            m_lerpedRuneData.CriticalChanceMul != 1f || m_lerpedRuneData.CriticalChanceAdd != 0f || m_maxRuneData.CriticalChanceMul != 1f || m_maxRuneData.CriticalChanceAdd != 0f)
        {
            m_upgradeCriticalSlider.transform.parent.gameObject.SetActive(value: true);
            // maxCritValue is the max multiplier, baseCritValue the base tier's and upgradedCritValue
            // the current one; baseCritChance and upgradedCritChance are the base and current crit
            // chance.
            float maxCritValue = m_maxRuneData.CriticalValueMul * m_affectedBulletData.CriticalHitValueMul + m_maxRuneData.CriticalValueAdd;
            float baseCritValue = m_baseRuneData.CriticalValueMul * m_affectedBulletData.CriticalHitValueMul + m_baseRuneData.CriticalValueAdd;
            float upgradedCritValue = m_lerpedRuneData.CriticalValueMul * m_affectedBulletData.CriticalHitValueMul + m_lerpedRuneData.CriticalValueAdd;
            float baseCritChance = m_baseRuneData.CriticalChanceMul * m_affectedBulletData.CriticalChance + m_baseRuneData.CriticalChanceAdd;
            float upgradedCritChance = m_lerpedRuneData.CriticalChanceMul * m_affectedBulletData.CriticalChance + m_lerpedRuneData.CriticalChanceAdd;
            // The bar tracks only the crit multiplier; the chance appears only in the text.
            UIBehaviour.SetupUpgradeBar(m_upgradeCriticalSlider, 0f, upgradedCritValue, baseCritValue, maxCritValue);
            if (m_criticalText != null)
            {
                // The text reads "x" and the current multiplier, with the base-minus-current
                // difference in green only when positive, then the chance as a percentage (0.15
                // becomes "15"), then the localized "Rune_Info_Luck" label inside parentheses.
                m_criticalText.text = "x" + upgradedCritValue.ToString();
                if (baseCritValue - upgradedCritValue > 0f)
                {
                    m_criticalText.text += " <color=#8aff00> +" + (baseCritValue - upgradedCritValue).ToString() + "</color>";
                }
                m_criticalText.text += " (" + (upgradedCritChance * 100f).ToString() + "%";
                if (baseCritChance - upgradedCritChance > 0f)
                {
                    m_criticalText.text += " <color=#8aff00>" + UIBehaviour.FactorToPercentageString(baseCritChance - upgradedCritChance) + "</color>";
                }
                m_criticalText.text += " " + Loc._("Rune_Info_Luck") + ")";
            }
        }
        else
        {
            m_upgradeCriticalSlider.transform.parent.gameObject.SetActive(value: false);
        }
        // Only the object whose index equals the rarity's integer value stays active, and only
        // when there are more than two rarity objects.
        if (m_runeRarities.Length > 2)
        {
            for (int i = 0; i < m_runeRarities.Length; i++)
            {
                m_runeRarities[i].SetActive(i == (int)m_runeEntity.Rarity);
            }
        }
        if (m_runeName != null)
        {
            m_runeName.text = Loc._(m_runeEntity.DisplayNameID);
        }
        if (m_runeEffect != null)
        {
            // The effect row is kept when the entity has a description id, and the text put there
            // is the effect's name; with no description id the row's parent is hidden.
            if (!string.IsNullOrEmpty(m_runeEntity.EffectDescriptionId))
            {
                m_runeEffect.text = Loc._(m_runeEntity.EffectNameId);
            }
            else
            {
                m_runeEffect.transform.parent.gameObject.SetActive(value: false);
            }
        }
        // A unit whose StrongAgainst is None gets the healing icon and label; any other value gets
        // damage.
        SetupHealing(m_affectedUnitEntityData?.StrongAgainst == global::Phoenix.UnitEntityData.WeakStrongAgainstType.None);
        return true;
    }

    /// <summary>
    /// Moves the displayed XP linearly from startValue to endValue over m_xpBarFillTime, one step
    /// per frame. For 100 to 400 over 3 s, at 1.5 s it shows 100 + round(0.5 * 300) = 250. It stops
    /// at once if the slider or its text is unassigned.
    /// </summary>
    private IEnumerator FillXPBar(int startValue, int endValue)
    {
        if (m_xpSlider == null || m_xpSliderText == null)
        {
            yield break;
        }
        Transform xpBar = m_xpSlider.transform.FindChild("Fill Area/Fill");
        int valueDiff = endValue - startValue;
        float fillTime = m_xpBarFillTime;
        float startTime = Time.time;
        Animator animator = GetComponent<Animator>();
        // The tier of the start XP is the baseline, so a trigger fires only when the shown XP
        // crosses into another tier. "Tier0Unlocked" is always fired first.
        int currentTier = m_runeEntity.GetTierForXp(startValue, PhoenixGame.RuneManager);
        if (animator != null)
        {
            animator.SetTrigger("Tier0Unlocked");
        }
        while (Time.time - startTime < fillTime)
        {
            float elapsedTimeNorm = (Time.time - startTime) / fillTime;
            // Clamped so the shown XP never drops below 0.
            int shownXp = Mathf.Max(0, startValue + Mathf.RoundToInt(elapsedTimeNorm * valueDiff));
            int shownTier = m_runeEntity.GetTierForXp(shownXp, PhoenixGame.RuneManager);
            if (shownTier != currentTier)
            {
                UpdateTierColors();
                currentTier = shownTier;
                NotifyTierReached(shownTier);
                if (animator != null)
                {
                    // Trigger names are built from the tier index, e.g. tier 2 gives
                    // "Tier2Unlocked".
                    animator.SetTrigger("Tier" + shownTier + "Unlocked");
                }
            }
            m_xpSlider.value = shownXp;
            m_xpSliderText.text = shownXp + "XP";
            if (xpBar != null)
            {
                xpBar.gameObject.SetActive(value: true);
            }
            yield return new WaitForEndOfFrame();
        }
        // The loop can end before the shown XP reaches endValue, for example at 98% of the time,
        // so the final tier is checked once more to avoid missing its change.
        int endTier = m_runeEntity.GetTierForXp(endValue, PhoenixGame.RuneManager);
        if (endTier != currentTier)
        {
            UpdateTierColors();
            currentTier = endTier;
            NotifyTierReached(endTier);
            if (animator != null)
            {
                animator.SetTrigger("Tier" + endTier + "Unlocked");
            }
        }
        // The final value comes from m_newXp rather than endValue; both are the same here because
        // FillValues passes m_newXp in.
        m_xpSlider.value = m_newXp;
        m_xpSliderText.text = m_newXp + "XP";
    }

    private void NotifyTierReached(int tier)
    {
        // The tier is reported one-based, so index 0 is sent as 1.
        GameBase.Analytics.SendEvent("runeTierReached", GameBase.Analytics.CreateData().AddParam("runeTier", tier + 1).AddParam("troopType", m_affectedUnitEntityData.Name)
            .AddParam("troopLevel", m_runeEntity.UnitLevel)
            .AddParam("runeRarity", m_runeEntity.Rarity.ToString()));
    }

    private void SetupHealing(bool isHealer)
    {
        // The icons and label change only when all three references are assigned.
        if (!(m_damageImage == null) && !(m_healImage == null) && !(m_damageHealLabel == null))
        {
            m_damageImage.SetActive(!isHealer);
            m_healImage.SetActive(isHealer);
            m_damageHealLabel.text = (isHealer ? Loc._("Icon_Healing") : Loc._("Icon_Damage"));
        }
    }
}
