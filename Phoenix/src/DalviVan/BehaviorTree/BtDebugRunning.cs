/*
 * Behavior node whose tick always reports Running, so it never finishes.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class BtDebugRunning : BehaviorNode
	{
		public BtDebugRunning()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			return BehaviorStatus.Running;
		}
	}
}
