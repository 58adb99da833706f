/*
 * Shows a pop-up with the player's current league name and icon, the PvP rank icon and a season
 * timer. Initialize compares the current Unix time with the league start timestamp and the season
 * duration to choose between an in-progress mode and a cooldown mode. It stores that choice in
 * m_mode, sets up the window chrome and then calls FillValues. FillValues reads the mode to choose
 * the timer label and value, and fills each serialized field only when it is assigned. Icons load
 * asynchronously through SetupIconCoroutine, with one coroutine per icon container.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using static UIBehaviour;

/// <summary>
/// Pop-up showing the current league, its rank icon and a season timer.
/// </summary>
public class UILeaguePopUpBehaviour : UIPopUpWindowBehaviour
{
    enum Mode
    {
        Error,
        EnterSeasonStarted,
        EnterSeasonOnCooldown,
        EnterSeasonEnd,
    }

    [SerializeField]
	private Text							m_windowTitle;

    [SerializeField]
    private GameObject                      m_panelEnterLeague;
    [SerializeField]
    private Transform                       m_leagueIconPlace;
    [SerializeField]
    private Text                            m_enterLeagueName;
    [SerializeField]
    private Text                            m_timerLabel;
    [SerializeField]
    private Text                            m_timerValue;
    [SerializeField]
    private Transform                       m_rankIconPlace;

    /// <summary>
    /// Set once per Initialize call. FillValues uses it to pick the timer label and value, and
    /// leaves both untouched for any other mode.
    /// </summary>
    Mode                                    m_mode;

    #region Init

    /// <summary>
    /// Always returns true once the mode is chosen and the values are filled.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // A season is running while SeasonDuration minus the elapsed time is not negative.
        // Example: start 1000, duration 500, now 1600 gives 500 - 600 = -100, so the cooldown mode
        // is used.
        var secondsFromStart = RealTime.UnixTimestamp - game.LeagueManager.LeagueStartTimestamp;
        if (game.LeagueManager.SeasonDuration - secondsFromStart < 0)
        {
            m_mode = Mode.EnterSeasonOnCooldown;
        }
        else
        {
            m_mode = Mode.EnterSeasonStarted;
        }
        
        // Must be configured before FillValues, which depends on m_mode set above.
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        SetBackgroundAlpha(0.8f);

        FillValues();

        return true;
    }

    void FillValues()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_windowTitle != null)
        {
            m_windowTitle.text = LocalizationKit.Loc._("Guild_Congratulations");
        }
        if (m_panelEnterLeague != null)
        {
            m_panelEnterLeague.SetActive(true);
        }

        // The same league ID drives both the league icon lookup and the league name text below.
        int leagueId = game.LeagueManager.CurrentLeague;
        if (m_leagueIconPlace != null)
        {
            var leaguesData = PhoenixGame.LeaguesDataManager.FindDataByID(leagueId);
            // An ID of 0 is treated as no league, and no icon is loaded for it.
            if (leaguesData != null && leaguesData.ID != 0)
            {
                StartCoroutine(SetupIconCoroutine(leaguesData.IconPath, m_leagueIconPlace));
            }
        }

        if (m_timerLabel != null)
        {
            if (m_mode == Mode.EnterSeasonStarted)
            {
                m_timerLabel.text = LocalizationKit.Loc._("UI_League_SeasonInProgress");
            }
            else if (m_mode == Mode.EnterSeasonOnCooldown)
            {
                m_timerLabel.text = LocalizationKit.Loc._("UI_League_NewSeasonStartsIn");
            }
        }

        if (m_timerValue != null)
        {
            // Recomputed from the current time rather than reused from Initialize. In cooldown
            // mode, cooldownSeconds is negative and equals minus the seconds since the season
            // ended.
            var secondsFromStart = RealTime.UnixTimestamp - game.LeagueManager.LeagueStartTimestamp;
            var cooldownSeconds = game.LeagueManager.SeasonDuration - secondsFromStart;
            // Seconds until the season ends: start plus duration minus now. Example: 1000 + 500 -
            // 1200 = 300.
            var toTheEnd = (game.LeagueManager.LeagueStartTimestamp + game.LeagueManager.SeasonDuration) - RealTime.UnixTimestamp;

            if (m_mode == Mode.EnterSeasonStarted)
            {
                m_timerValue.text = LocalizationKit.Loc._("UI_League_ToTheEnd", GetTimeString(toTheEnd));
            }
            else if (m_mode == Mode.EnterSeasonOnCooldown)
            {
                // Adds the negative overrun to the cooldown length to get the seconds still left
                // in the cooldown. Example: duration 500, start 1000 and now 1600 give -100, so a
                // cooldown of 300 makes the timer show 200.
                long secondsAfterEnd = game.LeagueManager.SeasonCooldown + cooldownSeconds;
                m_timerValue.text = GetTimeString(secondsAfterEnd);
            }
        }


        if (m_enterLeagueName != null)
        {
            m_enterLeagueName.text = game.LeagueManager.GetLeagueName(leagueId);
        }

        if (m_rankIconPlace != null)
        {
            PvPProgressData pvpProgress;
            // Fills pvpProgress through the out parameter. When it comes back null, no rank icon
            // is loaded.
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out pvpProgress);
            if (pvpProgress != null)
            {
                StartCoroutine(SetupIconCoroutine(pvpProgress.BigIconPath, m_rankIconPlace));
            }
        }
    }

    /// <summary>
    /// Clears the container before loading, so repeated calls do not stack icons.
    /// </summary>
    IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        int childCout = iconContainer.childCount;
        for (int i = 0; i < childCout; i++)
        {
            Destroy(iconContainer.GetChild(0).gameObject);
        }

        // The framework instance is cast to reach CreatePrefabCoroutine, which creates the prefab
        // at assetPath under the given container.
        var behaviour = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        var prefabCreationResult = new AsyncPrefabLoadResult();
        // Yielding on the nested coroutine keeps this coroutine running until prefab creation
        // finishes, and prefabCreationResult receives its outcome.
        yield return StartCoroutine(behaviour.CreatePrefabCoroutine(assetPath, iconContainer, prefabCreationResult));
    }
    #endregion
}
