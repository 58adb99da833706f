/*
 * Behavior-tree action that copies its actor's targets to every actor found by the inherited
 * FindTargets, replacing whatever those actors were targeting.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;
    using UnityEngine;

    /// <summary>
    /// This action sends one target to other actors target groups.
    /// </summary>
    public class SendTargetToTargets : FindTargetForTargets
    {

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor mainActor = BehaviorTree.BTContext.Actor as PhoenixActor;

            PhoenixTargetGroup actors = FindTargets(mainActor);

            // The node fails when no actors are found or the main actor has no targets, and found
            // actors then keep their own groups.
            if (actors != null && mainActor.TargetGroup.Count > 0)
            {
                for (int i = 0; i < actors.Count; i++)
                {
                    // An existing group is cleared rather than replaced, actors without one get a
                    // new group, and then all of the main actor's targets are added in order.
                    if (actors[i].HasTargetGroup)
                    {
                        actors[i].TargetGroup.Clear();
                    }
                    else
                    {
                        actors[i].TargetGroup = new PhoenixTargetGroup(actors[i]);
                    }

                    for (int j = 0; j < mainActor.TargetGroup.Count; j++)
                    {
                        actors[i].TargetGroup.Add(mainActor.TargetGroup[j]);
                    }
                }

                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }


        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }

        /// <summary>
        /// Reuses FindTarget's context data unchanged; CreateContextData returns this type.
        /// </summary>
        public class ContextData : FindTarget.ContextData { }
    }
}
