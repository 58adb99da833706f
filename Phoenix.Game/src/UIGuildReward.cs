/*
 * Shows one guild chest reward tier: a single icon from m_rewardIcons, the amount and a lock. The
 * reward's kind is its first positive field in a fixed order: gold, elixir, rune dust, gems,
 * silver key, gold key, rune, chest. The type and amount helpers check that same order, so the
 * icon and the amount come from the same field.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

public class UIGuildReward : MonoBehaviour
{
    [SerializeField]
    GameObject[] m_rewardIcons;

    [SerializeField]
    Text m_value;

    [SerializeField]
    GameObject m_lockIcon;

    /// <summary>
    /// Shows the icon of the reward's type with its amount, and the lock while the tier is not
    /// reached.
    /// </summary>
    public void Setup(GuildChestRewardsData data, bool unlocked)
    {
        int type = GetTypeFromReward(data);
        for (int i = 0; i < m_rewardIcons.Length; ++i)
        {
            // Turns on only the icon at the type index, so m_rewardIcons must follow the order
            // GetTypeFromReward returns.
            m_rewardIcons[i].SetActive(i == type);
        }

        m_value.text = GetAmountFromReward(data).ToString();
        m_lockIcon.SetActive(!unlocked);
    }

    /// <summary>
    /// Rune and chest rewards share icon 6. A reward with no positive field falls back to icon 0,
    /// with amount 0 from GetAmountFromReward.
    /// </summary>
    int GetTypeFromReward(GuildChestRewardsData data)
    {
        if (data.Gold > 0)
        {
            return 0;
        }

        if (data.Elixir > 0)
        {
            return 1;
        }

        if (data.RuneDust > 0)
        {
            return 2;
        }

        if (data.Gems > 0)
        {
            return 3;
        }

        if (data.SilverKey > 0)
        {
            return 4;
        }

        if (data.GoldKey > 0)
        {
            return 5;
        }

        if (data.RuneId > 0)
        {
            return 6;
        }

        if (data.ChestId > 0)
        {
            return 6;
        }

        return 0;
    }

    int GetAmountFromReward(GuildChestRewardsData data)
    {
        if (data.Gold > 0)
        {
            return data.Gold;
        }

        if (data.Elixir > 0)
        {
            return data.Elixir;
        }

        if (data.RuneDust > 0)
        {
            return data.RuneDust;
        }

        if (data.Gems > 0)
        {
            return data.Gems;
        }

        if (data.SilverKey > 0)
        {
            return data.SilverKey;
        }

        if (data.GoldKey > 0)
        {
            return data.GoldKey;
        }

        // A rune reward counts as a single rune.
        if (data.RuneId > 0)
        {
            return 1;
        }

        // A chest reward shows how many runes the chest gives, or 1 when the chest's data is not
        // found.
        if (data.ChestId > 0)
        {
            ChestData chestData  = PhoenixGame.ChestDataManager.FindDataByID((int) data.ChestId);
            if (chestData != null)
            {
                return chestData.RunesFromChest;
            }

            return 1;
        }

        return 0;
    }
}
