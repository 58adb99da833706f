/*
 * Fills one global guild ranking row from a GlobalGuildEntryData with its name, rank, fame, member
 * count and banner, skipping any text or banner reference left unassigned. Initialize stores the
 * entry and draws the row. RefreshBanner can be called again later to reapply the banner from the
 * stored entry.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGlobalGuildRankBehaviour : MonoBehaviour
{
    #region Fields
    [SerializeField]
    private Text m_name;
    [SerializeField]
    private Text m_rank;
    [SerializeField]
    private Text m_fame;
    [SerializeField]
    private Text m_members;
    [SerializeField]
    private GuildBannerComponent m_banner;
    private GlobalGuildEntryData m_entryData;
    #endregion

    #region Public members
    public void Initialize(GlobalGuildEntryData entryData)
    {
        // A null entry is ignored and the previously shown data stays.
        if (entryData == null)
        {
            return;
        }
        m_entryData = entryData;

        SetupView();
    }

    void SetupView()
    {
        if(m_entryData == null)
        {
            return;
        }

        if (m_name != null)
        {
            m_name.text = m_entryData.GuildName;
        }
        if (m_rank != null)
        {
            m_rank.text = m_entryData.Rank.ToString();
        }
        if (m_fame != null)
        {
            m_fame.text = m_entryData.GuildFame.ToString();
        }
        if (m_members != null)
        {
            // Member count is shown against a fixed 20, e.g. 14 members gives 14/20.
            m_members.text = m_entryData.MembersCount.ToString() + "/20";
        }
        RefreshBanner();
    }

    public void RefreshBanner()
    {
        if (m_banner != null && m_entryData != null)
        {
            m_banner.SetProperties(m_entryData.Banner);
        }
    }
    #endregion

}
