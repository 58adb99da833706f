/*
 * Behavior-tree condition that succeeds only while the game's global state is EditMode and fails
 * in every other state.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;

    public class IsInEditMode : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            if (game.GlobalGameState != PhoenixGame.GameState.EditMode)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
