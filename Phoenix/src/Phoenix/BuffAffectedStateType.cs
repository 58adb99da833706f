/*
 * Selects whether a buff acts on the current or the original state.
 */
namespace Phoenix
{
	public enum BuffAffectedStateType
	{
		CurrentState,
		OriginalState
	}
}
