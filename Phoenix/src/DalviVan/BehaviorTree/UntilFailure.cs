/*
 * Decorator that returns Running while its single child succeeds or runs, and succeeds on the
 * child's first failure; with no child it fails.
 */
using System;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class UntilFailure : BehaviorNode
	{
		public UntilFailure()
		{
			base.MaximumChildrenCount = 1;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			if (base.Children[0].Tick() == BehaviorStatus.Failure)
			{
				return BehaviorStatus.Success;
			}
			return BehaviorStatus.Running;
		}
	}
}
