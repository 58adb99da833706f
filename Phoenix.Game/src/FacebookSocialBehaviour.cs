/*
 * Connects the game's Facebook events to FacebookPlatform: connecting, and fetching pages of
 * invitable and playing friends. Fetched friends are added to the game's FriendsManager before the
 * matching fetched event is raised. Only the first instance survives; at Awake it records an
 * existing connection in settings and queues a recipients request. Handlers are attached in
 * OnEnable and detached in OnDisable, and m_eventsConnected prevents double subscription. Each
 * fetch passes the page cursor saved from the previous response of the same kind.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using DalviVan.GameFramework;
using DalviVan.MultiplatformSDK;

public class FacebookSocialBehaviour : MonoBehaviour
{
    private FacebookPlatform m_facebokPlatform;

    bool m_eventsConnected = false;
    /// <summary>
    /// Cursors saved from the last response of each list and passed as the page of the next
    /// request; null until a response arrives, and null again after a null response.
    /// </summary>
    private string m_tempNewPlayersPage;
    private string m_tempPlayingPlayerPage;

    private static FacebookSocialBehaviour m_instance;

    /// <summary>
    /// False when no instance exists yet or the platform is unavailable.
    /// </summary>
    public static bool IsConnected
    {
        get { return m_instance?.m_facebokPlatform?.IsConnected ?? false; }
    }

    void Awake()
    {
        if (m_instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            m_facebokPlatform = FacebookPlatform.Instance;
            if (m_facebokPlatform?.IsConnected ?? false)
            {
                GameBase.GameSettings.SetBool($"{SettingsKey.CONNECTED_TO_FACEBOOK}", true);

                var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
                if (game != null)
                {
                    game.CommandsManager.QueueCommandLine("g_getCurrentSocialRecipients");
                }
            }

            m_instance = this;
        }
    }

    /// <summary>
    /// Repeats the subscription attempt because the game instance may not exist yet when OnEnable
    /// first runs; once subscribed, the flag turns this second call into a no-op.
    /// </summary>
    void Start()
    {
        OnEnable();
    }

    void OnEnable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null || m_eventsConnected)
        {
            return;
        }

        game.ConnectToFacebook += OnConnectToFacebook;
        game.FetchInvitableFriends += OnFetchInvitableFriends;
        game.FetchPlayingFriends += OnFetchPlayingFriends;

        m_eventsConnected = true;
    }

    void OnDisable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null || !m_eventsConnected)
        {
            return;
        }

        game.ConnectToFacebook -= OnConnectToFacebook;
        game.FetchInvitableFriends -= OnFetchInvitableFriends;
        game.FetchPlayingFriends -= OnFetchPlayingFriends;
        
        m_eventsConnected = false;
    }

    private void OnConnectToFacebook()
    {
        GameBase.GameSettings.SetBool($"{SettingsKey.CONNECTED_TO_FACEBOOK}", true);

    PhoenixLog.Log("Connecting to Fb...");

    m_facebokPlatform.ConnectToPlatform(new PlatformConnector.PlatformConnectorConfig
{
    FacebookAppId = "YOUR_FACEBOOK_APP_ID",
    GameServices = true
}, OnPlatformConnected);
    }

    /// <summary>
    /// Requests the page named by the cursor saved from the previous invitable response, with the
    /// caller's limit.
    /// </summary>
    private void OnFetchInvitableFriends(string pageId, int limit)
    {
        PhoenixLog.Log("Requesting invitable friends...");
        m_facebokPlatform.GetInvitableFriendsList(m_tempNewPlayersPage, limit, OnInvitableFriendsRecived);
    }

    private void OnFetchPlayingFriends(string pageId, int limit)
    {
        PhoenixLog.Log("Requesting playing friends...");
        m_facebokPlatform.GetFriendsList(m_tempPlayingPlayerPage, limit, OnPlayingFriendsRecived);
    }

    /// <summary>
    /// The game is told the result either way; on success, the platform id is sent with the mail
    /// list request and the recipients list is fetched again.
    /// </summary>
    private void OnPlatformConnected(bool connected, string id, string errorMessage)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        game.InvokeConnectedToFacebook(connected);

        if (connected)
        {
            game.CommandsManager.QueueCommandLine("g_requestMailList " + id);

            game.CommandsManager.QueueCommandLine("g_getCurrentSocialRecipients");

            GameBase.GameSettings.SetBool($"{SettingsKey.CONNECTED_TO_FACEBOOK}", true);
        }
    }

    private void OnPlayingFriendsRecived(FacebookPlatform.FriendsData friends)
    {
        PhoenixLog.Log("PlayingFriends recived..." + (friends?.Friends?.Count ?? 0));
        m_tempPlayingPlayerPage = friends?.BeforePage;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        if (friends?.Friends != null)
        {
            for (int i = 0; i < friends.Friends.Count; ++i)
            {
                var playingFriend = friends.Friends[i];
                game.FriendsManager.AddFriend(playingFriend.Id, playingFriend.Name,
                    playingFriend.PictureUrl, true);
            }

            // A page shorter than the configured fetch limit is taken as the last one. Example:
            // with a limit of 25, a page of 12 friends sets the flag, but a page of 25 does not.
            if(friends.Friends.Count < PhoenixGame.CurrentGameData.SocialFriendsFetchLimit)
            {
                game.FriendsManager.TotalPlayingFriends = true;
            }
        }

        // Raised even when the response was null, so listeners hear back after each request as
        // long as the game exists.
        game.InvokePlayingFriendsFetched();
    }

    private void OnInvitableFriendsRecived(FacebookPlatform.FriendsData friends)
    {
        PhoenixLog.Log("InvitableFriends recived..." + (friends?.Friends?.Count ?? 0));
        m_tempNewPlayersPage = friends?.BeforePage;

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        if (friends?.Friends != null)
        {
            for (int i = 0; i < friends.Friends.Count; ++i)
            {
                var invitableFriend = friends.Friends[i];
                game.FriendsManager.AddFriend(invitableFriend.Id, invitableFriend.Name,
                    invitableFriend.PictureUrl, false);
            }

            // Same last-page rule as for playing friends, applied to the invitable list.
            if(friends.Friends.Count < PhoenixGame.CurrentGameData.SocialFriendsFetchLimit)
            {
                game.FriendsManager.TotalNewFriends = true;
            }
        }

        game.InvokeInvitableFriendsFetched();
    }
}
