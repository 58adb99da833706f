/*
 * Behavior-tree condition that counts the player's map buildings of one entity at or above a
 * level. It succeeds as soon as that count reaches NeededAmount and stops scanning there.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class BuildingsWithLevels : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "Building conditions", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int BuildingEntity { get; set; }

        [ShowPropertyInInspector(Category = "Building conditions")]
        public int MinLevel { get; set; }

        [ShowPropertyInInspector(Category = "Building conditions")]
        public int NeededAmount { get; set; }

        protected override BehaviorStatus OnTick()
        {
            int amount = 0;
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            for (int i = 0; i < game.Player.Map.Buildings.Count; i++)
            {
                // BuildingLevel is compared after adding one, so MinLevel 3 counts buildings with
                // a stored level of 2 or more.
                if (game.Player.Map.Buildings[i].ID == BuildingEntity && game.Player.Map.Buildings[i].BuildingLevel + 1 >= MinLevel)
                {
                    amount++;
                }

                // The count is checked after each building, so with NeededAmount 0 any non-empty
                // map succeeds on the first pass, while an empty map fails whatever the target.
                if (amount >= NeededAmount)
                {
                    return BehaviorStatus.Success;
                }
            }
            
            return BehaviorStatus.Failure;
        }
    }
}
