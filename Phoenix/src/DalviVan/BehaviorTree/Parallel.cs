/*
 * Node that ticks every child on each tick and reports Failure if any child failed, otherwise
 * Success; Running children count as Success, and no children gives Success.
 */
namespace DalviVan.BehaviorTree
{
    public class Parallel : BehaviorNode
    {
        public Parallel()
        {
            MaximumChildrenCount = int.MaxValue;
        }

        protected override BehaviorStatus OnTick()
        {
            BehaviorStatus status = BehaviorStatus.Success;

            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i].Tick() == BehaviorStatus.Failure)
                {
                    status = BehaviorStatus.Failure;
                }
            }

            return status;
        }
    }
}
