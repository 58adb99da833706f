/*
 * Node that stores Value under VariableName in the current local variables, replacing whatever
 * type was there; it never adds a name, failing when the name is empty or absent.
 */
namespace DalviVan.BehaviorTree
{
    public class SetFloat : BehaviorNode
    {
        [ShowPropertyInInspector]
        public string VariableName { get; set; }

        [ShowPropertyInInspector]
        public float Value { get; set; }

        protected override BehaviorStatus OnTick()
        {
            if (string.IsNullOrEmpty(VariableName))
            {
                return BehaviorStatus.Failure;
            }
            if (!BehaviorTree.LocalVariables.ContainsKey(VariableName))
            {
                return BehaviorStatus.Failure;
            }
            BehaviorTree.LocalVariables[VariableName] = Value;
            
            return BehaviorStatus.Success;
        }
    }
}
