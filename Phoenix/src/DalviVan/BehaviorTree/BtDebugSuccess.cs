/*
 * Behavior node whose tick always returns Success, for testing how parent nodes react.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class BtDebugSuccess : BehaviorNode
	{
		public BtDebugSuccess()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			return global::DalviVan.BehaviorTree.BehaviorStatus.Success;
		}
	}
}
