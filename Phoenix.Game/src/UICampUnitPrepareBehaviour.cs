/*
 * Shows one army unit in the camp either as a deck slot (prepared) or as a unit the player owns,
 * switching between empty and active content. Initialize sets the state, loads the icon prefab
 * through a coroutine, wires the buttons and shows the first count. The buttons queue text
 * commands on the game's command manager. While the slot holds a unit it follows the game's Ticked
 * event to refresh its count. It stops following when the slot is emptied or a prepared slot's
 * wave count drops to zero.
 */
using System.Collections;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UICampUnitPrepareBehaviour : MonoBehaviour
{
    /// <summary>
    /// Deck slot index sent in the remove command; stays -1 until Initialize runs.
    /// </summary>
    private int m_slotID = -1;

    [SerializeField]
    private Text m_name;

    [SerializeField]
    private Text m_amount;

    [SerializeField]
    private Button m_prepBtn;

    [SerializeField]
    private Button m_infoBtn;

    [SerializeField]
    private Button m_cancelBtn;

    [SerializeField]
    private Transform m_iconParent;

    [SerializeField]
    private GameObject m_emptyContent;

    [SerializeField]
    private GameObject m_activeContent;

    [SerializeField]
    private Image m_frame;

    [SerializeField]
    private Material m_greyOutMat;

    [SerializeField]
    private Text m_infoText;

    [SerializeField]
    private AudioClip m_clickSound;

    public string DebugText = "";

    private int m_unitEntityId = -1;
    private int m_locked = -1; // If has a value indicating so represents the level needed
    private const int m_maxWaves = 5;
    /// <summary>
    /// Last count written to m_amount. Initialize resets it to -1 so the next UpdateAmount writes
    /// fresh text. A locked prepared slot keeps currentAmount at -1, so its text is left untouched.
    /// </summary>
    private int m_lastDeckCount = -1;
    private bool m_prepared;
    private Image m_icon;

    private void OnEnable()
    {
        SetupButtons();
        RegisterEvents();
    }

    private void OnDisable()
    {
        UnregisterEvents();
    }

    /// <summary>
    /// Guards against a second Ticked subscription, since both OnEnable and Initialize call
    /// RegisterEvents.
    /// </summary>
    private bool m_eventRegistered;
    private void RegisterEvents()
    {
        if (m_eventRegistered)
            return;
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // With no game instance nothing is subscribed and the flag stays false, so a later call
        // can try again.
        if (game == null)
            return;
        game.Ticked += OnTicked;
        m_eventRegistered = true;
    }

    private void UnregisterEvents()
    {
        if (!m_eventRegistered)
            return;
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // If the game is already gone the flag stays true and no handler is removed.
        if (game == null)
            return;
        game.Ticked -= OnTicked;
        m_eventRegistered = false;
    }

    private void SetupIcon(UnitData ud)
    {
        if (m_iconParent == null)
            return;

        // m_icon stays null until the coroutine has finished loading the new prefab.
        m_icon = null;
        StartCoroutine(SetupIconCoroutine(ud));
    }

    private IEnumerator SetupIconCoroutine(UnitData ud)
    {
        PhoenixGameFramworkBehavior gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        // Waits until the prefab is created under m_iconParent; the loader fills result.asset.
        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(ud.MainIconPath, m_iconParent, result));
        GameObject go = result.asset;
        if (go != null)
        {
            // Index 0 is the one child the cleanup loop below skips, so the new icon survives
            // while older ones are destroyed.
            go.transform.SetAsFirstSibling();
            m_icon = go.GetComponent<Image>();
        }

        // Clear any left behind prefabs
        for (int i = m_iconParent.childCount - 1; i > 0; i--)
            Destroy(m_iconParent.GetChild(i).gameObject);

    }

    /// <summary>
    /// ueId -1 marks an empty slot. A locked value other than -1 is the level shown in the unlock
    /// text. For example, locked 4 formats Shop_UnlockAt with 4.
    /// </summary>
    public void Initialize(bool prepared, int slotID, int ueId = -1, int locked = -1)
    {
        m_prepared = prepared;
        m_locked = locked;
        m_unitEntityId = ueId;
        m_slotID = slotID;
        m_lastDeckCount = -1;
		
        if (m_unitEntityId == -1)
        {
            if (m_activeContent != null)
                m_activeContent.SetActive(false);

            if (m_emptyContent != null)
                m_emptyContent.SetActive(true);

            // An empty slot has no count to refresh, so it stops listening to ticks.
            UnregisterEvents();
        }
        else
        {
            if (m_activeContent != null)
                m_activeContent.SetActive(true);

            if (m_emptyContent != null)
                m_emptyContent.SetActive(false);

            RegisterEvents();
        }

        UnitEntityData entityData = PhoenixGame.UnitEntityManager.FindDataByID(m_unitEntityId);
        // Name and icon are only set when entity data is found; otherwise earlier text stays.
        if (m_name != null && entityData != null)
            m_name.text = Loc._(entityData.DisplayNameId);

        if (entityData != null)
        {
            UnitData playerData = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetUnitDataFromUnitEntityID(entityData.ID);
            if (playerData != null)
                SetupIcon(playerData);
        }
        // Runs again here because OnEnable wired the buttons before the new state was stored.
        SetupButtons();
        UpdateAmount();
    }

    private void SetupButtons()
    {
        if (m_prepared)
        {
            if (m_locked == -1)
            {
                if (m_cancelBtn != null)
                {
                    m_cancelBtn.gameObject.SetActive(true);
                    m_infoBtn.gameObject.SetActive(false);

                    // Clearing first keeps repeated Initialize calls from stacking click handlers.
                    m_cancelBtn.onClick.RemoveAllListeners();
                    m_cancelBtn.onClick.AddListener(() =>
                    {
                        // The lambda reads the fields at click time. For example, slot 2 holding
                        // entity 7 sends "g_removeUnitsFromDeck 2 7".
                        ActionButton("g_removeUnitsFromDeck " + m_slotID + " " + m_unitEntityId);
                    });
                }

                if (m_infoText != null)
                    m_infoText.text = Loc._("UI_Empty");
            }
            else
            {
                // A locked prepared slot gets no listeners and uses the grey material on its
                // frame.
                m_cancelBtn.gameObject.SetActive(false);
                m_infoBtn.gameObject.SetActive(false);

                if (m_infoText != null)
                    m_infoText.text = string.Format(Loc._("Shop_UnlockAt"), m_locked);

                if (m_frame != null)
                    m_frame.material = m_greyOutMat;
            }
        }
        else
        {
            if (m_infoBtn != null)
            {
                m_cancelBtn.gameObject.SetActive(false);
                m_infoBtn.gameObject.SetActive(true);

                UnitEntityData ued = PhoenixGame.UnitEntityManager.FindDataByID(m_unitEntityId);
                // Without entity data this returns before the prep button below is wired.
                if (ued == null)
                    return;
                m_infoBtn.onClick.RemoveAllListeners();
                m_infoBtn.onClick.AddListener(() =>
                {
                    // ued is captured when the buttons are wired, so the popup uses that entity's
                    // menu coordinates.
                    ActionButton("g_pushPopUp unitDescription " + ued.MenuOrderX + " " + ued.MenuOrderY);
                });
            }

            if (m_prepBtn != null)
            {
                m_prepBtn.onClick.RemoveAllListeners();
                m_prepBtn.onClick.AddListener(() =>
                {
                    ActionButton("g_addUnitsToDeck " + m_unitEntityId);
                });
            }
        }
    }

    private void UpdateAmount()
    {
        if (m_amount == null || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Army == null)
            return;

        int currentAmount = -1;
        // A prepared slot counts waves in its deck slot; an unprepared one reads the army's count
        // for this entity.
        if (m_prepared)
        {
            if (m_locked == -1)
            {
                currentAmount = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Army.GetDeckSlotUnitCount(m_slotID);

                // Stop listening if no wave in slot
                if (currentAmount == 0)
                {
                    UnregisterEvents();
                    return;
                }
            }
        }
        else
        {
            currentAmount = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.Army[m_unitEntityId];
        }


        // Text is only rewritten on change; three ticks reading 3 write "x3" once.
        if (currentAmount != m_lastDeckCount)
            m_amount.text = string.Format("x{0}", currentAmount);

        m_lastDeckCount = currentAmount;
    }

    private void ActionButton(string cmd)
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);

        if (m_clickSound != null)
            UIBehaviour.Instance.PlaySound(m_clickSound);
    }

    private void OnTicked()
    {
        // Mirrors the info text into the public DebugText on every tick.
        if (m_infoText != null)
            DebugText = m_infoText.text;

        // Skips the refresh for empty slots or before a player exists.
        if (m_unitEntityId == -1 || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player == null)
            return;

        UpdateAmount();
    }
}
