/*
 * Per-context node state; Status starts at None, which BehaviorNode.Tick treats as not started.
 */
namespace DalviVan.BehaviorTree
{    
    public class BehaviorContextData
    {
        public BehaviorStatus Status { get; set; }


        public BehaviorContextData()
        {
            Status = BehaviorStatus.None;
        }
    }
}
