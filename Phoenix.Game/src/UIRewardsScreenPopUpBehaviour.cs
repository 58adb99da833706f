/*
 * Builds a PvP progression pop-up: a horizontal track of rank titles and stage items laid out from
 * rank data sorted by Order, plus a fill bar, rank label, rank icon, rune icons and a
 * find-opponent button. Initialize drives setup: it reads the player's star count, builds titles
 * and stages, sizes the scrolling roots, starts coroutines for the rank icon and rune icons, and
 * scrolls to the player's rank. Update then moves each stage's first child between the stage and a
 * cache parent as the stage enters or leaves a world-space x window, and reports completed stages
 * as they come into view. The static helpers walk the same sorted rank list to turn a star count
 * into a rank index, a completed-stage count and a fill fraction.
 */
using UnityEngine;
using LocalizationKit;
using Phoenix;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIRewardsScreenPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_playerProgressLabel;
    [SerializeField]
    private GameObject m_progressTitlePrefab;
    [SerializeField]
    private GameObject m_progressStagePrefab;
    [SerializeField]
    private Transform m_progressTitlesRoot;
    [SerializeField]
    private Transform m_stagesRoot;
    [SerializeField]
    private GameObject m_runeIconPrefab;
    [SerializeField]
    private Image m_rankProgress;
    [SerializeField]
    private Transform m_rankIconPlace;
    [SerializeField]
    private Text m_playerRankLabel;
    [SerializeField]
    private GameObject m_findOponentButton;
    [SerializeField]
    private GameObject m_findOponentButtonDisabled;
    [SerializeField]
    private Text m_findOponentButtonPrice;
    [SerializeField]
    private Text m_findOponentButtonDisabledPrice;
    [SerializeField]
    private Transform m_stageCacheParent;
    /// <summary>
    /// Synced with both scroll rects by ScrollToRank, which writes the same normalized value to all
    /// three.
    /// </summary>
    [SerializeField] private Scrollbar m_scrollbar = null;
    /// <summary>
    /// Width of one stage slot, shared by title widths, stage positions and the total root width.
    /// </summary>
    [SerializeField] private float m_stageWidth = 200f;
    [SerializeField] private float m_runeOffset = -130f;
    /// <summary>
    /// World-space x bounds used by Update; a stage keeps its cached content only while both its
    /// left and right edges lie strictly inside them.
    /// </summary>
    [SerializeField] private float m_runeListLimitLeft = -1000f;
    [SerializeField] private float m_runeListLimitRight = 1000f;
    /// <summary>
    /// Indexed like the children of m_stagesRoot; a non-null entry is a stage's detached content
    /// waiting in m_stageCacheParent, and null means the content is attached to its stage. The list
    /// stays empty when m_stageCacheParent is unset.
    /// </summary>
    List<Transform> m_stageCache = new List<Transform>();
    /// <summary>
    /// One entry per rank, read by ScrollToRank as a stage count. With ranks of 3, 4 and 5 stages
    /// it ends as [0, 0, 3].
    /// </summary>
    List<int> m_rankStageIndex = new List<int>();
    /// <summary>
    /// Total stage count times m_stageWidth, accumulated in GetSortedProgress; with counts 3 and 4
    /// and width 200 it is 1400.
    /// </summary>
    float m_progressOffset = 0;
    int m_playerPoints;
    List<RuneTransform> m_runesToGenerate;
    GameObject m_rankIcon;
    /// <summary>
    /// Sum of Stages.Count over every rank but the last (7 for ranks of 3, 4 and 5 stages); used as
    /// the divisor in ScrollToRank.
    /// </summary>
    int m_fullStageCount = 0;
    int m_lastRewardNotCollected;
    /// <summary>
    /// Number of stages fully completed at open time, from the out value of GetPvPProgressValue;
    /// UpdateLastSeen ignores stages past it.
    /// </summary>
    int m_currentStageIndex;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitle(Loc._("Title_PvPProgress"));
        SetTitleBarEnabled(true);
        SetTitleBarMainEnabled(false);
        SetBackgroundEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        SetBackgroundAlpha(0.9f);

        // The star count used for building the track comes from PvPManager, while scrolling and
        // m_currentStageIndex use PvPMode.PvPStarCount.
        m_playerPoints = game.Player.PvPManager.PvPStarCount;

        if (m_playerProgressLabel != null)
        {
            m_playerProgressLabel.text = m_playerPoints.ToString();
        }

        InitializeProgressItems();
        SetupFindOponentButton();
        // StartCoroutine runs the body up to its first yield at once, so the scroll is applied
        // during this call.
        StartCoroutine(SetScrollPosition());

        var collectedRewards = game.Player.PvPManager.GetUnlockedRewardsToCollect(m_playerPoints);
        if(collectedRewards.Length != 0)
        {
            m_lastRewardNotCollected = collectedRewards[collectedRewards.Length - 1];
        }
        // Only the out value is kept; the returned rank index is discarded.
        GetPvPProgressValue(game.Player.PvPMode.PvPStarCount, out m_currentStageIndex);
        return true;
    }

    void ScrollToRank(int stageIndex)
    {
        if (m_scrollbar == null)
            return;

        // Converts a stage count into a normalized scroll value. With m_fullStageCount 7 and
        // m_rankStageIndex[2] = 3, val = 3/7 - 1/7 ≈ 0.286, and Mathf.Max clamps the first ranks
        // to 0.
        var stageWidth = 1f / m_fullStageCount;
        var val = Mathf.Max(0, m_rankStageIndex[stageIndex] * stageWidth - stageWidth);
        // The stage row and the title row scroll separately, so both get the same position to stay
        // aligned.
        var scrollRect = m_stagesRoot.GetComponentInParent<ScrollRect>();
        if (scrollRect != null)
        {
            scrollRect.horizontalNormalizedPosition = val;
            scrollRect.LayoutComplete();
        }
        scrollRect = m_progressTitlesRoot.GetComponentInParent<ScrollRect>();
        if (scrollRect != null)
        {
            scrollRect.horizontalNormalizedPosition = val;
            scrollRect.LayoutComplete();
        }
        m_scrollbar.value = val;
    }

    void ScrollToCurrentPlayerRank()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game.Player.PvPMode != null)
        {
            // The returned value is a rank index, which ScrollToRank uses to index
            // m_rankStageIndex.
            var stageIndex = GetPvPProgressValue(game.Player.PvPMode.PvPStarCount);
            ScrollToRank(stageIndex);
        }
    }

    IEnumerator SetScrollPosition()
    {
        ScrollToCurrentPlayerRank();
        yield return null;
    }

    void InitializeProgressItems()
    {
        var progressItems = GetSortedProgress();
        int pointsDone = 0;
        int stageIdx = 0;
        m_runesToGenerate = new List<RuneTransform>();
        // Throws if no rank data exists, since the sorted list is indexed before the loop.
        var lastRank = progressItems[0];
        int cumulatedPointsToRank = 0;
        float progressTitleOffset = 0f;
        for (int i = 0; i < progressItems.Count; i++)
        {
            // Recorded before the previous rank's stages are added, so each entry lags one rank
            // behind (see the field comment for a trace).
            m_rankStageIndex.Add(m_fullStageCount);
            if (i > 0)
            {
                m_fullStageCount += progressItems[i - 1].Stages.Count;
            }
            var title = (Instantiate(m_progressTitlePrefab) as GameObject);
            title.transform.SetParent(m_progressTitlesRoot);
            title.transform.localScale = Vector3.one;
            var rt = title.GetComponent<RectTransform>();
            // Titles are centered over their rank's span. With width 200 and ranks of 3 and 4
            // stages, the first title sits at x 300 with width 600 and the second at x 1000 with
            // width 800.
            var width = m_stageWidth * progressItems[i].GetStageCount();
            rt.anchoredPosition = new Vector2(progressTitleOffset + width * 0.5f, 0);
            progressTitleOffset += width;
            // pointsDone holds the stars needed before this rank's first stage, because
            // CreateStage advances it by reference.
            title.GetComponent<UIProgressTitleItem>().Initialize(progressItems[i], pointsDone, m_playerPoints, width);

            var rankStage = PhoenixGame.PvPProgressStageDataManager.FindDataByID(progressItems[i].Stage01);
            cumulatedPointsToRank += lastRank.GetTotalPoints();
            if(cumulatedPointsToRank <= m_playerPoints)
            {
                lastRank = progressItems[i];
            }

            for (int j = 0; j < progressItems[i].Stages.Count; j++)
                CreateStage(ref stageIdx, ref pointsDone, progressItems[i].Stages[j]);
        }

        PvPProgressData currentRank = null;
        // Supplies both the fill fraction and the rank whose title and icon are shown.
        var factor = GetPvPProgressFactor(out currentRank);
        if (m_playerRankLabel != null)
        {
            m_playerRankLabel.text = Loc._(currentRank.TitleId);
        }

        AdjustRootSizes();

        if (m_runesToGenerate.Count > 0)
        {
            // Only started when at least one stage was created, since CreateRunes reads
            // m_runesToGenerate.
            StartCoroutine(CreateRunes());
        }

        if (m_rankProgress != null)
        {
            m_rankProgress.fillAmount = factor;
        }

        if (m_rankIconPlace != null)
        {
            StartCoroutine(SetupIconCoroutine(currentRank.BigIconPath, m_rankIconPlace));
        }

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game.Player.PvPMode != null)
        {
            var stageIndex = GetPvPProgressValue(game.Player.PvPMode.PvPStarCount);
            ScrollToRank(stageIndex);
        }
    }

    /// <summary>
    /// Instance-free entry point; returns 0 and a null rank when there is no game or player, and
    /// otherwise reads the star count from PvPManager.
    /// </summary>
    public static float GetPvPProgressFactor(out PvPProgressData currentRank)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null)
        {
            currentRank = null;
            return 0;
        }

        int playerPoints = game.Player.PvPManager.PvPStarCount;
        int currentStageIndex = 0;
        return GetPvPProgressFactor(out currentRank, out currentStageIndex, playerPoints);
    }

    public static int GetPvPProgressValue(int playerPoints)
    {
        int realStageIndex = 0;
        return GetPvPProgressValue(playerPoints, out realStageIndex);
    }

    /// <summary>
    /// Returns the index, in the Order-sorted list built from data indices 1 and up, of the rank
    /// containing the first stage the player has not finished, and sets realStageIndex to the
    /// number of finished stages. With rank 0 stages of 10 and 10, rank 1 of 20 and 25 points, it
    /// returns 1 with realStageIndex 2. If every stage is finished, it returns the last rank that
    /// had a stage.
    /// </summary>
    public static int GetPvPProgressValue(int playerPoints, out int realStageIndex)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        List<PvPProgressData> progressItems = new List<PvPProgressData>();
        for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; i++)
        {
            var item = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if (item != null)
            {
                progressItems.Add(item);
            }
        }

        progressItems.Sort((PvPProgressData first, PvPProgressData second) =>
        {
            if (first.Order < second.Order) { return -1; }
            else if (first.Order > second.Order) { return 1; }
            return 0;
        });

        int currentStageIndex = 0;

        int points = 0;
        realStageIndex = 0;
        for (int i = 0; i < progressItems.Count; i++)
        {
            for (int j = 0; j < progressItems[i].Stages.Count; j++)
            {
                // Stage id 0 marks an empty slot and neither adds points nor counts as a stage.
                if (progressItems[i].Stages[j] == 0)
                    continue;

                PvPProgressStageData stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(progressItems[i].Stages[j]);

                if (points <= playerPoints)
                {
                    currentStageIndex = i;
                }

                // First stage whose end lies past the player's points decides the rank.
                if (points + stageData.StagePoints > playerPoints)
                {
                    return i;
                }

                points += stageData.StagePoints;
                realStageIndex += 1;
            }
        }

        return currentStageIndex;
    }

    public static float GetPvPProgressFactor(out PvPProgressData currentRank, int playerPoints)
    {
        int currentStageIndex = 0;
        return GetPvPProgressFactor(out currentRank, out currentStageIndex, playerPoints);
    }

    /// <summary>
    /// Fraction of the current rank reached: points beyond the rank's starting total divided by the
    /// rank's GetTotalPoints(). For rank 0 stages of 10 and 10, rank 1 of 20 and 25 points, it
    /// gives (25 - 20) / 20 = 0.25 with currentStageIndex 3, which counts the unfinished stage too.
    /// It returns 1 once all stages are passed, and 0 with the first rank when the stages hold no
    /// points.
    /// </summary>
    public static float GetPvPProgressFactor(out PvPProgressData currentRank, out int currentStageIndex, int playerPoints)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        List<PvPProgressData> progressItems = new List<PvPProgressData>();
        for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; i++)
        {
            var item = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if (item != null)
            {
                progressItems.Add(item);
            }
        }

        progressItems.Sort((PvPProgressData first, PvPProgressData second) =>
        {
            if (first.Order < second.Order) { return -1; }
            else if (first.Order > second.Order) { return 1; }
            return 0;
        });

        int pointsAtCurrentRank = 0;
        int points = 0;
        int currentRankIndex = 0;
        currentStageIndex = 0;

        for (int i = 0; i < progressItems.Count; i++)
        {
            for (int j = 0; j < progressItems[i].Stages.Count; j++)
            {
                if (progressItems[i].Stages[j] == 0)
                    continue;

                PvPProgressStageData stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(progressItems[i].Stages[j]);

                if (points <= playerPoints)
                {
                    currentRankIndex = i;
                    currentStageIndex += 1;
                }

                if (points + stageData.StagePoints > playerPoints)
                {
                    currentRank = progressItems[currentRankIndex];
                    return (float)(playerPoints - pointsAtCurrentRank) / (float)(currentRank.GetTotalPoints());
                }

                points += stageData.StagePoints;
            }
            // Cumulative points at the start of the next rank, used as the base of the fraction.
            pointsAtCurrentRank = points;
        }

        if(points > 0)
        {
            currentRank = progressItems[currentRankIndex];
            return 1f;
        }

        currentRank = progressItems[0];
        return 0;
    }

    /// <summary>
    /// Uses the same Order-sorted list as the other helpers; an index outside it throws.
    /// </summary>
    public static PvPProgressData GetRankByIndex(int index)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        List<PvPProgressData> progressItems = new List<PvPProgressData>();
        for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; i++)
        {
            var item = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if (item != null)
            {
                progressItems.Add(item);
            }
        }

        progressItems.Sort((PvPProgressData first, PvPProgressData second) =>
        {
            if (first.Order < second.Order) { return -1; }
            else if (first.Order > second.Order) { return 1; }
            return 0;
        });

        return progressItems[index];
    }

    private IEnumerator SetupIconCoroutine(DalviVan.AssetPath assetPath, Transform iconContainer)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        var packageFetchResult = new AsyncPrefabLoadResult();

        // Waiting on the inner coroutine means the load result is complete before it is read.
        yield return StartCoroutine(game.CreatePrefabCoroutine(assetPath, iconContainer, packageFetchResult));

        if (m_rankIcon != null)
        {
            Destroy(m_rankIcon);
            m_rankIcon = packageFetchResult.asset;
        }
    }

    /// <summary>
    /// Creates one stage item and advances stageIdx and points by reference. Ids of 0 or with no
    /// data are skipped without advancing, so later stages close the gap.
    /// </summary>
    void CreateStage(ref int stageIdx, ref int points, int stageId)
    {
        if (stageId == 0)
            return;

        var data = PhoenixGame.PvPProgressStageDataManager.FindDataByID(stageId);
        if (data == null)
            return;

        var newObj = Instantiate(m_progressStagePrefab) as GameObject;
        newObj.transform.SetParent(m_stagesRoot);
        newObj.transform.localScale = Vector3.one;
        var uiStage = newObj.GetComponent<UIProgressStageItem>();
        uiStage.Initialize(data, points, m_playerPoints);

        if (m_stageCacheParent != null)
        {
            // The stage's first child is parked in the cache parent, and its m_stageCache slot
            // matches the stage's child index under m_stagesRoot, which Update relies on.
            var child = newObj.transform.GetChild(0);
            m_stageCache.Add(child);
            child.SetParent(m_stageCacheParent, false);
        }

        // Center of slot stageIdx: with width 200, stage 0 sits at 100 and stage 1 at 300, inside
        // its rank title's span.
        var offset = (stageIdx + 1) * m_stageWidth - m_stageWidth * 0.5f;
        newObj.transform.localPosition = new Vector3(offset, 0, 0);
        // Recorded even when RuneId is 0; CreateRunes skips those entries.
        m_runesToGenerate.Add(new RuneTransform() { RuneEntityId = data.RuneId, RuneSpot = uiStage.RuneSpot });
        points += data.StagePoints;
        stageIdx++;
    }

    List<PvPProgressData> GetSortedProgress()
    {
        var progressItems = new List<PvPProgressData>();
        for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; i++)
        {
            var item = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
            if (item != null)
            {
                progressItems.Add(item);
                // Counts stages from every non-null item, so the total covers the whole track; it
                // is a running sum and grows again if this method runs twice.
                m_progressOffset += item.GetStageCount();
            }
        }

        m_progressOffset *= m_stageWidth;

        progressItems.Sort((PvPProgressData first, PvPProgressData second) =>
        {
            if (first.Order < second.Order) { return -1; }
            else if (first.Order > second.Order) { return 1; }
            return 0;
        });

        return progressItems;
    }

    void AdjustRootSizes()
    {
        var tilesRect = m_progressTitlesRoot.GetComponent<RectTransform>();
        // Both rows get the full track width and the same x, so titles and stages line up.
        tilesRect.anchoredPosition = new Vector2(m_progressOffset, 0.0f);
        tilesRect.sizeDelta = new Vector2(m_progressOffset, tilesRect.sizeDelta.y);
        var stagesRect = m_stagesRoot.GetComponent<RectTransform>();
        stagesRect.anchoredPosition = new Vector2(m_progressOffset, 0.0f);
        stagesRect.sizeDelta = new Vector2(m_progressOffset, stagesRect.sizeDelta.y);
    }

    IEnumerator CreateRunes()
    {
        // Starts one frame later, then creates one icon per frame; entries with no rune id are
        // skipped without yielding.
        yield return null;
        for (int i = 0; i < m_runesToGenerate.Count; i++)
        {
            var runeData = m_runesToGenerate[i];
            if (runeData.RuneEntityId != 0)
            {
                var runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(runeData.RuneEntityId);
                var newObj = UIRuneIconBehaviour.CreateRuneIconAtPlace(runeData.RuneSpot, m_runeIconPrefab, runeEntity, true, true);
                if (newObj != null)
                {
                    var iconRect = newObj.GetComponent<RectTransform>();
                    if (iconRect != null)
                    {
                        // Places the icon m_runeOffset below its stage's rune spot (-130 by
                        // default).
                        iconRect.anchoredPosition = new Vector2(0, m_runeOffset);
                    }
                }
                yield return null;
            }
        }
    }

    void SetupFindOponentButton()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }
        Text costText = null;

        // A solo mission index of 0 or more hides the enabled button and the cost text inside the
        // disabled one, then returns without writing a price.
        if (m_findOponentButton != null && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CurrentSoloMission >= 0)
        {
            m_findOponentButton.SetActive(false);
            costText = m_findOponentButtonDisabled.GetComponentInChildren<Text>();
            if (costText != null)
            {
                costText.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            // Chooses the enabled or disabled variant by whether the Soft1 balance covers the
            // next-opponent cost. With a cost of 50 and a balance of 30, the disabled button shows
            // "50".
            if (game.Player.ResourceManager.GetResource(CurrencyType.Soft1) < game.Player.GetPvpNextPlayerCost())
            {
                if (m_findOponentButton != null)
                {
                    m_findOponentButton.SetActive(false);
                }
                if (m_findOponentButtonDisabled != null)
                {
                    m_findOponentButtonDisabled.SetActive(true);
                }

                costText = m_findOponentButtonDisabledPrice;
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

                costText = m_findOponentButtonPrice;
            }
        }
        if (costText != null)
        {
            costText.text = game.Player.GetPvpNextPlayerCost().ToString();
        }
    }

    private void Update()
    {
        // Per frame, each stage's world corners are checked; index 0 is bottom-left and index 2 is
        // top-right, per GetWorldCorners.
        Vector3[] corners = new Vector3[4];
        for (int i = 0; i < m_stagesRoot.transform.childCount; i++)
        {
            var stage = m_stagesRoot.transform.GetChild(i);
            stage.GetComponent<RectTransform>().GetWorldCorners(corners);
            if (corners[0].x > m_runeListLimitLeft && corners[2].x < m_runeListLimitRight)
            {
                if (i < m_stageCache.Count && m_stageCache[i] != null)
                {
                    // A stage entering the window gets its cached content back, and the slot is
                    // cleared so it is not reattached twice.
                    m_stageCache[i].SetParent(stage, false);
                    m_stageCache[i] = null;

                    // Runs each time a stage re-enters the window; UpdateLastSeen filters out
                    // repeats.
                    UpdateLastSeen(i);
                }
            }
            else
            {
                if (m_stageCacheParent != null && m_stageCache[i] == null)
                {
                    // A stage leaving the window gives its first child back to the cache, but only
                    // when the slot is empty, so content is cached once.
                    var child = stage.GetChild(0);
                    child.SetParent(m_stageCacheParent, false);
                    m_stageCache[i] = child;
                }
            }
        }
    }

    private void UpdateLastSeen(int index)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        // Only stages already completed at open time can be marked as seen.
        if (index > m_currentStageIndex)
        {
            return;
        }

        // The command is queued only when the index is higher than the stored value. For example,
        // with last seen 0 and m_currentStageIndex 2, stage 1 coming into view queues
        // "g_setLastRewardSeen 1".
        if (game.Player.PvPMode.PvPLastRewardSeen < index)
        {
            game.CommandsManager.QueueCommandLine("g_setLastRewardSeen " + index);
        }
    }

    /// <summary>
    /// Pairs a stage's rune id with the spot its icon is placed at; filled by CreateStage and read
    /// by CreateRunes.
    /// </summary>
    internal class RuneTransform
    {
        public int RuneEntityId;
        public Transform RuneSpot;
    }
}
