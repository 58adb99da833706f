/*
 * Pop-up that lets the player pick a spell for a numbered slot. Initialize takes the slot number
 * from the first pop-up parameter, and Start opens tab 0. SelectTab shows one tab and calls
 * SetupButtons, which gives each unlocked spell the next free button in its category's tab, with
 * at most four per category.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISelectSpellPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private GameObject[] m_tab;

    private int m_slotID;

    private void Start()
    {
        SelectTab(0);
    }

    private void SetupButtons()
    {
        if (m_tab == null)
        {
            return;
        }

        // Data game
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // Register spells by category
        List<int> spellCount = new List<int>();
        // One counter per spell category; a category's value is used as an index both here and
        // into m_tab, so it must be 0, 1 or 2.
        spellCount.Add(0);
        spellCount.Add(0);
        spellCount.Add(0);
        // Only the spells the player has unlocked (level 0 or more) get a button.
        for (int i = 0; i < game.Player.Unlocks.Spells.Count; i++)
        {
            var unlock = game.Player.Unlocks.Spells[i];
            var data = unlock.Level < 0 ? null : PhoenixGame.SpellEntityManager.FindDataByID(unlock.DatabaseID);
            if (data == null)
            {
                continue;
            }

            int category = (int)data.SpellCategory;
            // Each tab holds four buttons; any spells of that category after the fourth are
            // skipped.
            if (spellCount[category] >= 4)
            {
                continue;
            }

            var level = data.GetLevel(data.ID);

            // Setup button
            var spellTr = m_tab[category].transform.GetChild(spellCount[category]);
            spellTr.gameObject.SetActive(true);

            var comp = spellTr.gameObject.GetComponent<UICampSpellPrepareBehaviour>();
            if(comp != null)
            {
                // Each button gets the slot number and the spell ID it will select.
                comp.PrepareForSelection(m_slotID, data.ID);
            }

            spellCount[category]++;
        }
    }

    public void SelectTab(int id)
	{
        if ((m_tab == null) || (m_tab[id] == null))
        {
            return;
        }

        for (int i = 0; i < m_tab.Length; i++)
        {
            m_tab[i].SetActive(i == id);
        }

        // Buttons are refilled for every category on each tab switch, not only for the tab being
        // shown.
        SetupButtons();
    }

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Without a slot parameter the pop-up refuses to open, and the base Initialize is not
        // called.
        if (popUpInitParams.GetLength(0) < 1)
        {
            return false;
        }

        // Convert.ToInt32 throws FormatException if the parameter is not a number.
        m_slotID = Convert.ToInt32(popUpInitParams[0]);

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitle(string.Format(LocalizationKit.Loc._("Title_SelectSpell"), m_slotID));

        return true;
    }
}
