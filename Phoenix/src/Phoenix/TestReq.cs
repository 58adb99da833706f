/*
 * Behavior-tree condition that succeeds only while the game is present and in EditMode; a missing
 * game fails instead of being dereferenced.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;

    public class TestReq : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            if (game != null && game.GlobalGameState == PhoenixGame.GameState.EditMode)
            {
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
