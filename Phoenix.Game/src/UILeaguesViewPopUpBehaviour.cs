/*
 * Drives the leagues pop-up, which has four tabs: current league, previous league, global player
 * ranking and global guild ranking. Selecting a tab first draws whatever data the league manager
 * already holds, then queues a command asking for fresh data. The game's received-data events
 * redraw the active tab in place. The header shows the current league's name and icon, the
 * player's rank icon from star count, and a countdown updated each second. The rank lookups walk a
 * PvP progress list sorted by order, adding up stage points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UILeaguesViewPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Starts at -1 so the first SelectTab call, for any valid tab, always redraws and sends a
    /// request.
    /// </summary>
    private int m_tabId = -1;
    [SerializeField]
    private Text m_leagueName;
    [SerializeField]
    private Text m_timer;
    [SerializeField]
    private Text m_timerLabel;
    [SerializeField]
    private UILeaguePanelBehaviour m_leaguePanel;
    [SerializeField]
    private UILeaguePanelBehaviour m_previousLeaguePanel;
    [SerializeField]
    private UILeagueGlobalGuildBehaviour m_globalGuildPanel;
    [SerializeField]
    private UILeagueGlobalPlayerBehaviour m_globalPlayerPanel;
    [SerializeField]
    private GameObject m_noDataAvailable;

    [SerializeField]
    private Transform m_iconRoot;
    [SerializeField]
    private Transform m_rankIconRoot;
    [SerializeField]
    private GameObject m_loadingIndicator;


    private List<PvPProgressData> m_progressList;
    private Animator m_animator;
    /// <summary>
    /// Ensures the league-details request is queued at most once for the life of this pop-up.
    /// </summary>
    bool m_fetchedDetails = false;
    LeaguesData m_currentLeague;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
            return false;

        // A missing or non-numeric first parameter opens the first tab.
        int tabId = 0;
        if (popUpInitParams.Length > 0)
        {
            if (!int.TryParse(popUpInitParams[0], out tabId))
                tabId = 0;
        }

        m_animator = GetComponent<Animator>();

        // The rank list must be built before GetRankIcon is called at the end of this method.
        PrepareRankList();

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return false;

        UpdateLeagueData();

        SelectTab(tabId);

        // The rank icon is chosen from the player's PvP star count against the cumulative stage
        // points in the progress list.
        LoadRankIcon(GetRankIcon((uint)game.Player.PvPMode.PvPStarCount));

        return true;
    }

    void UpdateLeagueData()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return;

        m_currentLeague = PhoenixGame.LeaguesDataManager.FindDataByID(game.LeagueManager.CurrentLeague);

        // A league record with ID 0 means the details are not known yet. Details are requested
        // once, and the name is cleared until the league-details event calls back into this
        // method.
        if (m_currentLeague != null && m_currentLeague.ID == 0)
        {
            if (!m_fetchedDetails)
            {
                m_fetchedDetails = true;
                game.CommandsManager.QueueCommandLine("g_getPlayerLeagueDetails");
            }

            m_currentLeague = null;
        }

        SetupDetails();
        LoadIcon();
    }

    void LoadIcon()
    {
        // The icon is loaded only while the root is empty, so repeated updates do not stack icons.
        if (m_iconRoot == null || m_iconRoot.childCount != 0)
            return;

        if (m_currentLeague != null)
            StartCoroutine(LoadLeagueIcon(m_currentLeague.IconPath));
    }

    IEnumerator LoadLeagueIcon(AssetPath path)
    {
        var gameFramework = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult asyncLoadResult = new AsyncPrefabLoadResult();
        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(path, m_iconRoot, asyncLoadResult));
    }

    void LoadRankIcon(AssetPath<GameObject> path)
    {
        StartCoroutine(LoadRankIconCoroutine(path));
    }

    IEnumerator LoadRankIconCoroutine(AssetPath path)
    {
        var gameFramework = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult asyncLoadResult = new AsyncPrefabLoadResult();
        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(path, m_rankIconRoot, asyncLoadResult));
    }


    public void SelectTab(int tabId)
    {
        // Selecting the already active tab neither redraws nor sends a request.
        if (tabId == m_tabId)
            return;

        if (m_loadingIndicator != null)
            m_loadingIndicator.SetActive(true);

        m_tabId = tabId;
        // Cached data is drawn before the request is sent; the reply arrives through
        // NewDataRecived.
        UpdateTab();

        SendCommand();
    }

    private void SetupDetails()
    {
        string leagueName = "";
        if (m_currentLeague != null)
            leagueName = LocalizationKit.Loc._(m_currentLeague.TitleId);

        if (m_leagueName != null)
            m_leagueName.text = leagueName;
    }

    private void LeagueDetailsObtained()
    {
        UpdateLeagueData();
    }

    /// <summary>
    /// These subscriptions are paired with the removals in OnDisable. All four ranking events share
    /// one handler, which redraws whichever tab is active.
    /// </summary>
    private void OnEnable()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return;

        game.CurrentLeagueDataRecived += NewDataRecived;
        game.PreviousLeagueDataRecived += NewDataRecived;
        game.GlobalGuildRankingDataRecived += NewDataRecived;
        game.GlobalPlayerRankingDataRecived += NewDataRecived;
        game.LeagueDetailsRecived += LeagueDetailsObtained;

        StartCoroutine(UpdateTimer());
    }

    IEnumerator UpdateTimer()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            yield break;

        // Label choice follows LeagueStatus only; the remaining time itself comes from
        // GetTargetTime, which counts to the next season's start only in a cooldown.
        bool leaguesAreActive = game.LeagueManager.LeagueStatus != LeagueStatus.Cooldown;
        if (m_timerLabel != null)
        {
            // Any status other than cooldown uses the end-of-league label.
            if (leaguesAreActive)
                m_timerLabel.text = LocalizationKit.Loc._("UI_League_EndsIn");
            else
                m_timerLabel.text = LocalizationKit.Loc._("UI_League_NewSeasonStartsIn");
        }

        // The target time is read once, so a new target takes effect only when the coroutine is
        // started again by re-enabling.
        long targetTime = game.LeagueManager.GetTargetTime();
        while (true)
        {
            long timeTillTarget = targetTime - RealTime.UnixTimestamp;

            if (m_timer != null)
                m_timer.text = (timeTillTarget > 0) ? UIBehaviour.GetTimeString(timeTillTarget) : "";

            yield return new WaitForSeconds(1f);
        }
    }

    private void OnDisable()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return;

        game.CurrentLeagueDataRecived -= NewDataRecived;
        game.PreviousLeagueDataRecived -= NewDataRecived;
        game.GlobalGuildRankingDataRecived -= NewDataRecived;
        game.GlobalPlayerRankingDataRecived -= NewDataRecived;
        game.LeagueDetailsRecived -= LeagueDetailsObtained;
    }

    private void NewDataRecived()
    {
        // Redraws with newData set, so the panels update their existing elements instead of
        // creating new ones.
        UpdateTab(true);
    }

    private void UpdateTab(bool newData = false)
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return;

        // Only the panel for the active tab stays active; the others are hidden even when their
        // data is present.
        m_leaguePanel.gameObject.SetActive(m_tabId == 0);
        m_previousLeaguePanel.gameObject.SetActive(m_tabId == 1);
        m_globalPlayerPanel.gameObject.SetActive(m_tabId == 2);
        m_globalGuildPanel.gameObject.SetActive(m_tabId == 3);

        switch (m_tabId)
        {
            case 0:
                m_leaguePanel.Rebuild(game.LeagueManager.CurrentLeagueData, newData);
                if (m_loadingIndicator != null)
                    m_loadingIndicator.SetActive(game.LeagueManager.CurrentLeagueData.Count == 0);
                break;

            case 1:
                m_previousLeaguePanel.Rebuild(game.LeagueManager.PreviousLeagueData, newData);
                if (m_loadingIndicator != null)
                    m_loadingIndicator.SetActive(false);

                // The previous-league tab never keeps the loading indicator; an empty list shows
                // the no-data message instead.
                if (m_noDataAvailable != null)
                    m_noDataAvailable.SetActive(game.LeagueManager.PreviousLeagueData.Count == 0);
                break;

            case 2:
                m_globalPlayerPanel.Rebuild(game.LeagueManager.GlobalPlayerRankingData, newData);
                if (m_loadingIndicator != null)
                    m_loadingIndicator.SetActive(game.LeagueManager.GlobalPlayerRankingData.Count == 0);
                break;

            case 3:
                m_globalGuildPanel.Rebuild(game.LeagueManager.GlobalGuildRankingData, newData);
                if (m_loadingIndicator != null)
                    m_loadingIndicator.SetActive(game.LeagueManager.GlobalGuildRankingData.Count == 0);
                break;
        }

        // Passes the tab index to the animator's Tab parameter.
        if (m_animator != null)
            m_animator.SetInteger("Tab", m_tabId);
    }

    /// <summary>
    /// Ranks hold stages with point costs. The result is the title of the first rank whose running
    /// point total goes above badges. With ranks A(10, 20) and B(30): 25 badges gives A, because
    /// 10+20 &gt; 25; 45 gives B, because 60 &gt; 45; 60 or more goes past every stage and gives B
    /// through the final check. Stage IDs of 0 are skipped.
    /// </summary>
    public string GetRank(uint badges)
    {
        int currentBadges = 0;

        for (int i = 0; i < m_progressList.Count; i++)
        {
            for (int j = 0; j < m_progressList[i].Stages.Count; j++)
            {
                if (m_progressList[i].Stages[j] == 0)
                    continue;

                PvPProgressStageData pvpProgressStageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(m_progressList[i].Stages[j]);

                if (currentBadges + pvpProgressStageData.StagePoints > badges)
                {
                    return LocalizationKit.Loc._(m_progressList[i].TitleId);
                }

                currentBadges += pvpProgressStageData.StagePoints;
            }
        }

        // Reached only when badges covers every stage's points, so the highest rank's title is
        // returned.
        if (badges >= currentBadges)
            return LocalizationKit.Loc._(m_progressList[m_progressList.Count - 1].TitleId);

        return "";
    }

    /// <summary>
    /// Uses the same walk as GetRank but returns the rank's icon path.
    /// </summary>
    public AssetPath<GameObject> GetRankIcon(uint badges)
    {
        int currentBadges = 0;

        for (int i = 0; i < m_progressList.Count; i++)
        {
            for (int j = 0; j < m_progressList[i].Stages.Count; j++)
            {
                if (m_progressList[i].Stages[j] == 0)
                    continue;

                PvPProgressStageData pvpProgressStageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(m_progressList[i].Stages[j]);

                if (currentBadges + pvpProgressStageData.StagePoints > badges)
                {
                    return m_progressList[i].IconPath;
                }

                currentBadges += pvpProgressStageData.StagePoints;
            }
        }
        // Past the last stage this gives null rather than the top rank's icon.
        return null;
    }

    void PrepareRankList()
    {
        m_progressList = new List<PvPProgressData>();
        // The loop starts at index 1, so the entry at index 0 is never included; null entries are
        // dropped.
        for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; i++)
        {
            PvPProgressData pvpProgressData = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if (pvpProgressData != null)
                m_progressList.Add(pvpProgressData);
        }

        // Sorts ascending by Order so both rank lookups walk ranks from lowest to highest.
        m_progressList.Sort(delegate (PvPProgressData first, PvPProgressData second)
        {
            return first.Order < second.Order ? -1 : (first.Order > second.Order ? 1 : 0);
        });
    }

    private void SendCommand()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return;

        string commandLine = "";

        // The tab order matches UpdateTab: 0 current league, 1 previous league, 2 players, 3
        // guilds.
        switch (m_tabId)
        {
            case 0: commandLine = "g_getPlayerLeagueData true"; break;
            case 1: commandLine = "g_getPlayerLeagueData false"; break;
            case 2: commandLine = "g_getPlayersGlobalRanking"; break;
            case 3: commandLine = "g_getGuildsGlobalRanking"; break;
        }

        game.CommandsManager.QueueCommandLine(commandLine);
    }
}
