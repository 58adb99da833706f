/*
 * Leaf condition that succeeds when a named bool local variable of the tree is true, or false when
 * Inverse is set; a blank name or missing variable fails.
 */
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class CheckBool : BehaviorNode
	{
		[ShowPropertyInInspectorAttribute]
		public string VariableName
		{
			get;
			set;
		}

		[ShowPropertyInInspectorAttribute]
		public bool Inverse
		{
			get;
			set;
		}

		public CheckBool()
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
			// A stored value that is not a bool makes this cast throw InvalidCastException.
			bool flag = (bool)base.BehaviorTree.LocalVariables[VariableName];
			if (Inverse)
			{
				flag = !flag;
			}
			if (!flag)
			{
				return BehaviorStatus.Failure;
			}
			return BehaviorStatus.Success;
		}
	}
}
