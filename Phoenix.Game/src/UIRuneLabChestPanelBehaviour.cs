/*
 * Drives one chest panel of the rune lab: it scales the panel by how far the scrollbar sits from
 * the panel's own position, shows a key count or a gem price for standard chests, runs the
 * cooldown timer for the time chest, and queues the command lines that award a rune when the chest
 * is opened. Start resolves which chest the panel shows and subscribes to PopUpPopped, so
 * FillValues runs again after each popup; OnDestroy removes that handler. FillValues caches the
 * gatcha machine data that Update's timer and OnOpenChest both need, so neither does its work
 * until FillValues has run with a chest found.
 */
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRuneLabChestPanelBehaviour : MonoBehaviour
{
    public enum ChestType
    {
        Standard,
        TimeBased
    }

    [SerializeField]
    private Button m_openButton;
    [SerializeField]
    private GameObject m_openButtonKeyPanel;
    [SerializeField]
    private GameObject m_openButtonGemPanel;
    [SerializeField]
    private Text m_timer;
    [SerializeField]
    private ChestType m_chestType;
    [SerializeField]
    private Scrollbar m_panelScrollbar;
    [SerializeField]
    private float m_frontPositionInScrollbar;
    [SerializeField]
    private float m_backScale = 0.8f;
    [SerializeField]
    private float m_frontScale = 1f;
    /// <summary>
    /// Set in the inspector as a selector: 0 picks the gold chest, 1 the bronze chest, and any
    /// other value the time chest. Start replaces it with the real chest database ID, which
    /// OnOpenChest then sends in the open command.
    /// </summary>
    [SerializeField]
    private int m_chestDatabaseID;
    [SerializeField]
    private Text m_keyNumber;
    [SerializeField]
    private Text m_gemCost;
    [SerializeField]
    private GameObject m_3DChest;
    [SerializeField]
    private UIRuneLabPopUpBehaviour m_runeLab;
    [SerializeField]
    private Material m_grayoutMaterial;
    [SerializeField]
    private Image[] m_imagesToGrayout;

    private ChestData m_chestData;
    private Chest m_chest;
    private RunesGatchaMachineData m_gatchaMachineData;
    private RuneEntityData m_runeEntityData;
    /// <summary>
    /// Set in Start to 3 for gold, 2 for bronze and 0 for the time chest, and passed as the last
    /// argument of the youDiscovered popup.
    /// </summary>
    private int m_chestIndex;
    /// <summary>
    /// Starts true to match images that have no grayout material yet, so the first Update that
    /// finds the time chest not ready applies the grayout.
    /// </summary>
    private bool m_timeChestReady = true;

    /// <summary>
    /// Searches through all the parents for name, till gets null as parent
    /// </summary>
    private Transform FindParent(string name)
    {
        // Starts at the parent, so this object's own name is never matched.
        var parent = transform.parent;
        while (parent != null && parent.name != name)
        {
            parent = parent.parent;
        }

        return parent;
    }

    private void Start()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null)
        {
            return;
        }

        // The serialized value is read as a selector here and overwritten, so a second pass
        // through this mapping would treat a real ID as a selector.
        if (m_chestDatabaseID == 0)
        {
            m_chestIndex = 3;
            m_chestDatabaseID = PhoenixGame.CurrentGameData.GoldChest;
        }
        else if (m_chestDatabaseID == 1)
        {
            m_chestIndex = 2;
            m_chestDatabaseID = PhoenixGame.CurrentGameData.BronzeChest;
        }
        else
        {
            m_chestIndex = 0;
            m_chestDatabaseID = PhoenixGame.CurrentGameData.TimeChest;
        }

        m_chest = game.Player.FindChest(m_chestDatabaseID);
        m_chestData = PhoenixGame.ChestDataManager.FindDataByID(m_chest.DatabaseID);

        // The handler refreshes counts, prices and the 3D chest after popups, such as the ones
        // OnOpenChest queues.
        game.PopUpPopped += OnPopUpPopped;

        FillValues();
    }

    private void OnDestroy()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null)
        {
            game.PopUpPopped -= OnPopUpPopped;
        }
    }

    private void OnPopUpPopped()
    {
        FillValues();
    }

    private void Update()
    {
        if (m_panelScrollbar != null)
        {
            // Distance from the front position is capped at 0.4 and normalized. With front 0.5 and
            // scrollbar 0.7, the distance is 0.2, target is 0.5, and the scale is 0.9 for the
            // default back scale of 0.8 and front scale of 1. A distance of 0.4 or more gives the
            // back scale.
            float target = Mathf.Clamp(Mathf.Abs(m_panelScrollbar.value - m_frontPositionInScrollbar), 0f, 0.4f) / 0.4f;
            transform.localScale = Vector3.one * Mathf.Lerp(m_backScale, m_frontScale, 1f - target);
        }

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null || m_chest == null || m_chestData == null)
        {
            return;
        }

        if (m_chestType == ChestType.TimeBased)
        {
            // This data is only set by FillValues, so the timer stays idle until FillValues has
            // run.
            if (m_gatchaMachineData == null)
            {
                return;
            }

            // Seconds since the chest's stored timestamp. A negative result, with the timestamp
            // ahead of the current time, is treated as zero elapsed.
            long timestamp = RealTime.UnixTimestamp - m_chest.Timestamp;
            if (timestamp < 0)
            {
                timestamp = 0;
            }

            long cooldown = m_gatchaMachineData.Cooldown;
            // With a cooldown of 3600 and 600 seconds elapsed, timer is 3000 and the countdown is
            // shown. With 4000 elapsed, timer is -400 and the chest counts as ready.
            int timer = (int)(cooldown - timestamp);

            if (m_timer != null)
            {
                long timeVal = Mathf.Clamp(timer, 0, (int)cooldown);
                if (timeVal == 0)
                {
                    m_timer.text = LocalizationKit.Loc._("RuneShop_TimeChest_Ready");

                    if (m_runeLab != null)
                    {
                        // Called on every frame while the countdown reads zero, not only once.
                        m_runeLab.NotifyTimeChestReady();
                    }
                }
                else
                {
                    m_timer.text = UIBehaviour.GetTimeString(timeVal);
                }
            }

            bool chestReady = timer <= 0;
            if (m_openButton != null)
            {
                m_openButton.interactable = chestReady;
            }

            // The grayout is only reapplied when readiness changes, not every frame.
            if (m_timeChestReady != chestReady)
            {
                UpdateGrayoutItems(chestReady);
                m_timeChestReady = chestReady;
            }
        }
    }

    private void UpdateGrayoutItems(bool isEnabled)
    {
        for (int i = 0; i < m_imagesToGrayout.Length; i++)
        {
            if (m_imagesToGrayout[i] != null)
            {
                // A null material returns the image to its default UI material.
                m_imagesToGrayout[i].material = (isEnabled) ? null : m_grayoutMaterial;
            }
        }
    }

    private void FillValues()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null || m_chest == null || m_chestData == null)
        {
            return;
        }

        m_gatchaMachineData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(m_chestData.GatchaID);

        // Only standard chests show keys and a gem price. The time chest skips straight to showing
        // the 3D chest.
        if (m_chestType != ChestType.TimeBased)
        {
            List<Item> itemsList = new List<Item>();
            game.Player.GetItemsOfType(itemsList, m_chestData.KeyItem);

            if (m_keyNumber != null)
            {
                m_keyNumber.text = "x" + itemsList.Count;
            }

            // If keys are held but no key panel is assigned, the else branch shows the gem panel
            // instead.
            if (itemsList.Count > 0 && m_openButtonKeyPanel != null)
            {
                m_openButtonKeyPanel.SetActive(true);
                if (m_openButtonGemPanel != null)
                {
                    m_openButtonGemPanel.SetActive(false);
                }
            }
            else if (m_openButtonGemPanel != null)
            {
                m_openButtonGemPanel.SetActive(true);
                if (m_openButtonKeyPanel != null)
                {
                    m_openButtonKeyPanel.SetActive(false);
                }
            }

            if (m_gemCost != null)
            {
                if (m_gatchaMachineData == null)
                {
                    // This early return also skips reactivating the 3D chest below.
                    return;
                }

                // The price is drawn white when the player can afford it and red when not.
                string useGems = game.Player.ResourceManager.CheckResources(m_gatchaMachineData.HardCurrencyPrice, 0, 0, 0, 0) ? "#fff" : "#f00";
                m_gemCost.text = LocalizationKit.Loc._("UI_Open") + " <color=" + useGems + ">" + m_gatchaMachineData.HardCurrencyPrice.ToString() + "</color>";
            }
        }

        if (m_3DChest != null)
        {
            // Shows again a chest that OnOpenChest hid.
            m_3DChest.SetActive(true);
        }
    }

    public void OnOpenChest()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_gatchaMachineData == null || m_chestData == null)
        {
            return;
        }

        // The rune is rolled before the storage and currency checks, and a null result stops the
        // open.
        m_runeEntityData = PhoenixGame.RunesGatchaMachines.GetResultForPlayer(game, m_chestData.GatchaID);

        if (m_runeEntityData == null)
        {
            return;
        }

        // With full storage the chest is hidden and a storage popup is appended, and nothing is
        // spent or added.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.IsStorageFull())
        {
            if (m_3DChest != null)
            {
                m_3DChest.SetActive(false);
            }
            GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(string.Format("g_appendPopUp maxStorageReached true", new object[0]));
            return;
        }

        // Check if player has keys
        List<Item> itemsList = new List<Item>();
        game.Player.GetItemsOfType(itemsList, m_chestData.KeyItem);
        // Opening is refused only when the player has no key and cannot afford the gem price.
        if (itemsList.Count == 0 && game.Player.ResourceManager.CheckResources(m_gatchaMachineData.HardCurrencyPrice, 0, 0, 0, 0) == false)
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + m_gatchaMachineData.HardCurrencyPrice, null);
            return;
        }


        // Popup that shows you the discovered rune
        game.CommandsManager.QueueCommandLine("g_appendPopUp youDiscovered " + m_runeEntityData.ID + " runeLab " + m_chestIndex, null);

        // The discovery popup, the open command and the rune add are queued in that order.
        game.CommandsManager.QueueCommandLine("g_openRuneShopChest " + m_chestDatabaseID, null);

        var keyItem = PhoenixGame.ItemDataManager.FindDataByID(m_chestData.KeyItem);
        // KeyItem 0 logs "Time", amount 0 and "looted". With a key held, it logs the key item's
        // name, amount 1 and "bought". Otherwise it logs "Gems" with the machine's price, such as
        // 50 for a price of 50.
        string keyItemName = (m_chestData.KeyItem == 0 ? "Time" : ((itemsList.Count > 0) ? keyItem.Name : "Gems"));
        int keyItemAmount = (m_chestData.KeyItem == 0 ? 0 : ((itemsList.Count > 0) ? 1 : m_gatchaMachineData.HardCurrencyPrice));
        string action = (m_chestData.KeyItem == 0 ? " looted " : " bought ");

        // Add the new rune to the player
        game.CommandsManager.QueueCommandLine("g_runeAdd " + m_runeEntityData.ID + action + " " + keyItemName + " " + keyItemAmount, null);

        RunesGatchaMachineData runesGatchaMachineData = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(m_chestData.GatchaID);
        UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(m_runeEntityData.UnitEntity);

        // Reports the rune's rarity and unit level, the name of its unit entity and the name of
        // the gatcha machine.
        GameBase.Analytics.SendEvent
        (
            "runeLooted",
            GameBase.Analytics.CreateData().AddParam("runeRarity", m_runeEntityData.Rarity.ToString()).AddParam("troopType", unitEntityData.Name).
                                                                   AddParam("troopLevel", m_runeEntityData.UnitLevel).AddParam("gatchaMachine", runesGatchaMachineData.Name)
        );

        // The 3D chest stays hidden until the next FillValues after a popup.
        if (m_3DChest != null)
        {
            m_3DChest.SetActive(false);
        }
    }
}
