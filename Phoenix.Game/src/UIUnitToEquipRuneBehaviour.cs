/*
 * Shows a pop-up where the player picks which unit a rune should be equipped on. Initialize reads
 * the rune's inventory id from the first parameter and fills up to four category tabs with slots
 * for the player's unlocked units. Start then shows the first tab. Each slot shows the unit's
 * name, level, info button and any equipped rune, and loads its icon asynchronously. Clicking an
 * unlocked unit's icon queues the equip command with the stored rune id and closes the pop-up.
 * Every action goes through the game's command queue as a text command line.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;

public class UIUnitToEquipRuneBehaviour : UIPopUpWindowBehaviour
{
	/// <summary>
	/// One container per unit category, indexed in step with m_categoryAnimators. Each container's
	/// children are pre-made unit slots, filled in order by SetupButtons.
	/// </summary>
	[SerializeField]
	private GameObject[] m_tab;

	/// <summary>
	/// Holds -1 until Initialize parses it, and Initialize fails while it is still -1.
	/// PutRuneOnUnit sends this value in the equip command.
	/// </summary>
	private int m_runeInventoryID = -1;

	[SerializeField]
	private GameObject m_runeIconPrefab;

	[SerializeField]
	private Material m_uiGreyOutMaterial;

	[SerializeField]
	private AudioClip m_clickSound;

	[SerializeField]
	private Animator[] m_categoryAnimators;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		base.Initialize(popUpManager, popUpInitParams, popupName);
        // The first parameter is the inventory id of the rune being equipped. Without it the
        // pop-up refuses to initialize.
        if (popUpInitParams.Length < 1)
        {
            PhoenixLog.Log("Error :: runeEntityId not set!");
            return false;
        }

        // Slots can be built before the rune id is parsed because their click handlers read
        // m_runeInventoryID only when clicked.
        SetupButtons();

        Int32.TryParse(popUpInitParams[0], out m_runeInventoryID);
        if (m_runeInventoryID == -1)
        {
            PhoenixLog.Log("Error :: runeInventoryID not set!");
            return false;
        }

		SetTitle(Loc._("UI_ChooseUnitToEquip"));

        return true;
	}

    void Start()
    {
        SelectTab(0);
    }

	/// <summary>
	/// Walks the player's unlocked units in list order and places each one in the next free slot of
	/// its category's tab. Returns without changes if the game, the player or the tab array is
	/// missing.
	/// </summary>
	void SetupButtons()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(game == null || game.Player == null || m_tab == null) {
			return;
		}

        // Index of the next free slot in each of the four tabs.
        List<int> tabCounter = new List<int>();
        tabCounter.Add(0);
        tabCounter.Add(0);
        tabCounter.Add(0);
        tabCounter.Add(0);
        for (int i = 0; i < game.Player.Unlocks.Units.Count; i++) {
            UnlockEntity unlockedEntity = game.Player.Unlocks.Units[i];
            UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(unlockedEntity.DatabaseID);

			if(unitEntityData != null) {
				// Categories 1 to 4 map to tabs 0 to 3, and any other category falls back to tab
				// 0. For example, category 3 goes to tab 2 and category 7 goes to tab 0.
				int tabIndex = (int)unitEntityData.UnitCategory - 1;
				if(tabIndex < 0 || tabIndex > 3)
					tabIndex = 0;

                // A counter of at most 4 allows five units per tab. Further units of that category
                // are skipped.
                if (tabCounter[tabIndex] <= 4)
                {
                    // A negative level marks a unit that is listed but locked. Locked units get no
                    // rune display and no equip action.
                    bool locked = (unlockedEntity.Level < 0);

                    if (m_tab[tabIndex].transform.childCount > tabCounter[tabIndex])
                    {
                        Transform slot = m_tab[tabIndex].transform.GetChild(tabCounter[tabIndex]);
                        slot.gameObject.SetActive(true);
                        SetupUnitSlot(slot, unitEntityData, locked);

                        if (!locked)
                            SetupSlotRune(slot, unitEntityData, unlockedEntity.Rune);
                    }

                    // The counter advances even when the tab has no child at that index, so the
                    // next unit does not reuse that position.
                    ++tabCounter[tabIndex];
                }
			}
		}
	}

    /// <summary>
    /// Shows the rune currently equipped on a unit slot. When the rune lookup by inventory id
    /// fails, the slot is left as it is.
    /// </summary>
    void SetupSlotRune(Transform tButton, UnitEntityData ued, int runeInventoryID)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || tButton == null || ued == null)
            return;

        Rune rune = null;
        RuneData runeData = null;
        RuneEntityData rued = null;
        if (!game.Player.GetRuneDatasFromInventoryID(runeInventoryID, out rune, out rued, out runeData, true))
            return;

        Transform runeTransform = tButton.FindChild("RUNE");
        if (runeTransform == null || runeTransform.childCount < 2)
            return;

        // The RUNE child is expected to hold the equipped view at index 0 and another view at
        // index 1. The second view is hidden while the rune is shown.
        runeTransform.GetChild(1).gameObject.SetActive(false);
        Transform equipedTransform = runeTransform.GetChild(0);
        if (equipedTransform != null)
        {
            equipedTransform.gameObject.SetActive(true);
            Transform riT = equipedTransform.FindChild("RunePlace");
            if (riT != null)
            {
                UIRuneIconBehaviour.CreateRuneIconAtPlace(riT, rune.InventoryID, m_runeIconPrefab, rued, false);
            }
        }

        Transform textTransform = equipedTransform.FindChild("Text");
        if (textTransform == null)
            return;
        UnityEngine.UI.Text text = textTransform.GetComponent<UnityEngine.UI.Text>();

        if (text == null)
            return;
        
        text.text = Loc._(rued.DisplayNameID);
    }

    /// <summary>
    /// Fills one slot with name, level, info button and grey-out. It then starts the asynchronous
    /// icon load that wires the equip click.
    /// </summary>
    void SetupUnitSlot(Transform slot, UnitEntityData ued, bool locked = false)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || slot == null || ued == null) {
            return;
        }

        Transform textTransform = slot.FindChild("Text");
        if (locked) {
            textTransform.GetComponent<UnityEngine.UI.Text>().text = Loc._("Button_Locked");
        } else {
            textTransform.GetComponent<UnityEngine.UI.Text>().text = Loc._(ued.DisplayNameId);
        }

        // The level comes from the unlock entry whose database id matches. If several entries
        // match, the last one wins. If none match, the level is 0.
        int unitLevel = 0;

        for (int i = 0; i < game.Player.Unlocks.Units.Count; i++) {
            if (game.Player.Unlocks.Units[i].DatabaseID == ued.ID) {
                unitLevel = game.Player.Unlocks.Units[i].Level;
            }
        }

        Transform levelText = slot.FindChild("LevelImage/LevelText");
        if (locked) {
            levelText.parent.gameObject.SetActive(false);
        } else {
            // Levels are stored zero-based and shown one-based, so a stored 2 displays as "3".
            levelText.GetComponent<UnityEngine.UI.Text>().text = (unitLevel + 1).ToString();
        }

		Transform infoBtn = slot.FindChild("InfoBtn");
		// Old listeners are removed first so that setting up the same slot again does not stack
		// handlers.
		infoBtn.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
		infoBtn.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate {
			Command ("g_pushPopUp unitDescription " + ued.MenuOrderX + " " + ued.MenuOrderY);
		});

        Transform icon2D = slot.FindChild("Icon2D");

        // Locked units have a negative level, so their icon data is taken from level 0.
        UnitData ud = game.Player.GetUnitDataFromUnitEntityID(ued.ID, ((locked) ? 0 : unitLevel));

        if (locked)
        {
            UnityEngine.UI.Image backgroundImage = slot.Find("backgrund").GetComponent<UnityEngine.UI.Image>();
            if(backgroundImage != null) {
                backgroundImage.material = m_uiGreyOutMaterial;
            }
        }

        StartCoroutine(SetupIconCoroutine(ud, icon2D, ued, locked));
    }

    /// <summary>
    /// Waits for the icon prefab to be created under parent, takes the first child's Image as the
    /// icon, and makes it clickable. For unlocked units a click equips the rune; for locked units
    /// the button is disabled.
    /// </summary>
    IEnumerator SetupIconCoroutine(UnitData ud, Transform parent, UnitEntityData ued, bool locked)
    {
        PhoenixGameFramworkBehavior fmwBehaviour = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        yield return StartCoroutine(fmwBehaviour.CreatePrefabCoroutine(ud.MainIconPath, parent, null));

        // The slot may have been destroyed, or the prefab may have failed to appear, while the
        // coroutine waited.
        if (parent == null || parent.childCount < 1) {
            yield break;
        }

        UnityEngine.UI.Image icon2DImage = parent.GetChild(0).GetComponent<UnityEngine.UI.Image>();

        if (icon2DImage == null) {
            yield break;
        }

        UnityEngine.UI.Button icon2DButton = icon2DImage.GetComponent<UnityEngine.UI.Button>();

        if (icon2DButton == null) {
            // A Button is added when the icon prefab lacks one, so the click can still be wired.
            icon2DButton = icon2DImage.gameObject.AddComponent<UnityEngine.UI.Button>();
        }

        if (icon2DButton != null) {
            if (locked) {
                icon2DButton.interactable = false;
            } else {
                icon2DButton.onClick.RemoveAllListeners();
                icon2DButton.onClick.AddListener(delegate {
                    PutRuneOnUnit(ued.ID);
                });
            }
        }

        if (locked) {
            // GetComponentInChildren checks the Icon2D object itself before its children, so this
            // greys out the first Image it finds.
            UnityEngine.UI.Image icon2DBorder = parent.GetComponentInChildren<UnityEngine.UI.Image>();
            if(icon2DBorder != null) {
                icon2DBorder.material = m_uiGreyOutMaterial;
            }
        }
    }

    /// <summary>
    /// Queues a console-style command line and plays the click sound when one is assigned.
    /// </summary>
    void Command(string cmd)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        game.CommandsManager.QueueCommandLine(cmd, null);
        if (m_clickSound)
            UIBehaviour.Instance.PlaySound(m_clickSound, 1.0f);
    }

	/// <summary>
	/// Activates only tab id and sets each category animator's "Enabled" flag to match. The id must
	/// lie within m_tab's range, and m_categoryAnimators needs at least as many entries as m_tab.
	/// </summary>
	public void SelectTab(int id)
	{
		if(m_tab == null || m_tab[id] == null)
			return;

		for(int i = 0; i < m_tab.Length; i++)
		{
			m_tab[i].SetActive(i == id);
            m_categoryAnimators[i].SetBool("Enabled", i == id);
		}
	}

	public void PutRuneOnUnit(int ueid)
	{
		if (ueid < 0)
			return;

		// Two commands are queued in order: the equip command naming the chosen unit and the
		// stored rune, then a pop that closes this window.
		Command ("g_runeEquip unit " + ueid + " " + m_runeInventoryID);
		Command("g_popPopUp");
		if (m_clickSound)
			UIBehaviour.Instance.PlaySound(m_clickSound, 1.0f);
	}
}
