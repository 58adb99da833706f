/*
 * Lets the player pick an amount of the Soft3 resource to feed into one rune, chosen by inventory
 * id, and previews the XP and stat gains before the boost command is queued. Initialize resolves
 * the rune and its data, subscribes to the game's RuneBoosted event and runs FillValues, which
 * RefreshValues re-runs to update the view. FillValues sizes the dust slider, wires the boost
 * button, picks the stat panel through SetupBaseStatBars, then builds a preview rune at the chosen
 * XP and compares its stats with the current and top-tier stats against the affected unit's base
 * values. The dust slider is the shared input that GetDustAmount, GetChoosenXp and GetBoostCost
 * read, so button listeners see its value at click time.
 */
using Phoenix;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using static UIBehaviour;

/// <summary>
/// Holds one rune's boost view; every stat row shows deltas over the affected unit's base values,
/// not absolute totals, except the critical texts.
/// </summary>
public class UIRuneBoostPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private UITriggerBoostAnimationBehaviour m_animTriggered;

    [SerializeField]
    Text m_xpSliderText;

    [SerializeField]
    Slider m_xpSlider;

    [SerializeField]
    Button m_boostBtn;
    [SerializeField]
    GameObject m_runeIconPrefab;
    [SerializeField]
    GameObject m_runeDisplayIconPrefab;
    [SerializeField]
    GameObject m_runeIconPlace;
    [SerializeField]
    Text m_healthText;
    [SerializeField]
    Text m_damageText;
    [SerializeField]
    Text m_armorText;
    [SerializeField]
    Text m_apsText;
    [SerializeField]
    Text m_boostCost;
    [SerializeField]
    Slider m_upgradeHpSlider;
    [SerializeField]
    Slider m_upgradeDamageSlider;
    [SerializeField]
    Slider m_upgradeArmorSlider;
    [SerializeField]
    Slider m_upgradeApsSlider;
    [SerializeField]
    Slider m_upgradeEvasionChanceSlider;
    [SerializeField]
    Slider m_upgradeEvasionValueSlider;
    [SerializeField]
    Slider m_upgradeCriticalChanceSlider;
    [SerializeField]
    Slider m_upgradeCriticalValueSlider;
    [SerializeField]
    Text m_evasionChance;
    [SerializeField]
    Text m_evasionValue;
    [SerializeField]
    Text m_criticalChance;
    [SerializeField]
    Text m_criticalValue;
    [SerializeField]
    Text m_commonHealthStat;
    [SerializeField]
    Text m_commonDamageStat;
    [SerializeField]
    Text m_commonArmorStat;
    [SerializeField]
    Text m_commonApsStat;
    [SerializeField]
    Text m_singleHealthStat;
    [SerializeField]
    Text m_singleDamageStat;
    [SerializeField]
    Text m_singleArmorStat;
    [SerializeField]
    Text m_singleApsStat;
    [SerializeField]
    Slider m_upgradeCommonHpSlider;
    [SerializeField]
    Slider m_upgradeCommonDamageSlider;
    [SerializeField]
    Slider m_upgradeCommonArmorSlider;
    [SerializeField]
    Slider m_upgradeCommonApsSlider;
    [SerializeField]
    Slider m_upgradeSingleHpSlider;
    [SerializeField]
    Slider m_upgradeSingleDamageSlider;
    [SerializeField]
    Slider m_upgradeSingleArmorSlider;
    [SerializeField]
    Slider m_upgradeSingleApsSlider;
    [SerializeField]
    GameObject m_commonBaseStats;
    [SerializeField]
    GameObject m_uncommonBaseStats;
    [SerializeField]
    GameObject m_uncommonSingleBaseStats;
    [SerializeField]
    GameObject[] m_damageImage;
    [SerializeField]
    GameObject[] m_healImage;
    [SerializeField]
    Text[] m_damageHealLabel;

    [SerializeField]
    Slider m_dustSlider;
    [SerializeField]
    Text m_dustSliderNum;
    [SerializeField]
    Text m_maxDust;

    [SerializeField]
    Text m_runeDustAmount;

    [SerializeField]
    Image[] m_levelGfx;

    /// <summary>
    /// Tier01 data of the rune entity, refreshed on each FillValues.
    /// </summary>
    private RuneData m_minRuneData = null;
    /// <summary>
    /// Rune data fetched with the last GetRuneDatasFromInventoryID argument false; its BoostCost is
    /// the per-XP price used by GetBoostCost.
    /// </summary>
    private RuneData m_baseRuneData = null;
    /// <summary>
    /// Rune data for the rune's current XP, fetched with that argument true; re-fetched in every
    /// FillValues before the stat rows use it.
    /// </summary>
    private RuneData m_lerpedRuneData = null;
    /// <summary>
    /// Data of the rune entity's top tier; its MinXp caps the dust slider and the XP bar, and its
    /// modifiers give the "highest" bar values.
    /// </summary>
    private RuneData m_maxRuneData = null;
    private RuneEntityData m_runeEntity = null;
    private Rune m_rune = null;
    /// <summary>
    /// Parsed from the first pop-up parameter; zero or greater once Initialize passes its checks.
    /// </summary>
    int m_runeInvId = 0;
    /// <summary>
    /// Command prefix with a trailing space, so appending the dust amount yields e.g. "g_runeBoost
    /// 5 120" for inventory id 5 and 120 dust.
    /// </summary>
    string m_boostCommand;

    int m_levelDiff = 0;
    int m_oldLevel = 0;

    UnitData m_affectedUnitData;
    BulletData m_affectedBulletData;
    UnitEntityData m_affectedUnitEntityData;

    /// <summary>
    /// Cached in Initialize so FillValues can restore the cost label's color after showing white
    /// for a zero selection.
    /// </summary>
    Color m_boostCostOriginalColor;

    /// <summary>
    /// False until the first full FillValues; while false, FillValues sets the dust slider to its
    /// starting midpoint, afterwards the player's choice is kept.
    /// </summary>
    bool m_initialized = false;
    /// <summary>
    /// Requires popUpInitParams[0] to be an integer inventory id; returns false for non-numeric or
    /// negative ids, for ids the player's inventory cannot resolve, or when FillValues fails.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager,string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);
        if (!Int32.TryParse(popUpInitParams[0], out m_runeInvId) || m_runeInvId < 0)
        {
            return false;
        }
        m_boostCommand = "g_runeBoost " + m_runeInvId.ToString() + " ";
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Two lookups on the same id: the false call fills the base data and the true call the
        // data for the current XP; both overwrite m_rune and m_runeEntity with the same rune.
        if(!game.Player.GetRuneDatasFromInventoryID(m_runeInvId, out m_rune, out m_runeEntity, out m_baseRuneData, false))
        {
            return false;
        }
        if (!game.Player.GetRuneDatasFromInventoryID(m_runeInvId, out m_rune, out m_runeEntity, out m_lerpedRuneData, true))
        {
            return false;
        }
        // Builds the display icon once here; FillValues never rebuilds it.
        UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runeIconPlace.transform, m_runeInvId, m_runeDisplayIconPrefab, m_runeEntity, true);
        if (m_boostCost != null)
            m_boostCostOriginalColor = m_boostCost.color;
        // Unsubscribed in OnDestroy, so the handler lives only as long as this pop-up.
        game.RuneBoosted += OnRuneBoosted;
        return FillValues();
    }

    /// <summary>
    /// Appends a "runeEnhanced" pop-up with the event's inventory id and dust amount passed through
    /// unchanged, as in "g_appendPopUp runeEnhanced 5 120".
    /// </summary>
    void OnRuneBoosted(int invId, int dust)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_appendPopUp runeEnhanced " + invId.ToString() + " " + dust.ToString());
    }

    /// <summary>
    /// The game instance is null-checked because it may already be gone while the scene tears down.
    /// </summary>
    void OnDestroy()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(game != null)
        {
            game.RuneBoosted -= OnRuneBoosted;
        }        
    }

    /// <summary>
    /// Exact comparisons against the neutral values (multiplier 1, addend 0); only critical value
    /// and evade chance are tested here, not critical chance or evade damage factor.
    /// </summary>
    public static bool EvadeOrCriticalAffected(RuneData maxRuneData)
    {      
        return maxRuneData.CriticalValueMul != 1.0f || maxRuneData.CriticalValueAdd != 0.0f ||
            maxRuneData.EvadeChanceMul != 1.0f || maxRuneData.EvadeChanceAdd != 0.0f;
    }
    /// <summary>
    /// Picks one of three stat panels and, for two of them, repoints the shared slider and text
    /// fields at that panel's widgets, so it must run before FillValues writes the stat rows.
    /// </summary>
    void SetupBaseStatBars(RuneEntityData red, RuneData maxRuneData)
    {
        int statsAffected = CountAffectedStats(maxRuneData);
        // && binds tighter than ||, so this reads Common or (fewer than three stats and no
        // evade/critical change). Example: an uncommon rune changing two stats and nothing else
        // gets the common layout; the same rune with an evade change does not.
        if (red.Rarity == RuneRarity.Common || statsAffected < 3 && !EvadeOrCriticalAffected(maxRuneData))
        {
            if (m_commonBaseStats != null)
            {
                m_commonBaseStats.SetActive(true);
            }
            if (m_uncommonBaseStats != null)
            {
                m_uncommonBaseStats.SetActive(false);
            }
            if (m_uncommonSingleBaseStats != null)
            {
                m_uncommonSingleBaseStats.SetActive(false);
            }
            //ASSIGN COMMON REFERENCES
            m_upgradeHpSlider = m_upgradeCommonHpSlider;
            m_upgradeDamageSlider = m_upgradeCommonDamageSlider;
            m_upgradeArmorSlider = m_upgradeCommonArmorSlider;
            m_upgradeApsSlider = m_upgradeCommonApsSlider;

            m_healthText = m_commonHealthStat;
            m_damageText = m_commonDamageStat;
            m_armorText = m_commonArmorStat;
            m_apsText = m_commonApsStat;
        }
        else
        {
            if (m_commonBaseStats != null)
            {
                m_commonBaseStats.SetActive(false);
            }
            // Reached only for non-common runes that change three or more stats, or that change
            // evade or critical values; with exactly one stat changed the single panel is used.
            if (statsAffected == 1)
            {
                if (m_uncommonBaseStats != null)
                {
                    m_uncommonBaseStats.SetActive(false);
                }
                if (m_uncommonSingleBaseStats != null)
                {
                    m_uncommonSingleBaseStats.SetActive(true);
                }

                //ASSIGN SINGLE UNCOMMON REFERENCES
               m_healthText = m_singleHealthStat;
               m_damageText = m_singleDamageStat;
               m_armorText = m_singleArmorStat;
               m_apsText = m_singleApsStat;

               //Reference them as if they were common!
               m_upgradeHpSlider = m_upgradeSingleHpSlider;
               m_upgradeDamageSlider = m_upgradeSingleDamageSlider;
               m_upgradeArmorSlider = m_upgradeSingleArmorSlider;
               m_upgradeApsSlider = m_upgradeSingleApsSlider;
            }
            else
            {
                // The uncommon panel keeps the inspector-assigned slider and text references, so
                // nothing is reassigned here.
                if (m_uncommonBaseStats != null)
                {
                    m_uncommonBaseStats.SetActive(true);
                }
                if (m_uncommonSingleBaseStats != null)
                {
                    m_uncommonSingleBaseStats.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Counts how many of health, armor, damage and attacks per second differ from neutral, giving
    /// a value from 0 to 4.
    /// </summary>
    public static int CountAffectedStats(RuneData maxRuneData)
    {
        int affected = 0;
        if (maxRuneData.HpMod != 1.0f || maxRuneData.HpAdd != 0.0f)
        {
            affected++;
        }
        if (maxRuneData.ArmorMod != 1.0f || maxRuneData.ArmorAdd != 0.0f)
        {
            affected++;
        }
        if (maxRuneData.DamageMod != 1.0f || maxRuneData.DamageAdd != 0.0f)
        {
            affected++;
        }
        if (maxRuneData.AttacksPerSecondMod != 1.0f || maxRuneData.AttacksPerSecondAdd != 0.0f)
        {
            affected++;
        }
        return affected;
    }
    /// <summary>
    /// Converts the slider's dust amount into XP through the game data table; returns 0 when there
    /// is no slider.
    /// </summary>
    int GetChoosenXp()
    {
        if(m_dustSlider == null)
        {
            return 0;
        }
        return PhoenixGame.CurrentGameData.GetXpForDustAmount(Mathf.RoundToInt(m_dustSlider.value));
    }
    /// <summary>
    /// Price scales linearly with chosen XP: a BoostCost of 3 and 50 chosen XP cost 150.
    /// </summary>
    int GetBoostCost()
    {
        return (m_baseRuneData.BoostCost * GetChoosenXp());       
    }
    /// <summary>
    /// Re-runs FillValues and drops its result; because m_initialized is already true after a
    /// successful fill, the slider value the player chose is kept.
    /// </summary>
    public void RefreshValues()
    {
        FillValues();
    }
    /// <summary>
    /// Rounds the slider's float value to whole dust, matching the amount GetChoosenXp converts.
    /// </summary>
    int GetDustAmount()
    {
        if (m_dustSlider == null)
            return 0;
        return Mathf.RoundToInt(m_dustSlider.value);
    }
    /// <summary>
    /// Returns false when the top-tier or Tier01 data, either preview lookup fails; otherwise
    /// refreshes every widget and marks the pop-up initialized.
    /// </summary>
    bool FillValues()
    {
        SetTitle(LocalizationKit.Loc._("Title_BoostRune"));
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        int xpOverBase = 0;
        // The top tier is re-resolved on each call, so m_maxRuneData always matches the current
        // rune entity.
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
        if (m_dustSlider != null && m_maxRuneData != null && m_rune != null)
        {
            // Slider max is the smaller of the dust needed to reach the top tier and the dust
            // owned. Example: top MinXp 1000, current XP 400 and a multiplier of 2 give 300
            // needed; with 200 owned, maxDust is 200.
            int maxXpTier3 = m_maxRuneData.MinXp;
            int currentDust = game.Player.ResourceManager.GetResource(CurrencyType.Soft3);
            int currentXp = m_rune.Xp;
            // If the rune is already at or past the top MinXp, missingXp is zero or negative and
            // missingDust and maxDust follow it.
            int missingXp = maxXpTier3 - currentXp;
            int missingDust = Mathf.RoundToInt(missingXp / PhoenixGame.CurrentGameData.RuneDustXpEnhanceMul);
            int maxDust = 0;
            if (missingDust <= currentDust)
            {
                maxDust = Mathf.RoundToInt(missingDust);
            }
            else
            {
                maxDust = Mathf.RoundToInt(currentDust);
            }
            m_dustSlider.minValue = 0.0f;
            m_dustSlider.maxValue = maxDust;
            if (!m_initialized)
            {
                // Integer division starts the slider at half the range, rounded down: 201 gives
                // 100.
                m_dustSlider.value = maxDust / 2;
            }
            if (m_dustSliderNum != null)
            {
                m_dustSliderNum.text = Mathf.RoundToInt(m_dustSlider.value).ToString();
            }
            if (m_maxDust != null)
            {
                m_maxDust.text = maxDust.ToString();
            }
        }
        if (m_boostBtn != null)
        {
            ((Selectable)m_boostBtn).interactable = (m_runeEntity.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager) < 2);
            // Cost is captured when the listener is built, but the dust amount in the command is
            // read at click time.
            int cost = GetBoostCost();
            // Listeners are cleared first so repeated fills never stack handlers. When funds are
            // short, the click reports a failed transaction with code -3 and the command it would
            // have sent instead of queueing it.
            if (!game.Player.ResourceManager.CheckResources(0, 0, cost, 0, 0))
            {
                ((UnityEvent)m_boostBtn.onClick).RemoveAllListeners();
                string command = "g_runeBoost " + m_rune.InventoryID + " ";
                ((UnityEvent)m_boostBtn.onClick).AddListener(delegate
                {
                    game.InvokeBuildingActionTransactionFailed(-3, command + GetDustAmount(), 0, 0, cost);
                });
            }
            else
            {
                ((UnityEvent)m_boostBtn.onClick).RemoveAllListeners();
                ((UnityEvent)m_boostBtn.onClick).AddListener(delegate
                {
                    // The enough-funds path queues the command built from the prefix and the
                    // current dust amount.
                    game.CommandsManager.QueueCommandLine(m_boostCommand + GetDustAmount());
                });
            }
        }
        // c is the chosen XP; newXp is the rune's XP after the boost, used by the level markers,
        // the preview rune and the XP bar.
        int c = this.GetChoosenXp();
        // Must precede the stat rows below, since it may repoint m_upgrade*Slider and the stat
        // text fields.
        SetupBaseStatBars(m_runeEntity, m_maxRuneData);
        int newXp = m_rune.Xp + c;

        if (m_boostBtn != null)
        {
            int cost = GetBoostCost();
            if (c > m_maxRuneData.MinXp)
            {
                int xpOverTier3 = c - m_maxRuneData.MinXp;
                float xpOverVal = ((float)(xpOverBase - xpOverTier3)) / (float)xpOverBase;
                int subVal = Mathf.RoundToInt(m_baseRuneData.BoostCost * xpOverVal);
                cost -= subVal;
            }
            if (m_boostCost != null)
            {
                // Shows the cost computed above as plain text.
                m_boostCost.text = cost.ToString();
            }

            ((Selectable)m_boostBtn).interactable = c > 0;
        }
        // Runs only with exactly three markers: the first is always green, and each later one
        // turns green once newXp reaches its tier's MinXp. Example: newXp 450 with tier 2 at 300
        // and tier 3 at 1000 gives green, green, white.
        if (m_levelGfx != null && m_levelGfx.Length == 3)
        {
            ((Graphic)m_levelGfx[0]).color = Color.green;
            RuneData tier2Data = PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tier02);
            if (tier2Data != null)
            {
                if (newXp >= tier2Data.MinXp)
                {
                    ((Graphic)m_levelGfx[1]).color = Color.green;
                }
                else
                {
                    ((Graphic)m_levelGfx[1]).color = Color.white;
                }
            }
            RuneData tier3Data = PhoenixGame.RuneManager.FindDataByID(m_runeEntity.Tier03);
            if (tier3Data != null)
            {
                if (newXp >= tier3Data.MinXp)
                {
                    ((Graphic)m_levelGfx[2]).color = Color.green;
                }
                else
                {
                    ((Graphic)m_levelGfx[2]).color = Color.white;
                }
            }
            
        }
        if(m_boostCost != null)
        {
            // A zero selection shows the cost in white; any XP restores the color cached in
            // Initialize.
            if (c > 0)
            {
                m_boostCost.color = m_boostCostOriginalColor;
            }
            else
            {
                m_boostCost.color = Color.white;
            }
        }
        this.m_affectedUnitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(this.m_runeEntity.UnitEntity);
        // UnitLevel is treated as 1-based, so level 1 reads Levels[0]; the unit's bullet then
        // supplies damage and critical base values.
        this.m_affectedUnitData = PhoenixGame.UnitsDataManager.FindDataByID(this.m_affectedUnitEntityData.Levels[this.m_runeEntity.UnitLevel - 1]);
        this.m_affectedBulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_affectedUnitData.Bullet);
        if (m_runeDustAmount != null)
        {
            m_runeDustAmount.text = game.Player.ResourceManager.GetResource(CurrencyType.Soft3).ToString();
        }
        // Refreshes the current-XP data from the rune object; m_runeEntity is overwritten with the
        // same entity.
        if (!game.Player.GetRuneDatasFromRune(m_rune, out m_runeEntity, out m_lerpedRuneData, true))
        {
            return false;
        }
        RuneData newRuneData = null;
        // The flag is raised only while the preview Rune is created and its XP and ids are set,
        // and is reset to false right after.
        ServerSecurityCheck.IsExecutingOnServer = true;
        // The preview copies the rune's ids but carries newXp, so the lookup below returns the
        // stats the rune would have after this boost.
        Rune lerpPreview = new Rune();
        lerpPreview.Xp = newXp;
        lerpPreview.DatabaseID = m_rune.DatabaseID;
        lerpPreview.InventoryID = m_rune.InventoryID;
        ServerSecurityCheck.IsExecutingOnServer = false;
        if (!game.Player.GetRuneDatasFromRune(lerpPreview, out m_runeEntity, out newRuneData, true))
        {
            return false;
        }
        if (m_xpSlider != null)
        {
            // XP bar from 0 to the top MinXp, marking current XP and the post-boost XP.
            SetupUpgradeBar(m_xpSlider, 0, m_rune.Xp, newXp, m_maxRuneData.MinXp);
            if (m_xpSliderText != null)
            {
                // Produces e.g. "400 +50XP" with the +50 inside a color tag, or just "400XP" when
                // nothing is chosen.
                m_xpSliderText.text = m_rune.Xp.ToString() + (c > 0 ? " +<color=#8aff00>" + c.ToString() + "</color>" : "") + "XP";
            }
            // When the post-boost XP reaches the top tier, the bar is forced to full regardless of
            // the values set above.
            if (m_runeEntity.MaxTiers <= m_runeEntity.GetTierForXp(newXp, PhoenixGame.RuneManager))
            {
                m_xpSlider.minValue = 0.0f;
                m_xpSlider.maxValue = 1.0f;
                m_xpSlider.value = 1.0f;
            }
        }
        // A row shows if the current or top-tier data changes the stat. Values are gains over the
        // unit base: Health 200 with HpMod 1.1 and HpAdd 5 gives 225, shown as +25.
        if (m_lerpedRuneData.HpMod != 1.0f || m_lerpedRuneData.HpAdd != 0.0f ||
            m_maxRuneData.HpMod != 1.0f || m_maxRuneData.HpAdd != 0)
        {
            // Hides and shows the slider's grandparent, the whole row, while the evade and
            // critical rows below toggle only the slider's parent.
            m_upgradeHpSlider.transform.parent.parent.gameObject.SetActive(true);
            float highest = m_maxRuneData.HpMod * m_affectedUnitData.Health + m_maxRuneData.HpAdd;
            float lerped = m_lerpedRuneData.HpMod * m_affectedUnitData.Health + m_lerpedRuneData.HpAdd;
            float lerpedPreview = newRuneData.HpMod * m_affectedUnitData.Health + newRuneData.HpAdd;
            int addVal = Mathf.RoundToInt(lerped - m_affectedUnitData.Health);
            int addPreview = Mathf.RoundToInt(lerpedPreview - m_affectedUnitData.Health);
            int highestVal = Mathf.RoundToInt(highest - m_affectedUnitData.Health);
            if(m_healthText != null)
            {
                UIBehaviour.UpdateFieldValues(m_healthText, true, addVal, addPreview, false, true, false, true, true, true);
            }
            SetupUpgradeBar(m_upgradeHpSlider, 0, addVal, addPreview, highestVal);

        }
        else
        {
            m_upgradeHpSlider.transform.parent.parent.gameObject.SetActive(false);
        }
        // Damage scales the bullet's damage rather than a unit stat; otherwise the same current,
        // preview and highest deltas as health.
        if (m_lerpedRuneData.DamageMod != 1.0f || m_lerpedRuneData.DamageAdd != 0.0f ||
            m_maxRuneData.DamageMod != 1.0f || m_maxRuneData.DamageAdd != 0)
        {
            m_upgradeDamageSlider.transform.parent.parent.gameObject.SetActive(true);
            float highest = m_maxRuneData.DamageMod * m_affectedBulletData.Damage + m_maxRuneData.DamageAdd;
            float lerped = m_lerpedRuneData.DamageMod * m_affectedBulletData.Damage + m_lerpedRuneData.DamageAdd;
            float lerpedPreview = newRuneData.DamageMod * m_affectedBulletData.Damage + newRuneData.DamageAdd;
            int addVal = Mathf.RoundToInt(lerped - m_affectedBulletData.Damage);
            int addPreview = Mathf.RoundToInt(lerpedPreview - m_affectedBulletData.Damage);
            int highestVal = Mathf.RoundToInt(highest - m_affectedBulletData.Damage);
            if(m_damageText != null)
            {
                UIBehaviour.UpdateFieldValues(m_damageText, true, addVal, addPreview, false, true, false, true, true, true);
            }
            SetupUpgradeBar(m_upgradeDamageSlider, 0, addVal, addPreview, highestVal);
        }
        else
        {
            m_upgradeDamageSlider.transform.parent.parent.gameObject.SetActive(false);
        }
        // Attacks per second keeps float deltas, since rounding would erase fractional rates.
        if (m_lerpedRuneData.AttacksPerSecondMod != 1.0f || m_lerpedRuneData.AttacksPerSecondAdd != 0.0f ||
            m_maxRuneData.AttacksPerSecondMod != 1.0f || m_maxRuneData.AttacksPerSecondAdd != 0)
        {
            m_upgradeApsSlider.transform.parent.parent.gameObject.SetActive(true);
            float highest = m_maxRuneData.AttacksPerSecondMod * m_affectedUnitData.AttacksPerSecond + m_maxRuneData.AttacksPerSecondAdd;
            float lerped = m_lerpedRuneData.AttacksPerSecondMod * m_affectedUnitData.AttacksPerSecond + m_lerpedRuneData.AttacksPerSecondAdd;
            float lerpedPreview = newRuneData.AttacksPerSecondMod * m_affectedUnitData.AttacksPerSecond + newRuneData.AttacksPerSecondAdd;
            float addVal = lerped - m_affectedUnitData.AttacksPerSecond;
            float addPreview = lerpedPreview - m_affectedUnitData.AttacksPerSecond;
            float highestVal = highest - m_affectedUnitData.AttacksPerSecond;
            if(m_apsText != null)
            {
                UIBehaviour.UpdateFieldValues(m_apsText, true, addVal, addPreview, false, true, false, true, true, true);
            }
            SetupUpgradeBar(m_upgradeApsSlider, 0, addVal, addPreview, highestVal);
        }
        else
        {
            m_upgradeApsSlider.transform.parent.parent.gameObject.SetActive(false);
        }
        // Armor uses the unit's base armor with the same rounded deltas as health.
        if (m_lerpedRuneData.ArmorMod != 1.0f || m_lerpedRuneData.ArmorAdd != 0.0f ||
            m_maxRuneData.ArmorMod != 1.0f || m_maxRuneData.ArmorAdd != 0)
        {
            m_upgradeArmorSlider.transform.parent.parent.gameObject.SetActive(true);
            float highest = m_maxRuneData.ArmorMod * m_affectedUnitData.Armor + m_maxRuneData.ArmorAdd;
            float lerped = m_lerpedRuneData.ArmorMod * m_affectedUnitData.Armor + m_lerpedRuneData.ArmorAdd;
            float lerpedPreview = newRuneData.ArmorMod * m_affectedUnitData.Armor + newRuneData.ArmorAdd;
            int addVal = Mathf.RoundToInt(lerped - m_affectedUnitData.Armor);
            int addPreview = Mathf.RoundToInt(lerpedPreview - m_affectedUnitData.Armor);
            int highestVal = Mathf.RoundToInt(highest - m_affectedUnitData.Armor);
            if(m_armorText != null)
            {
                UIBehaviour.UpdateFieldValues(m_armorText, true, addVal, addPreview, false, true, false, true, true, true);
            }
            SetupUpgradeBar(m_upgradeArmorSlider, 0, addVal, addPreview, highestVal);
        }
        else
        {
            m_upgradeArmorSlider.transform.parent.parent.gameObject.SetActive(false);
        }

        // Only evade chance modifiers decide visibility, yet the damage-factor row is toggled with
        // it.
        if (m_lerpedRuneData.EvadeChanceMul != 1.0f || m_lerpedRuneData.EvadeChanceAdd != 0.0f ||
            m_maxRuneData.EvadeChanceMul != 1.0f || m_maxRuneData.EvadeChanceAdd != 0)
        {
            m_upgradeEvasionChanceSlider.transform.parent.gameObject.SetActive(true);
            m_upgradeEvasionValueSlider.transform.parent.gameObject.SetActive(true);
            float highestVal = m_maxRuneData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_maxRuneData.EvadeChanceAdd;
            float lerpedVal = m_lerpedRuneData.EvadeChanceMul * m_affectedUnitData.EvadeChance + m_lerpedRuneData.EvadeChanceAdd;
            float lerpedPreview = newRuneData.EvadeChanceMul * m_affectedUnitData.EvadeChance + newRuneData.EvadeChanceAdd;
            float addVal = lerpedVal - m_affectedUnitData.EvadeChance;
            float addPreview = lerpedPreview - m_affectedUnitData.EvadeChance;
            float addHighest = highestVal - m_affectedUnitData.EvadeChance;
            if(m_evasionChance != null)
            {
                UIBehaviour.UpdateFieldValues(m_evasionChance, true, addVal, addPreview, true, true, false, true, false, false);
            }
            SetupUpgradeBar(m_upgradeEvasionChanceSlider, 0, addVal, addPreview, addHighest);

            float highestFactor = m_maxRuneData.EvadeDamageFactorMul * m_affectedUnitData.EvadeDamageFactor + m_maxRuneData.EvadeDamageFactorAdd;
            float lerpedFactor = m_lerpedRuneData.EvadeDamageFactorMul * m_affectedUnitData.EvadeDamageFactor + m_lerpedRuneData.EvadeDamageFactorAdd;
            float newFactor = newRuneData.EvadeDamageFactorMul * m_affectedUnitData.EvadeDamageFactor + newRuneData.EvadeDamageFactorAdd;
            float addFactor = lerpedFactor - m_affectedUnitData.EvadeDamageFactor;
            float addPreviewFactor = newFactor - m_affectedUnitData.EvadeDamageFactor;
            float addHighestFactor = highestFactor - m_affectedUnitData.EvadeDamageFactor;

            if (m_evasionValue != null)
            {
                // The text shows 1 minus the factor gain, while the bar uses the raw gain: a gain
                // of 0.2 is shown as 0.8.
                UIBehaviour.UpdateFieldValues(m_evasionValue, true, 1.0f - addFactor, 1.0f - addPreviewFactor, true, true, false, true, false, false);
            }
            SetupUpgradeBar(m_upgradeEvasionValueSlider, 0, addFactor, addPreviewFactor, addHighestFactor);
        }
        else
        {
            m_upgradeEvasionChanceSlider.transform.parent.gameObject.SetActive(false);
            m_upgradeEvasionValueSlider.transform.parent.gameObject.SetActive(false);
        }
        // Shows both critical rows if either critical value or critical chance is modified in the
        // current or top-tier data.
        if (m_lerpedRuneData.CriticalValueMul != 1.0f || m_lerpedRuneData.CriticalValueAdd != 0.0f ||
            m_maxRuneData.CriticalValueMul != 1.0f || m_maxRuneData.CriticalValueAdd != 0 ||
            m_lerpedRuneData.CriticalChanceMul != 1.0f || m_lerpedRuneData.CriticalChanceAdd != 0.0f ||
            m_maxRuneData.CriticalChanceMul != 1.0f || m_maxRuneData.CriticalChanceAdd != 0.0f)
        {
            m_upgradeCriticalChanceSlider.transform.parent.gameObject.SetActive(true);
            m_upgradeCriticalValueSlider.transform.parent.gameObject.SetActive(true);
            // Critical value is based on the bullet's CriticalHitValueMul; the bar gets deltas,
            // while the text gets the absolute current value plus the preview gain.
            float highestVal = m_maxRuneData.CriticalValueMul * m_affectedBulletData.CriticalHitValueMul + m_maxRuneData.CriticalValueAdd;
            float lerpedPreview = newRuneData.CriticalValueMul * m_affectedBulletData.CriticalHitValueMul + newRuneData.CriticalValueAdd;
            float lerpedVal = m_lerpedRuneData.CriticalValueMul * m_affectedBulletData.CriticalHitValueMul + m_lerpedRuneData.CriticalValueAdd;
            float addVal = lerpedVal - m_affectedBulletData.CriticalHitValueMul;
            float addPreview = lerpedPreview - m_affectedBulletData.CriticalHitValueMul;
            float addHighest = highestVal - m_affectedBulletData.CriticalHitValueMul;
            SetupUpgradeBar(m_upgradeCriticalValueSlider, 0, addVal, addPreview, addHighest);
            if (m_criticalValue != null)
            {
                m_criticalValue.text = UIBehaviour.FactorToPercentageString(lerpedVal, true, true);
                // The colored "+" suffix appears only when the preview value is strictly higher
                // than the current one.
                if (lerpedPreview - lerpedVal > 0f)
                {
                    m_criticalValue.text = m_criticalValue.text + " <color=#8aff00> +" + UIBehaviour.FactorToPercentageString(lerpedPreview - lerpedVal, true, false) + "</color>";
                }
            }

            float highestVal2 = m_maxRuneData.CriticalChanceMul * m_affectedBulletData.CriticalChance + m_maxRuneData.CriticalChanceAdd;
            float lerpedPreview2 = newRuneData.CriticalChanceMul * m_affectedBulletData.CriticalChance + newRuneData.CriticalChanceAdd;
            float lerpedVal2 = m_lerpedRuneData.CriticalChanceMul * m_affectedBulletData.CriticalChance + m_lerpedRuneData.CriticalChanceAdd;
            float addVal2 = lerpedVal2 - m_affectedBulletData.CriticalChance;
            float addPreview2 = lerpedPreview2 - m_affectedBulletData.CriticalChance;
            float addHighest2 = highestVal2 - m_affectedBulletData.CriticalChance;
            SetupUpgradeBar(m_upgradeCriticalChanceSlider, 0, addVal2, addPreview2, addHighest2);
            if (m_criticalChance != null)
            {
                // Absolute chance as a percentage with two decimals: 0.125 becomes "12.50%".
                m_criticalChance.text = string.Format("{0:0.00}%", lerpedVal2 * 100);
                if (lerpedPreview2 - lerpedVal2 > 0f)
                {
                    m_criticalChance.text = m_criticalChance.text + " <color=#8aff00>" + UIBehaviour.FactorToPercentageString(lerpedPreview2 - lerpedVal2, true, false) + "</color>";
                }
            }
        }
        else
        {
            m_upgradeCriticalChanceSlider.transform.parent.gameObject.SetActive(false);
            m_upgradeCriticalValueSlider.transform.parent.gameObject.SetActive(false);
        }

        // A unit entity strong against nothing is treated as a healer, switching damage icons and
        // labels to healing ones.
        SetupHealing(m_affectedUnitEntityData != null && m_affectedUnitEntityData.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None);
        m_initialized = true;
        return true;

    }
    /// <summary>
    /// Does nothing without an animation component; when the current cost is unaffordable it
    /// rewires the boost button to close all pop-ups instead.
    /// </summary>
    private void PrepareAnimation()
    {
        if (m_animTriggered == null)
        {
            return;
        }
        int cost = GetBoostCost();
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (!game.Player.ResourceManager.CheckResources(0, 0, cost, 0, 0))
        {
            ((UnityEvent)m_boostBtn.onClick).RemoveAllListeners();
            ((UnityEvent)m_boostBtn.onClick).AddListener(delegate
            {
                game.CommandsManager.QueueCommandLine("g_popAllPopUps");
            });
            return;
        }
    }

    /// <summary>
    /// Measures the filled width of the XP bar's "Fill Area"/"Fill2" child against its parent's
    /// width. Example: a Fill2 150 wide in a 300-wide area gives 0.5, which is passed with the
    /// slider's normalized value, m_oldLevel and m_levelDiff.
    /// </summary>
    private void TriggerBoostAnimation()
    {
        float xpSliderValue = m_xpSlider.normalizedValue;
        Transform fillare = m_xpSlider.transform.FindChild("Fill Area");
        if (fillare != null)
        {
            Transform fill2 = fillare.FindChild("Fill2");
            RectTransform parentRT = fill2.parent.GetComponent<RectTransform>();
            if (parentRT != null)
            {
                PhoenixLog.Log(parentRT.rect.width);
                xpSliderValue = ((RectTransform)fill2.GetComponent<RectTransform>()).sizeDelta.x / parentRT.rect.width;
            }
        }
        this.m_animTriggered.SetupAnimation(m_xpSlider.normalizedValue, xpSliderValue, m_oldLevel, m_levelDiff);
    }
    /// <summary>
    /// Instantiates the rune icon prefab, then fills its graphics and rebuilds it for the given
    /// entity when those components are present; the caller owns the returned object.
    /// </summary>
    GameObject CreateRuneIcon(int inventoryId, RuneEntityData runeEntity)
    {
        GameObject runeIconObject = Instantiate(m_runeIconPrefab);
        UIRuneIconBehaviour iconComponent = runeIconObject.GetComponent<UIRuneIconBehaviour>();
        if (iconComponent != null)
        {
            iconComponent.UpdateGraphics(inventoryId, true, true);
        }
        UIRuneBuilderBehaviour rb = runeIconObject.GetComponent<UIRuneBuilderBehaviour>();
        if (rb != null)
        {
            rb.Rebuild(runeEntity);
        }
        return runeIconObject;
    }
    /// <summary>
    /// Loops over m_damageImage's length and indexes the other two arrays with the same index, so
    /// they must be at least as long.
    /// </summary>
    void SetupHealing(bool isHealer)
    {
        if(m_damageImage == null || m_healImage == null || m_damageHealLabel == null)
        {
            return;
        }
        for(int i = 0;i < m_damageImage.Length; i++)
        {
            if (m_damageImage[i] != null)
            {
                m_damageImage[i].SetActive(!isHealer);
            }
            if (m_healImage[i] != null)
            {
                m_healImage[i].SetActive(isHealer);
            }
            if(m_damageHealLabel[i] != null)
            {
                 m_damageHealLabel[i].text = isHealer ? 
                    LocalizationKit.Loc._("Icon_Healing") : 
                    LocalizationKit.Loc._("Icon_Damage");
            }
        }
    }
}
