/*
 * Node that tries children in order until one succeeds or is still running, then resumes that
 * running child directly on the next tick; its index is kept per context.
 */
namespace DalviVan.BehaviorTree
{
    public class Selector : BehaviorNode
    {
        public class ContextData : BehaviorContextData
        {
            public int LastRunningNodeIndex = -1;
        }

        public Selector()
        {
            MaximumChildrenCount = int.MaxValue;
        }

        protected override BehaviorStatus OnTick()
        {
            ContextData contextData = GetContextData<ContextData>();

            int nodeIndex = 0;
            // Resuming skips earlier children. If the remembered child is no longer Running, as
            // after Interrupt stored Failure, the selector fails without trying others, and Tick's
            // OnEnd call clears the index.
            if(contextData.LastRunningNodeIndex >= 0 && contextData.LastRunningNodeIndex < Children.Count)
            {
                nodeIndex = contextData.LastRunningNodeIndex;
                if (Children[nodeIndex].Status != BehaviorStatus.Running)
                {
                    return BehaviorStatus.Failure;
                }
            }
         
            contextData.LastRunningNodeIndex = -1;
            
            for (int i = nodeIndex; i < Children.Count; i++)
            {
                // Example with three children: child 0 fails, child 1 returns Running, so index 1
                // is saved and the next tick starts at child 1.
                BehaviorStatus status = Children[i].Tick();
                if (status == BehaviorStatus.Success)
                {
                    return BehaviorStatus.Success;
                }
                else if(status == BehaviorStatus.Running)
                {
                    contextData.LastRunningNodeIndex = i;
                    return BehaviorStatus.Running;
                }
            }

            return BehaviorStatus.Failure;
        }

        /// <summary>
        /// Tick calls this on Success or Failure, as does Interrupt, so the next run starts at
        /// child 0.
        /// </summary>
        protected override void OnEnd()
        {
            ContextData contextData = GetContextData<ContextData>();
            base.OnEnd();
            contextData.LastRunningNodeIndex = -1;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
    }
}
