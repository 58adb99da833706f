/*
 * Leaf condition comparing a named int local variable with Value; its Op enum also serves
 * CheckFloat.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class CheckInt : BehaviorNode
	{
		/// <summary>
		/// Each member reads as "variable compared with Value": equal, greater, less,
		/// greater-or-equal, less-or-equal.
		/// </summary>
		public enum Op
		{
			Equal,
			Greater,
			Less,
			GEqual,
			LEqual
		}

		[ShowPropertyInInspectorAttribute]
		public string VariableName
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public int Value
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public Op Operation
		{
			get;
			set;
		}

		public CheckInt()
		{
		}

		/// <summary>
		/// Fails on a blank name, a missing variable or an unrecognised Op. Each case returns
		/// Failure when the opposite comparison holds; e.g. with Value 5 and GEqual, 5 and 6
		/// succeed and 4 fails.
		/// </summary>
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
			int localVariableAsInt = base.BehaviorTree.GetLocalVariableAsInt(VariableName, 0);
			switch (Operation)
			{
			case Op.Equal:
				if (localVariableAsInt != Value)
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case Op.Greater:
				if (localVariableAsInt <= Value)
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case Op.Less:
				if (localVariableAsInt >= Value)
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case Op.GEqual:
				if (localVariableAsInt < Value)
				{
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			case Op.LEqual:
				if (localVariableAsInt > Value)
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
