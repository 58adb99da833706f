/*
 * A popup listing every member of the player's current guild, ranked by contribution. Initialize
 * reads the mode from the parameters, sets the titles, and sums the members' non-total fame and XP
 * to use as percentage denominators. FillValues then sorts a copy of the member list and creates
 * one prefab row per member through AddMember, which also grows the list's height.
 */
using System.Collections.Generic;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildContribPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_contribTitle;
    [SerializeField]
    private Text m_contribLabel;

    [SerializeField]
    private GameObject m_memberPrefab;
    [SerializeField]
    private Transform m_memberList;

    private bool m_allContributions;
    private bool m_xpContribution;
    private GuildData m_guildData;

    private uint m_fame;
    private uint m_xp;

    override public bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        // A first parameter of "all" selects totals, and a second parameter of "xp" selects XP
        // over fame. Missing parameters fall back to non-total fame.
        m_allContributions = (popUpInitParams.Length != 0) && (popUpInitParams[0] == "all");
        m_xpContribution = popUpInitParams.Length > 1 && (popUpInitParams[1] == "xp");

        m_guildData = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.GuildManager.CurrentGuildData;

        if (m_contribTitle != null)
        {
            if (m_xpContribution)
            {
                m_contribTitle.text = m_allContributions ? LocalizationKit.Loc._("Label_GuildTotalLevelContrib") : LocalizationKit.Loc._("Label_GuildLevelContrib");
            }
            else
            {
                m_contribTitle.text = m_allContributions ? LocalizationKit.Loc._("Label_GuildAllContrib") : LocalizationKit.Loc._("Label_GuildChestContrib");
            }
        }
        if (m_contribLabel != null)
        {
            m_contribLabel.text = m_xpContribution ? LocalizationKit.Loc._("Label_GuildXpContrib") : LocalizationKit.Loc._("Label_GuildContrib");
        }

        // The sums use the non-total fields only. They start from the default of zero and are
        // added to here.
        for (int i = 0; i < m_guildData.Members.Count; ++i)
        {
            m_fame += m_guildData.Members[i].FameContrib;
            m_xp += m_guildData.Members[i].XpContribution;
        }

        FillValues();
        return true;
    }

    /// <summary>
    /// Old rows are removed and a copy of Members is sorted, so the guild data's own order stays
    /// unchanged. Each comparer compares b to a, which gives descending order, so the biggest
    /// contributor comes first.
    /// </summary>
    void FillValues()
    {
        ClearMembersList();

        List<Phoenix.GuildMemberData> sortedList = new List<Phoenix.GuildMemberData>();
        sortedList.AddRange(m_guildData.Members);

		if (m_xpContribution)
		{
			if (m_allContributions)
			{
				// Sort by guild full contribution
				sortedList.Sort((Phoenix.GuildMemberData a, Phoenix.GuildMemberData b) =>
				{
					return b.XpTotalContribution.CompareTo(a.XpTotalContribution);
				});
			}
			else
			{
				// Sort by week contribution
				sortedList.Sort((Phoenix.GuildMemberData a, Phoenix.GuildMemberData b) =>
				{
					return b.XpContribution.CompareTo(a.XpContribution);
				});
			}
		}
		else
		{
			if (m_allContributions)
			{
				// Sort by guild full contribution
				sortedList.Sort((Phoenix.GuildMemberData a, Phoenix.GuildMemberData b) =>
				{
					return b.FameContribTotal.CompareTo(a.FameContribTotal);
				});
			}
			else
			{
				// Sort by week contribution
				sortedList.Sort((Phoenix.GuildMemberData a, Phoenix.GuildMemberData b) =>
				{
					return b.FameContrib.CompareTo(a.FameContrib);
				});
			}
		}

        for (int i = 0; i < sortedList.Count; ++i)
        {
            AddMember(sortedList[i]);
        }
    }

    /// <summary>
    /// Does nothing without a list container or prefab. The row's index is the container's child
    /// count before the row is parented, so each new row takes the next position.
    /// </summary>
    void AddMember(Phoenix.GuildMemberData member)
    {
        if (m_memberList == null
            || m_memberPrefab == null)
        {
            return;
        }

        GameObject barObj = Instantiate(m_memberPrefab) as GameObject;
        UIGuildContribMemberBarBehaviour bar = barObj.GetComponent<UIGuildContribMemberBarBehaviour>();
        if (bar != null)
        {
			bar.Initialize(member, m_memberList.childCount, m_fame, m_xp, m_allContributions, m_xpContribution);
        }

        barObj.transform.SetParent(m_memberList, false);

        AdjustListSize(barObj, m_memberList);
    }

    /// <summary>
    /// The list height is the larger of the enclosing screen height and the number of rows times
    /// the row height. The row height comes from the row's LayoutElement, or is 200 without one.
    /// For example, 12 rows of 80 on an 800-high screen give 960.
    /// </summary>
    void AdjustListSize(GameObject member, Transform list)
    {
        // Set proper list size
        float minHeight = 200.0f;
        LayoutElement layout = member.GetComponent<LayoutElement>();
        if (layout != null)
        {
            minHeight = layout.minHeight;
        }

        // GetComponentInParent starts at list.parent itself, so this is the nearest RectTransform
        // at or above the list's parent.
        RectTransform mainScreen = list.parent.GetComponentInParent<RectTransform>();
        RectTransform listRect = list.GetComponent<RectTransform>();

        if (listRect != null && mainScreen != null)
        {
            listRect.sizeDelta = new Vector2(listRect.sizeDelta.x, Mathf.Max(mainScreen.sizeDelta.y, list.childCount * minHeight));
        }
    }

    void ClearMembersList()
    {
        for (int i = 0; i < m_memberList.transform.childCount; ++i)
        {
            Destroy(m_memberList.GetChild(i).gameObject);
        }
    }
}
