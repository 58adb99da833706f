/*
 * Behavior-tree action that removes the context actor's map building from the game by its unique
 * ID, and succeeds only when the game reports the removal.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;

    public class RemoveBuilding : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            // Actors that are not buildings fail here before their PlayerMapBuilding is read.
            if (game == null || actor.ActorType != PhoenixActorType.Building)
            {
                return BehaviorStatus.Failure;
            }

            if (!game.RemoveBuilding(actor.PlayerMapBuilding.UniqueID))
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
