/*
 * Shows the player's army for either battle or army preparation and starts a battle from the
 * action button. Owned units outside the deck go in a scrollable row, and the deck and spell slots
 * sit beside it. Initialize checks the parameters, caches the available deck and spell slot
 * arrays, and calls UpdateWindow, which rebuilds the army row first and then the deck and spell
 * slots. While enabled, the popup listens for slot-used events and game ticks. Every tenth tick it
 * refreshes if the army count has changed. m_armyIds keeps the row order between refreshes until
 * the next Initialize clears it.
 */
using Phoenix;
using DalviVan.GameFramework.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DalviVan;

public class UIPreparationPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    Transform m_armyContainer;
    [SerializeField]
    Transform m_deckContainer;
    [SerializeField]
    Transform m_spellContainer;
    [SerializeField]
    Text m_armyPower;
    [SerializeField]
    Button m_actionButton;
    [SerializeField]
    GameObject m_prepUnitSlotPrefab;
    [SerializeField]
    GameObject m_prepSpellSlotPrefab;
    [SerializeField] GameObject m_preparationText;
    [SerializeField] GameObject m_battleText;
    [SerializeField] GameObject m_recruitButton;
    [SerializeField] Text m_recruitTitle;
    [SerializeField] Text m_fightButtonLabel;
    [SerializeField] private Material m_grayoutMaterial;
    [SerializeField]
    private GameObject m_nextButton;
    [SerializeField]
    private GameObject m_previousButton;
    [SerializeField]
    private ScrollRect m_unitsScroll;

    [SerializeField] private float m_unitSlotWidth = 220;
    [SerializeField]
    private float m_scrollDuration = 0.25f;
    [SerializeField]
    private float m_scrollDistance = 0.1f;

    /// <summary>
    /// Ids of owned units not in the deck, in display order; slot i of the army row shows
    /// m_armyIds[i].
    /// </summary>
    List<int> m_armyIds = new List<int>();

    PhoenixGame m_game;
    int[] m_avDeckSlots;
    int[] m_avSpellSlots;

    bool m_initialized = false;

    /// <summary>
    /// Counts ticks so that OnTicked checks the army only every tenth tick.
    /// </summary>
    int m_tickCount;
    /// <summary>
    /// Army count at the last rebuild, compared against the live count by ArmyCountChanged.
    /// </summary>
    int m_armyCount;

    ulong m_battleId;


    /// <summary>
    /// Returns false without calling base.Initialize when there is no game or player or the first
    /// parameter is not exactly "battle" or "army". The optional second parameter is the battle id
    /// that StartBattle later passes on.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        m_game = PhoenixGameBehavior.Instance.GameInstance;
        if (m_game == null || m_game.Player == null)
            return false;

        if (popUpInitParams.Length < 1)
        {
            PhoenixLog.LogError("Preparation Popup - not enough params. Battle or Army?");
            return false;
        }

        string _preparation = popUpInitParams[0];
        if (string.IsNullOrEmpty(_preparation))
            return false;

        if (_preparation != "battle" && _preparation != "army")
            return false;

        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitle(LocalizationKit.Loc._(GetTitle(_preparation)));

        // The two arrays are filled by reference and later read per slot index to describe locked
        // deck and spell slots.
        m_game.Player.Army.GetAvailableDeckSlots(ref m_avDeckSlots);
        m_game.Player.Army.GetAvailableSpellSlots(ref m_avSpellSlots);

        // A present but unparsable id fails the popup; an absent id sets m_battleId to zero.
        m_battleId = 0;
        if (popUpInitParams.Length > 1)
        {
            if (!ulong.TryParse(popUpInitParams[1], out m_battleId))
            {
                PhoenixLog.LogError("Preparation Popup - could not parse opponent id");
                return false;
            }
        }

        // Zero means no opponent id was given and shows the Fight label; any other id shows
        // Revenge.
        if (m_battleId == 0)
            m_fightButtonLabel.text = LocalizationKit.Loc._("Button_Fight");
        else
            m_fightButtonLabel.text = LocalizationKit.Loc._("Label_Revenge");

        if (_preparation == "battle")
        {
            m_preparationText.SetActive(false);
            m_battleText.SetActive(true);
        }
        if (_preparation == "army")
        {
            m_preparationText.SetActive(true);
            m_battleText.SetActive(false);
        }

        // Clearing the list lets the army row be rebuilt in army order each time the popup is
        // initialized.
        m_armyIds.Clear();
        UpdateWindow();

        // OnEnable checks this flag, so it only refreshes after a first successful setup.
        m_initialized = true;
        return true;
    }

    private string GetTitle(string prepartion)
    {
        if (prepartion == "battle")
            return "UI_Title_BattlePreparation";

        return "UI_Title_ArmyPreparation";
    }

    /// <summary>
    /// Swaps between the recruit prompt with the row hidden (no troops) and the unit row with its
    /// scroll buttons (troops owned). It then fills twelve slots with the ids in m_armyIds and sets
    /// the rest to -1.
    /// </summary>
    void SetupArmySlots()
    {
        if (m_armyContainer == null || m_prepUnitSlotPrefab == null || m_game.Player == null || m_game.Player.Army == null)
            return;

        if (m_game.Player.Army.ArmyCount == 0)
        {
            if (m_recruitTitle != null)
                m_recruitTitle.text = LocalizationKit.Loc._("UI_NoTroops");

            if (m_recruitButton != null)
                m_recruitButton.SetActive(true);

            if (m_armyContainer != null)
                m_armyContainer.gameObject.SetActive(false);

            if (m_previousButton != null)
                m_previousButton.SetActive(false);

            if (m_nextButton != null)
                m_nextButton.SetActive(false);
        }
        else
        {
            if (m_recruitTitle != null)
                m_recruitTitle.text = LocalizationKit.Loc._("UI_YouOwn");

            if (m_recruitButton != null)
                m_recruitButton.SetActive(false);

            if (m_armyContainer != null)
                m_armyContainer.gameObject.SetActive(true);

            if (m_previousButton != null)
                m_previousButton.SetActive(true);

            if (m_nextButton != null)
                m_nextButton.SetActive(true);
        }

        // Twelve is used for both the slot count and the army scan, so GetArmyData is read only
        // for indices 0 to 11. With the default slot width of 220, the container becomes 2640
        // wide.
        var capacity = 12;
        m_armyContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(m_unitSlotWidth * capacity, m_armyContainer.GetComponent<RectTransform>().sizeDelta.y);

        // Starting at childCount reuses slots made on earlier refreshes and only creates the
        // missing ones.
        for (int i = m_armyContainer.childCount; i < capacity; i++)
        {
            var slot = Instantiate(m_prepUnitSlotPrefab);
            slot.transform.SetParent(m_armyContainer);
            slot.transform.localScale = Vector3.one;
        }
        // Keeps m_armyIds as the owned units not in the deck: adds newly free ones, drops ones
        // that moved into the deck or are no longer owned, and keeps earlier order.
        var ownedIds = new List<int>();
        for (int i = 0; i < capacity; i++)
        {
            var ad = m_game.Player.Army.GetArmyData(i);
            if (ad != null)
            {
                ownedIds.Add(ad.UnitEntityID);
                if (!m_game.Player.Army.IsUnitInDeck(ad.UnitEntityID))
                {
                    if (!m_armyIds.Contains(ad.UnitEntityID))
                        m_armyIds.Add(ad.UnitEntityID);
                }
                else if (m_armyIds.Contains(ad.UnitEntityID))
                    m_armyIds.Remove(ad.UnitEntityID);
            }
        }
        // Drops ids no longer found among the owned units read above.
        m_armyIds.RemoveAll(id => !ownedIds.Contains(id));
        // Records the count here so that a tick-driven refresh only happens after a real change.
        m_armyCount = m_game.Player.Army.ArmyCount;
        for (int i = 0; i < capacity; i++)
        {
            var slotBehaviour = m_armyContainer.GetChild(i).GetComponent<UICampUnitPrepareBehaviour>();
            if (slotBehaviour != null)
            {
                // For example, with three free units, slots 0 to 2 get their ids and slots 3 to 11
                // get -1 to show as empty.
                if (i < m_armyIds.Count)
                    slotBehaviour.Initialize(false, i, m_armyIds[i]);
                else
                    slotBehaviour.Initialize(false, i, -1);
            }
        }
    }

    /// <summary>
    /// Stops any running scroll so two animations do not fight over the position; this also stops
    /// any other coroutine on this behaviour. The target is clamped to the 0 to 1 range, so 0.95
    /// plus 0.1 scrolls to 1.
    /// </summary>
    public void NextScroll()
    {
        if (m_unitsScroll == null)
            return;
        StopAllCoroutines();
        StartCoroutine(ScrollToPosition(Mathf.Clamp01(m_unitsScroll.horizontalNormalizedPosition + m_scrollDistance), m_scrollDuration));
    }

    public void PreviousScroll()
    {
        if (m_unitsScroll == null)
            return;
        StopAllCoroutines();
        StartCoroutine(ScrollToPosition(Mathf.Clamp01(m_unitsScroll.horizontalNormalizedPosition - m_scrollDistance), m_scrollDuration));
    }

    /// <summary>
    /// timer is normalized progress that advances by deltaTime/duration each frame. With 0.25
    /// seconds at 60 frames per second, that is about 15 frames. The final assignment leaves the
    /// position exactly on the target.
    /// </summary>
    IEnumerator ScrollToPosition(float targetValue, float duration)
    {
        var value = m_unitsScroll.horizontalNormalizedPosition;
        var timer = 0f;
        while (timer <= 1f)
        {
            timer += Time.deltaTime / duration;
            m_unitsScroll.horizontalNormalizedPosition = Mathf.Lerp(value, targetValue, timer);
            yield return null;
        }
        m_unitsScroll.horizontalNormalizedPosition = targetValue;
    }

    /// <summary>
    /// Builds MaximumUnitsSlots deck slots. The first DeckCount slots show deck units, slots at or
    /// past the available count are locked and get their m_avDeckSlots entry, and the slots between
    /// are open and empty. For example, with 2 in the deck, 4 available and 6 maximum: slots 0 to 1
    /// hold units, 2 to 3 are empty and 4 to 5 are locked.
    /// </summary>
    void SetupPreparationStage()
    {
        if (m_deckContainer == null || m_prepUnitSlotPrefab == null || m_game.Player == null || m_game.Player.Army == null)
            return;

        var deckCount = m_game.Player.Army.DeckCount;
        var maxSlots = PhoenixGame.CurrentGameData.MaximumUnitsSlots;
        var avSlots = m_game.Player.Army.GetAvailableDeckSlotsCount();

        for (int i = m_deckContainer.childCount; i < maxSlots; i++)
        {
            var slot = Instantiate(m_prepUnitSlotPrefab);
            slot.transform.SetParent(m_deckContainer);
            slot.transform.localScale = Vector3.one;
        }
        for (int i = 0; i < maxSlots; i++)
        {
            var slotBehaviour = m_deckContainer.GetChild(i).GetComponent<UICampUnitPrepareBehaviour>();
            if (slotBehaviour != null)
            {
                if (i < deckCount)
                {
                    var deckData = m_game.Player.Army.GetDeckData(i);
                    if (deckData != null)
                        slotBehaviour.Initialize(true, i, deckData.UnitEntityID);
                }
                else if (i >= m_game.Player.Army.GetAvailableDeckSlotsCount())
                {
                    // m_avDeckSlots is indexed by slot position, so it must have at least
                    // MaximumUnitsSlots entries.
                    slotBehaviour.Initialize(true, i, -1, m_avDeckSlots[i]);
                    slotBehaviour.enabled = true;
                }
                else
                {
                    slotBehaviour.enabled = true;
                    slotBehaviour.Initialize(true, i, -1, -1);
                    slotBehaviour.enabled = true;
                }
            }
        }

        // With an empty deck the fight button is grayed out and not clickable; otherwise its
        // default material is restored.
        if (deckCount == 0)
            m_actionButton.image.material = m_grayoutMaterial;
        else
            m_actionButton.image.material = null;
        m_actionButton.interactable = deckCount != 0;

        VisualiseSpellDeck();
    }

    /// <summary>
    /// Uses the same layout rule for spells. Slots below the available spell count show the spell
    /// in DeckInstance at that index, or -1 when it is empty. Slots beyond that are locked and get
    /// their m_avSpellSlots entry.
    /// </summary>
    void VisualiseSpellDeck()
    {
        if (m_spellContainer == null)
            return;

        for (int i = m_spellContainer.childCount; i < m_game.Player.SpellSlotsManager.MaximumSlotsCount; i++)
        {
            var slot = Instantiate(m_prepSpellSlotPrefab);
            slot.transform.SetParent(m_spellContainer);
            slot.transform.localScale = Vector3.one;
        }

        var _avSpellCount = m_game.Player.Army.GetAvailableSpellSlotsCount();
        for (int i = 0; i < m_game.Player.SpellSlotsManager.MaximumSlotsCount; i++)
        {
            var spellSlotBehaviour = m_spellContainer.GetChild(i).GetComponent<UICampSpellPrepareBehaviour>();
            if (i < _avSpellCount)
            {
                int spellId = -1;
                if (m_game.Player.DeckInstance[i] != null)
                    spellId = m_game.Player.DeckInstance[i].ID;
                spellSlotBehaviour.Initialize(i, spellId, -1);
            }
            else
            {
                spellSlotBehaviour.Initialize(i, -1, m_avSpellSlots[i]);
            }
        }
    }

    /// <summary>
    /// Hides the button first so it cannot be pressed twice; m_battleId is zero when no opponent id
    /// was given.
    /// </summary>
    public void StartBattle()
    {
        m_actionButton.gameObject.SetActive(false);
        PhoenixGameBehavior.Instance.StartBattle(m_battleId);
    }

    /// <summary>
    /// Subscribes before the checks, so events are wired even before Initialize has run. The
    /// refresh itself only runs once the popup has been initialized.
    /// </summary>
    void OnEnable()
    {
        PhoenixGameBehavior.Instance.GameInstance.ArmyCampSlotUnitUsed += new PhoenixGame.ArmyCampSlotUnitUsedDelegate(OnArmyCampUnitSlotUsed);
        PhoenixGameBehavior.Instance.GameInstance.Ticked += new PhoenixGame.TickDelegate(OnTicked);

        if (m_game == null)
            return;
        if (!m_initialized)
            return;

        UpdateWindow();
    }

    /// <summary>
    /// With no game instance there is nothing to unsubscribe from.
    /// </summary>
    void OnDisable()
    {
        if (PhoenixGameBehavior.Instance.GameInstance == null)
            return;

        PhoenixGameBehavior.Instance.GameInstance.ArmyCampSlotUnitUsed -= new PhoenixGame.ArmyCampSlotUnitUsedDelegate(OnArmyCampUnitSlotUsed);
        PhoenixGameBehavior.Instance.GameInstance.Ticked -= new PhoenixGame.TickDelegate(OnTicked);
    }

    void UpdateWindow()
    {
        SetupArmySlots();
        SetupPreparationStage();
    }

    /// <summary>
    /// Hands the command text to the game's command queue.
    /// </summary>
    void ActionButton(string cmd)
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);
    }

    void OnArmyCampUnitSlotUsed(int ueId)
    {
        UpdateWindow();
    }

    /// <summary>
    /// The counter resets only once the check is reached, so the army count is compared at most
    /// once every ten ticks.
    /// </summary>
    void OnTicked()
    {
        m_tickCount++;

        if (m_tickCount < 10 || m_game == null)
            return;
        m_tickCount = 0;

        if(ArmyCountChanged())
            UpdateWindow();
    }

    /// <summary>
    /// When the game, player or army is null, the stored count is compared with itself and counts
    /// as unchanged. On a real change the baseline is updated so the next check reports false until
    /// the count changes again.
    /// </summary>
    bool ArmyCountChanged()
    {
        if(m_armyCount != (m_game?.Player?.Army?.ArmyCount ?? m_armyCount))
        {
            m_armyCount = m_game.Player.Army.ArmyCount;
            return true;
        }
        return false;
    }
}
