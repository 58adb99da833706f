/*
 * Composite that ticks its children in order, fails at the first failure and succeeds when all
 * succeed; an empty list succeeds. A child returning Running ends the pass and its index is saved
 * in context data, so the next tick resumes there instead of at the first child.
 */
namespace DalviVan.BehaviorTree
{
	public class Sequence : BehaviorNode
	{
		public class ContextData : global::DalviVan.BehaviorTree.BehaviorContextData
		{
			public int LastRunningNodeIndex = -1;
		}

		public Sequence()
		{
			base.MaximumChildrenCount = int.MaxValue;
		}

		protected override BehaviorStatus OnTick()
		{
			ContextData contextData = GetContextData<ContextData>();
			int num = 0;
			// Example: with A, B, C where A succeeded and B returned Running, the next tick starts
			// at B. If the remembered child is no longer Running by then, the whole sequence
			// fails.
			if (contextData.LastRunningNodeIndex >= 0 && contextData.LastRunningNodeIndex < base.Children.Count)
			{
				num = contextData.LastRunningNodeIndex;
				if (base.Children[num].Status != BehaviorStatus.Running)
				{
					return BehaviorStatus.Failure;
				}
			}
			contextData.LastRunningNodeIndex = -1;
			for (int i = num; i < base.Children.Count; i++)
			{
				BehaviorStatus behaviorStatus = base.Children[i].Tick();
				if (behaviorStatus == BehaviorStatus.Failure)
				{
					return BehaviorStatus.Failure;
				}
				if (behaviorStatus == BehaviorStatus.Running)
				{
					contextData.LastRunningNodeIndex = i;
					return BehaviorStatus.Running;
				}
			}
			return BehaviorStatus.Success;
		}

		protected override void OnEnd()
		{
			ContextData contextData = GetContextData<ContextData>();
			// Clearing the saved index makes the next run start at the first child.
			base.OnEnd();
			contextData.LastRunningNodeIndex = -1;
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}
	}
}
