/*
 * Wraps the Facebook Unity SDK so the game can use it as its platform connector, its payments
 * provider and its remote-notification token source. ConnectToPlatform initializes the SDK and
 * logs in with read permissions. It then fetches the user's details, which fill shared
 * PlatformConnector fields and mark the instance connected. The friends and app-request methods
 * need that connected state, and they log in again for extra permissions when they lack them.
 * Payments run in order: resolve the user's currency, load pricepoints from the game servers, then
 * open the Canvas pay dialog. All results come back through callbacks on later SDK responses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace DalviVan.MultiplatformSDK {
    /// <summary>
    /// One component implements all three platform interfaces, so login state, currency and payment
    /// config live on a single shared instance reached through Instance.
    /// </summary>
    internal class FacebookPlatform : MonoBehaviour, PlatformConnector.IPlatformConnector, Payments.IPlatformPayments, RemoteNotifications.IPlatformRemoteNotifications {
        //Public delegates

        public delegate void GetAppRequestDelegate(List<string> toIds);

        /// <summary>
        /// Receives a page of friends; the parsers always pass a non-null FriendsData, and only the
        /// guard paths pass null.
        /// </summary>
        public delegate void GetFriendsListDelegate(FriendsData friends);

        /// <summary>
        /// Receives the request id and recipient ids on success, or two nulls when there is no
        /// session or publish permission is still missing.
        /// </summary>
        public delegate void SendAppRequestDelegate(string requestId, List<string> toIds);

        //Public properties

        public AccessToken AccessToken { get; private set; }

        /// <summary>
        /// Set true only inside the response callback of the "me" details request after a
        /// successful login, whether or not that request succeeded. The social methods require both
        /// this and AccessToken.
        /// </summary>
        public bool IsConnected { get; private set; }

        //Instance

        private static FacebookPlatform m_instance;

        /// <summary>
        /// Lazily creates a GameObject named "PlatformSDK" carrying this component and marks it
        /// DontDestroyOnLoad, so the same instance and its login state survive scene changes.
        /// </summary>
        internal static FacebookPlatform Instance {
            get {
                if (m_instance == null) {
                    m_instance = new GameObject("PlatformSDK").AddComponent<FacebookPlatform>();
                    DontDestroyOnLoad(m_instance.gameObject);
                }
                return m_instance;
            }
        }

        //Classes

        public class FriendsData {
            /// <summary>
            /// Graph paging cursor; pass it back as offsetCursor to GetFriendsList or
            /// GetInvitableFriendsList to fetch the next page.
            /// </summary>
            public string AfterPage { get; set; }

            public string BeforePage { get; set; }

            public List<Friend> Friends { get; set; }
        }

        public class Friend {
            public string Id { get; set; }

            public string Name { get; set; }

            public string PictureUrl { get; set; }
        }

        //Facebook public methods

        private FacebookPlatform() {
        }

        /// <summary>
        /// Does a linear scan of the permissions granted to the current token; returns false before
        /// any successful login has set AccessToken.
        /// </summary>
        private bool FindPermission(string permissionToCheck) {
            if (AccessToken == null) {
                return false;
            }

            foreach (string permission in AccessToken.Permissions) {
                if (permission == permissionToCheck) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fetches at most one page of up to 100 requests (the limit in GetAppRequests), then
        /// issues a DELETE for each id. When not connected, GetAppRequests passes null, and
        /// DeleteAppRequests returns on the same guard before touching the list.
        /// </summary>
        public void DeleteAllAppRequests() {
            GetAppRequests(requestIds => { DeleteAppRequests(requestIds); });
        }

        /// <summary>
        /// Each DELETE is fire-and-forget; its result is ignored.
        /// </summary>
        public void DeleteAppRequests(List<string> requestIds) {
            if (AccessToken == null || !IsConnected) {
                return;
            }

            for (int i = 0; i < requestIds.Count; i++) {
                FB.API(string.Format("/{0}", requestIds[i]), HttpMethod.DELETE, graphResult => { });
            }
        }

        public void GetAppRequests(GetAppRequestDelegate callback) {
            if (AccessToken == null || !IsConnected) {
                if (callback != null) {
                    callback(null);
                }
                return;
            }

            // Completion runs later on the SDK callback; OnGetAppRequests turns the Graph response
            // into a list of ids.
            FB.API("/me/apprequests?limit=100", HttpMethod.GET, graphResult => OnGetAppRequests(graphResult, callback));
        }

        private void OnGetAppRequests(IGraphResult result, GetAppRequestDelegate callback) {
            if (callback == null) {
                return;
            }

            if (result == null) {
                callback(null);
                return;
            }

            List<string> requestIds = new List<string>();

            // A response without "data" yields an empty list rather than null, so callers can tell
            // "no requests" from "not connected".
            if (result.ResultDictionary.ContainsKey("data")) {
                List<object> data = result.ResultDictionary["data"] as List<object>;
                for (int i = 0; i < data.Count; i++) {
                    Dictionary<string, object> request_data = data[i] as Dictionary<string, object>;
                    if (request_data != null) {
                        if (request_data.ContainsKey("id")) {
                            // Ids that are not strings are added as null because of the as cast.
                            requestIds.Add(request_data["id"] as string);
                        }
                    }
                }
            }

            callback(requestIds);
        }

        public void SendAppRequest(string title, string message, string objectId, List<string> to, string data, SendAppRequestDelegate callback) {
            if (AccessToken == null || !IsConnected) {
                if (callback != null) {
                    callback(null, null);
                }
                return;
            }

            // The request is sent as an ASKFOR action and needs the publish_actions permission. If
            // the token lacks it, the user is asked to grant it first.
            bool user_friend_permission = FindPermission("publish_actions");
            if (user_friend_permission == false) {
                FB.LogInWithPublishPermissions(
                    new[] {"publish_actions"},
                    result => OnLoginComplete(result, (res, id, errorMessage) => {
                        user_friend_permission = FindPermission("publish_actions");
                        if (user_friend_permission == false) {
                            if (callback != null) {
                                callback(null, null);
                            }
                            return;
                        }
                        FB.AppRequest(message, OGActionType.ASKFOR, objectId, to, data, title, appRequestResult => OnAppRequest(appRequestResult, callback));
                    }));
            } else {
                FB.AppRequest(message, OGActionType.ASKFOR, objectId, to, data, title, result => OnAppRequest(result, callback));
            }
        }

        private void OnAppRequest(IAppRequestResult result, SendAppRequestDelegate callback) {
            if (callback == null || result == null) {
                return;
            }

            // A missing recipient list becomes an empty list, so callers only ever see null for
            // the id in the guard paths above.
            callback(result.RequestID, result.To != null ? new List<string>(result.To) : new List<string>());
        }

        public void GetFriendsList(string offsetCursor, int count, GetFriendsListDelegate callback) {
            if (AccessToken == null || !IsConnected) {
                if (callback != null) {
                    callback(null);
                }
                return;
            }

            // Builds the optional paging part of the query. For example, offsetCursor "abc" with
            // count 25 gives
            // "/me/friends?fields=id,picture.width(128).height(128),name,context&after=abc&limit=25".
            string afterCursor = "";
            if (!string.IsNullOrEmpty(offsetCursor)) {
                afterCursor = string.Format("&after={0}", offsetCursor);
            }

            // A token without user_friends triggers a new read-permission login with the same
            // three permissions used at connect time.
            bool user_friend_permission = FindPermission("user_friends");
            if (user_friend_permission == false) {
                // If the new login still lacks user_friends, the callback gets null instead of a
                // list.
                FB.LogInWithReadPermissions(
                    new[] {"user_friends", "public_profile", "email"},
                    result => OnLoginComplete(result, (res, id, errorMessage) => {
                        user_friend_permission = FindPermission("user_friends");
                        if (user_friend_permission == false) {
                            if (callback != null) {
                                callback(null);
                            }
                            return;
                        }
                        FB.API(string.Format("/me/friends?fields=id,picture.width(128).height(128),name,context{0}&limit={1}", afterCursor, count), HttpMethod.GET, graphResult => OnGetFriendsList(graphResult, callback));
                    }));
            } else {
                FB.API(string.Format("/me/friends?fields=id,picture.width(128).height(128),name,context{0}&limit={1}", afterCursor, count), HttpMethod.GET, graphResult => OnGetFriendsList(graphResult, callback));
            }
        }

        /// <summary>
        /// Same flow as GetFriendsList, but it queries invitable_friends, does not request the
        /// context field, and parses with OnGetInvitableFriendsList.
        /// </summary>
        public void GetInvitableFriendsList(string offsetCursor, int count, GetFriendsListDelegate callback) {
            if (AccessToken == null || !IsConnected) {
                if (callback != null) {
                    callback(null);
                }
                return;
            }

            string afterCursor = "";
            if (!string.IsNullOrEmpty(offsetCursor)) {
                afterCursor = string.Format("&after={0}", offsetCursor);
            }

            bool user_friend_permission = FindPermission("user_friends");
            if (user_friend_permission == false) {
                FB.LogInWithReadPermissions(
                    new[] {"user_friends", "public_profile", "email"},
                    result => OnLoginComplete(result, (res, id, errorMessage) => {
                        user_friend_permission = FindPermission("user_friends");
                        if (user_friend_permission == false) {
                            if (callback != null) {
                                callback(null);
                            }
                            return;
                        }
                        FB.API(string.Format("/me/invitable_friends?fields=id,picture.width(128).height(128),name{0}&limit={1}", afterCursor, count), HttpMethod.GET, graphResult => OnGetInvitableFriendsList(graphResult, callback));
                    }));
            } else {
                FB.API(string.Format("/me/invitable_friends?fields=id,picture.width(128).height(128),name{0}&limit={1}", afterCursor, count), HttpMethod.GET, graphResult => OnGetInvitableFriendsList(graphResult, callback));
            }
        }

        private void OnGetFriendsList(IGraphResult result, GetFriendsListDelegate callback) {
            if (callback == null) {
                return;
            }

            // The result is always built with a non-null, possibly empty, Friends list, even when
            // the response is null.
            FriendsData friendsData = new FriendsData { Friends = new List<Friend>() };

            if (result != null && result.ResultDictionary != null) {
                // Cursors are read from paging.cursors.before and paging.cursors.after; a page
                // without a cursor leaves that property null.
                if (result.ResultDictionary.ContainsKey("paging")) {
                    Dictionary<string, object> paging_data = result.ResultDictionary["paging"] as Dictionary<string, object>;
                    if (paging_data.ContainsKey("cursors")) {
                        Dictionary<string, object> cursors_data = paging_data["cursors"] as Dictionary<string, object>;
                        if (cursors_data.ContainsKey("before")) {
                            friendsData.BeforePage = cursors_data["before"] as string;
                        }
                        if (cursors_data.ContainsKey("after")) {
                            friendsData.AfterPage = cursors_data["after"] as string;
                        }
                    }
                }

                if (result.ResultDictionary.ContainsKey("data")) {
                    List<object> data = result.ResultDictionary["data"] as List<object>;
                    for (int i = 0; i < data.Count; i++) {
                        Dictionary<string, object> friend_data = data[i] as Dictionary<string, object>;

                        if (friend_data != null) {
                            Friend friend = new Friend();

                            if (friend_data.ContainsKey("id")) {
                                friend.Id = friend_data["id"] as string;
                            }

                            if (friend_data.ContainsKey("name")) {
                                friend.Name = friend_data["name"] as string;
                            }

                            // The picture URL sits at picture.data.url. A friend missing any level
                            // of it, or missing id or name, is still added with those properties
                            // left null.
                            if (friend_data.ContainsKey("picture")) {
                                Dictionary<string, object> picture_data = friend_data["picture"] as Dictionary<string, object>;

                                if (picture_data != null) {
                                    if (picture_data.ContainsKey("data")) {
                                        Dictionary<string, object> image_data = picture_data["data"] as Dictionary<string, object>;

                                        if (image_data != null) {
                                            if (image_data.ContainsKey("url")) {
                                                friend.PictureUrl = image_data["url"] as string;
                                            }
                                        }
                                    }
                                }
                            }

                            friendsData.Friends.Add(friend);
                        }
                    }
                }
            }

            callback(friendsData);
        }

        /// <summary>
        /// Parses the same id, name, picture and paging layout as OnGetFriendsList.
        /// </summary>
        private void OnGetInvitableFriendsList(IGraphResult result, GetFriendsListDelegate callback) {
            if (callback == null) {
                return;
            }

            FriendsData friendsData = new FriendsData { Friends = new List<Friend>() };

            if (result != null && result.ResultDictionary != null) {
                if (result.ResultDictionary.ContainsKey("paging")) {
                    Dictionary<string, object> paging_data = result.ResultDictionary["paging"] as Dictionary<string, object>;
                    if (paging_data.ContainsKey("cursors")) {
                        Dictionary<string, object> cursors_data = paging_data["cursors"] as Dictionary<string, object>;
                        if (cursors_data.ContainsKey("before")) {
                            friendsData.BeforePage = cursors_data["before"] as string;
                        }
                        if (cursors_data.ContainsKey("after")) {
                            friendsData.AfterPage = cursors_data["after"] as string;
                        }
                    }
                }

                if (result.ResultDictionary.ContainsKey("data")) {
                    List<object> data = result.ResultDictionary["data"] as List<object>;
                    for (int i = 0; i < data.Count; i++) {
                        Dictionary<string, object> friend_data = data[i] as Dictionary<string, object>;

                        if (friend_data != null) {
                            Friend friend = new Friend();

                            if (friend_data.ContainsKey("id")) {
                                friend.Id = friend_data["id"] as string;
                            }

                            if (friend_data.ContainsKey("name")) {
                                friend.Name = friend_data["name"] as string;
                            }

                            if (friend_data.ContainsKey("picture")) {
                                Dictionary<string, object> picture_data = friend_data["picture"] as Dictionary<string, object>;

                                if (picture_data != null) {
                                    if (picture_data.ContainsKey("data")) {
                                        Dictionary<string, object> image_data = picture_data["data"] as Dictionary<string, object>;

                                        if (image_data != null) {
                                            if (image_data.ContainsKey("url")) {
                                                friend.PictureUrl = image_data["url"] as string;
                                            }
                                        }
                                    }
                                }
                            }

                            friendsData.Friends.Add(friend);
                        }
                    }
                }
            }

            callback(friendsData);
        }

        //IPlatformConnector

        public PlatformConnector.ServicePlatform Platform {
            get { return PlatformConnector.ServicePlatform.Facebook; }
        }

        /// <summary>
        /// The app id from config is stored, and the SDK is initialized only once; later calls skip
        /// straight to the login step.
        /// </summary>
        public void ConnectToPlatform(PlatformConnector.PlatformConnectorConfig config, Action<bool, string, string> statusAction) {
            DalviVanLog.Log("Initializing Facebook SDK");
            m_configFacebookAppId = config.FacebookAppId;
            if (!FB.IsInitialized) {
                // The init callback starts the read-permission login that drives statusAction.
                FB.Init(m_configFacebookAppId, true, true, true, false, true, null, "en_US", null, () => OnInitComplete(statusAction));
            } else {
                OnInitComplete(statusAction);
            }
        }

        public void DisconnectFromPlatform() {
        }

        /// <summary>
        /// Always reports failure with no token.
        /// </summary>
        public void GetAuthToken(Action<bool, string> statusAction) {
            statusAction(false, null);
        }

        private void OnInitComplete(Action<bool, string, string> statusAction) {
            DalviVanLog.Log("Facebook SDK initialized. Logging in");
            // Asks for user_friends, public_profile and email up front, so the friends calls
            // usually find user_friends already granted.
            FB.LogInWithReadPermissions(new[] {
                "user_friends",
                "public_profile",
                "email"
            }, result => OnLoginComplete(result, statusAction));
        }

        private void OnLoginComplete(ILoginResult result, Action<bool, string, string> statusAction) {
            DalviVanLog.Log("Login result: {0}", result);

            // A successful login needs three things at once: not cancelled, no error text and a
            // non-null token. Anything else reports false with null id and message.
            if (!result.Cancelled && string.IsNullOrEmpty(result.Error) && result.AccessToken != null) {
                AccessToken = result.AccessToken;

                DalviVanLog.Log("Requesting user's details");

                Dictionary<string, string> detailsQuery = new Dictionary<string, string> {
                    {"fields", "locale,name,email"}
                };
                // statusAction(true, userId, null) is raised only after the details response
                // arrives, not right after login. The order inside is fixed: mark connected,
                // notify, clear pending app requests, then copy the details.
                FB.API("me", HttpMethod.GET, detailsResult => {
                    IsConnected = true;
                    statusAction(true, result.AccessToken.UserId, null);
                    DeleteAllAppRequests();
                    OnDetailsReceived(detailsResult);
                }, detailsQuery);
            } else {
                statusAction(false, null, null);
            }
        }

        private void OnDetailsReceived(IGraphResult result) {
            if (result == null) {
                return;
            }

            if (result.ResultDictionary.ContainsKey("locale")) {
                // Keeps only the first two characters of the locale, e.g. "en_US" becomes "en".
                PlatformConnector.Locale = ((string)result.ResultDictionary["locale"]).Substring(0, 2);
                DalviVanLog.Log("Received FB locale: {0}", PlatformConnector.Locale);
            }
            if (result.ResultDictionary.ContainsKey("name")) {
                PlatformConnector.FullName = (string)result.ResultDictionary["name"];
                DalviVanLog.Log("Received FB name: {0}", PlatformConnector.FullName);
            }
            if (result.ResultDictionary.ContainsKey("email")) {
                PlatformConnector.Email = (string)result.ResultDictionary["email"];
                DalviVanLog.Log("Received FB email: {0}", PlatformConnector.Email);
            }
        }

        //IPaymentsPlatform

        void Payments.IPlatformPayments.Initialize(Payments.IPaymentsConfig config) {
            // The config must be stored before any purchase or price request, since both read
            // GameId and ProductsList from it. Billing counts as ready only if ConnectToPlatform
            // has already logged in.
            m_paymentsConfig = config;
            if (!FB.IsInitialized || !FB.IsLoggedIn) {
                DalviVanLog.Log("Can't init payments without loging in (through PlatformConnector)");
            }
            Payments.OnBillingInitialized(FB.IsInitialized && FB.IsLoggedIn);
        }

        public void RequestProductsData() {

            // The first call has no currency, so it fetches the currency first.
            // OnCurrencyDataReceived stores it and calls this method again, which then starts the
            // pricepoint download.
            if (string.IsNullOrEmpty(m_userCurrency)) {
                RequestUserCurrency();
            }
            else {
                StartCoroutine(RequestPricepoints());
            }
        }

        public bool BuyItem(GameProduct product) {

            // Seconds since the Unix epoch as a double, used only to make the requestId unique per
            // purchase attempt.
            double UTCTimeStamp = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            DalviVanLog.Log("Initialized Facebook payment for {0}|{1}", product.PlatformId, product.ProductId);
            // The first entry of ServerRequests.TosterServers serves the product URL, built from
            // GameId, PlatformId and ProductId. The requestId is PlayerId, "t", the timestamp,
            // "p", then the PLATFORM_ID entry for this runtime. For example, player "42" on WebGL
            // gives "42t<seconds>p0".
            FB.Canvas.Pay(ServerRequests.TosterServers[0] + string.Format("/api/product/{0}/{1}/{2}", m_paymentsConfig.GameId, product.PlatformId, product.ProductId),
                          "purchaseitem", quantity: 1, quantityMin: null, quantityMax: null,
                          requestId: string.Concat(new object[] { m_paymentsConfig.PlayerId, "t", UTCTimeStamp.ToString(), "p", PLATFORM_ID[Application.platform] }),
                          pricepointId: null, testCurrency: null,
                          callback: result => {
                              OnPurchaseFinished(result, product.PlatformId);
                          });
            // Returns true as soon as the dialog is requested; the purchase outcome is reported
            // later through OnPurchaseFinished.
            return true;
        }

        public void ConsumeTransaction(Transaction transaction) {
        }

        private void RequestUserCurrency() {
            DalviVanLog.Log("Requesting local currency details");
            Dictionary<string, string> detailsQuery = new Dictionary<string, string> {
                {"fields", "currency"}
            };
            FB.API("me", HttpMethod.GET, OnCurrencyDataReceived, detailsQuery);
        }

        private IEnumerator RequestPricepoints() {
            // The currency resolved earlier is part of the path, so RequestUserCurrency must have
            // completed first.
            string endpoint = string.Format("/api/pricepoints/{0}/{1}", m_paymentsConfig.GameId, m_userCurrency);
            // Tries each server in order, waiting for each request to finish. It stops at the
            // first one whose response OnPricepointsReceived parses, and reports failure only
            // after every server has been tried.
            foreach (var tosterUrl in ServerRequests.TosterServers) {
                yield return StartCoroutine(ServerRequests.HttpAsyncRequest(tosterUrl + endpoint, OnPricepointsReceived));
                if (m_pricepointsReceived) {
                    Payments.OnProductsDataReceived(true);
                    yield break;
                }
            }

            DalviVanLog.Log("Failed to receive pricepoints from any toster");
            Payments.OnProductsDataReceived(false);
        }

        /// <summary>
        /// An empty response leaves m_pricepointsReceived unchanged, so RequestPricepoints moves on
        /// to the next server.
        /// </summary>
        private void OnPricepointsReceived(string result) {
            if (string.IsNullOrEmpty(result)) {
                return;
            }


            try {
                var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(result);
                // The server's currency replaces the one obtained from Facebook.
                m_userCurrency = (string)json["currency"];

                // Each pricepoint key is matched against every product's PlatformId. For example,
                // a pricepoints entry "gems" with value 1.99 sets 1.99 in m_userCurrency on the
                // product whose PlatformId is "gems". Keys that match no product are skipped.
                foreach (var pricepoint in (JObject)json["pricepoints"]) {
                    foreach (var product in m_paymentsConfig.ProductsList.Values) {
                        if(pricepoint.Key == product.PlatformId) {
                            product.SetPrice(m_userCurrency, (decimal) pricepoint.Value.Value<double>());
                        }
                    }
                }

                m_pricepointsReceived = true;
            } catch (Exception ex) {
                DalviVanLog.Log("Failed to read pricepoints list. ERROR: " + ex);
            }

        }

        private void OnPurchaseFinished(IPayResult result, string platformId) {
            // Only a response with no error, not cancelled and carrying a "status" is examined
            // further. Anything else counts as a failed purchase.
            if (string.IsNullOrEmpty(result.Error) && !result.Cancelled && result.ResultDictionary.ContainsKey("status")) {
                var status = (string) result.ResultDictionary["status"];
                DalviVanLog.Log("Payment for {0} processed with status {1}", platformId, status);
                // "completed" reports success and consumption at once. "initiated" reports success
                // only, without consuming. Any other status is a failure.
                if (status == "completed") {
                    Payments.OnPurchaseSucceeded(null);
                    Payments.OnPurchaseConsumed(platformId);
                }
                else if(status == "initiated") {
                    Payments.OnPurchaseSucceeded(null);
                }
                else {
                    Payments.OnPurchaseFailed();
                }
            }
            else {
                DalviVanLog.Log("Failed to process payment for: {0}", platformId);
                Payments.OnPurchaseFailed();
            }
        }

        /// <summary>
        /// The user's currency code, first set from the Graph "currency.user_currency" field and
        /// later overwritten by the pricepoint server's answer.
        /// </summary>
        private string m_userCurrency;

        private void OnCurrencyDataReceived(IGraphResult result) {
            // A null, failed or cancelled currency response ends the product request with a false
            // report, and no pricepoints are fetched.
            if (result == null || !string.IsNullOrEmpty(result.Error) || result.Cancelled) {
                DalviVanLog.Log(result!=null? "Currency result invalid: "+result : "Currency result empty");
                Payments.OnProductsDataReceived(false);
                return;
            }
            DalviVanLog.Log("Currency result: {0}", result);
            m_userCurrency = (string) (result.ResultDictionary["currency"] as Dictionary<string, object>)["user_currency"];
            RequestProductsData();
        }

        /// <summary>
        /// Set only by OnPricepointsReceived and only to true.
        /// </summary>
        private bool m_pricepointsReceived;

        private Payments.IPaymentsConfig m_paymentsConfig;

        /// <summary>
        /// Only web player and WebGL runtimes have entries, so the lookups in GetNotificationToken
        /// and BuyItem throw KeyNotFoundException on any other platform.
        /// </summary>
        private static readonly Dictionary<RuntimePlatform, string> PLATFORM_NAME = new Dictionary<RuntimePlatform, string> {
             {RuntimePlatform.WindowsWebPlayer, "webplayer"},
             {RuntimePlatform.OSXWebPlayer, "webplayer"},
             { RuntimePlatform.WebGLPlayer, "webgl" }
        };

        /// <summary>
        /// Only the three listed runtimes have a value; this value becomes the suffix after "p" in
        /// the purchase requestId.
        /// </summary>
        private static readonly Dictionary<RuntimePlatform, byte> PLATFORM_ID = new Dictionary<RuntimePlatform, byte> {
             {RuntimePlatform.WindowsWebPlayer, 1},
             {RuntimePlatform.OSXWebPlayer, 1},
             { RuntimePlatform.WebGLPlayer, 0 }
        };

        //IRemoteNotificationsPlatform
        void RemoteNotifications.IPlatformRemoteNotifications.Initialize(RemoteNotifications.IRemoteNotificationsConfig config) {
        }

        private string m_configFacebookAppId;

        /// <summary>
        /// Hands back a token built from PlatformConnector.Id when connected, or null otherwise.
        /// For example, Id "1234567890" gives DeviceId "123456", the platform name for this runtime
        /// and the UTF-8 bytes of the full Id as Token.
        /// </summary>
        public void GetNotificationToken(Action<NotificationToken> tokenReceived) {
            tokenReceived(
                PlatformConnector.Connected ?
                new NotificationToken {
                    DeviceId = PlatformConnector.Id.Substring(0,6),
                    Platform = PLATFORM_NAME[Application.platform], 
                    Token = System.Text.Encoding.UTF8.GetBytes(PlatformConnector.Id)
                }: null);
        }

        /// <summary>
        /// Returns PlatformConnector.Id as is, with none of the processing done in
        /// GetNotificationToken.
        /// </summary>
        public string GetStoredRawToken() {
            return PlatformConnector.Id;
        }
    }
}
