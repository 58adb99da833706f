/*
 * Behavior-tree condition that succeeds when the player has the chosen unit at or above
 * UnlockedLevel, which defaults to 1.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class IsUnitWithLvlUnlocked : BehaviorNode
    {
        [ShowPropertyInInspector(DataProviderType = typeof(UnitEntityDataProvider))]
        public int Unit { get; set; }
        [ShowPropertyInInspector]
        public int UnlockedLevel { get; set; }

        public IsUnitWithLvlUnlocked()
        {
            UnlockedLevel = 1;
        }

        protected override BehaviorStatus OnTick()
        {
            Player player = (BehaviorTree.Game as PhoenixGame).Player;
            UnlockEntity unitEntity = player.GetUnitEntityByDatabaseID(Unit);

            // A unit the player has no entry for fails, whatever level is asked.
            if(unitEntity == null)
            {
                return BehaviorStatus.Failure;
            }

            // The stored level is offset by one, so a stored 2 meets UnlockedLevel 3 but not 4.
            if(unitEntity.Level + 1 < UnlockedLevel)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
