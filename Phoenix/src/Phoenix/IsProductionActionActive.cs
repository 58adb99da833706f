/*
 * Behavior-tree condition that succeeds only for a building actor whose map building is currently
 * doing the PRODUCTION action.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;

    public class IsProductionActionActive : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (actor == null)
            {
                return BehaviorStatus.Failure;
            }

            // PlayerMapBuilding is read only after this check, so actors of other types never
            // reach it.
            if (actor.ActorType != PhoenixActorType.Building)
            {
                return BehaviorStatus.Failure;
            }

            if (actor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.PRODUCTION)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
