/*
 * Decorator that ticks its single child once per own tick, Count times or without end, counting
 * passes in its context data.
 */
using System;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class Repeater : BehaviorNode
	{
		public class ContextData : global::DalviVan.BehaviorTree.BehaviorContextData
		{
			public int CurrentCounter;
		}

		[ShowPropertyInInspectorAttribute]
		public int Count
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public bool RepeatForever
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public bool EndOnFailure
		{
			get;
			set;
		}

		public Repeater()
		{
			base.MaximumChildrenCount = 1;
			Count = 1;
			RepeatForever = false;
			EndOnFailure = false;
		}

		protected override BehaviorStatus OnStart()
		{
			// The pass counter restarts each time the node starts.
			GetContextData<ContextData>().CurrentCounter = 0;
			return BehaviorStatus.Running;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			ContextData contextData = GetContextData<ContextData>();
			BehaviorStatus result = BehaviorStatus.Success;
			// Child Success and Running both count as a pass. Example with Count 3: the first
			// three ticks run the child and return Running, the fourth returns Success without
			// ticking it; Count 0 succeeds at once.
			if (contextData.CurrentCounter < Count || RepeatForever)
			{
				contextData.CurrentCounter++;
				BehaviorStatus behaviorStatus = base.Children[0].Tick();
				// With EndOnFailure a failed pass fails the repeater; otherwise failures are
				// ignored.
				if (EndOnFailure && behaviorStatus == BehaviorStatus.Failure)
				{
					result = BehaviorStatus.Failure;
				}
				else
				{
					result = BehaviorStatus.Running;
				}
			}
			return result;
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}
	}
}
