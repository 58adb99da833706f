/*
 * Node that embeds another behavior tree asset as its only child. At initialization it loads the
 * tree named by BehaviorTreePath, takes the first child of that tree's root and rebinds it to this
 * node's tree; each tick forwards to that child. BehaviorTreeRef only stores a TextAsset and plays
 * no part in loading here.
 */
using System;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
	public class Reference : BehaviorNode
	{
		/// <summary>
		/// Serialized location of the tree to embed, while the TextAsset field next to it is
		/// excluded from JSON.
		/// </summary>
		private AssetPath m_behaviorTreePath;

		[global::Newtonsoft.Json.JsonIgnore]
		private TextAsset m_behaviorTree;

		public AssetPath BehaviorTreePath
		{
			get
			{
				return m_behaviorTreePath;
			}
			set
			{
				m_behaviorTreePath = value;
			}
		}

		[ShowPropertyInInspectorAttribute]
		[global::Newtonsoft.Json.JsonIgnore]
		public TextAsset BehaviorTreeRef
		{
			get
			{
				return m_behaviorTree;
			}
			set
			{
				SetBehaviorTree(value);
			}
		}

		public Reference()
		{
			base.MaximumChildrenCount = 1;
		}

		protected override bool OnInitialize()
		{
			RecreateSubTree();
			return true;
		}

		protected override BehaviorStatus OnTick()
		{
			if (base.Children.Count <= 0)
			{
				return BehaviorStatus.Failure;
			}
			return base.Children[0].Tick();
		}

		private void SetBehaviorTree(TextAsset ta)
		{
			m_behaviorTree = ta;
		}

		private void RecreateSubTree()
		{
			// Children are cleared first, so any early return leaves the node childless and its
			// ticks fail.
			base.Children.Clear();
			if (BehaviorTreePath == null)
			{
				return;
			}
			if (base.BehaviorTree == null)
			{
				return;
			}
			BehaviorTree behaviorTree = global::DalviVan.BehaviorTree.BehaviorTree.LoadFromAssets(base.BehaviorTree.Game, BehaviorTreePath.BundleName, BehaviorTreePath.Path);
			if (behaviorTree == null)
			{
				return;
			}
			if (behaviorTree.Root.Children.Count == 0)
			{
				return;
			}
			BehaviorNode behaviorNode = behaviorTree.Root.Children[0];
			// The grafted node is detached from the loaded root and pointed at this node's tree
			// before AddChild, so it belongs to this tree rather than the loaded one.
			behaviorNode.Parent = null;
			behaviorNode.BehaviorTree = base.BehaviorTree;
			AddChild(behaviorNode);
			global::DalviVan.BehaviorTree.BehaviorTree.InvokeRefreshEditor();
		}
	}
}
