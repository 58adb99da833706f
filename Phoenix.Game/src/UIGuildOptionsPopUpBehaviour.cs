using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
#if UNITY_5
using UnityEngine.SceneManagement;
#endif
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

/// Behaviour of the appview guild pop up component.
public class UIGuildOptionsPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// Object for member bar control prefab.
    [SerializeField]
    GameObject m_memberPrefab;
    /// The member list.
    [SerializeField]
    Transform m_memberList;
    /// Text component for name display.
    [SerializeField]
    Text m_guildName;
    /// Text component for guild level display.
    [SerializeField]
    Text m_guildLevel;
    [SerializeField]
    Text m_officerNumber;
    /// Button component for guild disband.
    [SerializeField]
    Button m_disband;
    /// Button component for guild leaving.
    [SerializeField]
    Button m_leave;
    GuildData m_guildData;
    GuildMemberData m_playerMember;
    bool m_eventsAttached;

    private Dictionary<uint, UIGuildOptionsMemberBarBehaviour> m_membersBarList = new Dictionary<uint, UIGuildOptionsMemberBarBehaviour>();

    /// See <see cref="UIPopUpWindowBehaviour.Initialize"/> for details of arguments handling.
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName)) return false;

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        m_guildData = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GuildManager.CurrentGuildData;
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_playerMember = m_guildData.FindGuildPlayerByID(game.Player.ServerID);

        if (m_playerMember != null) {
            if (m_playerMember.RankInGuild == GuildRank.Leader)
            {
                if (m_disband != null)
                    m_disband.gameObject.SetActive(true);
                if (m_leave != null)
                    m_leave.gameObject.SetActive(false);
            }
            else {
                if (m_disband != null)
                    m_disband.gameObject.SetActive(false);
                if (m_leave != null)
                    m_leave.gameObject.SetActive(true);
            }
        }

        FillValues();

        return true;
    }

    void FillValues()
    {
        ClearMembersList();
        if (m_guildName != null)
            m_guildName.text = m_guildData.Name;
        if (m_guildLevel != null)
            m_guildLevel.text = m_guildData.Level.ToString();

        UpdateOfficersCount();

        for (int i = 0; i < m_guildData.Members.Count; i++)
        {
            AddMember(m_guildData.Members[i]);
        }
    }

    void AddMember(GuildMemberData member)
    {
        if (m_memberList == null || m_memberPrefab == null)
            return;

        GameObject member_go = Instantiate(m_memberPrefab);
        UIGuildOptionsMemberBarBehaviour member_bar = member_go.GetComponent<UIGuildOptionsMemberBarBehaviour>();
        if (member_bar != null)
            member_bar.Initialize(member, this);
        member_go.transform.SetParent(m_memberList, false);
        member_go.transform.localScale = Vector3.one;
        m_membersBarList.Add((uint)member.PlayerID, member_bar);
        AdjustListSize(member_go, m_memberList);
    }

    void AdjustListSize(GameObject member, Transform list)
    {
        float default_height = 200f;
        LayoutElement elem = member.GetComponent<LayoutElement>();
        if (elem != null)
            default_height = elem.minHeight;

        RectTransform panel = list.GetComponentInParent<RectTransform>();

        RectTransform listRect = list.GetComponent<RectTransform>();
        if (listRect != null && panel != null)
        {
            // Make sure the appview list size depends of the amount of rows we want.
	        listRect.sizeDelta = new Vector2(listRect.sizeDelta.x, Mathf.Max(panel.sizeDelta.y, list.childCount * default_height));
        }
    }

    void ClearMembersList()
    {
        m_membersBarList.Clear();
        for (int i = 0; i < m_memberList.transform.childCount; i++)
            Destroy(m_memberList.GetChild(i).gameObject);
    }

    /// Delete guild.
    public void OnDisbandGuild()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_pushPopUp guildDisbandConfirm");
    }

    /// Leave this guild.
    public void OnLeaveGuild()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_pushPopUp guildLeaveConfirm");
    }

    public void OnPromoteMember(GuildMemberData memeber)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_guildPromotePlayer " + memeber.PlayerID);
    }

    public void OnDemoteMember(GuildMemberData memeber)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_guildDemotePlayer " + memeber.PlayerID);
    }

    public void OnRemoveMember(GuildMemberData memeber)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_guildRemovePlayer " + memeber.PlayerID);
    }

    void Start()
    {
        if (m_eventsAttached)
            return;
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;
        game.GuildMemberPromoted += OnMemberPromoted;
        game.GuildMemberDemoted += OnMemberDemoted;
        game.GuildMemberRemoved += OnMemberRemoved;
        m_eventsAttached = true;
    }

    void OnDestroy()
    {
        if (!m_eventsAttached)
            return;
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;
        game.GuildMemberPromoted -= OnMemberPromoted;
        game.GuildMemberDemoted -= OnMemberDemoted;
        game.GuildMemberRemoved -= OnMemberRemoved;
        m_eventsAttached = false;
    }

    void OnMemberPromoted(bool success, uint memberId)
    {
        if (success)
        {
            if (m_membersBarList.ContainsKey(memberId))
            {
                m_membersBarList[memberId].UpdateRank();
                UpdateOfficersCount();
            }
        }
    }

    void OnMemberDemoted (bool success, uint memberId)
    {
        if (success)
        {
            if (m_membersBarList.ContainsKey(memberId))
            {
                m_membersBarList[memberId].UpdateRank();
                UpdateOfficersCount();
            }
        }
    }

    void OnMemberRemoved (bool success, uint memberId)
    {
        if (success)
        {
            FillValues();
        }
    }

	void UpdateOfficersCount()
	{
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || m_guildData == null)
            return;

        if (m_officerNumber != null)
        {
            int totalOfficers = 0;
            for (int i = 0; i < m_guildData.Members.Count; i++)
            {
                if (m_guildData.Members[i].RankInGuild == GuildRank.Officer)
                    totalOfficers++;
            }
            int maxOfficers = (int)Mathf.Max((float)game.GuildManager.GetMaxOfficers(m_guildData.Level), 3f);
            m_officerNumber.text = Math.Max(0, Mathf.Min(totalOfficers, maxOfficers)).ToString();
        }

	}
}
