/*
 * Always returns Success on every tick and does nothing else.
 */
using DalviVan.BehaviorTree;

namespace Phoenix
{
	public class DebugPause : BehaviorNode
	{
		public DebugPause()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			return BehaviorStatus.Success;
		}
	}
}
