using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;


/// <summary>
/// Pop up for choosing a spell to equip a rune on or to put in a deck slot.
/// </summary>
public class UISpellToEquipRuneBehaviour : UIPopUpWindowBehaviour
{

    /// <summary>
    /// Three tabs with lists of spell buttons.
    /// </summary>
    [SerializeField]
    private GameObject[] m_tab = null;

    /// <summary>
    /// Prefab for rune icon.
    /// </summary>
    [SerializeField]
    private GameObject m_runeIconPrefab = null;

    /// <summary>
    /// Audio clip for sound effects.
    /// </summary>
    [SerializeField]
    private AudioClip m_clickSound = null;

    [SerializeField]
    private Material m_grayoutMaterial = null;

    [SerializeField]
    private Animator[] m_categoryAnimators = null;

    #region Variables

    private int m_currentTabID = 0;
    private int m_runeInventoryID = -1;
    
    private int m_equipSlot = -1;
    #endregion Variables


    /// <summary>
    /// Initialize window with params.
    /// </summary>
    /// <param name="popUpManager">Pop up behaviour owning this popup.</param>
    /// <param name="popUpInitParams">Parameters of popup.</param>
    /// <param name="popupName">Name of popup window.</param>
    /// <returns>Value indicating whether initialization was done.</returns>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{

        base.Initialize(popUpManager, popUpInitParams, popupName);

        if(popUpInitParams.Length < 1)
        {
			PhoenixLog.Log("Error :: runeEntityId not set!");
			return false;
        }

        // Get runeInventoryID parameter
        if(popUpInitParams.Length > 1 && popUpInitParams[0] == "prepWindow")
        {
            int.TryParse(popUpInitParams[1], out m_equipSlot);
            if(m_equipSlot == -1)
            {
                // Error missing some params
                PhoenixLog.Log("Error :: Invalid params!");
                return false;
            }

            // first param must be "prepWindow", second int value
        }

        int.TryParse(popUpInitParams[0], out m_runeInventoryID);
		if(m_runeInventoryID == -1)
		{
			PhoenixLog.Log("Error :: runeInventoryID not set!");
			return false;
		}

        // Setup buttons
        SetupButtons();

        // Setup Title
        SetTitle(LocalizationKit.Loc._("UI_ChooseSpellToEquip"));

		return true;
	}

    /// <summary>
    /// Setups buttons for all tabs.
    /// </summary>
    private void SetupButtons()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;

        if (game == null || game.Player == null || m_tab == null)
        {
            return;
        }

        List<int> spellsInTab = new List<int>();
        spellsInTab.Add(0);
        spellsInTab.Add(0);
        spellsInTab.Add(0);

		// Disable all buttons
		for (int i = 0; i < 4; i++)
		{
			SetupLockedSpellSlot(m_tab[0].transform.GetChild(i));
			SetupLockedSpellSlot(m_tab[1].transform.GetChild(i));
			SetupLockedSpellSlot(m_tab[2].transform.GetChild(i));
		}

        List<int> usedSpellDatabaseIds = new List<int>();

        // Setup spells
        for (int i = 0; i < game.Player.Unlocks.Spells.Count; i++)
        {
            var unlockedSpell = game.Player.Unlocks.Spells[i];
            var spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(unlockedSpell.DatabaseID);

            if (spellEntityData == null)
            {
                continue;
            }

            int tabIndex = (int)spellEntityData.SpellCategory;
            if (tabIndex < 0 || tabIndex > 2)
            {
                tabIndex = 0;
            }

            if (spellsInTab[tabIndex] <= 4 && unlockedSpell.Level >= 0 && !usedSpellDatabaseIds.Contains(unlockedSpell.DatabaseID))
            {
                if (m_tab[tabIndex].transform.childCount > spellsInTab[tabIndex])
                {
                    var slot = m_tab[tabIndex].transform.GetChild(spellsInTab[tabIndex]);
                    slot.gameObject.SetActive(true);

                    SetupSpellSlot(slot, spellEntityData);

                    usedSpellDatabaseIds.Add(unlockedSpell.DatabaseID);
                }

                spellsInTab[tabIndex]++;
            }
        }
    }

    /// <summary>
    /// Setups one slot rune.
    /// </summary>
    /// <param name="tButton">Button transform in which to setup rune.</param>
    /// <param name="ued">Spell entity data of button.</param>
    /// <param name="runeInventoryID">Inventory ID of rune to setup.</param>
    private void SetupSlotRune(Transform tButton, SpellEntityData ued, int runeInventoryID)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;

        if (game == null || tButton == null || ued == null)
        {
            return;
        }
        
        Rune rune = null;
        RuneData runeData = null;
        RuneEntityData runeEntityData = null;

        if (!game.Player.GetRuneDatasFromInventoryID(runeInventoryID, out rune, out runeEntityData, out runeData, true))
        {
            return;
        }

        Transform tRune = tButton.FindChild("RUNE");
        if (tRune == null || tRune.childCount < 2)
        {
            return;
        }

        tRune.GetChild(1).gameObject.SetActive(false);

        Transform tImage = tRune.GetChild(0);

        if (tImage != null)
        {
            tImage.gameObject.SetActive(true);

            Transform tPlace = tImage.FindChild("RunePlace");

            if (tPlace != null)
            {
                UIRuneIconBehaviour.CreateRuneIconAtPlace(tPlace, rune.InventoryID, m_runeIconPrefab, runeEntityData, false);
            }
        }

        Transform tText = tImage.FindChild("Text");

        if (tText == null)
        {
            return;
        }

        Text text = tText.GetComponent<Text>();

        if (text == null)
        {
            return;
        }

        text.text = runeEntityData.Name;
    }

    private void SetupLockedSpellSlot(Transform slot)
	{
        Text textUIText = slot.FindChild("Text").GetComponent<Text>();
        textUIText.text = LocalizationKit.Loc._("Button_Locked");
		
		Transform tLevelImage = slot.FindChild("LevelImage");
		tLevelImage.gameObject.SetActive(false);

		GameObject goInfoBtn = slot.FindChild("InfoBtn").gameObject;
		goInfoBtn.SetActive(false);

        Image image = slot.FindChild("backgrund").GetComponent<Image>();
        image.material = m_grayoutMaterial;
	}

    private void SetupSpellSlot(Transform slot, SpellEntityData sed)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;

        if (game == null || slot == null || sed == null)
        {
            return;
        }

        Text textUIText = slot.FindChild("Text").GetComponent<Text>();
        textUIText.text = LocalizationKit.Loc._(sed.DisplayNameId);        

        int lvl = 0;
        for (int i = 0; i < game.Player.Unlocks.Spells.Count; i++)
        {
            if (game.Player.Unlocks.Spells[i].DatabaseID == sed.ID)
            {
                lvl = game.Player.Unlocks.Spells[i].Level;
            }
        }

        GameObject goInfoBtn = slot.FindChild("InfoBtn").gameObject;
        goInfoBtn.SetActive(true);        

        Transform tLevelImage = slot.FindChild("LevelImage/LevelText");
        tLevelImage.GetComponent<Text>().text = (lvl + 1).ToString();
        tLevelImage.parent.gameObject.SetActive(true);

        Button infoBtn = slot.FindChild("InfoBtn").GetComponent<Button>();
        infoBtn.onClick.RemoveAllListeners();
        infoBtn.onClick.AddListener(() =>
        {
            Command("g_pushPopUp spellDescription " + sed.MenuOrderX + " " + sed.MenuOrderY);
        });

#if !RUN_AS_SERVER && !UNITY_DASHBOARD_WIDGET
        // Setup icons
        Transform tPlace = slot.FindChild("Icon2D");
        StartCoroutine(SetupIconCoroutine(tPlace, sed, lvl));
#endif
    }

    private IEnumerator SetupIconCoroutine(Transform parent, SpellEntityData sed, int lvl)
    {
        PhoenixGame game =  GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance as PhoenixGame;
        
        SpellData sd = null;

        UnlockEntity unlocked;

        if (game.Player.GetSpellDatasFromSpellEntityID(sed.ID, out unlocked, out sed, out sd, lvl))
        {
            PhoenixGameFramworkBehavior behaviour = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

            // Instantiate prefab
            yield return StartCoroutine(behaviour.CreatePrefabCoroutine(sd.MainIconPath, parent, null));
        }

        if (parent.childCount < 1)
        {
            yield break;
        }

        Image icon = parent.GetChild(0).GetComponent<Image>();
        if (icon == null)
        {
            yield break;
        }

        Button btn = icon.GetComponent<Button>();
        if (btn == null)
        {
            btn = icon.gameObject.AddComponent<Button>();
        }

        if (btn != null)
        {
            ColorBlock cb = btn.colors;
            cb.disabledColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            btn.colors = cb;

            btn.onClick.RemoveAllListeners();

            if (m_equipSlot == -1)
            {
                btn.onClick.AddListener(() =>
                {
                    PutRuneOnSpell(sed.ID);
                });
            }
            else
            {
                btn.onClick.AddListener(() =>
                {
                    ChooseSpell(sed.ID);
                });

                bool isEquipedInOtherSlot = false;

                for (int i = 0; i < PhoenixGame.CurrentGameData.MaximumSpellSlots; i++)
                {
                    if (game.Player.Decks[game.Player.ActiveDeck].SpellsIndexes[i] == sed.ID)
                    {
                        isEquipedInOtherSlot = true;
                        break;
                    }
                }

                btn.interactable = !isEquipedInOtherSlot;
                icon.material = isEquipedInOtherSlot ? m_grayoutMaterial : null;
                parent.parent.FindChild("backgrund").GetComponent<Image>().material = isEquipedInOtherSlot ? m_grayoutMaterial : null;
            }
        }
    }

    private void Command(string cmd)
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);

        if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound);
		} // End of if
    }

    /// <summary>
    /// Selecting tab, setting it active and other deactive.
    /// </summary>
    public void SelectTab(int id)
    {
        if (m_tab == null || m_tab[id] == null)
        {
            return;
        }

        for (int i = 0; i < m_tab.Length; i++)
        {
            m_tab[i].SetActive(i == id);
            m_categoryAnimators[i].SetBool("Enabled", i == id);
        }

        m_currentTabID = id;
    }

    /// <summary>
    /// Equip rune on spell in runes inventory.
    /// </summary>
    /// <param name="seid">Spell entity ID.</param>
    public void PutRuneOnSpell(int seid)
    {
        if (seid < 0)
        {
            return;
        }

        Command("g_runeEquip spell " + seid + " " + m_runeInventoryID);

        Command("g_popPopUp");

        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound);
        }
    }

    public void ChooseSpell(int seid)
    {
        if(seid < 0 || m_equipSlot < 0)
        {
            return;
        }

        Command("g_setSpellInDeck " + seid + " " + m_equipSlot);
        Command("g_popPopUp");
        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound);
        }
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        SelectTab(m_currentTabID);
    }
}
