/*
 * Node that ticks every child on each tick and reports Success if any child succeeded, otherwise
 * Failure; Running counts as Failure, and no children gives Failure.
 */
namespace DalviVan.BehaviorTree
{
    public class ParallelSelector : BehaviorNode
    {
        public ParallelSelector()
        {
            MaximumChildrenCount = int.MaxValue;
        }

        protected override BehaviorStatus OnTick()
        {
            BehaviorStatus status = BehaviorStatus.Failure;

            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i].Tick() == BehaviorStatus.Success)
                {
                    status = BehaviorStatus.Success;
                }
            }

            return status;
        }
    }
}
