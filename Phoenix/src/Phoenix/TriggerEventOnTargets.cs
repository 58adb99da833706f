/*
 * Forwards the inherited event, identified by its name hash, to the behavior tree of every actor
 * in the running actor's target group.
 */
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public partial class TriggerEventOnTargets : TriggerEvent
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            // Without an actor or a target group the node fails and no target receives the event.
            if (actor != null && actor.HasTargetGroup)
            {
                for (int i = 0; i < actor.TargetGroup.Count; i++)
                {
                    actor.TargetGroup[i].InvokeBehaviorTreeEvent(m_eventNameHashCode);
                }

                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
