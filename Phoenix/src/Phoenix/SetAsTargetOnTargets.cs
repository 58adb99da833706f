/*
 * Behavior-tree action that makes each actor in its actor's target group target the actor back,
 * clearing their paths so they turn toward it.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    /// <summary>
    /// This action sends one target to other actors target groups.
    /// </summary>
    public class SetAsTargetOnTargets : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor mainActor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (mainActor != null && mainActor.TargetGroup != null && mainActor.TargetGroup.Count > 0)
            {
                for (int i = 0; i < mainActor.TargetGroup.Count; i++)
                {
                    // An actor is skipped when it already has a group whose first entry is the
                    // main actor, so repeated ticks leave such actors and their paths alone.
                    if (!mainActor.TargetGroup[i].HasTargetGroup ||
                        mainActor.TargetGroup[i].TargetGroup[0] != mainActor)
                    {
                        // An existing group is emptied first, so the main actor becomes its only
                        // target.
                        if (mainActor.TargetGroup[i].TargetGroup != null)
                        {
                            mainActor.TargetGroup[i].TargetGroup.Clear();
                        }
                        else
                        {
                            mainActor.TargetGroup[i].TargetGroup = new PhoenixTargetGroup(mainActor.TargetGroup[i]);
                        }

                        mainActor.TargetGroup[i].ClearPathToFollow();
                        mainActor.TargetGroup[i].TargetGroup.Add(mainActor);
                    }
                }

                // The node succeeds whenever there is at least one target, even if every target
                // was skipped.
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
