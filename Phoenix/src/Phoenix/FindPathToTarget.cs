/*
 * Movement node that plans a path to the average logic position of all targets in the acting
 * unit's target group. It fails if a path already exists, if there are no targets, or if no path
 * is found.
 */
using DalviVan;
using DalviVan.BehaviorTree;
using UnityEngine;

namespace Phoenix
{
	public class FindPathToTarget : BehaviorNode
	{
		public FindPathToTarget()
		{

		}

		protected override BehaviorStatus OnTick()
		{
			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			if (myself.HasPathToFollow() || !myself.HasTargetGroup)
				return BehaviorStatus.Failure;

			Vector3 pos = myself.TargetGroup[0].LogicPosition;

			for (int i = 1; i < myself.TargetGroup.Count; ++i)
				pos += myself.TargetGroup[i].LogicPosition;

			// For example, targets at x 0 and x 10 give a goal at x 5; y is dropped when the 2D
			// goal is built.
			pos /= myself.TargetGroup.Count;

			myself.ClearPathToFollow();
			myself.FindPathTo(new Vector2(pos.x, pos.z), 0.0f);

			if (!BehaviorTree.BTContext.Actor.HasPathToFollow())
				return BehaviorStatus.Failure;

			return BehaviorStatus.Success;
		}
	}
}
