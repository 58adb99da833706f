/*
 * Fills a pop-up that previews the player's PvP standing: rank title and icon, badge count and the
 * next badge reward, progress toward the next chest in the latest unlocked solo chapter, whether
 * the find-opponent price is affordable, and the current league's name, icon and countdown.
 * Initialize runs every setup step once, in a fixed order, after the base pop-up setup. League
 * data can be refreshed later through the game's league-details event, which OnEnable subscribes
 * to and OnDisable unsubscribes from. The rank icon, league icon and rune preview are built by
 * coroutines, so they appear a frame or more after Initialize returns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using LocalizationKit;

public class UIAttackPreviewPopUpBehaviour : UIPopUpWindowBehaviour
{
    #region private variables

    [SerializeField]
    private GameObject                          m_findOponentButton;
    [SerializeField]
    private GameObject                          m_findOponentButtonDisabled;
    [SerializeField]
    private Text                                m_findOponentButtonPrice;
    [SerializeField]
    private Text                                m_findOponentButtonDisabledPrice;

    [SerializeField]
    private Transform                           m_rankIconPlace;
    [SerializeField]
    private Text                                m_playerRankLabel;
    [SerializeField]
    private Text                                m_badgeCount;
    [SerializeField]
    private Text                                m_starsCount;
    [SerializeField]
    private Text                                m_chapterTitle;
    [SerializeField]
    private Text                                m_nextBadgeCount;
    [SerializeField]
    private Text                                m_nextChestCount;
    [SerializeField]
    private GameObject                          m_soloChestObject;
    [SerializeField]
    private GameObject[]                        m_goldKey;
    [SerializeField]
    private Text[]                              m_goldKeyCount;
    [SerializeField]
    private Transform                           m_runeSpot;
    [SerializeField]
    private GameObject                          m_chestItem;
    [SerializeField]
    private GameObject                          m_gemItem;
    [SerializeField]
    private GameObject[]                        m_silverKey;
    [SerializeField]
    private Text[]                              m_silverKeyCount;
    [SerializeField]
    private GameObject                          m_runeIconPrefab;
    [SerializeField]
    private GameObject                          m_soloChest;
    [SerializeField]
    private GameObject                          m_moreComingSoon;
    [SerializeField]
    private GameObject                          m_nextRewards;
    [SerializeField]
    private GameObject                          m_moreRewardsComingSoon;
    [SerializeField]
    private GameObject                          m_keysRoot;
    [SerializeField]
    private Button                              m_leaguesButton;
    [SerializeField]
    private GameObject                          m_leaguesNoteObject;
    [SerializeField]
    private Text                                m_leaguesNote;
    [SerializeField]
    private GameObject[]                        m_chapterImages;

    [SerializeField]
    private Transform                           m_leagueIconRoot;
    [SerializeField]
    private Text                                m_leagueName;
    [SerializeField]
    private Text                                m_leagueTime;
    [SerializeField]
    private GameObject                          m_leagueData;
    [SerializeField]
    private GameObject                          m_yourRank;
    [SerializeField]
    private Text                                m_leagueTimeLabel;

    /// <summary>
    /// Set in InitializeSoloProgress from the chest's gatcha data; SetupSoloChest uses its numeric
    /// value as the index of the chest child to show.
    /// </summary>
    private RunesGatchaMachineData.RewardChestType m_chestType;

    /// <summary>
    /// Stays null when no league was found or when the league record has ID 0; both the league
    /// panel and the icon load check it.
    /// </summary>
    private LeaguesData m_currentLeague         = null;
    /// <summary>
    /// Makes sure the league-details request is queued at most once per instance, even though
    /// UpdateLeagueData also runs again from the details event.
    /// </summary>
    private bool m_fetchedDetails               = false;
    #endregion

    #region public methods

    /// <summary>
    /// Always returns true; the base call runs first so that the title bar and background toggles
    /// and the field setup act on an already initialized pop-up.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        InitializeProgressItems();
        InitializeSoloProgress();
        SetupFindOponentButton();
        SetupLeaguesButton();
        SetupLeaguesNote();
        UpdateLeagueData();

        return true;
    }

    public void ClosePopUp()
    {
        // The pop-up is removed through the command queue, so it closes when the queued command
        // runs, not inside this call.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
    }

    public void Continue()
    {
        // Pops this pop-up the same way ClosePopUp does, then shows the adventure map.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
        UIBehaviour.Instance.ShowAdventureMap(true);
    }

    #endregion

    #region private methods

    /// <summary>
    /// Each chapter has five star thresholds in StarsForChest. The loop picks the first one above
    /// the current stars, or the last one. With thresholds 3, 6, 9, 12, 15 and 7 stars it stops at
    /// index 2 and shows "x9". With exactly 15 stars it reaches index 4 with goal equal to stars,
    /// so spawnChest is set and "more coming soon" replaces the chest. If m_nextChestCount is
    /// unassigned, the loop is skipped, so index 0 and spawnChest false are used.
    /// </summary>
    private void InitializeSoloProgress()
    {
        var targetChapter = GetUnlockedChapter();
        int starsInChapter = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager.CalculateStarsForChapter(targetChapter.ID);

        if (m_starsCount != null)
        {
            m_starsCount.text = "x" + starsInChapter;
        }

        int targetChestIndex = 0;
        bool spawnChest = false;
        int chapterStarsTotal = 0;

        if (m_nextChestCount != null)
        {
            for (int i = 0; i < 5; ++i) 
            {
                int chapterStarsGoal = targetChapter.StarsForChest[i];

                if (chapterStarsGoal > starsInChapter || i == 4)
                {
                    chapterStarsTotal = chapterStarsGoal;

                    targetChestIndex = i;

                    if(chapterStarsGoal == starsInChapter)
                    {
                        spawnChest = true;
                    }

                    break;
                }
            }

            m_nextChestCount.text = "x" + chapterStarsTotal;
        }

        // Turns the chapter ID into the number shown in the title. IDs above
        // SoloChapterData.NullChapter are shifted down by one more, so the numbering skips the
        // null chapter's slot.
        int chapterNumber = targetChapter.ID + 1;
        if(chapterNumber > SoloChapterData.NullChapter)
        {
            chapterNumber--;
        }

        if (m_chapterTitle != null)
        {
            m_chapterTitle.text = string.Format(Loc._("Play_Chapter"), chapterNumber);
        }

        // Converts the one-based display number into a zero-based index, so only the image at that
        // index stays active.
        chapterNumber--;

        for (int i = 0; i < m_chapterImages.Length; ++i)
        {
            if (m_chapterImages[i] != null)
            {
                m_chapterImages[i].SetActive(chapterNumber == i);
            }
        }

        m_soloChest.SetActive(!spawnChest);
        m_moreComingSoon.SetActive(spawnChest);

        if (!spawnChest)
        {
            // GatchaForChest runs in step with StarsForChest, so the same index gives the chest
            // for the chosen threshold. If no gatcha data exists, the method returns and the chest
            // keeps whatever child was active before.
            var gatcha = (int)targetChapter.GatchaForChest[targetChestIndex];

            var data = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(gatcha);

            if (data == null)
                return;

            m_chestType = data.ChestType;

            SetupSoloChest();
        }

    }

    /// <summary>
    /// Expects the first three children to be ordered by the numeric value of RewardChestType and
    /// shows only the matching one. With fewer than three children, nothing is changed.
    /// </summary>
    private void SetupSoloChest()
    {
        if (m_soloChestObject == null)
            return;

        if (m_soloChestObject.transform.childCount < 3)
            return;

        for (int i = 0; i < 3; ++i)
        {
            m_soloChestObject.transform.GetChild(i).gameObject.SetActive(i == (int)m_chestType);
        }
    }

    /// <summary>
    /// Walks chapters in manager order and skips the null chapter. It stops at the first locked one
    /// and returns the last unlocked chapter before it. If the first real chapter is locked, it
    /// returns null.
    /// </summary>
    private SoloChapterData GetUnlockedChapter()
    {
        SoloManager soloManager = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager;
        SoloChapterData unlockedChapter = null;
        
        for(int i = 0; i < PhoenixGame.SoloChapterManager.ItemsCount; ++i)
        {
            var chapter = PhoenixGame.SoloChapterManager.GetDataByIndex(i);
            if (chapter.ID != SoloChapterData.NullChapter)
            {
                if (chapter == null || !soloManager.IsChapterUnlocked(chapter.ID))
                {
                    break;
                }
                else
                {
                    unlockedChapter = chapter;
                }
            }
        }
        return unlockedChapter;
    }

    /// <summary>
    /// The rank record comes from the rewards screen's helper. The badge count is the PvP manager's
    /// star count, and it drives both the shown total and the next-stage lookup.
    /// </summary>
    private void InitializeProgressItems()
    {
        PvPProgressData target = null;
        UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out target);

        if (m_playerRankLabel != null)
        {
            m_playerRankLabel.text = Loc._(target.TitleId);
        }

        if (m_rankIconPlace != null)
        {
            StartCoroutine(SetupIconCoroutine(target.BigIconPath, m_rankIconPlace));
        }

        int badges = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.PvPManager.PvPStarCount;

        if (m_badgeCount != null)
        {
            m_badgeCount.text = "x" + badges;
        }

        int newBadges = 0;
        var nextStageData = GetNextStageData(badges, out newBadges);

        // GetNextStageData returns a target above the current badges, except at the final stage or
        // when no stage is found (target 0). In both of those cases the goal counts as reached and
        // the "more rewards coming soon" object is shown.
        bool goalReached = badges >= newBadges;

        m_nextRewards.SetActive(!goalReached);
        m_moreRewardsComingSoon.SetActive(goalReached);

        if (!goalReached)
        {
            if (m_nextBadgeCount != null)
            {
                m_nextBadgeCount.text = "x" + newBadges;
            }

            if(nextStageData != null)
            {
                SetupReward(nextStageData);
            }
        }
    }

    /// <summary>
    /// Reward elements are only switched on here, never off. An element the stage does not award
    /// keeps the state it already had.
    /// </summary>
    private void SetupReward(PvPProgressStageData stageData)
    {
        //first, the rune
        if (m_runeSpot != null && stageData.RuneId != 0)
        {
            m_runeSpot.gameObject.SetActive(true);

            // The rune icon is built by a coroutine that waits one frame before looking up the
            // rune data.
            StartCoroutine(CreateRune(stageData.RuneId));
        }

        if (stageData.GemAmount > 0 && m_gemItem != null)
        {
            m_gemItem.SetActive(true);

            var gemTextComponents = m_gemItem.GetComponentsInChildren<Text>(true);

            if (gemTextComponents != null)
            {
                // The true argument also searches inactive children; the gem amount goes into the
                // first Text found.
                gemTextComponents[0].text = stageData.GemAmount.ToString();
            }
        }

        if (stageData.ChestId > 0 && m_chestItem != null)
        {
            m_chestItem.SetActive(true);
        }

        // Both key sets are updated whenever either count is nonzero, so a kind with a zero count
        // gets hidden by SetKeys while the other is shown.
        if (stageData.SilverKey > 0 || stageData.GoldKey > 0)
        {
            SetKeys(stageData.SilverKey, m_silverKey, m_silverKeyCount);
            SetKeys(stageData.GoldKey, m_goldKey, m_goldKeyCount);
            m_keysRoot.SetActive(true);
        }
    }

    private IEnumerator CreateRune(int id)
    {
        yield return null;

        var runeData = PhoenixGame.RuneEntityManager.FindDataByID(id);

        UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runeSpot, m_runeIconPrefab, runeData, true, true);
    }

    /// <summary>
    /// keyCount is indexed in step with keyObject. Every label receives the count, and every object
    /// is shown only when the count is above zero.
    /// </summary>
    private void SetKeys(int keys, GameObject[] keyObject, Text[] keyCount)
    {
        for (int i = 0; i < keyObject.Length; ++i)
        {
            keyCount[i].text = keys.ToString();
            keyObject[i].SetActive(keys > 0);
        }
    }

    /// <summary>
    /// Adds up stage points across ranks sorted by Order and returns the first stage whose running
    /// total exceeds the badges. A missing stage or ID 0 ends that rank's list. Example with one
    /// rank and stages worth 10, 10 and 20: 15 badges gives a running total of 10, then 20, which
    /// is above 15, so it returns the second stage with target 20. With 40 badges no total exceeds
    /// 40, and the last-stage branch returns the third stage with target 40.
    /// </summary>
    PvPProgressStageData GetNextStageData(int badges, out int targetBadges)
    {
        List<PvPProgressData> progressData = GetSortedProgress();

        targetBadges = 0;
        int stageBadges = 0;

        for (int i = 0; i < progressData.Count; ++i)
        {
            for (int j = 0; j < progressData[i].Stages.Count; ++j)
            {
                var stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(progressData[i].Stages[j]);
                if(stageData == null || stageData.ID == 0)
                {
                    break;
                }

                stageBadges += stageData.StagePoints;

                if (stageBadges > badges)
                {
                    targetBadges = stageBadges;

                    return stageData;
                }

                // Only in the final rank, and only at its last stage (the end of the list, or a
                // next entry of 0), is a stage returned when the badges already cover the total.
                // This lets the caller detect that every goal is reached.
                if(i == progressData.Count - 1)
                {
                    //if j is size - 1 or the next stage(j + 1) is ID 0 then return this data 
                    if (j == progressData[i].Stages.Count - 1 || progressData[i].Stages[j + 1] == 0)
                    {
                        if(badges >= stageBadges)
                        {
                            targetBadges = stageBadges;

                            return stageData;
                        }
                    }
                }
            }
        }
        

        return null;
    }

    /// <summary>
    /// Starts at index 1, so the record at index 0 is left out. The rest are sorted by ascending
    /// Order; List.Sort is not stable, so records with equal Order have no fixed relative order.
    /// </summary>
    private List<PvPProgressData> GetSortedProgress()
    {
        List<PvPProgressData> progresses = new List<PvPProgressData>();

        for (int index = 1; index < PhoenixGame.PvPProgressDataManager.ItemsCount; ++index)
        {
            PvPProgressData data = PhoenixGame.PvPProgressDataManager.GetDataByIndex(index);
            if (data != null)
            {
                progresses.Add(data);
            }
        }

        progresses.Sort(delegate(PvPProgressData first, PvPProgressData second)
        {
            if (first.Order < second.Order)
            {
                return -1;
            }
            else if (first.Order > second.Order)
            {
                return 1;
            }

            return 0;
        });

        return progresses;
    }

    /// <summary>
    /// Instantiates the prefab at assetPath under the container. The load result object is passed
    /// in but not read afterward.
    /// </summary>
    private IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        PhoenixGameFramworkBehavior gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult iconGameObjectUI = new AsyncPrefabLoadResult();

        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(assetPath, iconContainer, iconGameObjectUI));
    }

    /// <summary>
    /// The button counts as affordable when the Soft1 balance is at least the next-opponent cost,
    /// with equality included. The price is written only to the label of the variant being shown.
    /// </summary>
    private void SetupFindOponentButton()
    {
        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (phoenixGame == null)
            return;

        Text buttonText = null;

        if (phoenixGame.Player.ResourceManager.GetResource(CurrencyType.Soft1) < phoenixGame.Player.GetPvpNextPlayerCost())
        {
            if (m_findOponentButton != null)
            {
                m_findOponentButton.SetActive(false);
            }

            if (m_findOponentButtonDisabled != null)
            {
                m_findOponentButtonDisabled.SetActive(true);
            }

            buttonText = m_findOponentButtonDisabledPrice;
            
        }
        else
        {
            if (m_findOponentButton != null)
            {
                m_findOponentButton.SetActive(true);
            }

            if (m_findOponentButtonDisabled != null)
            {
                m_findOponentButtonDisabled.SetActive(false);
            }

            buttonText = m_findOponentButtonPrice;
        }

        if(buttonText != null)
        {
            buttonText.text = phoenixGame.Player.GetPvpNextPlayerCost().ToString();
        }
    }

    private void SetupLeaguesButton()
    {
        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (phoenixGame == null)
            return;

        if(m_leaguesButton != null)
        {
            // The null-conditional chain makes the button non-interactable when Player or
            // PvPManager is null.
            m_leaguesButton.interactable = phoenixGame.Player?.PvPManager?.AreLeaguesUnlocked() ?? false;
        }
    }

    /// <summary>
    /// While leagues are locked, the note names the rank containing the stage that unlocks leagues,
    /// plus the stars still needed. If that rank is not found, the method returns and the note
    /// object keeps its previous state.
    /// </summary>
    private void SetupLeaguesNote()
    {
        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (phoenixGame == null || phoenixGame.Player == null)
            return;

        int starsNeeded = 0;

        if(!phoenixGame.Player.PvPManager.AreLeaguesUnlocked(out starsNeeded))
        {
            PvPProgressData rankData = GetRankDataFromStage(PhoenixGame.CurrentGameData.StageToUnlockLeagues);
            if (rankData == null)
                return;

            m_leaguesNote.text = string.Format(Loc._("UI_League_UnlockAt"), Loc._(rankData.TitleId), starsNeeded, Loc._("Label_GuildBadges"));

            m_leaguesNoteObject.SetActive(true);
        }
        else
        {
            m_leaguesNoteObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the first record, in manager index order, that has a nonzero ID and contains the
    /// stage; otherwise null.
    /// </summary>
    private PvPProgressData GetRankDataFromStage(int stageId)
    {
        for (int i = 0; i < PhoenixGame.PvPProgressDataManager.ItemsCount; ++i)
        {
            PvPProgressData data = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if(data != null && data.ID != 0)
            {
                if(data.ContainsStage(stageId))
                {
                    return data;
                }
            }
        }


        return null;
    }


    /// <summary>
    /// Runs from Initialize and again whenever league details arrive. A league record with ID 0 is
    /// treated as no league. The league panel shows only with a real league and unlocked leagues;
    /// otherwise the "your rank" object shows instead.
    /// </summary>
    private void UpdateLeagueData()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        m_currentLeague = PhoenixGame.LeaguesDataManager.FindDataByID(game.LeagueManager.CurrentLeague);

        if(m_currentLeague != null && m_currentLeague.ID == 0)
        {
            if(!m_fetchedDetails)
            {
                m_fetchedDetails = true;
                game.CommandsManager.QueueCommandLine("g_getPlayerLeagueDetails");
            }

            m_currentLeague = null;
        }

        var areLeaguesUnlocked = game.Player.PvPManager.AreLeaguesUnlocked();
        if(m_leagueData != null)
        {            
            m_leagueData.SetActive(m_currentLeague != null && areLeaguesUnlocked);
        }

        if(m_yourRank != null)
        {
            m_yourRank.SetActive(m_currentLeague == null || !areLeaguesUnlocked);
        }

        SetupDetails();
        LoadIcon();
    }

    private void SetupDetails()
    {
        string title = "";

        if (m_currentLeague != null)
        {
            title = Loc._(m_currentLeague.TitleId);
        }

        if(m_leagueName != null)
        {
            m_leagueName.text = title;
        }
    }

    /// <summary>
    /// The icon loads only while the root has no children, so once an icon exists a later league
    /// update does not replace it.
    /// </summary>
    private void LoadIcon()
    {
        if (m_leagueIconRoot == null)
            return;

        if (m_leagueIconRoot.childCount > 0)
            return;

        if (m_currentLeague == null)
            return;

        StartCoroutine(LoadLeagueIcon(m_currentLeague.IconPath));
    }

    private IEnumerator LoadLeagueIcon(AssetPath path)
    {
        PhoenixGameFramworkBehavior gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult iconGameObjectUI = new AsyncPrefabLoadResult();

        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(path, m_leagueIconRoot, iconGameObjectUI));
    }

    /// <summary>
    /// Every enable adds the event handler and starts a new timer coroutine.
    /// </summary>
    private void OnEnable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.LeagueDetailsRecived += this.LeagueDetailsObtained;

        StartCoroutine(UpdateTimer());
    }

    private void OnDisable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.LeagueDetailsRecived -= this.LeagueDetailsObtained;
    }

    private void LeagueDetailsObtained()
    {
        UpdateLeagueData();
    }

    /// <summary>
    /// The label and the target time are read once, when the coroutine starts. After that, the
    /// remaining seconds refresh about once per second. For example, a target of 1000 at a current
    /// time of 940 shows 60 seconds; once time runs out, the text is cleared.
    /// </summary>
    private IEnumerator UpdateTimer()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            yield break;

        var starting = (game.LeagueManager.LeagueStatus == LeagueStatus.Cooldown);

        if(m_leagueTimeLabel != null)
        {
            if(!starting)
            {
                m_leagueTimeLabel.text = Loc._("UI_League_EndsIn");
            }
            else
            {
                m_leagueTimeLabel.text = Loc._("UI_League_NewSeasonStartsIn");
            }
        }

        var targetTime = game.LeagueManager.GetTargetTime();

        while (true)
        {
            var timeLeft = targetTime - RealTime.UnixTimestamp;

            if(m_leagueTime != null)
            {
                m_leagueTime.text = timeLeft > 0 ? UIBehaviour.GetTimeString(timeLeft) : "";
            }

            yield return new WaitForSeconds(1f);
        }
    }
    #endregion
}
