/*
 * Base class for behavior tree nodes. A node holds its children, parent and owning tree, but its
 * run state (status and any subclass data) lives in the BehaviorContext on top of the tree's
 * stack, found by a per-instance id. Tick drives a subclass through OnStart, OnTick and OnEnd, and
 * the stored status decides on each call whether to start fresh or resume. AddChild and
 * RemoveChild keep Parent and BehaviorTree links consistent across a moved subtree. Outside a
 * pushed context, status reads give None and context data is null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DalviVan.GameFramework;

namespace DalviVan.BehaviorTree
{    
    public class BehaviorNode
    {
        /// <summary>
        /// Key of this node's data in each BehaviorContext; set once at construction.
        /// </summary>
        [JsonIgnore]
        public int ContexDataId { get { return m_contexDataId; } }
        /// <summary>
        /// Shared by all node instances and incremented per construction, so nodes get distinct ids
        /// in creation order.
        /// </summary>
        [JsonIgnore]
        private static int m_contexDataIdFactory;
        [JsonIgnore]
        private int m_contexDataId = -1;

        [JsonIgnore]
        public int MaximumChildrenCount { get; set; }
        [JsonIgnore]
        public bool IsRoot { get; set; }
        [JsonIgnore]
        private BehaviorTree m_behaviorTree;
        /// <summary>
        /// Setting it also sets the tree on every descendant through SetBehaviorTree.
        /// </summary>
        [JsonIgnore]
        public BehaviorTree BehaviorTree { get { return m_behaviorTree; } set { SetBehaviorTree(this, value); } }
        /// <summary>
        /// Not serialized; BehaviorTree.FixParents restores it after loading.
        /// </summary>
        [JsonIgnore]
        public BehaviorNode Parent { get; set; }
        public List<BehaviorNode> Children { get { return m_children; } }
        private List<BehaviorNode> m_children = new List<BehaviorNode>();

        /// <summary>
        /// Lives in the top context's data, not on the node: without a tree or pushed context,
        /// reads give None and writes are dropped.
        /// </summary>
        [JsonIgnore]
        public BehaviorStatus Status { get { return GetStatus(); } set { SetStatus(value); } }

        [JsonIgnore] private string m_profilerClassNameHelper_Start = "";
        private string m_profilerClassNameHelper_Tick = "";
        private string m_profilerClassNameHelper_End = "";


        public BehaviorNode()
        {
            MaximumChildrenCount = 0;
            m_contexDataId = m_contexDataIdFactory++;
        }

        /// <summary>
        /// A node whose Parent is not this is ignored. The removed node and its subtree lose their
        /// tree link, but Uninitialize is not called.
        /// </summary>
        public void RemoveChild(BehaviorNode node)
        {
            if(node.Parent != this)
            {
                return;
            }
            Children.Remove(node);
            node.Parent = null;
            node.BehaviorTree = null;
        }

        /// <summary>
        /// A node is first detached from its old parent, then linked with its subtree to this
        /// node's tree. Only the added node itself is initialized, and only when a tree is set.
        /// </summary>
        public void AddChild(BehaviorNode node)
        {
            if (node.Parent == this)
            {
                return;
            }
            if (node.Parent != null)
            {
                node.Parent.RemoveChild(node);
            }
            Children.Add(node);
            node.Parent = this;
            node.BehaviorTree = BehaviorTree;
            if (BehaviorTree != null)
            {
                node.Initialize();
            }
        }

        /// <summary>
        /// Fixed game time in milliseconds when a game is given; otherwise wall-clock milliseconds,
        /// since DateTime ticks are 100 ns, so 10,000,000 ticks give 1000.
        /// </summary>
        public static long GetCurrentTime(GameBase baseGame)
        {
            if (baseGame != null)
            {
                return baseGame.Timer.FixedTimeInMiliseconds;
            }
            else
            {
                return DateTime.Now.Ticks / 10000;
            }
        }

        /// <summary>
        /// Builds ".Start", ".Tick" and ".End" labels from the runtime type's full name, then
        /// returns OnInitialize's result.
        /// </summary>
        public bool Initialize()
        {
            m_profilerClassNameHelper_Start = GetType().ToString() + ".Start";
            m_profilerClassNameHelper_Tick = GetType().ToString() + ".Tick";
            m_profilerClassNameHelper_End = GetType().ToString() + ".End";
            return OnInitialize();
        }

        public void Uninitialize()
        {
            OnUninitialize();
        }

        /// <summary>
        /// Runs one step in the current context; with no tree or context it returns None without
        /// calling any hook.
        /// </summary>
        public BehaviorStatus Tick()
        {
            BehaviorContextData data = GetContextData();
            if(data == null)
            {
                return BehaviorStatus.None;
            }

            BehaviorStatus status = data.Status;            
            // A result finished on an earlier call is cleared, so a node that succeeded or failed
            // starts over from OnStart on its next tick.
            if(status == BehaviorStatus.Failure || status == BehaviorStatus.Success)
            {
                status = Status = BehaviorStatus.None;
            }

            // OnStart runs only for a node not already Running; a node left Running resumes
            // straight at OnTick.
            if(status == BehaviorStatus.None)
            {
                status = data.Status = OnStart();
            }

            // A start yielding anything but Running ends the step: that status is returned, None
            // is stored, and neither OnTick nor OnEnd runs.
            if (status != BehaviorStatus.Running)
            {
                data.Status = BehaviorStatus.None;
                return status;
            }

            // When OnStart returned Running, OnTick runs in the same call. A final Success or
            // Failure stays stored until the next tick clears it, so a parent such as Selector can
            // read it; Running is kept so the next call resumes.
            status = data.Status = OnTick();
            if(status == BehaviorStatus.Success || status == BehaviorStatus.Failure)
            {
                OnEnd();
            }

            return status;
        }

        /// <summary>
        /// Running children are interrupted first, depth-first; then this node is stored as Failure
        /// and OnEnd runs whether or not it was running. The stored Failure makes the next Tick
        /// restart through OnStart.
        /// </summary>
        public void Interrupt()
        {
            for(int i = 0; i < Children.Count; i++)
            {
                if(Children[i].Status == BehaviorStatus.Running)
                {
                    Children[i].Interrupt();                    
                }
            }
            Status = BehaviorStatus.Failure;
            OnEnd();
        }

        public T GetContextData<T>() where T : BehaviorContextData
        {
            return GetContextData() as T;
        }

        /// <summary>
        /// Data is created on first access per context through CreateContextData and stored under
        /// ContexDataId, so each context gets its own copy.
        /// </summary>
        public BehaviorContextData GetContextData()
        {
            if(BehaviorTree == null || BehaviorTree.BTContext == null)
            {
                return null;
            }
            BehaviorContextData data = BehaviorTree.BTContext.GetObject(ContexDataId);
            if(data == null)
            {
                data = CreateContextData();
                BehaviorTree.BTContext.SetObject(ContexDataId, data);
            }
            return data;
        }

        protected virtual BehaviorContextData CreateContextData()
        {
            return new BehaviorContextData();
        }

        protected virtual bool OnInitialize()
        {
            return true;
        }

        protected virtual void OnUninitialize()
        {            
        }

        /// <summary>
        /// The default start returns Running, so OnTick runs in the same Tick call.
        /// </summary>
        protected virtual BehaviorStatus OnStart()
        {
            return BehaviorStatus.Running;
        }

        protected virtual void OnEnd()
        {
        }

        protected virtual BehaviorStatus OnTick()
        {
            return BehaviorStatus.Success;
        }

        private static void SetBehaviorTree(BehaviorNode node, BehaviorTree behaviorTree)
        {
            node.m_behaviorTree = behaviorTree;
            for (int i = 0; i < node.Children.Count; i++)
            {
               SetBehaviorTree(node.Children[i], behaviorTree);
            }
        }

        private void SetStatus(BehaviorStatus value)
        {
            BehaviorContextData contextData = GetContextData();
            if (contextData == null)
            {
                return;
            }
            contextData.Status = value;
        }

        private BehaviorStatus GetStatus()
        {
            BehaviorContextData contextData = GetContextData();
            if (contextData == null)
            {
                return BehaviorStatus.None;
            }
            return contextData.Status;
        }
    }
}
