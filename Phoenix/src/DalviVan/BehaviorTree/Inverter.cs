/*
 * Decorator that swaps its single child's Success and Failure and passes Running through
 * unchanged; with no child it fails.
 */
namespace DalviVan.BehaviorTree
{
	public class Inverter : BehaviorNode
	{
		public Inverter()
		{
			base.MaximumChildrenCount = 1;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			BehaviorStatus behaviorStatus = base.Children[0].Tick();
			switch (behaviorStatus)
			{
			case BehaviorStatus.Failure:
				behaviorStatus = BehaviorStatus.Success;
				break;
			case BehaviorStatus.Success:
				behaviorStatus = BehaviorStatus.Failure;
				break;
			}
			return behaviorStatus;
		}
	}
}
