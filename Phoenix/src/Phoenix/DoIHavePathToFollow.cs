/*
 * Condition node that succeeds when the tree's actor currently has a path to follow, and fails
 * otherwise.
 */
using DalviVan.BehaviorTree;

namespace Phoenix
{
	public class DoIHavePathToFollow : BehaviorNode
	{
		public DoIHavePathToFollow()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			if (BehaviorTree.BTContext.Actor.HasPathToFollow())
				return BehaviorStatus.Success;
			else
				return BehaviorStatus.Failure;
		}
	}
}
