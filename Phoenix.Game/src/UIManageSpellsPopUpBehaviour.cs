/*
 * Fills the slot children of a deck pop-up with the names of the player's deck spells each time it
 * is enabled, and lets the player choose a slot. ManageSlot queues a command that pushes the spell
 * selection pop-up for that slot id. It then tints the chosen slot's button green and every other
 * slot's button white. Deck index i maps to child i of m_deck in both methods.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIManageSpellsPopUpBehaviour : UIPopUpWindowBehaviour {
    [SerializeField] Transform m_deck;

	// Use this for initialization
	void Start () {
	}

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="") {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitle("Manage deck of spells");
        return true;
    }

	void UpdatePlayerSpells(){
		// Needs at least five slot children, and the loop indexes children by deck position, so
		// SpellsCount is assumed not to exceed the child count.
		if (m_deck == null || m_deck.childCount < 5)
			return;

        var instance = GameFrameworkBehavior<PhoenixGame>.Instance;
        PhoenixGame phoenixGame = instance.GameInstance; 
		for (int i = 0; i < phoenixGame.Player.DeckInstance.SpellsCount; i++) {
			SpellEntityData spellData=phoenixGame.Player.DeckInstance [i];
			if (spellData == null)
				continue;

			Transform slotTransform = m_deck.GetChild (i);
			if (slotTransform == null)
				continue;

			// Only slots with non-null spell data are activated and renamed; other slots keep
			// their earlier state.
			slotTransform.gameObject.SetActive (true);
			Button button = slotTransform.GetComponent<Button> ();

			Text text = slotTransform.GetComponentInChildren<Text> ();
			text.text = spellData.Name;
		}
	}
	void OnEnable()
	{
		UpdatePlayerSpells ();
	}
    public void ManageSlot(int id)
    {
        var instance = GameFrameworkBehavior<PhoenixGame>.Instance;
        instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp selectSpell " + id);

		if (m_deck == null || m_deck.childCount < 5)
			return;
		for (int i = 0; i < instance.GameInstance.Player.DeckInstance.SpellsCount; i++) {
			Transform slotTransform = m_deck.GetChild (i);
			Button button = slotTransform.GetComponent<Button> ();	
			ColorBlock c=button.colors;
			// For example, an id of 2 turns the third slot green.
			if (i == id)
				c.normalColor=Color.green;
			else c.normalColor=Color.white;
			button.colors = c;
		}
    }
}
