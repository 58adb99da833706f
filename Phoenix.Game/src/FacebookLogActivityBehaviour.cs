/*
 * Reports app activation to the Facebook SDK at startup and each time the app returns to the
 * foreground. If the SDK is not initialized yet, it initializes it first and calls ActivateApp
 * from the init callback. The object survives scene loads, and m_awaken makes it ignore pause
 * events that arrive before Start has run.
 */
using Facebook.Unity;
using UnityEngine;

public class FacebookLogActivityBehaviour : MonoBehaviour
{
    private const string APPID = "YOUR_FACEBOOK_APP_ID";
    private bool m_awaken = false;

    void Start()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
                FB.Init(APPID, true, true, true, false, true, null, "en_US", null,
                    delegate
                    {
                        FB.ActivateApp();
                    });
        }

        DontDestroyOnLoad(gameObject);
        m_awaken = true;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (!m_awaken)
        {
            return;
        }
        // pauseStatus false means the app is resuming from the background.
        if (!pauseStatus)
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                //app foreground resume
                FB.Init(APPID, true, true, true, false, true, null, "en_US", null,
                    delegate
                    {
                        FB.ActivateApp();
                    });
            }
        }
    }
}
