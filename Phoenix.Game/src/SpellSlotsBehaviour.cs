/*
 * Manages the row of spell buttons, which are child objects named "SpellSlot" followed by the slot
 * index. For each index where the player's spell slot manager holds a spell, the button is shown;
 * indices past the current slot count are hidden. InitializeSpellSlots runs on enable and again on
 * each slot-initialised, slot-used, slot-error and action-slot-ready event, subscribed in Start
 * and removed in OnDestroy. It also reports whether another action slot is selected across the
 * spell buttons, the unit slots and the call-to-arms slot. Its not-enough-mana animation plays
 * only while a battle is running.
 */
using UnityEngine;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class SpellSlotsBehaviour : ActionSlotsBehaviour
{
    [SerializeField]
    UnitSlotsBehaviour m_unitsSlotsBehavior;
    [SerializeField]
    Animator m_notEnoughManaAnim;
    [SerializeField]
    CallToArmsSlotBehaviour m_ctaSlot;
   

    private void Start()
    {
        // The handlers are added in Start and removed only in OnDestroy, so they stay attached
        // while the object is disabled.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellSlotInitialized += OnSpellSlotInitialized;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellSlotUsed += OnSpellSlotUsed;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellSlotError += OnSpellSlotError;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ActionSlotReady += OnSpellSlotReady;
    }

    private void Update()
    {
    }

    void OnEnable()
    {
        InitializeSpellSlots();
    }

    private void OnDestroy()
    {
        // If the game instance is already gone, there is nothing to unsubscribe from.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
        {
            return;
        }
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellSlotInitialized -= OnSpellSlotInitialized;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellSlotUsed -= OnSpellSlotUsed;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellSlotError -= OnSpellSlotError;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ActionSlotReady -= OnSpellSlotReady;
    }

    void InitializeSpellSlots()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game.Player == null ||
            game.Player.SpellSlotsManager == null)
        {
            return;
        }

        // Example: with MaximumSlotsCount 4 and 2 slots, SpellSlot0 and SpellSlot1 are shown if
        // they hold a spell, while SpellSlot2 and SpellSlot3 are hidden. A slot inside the count
        // but without spell data keeps whatever active state it had.
        for (int i = 0; i < game.Player.SpellSlotsManager.MaximumSlotsCount; i++)
        {
        	if (i < game.Player.SpellSlotsManager.Slots.Count)
        	{
	            var slot = game.Player.SpellSlotsManager.Slots[i] as SpellActionSlot;
	            if (slot != null && slot.SpellData != null)
	            {
	                Transform button = transform.Find("SpellSlot" + i);
	                if (button != null)
	                {
	                    button.gameObject.SetActive(true);
	                }
	             }
	        }	
	        else 
	        {
	        	Transform button = transform.Find("SpellSlot" + i);
                if (button != null)
                {
                    button.gameObject.SetActive(false);
                }	
	        }            
        }
    }

    public override ActionSlot GetActionSlot(int index)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game.Player == null ||
            game.Player.SpellSlotsManager == null)
        {
            return null;
        }

        // The index is not range-checked here, so it must be below Slots.Count.
        return game.Player.SpellSlotsManager.Slots[index];
    }

    public override ActionSlotBehaviour GetNextAvailableSlot(GameObject slot)
    {
        // Spell slots never pass selection on to another slot; callers always get null.
        return null;
    }

    public override bool IsAnyOtherSlotActive(GameObject slot)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;        
        if (game.Player == null ||
            game.Player.SpellSlotsManager == null)
        {
            return false;
        }

        SpellSlotBehaviour[] slots = GetComponentsInChildren<SpellSlotBehaviour>();
        // Only indices valid for the slot maximum, the child buttons and the actual slots are
        // checked, and child i is paired with slot i. Example: max 4, 3 children and 2 slots check
        // indices 0 and 1.
        int slotsCnt = Mathf.Min(Mathf.Min(game.Player.SpellSlotsManager.MaximumSlotsCount, slots.Length), game.Player.SpellSlotsManager.Slots.Count);

        for (int i = 0; i < slotsCnt; ++i)
        {            
            if (slots[i].gameObject != slot && slots[i].enabled && slots[i].IsSelected(game.Player.SpellSlotsManager.Slots[i]))
            {
                return true;
            }
        }

        // A null slot stops after the spell buttons. Otherwise the unit slots are asked with null,
        // and the call-to-arms selection is checked as well.
        if (slot == null)
        {
            return false;
        }

        return m_unitsSlotsBehavior.IsAnyOtherSlotActive(null) || m_ctaSlot.IsSelected();
    }

    public void NotifyNotEnoughMana()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.BattleManager == null)
        {
            return;
        }

        // The warning is shown only while the battle state is Running.
        if (game.BattleManager.BattleState != BattleManager.State.Running)
        {
            return;
        }
        
        if (m_notEnoughManaAnim != null)
        {
            m_notEnoughManaAnim.SetTrigger("Show");
        }
    }

    void OnSpellSlotInitialized()
    {
        InitializeSpellSlots();
    }

    void OnSpellSlotUsed(ActionSlot slot)
    {
        InitializeSpellSlots();
    }

    void OnSpellSlotError()
    {
        InitializeSpellSlots();
    }

    void OnSpellSlotReady(ActionSlot slot)
    {
        InitializeSpellSlots();
    }
}
