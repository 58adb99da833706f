/*
 * Behavior-tree condition that succeeds once the player's solo manager reports a chosen solo task
 * or solo map mission as finished. Type decides which of the two IDs is checked.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class MissionFinished : BehaviorNode
    {
        /// <summary>
        /// The toggle settings show this ID in the inspector only when Type is SoloMap; SoloTaskId
        /// below is shown only when Type is SoloTask.
        /// </summary>
        [ShowPropertyInInspector(Category = "Mission data", ToggleProperty = "Type", TogglePropertyValue = SoloMapData.MissionType.SoloMap, DataProviderType = typeof(SoloMissionDataProvider))]
        public int SoloMapId { get; set; }
        [ShowPropertyInInspector(Category = "Mission data", ToggleProperty = "Type", TogglePropertyValue = SoloMapData.MissionType.SoloTask, DataProviderType = typeof(SoloTaskDataProvider))]
        public int SoloTaskId { get; set; }
        [ShowPropertyInInspector(Category = "Mission data")]
        public SoloMapData.MissionType Type { get; set; }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            if(game == null)
            {
                return BehaviorStatus.Failure;
            }

            if(Type == SoloMapData.MissionType.SoloTask && game.Player.SoloManager.WasTaskFinished(SoloTaskId))
            {
                return BehaviorStatus.Success;
            }
            else if (Type == SoloMapData.MissionType.SoloMap && game.Player.SoloManager.WasMissionFinished(SoloMapId))
            {
                return BehaviorStatus.Success;
            }
            
            // This is reached when the selected mission is unfinished or when Type is neither
            // SoloTask nor SoloMap.
            return BehaviorStatus.Failure;
        }
    }
}
