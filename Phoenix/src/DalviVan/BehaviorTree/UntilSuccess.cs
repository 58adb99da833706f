/*
 * Decorator that returns Running while its single child fails or runs, and succeeds once the child
 * succeeds; with no child it fails.
 */
using System;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class UntilSuccess : BehaviorNode
	{
		public UntilSuccess()
		{
			base.MaximumChildrenCount = 1;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			if (base.Children[0].Tick() == BehaviorStatus.Success)
			{
				return BehaviorStatus.Success;
			}
			return BehaviorStatus.Running;
		}
	}
}
