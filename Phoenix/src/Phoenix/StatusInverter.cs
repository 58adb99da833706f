/*
 * Behavior-tree decorator that ticks only its first child, returns To when the child's status
 * equals From and passes any other status through; with no children it returns Failure.
 */
using UnityEngine;
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class StatusInverter : BehaviorNode
    {
		[ShowPropertyInInspector]
		public BehaviorStatus From { get; set; }
		[ShowPropertyInInspector]
		public BehaviorStatus To { get; set; }

		protected override BehaviorStatus OnTick ()
		{
			if (Children.Count > 0) {
				BehaviorStatus status = Children[0].Tick();
				if (status == this.From) {
					return this.To;
				}
				else {
					return status;
				}
			}
			return BehaviorStatus.Failure;

		}
    }
}
