namespace Phoenix
{
    using DalviVan.BehaviorTree;

    /// <summary>
    /// This action pushes current target group.
    /// </summary>
    public class PushTargetGroup : BehaviorNode
    {
        /// <summary>
        /// Saves the current target group so a later PopTargetGroup can restore it.
        /// </summary>
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            actor.PushTargetGroup();

            return BehaviorStatus.Success;
        }
    }
}
