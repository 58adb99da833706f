/*
 * Behavior-tree action that removes its own actor from the game scene and succeeds, or logs an
 * error and fails when the context holds no PhoenixActor.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;

    public class KillYourself : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                PhoenixLog.LogError("Behaviour does not have Actor!");
                return BehaviorStatus.Failure;
            }

            game.Scene.DestroyActor(actor);
            return BehaviorStatus.Success;
        }
    }
}
