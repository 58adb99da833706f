/*
 * Behavior tree node results; None is zero, so a default-initialized status reads None.
 */
namespace DalviVan.BehaviorTree
{
	public enum BehaviorStatus
	{
		None,
		Failure,
		Running,
		Success
	}
}
