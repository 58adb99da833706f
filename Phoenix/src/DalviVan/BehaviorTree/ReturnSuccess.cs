/*
 * Decorator that reports Success once its single child finishes either way and passes Running
 * through; with no child it fails.
 */
using System;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class ReturnSuccess : BehaviorNode
	{
		public ReturnSuccess()
		{
			base.MaximumChildrenCount = 1;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			BehaviorStatus result = base.Children[0].Tick();
			if (result != BehaviorStatus.Running)
			{
				result = BehaviorStatus.Success;
			}
			return result;
		}
	}
}
