/*
 * Drives a pop-up for sending Facebook app requests: invitations to friends who are new players,
 * and dust gifts to friends already playing. Two views share a page index and a list of selected
 * friend IDs; UpdateAvatars fills the avatar cells for the current page and asks the game to fetch
 * more friends when a page comes back short. Taps return through AvatarSelected, which keeps
 * invites used plus pending selections within SocialMaxInvites. Game events, subscribed in
 * OnEnable and removed in OnDisable, redraw the list after fetches, invites and gifts, and a
 * coroutine counts down to the social reset time.
 */
using Phoenix;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using DalviVan.MultiplatformSDK;
using LocalizationKit;

public class UISocialSendInvitePopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// True for the playing-friends view (gifts), false for the new-players view (invites); the
    /// pop-up opens on the playing view.
    /// </summary>
    bool m_inGamePlayersView = true;
    [SerializeField]
    private UIFriendAvatarBehaviour[] m_avatars;
    [SerializeField]
    private Text m_giftsCapacity;
    [SerializeField]
    private Button m_inviteButton;
    [SerializeField]
    private Button m_sendButton;
    [SerializeField]
    private GameObject m_notConnected;
    [SerializeField]
    private GameObject m_invitingFriends;
    [SerializeField]
    private GameObject m_lockedInviting;
    [SerializeField]
    private GameObject m_nextPageButton;
    [SerializeField]
    private GameObject m_previousPageButton;
    [SerializeField]
    private Text m_resetTime;
    [SerializeField]
    private Text m_bonusPoints;
    [SerializeField]
    private Color m_availableGiftsColor;
    [SerializeField]
    private Color m_fullGiftsColor;
    [SerializeField]
    private Text m_lockedMessageTimer;
    [SerializeField]
    private Text m_lockedMessage;
    [SerializeField]
    private Image m_newPlayerBackground;
    [SerializeField]
    private Image m_playingPlayersBackground;
    [SerializeField]
    private Color m_selectedButtonColor;
    [SerializeField]
    private Color m_deselectedButtonColor;

    /// <summary>
    /// Unix time compared against RealTime.UnixTimestamp by the countdown; set in SetTimer.
    /// </summary>
    private long m_resetTimestamp;
    private List<string> m_selectedFriends;
    private int m_currentPage = 0;
    /// <summary>
    /// Keeps the game events from being subscribed twice across repeated enables.
    /// </summary>
    private bool m_eventsConnected = false;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetTitleBarMainEnabled(false);
        SetBackgroundEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        SetBackgroundAlpha(0.9f);
        m_selectedFriends = new List<string>();

        // Applies the current connection state to the panels; when connected this also requests
        // the first page of friends for the current view.
        OnConnectedToFacebook(FacebookSocialBehaviour.IsConnected);
        if (FacebookSocialBehaviour.IsConnected)
            game.CommandsManager.QueueCommandLine("g_getCurrentSocialRecipients", null);

        int bonusPoints = PhoenixGame.CurrentGameData.SummonerDustGiftForNewPlayers;

        if (m_bonusPoints != null)
            m_bonusPoints.text = "+" + bonusPoints.ToString() + " " +  LocalizationKit.Loc._("UI_SummonersDustCurrency");

        UpdateUIElements();
        UpdateAvatars();
        return true;

    }

    /// <summary>
    /// The page is reset after UpdateUIElements, so the page buttons it refreshes still reflect the
    /// old page; the view switches call UpdatePageButtons again afterwards.
    /// </summary>
    public void ClearSelection()
    {
        m_selectedFriends.Clear();
        UpdateUIElements();
        m_currentPage = 0;
    }


    public void AvatarSelected(string id)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        // Checked before the toggle, so removing a selection still works at the cap. Example: 4
        // invites used, 1 selected, cap 5 gives 5 >= 5, so tapping a new friend does nothing while
        // tapping the selected one frees a slot.
        bool invitesReached = game.FriendsManager.InvitesUsed + m_selectedFriends.Count >= PhoenixGame.CurrentGameData.SocialMaxInvites;

        if (m_selectedFriends.Contains(id))
        {
            m_selectedFriends.Remove(id);
            DeselectAvatar(id);
        }
        else if (!invitesReached)
        {
            m_selectedFriends.Add(id);
            SelectAvatar(id);
        }

        UpdateUIElements();
    }

    public void Invite()
    {
        if (m_selectedFriends.Count == 0 || !FacebookSocialBehaviour.IsConnected)
            return;

        // The callback turns the returned request into a queued game command; GetSocialObjectData
        // supplies the object ID sent with the request.
        FacebookPlatform.Instance.SendAppRequest("", LocalizationKit.Loc._("Social_InviteMessage"), GetSocialObjectData().InviteObjectId, m_selectedFriends, null, delegate(string requestId, List<string> toIds)
        {
            RequestCallback("g_inviteFacebookFriends", requestId, toIds);
        });
    }

    public void SendGifts()
    {
        if (m_selectedFriends.Count == 0 || !FacebookSocialBehaviour.IsConnected)
            return;

        FacebookPlatform.Instance.SendAppRequest("", LocalizationKit.Loc._("Social_SDGiftMessage"), GetSocialObjectData().SummonersDustGiftId, m_selectedFriends, null, delegate(string requestId, List<string> toIds)
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            if (game == null)
                return;

            // The sender's user ID goes into the command ahead of the recipient IDs.
            RequestCallback("g_sendFacebookGifts " + FacebookPlatform.Instance.AccessToken.UserId, requestId, toIds);
        });
    }

    public static SocialObjectsData GetSocialObjectData()
    {
        return PhoenixGame.SocialObjectsDataManager.FindDataByID(PhoenixGame.CurrentGameData.SocialProductionObjectsData);
    }

    private void RequestCallback(string command, string requestId, List<string> toIds)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        // An empty request ID queues nothing.
        if (string.IsNullOrEmpty(requestId))
            return;

        // Each recipient is prefixed by a space, so IDs a and b turn "g_inviteFacebookFriends"
        // into "g_inviteFacebookFriends a b"; with no recipients nothing is queued.
        string ids = "";
        if (toIds != null && toIds.Count > 0)
        {
            for(int i = 0; i < toIds.Count; i++)
                ids += " " + toIds[i];
        }

        if (!string.IsNullOrEmpty(ids))
            game.CommandsManager.QueueCommandLine(command + ids, null);
    }

    public void ConnectToFacebook()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;
        game.InvokeConnectToFacebook();
    }

    public void OpenCamp()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        // Closes this pop-up first, then opens the camp pop-up, in that queued order.
        game.CommandsManager.QueueCommandLine("g_popPopUp", null);
        game.CommandsManager.QueueCommandLine("g_pushPopUp summonersCamp", null);
    }

    public void NextPage()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        // Advances only if the current view holds at least as many friends as a full page up to
        // the current one. Example: 6 per page and 8 playing friends: from page 0 wanted is 6 <=
        // 8, so page becomes 1; from page 1 wanted is 12 > 8, so it stays. The cells are redrawn
        // either way.
        int friendsPerPage = PhoenixGame.CurrentGameData.SocialMaxFriendsPerPage;
        int wantedFriends = friendsPerPage * (m_currentPage + 1);

        
        bool playingFriendNeeded = m_inGamePlayersView &&  wantedFriends <= game.FriendsManager.PlayingFriends.Count;
        bool invitableFriendNeeded = !m_inGamePlayersView && wantedFriends <= game.FriendsManager.NewPlayers.Count;
        if (playingFriendNeeded || invitableFriendNeeded)
            m_currentPage++;

        UpdateAvatars();
        UpdatePageButtons();
    }

    public void PreviousPage()
    {
        if (m_currentPage == 0)
            return;

        m_currentPage--;
        
        UpdateAvatars();
        UpdatePageButtons();
    }

    public void NewPlayers()
    {
        if (!m_inGamePlayersView)
            return;

        m_inGamePlayersView = !m_inGamePlayersView;
        // Switching views drops the selection and returns to page 0 before the cells are refilled.
        ClearSelection();
        UpdateAvatars();
        UpdatePageButtons();
    }

    public void InGamePlayers()
    {
        if (m_inGamePlayersView)
            return;

        m_inGamePlayersView = !m_inGamePlayersView;
        ClearSelection();
        UpdateAvatars();
        UpdatePageButtons();
    }

    private void UpdateUIElements()
    {
        if (m_inviteButton != null)
        {
            // Both action buttons need at least one selection; only the one matching the view is
            // shown, Invite for new players and Send for playing friends.
            m_inviteButton.interactable = m_selectedFriends.Count > 0;
            m_inviteButton.gameObject.SetActive(!m_inGamePlayersView);
        }

        if (m_sendButton != null)
        {
            m_sendButton.interactable = m_selectedFriends.Count > 0;
            m_sendButton.gameObject.SetActive(m_inGamePlayersView);
        }

        UpdateGiftsCapacity();
        UpdatePageButtons();
    }

    private void UpdatePageButtons()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
            return;

        // Both branches show Next always and Previous past page 0; they differ only in which tab
        // background gets the selected colour.
        if (m_inGamePlayersView)
        {
            if (m_nextPageButton != null)
                m_nextPageButton.SetActive(true);

            if (m_previousPageButton != null)
                m_previousPageButton.SetActive(m_currentPage > 0);

            if (m_newPlayerBackground != null)
                m_newPlayerBackground.color = m_deselectedButtonColor;

            if (m_playingPlayersBackground != null)
                m_playingPlayersBackground.color = m_selectedButtonColor;
        }
        else
        {
            if (m_nextPageButton != null)
                m_nextPageButton.SetActive(true);

            if (m_previousPageButton != null)
                m_previousPageButton.SetActive(m_currentPage > 0);

            if (m_newPlayerBackground != null)
                m_newPlayerBackground.color = m_selectedButtonColor;

            if (m_playingPlayersBackground != null)
                m_playingPlayersBackground.color = m_deselectedButtonColor;
        }
    }

    private void UpdateGiftsCapacity()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_giftsCapacity == null || game == null || game.FriendsManager == null)
            return;

        // Pending selections count as used. Example: 3 used, 2 selected, cap 5 shows "5/5" in the
        // full colour.
        int count = game.FriendsManager.InvitesUsed + m_selectedFriends.Count;
        m_giftsCapacity.text = $"{count}/{PhoenixGame.CurrentGameData.SocialMaxInvites}";

        // Only an exact match with the cap counts as full.
        bool full = count == PhoenixGame.CurrentGameData.SocialMaxInvites;
        m_giftsCapacity.color = full ? m_fullGiftsColor : m_availableGiftsColor;

        if (m_lockedInviting != null)
        {
            // The locked panel appears only when invites already used reach the cap on their own,
            // not when pending selections fill it.
            m_lockedInviting.SetActive(full && m_selectedFriends.Count == 0);
            if (full && m_selectedFriends.Count == 0)
            {

                m_lockedMessage.text = string.Format(LocalizationKit.Loc._("UI_SocialLockedMessage"), "\n\n\n");
            }
        }
    }

    private void UpdateAvatars()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null || game.FriendsManager == null || !FacebookSocialBehaviour.IsConnected)
            return;
        int maxFriendsPerPage = PhoenixGame.CurrentGameData.SocialMaxFriendsPerPage;
        // Cells past the end of the returned list get null and hide themselves.
        List<FriendData> pageFriends = game.FriendsManager.GetFriendsPage(m_inGamePlayersView, m_currentPage, maxFriendsPerPage);

        // A short or missing page triggers a fetch of up to SocialFriendsFetchLimit friends for
        // the current view, unless the FriendsManager flag for that view (TotalPlayingFriends or
        // TotalNewFriends) is set; the matching fetched event runs this method again.
        if (pageFriends == null || pageFriends.Count < maxFriendsPerPage)
        {
            int amountFriends = PhoenixGame.CurrentGameData.SocialFriendsFetchLimit;
            if (m_inGamePlayersView && !game.FriendsManager.TotalPlayingFriends)
                game.InvokeFetchPlayingFriends(null, amountFriends);
            else if (!m_inGamePlayersView && !game.FriendsManager.TotalNewFriends)
                game.InvokeFetchInvitableFriends(null, amountFriends);
        }

        for (int i = 0; i < m_avatars.Length; i++)
        {
            FriendData friend = null;
            if (pageFriends != null && pageFriends.Count > i)
                friend = pageFriends[i];

            // Cells in the new-players view get isNew true.
            m_avatars[i].Initialize(friend, !m_inGamePlayersView, this);

            // Auto-selection goes through AvatarSelected, so each one raises the count tested for
            // the next cell.
            if (m_selectedFriends.Contains(friend?.ID)) // If friend was already selected
                m_avatars[i].Select();
            else if (friend != null && m_inGamePlayersView && game.FriendsManager.InvitesUsed + m_selectedFriends.Count < PhoenixGame.CurrentGameData.SocialMaxInvites) // While gifts remain, select playing friends automatically
                AvatarSelected(friend.ID);
        }
    }

    private void SelectAvatar(string id)
    {
        // Stops at the first cell with a matching ID; an ID with no cell on screen is ignored.
        for(int i = 0; i < m_avatars.Length; i++)
        {
            if (m_avatars[i].ID == id)
            {
                m_avatars[i].Select();
                return;
            }
        }
    }

    private void DeselectAvatar(string id)
    {
        for (int i = 0; i < m_avatars.Length; i++)
        {
            if (m_avatars[i].ID == id)
            {
                m_avatars[i].Deselect();
                return;
            }
        }
    }

    private void OnEnable()
    {

        // The timer restarts on every enable, while events are subscribed only once until
        // OnDisable removes them.
        SetTimer();

        if (m_eventsConnected)
            return;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.ConnectedToFacebook += OnConnectedToFacebook;
        game.FriendsGifted += OnFriendsGifted;
        game.FriendsInvited += OnFriendsInvited;
        game.InvitableFriendsFetched += OnInvitableFriendsFetched;
        game.PlayingFriendsFetched += OnPlayingFriendsFetched;
        game.SocialRecipientsFetched += OnSocialRecipientsFetched;

        m_eventsConnected = true;
    }

    private void OnDisable()
    {
        if (!m_eventsConnected)
            return;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.ConnectedToFacebook -= OnConnectedToFacebook;
        game.FriendsGifted -= OnFriendsGifted;
        game.FriendsInvited -= OnFriendsInvited;
        game.InvitableFriendsFetched -= OnInvitableFriendsFetched;
        game.PlayingFriendsFetched -= OnPlayingFriendsFetched;
        game.SocialRecipientsFetched -= OnSocialRecipientsFetched;
        m_eventsConnected = false;
    }

    private void SetTimer()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_resetTime == null || game == null || game.FriendsManager == null || game.Player == null)
            return;

        m_resetTimestamp = game.Player.Get24HSocialTimestamp();
        StartCoroutine(UpdateTimer());
    }

    IEnumerator UpdateTimer()
    {
        // Waits one frame, then rewrites both timer texts every second until the reset time has
        // passed; a countdown of exactly zero is still shown.
        yield return null;
        while (true)
        {
            long countdown = m_resetTimestamp - RealTime.UnixTimestamp;
            if (countdown < 0)
                yield break;

            m_resetTime.text = UIBehaviour.GetTimeString(countdown);
            m_lockedMessageTimer.text = m_resetTime.text;
            yield return new WaitForSeconds(1.0f);
        }
    }

    private string GetSelectedIds()
    {
        if (m_selectedFriends.Count == 0)
            return null;

        string ids = m_selectedFriends[0].ToString();
        for (int i = 1; i < m_selectedFriends.Count; i++)
            ids += " " + m_selectedFriends[i].ToString();

        return ids;
    }

    private void OnConnectedToFacebook(bool success)
    {
        if (m_notConnected != null)
            m_notConnected.SetActive(!success);
        if (m_invitingFriends != null)
            m_invitingFriends.SetActive(success);
        if (m_lockedInviting != null && !success)
            m_lockedInviting.SetActive(false);

        if (success)
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            if (game == null)
                return;

            int maxFriendsPerPage = PhoenixGame.CurrentGameData.SocialMaxFriendsPerPage;
            // Fetches only one page's worth of friends for the active view.
            if (m_inGamePlayersView)
                game.InvokeFetchPlayingFriends(null, maxFriendsPerPage);
            else
                game.InvokeFetchInvitableFriends(null, maxFriendsPerPage);
        }

    }
    /// <summary>
    /// After invites or gifts go out, the selection is cleared and the list restarts at page 0 with
    /// the counter refreshed.
    /// </summary>
    private void OnFriendsInvited()
    {
        ClearSelection();
        RefreshList();
    }

    private void OnFriendsGifted()
    {
        ClearSelection();
        RefreshList();
    }

    private void OnInvitableFriendsFetched()
    {
        UpdateAvatars();
    }

    private void OnPlayingFriendsFetched()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
            return;

        // With no playing friends the pop-up switches to the new-players view, which redraws and
        // may fetch for that view; otherwise the current page is redrawn.
        if (game.FriendsManager.PlayingFriends == null || game.FriendsManager.PlayingFriends.Count == 0)
        {
            NewPlayers();
            return;
        }

        UpdateAvatars();
    }

    private void OnSocialRecipientsFetched()
    {
        RefreshList();
    }

    private void RefreshList()
    {
        // Returns to page 0, redraws the cells and updates the counter; the page buttons are not
        // refreshed here.
        m_currentPage = 0;
        UpdateAvatars();
        UpdateGiftsCapacity();
    }

}
