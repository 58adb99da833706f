/*
 * Node that sets, increments or decrements an existing local variable in the active dictionary as
 * Operation chooses; an empty or unknown name gives Failure, otherwise Success.
 */
namespace DalviVan.BehaviorTree
{
    /// <summary>
    /// Increment and decrement convert the stored value to int, so a number loaded from JSON or
    /// BSON (boxed as long or double) is counted too.
    /// </summary>
    public class SetInt : BehaviorNode
    {
        public enum Op { SetValue, IncrementValue, DecrementValue }

        [ShowPropertyInInspector]
        public string VariableName { get; set; }

        [ShowPropertyInInspector(ToggleProperty = "Operation", TogglePropertyValue = Op.SetValue)]
        public int Value { get; set; }

        [ShowPropertyInInspector]
        public Op Operation { get; set; }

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
            // Value is used only by SetValue; the other operations ignore it and step by one.
            if(Operation == Op.SetValue)
            {
                BehaviorTree.LocalVariables[VariableName] = Value;
            }
            else if(Operation == Op.IncrementValue)
            {
                // Example: a stored 4 becomes 5. Convert.ToInt32 rounds a double to the nearest
                // even integer on ties, so a stored 2.5 becomes 2 and then 3.
                BehaviorTree.LocalVariables[VariableName] = System.Convert.ToInt32(BehaviorTree.LocalVariables[VariableName]) + 1;
            }
            else
            {
                BehaviorTree.LocalVariables[VariableName] = System.Convert.ToInt32(BehaviorTree.LocalVariables[VariableName]) - 1;
            }
            return BehaviorStatus.Success;
        }
    }
}
