/*
 * Drives a rune-lab pop-up with an equipped tab, which shows one showcase panel per unit, and a
 * storage tab, which shows a grid of unequipped runes padded with empty slots up to the storage
 * capacity. The shop is opened as a separate pop-up through a queued command. The toggle methods
 * switch panels and clear m_initialized and m_runesReady. Update then rebuilds the tab's content
 * through CreateIcons, waits until every rune builder reports ready before resetting the scroll,
 * pulses the notification badges on a timer, and culls equipped-tab panels by their position on
 * screen. The chest badge is recomputed from chest key items and the time chest's cooldown,
 * including whenever another pop-up is popped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using UnityEngine;
using UnityEngine.UI;

public class UIRuneLabPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Parent of the unit showcase panels built by CreatePanels; Update compares its child count
    /// with the cached panel entries.
    /// </summary>
    [SerializeField]
    private GameObject m_runesEquippedPanel;
    /// <summary>
    /// Content rect of the storage grid; CreateIcons resizes its height and expects a ScrollRect on
    /// its parent.
    /// </summary>
    [SerializeField]
    private GameObject m_runesStoragePanel;
    [SerializeField]
    private float m_runeIconScale = 1f;
    /// <summary>
    /// Position of the first grid cell; the y part is subtracted, so larger values move icons
    /// downward.
    /// </summary>
    [SerializeField]
    private Vector2 m_runeIconsOffset;
    /// <summary>
    /// Column and row step; the y step is negated so that each row sits below the previous one.
    /// </summary>
    [SerializeField]
    private Vector2 m_runeIconsSpacing;
    /// <summary>
    /// Extra downward shift applied before the first row, also counted in the content height.
    /// </summary>
    [SerializeField]
    private float m_groupTitleOffset;
    [SerializeField]
    private GameObject m_runeIconPrefab;
    [SerializeField]
    private GameObject m_runeEmptyIconPrefab;


    [SerializeField]
    private GameObject m_storagePanel;
    [SerializeField]
    private GameObject m_equippedPanel;
    [SerializeField]
    private GameObject m_shopPanel;

    [SerializeField]
    private Scrollbar m_shopPanelScrollbar;
    [SerializeField]
    private Scrollbar m_equippedPanelScrollbar;
    [SerializeField]
    private Scrollbar m_storagePanelScrollbar;
    /// <summary>
    /// Used as the duration in seconds of each SmoothScroll started by the arrows and by OnDragEnd.
    /// </summary>
    [SerializeField]
    private float m_arrowScrollbarSpeed = 0.25f;
    /// <summary>
    /// Faded in by BlackOut and moved under the title bar in Initialize.
    /// </summary>
    [SerializeField]
    private Image m_blackBackground;
    [SerializeField]
    private float m_fadeoutTime = 2f;

    //Notifications
    [SerializeField]
    private GameObject m_chestAvailableNotification;
    [SerializeField]
    private GameObject m_newRunesNotification;
    /// <summary>
    /// Game-timer seconds between badge animation pulses in Update.
    /// </summary>
    [SerializeField]
    private float m_timerToNotifyAgain = 2f;

    /// <summary>
    /// Instantiated once per unit in CreatePanels; CacheEquippedPanel expects at least one child on
    /// it.
    /// </summary>
    [SerializeField]
    private GameObject m_unitWithRunePanelPrefab;
    /// <summary>
    /// Indexed in step with the ActiveTab values; only the active tab's animator gets "Enabled" set
    /// to true.
    /// </summary>
    [SerializeField]
    private Animator[] m_animatorTabs;

    /// <summary>
    /// Shows the player's Soft3 resource amount.
    /// </summary>
    [SerializeField]
    private Text m_runeDustAmount;

    /// <summary>
    /// Every icon made by the last CreateIcons run, destroyed at the start of the next one.
    /// </summary>
    private List<GameObject> m_iconsCreated = new List<GameObject>();
    /// <summary>
    /// Builders of the filled rune icons; Update holds m_runesReady false until each one reports
    /// IsReady.
    /// </summary>
    private List<UIRuneBuilderBehaviour> m_nonEmptyIcons = new List<UIRuneBuilderBehaviour>();
    /// <summary>
    /// Starts at None so the first toggle call never returns early.
    /// </summary>
    private ActiveTab m_activeTab = ActiveTab.None;
    /// <summary>
    /// False makes the next Update run CreateIcons.
    /// </summary>
    private bool m_initialized;
    /// <summary>
    /// Game time of the next badge pulse; at 0 the first Update pulses at once.
    /// </summary>
    private float m_notificationsTimer=0f;

    private bool m_runesReady;

    /// <summary>
    /// One entry per created unit panel, in the same order as the children of m_runesEquippedPanel;
    /// entries are reused across rebuilds and never removed.
    /// </summary>
    private List<EqPanelChild> m_equippedPanelRunePanels = new List<EqPanelChild>();

    /// <summary>
    /// Returns early when already on this tab, so repeated clicks do not trigger a rebuild.
    /// </summary>
    public void ToggleEquipped()
    {
        if (m_activeTab == ActiveTab.Equipped)
        {
            return;
        }

        // Leaving storage hides the new-runes badge.
        if(m_activeTab == ActiveTab.Storage)
        {
            ShowNewRunesNotifications(false);
        }

        if (m_equippedPanel != null)
        {
            m_equippedPanel.SetActive(true);
        }
        if (m_storagePanel != null)
        {
            m_storagePanel.SetActive(false);
        }
        if (m_shopPanel != null)
        {
            m_shopPanel.SetActive(false);
        }

        for (int i=0;i<m_animatorTabs.Length;i++)
        {
            m_animatorTabs[i].SetBool("Enabled", i == (int)ActiveTab.Equipped);
        }

        m_activeTab = ActiveTab.Equipped;
        // Clearing both flags makes the next Update rebuild this tab and wait again for rune
        // readiness.
        m_initialized = false;
        m_runesReady = false;
    }

    public void ToggleShop()
    {
        // Only queues a command that pushes a separate runeShop pop-up; the active tab and the
        // panels stay as they are.
        PhoenixGame pGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (pGame == null) return;
        if (pGame.Player == null) return;
        pGame.CommandsManager.QueueCommandLine("g_pushPopUp runeShop");
    }

    public void ToggleStorage()
    {
        // Mirrors ToggleEquipped, but also refreshes the rune dust text.
        if (m_activeTab == ActiveTab.Storage)
        {
            return;
        }

        if (m_equippedPanel != null)
        {
            m_equippedPanel.SetActive(false);
        }
        if (m_storagePanel != null)
        {
            m_storagePanel.SetActive(true);
        }
        if (m_shopPanel != null)
        {
            m_shopPanel.SetActive(false);
        }

        // Only the animator at index 2 gets "Enabled" set to true.
        for (int i = 0; i < m_animatorTabs.Length; i++)
        {
            m_animatorTabs[i].SetBool("Enabled", i == 2);
        }

        if (m_runeDustAmount != null)
        {
            PhoenixGame g = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            m_runeDustAmount.text = g.Player.ResourceManager.GetResource(CurrencyType.Soft3).ToString();
        }

        m_activeTab = ActiveTab.Storage;
        m_initialized = false;
        m_runesReady = false;
    }

    /// <summary>
    /// Steps the active scrollbar toward 0 across the stops 0, 0.5 and 1. For example, 0.8 moves to
    /// 0.5 and 0.6 moves to 0; below 0.5 nothing happens.
    /// </summary>
    public void OnShopPanelArrowLeft()
    {
        Scrollbar scr = GetActiveScrollbar();
        if (scr == null)
            return;

        if (scr.value >= 0.75)
        {
            StartCoroutine(SmoothScroll(scr, m_arrowScrollbarSpeed, 0.5f));
        }
        else if ( scr.value >= 0.5)
        {
            StartCoroutine(SmoothScroll(scr, m_arrowScrollbarSpeed, 0f));
        }
    }

    /// <summary>
    /// Steps the active scrollbar toward 1. For example, 0.2 moves to 0.5 and 0.6 moves to 1; above
    /// 0.75 nothing happens.
    /// </summary>
    public void OnShopPanelArrowRight()
    {
        Scrollbar scr = GetActiveScrollbar();
        if (scr == null)
            return;

        if (scr.value <= 0.25)
        {
            StartCoroutine(SmoothScroll(scr, m_arrowScrollbarSpeed, 0.5f));
        }
        else if ( scr.value <= 0.75)
        {
            StartCoroutine(SmoothScroll(scr, m_arrowScrollbarSpeed, 1f));
        }
    }


    /// <summary>
    /// Only the shop and equipped tabs have a scrollbar here; Storage and None return null, so the
    /// arrows do nothing on those tabs.
    /// </summary>
    private Scrollbar GetActiveScrollbar()
    {
        switch(m_activeTab)
        {
            case ActiveTab.Shop:
                return m_shopPanelScrollbar;
            case ActiveTab.Equipped:
                return m_equippedPanelScrollbar;
        }

        return null;
    }

    /// <summary>
    /// Shows the chest badge and plays its animation only when the badge is hidden, so calling
    /// again does not retrigger it.
    /// </summary>
    public void NotifyTimeChestReady()
    {
        if (m_chestAvailableNotification == null)
            return;

        if (m_chestAvailableNotification.activeSelf)
        {
            return;
        }
        m_chestAvailableNotification.SetActive(true);
        m_chestAvailableNotification.GetComponentInChildren<Animator>().SetTrigger("Animation");
    }

    /// <summary>
    /// Jumps the shop scrollbar to its far end at 1.
    /// </summary>
    private void ShowTimeChest()
    {
        if (m_shopPanelScrollbar == null)
            return;

        m_shopPanelScrollbar.value = 1f;

    }

    /// <summary>
    /// True while a SmoothScroll runs; OnDragEnd skips snapping during that time.
    /// </summary>
    private bool m_isAutoscrolling = false;

    /// <summary>
    /// Interpolates linearly from the current value to the target over duration seconds, once per
    /// frame end. For example, with duration 0.25, start 0.8 and target 0.5, the value is 0.65
    /// after 0.125 s. The final assignment lands exactly on the target.
    /// </summary>
    private IEnumerator SmoothScroll(Scrollbar scrollbar, float duration, float value)
    {
        m_isAutoscrolling = true;

        float startTime = Time.time;

        float startValue = scrollbar.value;

        while (Time.time - startTime < duration)
        {
            float percent = (Time.time - startTime) / duration;
            scrollbar.value = Mathf.Lerp(startValue, value, percent);
            yield return new WaitForEndOfFrame();
        }

        scrollbar.value = value;

        m_isAutoscrolling = false;
    }

    /// <summary>
    /// Picks the starting tab from the first init parameter: none or an unknown value gives
    /// storage, "shop" opens the shop pop-up, "equipped" gives the equipped tab, and "timeChest"
    /// opens the shop and moves the shop scrollbar to 1. Returns true in every case.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitle(Loc._("Title_RuneLab"));
        SetBackButtonEnabled(false);

        ShowNewRunesNotifications(false);

        UpdateChestsNotifications();

        if (popUpInitParams.Length==0)
        {
            ToggleStorage();
        }
        else if(popUpInitParams[0]=="shop")
        {
            ToggleShop();
        }
        else if (popUpInitParams[0] == "equipped")
        {
            ToggleEquipped();
        }
        else if (popUpInitParams[0] == "timeChest")
        {
            ToggleShop();
            ShowTimeChest();

        }
        else
        {
            ToggleStorage();
        }

        if (m_blackBackground != null)
        {
            // Moves the black background under the "TitleBar" found two levels up, keeping its
            // world position (true), so the fade also covers the title bar.
            Transform rt = transform.parent.parent.FindChild("TitleBar");
            if (rt != null)
            {
                m_blackBackground.transform.SetParent(rt, true);
            }
        }

        return true;
    }

    /// <summary>
    /// The badge is shown when the player holds the key item for the gold chest or the bronze
    /// chest, or when the time chest's cooldown has run out.
    /// </summary>
    private void UpdateChestsNotifications()
    {
        PhoenixGame g = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (g == null) return;
        if (g.Player == null) return;

        if (m_chestAvailableNotification == null)
            return;

        bool showNotification = false;

        ChestData cd = PhoenixGame.ChestDataManager.FindDataByID(PhoenixGame.CurrentGameData.GoldChest);

        if (g.Player.FindItemOfType(cd.KeyItem) != null)
        {
            showNotification = true;
        }

        cd = PhoenixGame.ChestDataManager.FindDataByID(PhoenixGame.CurrentGameData.BronzeChest);

        if (g.Player.FindItemOfType(cd.KeyItem) != null)
        {
            showNotification = true;
        }

        cd = PhoenixGame.ChestDataManager.FindDataByID(PhoenixGame.CurrentGameData.TimeChest);

        Chest chest = g.Player.FindChest(cd.ID);
        RunesGatchaMachineData rgm = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(cd.GatchaID);
        // Seconds since the chest's timestamp; a negative difference is treated as 0.
        long timeElapsed = (long)(RealTime.UnixTimestamp - chest.Timestamp);
        if (timeElapsed < 0)
        {
            timeElapsed = 0;
        }
        // Remaining cooldown, clamped to the range 0 to Cooldown. For example, with Cooldown 3600
        // and 4000 elapsed, -400 clamps to 0 and the badge shows; with 100 elapsed, 3500 remains.
        int coolDown = Mathf.Clamp((int)(rgm.Cooldown - timeElapsed), 0, rgm.Cooldown);

        if (coolDown==0)
        {
            showNotification = true;
        }

        // Set in both directions, so the badge is hidden again when no condition holds.
        m_chestAvailableNotification.SetActive( showNotification);
        if (showNotification==true)
        {
            m_chestAvailableNotification.GetComponentInChildren<Animator>().SetTrigger("Animation");
        }
    }

    private void ShowNewRunesNotifications(bool show)
    {
        if (m_newRunesNotification == null)
            return;

        m_newRunesNotification.SetActive(show);
        if (show == true)
        {
            m_newRunesNotification.GetComponentInChildren<Animator>().SetTrigger("Animation");
        }
    }

    /// <summary>
    /// Rebuilds the content of the active tab only. Returns null without a game or a player,
    /// otherwise the list of created icons.
    /// </summary>
    private List<GameObject> CreateIcons()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return null;
        if (game.Player == null) return null;

        m_nonEmptyIcons.Clear();

        for (int i = 0; i < m_iconsCreated.Count; i++)
        {
            // DestroyImmediate removes the old icons within this frame, before the new ones are
            // placed.
            GameObject.DestroyImmediate(m_iconsCreated[i]);
        }
        m_iconsCreated.Clear();

        Rune rune = null;
        RuneData runeData = null;
        RuneEntityData runeEntityData = null;

        // Reset here and set again below if any new rune is found.
        ShowNewRunesNotifications(false);

        if (m_runesEquippedPanel != null)
        {
            if (m_activeTab == ActiveTab.Equipped)
            {
                List<Phoenix.UnitEntityData> uedList = new List<UnitEntityData>();

                // Visits the 4-by-3 menu grid row by row (y, then x) and adds every enabled unit
                // with a category and an unlock record whose MenuOrder matches the cell. Units
                // placed outside that grid are never listed.
                for (int y = 0; y < 3; y++)
                {
                    for (int x = 0; x < 4; x++)
                    {
                        for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
                        {
                            UnitEntityData ued = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
                            if (ued.IsEnabled)
                            {
                                if (ued.UnitCategory != UnitEntityData.UnitType.None)
                                {
                                    UnlockEntity unlock = game.Player.GetUnitEntityByDatabaseID(ued.ID);
                                    if (unlock != null)
                                    {
                                        if (unlock.Level >= 0)
                                        {
                                            if (ued != null && ued.MenuOrderX == x && ued.MenuOrderY == y)
                                            {
                                                uedList.Add(ued);
                                            }
                                        }
                                    }


                                }
                            }
                        }


                    }
                }

                // Second pass over the same grid for units with Level below 0, so all of them come
                // after every unit with Level 0 or higher. For example, a level-2 unit at (1,0)
                // comes before a level -1 unit at (0,0).
                for (int y = 0; y < 3; y++)
                {
                    for (int x = 0; x < 4; x++)
                    {
                        for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
                        {
                            UnitEntityData ued = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
                            if (ued.IsEnabled)
                            {
                                if (ued.UnitCategory != UnitEntityData.UnitType.None)
                                {
                                    UnlockEntity unlock = game.Player.GetUnitEntityByDatabaseID(ued.ID);
                                    if (unlock != null)
                                    {
                                        if (unlock.Level < 0)
                                        {
                                            if (ued!=null && ued.MenuOrderX == x && ued.MenuOrderY == y)
                                            {
                                                uedList.Add(ued);
                                            }
                                        }
                                    }


                                }
                            }
                        }


                    }
                }

                if (m_equippedPanelScrollbar != null)
                {
                    m_equippedPanelScrollbar.value = 0f;
                }

                // Panels are built over several frames by CreatePanels.
                if (uedList.Count > 0)
                {
                    StartCoroutine(CreatePanels(uedList));
                }
            }
        }

        // Number of storage slots; empty icons fill from the rune count up to this value.
        int runeStorage = game.GetRuneStorage();

        if (m_runesStoragePanel != null)
        {
            if (m_activeTab == ActiveTab.Storage)
            {
                int iconIndex = 0;
                float scrollOffset = 0f;

                // First pass keeps the inventory IDs of runes whose data resolves, whose
                // DatabaseID is non-zero and which are not equipped.
                List<int> invIDS = new List<int>();
                int j = 0;

                for (j = 0; j < game.Player.Inventory.Runes.Count; j++)
                {
                    if (game.Player.GetRuneDatasFromInventoryID(game.Player.Inventory.Runes[j].InventoryID, out rune, out runeEntityData, out runeData) == true)
                    {
                        if (rune.DatabaseID != 0)
                        {
                            if (game.Player.IsRuneEquipped(rune.InventoryID) == false)
                            {
                                invIDS.Add(game.Player.Inventory.Runes[j].InventoryID);
                            }
                        }
                    }
                }

                scrollOffset += m_groupTitleOffset;

                for (j = 0; j < invIDS.Count; j++)
                {

                    if (game.Player.GetRuneDatasFromInventoryID(invIDS[j], out rune, out runeEntityData, out runeData) == true)
                    {
                        // Four columns. For example, iconIndex 5 gives row 1 and column 1, so x =
                        // spacing.x + offset.x and y = -spacing.y - offset.y - the title offset.
                        int row = iconIndex / 4;
                        int col = iconIndex % 4;

                        GameObject go = CreateRuneIcon(rune, runeEntityData, runeData, false);
                        if (go != null)
                        {
                            go.transform.SetParent(m_runesStoragePanel.transform, false);
                            RectTransform rt = go.GetComponent<RectTransform>();
                            if (rt != null)
                            {
                                rt.anchoredPosition = new Vector2(col * m_runeIconsSpacing.x + m_runeIconsOffset.x, row * (-m_runeIconsSpacing.y) - m_runeIconsOffset.y - scrollOffset);
                            }

                            go.transform.localScale = Vector3.one * m_runeIconScale;

                            TutorialObject to = go.AddComponent<TutorialObject>();
                            // The tutorial ID uses the rune's position in the filtered list.
                            to.TutorialID = string.Format("Rune_{0}", j);
                            // A new rune gets an icon marker and turns the badge on, and a queued
                            // command clears its new flag, so it counts as new only on this first
                            // view.
                            if (rune.New == true)
                            {

                                UIRuneIconBehaviour rib = go.GetComponent<UIRuneIconBehaviour>();
                                if (rib != null)
                                {
                                    rib.UpdateNewNotification(true);
                                }
                                ShowNewRunesNotifications(true);
                                game.CommandsManager.QueueCommandLine(string.Format("g_runeSetNewStatus {0} false", invIDS[j]),null);
                            }

                        }
                        // Advances even when no icon was created, leaving that cell empty.
                        iconIndex++;
                    }


                }

                // Fills the remaining slots up to capacity; when the rune count already reaches
                // runeStorage, no empty slots are added.
                for (j = invIDS.Count; j < runeStorage; j++)
                {
                    int row = iconIndex / 4;
                    int col = iconIndex % 4;

                    GameObject go = CreateEmptyIcon();
                    if (go != null)
                    {
                        go.transform.SetParent(m_runesStoragePanel.transform, false);
                        RectTransform rt = go.GetComponent<RectTransform>();
                        if (rt != null)
                        {
                            rt.anchoredPosition = new Vector2(col * m_runeIconsSpacing.x + m_runeIconsOffset.x, row * (-m_runeIconsSpacing.y) - m_runeIconsOffset.y - scrollOffset);
                        }

                        go.transform.localScale = Vector3.one * m_runeIconScale;
                    }
                    iconIndex++;
                }

                RectTransform contentPanelRect = m_runesStoragePanel.GetComponent<RectTransform>();
                if (contentPanelRect != null)
                {
                    // Rounds the row count up. For example, 10 icons give 3 rows; with a y spacing
                    // of 100 and a title offset of 50, the height is |-300 - 50| = 350.
                    int rows = iconIndex / 4;
                    if (iconIndex % 4 != 0)
                    {
                        rows++;
                    }

                    float scrollHeight = rows * (-m_runeIconsSpacing.y) - scrollOffset;

                    contentPanelRect.sizeDelta = new Vector2(contentPanelRect.sizeDelta.x, Mathf.Abs(scrollHeight));
                }

                ScrollRect scrollRect = m_runesStoragePanel.transform.parent.GetComponent<ScrollRect>();
                if (scrollRect != null)
                {
                    // A normalized position of 1 shows the top of the grid.
                    scrollRect.verticalNormalizedPosition = 1.0f;
                }

            }
        }

        return m_iconsCreated;
    }



    /// <summary>
    /// Waits one frame before the first panel, then builds one panel per frame. A panel at index i
    /// is reused from the cache, since m_cont's parent is the panel root; otherwise it is
    /// instantiated and cached.
    /// </summary>
    private IEnumerator CreatePanels(List<UnitEntityData> uedList)
    {
        yield return  new WaitForEndOfFrame();

        for (int i = 0; i < uedList.Count; i++)
        {
            GameObject go1 = null;
            if (m_equippedPanelRunePanels.Count > i)
            {
                go1 = m_equippedPanelRunePanels[i].m_cont.parent.gameObject;
            }
            else
            {
                go1 = GameObject.Instantiate(m_unitWithRunePanelPrefab);
            }

            // SetParent keeps world space here, so the scale is reset to one on the next line.
            go1.transform.SetParent(m_runesEquippedPanel.transform);

            go1.transform.localScale = Vector3.one;

            RuneLabUnitShowcaseBehaviour b = go1.GetComponent<RuneLabUnitShowcaseBehaviour>();
            if (b != null)
            {
                b.Initialize(uedList[i]);
            }

            if (m_equippedPanelRunePanels.Count <= i)
            {
                CacheEquippedPanel( go1.transform);

            }
            yield return new WaitForEndOfFrame();
            
         }
    }

    /// <summary>
    /// Snaps the shop scrollbar after a drag: values above 0.1 and below 0.25 go to 0, values
    /// between 0.75 and 0.9 go to 1, and values from 0.25 to 0.49 or from 0.51 to 0.75 go to 0.5.
    /// Anything else is left as it is; for example, 0.3 snaps to 0.5 and 0.95 stays.
    /// </summary>
    public void OnDragEnd()
    {
        if (m_isAutoscrolling)
        {
            return;
        }
        if (m_shopPanelScrollbar.value < 0.25f && Mathf.Abs(m_shopPanelScrollbar.value) > 0.1f)
        {
            StartCoroutine(SmoothScroll(m_shopPanelScrollbar, m_arrowScrollbarSpeed, 0f));
        }
        else if (m_shopPanelScrollbar.value > 0.75f && m_shopPanelScrollbar.value < 0.9f)
        {
            StartCoroutine(SmoothScroll(m_shopPanelScrollbar, m_arrowScrollbarSpeed, 1f));
        }
        else if ((m_shopPanelScrollbar.value >= 0.25f && m_shopPanelScrollbar.value < 0.49f) ||
            (m_shopPanelScrollbar.value <= 0.75f && m_shopPanelScrollbar.value > 0.51f))
        {
            StartCoroutine(SmoothScroll(m_shopPanelScrollbar, m_arrowScrollbarSpeed, 0.5f));
        }
    }

    private void Update()
    {
        // Rebuilds once after a toggle or a Refresh has cleared the flag.
        if (m_initialized == false)
        {
            CreateIcons();
            m_initialized = true;
        }

        

        if (m_runesReady == false)
        {
            int readyCount = 0;
            for (int i=0;i<m_nonEmptyIcons.Count;i++)
            {
                if (m_nonEmptyIcons[i].IsReady==true)
                {
                    readyCount++;
                }
            }
            // With no rune builders, 0 equals 0, so the content counts as ready at once.
            if (readyCount == m_nonEmptyIcons.Count)
            {
                if (m_activeTab == ActiveTab.Equipped)
                {
                    if (m_equippedPanelScrollbar != null)
                    {
                        m_equippedPanelScrollbar.value = 0f;
                    }
                }
                else if (m_activeTab == ActiveTab.Storage)
                {
                    if (m_storagePanelScrollbar != null)
                    {
                        m_storagePanelScrollbar.value = 1f;
                    }
                }
                m_runesReady = true;
            }
        }

        PhoenixGame pGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (pGame != null)
        {
            // Pulses every visible badge once per m_timerToNotifyAgain seconds.
            if (pGame.Timer.TimeInSeconds > m_notificationsTimer)
            {
                m_notificationsTimer = pGame.Timer.TimeInSeconds + m_timerToNotifyAgain;
                if (m_chestAvailableNotification != null)
                {
                    if (m_chestAvailableNotification.activeSelf )
                    {
                        m_chestAvailableNotification.GetComponentInChildren<Animator>().SetTrigger("Animation");
                    }
                }

                if (m_newRunesNotification != null)
                {
                    if (m_newRunesNotification.activeSelf)
                    {
                        m_newRunesNotification.GetComponentInChildren<Animator>().SetTrigger("Animation");
                    }
                }


                if (m_activeTab != ActiveTab.Shop)
                {
                    // The chest state is re-evaluated here only while the badge is hidden; once
                    // shown, the badge stays until UpdateChestsNotifications runs from Initialize
                    // or from a popped pop-up.
                    if (m_chestAvailableNotification.activeSelf == false)
                    {
                        UpdateChestsNotifications();
                    }
                }
            }
        }


        if (m_activeTab == ActiveTab.Equipped)
        {
            // Culling starts only once every child of the panel has a cache entry, that is, after
            // CreatePanels has finished.
            if (m_equippedPanelRunePanels.Count == m_runesEquippedPanel.transform.childCount)
            {
                for (int i = 0; i < m_runesEquippedPanel.transform.childCount; i++)
                {
                    Vector3[] v3s = new Vector3[4];

                    RectTransform rt = m_equippedPanelRunePanels[i].m_rect;

                    // GetWorldCorners gives bottom-left at index 0 and top-right at index 2;
                    // dividing by lossyScale.x brings the values into the range of the limit
                    // fields.
                    rt.GetWorldCorners(v3s);
                    v3s[0] = v3s[0] / rt.lossyScale.x;
                    v3s[1] = v3s[1] / rt.lossyScale.x;
                    v3s[2] = v3s[2] / rt.lossyScale.x;
                    v3s[3] = v3s[3] / rt.lossyScale.x;

                    // A panel is shown only when both of its edges lie inside the limits, that is,
                    // when it is fully within the visible band.
                    bool showPanel = (v3s[0].x > m_runePanelListLimitLeft && v3s[2].x < m_runePanelListLimitRight);

                    UIRuneBuilderBehaviour rbb = m_equippedPanelRunePanels[i].m_rbb;

                    if (rbb != null)
                    {
                        // Panels whose builder is not ready keep their current state.
                        if ( rbb.IsReady == false)
                            continue;
                    }
                    Transform child = m_equippedPanelRunePanels[i].m_cont;
                    // SetActive is called only when the state changes.
                    if (child.gameObject.activeInHierarchy != showPanel)
                    {

                        child.gameObject.SetActive(showPanel);
                    }
                    if (showPanel == true)
                    {
                        UIRuneIconBehaviour rib = m_equippedPanelRunePanels[i].m_rib;
                        // Passes whether the panel also lies within the narrower mask limits.
                        if (rib != null)
                            rib.SetMaskImages(v3s[0].x > m_runeMaskListLimitLeft && v3s[2].x < m_runeMaskListLimitRight);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Stores the panel root rect, its first child (the part that culling toggles), and the first
    /// rune builder and rune icon found under it.
    /// </summary>
    private void CacheEquippedPanel(Transform child)
    {
        RectTransform rt = child.GetComponent<RectTransform>();
   
        UIRuneBuilderBehaviour rbb = child.GetComponentInChildren<UIRuneBuilderBehaviour>();
    
        Transform t1 = child.GetChild(0);

        UIRuneIconBehaviour rib = child.GetComponentInChildren<UIRuneIconBehaviour>();


        m_equippedPanelRunePanels.Add(new EqPanelChild()
        {
            m_cont = t1,
            m_rect = rt,
            m_rbb = rbb,
            m_rib = rib,
        }
        );
    }
    private class EqPanelChild
    {
        public Transform m_cont;
        public RectTransform m_rect;
        public UIRuneBuilderBehaviour m_rbb;
        public UIRuneIconBehaviour m_rib;
    }

    /// <summary>
    /// Clears the flags before calling the tab's toggle, so a rebuild still happens even though the
    /// toggle returns early when its tab is already active. The None tab falls through to
    /// ToggleEquipped.
    /// </summary>
    public override void Refresh()
    {
        m_initialized = false;
        m_runesReady = false;

        if (m_runeDustAmount != null)
        {
            PhoenixGame g = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            m_runeDustAmount.text = g.Player.ResourceManager.GetResource(CurrencyType.Soft3).ToString();
        }

        if (m_activeTab == ActiveTab.Shop)
        {
            ToggleShop();
            return;
        }

        if (m_activeTab == ActiveTab.Storage)
        {
            ToggleStorage();
            return;
        }

        ToggleEquipped();
    }

    /// <summary>
    /// Creates a filled icon, draws it from the inventory ID and rebuilds its builder from the
    /// entity data. A click queues a runeInfo pop-up, for example "g_pushPopUp runeInfo 42 false".
    /// </summary>
    private GameObject CreateRuneIcon(Rune rune, RuneEntityData runeEntityData, RuneData runeData, bool equipped)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        GameObject go = null;

        go = GameObject.Instantiate(m_runeIconPrefab);

        UIRuneIconBehaviour rib = go.GetComponent<UIRuneIconBehaviour>();
        if (rib != null)
        {
            rib.UpdateGraphics(rune.InventoryID);
        }

        UIRuneBuilderBehaviour rbb = go.GetComponent<UIRuneBuilderBehaviour>();
        if (rbb != null)
        {
            rbb.Rebuild(runeEntityData);
        }

        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            // The ID is copied into a local so the click handler captures this rune's ID.
            int invId = rune.InventoryID;
            button.onClick.AddListener(() =>
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp runeInfo " + invId.ToString() + " " + (equipped == true ? "true" : "false"));
            });

            button.gameObject.SetActive(true);
        }

        m_iconsCreated.Add(go);
        // Added to the readiness list that Update checks.
        m_nonEmptyIcons.Add(rbb);
        return go;
    }

    /// <summary>
    /// Empty icons are tracked only for destruction, so the readiness check ignores them.
    /// </summary>
    private GameObject CreateEmptyIcon()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        GameObject go = null;

        go = GameObject.Instantiate(m_runeEmptyIconPrefab);

        m_iconsCreated.Add(go);
        return go;
    }

    public void StartFadeout()
    {
        StartCoroutine(BlackOut(m_fadeoutTime));
    }

    /// <summary>
    /// Hides the background and resets its alpha to 0, so the next BlackOut starts from
    /// transparent.
    /// </summary>
    public void TurnOffBlackOut()
    {
        if (m_blackBackground == null)
            return;

        m_blackBackground.gameObject.SetActive(false);
        m_blackBackground.color = new Color(0f, 0f, 0f, 0f);

    }
    /// <summary>
    /// Raises alpha from 0 to 1 over fullTime seconds, since 1 - percent equals elapsed / fullTime.
    /// For example, with fullTime 2, alpha is 0.25 at 0.5 s. The last line ends fully opaque.
    /// </summary>
    private IEnumerator BlackOut(float fullTime)
    {
        if (m_blackBackground != null)
            yield return 0;

        m_blackBackground.gameObject.SetActive(true);

        float startTime = Time.time;

        while (Time.time - startTime < fullTime)
        {
            float percent = 1f - (Time.time - startTime)/ fullTime;
            m_blackBackground.color = new Color(0f, 0f, 0f, 1f- percent);
            yield return new WaitForSeconds(0.001f);
        }

        m_blackBackground.color = Color.black;
    }

    /// <summary>
    /// Subscribes here and unsubscribes in OnDisable, so the handler is attached only while the
    /// pop-up is enabled.
    /// </summary>
    private void OnEnable()
    {
        PhoenixGame pGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (pGame == null) return ;

        pGame.PopUpPopped += OnPopUpPopped;
        
    }

    private void OnDisable()
    {
        PhoenixGame pGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (pGame == null) return;

        pGame.PopUpPopped -= OnPopUpPopped;
    }

    /// <summary>
    /// Recomputes the chest badge whenever another pop-up is popped.
    /// </summary>
    private void OnPopUpPopped()
    {

        UpdateChestsNotifications();


    }
    /// <summary>
    /// Left and right mask limits, in the scaled units computed in Update; narrower than the panel
    /// limits.
    /// </summary>
    [SerializeField]
    private float m_runeMaskListLimitLeft = -720;

    [SerializeField]
    private float m_runeMaskListLimitRight = +740;

    [SerializeField]
    private float m_runePanelListLimitLeft = -850;

    [SerializeField]
    private float m_runePanelListLimitRight = +850;

    /// <summary>
    /// The order matters: Storage is 0, Equipped is 1 and Shop is 2, and these values are compared
    /// with the indexes of m_animatorTabs.
    /// </summary>
    enum ActiveTab
    {
        Storage,
        Equipped,
        Shop,

        None

    }


}
