/*
 * Node that fires the tree event "__Interrupt_" plus InterruptEventName in the current context,
 * ignores the handlers' result, and returns Success or Failure as ReturnSuccess says.
 */
namespace DalviVan.BehaviorTree
{
    public class PerformInterrupt : BehaviorNode
    {

        [ShowPropertyInInspector]
        public string InterruptEventName
        {
            get
            {
                return m_interruptEventName;
            }
            // The full name and hash are recomputed together; setting "Door" makes the event
            // "__Interrupt_Door". The field defaults match for "Global".
            set
            {
                m_interruptEventName = value;
                m_interruptEventFullName = "__Interrupt_" + value;
                m_interruptEventFullNameHashCode = m_interruptEventFullName.GetHashCode();
            }
        }
        string m_interruptEventName = "Global";
        string m_interruptEventFullName = "__Interrupt_Global";
        int m_interruptEventFullNameHashCode = "__Interrupt_Global".GetHashCode();

        [ShowPropertyInInspector]
        public bool ReturnSuccess { get; set; }

        protected override BehaviorStatus OnTick()
        {
            BehaviorTree.InvokeEvent(BehaviorTree.BTContext, m_interruptEventFullNameHashCode);
            return ReturnSuccess ? BehaviorStatus.Success : BehaviorStatus.Failure;
        }
    }
}
