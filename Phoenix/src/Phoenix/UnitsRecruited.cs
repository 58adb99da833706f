/*
 * Behavior-tree condition that succeeds when the player's army holds at least MinAmount units of
 * UnitEntity.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    public class UnitsRecruited : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "Army Data", DataProviderType = typeof(UnitEntityDataProvider))]
        public int UnitEntity { get; set; }

        [ShowPropertyInInspector(Category = "Army Data")]
        public int MinAmount { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            if(game == null)
            {
                return BehaviorStatus.Failure;
            }

            ArmyData playerArmyData = game.Player.Army.GetArmyDataByUnitEntity(UnitEntity);
            // A unit with no army entry fails even when MinAmount is 0, while an entry with 5
            // units meets MinAmount 5.
            if(playerArmyData == null)
            {
                return BehaviorStatus.Failure;
            }

            if(playerArmyData.Amount >= MinAmount)
            {
                return BehaviorStatus.Success;
            }
            return BehaviorStatus.Failure;
        }
    }
}
