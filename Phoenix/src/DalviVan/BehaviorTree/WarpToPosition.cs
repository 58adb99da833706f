/*
 * Node that moves the current context's Actor to WarpPosition and returns Success; it needs a
 * pushed context with an Actor set.
 */
using DalviVan.Json;

namespace DalviVan.BehaviorTree
{
    public class WarpToPosition : BehaviorNode
    {
        [Newtonsoft.Json.JsonConverter(typeof(JsonVector3Converter))]
        [ShowPropertyInInspector]
        public UnityEngine.Vector3 WarpPosition { get; set; }

        protected override BehaviorStatus OnTick()
        {
            BehaviorTree.BTContext.Actor.Position = WarpPosition;
            return BehaviorStatus.Success;
        }
    }
}
