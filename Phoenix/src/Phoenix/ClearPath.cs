/*
 * Behavior node that drops the actor's current path to follow and always succeeds.
 */
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class ClearPath : BehaviorNode
    {
        public ClearPath()
            : base()
        {
        }

        protected override BehaviorStatus OnTick()
        {
            this.BehaviorTree.BTContext.Actor.ClearPathToFollow();
            return BehaviorStatus.Success;
        }
    }
}
