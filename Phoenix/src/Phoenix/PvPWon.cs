/*
 * Behavior-tree condition that succeeds once the player's PvP win count reaches MinWinCount; with
 * the default of 0 it always succeeds.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class PvPWon : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "PvP")]
        public int MinWinCount { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            if (game.Player.PvPManager.PvPWon >= MinWinCount )
            {
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
