/*
 * Starts the Adjust SDK in production mode with error-only logging and keeps this object alive
 * across scene loads. It then sends a one-time install event and offers a static call that reports
 * a revenue event with an amount and a currency.
 */
using UnityEngine;

public class AdjustSDKBehaviour : MonoBehaviour
{
    private const string APP_TOKEN = "YOUR_ADJUST_APP_TOKEN";
    private const string INSTALL_TOKEN = "YOUR_INSTALL_EVENT_TOKEN";
    private const string TRANSACTION_TOKEN = "YOUR_TRANSACTION_EVENT_TOKEN";

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        com.adjust.sdk.AdjustEnvironment environment = com.adjust.sdk.AdjustEnvironment.Production;

        com.adjust.sdk.AdjustConfig config = new com.adjust.sdk.AdjustConfig(APP_TOKEN, environment);
        config.setLogLevel(com.adjust.sdk.AdjustLogLevel.Error);
        com.adjust.sdk.Adjust.start(config);

        //send install event
        TrackInstall();

    }

    private void TrackInstall()
    {
        // Sent only on the first launch; a stored flag marks it as done.
        if (PlayerPrefs.GetInt("AdjustInstallTracked", 0) == 1)
            return;
        com.adjust.sdk.Adjust.trackEvent(new com.adjust.sdk.AdjustEvent(INSTALL_TOKEN));
        PlayerPrefs.SetInt("AdjustInstallTracked", 1);
        // Save writes the flag to storage right away, instead of relying on a later save, so the
        // install event is not sent again.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Static, so callers need no reference to the component; each call builds a new event carrying
    /// the revenue.
    /// </summary>
    public static void TrackTransaction(double amount, string currency)
    {
        com.adjust.sdk.AdjustEvent eventObject = new com.adjust.sdk.AdjustEvent(TRANSACTION_TOKEN);
        eventObject.setRevenue(amount, currency);
        com.adjust.sdk.Adjust.trackEvent(eventObject);
    }
}
