/*
 * Decorator that runs one child and cuts it short when the tree raises its interrupt event,
 * identified by the hash of "__Interrupt_" plus InterruptEventName. OnInitialize and
 * OnUninitialize register and unregister OnInterruptEvent with the tree. The event only raises a
 * flag in the node's context data; OnStart clears it, and the next tick that finds the child still
 * Running returns Success or Failure per ReturnSuccess and interrupts the child.
 */
using System;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class Interrupt : BehaviorNode
	{
		public class ContextData : global::DalviVan.BehaviorTree.BehaviorContextData
		{
			public bool Interupt;
		}

		private string m_interruptEventName = "Global";

		private string m_interruptEventFullName = "__Interrupt_Global";

		/// <summary>
		/// Matches the default name, so the node listens to the Global event without the setter
		/// ever running.
		/// </summary>
		private int m_interruptEventFullNameHashCode = "__Interrupt_Global".GetHashCode();

		[global::DalviVan.ShowPropertyInInspectorAttribute]
		public string InterruptEventName
		{
			get
			{
				return m_interruptEventName;
			}
			// Renaming moves the registration to the new hash, so the old event no longer reaches
			// this node.
			set
			{
				if (base.BehaviorTree != null)
				{
					base.BehaviorTree.UnRegisterFromEvent(m_interruptEventFullNameHashCode, OnInterruptEvent);
				}
				m_interruptEventName = value;
				m_interruptEventFullName = "__Interrupt_" + value;
				m_interruptEventFullNameHashCode = m_interruptEventFullName.GetHashCode();
				if (base.BehaviorTree != null)
				{
					base.BehaviorTree.RegisterToEvent(m_interruptEventFullNameHashCode, OnInterruptEvent);
				}
			}
		}

		[global::DalviVan.ShowPropertyInInspectorAttribute]
		public bool ReturnSuccess
		{
			get;
			set;
		}

		public Interrupt()
		{
			base.MaximumChildrenCount = 1;
		}

		protected override bool OnInitialize()
		{
			base.BehaviorTree.RegisterToEvent(m_interruptEventFullNameHashCode, OnInterruptEvent);
			return true;
		}

		protected override void OnUninitialize()
		{
			base.BehaviorTree.UnRegisterFromEvent(m_interruptEventFullNameHashCode, OnInterruptEvent);
		}

		protected override BehaviorStatus OnStart()
		{
			GetContextData<ContextData>().Interupt = false;
			return BehaviorStatus.Running;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			// The child is ticked first, so it still runs on the tick the flag is seen; a child
			// that finishes on that tick keeps its own result and the flag is ignored.
			BehaviorStatus behaviorStatus = base.Children[0].Tick();
			ContextData contextData = GetContextData<ContextData>();
			if (behaviorStatus == BehaviorStatus.Running && contextData.Interupt)
			{
				behaviorStatus = GetEntryStatus();
				base.Children[0].Interrupt();
			}
			return behaviorStatus;
		}

		private BehaviorStatus GetEntryStatus()
		{
			return (!ReturnSuccess) ? BehaviorStatus.Failure : BehaviorStatus.Success;
		}

		protected override void OnEnd()
		{
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}

		/// <summary>
		/// Without context data it logs an error and returns Failure, leaving nothing flagged.
		/// </summary>
		private BehaviorStatus OnInterruptEvent()
		{
			ContextData contextData = GetContextData<ContextData>();
			if (contextData != null)
			{
				contextData.Interupt = true;
				return BehaviorStatus.Success;
			}
			PhoenixLog.LogError("No context data in interrupt node!");
			return BehaviorStatus.Failure;
		}
	}
}
