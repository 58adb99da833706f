using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using DalviVan.Utils;
using LocalizationKit;

public class UIReviewAppPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_message;

    [SerializeField]
    private GameObject[] m_stars;

    private int m_starsSelected = 0;
    private bool m_rated = false;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        string messageId = popUpInitParams[0];

        if (messageId == "review")
        {
            m_message.text = Loc._("UI_ReviewAppTitle");
        }
        else if (messageId == "update")
        {
            m_message.text = Loc._("UI_ReviewAppUpdateTitle");
        }
        else
        {
            return false;
        }

        m_starsSelected = 0;
        SetAppRated();
        return true;
    }

    public void StarClicked(int idx)
    {
        if (m_rated == true)
        {
            return;
        }

        m_rated = true;
        m_starsSelected = idx;

        for (int i = 0; i < m_stars.Length; ++i)
        {
            m_stars[i].SetActive(i < idx);
        }

        if (idx < 4)
        {
            Invoke("OpenHelpshift", 0.5f);
        }
        else
        {
            Invoke("OpenReviewPage", 0.5f);
        }
    }

    private void OpenHelpshift()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance?.GameInstance;

        if(game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_popPopUp");
        game.CommandsManager.QueueCommandLine("hs_show conversation");

    }

    private void OpenReviewPage()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance?.GameInstance;
        if (game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_popPopUp");

        string reviewWebPage = "";
#if UNITY_IOS
            reviewWebPage = Config.Current.hs_iosReviewUrl;
#elif UNITY_ANDROID
        reviewWebPage = Config.Current.hs_androidReviewUrl;
#endif
        if (string.IsNullOrEmpty(reviewWebPage))
        {
            return;
        }

        Application.OpenURL(reviewWebPage);
    }

    private void SetAppRated()
    {
        GameBase.GameSettings.SetInt(SettingsKey.RATED_VERSION, GameVersion.BUILD);
        GameBase.GameSettings.SetInt(SettingsKey.RATED_SESSIONS, 0);
    }

    public static void CheckRating()
    {
        if (PlayerProgressBehaviour.Level < PhoenixGame.CurrentGameData.LevelForRating)
        {
            return;
        }

        PhoenixGame game = PhoenixGameBehaviour.Instance?.GameInstance;
        if (game == null)
        {
            return;
        }

        int ratedSessions = GameBase.GameSettings.GetInt(SettingsKey.RATED_SESSIONS, 0);
        if (ratedSessions > 0 && ratedSessions % PhoenixGame.CurrentGameData.SessionsToPlayForRating == 0)
        {
            GameBase.GameSettings.SetInt(SettingsKey.RATED_SESSIONS, 0);

            int version = GameBase.GameSettings.GetInt(SettingsKey.RATED_VERSION, 0);
            if (version == 0)
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp rateApp review");
            }
            else if (version < GameVersion.BUILD)
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp rateApp update");
            }
        }
    }
}
