/*
 * Installs the Helpshift SDK on start with the configured Android keys and registers an hs_show
 * console command for conversation, FAQ and rate screens. It keeps the SDK user identifier matched
 * to the network account id at start and on every authentication change. The rate screen is
 * limited by a PlayerPrefs reviewed flag and a 72-hour cooldown stored as DateTime ticks.
 */
using UnityEngine;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class HelpshiftSDKBehaviour : MonoBehaviour {

    Helpshift.HelpshiftSdk help;
	// Use this for initialization
	void Start () {
        help = Helpshift.HelpshiftSdk.getInstance();
        help.install(Phoenix.Config.Current.hs_androidAPIKey, Phoenix.Config.Current.hs_androidDomainName, Phoenix.Config.Current.hs_androidAppID);
        PhoenixGame gameInstance = PhoenixGameFramworkBehavior.Instance.GameInstance as PhoenixGame;
        gameInstance.CommandsManager.RegisterCommand("hs_show", new EngineConsoleCommandDelegate(ExecuteCommand_Show), "Open/Close console window\r\n\ths_show <what> (faq, conversation,rate)\r\n");
        SetUserId(Phoenix.NetworkManager.Singleton.AccountId);
        // Subscribed here and removed in OnDestroy so the singleton's event keeps no reference to
        // a destroyed behaviour.
        Phoenix.NetworkManager.Singleton.AuthenticationInfoChanged += OnAuthenticationInfoChanged;
    }

    void OnDestroy()
    {
        Phoenix.NetworkManager.Singleton.AuthenticationInfoChanged -= OnAuthenticationInfoChanged;
    }

    void SetUserId(uint userId)
    {
        // Skips an account id of 0 and any call made before help is assigned.
        if(userId == 0 || help == null)
        {
            return;
        }
        help.setUserIdentifier(userId.ToString());
    }

    void OnAuthenticationInfoChanged(Phoenix.NetProtocol.CAuthenticationInfo authInfo)
    {
        if(authInfo == null)
        {
            return;
        }
        SetUserId(authInfo.AccountId);
    }

    void ExecuteCommand_Show(ConsoleCommandArgs commandArgs)
    {
        string[] args = commandArgs.Args;
        // The subcommand is read from args[1], and an optional FAQ section id from args[2].
        if (args.Length < 2)
        {
            PhoenixLog.LogError("To few arguments!");
            return;
        }
        switch (args[1])
        {
            case "conversation":
                 help.showConversation();
                break;
            case "faq":
                if (args.Length >= 3)
                {
                    help.showFAQSection(args[2]);
                    return;
                }
                help.showFAQs();
                break;
            case "rate":
                // Once a success message has set AppReviewed to 1, the rate alert is not shown
                // again.
                if (PlayerPrefs.GetInt("AppReviewed", 0) == 1)
                    return;
                if (!CanReviewAgain())
                    return;
                help.showAlertToRateAppWithURL(Phoenix.Config.Current.hs_androidReviewUrl);
                break;
            default:
                PhoenixLog.LogError("Wrong argument! Try: (faq, conversation)");
                break;
        }
    }

    void ExecuteCommand_SetUserId(ConsoleCommandArgs commandArgs)
    {
        string[] args = commandArgs.Args;
        if (args.Length < 2)
        {
            PhoenixLog.LogError("To few arguments!");
            return;
        }
        help.setUserIdentifier(args[1]);
    }

    /// <summary>
    /// Matches the rate alert's result strings; only the success message stores the reviewed flag.
    /// </summary>
    public void alertToRateAppAction(string message)
    {
        if (message == "HS_RATE_ALERT_CLOSE")
        {
            Debug.Log("Alert was closed");
        }
        else if(message == "HS_RATE_ALERT_SUCCESS")
        {
            Debug.Log("User reviewed your app !");
            PlayerPrefs.SetInt("AppReviewed", 1);
        }
    }

    /// <summary>
    /// Returns true when no time is stored or more than 72 hours have passed since it. Either way
    /// it stores the current time, so every call restarts the window; a second call after 10 hours
    /// returns false and starts another 72-hour wait.
    /// </summary>
    bool CanReviewAgain()
    {
        long lastOpenDateTicks = long.Parse(PlayerPrefs.GetString("AppReviewTime", "0"));
        bool canReview = false;

        if (lastOpenDateTicks == 0 || (System.DateTime.Now - new System.DateTime(lastOpenDateTicks)).TotalHours > 72)
        {
            canReview = true;
        }

        else
        {
            canReview = false;
        }

        PlayerPrefs.SetString("AppReviewTime", System.DateTime.Now.Ticks.ToString());

        return canReview;
    }
}
