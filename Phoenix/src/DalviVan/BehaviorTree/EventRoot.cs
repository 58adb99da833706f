/*
 * Root node that runs its single child when the tree invokes the event named by EventName. It
 * registers OnEvent under the name's hash in OnInitialize and on rename, and unregisters in
 * OnUninitialize; the child runs in whatever context the invoker pushed.
 */
namespace DalviVan.BehaviorTree
{
    // Necessary to tag as "Root" node.
    public class EventRoot : BehaviorNode
    {
        string m_eventName = "";
        int m_eventNameHashCode = "".GetHashCode();

        [ShowPropertyInInspector]
        public string EventName
        {
            get
            {
                return m_eventName;
            }
            // Unregisters under the old hash before attaching the new; with no tree yet, as during
            // deserialization, both steps are skipped and OnInitialize registers later.
            set
            {
                DettachFromEvent();
                m_eventName = value;
                m_eventNameHashCode = m_eventName.GetHashCode();
                AttachToEvent();
            }
        }

        public EventRoot()
        {
            MaximumChildrenCount = 1;
            IsRoot = true;
        }

        protected override bool OnInitialize()
        {
            AttachToEvent();
            return true;
        }

        protected override void OnUninitialize()
        {
            DettachFromEvent();
        }

        /// <summary>
        /// No child yields Failure, which the event invoker receives.
        /// </summary>
        protected override BehaviorStatus OnTick()
        {
            if(Children.Count <= 0)
            {
                return BehaviorStatus.Failure;
            }
            return Children[0].Tick();
        }

        private BehaviorStatus OnEvent()
        {
            return Tick();
        }

        private void ReattachToEvent()
        {
            DettachFromEvent();
            AttachToEvent();
        }

        private void AttachToEvent()
        {
            if(BehaviorTree != null && !string.IsNullOrEmpty(m_eventName))
            {
                BehaviorTree.RegisterToEvent(m_eventNameHashCode, OnEvent);
            }
        }

        /// <summary>
        /// A fresh OnEvent delegate equals the registered one because target and method match, so
        /// removal finds it; a null or empty name never registers.
        /// </summary>
        private void DettachFromEvent()
        {
            if (BehaviorTree != null && !string.IsNullOrEmpty(m_eventName))
            {
                BehaviorTree.UnRegisterFromEvent(m_eventNameHashCode, OnEvent);
            }
        }
    }
}
