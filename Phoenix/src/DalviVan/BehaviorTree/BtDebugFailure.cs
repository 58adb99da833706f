/*
 * Behavior node whose tick always fails, for testing parent nodes.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class BtDebugFailure : BehaviorNode
	{
		public BtDebugFailure()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			return BehaviorStatus.Failure;
		}
	}
}
