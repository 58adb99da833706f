/*
 * Leaf that clears the actor's path, which also turns path following off, logs the stop and always
 * succeeds.
 */
using Phoenix;

namespace DalviVan.BehaviorTree
{
	public class StopMovement : BehaviorNode
	{
		public StopMovement()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

			if (BehaviorTree.BTContext.Actor.HasPathToFollow())
			{
				actor.ClearPathToFollow();			
			}

            PhoenixLog.Log("Unit Stopped");

			return BehaviorStatus.Success;
		}
	}
}
