/*
 * Node that invokes the tree event named by EventName in the current context and returns the
 * handlers' status, which is Failure when nothing is registered.
 */
namespace DalviVan.BehaviorTree
{
    public class TriggerEvent : BehaviorNode
    {
        string m_eventName = "CustomEvent";
        protected int m_eventNameHashCode = "CustomEvent".GetHashCode();

        [ShowPropertyInInspector]
        public string EventName
        {
            get
            {
                return m_eventName;
            }
            // Keeps the hash in step with the name; the field defaults already match for
            // "CustomEvent".
            set
            {
                m_eventName = value;
                m_eventNameHashCode = m_eventName.GetHashCode();
            }
        }

        protected override BehaviorStatus OnTick()
        {
            return BehaviorTree.InvokeEvent(BehaviorTree.BTContext, m_eventNameHashCode);
        }
    }
}
