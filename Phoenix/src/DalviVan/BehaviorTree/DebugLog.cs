/*
 * Leaf that writes DebugMessage through PhoenixLog when it is not empty and always succeeds, so it
 * never alters the flow of a sequence.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class DebugLog : BehaviorNode
	{
		[global::DalviVan.ShowPropertyInInspectorAttribute]
		public string DebugMessage
		{
			get;
			set;
		}

		public DebugLog()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			if (!string.IsNullOrEmpty(DebugMessage))
			{
				PhoenixLog.Log(DebugMessage);
			}
			return BehaviorStatus.Success;
		}
	}
}
