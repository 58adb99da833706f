/*
 * Behavior-tree condition that succeeds once the player's PvP star count is at least
 * MinStarsToGet; with the default of 0 it always succeeds.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class PvPStars : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "PvP")]
        public int MinStarsToGet { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            if (game.Player.PvPManager.PvPStarCount >= MinStarsToGet)
            {
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
