/*
 * Movement node that repeatedly sends the unit four cells sideways, toward +x for an attacking
 * player and toward -x otherwise. It chooses a new goal whenever the unit has no path or is within
 * one unit of its next waypoint.
 */
using DalviVan;
using DalviVan.BehaviorTree;
using UnityEngine;

namespace Phoenix
{
	public class FindDummyTarget : BehaviorNode
	{
		[ShowPropertyInInspector]
		public float AttractToCenter { get; set; }

		public new class ContextData : BehaviorContextData
		{
			public Vector2 LastTarget = new Vector2(-100, -100);
		}

		public FindDummyTarget()
		{

		}

		protected override BehaviorStatus OnTick()
		{
			ContextData ctx = GetContextData<ContextData>();

			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			float dd = 0.0f;
			if (myself.HasPathToFollow())
			{
				Vector3 pos = myself.LogicPosition;
				dd = (new Vector2(pos.x, pos.z) - myself.PathToFollow[0]).sqrMagnitude;
			}

			// dd is a squared distance and stays 0 when there is no path, so both cases start a
			// new leg; for example, with CellSize 2 at x 10 the goal is x 18 for an attacker and x
			// 2 otherwise.
			if (dd < 1.0f)
			{
				myself.ClearPathToFollow();
				ctx.LastTarget = new Vector2(myself.LogicPosition.x + myself.Map.CellSize * 4.0f, myself.LogicPosition.z);

				if (!myself.Player.IsAttacker)
				{
					ctx.LastTarget = new Vector2(myself.LogicPosition.x - myself.Map.CellSize * 4.0f, myself.LogicPosition.z);
				}
				myself.FindPathTo(ctx.LastTarget, 0);

				// The node keeps running while a new path exists and returns Success only when no
				// path to the new goal was found.
				if (myself.HasPathToFollow())
				{
					myself.FollowPath(true);
					return BehaviorStatus.Running;
				}
				return BehaviorStatus.Success;
			}

			return BehaviorStatus.Running;
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}
	}
}
