/*
 * Guild members tab. It lists member bars sorted by fame contribution, and for officers and above
 * it adds a label followed by pending applicants. It also shows officer and member counts and
 * call-to-arms counters. The list is rebuilt from scratch on enable and on each member, request or
 * guild data event. If guild data or members are not cached, it queues a fetch and shows the
 * parent's loading state, and the arriving event triggers another rebuild. Initialize must set the
 * parent first, or rebuilds do nothing. A coroutine refreshes the call-to-arms text every second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIGuildMembersPanelBehaviour : MonoBehaviour
{
    [SerializeField]
    private GameObject m_memberBarPrefab;
    [SerializeField]
    private GameObject m_memberPendingBarPrefab;
    [SerializeField]
    private GameObject m_memberLabelPrefab;
    [SerializeField]
    private Transform m_memberList;
    [SerializeField]
    private Text m_membersCount;
    [SerializeField]
    private Text m_officersCount;
	[SerializeField]
	private Text m_ctaOwned;
	[SerializeField]
	private Text m_ctaSent;
	[SerializeField]
	private Text m_ctaNewTime;

    private GuildData m_guildData;
    private GuildMemberData m_playerMember;
    /// <summary>
    /// Counts rows created since the last clear, the pending label included. It sizes the list and
    /// gives each pending bar its index.
    /// </summary>
    private int m_childCount = 0;

    private UIGuildMultiPanelPopUpBehaviour m_parentPanel;

    public void Initialize(UIGuildMultiPanelPopUpBehaviour parent)
    {
        m_parentPanel = parent;
    }

    /// <summary>
    /// One handler serves all three events, and OnDisable removes the same three.
    /// </summary>
    private void OnEnable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
            return;

        game.GotGuildMembers += UpdateMemberList;
        game.GuildRequestsReceived += UpdateMemberList;
        game.GuildDataRecived += UpdateMemberList;
        UpdateMemberList();
        StartCoroutine(UpdateCallToArms());
    }

    private void OnDisable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
            return;

        game.GotGuildMembers -= UpdateMemberList;
        game.GuildRequestsReceived -= UpdateMemberList;
        game.GuildDataRecived -= UpdateMemberList;
    }

    private void UpdateMemberList()
    {
        if (m_parentPanel == null)
            return;

        // Destroy takes effect at the end of the frame, so the old children still count during
        // this rebuild; this is why sizing uses m_childCount rather than m_memberList.childCount.
        ClearMembersList();

        if (!GetGuildData())
        {
            m_parentPanel.SetupLoading();
            return;
        }
        else
        {
            m_parentPanel.DisableLoading();
        }

        if (m_guildData == null || m_guildData.Members == null || m_guildData.Members.Count == 0)
            return;

        List<GuildMemberData> orderedMembers = new List<GuildMemberData>();
        orderedMembers.AddRange(m_guildData.Members);
        // Orders members by FameContrib, highest first; on equal fame the higher rank comes first,
        // so with 100 fame each an officer precedes a member.
        orderedMembers.Sort((GuildMemberData a, GuildMemberData b) =>
            {
                if (a.FameContrib == b.FameContrib)
                    return ((int)b.RankInGuild).CompareTo((int)a.RankInGuild);
                else
                    return b.FameContrib.CompareTo(a.FameContrib);
            });
        for (int i = 0; i < orderedMembers.Count; i++)
        {
            if (orderedMembers[i] == null)
                continue;
            // The index is the member's position in the sorted order.
            AddMember(orderedMembers[i], i);
        }

        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null)
            return;

        m_playerMember = m_guildData.FindGuildPlayerByID(game.Player.ServerID);
        // Pending applicants are shown only when the viewing player ranks above Member.
        if (m_guildData.PendingMembers != null && m_guildData.PendingMembers.Count > 0 && m_playerMember.RankInGuild > GuildRank.Member )
        {
            GameObject spacer = GameObject.Instantiate(m_memberLabelPrefab);
            spacer.transform.SetParent(m_memberList, false);
            m_childCount++;

            for (int i = 0; i < m_guildData.PendingMembers.Count; i++)
            {
                if (m_guildData.PendingMembers[i] == null)
                    continue;
                AddPendingMember(m_guildData.PendingMembers[i]);
            }
        }

        UpdateOfficersCount();
        UpdateMembersCount();
    }

    private void ClearMembersList()
    {
        // Iterates in reverse over the current children.
        for (int i = m_memberList.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(m_memberList.GetChild(i).gameObject);
        }
        m_childCount = 0;
    }

    private void AddMember(GuildMemberData member, int id)
    {
        if (m_memberList == null || m_memberBarPrefab == null)
            return;

        GameObject obj = GameObject.Instantiate(m_memberBarPrefab);
        if (obj == null)
            return;
        UIGuildMemberBarBehaviour m = obj.GetComponent<UIGuildMemberBarBehaviour>();
        if (m != null)
            m.Initialize(member, id);

        obj.transform.SetParent(m_memberList, false);
        m_childCount++;

        AdjustListSize(obj, m_memberList);
    }

    private void AddPendingMember(GuildMemberData member)
    {
        // Applicants who already appear among the members are skipped.
        if (m_memberList == null || m_memberPendingBarPrefab == null || m_guildData.FindGuildPlayerByID((uint)member.PlayerID) != null)
            return;
        GameObject obj = GameObject.Instantiate(m_memberPendingBarPrefab);
        UIGuildPendingMemberBarBehaviour m = obj.GetComponent<UIGuildPendingMemberBarBehaviour>();
        if (m != null)
            m.Initialize(member, m_childCount);

        obj.transform.SetParent(m_memberList, false);
        m_childCount++;

        AdjustListSize(obj, m_memberList);
    }

    /// <summary>
    /// Sets the list height to the larger of the parent's height and m_childCount times the row
    /// height. The row height is the LayoutElement minHeight, or 102 without one; five rows at 102
    /// under a 400-high parent gives 510. It then sets the scrollbar value to 0.
    /// </summary>
    private void AdjustListSize(GameObject member, Transform list)
    {
        float childSize = 102;
        LayoutElement layoutElem = member.GetComponent<LayoutElement>();

        if (layoutElem != null)
        {
            childSize = layoutElem.minHeight;
        }

        // The search begins at the list's parent itself, since GetComponentInParent includes its
        // own object.
        RectTransform parent = list.parent.GetComponentInParent<RectTransform>();
        RectTransform rectTrans = list.GetComponent<RectTransform>();

        if (rectTrans != null && parent != null)
        {
            rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, Mathf.Max(parent.sizeDelta.y, m_childCount * childSize));
        }

        ScrollRect scrollRect = m_memberList.GetComponentInParent<ScrollRect>();
        if(scrollRect != null && scrollRect.verticalScrollbar != null)
        {
            scrollRect.verticalScrollbar.value = 0;
        }
    }

    /// <summary>
    /// Returns true only when the guild and a non-empty member list are cached; otherwise it queues
    /// the matching fetch and returns false.
    /// </summary>
    private bool GetGuildData()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
            return false;

        m_guildData = game?.GuildManager?.CurrentGuildData;

        if (m_guildData == null)
        {
            game.CommandsManager.QueueCommandLine("g_getGuildData");
            return false;
        }
        else if (m_guildData.Members == null || m_guildData.Members.Count == 0)
        {
            game.CommandsManager.QueueCommandLine("g_guildGetMembers");
            return false;
        }

        return true;
    }

    private void UpdateOfficersCount()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
            return;

        int officers = 0;

        if (m_guildData == null || m_officersCount == null)
            return;

        for (int i = 0; i < m_guildData.Members.Count; i++)
        {
            if (m_guildData.Members[i].RankInGuild == GuildRank.Officer)
                officers++;
        }

        // The maximum shown is at least 3, and the officer count is clamped to it; a level maximum
        // of 1 with 2 officers shows "2 / 3".
        float maxOfficers = Mathf.Max(game.GuildManager.GetMaxOfficers(m_guildData.Level), 3);
        m_officersCount.text = string.Format("{0} / {1}", Mathf.Clamp(officers, 0, maxOfficers), maxOfficers);
    }

    private void UpdateMembersCount()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
            return;

        if (m_membersCount == null || m_guildData == null)
            return;

        uint maxMembers = game.GuildManager.GetMaxMembers(m_guildData.Level);
        // The member count is clamped to the level's maximum before display.
        m_membersCount.text = string.Format("{0} / {1}", Mathf.Clamp(m_guildData.MembersCount, 0, maxMembers), maxMembers);
    }

    /// <summary>
    /// Waits one frame, then refreshes every second, and ends as soon as the game, the guild
    /// manager or the call-to-arms data is missing.
    /// </summary>
    private IEnumerator UpdateCallToArms()
    {
        yield return null;

        while (true)
        {
            var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

            if (game == null || game.GuildManager == null || game.GuildManager.CallToArms == null)
                yield break;

            if (m_ctaOwned != null)
                m_ctaOwned.text = Mathf.Clamp(game.GuildManager.CallToArms.Owned, 0, game.GuildManager.CallToArms.GetCurrentMax()) + "/" + game.GuildManager.CallToArms.GetCurrentMax();
            // Shows the sends left: the limit minus those sent, clamped; a limit of 5 with 2 sent
            // shows "3/5".
            if (m_ctaSent != null)
                m_ctaSent.text = Mathf.Clamp(PhoenixGame.CurrentGameData.CallToArmsMaxToSend - game.GuildManager.CallToArms.Sent.Count, 0, PhoenixGame.CurrentGameData.CallToArmsMaxToSend) + "/" + PhoenixGame.CurrentGameData.CallToArmsMaxToSend;
            if (m_ctaNewTime != null)
            {
                // The time since FirstTimestamp; the remaining cooldown shown is the reset
                // cooldown minus this value.
                long resetTime = RealTime.UnixTimestamp - game.GuildManager.CallToArms.FirstTimestamp;
                m_ctaNewTime.text = UIBehaviour.GetTimeString(PhoenixGame.CurrentGameData.CallToArmsResetCooldown - resetTime);
            }

            yield return new WaitForSeconds(1);
        }
    }

    public void ShowCallToArms()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null || m_guildData == null)
            return;

        // The guild level is passed as the popup's argument.
        game.CommandsManager.QueueCommandLine(string.Format("g_appendPopUp callToArms {0}", m_guildData.Level));
    }
}
