/*
 * Leaf condition that compares a named float local variable with Value using the comparison in
 * Operation, reusing CheckInt's Op enum. A blank name, a missing variable or an Op value outside
 * the five cases fails rather than comparing.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class CheckFloat : BehaviorNode
	{
		[ShowPropertyInInspectorAttribute]
		public string VariableName
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public float Value
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public CheckInt.Op Operation
		{
			get;
			set;
		}

		public CheckFloat()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			if (string.IsNullOrEmpty(VariableName))
			{
				return BehaviorStatus.Failure;
			}
			if (!base.BehaviorTree.LocalVariables.ContainsKey(VariableName))
			{
				return BehaviorStatus.Failure;
			}
			float localVariableAsFloat = base.BehaviorTree.GetLocalVariableAsFloat(VariableName, 0f);
			switch (Operation)
			{
			// Equal is an exact float comparison. Each case fails unless its comparison holds, so
			// a NaN variable fails all five.
			case CheckInt.Op.Equal:
				if (localVariableAsFloat != Value)
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			// Example: Value 2.5 with the variable at 3 succeeds for Greater and GEqual and fails
			// for Less, LEqual and Equal.
			case CheckInt.Op.Greater:
				if (!(localVariableAsFloat > Value))
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case CheckInt.Op.Less:
				if (!(localVariableAsFloat < Value))
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case CheckInt.Op.GEqual:
				if (!(localVariableAsFloat >= Value))
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case CheckInt.Op.LEqual:
				if (!(localVariableAsFloat <= Value))
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			default:
				return BehaviorStatus.Failure;
			}
		}
	}
}
