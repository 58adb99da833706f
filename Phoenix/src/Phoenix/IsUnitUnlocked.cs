/*
 * A behavior-tree condition that succeeds when the ticking actor's player has the unit set in Unit
 * unlocked, and fails when there is no actor or no unit entity for that id.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class IsUnitUnlocked : BehaviorNode
    {
        [ShowPropertyInInspector(DataProviderType = typeof(UnitEntityDataProvider))]
        public int Unit { get; set; }
        /// <summary>
        /// A negative Level marks the unit as still locked; 0 and above counts as unlocked.
        /// </summary>
        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if(actor == null)
            {
                return BehaviorStatus.Failure;
            }

            // The lookup goes through the actor's own player, not the game's player.
            var unitEntity = actor.Player.GetUnitEntityByDatabaseID(Unit);
            if(unitEntity == null || unitEntity.Level < 0)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
