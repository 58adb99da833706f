using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

/// <summary>
/// Parent of the unit (troop) buttons, the sibling of SpellSlotsBehaviour. Each UnitSlotBehaviour
/// child shows itself or hides itself; this bar answers for the unit slots as a group.
/// </summary>
public class UnitSlotsBehaviour : ActionSlotsBehaviour
{
    [SerializeField]
    SpellSlotsBehaviour m_spellSlots;
    [SerializeField]
    CallToArmsSlotBehaviour m_ctaSlot;

    public override ActionSlot GetActionSlot(int index)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game.Player == null ||
            game.Player.UnitSlotsManager == null)
        {
            return null;
        }

        return game.Player.UnitSlotsManager.Slots[index];
    }

    /// <summary>
    /// The next unit button after slot, in hierarchy order and wrapping round, whose slot still
    /// has uses left; null when there is none.
    /// </summary>
    public override ActionSlotBehaviour GetNextAvailableSlot(GameObject slot)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game.Player == null ||
            game.Player.UnitSlotsManager == null)
        {
            return null;
        }

        UnitSlotBehaviour[] slots = GetComponentsInChildren<UnitSlotBehaviour>();
        int slotsCnt = Mathf.Min(slots.Length, game.Player.UnitSlotsManager.Slots.Count);

        int current = -1;
        for (int i = 0; i < slotsCnt; ++i)
        {
            if (slots[i].gameObject == slot)
            {
                current = i;
            }
        }

        for (int n = 1; n <= slotsCnt; ++n)
        {
            int i = (current + n) % slotsCnt;
            if (i == current || !slots[i].enabled)
            {
                continue;
            }

            UnitActionSlot unitSlot = game.Player.UnitSlotsManager.Slots[i] as UnitActionSlot;
            if (unitSlot != null && unitSlot.AvailableUses > 0)
            {
                return slots[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Pairs child components with slots by order, as SpellSlotsBehaviour does.
    /// </summary>
    public override bool IsAnyOtherSlotActive(GameObject slot)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game.Player == null ||
            game.Player.UnitSlotsManager == null)
        {
            return false;
        }

        UnitSlotBehaviour[] slots = GetComponentsInChildren<UnitSlotBehaviour>();
        int slotsCnt = Mathf.Min(Mathf.Min(game.Player.UnitSlotsManager.MaximumSlotsCount, slots.Length), game.Player.UnitSlotsManager.Slots.Count);

        for (int i = 0; i < slotsCnt; ++i)
        {
            if (slots[i].gameObject != slot && slots[i].enabled && slots[i].IsSelected(game.Player.UnitSlotsManager.Slots[i]))
            {
                return true;
            }
        }

        // A null slot is the nested query from the spell slots or the call-to-arms slot; it
        // stops here so the check does not recurse back.
        if (slot == null)
        {
            return false;
        }

        return m_spellSlots.IsAnyOtherSlotActive(null) || m_ctaSlot.IsSelected();
    }
}
