/*
 * A popup showing the Call to Arms buff for a given level. It shows protection, damage and
 * attack-speed bonuses as the current, next and final percentages, each with a text field and an
 * upgrade bar. Initialize takes the level from the first popup parameter, and SetupValues looks up
 * the matching buff IDs in the game data's CallToArmsBuffs list.
 */
using System.Collections.Generic;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using static UIBehaviour;


public class UIGuildCallToArmsPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_protectionValue;
    [SerializeField]
    private Slider m_protectionSlider;

    [SerializeField]
    private Text m_damageValue;
    [SerializeField]
    private Slider m_damageSlider;

    [SerializeField]
    private Text m_atsValue;
    [SerializeField]
    private Slider m_atsSlider;

    private int m_currentLevel = -1;

    /// <summary>
    /// Returns false when the base setup fails, or when the first parameter is missing or is not an
    /// integer. In those cases SetupValues never runs.
    /// </summary>
    override public bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        if ((popUpInitParams.Length == 0)
            || !int.TryParse(popUpInitParams[0], out m_currentLevel))
        {
            return false;
        }

        SetupValues();
        return true;
    }

    /// <summary>
    /// m_currentLevel is 1-based. Level n reads list entry n-1 as current and entry n as next, and
    /// the last entry is always the final value. For example, with 5 buffs, level 3 uses entries 2,
    /// 3 and 4, while level 5 uses entry 4 for both current and next.
    /// </summary>
    void SetupValues()
    {
        if (DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance == null)
        {
            return;
        }

        if (m_currentLevel == -1)
        {
            return;
        }

        // All Levels values
        List<int> buffsList = PhoenixGame.CurrentGameData.CallToArmsBuffs;


        BuffData currentBuff = PhoenixGame.BuffsDataManager.FindDataByID(buffsList[m_currentLevel - 1]);
        BuffData nextBuff = PhoenixGame.BuffsDataManager.FindDataByID(m_currentLevel >= buffsList.Count ? buffsList[m_currentLevel - 1] : buffsList[m_currentLevel]);
        BuffData finalBuff = PhoenixGame.BuffsDataManager.FindDataByID(buffsList[buffsList.Count - 1]);


        // Buff values are stored as multipliers, so subtracting 1 and then multiplying by 100
        // gives a percentage bonus. For example, 1.25 becomes 0.25 and then 25.
        float currentProtection = currentBuff.CustomProperties.GetFloatValue("ProtectionValue") - 1;
        float nextProtection = nextBuff.CustomProperties.GetFloatValue("ProtectionValue") - 1;
        float finalProtection = finalBuff.CustomProperties.GetFloatValue("ProtectionValue") - 1;

        currentProtection = Mathf.RoundToInt(currentProtection * 100);
        nextProtection = Mathf.RoundToInt(nextProtection * 100);
        finalProtection = Mathf.RoundToInt(finalProtection * 100);

        UISpellUpgradePopUpBehaviour.UpdateFieldValues(m_protectionValue, currentProtection, nextProtection, false);
        SetupUpgradeBar(m_protectionSlider, 0.0f, currentProtection, nextProtection, finalProtection);


        // Damage and ATS may be absent from a buff, and then they count as 0. Protection is read
        // without a Contains check.
        float currentDamage = currentBuff.CustomProperties.Contains("DamageValue") ? currentBuff.CustomProperties.GetFloatValue("DamageValue") - 1 : 0;
        float nextDamage = nextBuff.CustomProperties.Contains("DamageValue") ? nextBuff.CustomProperties.GetFloatValue("DamageValue") - 1 : 0;
        float finalDamage = finalBuff.CustomProperties.Contains("DamageValue") ? finalBuff.CustomProperties.GetFloatValue("DamageValue") - 1 : 0;

        currentDamage = Mathf.RoundToInt(currentDamage * 100);
        nextDamage = Mathf.RoundToInt(nextDamage * 100);
        finalDamage = Mathf.RoundToInt(finalDamage * 100);

        UISpellUpgradePopUpBehaviour.UpdateFieldValues(m_damageValue, currentDamage, nextDamage, false);
        SetupUpgradeBar(m_damageSlider, 0.0f, currentDamage, nextDamage, finalDamage);
        // The damage row is hidden when this level and the next both give no damage bonus.
        if (currentDamage == 0 && nextDamage == 0)
        {
            m_damageValue.transform.parent.gameObject.SetActive(false);
        }


        float currentRegenSpeed = currentBuff.CustomProperties.Contains("ATSValue") ? currentBuff.CustomProperties.GetFloatValue("ATSValue") - 1 : 0;
        float nextRegenSpeed = nextBuff.CustomProperties.Contains("ATSValue") ? nextBuff.CustomProperties.GetFloatValue("ATSValue") - 1 : 0;
        float finalRegenSpeed = finalBuff.CustomProperties.Contains("ATSValue") ? finalBuff.CustomProperties.GetFloatValue("ATSValue") - 1 : 0;

        currentRegenSpeed = Mathf.RoundToInt(currentRegenSpeed * 100);
        nextRegenSpeed = Mathf.RoundToInt(nextRegenSpeed * 100);
        finalRegenSpeed = Mathf.RoundToInt(finalRegenSpeed * 100);

        UISpellUpgradePopUpBehaviour.UpdateFieldValues(m_atsValue, currentRegenSpeed, nextRegenSpeed, false);
        SetupUpgradeBar(m_atsSlider, 0.0f, currentRegenSpeed, nextRegenSpeed, finalRegenSpeed);
        if (currentRegenSpeed == 0 && nextRegenSpeed == 0)
        {
            m_atsSlider.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the text field's grandparent object, guarding against a null field and a missing
    /// parent or grandparent.
    /// </summary>
    static void DisableTextField(Text val)
    {
        if (val != null && val.transform.parent != null && val.transform.parent.parent != null)
        {
            val.transform.parent.parent.gameObject.SetActive(false);
        }
    }
}
