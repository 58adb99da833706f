/*
 * Condition node that succeeds as soon as any actor in the acting unit's target group passes every
 * check inherited from UnitParamsBase within Range(). It fails when there is no target group or no
 * target passes.
 */
using System;
using Newtonsoft.Json;
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
	public class DoIHaveTargets : UnitParamsBase
	{
		public new class ContextData : UnitParamsBase.ContextData
		{
		}

		public DoIHaveTargets()
			: base()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			if (!myself.HasTargetGroup)
				return BehaviorStatus.Failure;

			float range = Range();

			for (int i = 0; i < myself.TargetGroup.Count; ++i)
				if (DoChecks(myself, myself.TargetGroup[i], range))
					return BehaviorStatus.Success;

			return BehaviorStatus.Failure;
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}

		bool DoChecks(PhoenixActor myself, PhoenixActor target, float range)
		{
			// The checks run left to right and stop at the first false, so CheckForClearShot runs
			// only for targets that passed all the others.
			return CheckState(myself, target) && CheckAllegiance(myself, target) && CheckType(target)
				&& CheckArchetype(target) && CheckRange(myself, target, range) && CheckForClearShot(myself);
		}
	}
}
