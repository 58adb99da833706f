/*
 * Behavior node that empties the actor's current target group when it has one, keeps the group
 * object, and succeeds either way.
 */
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class ClearTargets : BehaviorNode
    {
        public ClearTargets()
            : base()
        {
        }

        protected override BehaviorStatus OnTick()
        {
            var myself = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            if (myself.HasTargetGroup)
            {
                myself.TargetGroup.Clear();
            }
            return BehaviorStatus.Success;
        }
    }
}
