/*
 * Base slot bar queried by ActionSlotBehaviour; each default answers none found, none active, or
 * null.
 */
using UnityEngine;

public class ActionSlotsBehaviour : MonoBehaviour
{
	public virtual ActionSlotBehaviour GetNextAvailableSlot(GameObject slot) { return null; }
	public virtual bool	IsAnyOtherSlotActive(GameObject slot) { return false; }
	public virtual Phoenix.ActionSlot GetActionSlot(int index) { return null; }
}
