/*
 * Behavior-tree condition that succeeds once the player's PvP games played, counted as wins plus
 * losses, reach MinPlayCount.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class PvPPlayed : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "PvP")]
        public int MinPlayCount { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            // For example, 3 wins and 2 losses give 5 and meet MinPlayCount 5; the default of 0
            // always succeeds.
            if (game.Player.PvPManager.PvPWon + game.Player.PvPManager.PvPLost >= MinPlayCount)
            {
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
