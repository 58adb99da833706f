/*
 * A pop-up window that switches between an adventure overview map and a single chapter map, each
 * shown in its own ScrollRect. Each time it is enabled it picks the view to show, in order, from a
 * static requested chapter, a tutorial request, whether adventure is enabled, or chapter 0, and it
 * subscribes once to the game's chapter-choice and pop-up push and pop events. Chapter views
 * instantiate cached prefabs, undo parent scaling, compute the star count and create a chest panel
 * one frame later. While child pop-ups are open, the window hides its children and later restores
 * their saved active states.
 */
using UnityEngine;
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine.UI;
using UI = UnityEngine.UI;
using LocalizationKit;
public class UIAdventurePopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private GameObject m_adventureMap = null;
    [SerializeField]
    private GameObject m_chapterMap = null;
    [SerializeField]
    private ScrollRect m_adventureScroll = null;
    [SerializeField]
    private ScrollRect m_chapterScroll = null;
    [SerializeField]
    private GameObject m_adventureMapPrefab = null;
    [SerializeField]
    private Text m_chapterTitle = null;

    private GameObject m_mapFramework;
    bool m_firstTimeOpened = true;
    int m_currentChapter = -1;

    public Sprite[] m_missionIcons;
    [SerializeField]
    private AdventureAnimation m_animation = null;

    private int m_starCount;
    [SerializeField]
    private Text m_starsUnlocked = null;
    public float m_bossKeyOffset = 25.0f;
    public float m_percentageToScaleBossMission = 1.2f;

    // Chapter cache
    GameObject[] m_chapterPrefabsLoaded = new GameObject[5];
    /// <summary>
    /// Returns the cached prefab for chapter slots 0 to 4, loading it from the "Default" UI data on
    /// first request. An index of 5 or more returns null. If the UI data is missing, nothing is
    /// cached and null is returned.
    /// </summary>
    public GameObject GetChapterPrefab(int index)
    {
        // The cache length of 5 matches the five switch cases below.
        if (index >= m_chapterPrefabsLoaded.Length)
        {
            return null;
        }
        if (m_chapterPrefabsLoaded[index] == null)
        {
            // Load the prefab
            UIData data = PhoenixGame.UIDataManager.FindDataByName("Default");
            if (data != null)
            {
                switch (index)
                {
                    case 0: m_chapterPrefabsLoaded[index] = GameBase.FileSystem.OpenTextAsset<GameObject>(data.Chapter1Prefab); break;
                    case 1: m_chapterPrefabsLoaded[index] = GameBase.FileSystem.OpenTextAsset<GameObject>(data.Chapter2Prefab); break;
                    case 2: m_chapterPrefabsLoaded[index] = GameBase.FileSystem.OpenTextAsset<GameObject>(data.Chapter3Prefab); break;
                    case 3: m_chapterPrefabsLoaded[index] = GameBase.FileSystem.OpenTextAsset<GameObject>(data.Chapter4Prefab); break;
                    case 4: m_chapterPrefabsLoaded[index] = GameBase.FileSystem.OpenTextAsset<GameObject>(data.Chapter5Prefab); break;
                }
                // If the load gives null, the slot stays empty, so a later call tries to load it
                // again.
                return m_chapterPrefabsLoaded[index];
            }
        }
        else
        {
            return m_chapterPrefabsLoaded[index];
        }
        return null;
    }
    public int StarCount
    {
        get { return m_starCount; }
        // Setting the count also refreshes the label. DisplayChapter writes the field directly and
        // relies on UpdateWindow to refresh the label.
        set
        {
            m_starCount = value;
            UpdateStarCount();
        }
    }

    private void UpdateStarCount()
    {
        if (m_starsUnlocked != null)
        {
            // For example, 7 stars is shown as "x7".
            m_starsUnlocked.text = "x" + m_starCount.ToString();
        }
    }

    void Awake()
    {
        m_mapFramework = GameObject.Find("MapFramework");
    }

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance; // Get instance of the game
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitle(Loc._("UI_AdvetureTitle"));
        SetTitleBarMainEnabled(false);
        SetBackgroundEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        SetTitleBarEnabled(false);
        SetBackgroundAlpha(0.9f);
        // Goes through the animation if one is assigned. Otherwise it calls DisplayChapter(-1),
        // which loads the adventure overview.
        ShowChapter(-1);

        // SetPosition only acts the first time, scrolling to the last unlocked chapter.
        SetPosition();
        if (m_adventureScroll != null && m_adventureScroll.content != null)
        {
            // Dividing local scale by lossy scale cancels the parents' scaling. For example, a
            // local scale of 1 under parents scaled to 0.5 becomes 2, so the world scale is 1.
            Vector3 scale = m_adventureScroll.content.transform.localScale;
            scale.x /= m_adventureScroll.content.transform.lossyScale.x;
            scale.y /= m_adventureScroll.content.transform.lossyScale.y;
            m_adventureScroll.content.transform.localScale = scale;
        }
        SetupFindOponentButton();
        return true;
    }

    // Find oponent with longer delay
    [SerializeField]
    private GameObject m_findOponentButton = null;
    [SerializeField]
    private GameObject m_findOponentButtonDisabled = null;
    [SerializeField]
    private Text m_findOponentButtonPrice = null;
    [SerializeField]
    private Text m_findOponentButtonDisabledPrice = null;
    [SerializeField]
    public GameObject m_pleaseWaitScreen;
    /// <summary>
    /// Shows either the active or the disabled find-opponent button, depending on whether the Soft1
    /// balance covers the next PvP cost. The price is written only on the visible button. For
    /// example, 90 against a cost of 100 shows the disabled button with "100". A balance equal to
    /// the cost counts as affordable.
    /// </summary>
    private void SetupFindOponentButton()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        Text priceToUpdate = null;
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
            priceToUpdate = m_findOponentButtonDisabledPrice;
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
            priceToUpdate = m_findOponentButtonPrice;
        }

        if (priceToUpdate != null)
        {
            priceToUpdate.text = game.Player.GetPvpNextPlayerCost().ToString();
        }
    }

    /// <summary>
    /// Runs once per instance because m_firstTimeOpened is cleared at the end.
    /// </summary>
    private void SetPosition()
    {
        if (!m_firstTimeOpened)
            return;

        SoloManager soloManager = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager;
        int lastOpenAdventurePage = 0;

        // Keeps the highest index whose chapter has a non-empty title and is unlocked, defaulting
        // to 0. For example, if chapters 0, 1 and 2 are unlocked and 3 is locked, the result is 2.
        for (int i = 0; i < PhoenixGame.SoloChapterManager.ItemsCount; ++i)
        {
            SoloChapterData soloChapterData = PhoenixGame.SoloChapterManager.GetDataByIndex(i);
            if (!string.IsNullOrEmpty(soloChapterData.Title) && soloManager.IsChapterUnlocked(soloChapterData.ID))
            {
                lastOpenAdventurePage = i;
            }
        }

        m_adventureScroll.content.anchoredPosition = m_animation.GetChapterRoot(lastOpenAdventurePage).anchoredPosition;

        m_firstTimeOpened = false;
    }

    public void DebugMessage(string message)
    {

    }
    /// <summary>
    /// Chapter -1 means the adventure overview. Any other value is a chapter slot index, used both
    /// for the prefab cache and for SoloChapterManager.
    /// </summary>
    public void DisplayChapter(int chapter)
    {
        if (chapter == -1)
        {
            if (m_chapterScroll.content != null)
            {
                Destroy(m_chapterScroll.content.gameObject);
            }

            m_chapterMap.SetActive(false);
            // The overview map is instantiated only when the content is empty. Opening a chapter
            // destroys it, so returning to the overview rebuilds it.
            if (m_adventureScroll.content.transform.childCount == 0)
                LoadAdventurePrefab();
            m_adventureMap.SetActive(true);
            SetPosition();
            // Clears the selected solo mission while the overview is shown.
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CurrentSoloMission = -1;
        }
        else
        {
            // The prefab is checked before anything is torn down, so a failed load leaves the
            // current view as it was.
            if (GetChapterPrefab(chapter) == null)
            {
                PhoenixLog.LogError("UIAdventurePopUpBehaviour: Can't load chapter " + chapter);
                return;
            }

            if (m_chapterScroll.content != null)
            {
                Destroy(m_chapterScroll.content.gameObject);
            }

            m_adventureMap.SetActive(false);
            if (m_adventureScroll.content.transform.childCount > 0)
            {
                Destroy(m_adventureScroll.content.transform.GetChild(0).gameObject);
            }
            m_chapterMap.SetActive(true);

            GameObject newMap = (GameObject)GameObject.Instantiate(GetChapterPrefab(chapter));
            newMap.GetComponent<UIChapterBehaviour>().Initialize(this);

            // Parenting with worldPositionStays false keeps the prefab's local layout. The new map
            // then becomes the scroll content, so the next call can destroy it.
            newMap.transform.SetParent(m_chapterScroll.transform, false);
            m_chapterScroll.content = newMap.GetComponent<RectTransform>();

            //Scrollrect scale
            if (m_chapterScroll != null && m_chapterScroll.content != null)
            {
                Vector3 scale = m_chapterScroll.content.transform.localScale;
                scale.x /= m_chapterScroll.content.transform.lossyScale.x;
                scale.y /= m_chapterScroll.content.transform.lossyScale.y;
                m_chapterScroll.content.transform.localScale = scale;
            }

			SoloChapterData chapterData = PhoenixGame.SoloChapterManager.GetDataByIndex(chapter);
			if (chapterData != null && m_chapterTitle != null)
			{
				m_chapterTitle.text = Loc._(chapterData.Title);
			}

            m_currentChapter = chapter;

            // Stars are computed for the newly displayed chapter. The label is only refreshed by
            // the UpdateWindow call below.
            m_starCount = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager.CalculateStarsForChapter(m_currentChapter);

            // m_storageFullText is set only once the chest panel exists, so this is skipped before
            // the panel is created.
            if (m_storageFullText != null)
            {
                m_storageFullText.SetActive(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.IsStorageFull());
            }
        }

        // RefreshChests inside UpdateWindow does nothing until some chapter has been displayed,
        // because m_currentChapter starts at -1.
        UpdateWindow();
    }

    /// <summary>
    /// Holds one entry per child at the time Hide ran. Show indexes it by child position, so it
    /// relies on the child count being unchanged.
    /// </summary>
    List<bool> m_childrenStates = new List<bool>();
    bool m_hidden = false;

    /// <summary>
    /// Records each child's activeInHierarchy, then deactivates it. The m_hidden guard stops a
    /// second call from overwriting the saved states with all-false values.
    /// </summary>
    void Hide()
    {
        if (m_hidden)
            return;

        m_hidden = true;
        m_childrenStates.Clear();
        for (int i = 0; i < transform.childCount; ++i)
        {
            m_childrenStates.Add(transform.GetChild(i).gameObject.activeInHierarchy);
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Restores the states saved by Hide and clears them. It does nothing unless Hide ran first.
    /// </summary>
    void Show()
    {
        if (!m_hidden)
            return;

        for (int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(m_childrenStates[i]);
        }
        m_childrenStates.Clear();
        m_hidden = false;
    }

    public override void Refresh()
    {
        base.Refresh();
        // A refresh of the window also brings back children hidden by a pushed pop-up.
        Show();
    }

    public void ShowRewardsScreen()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Children are hidden before the rewards pop-up command is queued.
        Hide();

        // Show opponent selection
        game.CommandsManager.QueueCommandLine("g_pushAndWaitForPopUp rewardsScreen");
    }

    /// <summary>
    /// Also bound to the game's ChooseChapter event in OnEnable.
    /// </summary>
    public void ShowChapter(int chapter)
    {
        if (m_animation)
        {
            m_animation.ChooseChapter(chapter);
        }
        else
        {
            DisplayChapter(chapter);
        }
    }

    private void LoadAdventurePrefab()
    {
        if (m_adventureMapPrefab == null)
        {
            PhoenixLog.LogError("No adventure map prefab attached");
            return;
        }

        GameObject map = (GameObject)GameObject.Instantiate(m_adventureMapPrefab);
        map.transform.SetParent(m_adventureScroll.content.transform, false);
        // Resets the scale after parenting so the map appears at unit scale inside the content.
        map.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Prevents subscribing the handlers twice when the window is enabled repeatedly. OnDisable
    /// clears it.
    /// </summary>
    bool m_eventsConnected = false;

    void OnEnable()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }
        if (!m_eventsConnected)
        {
            game.ChooseChapter += ShowChapter;
            game.PopUpPushed += PushPopup;
            game.PopUpPopped += PopPopup;
            m_eventsConnected = true;
        }

        // ChapterToOpen is a one-shot request: it is reset after use. The first two branches
        // return early and so skip the find-opponent button setup.
        if (ChapterToOpen != -1)
        {
            if (m_animation)
            {
                m_animation.StartChapter();
            }
            DisplayChapter(ChapterToOpen);
            ChapterToOpen = -1;
            return;
        }
        else if (TutorialEngine.Instance.IsShowMe)
        {
            if (m_animation)
            {
                m_animation.StartChapter();
            }
            // Uses the chapter index from the tutorial's "ChapterIdx" property.
            DisplayChapter(TutorialEngine.Instance.CustomProperties.GetIntValue("ChapterIdx"));
            return;
        }
        else if (game.Player.SoloManager.IsAdventureEnabled())
        {
            DisplayChapter(-1);
        }
        else
        {
            if (m_animation)
            {
                m_animation.StartChapter();
            }
            DisplayChapter(0);
        }

        SetupFindOponentButton();
    }

    void OnDisable()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }
        // If the game instance is gone, the flag stays set and the handlers are not removed here.
        game.ChooseChapter -= ShowChapter;
        game.PopUpPushed -= PushPopup;
        game.PopUpPopped -= PopPopup;
        m_eventsConnected = false;
    }

    public int CurrentChapter { get { return m_currentChapter; } }

    /// <summary>
    /// The first call creates the chest panel through a coroutine and initializes its chests once
    /// it exists. Later calls initialize the chests directly.
    /// </summary>
    private void RefreshChests()
    {
        if (m_currentChapter < 0) // Only for adventure
        {
            return;
        }

        if (m_chestPanel == null)
        {
            StartCoroutine(CreateChestsPanel(UpdateChests));
        }
        else
        {
            UpdateChests();
        }
    }

    private void UpdateChests()
    {
        UIChapterChestBehaviour[] chestBehaviour = m_chestPanel.GetComponentsInChildren<UIChapterChestBehaviour>();
        foreach (UIChapterChestBehaviour chest in chestBehaviour)
        {
            chest.Initialize();
        }
    }

    public void UpdateWindow()
    {
        UpdateStarCount();
        RefreshChests();
    }

    /// <summary>
    /// Counts pop-ups pushed while this window is hidden, so it reappears only when all of them are
    /// popped.
    /// </summary>
    int m_childPopUpCount = 0;

    /// <summary>
    /// The first push hides the window, and every push while hidden increments the count. For
    /// example, two pushes give 2, one pop leaves the window hidden at 1, and the second pop shows
    /// it at 0. The chest panel is also turned off.
    /// </summary>
    private void PushPopup(string name)
    {
        if (!m_hidden && m_childPopUpCount >= 0)
        {
            Hide();
        }

        if (m_hidden == true)
        {
            m_childPopUpCount++;
        }

        {
            if (m_chestPanel == null)
            {
                // Popup can be pushed from the awake function, so some other module is trying to push a popup.
                return;
            }
            m_chestPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Decrements the count and shows the window at zero or below. The chest panel is reactivated
    /// only when no other pop-up remains open, and is created first if it does not exist yet.
    /// </summary>
    private void PopPopup()
    {
        {
            if (m_hidden == true)
            {
                m_childPopUpCount--;
            }
            if (m_hidden == true && m_childPopUpCount <= 0)
            {
                Show();
            }

            if (UIBehaviour.Instance.IsAnyPopUpOpened())
            {
                return;
            }

            if (m_chestPanel == null)
            {
                StartCoroutine(CreateChestsPanel(ActivateChestsPanel));
            }
            else
            {
                ActivateChestsPanel();
            }
        }
    }

    void ActivateChestsPanel()
    {
        // Keeps the chest panel off while the "preparation" pop-up is open.
        if (!UIBehaviour.Instance.IsPopUpOpened("preparation"))
            m_chestPanel.SetActive(true);
    }

    delegate void Del();

    /// <summary>
    /// Waits one frame before instantiating the panel under the chapter map. It takes the first
    /// child of "Canvas2D" as the storage-full text and then runs the optional callback.
    /// </summary>
    IEnumerator<object> CreateChestsPanel(Del del = null)
    {
        yield return null;
        m_chestPanel = (GameObject)GameObject.Instantiate(m_chestsPanelPrefab);
        m_chestPanel.transform.SetParent(m_chapterMap.transform, false);
        m_storageFullText = m_chestPanel.transform.FindChild("Canvas2D").GetChild(0).gameObject;
        if(del != null)
        {
            del();
        }
    }

    [SerializeField]
    private GameObject m_chestsPanelPrefab = null;
    [SerializeField]
    private GameObject m_chestPanel = null;
    [SerializeField]
    private GameObject m_storageFullText = null;

    public Sprite[] m_keysIcons;

    /// <summary>
    /// On the first call, saves the canvas's current camera, so passing false restores it after the
    /// map camera was used.
    /// </summary>
    void SetMapCamera(bool mapCamera)
    {
        Canvas canvas = UIBehaviour.Instance.GetComponentInChildren<Canvas>();
        if (m_canvasCamera == null)
        {
            m_canvasCamera = canvas.worldCamera;
        }
        if (mapCamera)
        {
            canvas.worldCamera = m_animation.MapCamera;
        }
        else
        {
            canvas.worldCamera = m_canvasCamera;
        }
    }

    private Camera m_canvasCamera;

    void OnBuildingActionTransactionFailed(int buildingUniqueId, string action, int h1Val, int s1Val, int s2Val)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Gold (Soft1) is chosen when s1Val is positive, and elixir (Soft2) otherwise, with the
        // matching amount.
        int resource = (s1Val > 0 ? (int)CurrencyType.Soft1 : (int)CurrencyType.Soft2);
        int val = (s1Val > 0 ? s1Val : s2Val);
        int limit = game.ResourceLimit((CurrencyType)resource);
        // If the needed amount fits within the storage limit, a purchase pop-up is queued with
        // resource, amount, building id and action. A building id of -2 selects refillResources
        // instead of buyResources. For example, s1Val 0, s2Val 300 and limit 1000 queue the Soft2
        // purchase of 300. If the amount is over the limit, an upgrade pop-up is queued instead.
        if (val <= limit)
        {
            // Resources is not enough, but not also not over the limit
            // Can buy it  ---  Show buyResources popup
            string cmd = "g_pushPopUp ";
            cmd += (buildingUniqueId == -2 ? "refillResources " : "buyResources ");
            cmd += resource + " ";
            cmd += val + " ";
            cmd += buildingUniqueId + " ";
            cmd += action;

            game.CommandsManager.QueueCommandLine(cmd);
        }
        else
        {
            // there isn't enough resource storage (need to upgrade)
            game.CommandsManager.QueueCommandLine("g_pushPopUp upgradeToBuy " + resource);
        }
    }

    public void ShowPleaseWait(bool val)
    {
        if (m_pleaseWaitScreen != null)
        {
            m_pleaseWaitScreen.SetActive(val);
        }
    }

    /// <summary>
    /// Static request read and reset to -1 by OnEnable. The value -1 means no chapter was
    /// requested.
    /// </summary>
    public static int ChapterToOpen = -1;
}
