// Stand-in for the Facebook SDK for Unity (namespace Facebook.Unity): the FB entry points the game calls.
// There is no Facebook sign-in here: Init completes at once, every log-in answers "not logged in" without an
// access token, Graph API calls, app requests and Canvas payments answer with an error and no data (no friends,
// nothing paid).
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public enum HttpMethod
    {
        GET,
        DELETE
    }

    public enum OGActionType
    {
        ASKFOR
    }

    public static class FB
    {
        private const string NotLoggedIn = "Not logged in to Facebook";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void Init(string appId, bool cookie, bool logging, bool status, bool xfbml, bool frictionlessRequests,
                                string authResponse, string javascriptSDKLocale, HideUnityDelegate onHideUnity, InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Answer(callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Answer(callback);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            Answer(callback);
        }

        public static void AppRequest(string message, OGActionType actionType, string objectId, IEnumerable<string> to, string data, string title,
                                      FacebookDelegate<IAppRequestResult> callback)
        {
            Answer(callback);
        }

        private static void Answer<T>(FacebookDelegate<T> callback) where T : class
        {
            if (callback != null)
            {
                callback(new NotLoggedInResult(NotLoggedIn) as T);
            }
        }

        public static class Canvas
        {
            public static void Pay(string product, string action = "purchaseitem", int quantity = 1, int? quantityMin = null, int? quantityMax = null,
                                   string requestId = null, string pricepointId = null, string testCurrency = null, FacebookDelegate<IPayResult> callback = null)
            {
                Answer(callback);
            }
        }
    }
}
