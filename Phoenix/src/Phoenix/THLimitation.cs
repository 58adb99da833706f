/*
 * Behavior-tree condition that succeeds while the scene's count of building ID bid is below the
 * limit that entity beid sets for the current level of the first building matching the Archetype
 * flags. Both IDs are read from the tree's local variables.
 */
namespace Phoenix
{
    using System.Collections.Generic;
    using DalviVan;
    using DalviVan.BehaviorTree;

    public class THLimitation : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "Select TH archetype", DataProviderType = typeof(ArchetypeDataProvider), DataAsFlags = true)]
        public long Archetype { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            List<PhoenixActor> thList = new List<PhoenixActor>();

            game.Scene.GetBuildingsWithArchetype(Archetype, thList, true);


            if (thList == null || thList.Count < 1)
            {
                return BehaviorStatus.Failure;
            }

            // Only the first matching building is used when several match the archetype flags.
            PhoenixActor TH = thList[0];

            int bid = -1;
            object temp;
            BehaviorTree.LocalVariables.TryGetValue("bid", out temp);
            // Only a boxed int is accepted; a missing variable or one of another type leaves -1.
            if (temp != null && temp.GetType().Equals(typeof(int)))
            {
                bid = (int)temp;
            }

            int beid = -1;
            BehaviorTree.LocalVariables.TryGetValue("beid", out temp);
            if (temp != null && temp.GetType().Equals(typeof(int)))
            {
                beid = (int)temp;
            }

            BuildingEntityData buildingData = PhoenixGame.BuildingEntityManager.FindDataByID(beid);
            if (buildingData == null)
            {
                return BehaviorStatus.Failure;
            }

            // For example, THAmounts {1, 2, 4} with the first building at level 1 gives a limit of
            // 2, so one built succeeds and two fail.
            int amountCurrent = buildingData.THAmounts[TH.PlayerMapBuilding.BuildingLevel];

            int buildingCount = game.Scene.CountBuildings(bid);

            if (buildingCount < amountCurrent)
            {
                return BehaviorStatus.Success;
            }
            else
            {
                return BehaviorStatus.Failure;
            }
        }
    }
}
