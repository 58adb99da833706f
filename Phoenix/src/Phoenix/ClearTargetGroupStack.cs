/*
 * Behavior node that empties the actor's stack of target groups through PhoenixActor and always
 * reports success.
 */
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class ClearTargetGroupStack : BehaviorNode
    {
        public ClearTargetGroupStack()
            : base()
        {
        }

        protected override BehaviorStatus OnTick()
        {
            var myself = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            myself.ClearTargetGroupStack();
            return BehaviorStatus.Success;
        }
    }
}
