/*
 * Shows a loading panel, then polls the server for guild data, members and pending requests by
 * queuing commands every three seconds, up to ten times, until FillValues clears m_gettingData.
 * Game events drive the rest: received members swap in the content panel and rebuild the list,
 * received requests rebuild it again, and received guild data refreshes only the fame counter and
 * chest button. The list shows members sorted by fame, then rank, then, for players ranked above
 * Member, a label and one bar per pending request. Handlers are added in Initialize and removed in
 * OnDestroy, so any new subscription needs both.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections;

/// Behaviour of the guild panel pop up component.
public class UIGuildPanelPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// Object for member bar control prefab.
    [SerializeField]
    GameObject m_memberBarPrefab;
    /// Object for pending member bar control prefab.
    [SerializeField]
    GameObject m_memberPendingBarPrefab;
    /// Object for member label control prefab.
    [SerializeField]
    GameObject m_memberLabelPrefab;
    /// Text component for fame display.
    [SerializeField]
    Text m_fameCounter;
    /// Slider component for fame progress display.
    [SerializeField]
    Slider m_guildFameProgress;
    /// The member list.
    [SerializeField]
    Transform m_memberList;
    /// Text component for name display.
    [SerializeField]
    Text m_guildName;
    /// The GameObject to display when guild data is being loaded.
    [SerializeField] GameObject m_loadingGuildDataPanel;
    /// The GameObject to display when guild data is loaded.
    [SerializeField] GameObject m_contentLoadedPanel;
    /// Banner component.
    [SerializeField]
    GuildBannerComponent m_banner;
    /// Button component for opening the guild chest.
    [SerializeField]
    Button m_openButton;

    GuildData m_guildData;
    GuildMemberData m_playerMember;
    /// <summary>
    /// True while GetGuildData should keep re-sending requests; FillValues sets it to false, which
    /// ends the polling loop at its next check.
    /// </summary>
    bool m_gettingData;

    /// <summary>
    /// Used both on open and in OnPopUpPopped; OnGuildDataLoaded reverses it once members arrive.
    /// </summary>
    private void SetupLoading()
    {
        if (m_loadingGuildDataPanel != null)
            m_loadingGuildDataPanel.SetActive(true);
        if (m_contentLoadedPanel != null)
            m_contentLoadedPanel.SetActive(false);
    }

    /// See <see cref="UIPopUpWindowBehaviour.Initialize"/> for details of arguments handling.
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Returning here skips the coroutine and every event subscription.
        if (!base.Initialize(popUpManager, popUpInitParams, popupName)) return false;

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        SetupLoading();
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // The coroutine runs to its first yield at once, so the first batch of requests is queued
        // before this method returns.
        StartCoroutine(GetGuildData());
        game.GuildChestOpened += OnChestOpened;
        game.PopUpPopped += OnPopUpPopped;
        game.GotGuildMembers += OnGuildDataLoaded;
        game.GuildRequestsReceived += UpdateMemberList;
        game.GuildDataRecived += OnGuildDataRecived;

        // Placeholder until UpdateFameCounter overwrites it, which needs m_playerMember to be
        // found.
        if (m_fameCounter != null)
            m_fameCounter.text = LocalizationKit.Loc._("Label_GuildWaitingForServer");

        return true;
    }

    IEnumerator GetGuildData()
    {
        m_gettingData = true;
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // With 10 tries and 3 seconds between them, requests go out at 0, 3, … 27 s; once the
        // tenth wait ends the counter is 0, the loop exits and every pop-up is closed.
        int retrynum = 10;
        float retryInterval = 3;
        while (retrynum > 0 && m_gettingData)
        {
            game.CommandsManager.QueueCommandLine("g_getGuildData");
            game.CommandsManager.QueueCommandLine("g_guildGetMembers");
            game.CommandsManager.QueueCommandLine("g_guildGetPendingRequests");
            retrynum--;
            yield return new WaitForSeconds(retryInterval);
        }
        if (retrynum == 0)
            game.CommandsManager.QueueCommandLine("g_popAllPopUps");
    }

    /// <summary>
    /// Unsubscribes the same five handlers that Initialize added; if the game instance is gone
    /// there is nothing to remove from.
    /// </summary>
    void OnDestroy()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;
        game.PopUpPopped -= OnPopUpPopped;
        game.GuildChestOpened -= OnChestOpened;
        game.GotGuildMembers -= OnGuildDataLoaded;
        game.GuildRequestsReceived -= UpdateMemberList;
        game.GuildDataRecived -= OnGuildDataRecived;
    }

    void FillValues()
    {
        // Cleared before the null check, so polling stops even when the data turns out to be
        // missing.
        m_gettingData = false;

        // On missing data the name, banner, button and counter keep whatever they last showed.
        if (m_guildData == null)
        {
            PhoenixLog.LogError("Trying to initialize pop up controlls without guild data. - bad data from server!");
            return;
        }

        if (m_guildName != null)
            m_guildName.text = m_guildData.Name;

        if (m_banner != null)
            m_banner.SetProperties(m_guildData.Banner);

        UpdateOpenButton();
        UpdateFameCounter();
    }

    /// <summary>
    /// Runs both on GotGuildMembers, through OnGuildDataLoaded, and directly on
    /// GuildRequestsReceived, so either reply rebuilds the list and ends polling through
    /// FillValues.
    /// </summary>
    void UpdateMemberList()
    {
        SetupGuildData();
        ClearMembersList();

        List<GuildMemberData> members;
        members = new List<GuildMemberData>();
        // Sorting works on this copy, so the order of m_guildData.Members is left alone.
        members.AddRange(m_guildData.Members);

        //Sort by fame then rank
        members.Sort(delegate(GuildMemberData A, GuildMemberData B)
                    {
                        // Higher FameContrib comes first; on a tie the higher numeric rank comes
                        // first, e.g. two members at 50 fame with ranks 1 and 2 give
                        // 2.CompareTo(1) = 1, placing the rank-2 member ahead.
                        if (A.FameContrib == B.FameContrib)
                            return ((int)B.RankInGuild).CompareTo((int)A.RankInGuild);
                        else
                            return B.FameContrib.CompareTo(A.FameContrib);
                    });

        for (int i = 0; i < members.Count; i++)
        {
            // The index in the sorted order is passed to the member bar as its position.
            AddMember(members[i], i);
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_playerMember = m_guildData.FindGuildPlayerByID(game.Player.ServerID);

        // Reads m_playerMember without a null check, so the player must be listed among the
        // guild's members here.
        if (m_guildData.PendingMembers.Count > 0 && (int)m_playerMember.RankInGuild > (int)GuildRank.Member)
        {
            // The label becomes a child of the list, so it counts in childCount, which sets the
            // pending bars' positions and the list height.
            GameObject label = Instantiate(m_memberLabelPrefab);
            label.transform.SetParent(m_memberList, false);

            for (int i = 0; i < m_guildData.PendingMembers.Count; i++)
            {
                AddPendingMember(m_guildData.PendingMembers[i]);
            }
        }

        FillValues();
    }

    bool GuildChestUnlocked
    {
        get { return m_guildData.ChestState == (uint)Phoenix.NetProtocol.EGuildChestState.eChestUnlocked; }
    }

    bool PlayerHasCollectedTheChest
    {
        get { return m_playerMember.ChestState == (uint)Phoenix.NetProtocol.EGuildChestState.eChestCollected; }
    }

    bool ChestResetTimeHasPassed
    {
        get
        {
            // A ChestOpenTime of 0 counts as already reset; e.g. opened at 1000 with a reset time
            // of 3600, the check becomes true once the timestamp passes 4600.
            return m_guildData.ChestOpenTime == 0 ||
                (RealTime.UnixTimestamp - m_guildData.ChestOpenTime) > PhoenixGame.CurrentGameData.ChestResetTime;
        }
    }

    // Checks if player is officer or leader
    bool PlayerIsGuildOfficer
    {
        // Relies on the enum's numeric order, counting every rank at or above Officer.
        get { return m_playerMember != null && m_playerMember.RankInGuild >= GuildRank.Officer; }
    }

    void UpdateOpenButton()
    {
        if (m_openButton == null || m_playerMember == null)
            return;

        // Visible only when the guild chest is unlocked and this player has not collected it.
        m_openButton.gameObject.SetActive(GuildChestUnlocked && !PlayerHasCollectedTheChest);
        // FillValues and OnGuildDataRecived both call this, so clearing first keeps OpenChest
        // registered once per button.
        m_openButton.onClick.RemoveAllListeners();
        m_openButton.onClick.AddListener(OpenChest);
    }

    void UpdateFameCounter()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Without the player's member entry nothing is updated, so the waiting text from
        // Initialize remains.
        if (m_playerMember == null)
            return;

        uint fameAmount = m_guildData.Fame;
        int fameNeeded = PhoenixGame.CurrentGameData.FullChestFame;
        // Seconds left until the chest resets; e.g. opened at 1000 with reset time 3600 at
        // timestamp 2000 gives 2600.
        long timeUntilReset = (m_guildData.ChestOpenTime + PhoenixGame.CurrentGameData.ChestResetTime) - RealTime.UnixTimestamp;

        if (m_fameCounter != null)
        {
            // The countdown shows only while this player's collection is still inside the reset
            // window; otherwise rich text renders fame over the target, e.g. 120 in green then
            // "/500" in white.
            if (PlayerHasCollectedTheChest && !ChestResetTimeHasPassed)
            {
                m_fameCounter.text = UIBehaviour.GetTimeString(timeUntilReset);
            }
            else
            {
                m_fameCounter.text = "<color=#00ff00>";
                m_fameCounter.text += fameAmount;
                m_fameCounter.text += "</color><color=#ffffff>/";
                m_fameCounter.text += fameNeeded;
                m_fameCounter.text += "</color>";
            }
        }

        if (m_guildFameProgress != null)
        {
            if (!GuildChestUnlocked)
            {
                m_guildFameProgress.transform.gameObject.SetActive(true);
                // Float division gives the fill fraction, e.g. 120 of 500 sets 0.24; an unlocked
                // chest shows a full bar.
                m_guildFameProgress.value = fameAmount / (float)fameNeeded;
            }
            else
            {
                m_guildFameProgress.value = 1f;
            }
        }
    }

    /// <summary>
    /// FindGuildPlayerByID can yield null; the open button, fame counter and officer check test for
    /// that.
    /// </summary>
    void SetupGuildData()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_guildData = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GuildManager.CurrentGuildData;
        m_playerMember = m_guildData.FindGuildPlayerByID(game.Player.ServerID);
    }

    void OnGuildDataLoaded()
    {
        SetupGuildData();

        if (m_loadingGuildDataPanel != null)
            m_loadingGuildDataPanel.SetActive(false);

        if (m_contentLoadedPanel != null)
            m_contentLoadedPanel.SetActive(true);

        UpdateMemberList();
    }

    /// <summary>
    /// Refreshes only the counter and button; it neither rebuilds the list nor stops polling.
    /// </summary>
    void OnGuildDataRecived()
    {
        UpdateFameCounter();
        UpdateOpenButton();
    }

    void ClearMembersList()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < m_memberList.transform.childCount; i++)
            Destroy(m_memberList.GetChild(i).gameObject);
    }

    /// <summary>
    /// Reloads members and requests when another pop-up closes; the loading panel stays up until
    /// GotGuildMembers reaches OnGuildDataLoaded. The polling coroutine is not restarted.
    /// </summary>
    void OnPopUpPopped()
    {
        // do not reload if click is for guild creation
        if (UIBehaviour.Instance.IsPopUpOpened("createGuild"))
            return;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine("g_guildGetMembers");
        game.CommandsManager.QueueCommandLine("g_guildGetPendingRequests");
        ClearMembersList();

        this.SetupLoading();
    }

    private void OnChestOpened(int runeEntityDataID)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Passes the chest's rune ID and "guildPanel" as arguments to the "youDiscovered" pop-up.
        game.CommandsManager.QueueCommandLine("g_pushPopUp youDiscovered " + runeEntityDataID.ToString() + " guildPanel");
    }

    /// Opens the guild chest.
    void OpenChest()
    {
        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance;
        // With full storage the chest is not opened; the "maxStorageReached" pop-up is shown
        // instead.
        if (phoenixGame.GameInstance.IsStorageFull())
        {
            string command = string.Format("g_pushPopUp maxStorageReached true");
            phoenixGame.ExecuteCommand(command);
        }
        else
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            game.CommandsManager.QueueCommandLine("g_guildOpenChest");
            // Requesting guild data after opening lets GuildDataRecived refresh the counter and
            // button with the new chest state.
            game.CommandsManager.QueueCommandLine("g_getGuildData");
        }


    }

    void AddMember(GuildMemberData member, int id)
    {
        if (m_memberList == null || m_memberBarPrefab == null)
            return;

        GameObject member_go = Instantiate(m_memberBarPrefab);
        UIGuildMemberBarBehaviour member_bar = member_go.GetComponent<UIGuildMemberBarBehaviour>();
        if (member_bar != null)
            member_bar.Initialize(member, id);
        member_go.transform.SetParent(m_memberList, false);
        member_go.transform.localScale = Vector3.one;
        AdjustListSize(member_go, m_memberList);
    }

    void AddPendingMember(GuildMemberData member)
    {
        // Requests from players already found among the members get no bar.
        if (m_memberList == null || m_memberPendingBarPrefab == null || m_guildData.FindGuildPlayerByID((uint)member.PlayerID) != null)
            return;

        GameObject member_go = Instantiate(m_memberPendingBarPrefab);
        UIGuildPendingMemberBarBehaviour member_bar = member_go.GetComponent<UIGuildPendingMemberBarBehaviour>();

        if (member_bar != null)
            member_bar.Initialize(member, m_memberList.childCount);

        member_go.transform.SetParent(m_memberList, false);
        member_go.transform.localScale = Vector3.one;
        AdjustListSize(member_go, m_memberList);
    }

    void AdjustListSize(GameObject member, Transform list)
    {
        // Row height falls back to 200 when the bar has no LayoutElement.
        float default_height = 200f;
        LayoutElement elem = member.GetComponent<LayoutElement>();
        if (elem != null)
            default_height = elem.minHeight;

        // GetComponentInParent checks the starting object first, so this is normally the list
        // parent's own RectTransform.
        RectTransform panel = list.parent.GetComponentInParent<RectTransform>();

        RectTransform listRect = list.GetComponent<RectTransform>();
        if (listRect != null && panel != null)
        {
            // Make sure the appview list size depends of the amount of rows we want.
            listRect.sizeDelta = new Vector2(listRect.sizeDelta.x, Mathf.Max(panel.sizeDelta.y, list.childCount * default_height));
        }
        var scrollList = m_memberList.transform.GetComponentInParent<ScrollRect>();
        if (scrollList != null && scrollList.verticalScrollbar != null)
            scrollList.verticalScrollbar.value = 0; // From top
    }
};
