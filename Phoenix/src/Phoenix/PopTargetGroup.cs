/*
 * Behavior-tree action that calls PopTargetGroup on its actor, the counterpart of the push node's
 * PushTargetGroup, and always succeeds.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;
    public class PopTargetGroup : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            actor.PopTargetGroup();

            return BehaviorStatus.Success;
        }
    }
}
