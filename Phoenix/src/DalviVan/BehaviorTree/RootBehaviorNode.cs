/*
 * Default tree root: each tick forwards to the first child and returns its status, or Success when
 * there is no child.
 */
namespace DalviVan.BehaviorTree
{
    public class RootBehaviorNode : BehaviorNode
    {
        public RootBehaviorNode()
        {
            MaximumChildrenCount = 1;
            IsRoot = true;
        }

        protected override BehaviorStatus OnTick()
        {
            if(Children.Count > 0)
            {
                return Children[0].Tick();
            }
            return BehaviorStatus.Success;
        }
    }
}
