/*
 * Behavior-tree condition that succeeds when the game scene holds a building of BuildingID,
 * counting only built buildings when OnlyBuiltBuildings is set.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class PlayerHasBuilding : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "Building data", DataProviderType = typeof(BuildingsDataProvider))]
        public int BuildingID { get; set; }

        [ShowPropertyInInspector(Category = "Building data")]
        public bool OnlyBuiltBuildings { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            // With the flag set, only HasBuildingBuilt is asked, so a building that HasBuilding
            // would count but HasBuildingBuilt does not then fails.
            if (OnlyBuiltBuildings)
            {
                if (game.Scene.HasBuildingBuilt(BuildingID))
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (game.Scene.HasBuilding(BuildingID))
            {
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
