/*
 * Owns a node graph, Root plus NotAttachedNodes, and runs it against a stack of BehaviorContext
 * objects. Tick and InvokeEvent push the caller's context, run nodes, then pop it, and every node
 * finds its state through BTContext, the top of the stack. Events map an int hash of a name to a
 * multicast delegate that nodes such as EventRoot register into. Local variables live as a
 * template on the tree, copied into a context when pushed. Loading deserializes JSON or BSON with
 * type names, then links the tree, restores Parent links and initializes nodes.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using DalviVan.GameFramework;

namespace DalviVan.BehaviorTree
{
    public class BehaviorTree
    {
        [JsonIgnore]
        public GameBase Game { get; set; }
        /// <summary>
        /// Null whenever no context is pushed, as during loading and initialization; nodes then
        /// read None status and get no context data.
        /// </summary>
        [JsonIgnore]
        public BehaviorContext BTContext { get { return GetTopContext(); } }
        private List<BehaviorContext> m_contextStack = new List<BehaviorContext>();

        public delegate BehaviorStatus EventDelegate();
        public delegate void RefreshEditorDelegate();

        /// <summary>
        /// Nodes kept with the tree outside Root; they are linked, initialized and uninitialized
        /// like Root's subtree, and Tick does not reach them from Root, though an EventRoot among
        /// them can still run through events.
        /// </summary>
        public List<BehaviorNode> NotAttachedNodes { get; set; }
        public BehaviorNode Root { get; set; }
        

        public static event RefreshEditorDelegate RefreshEditor;

        /// <summary>
        /// Keyed by hash only, so two event names with equal hashes share one delegate; values are
        /// cast to EventDelegate on use.
        /// </summary>
        private Dictionary<int, System.Delegate> m_events = new Dictionary<int, System.Delegate>();

        /// <summary>
        /// Template variables; each pushed context gets its own copy, so changes made while a
        /// context is active land in the copy, not here.
        /// </summary>
        private Dictionary<string, object> m_localVariables = new Dictionary<string, object>();
        /// <summary>
        /// Reads the top context's dictionary when one is pushed, otherwise the template.
        /// </summary>
        public Dictionary<string, object> LocalVariables
        {
            get
            {
                if(BTContext != null)
                {
                    return BTContext.LocalVariables;
                }
                return m_localVariables;
            }
        }

        public BehaviorTree()
        {
            NotAttachedNodes = new List<BehaviorNode>();
            Root = new RootBehaviorNode();
        }

        public BehaviorTree(GameBase game)
        {
            Game = game;
            NotAttachedNodes = new List<BehaviorNode>();
            Root = new RootBehaviorNode();
        }

        public static void InvokeRefreshEditor()
        {
            if (RefreshEditor == null)
            {
                return;
            }
            RefreshEditor();
        }

        /// <summary>
        /// The context stays pushed for the whole root tick, so events invoked by nodes push on top
        /// of it and pop back to it.
        /// </summary>
        public BehaviorStatus Tick(BehaviorContext context)
        {
            PushContext(context);
            BehaviorStatus status = Root.Tick();
            PopContext();
            return status;
        }

        public BehaviorStatus InvokeEvent(BehaviorContext context, int eventNameHashCode)
        {
            PushContext(context);
            BehaviorStatus status = InvokeEvent(eventNameHashCode);
            PopContext();
            return status;
        }

        private BehaviorStatus InvokeEventByString(BehaviorContext context, string eventName)
        {
            PushContext(context);
            BehaviorStatus status = InvokeEventByString(eventName);
            PopContext();
            return status;
        }

        /// <summary>
        /// Hashes the name with string.GetHashCode, so it matches an int invocation only when that
        /// int came from the same hashing.
        /// </summary>
        public void RegisterToEventByString(string eventName, EventDelegate eventDelegate)
        {
            RegisterToEvent(eventName.GetHashCode(), eventDelegate);
        }

        public void UnRegisterFromEventByString(string eventName, EventDelegate eventDelegate)
        {
            UnRegisterFromEvent(eventName.GetHashCode(), eventDelegate);
        }

        public void RegisterToEvent(int eventNameHashCode, EventDelegate eventDelegate)
        {
            if(!m_events.ContainsKey(eventNameHashCode))
            {
                m_events.Add(eventNameHashCode, null);
            }
            // A new key starts at null, and null plus a delegate is that delegate; registering the
            // same delegate twice adds it twice, and it then runs twice per invocation.
            m_events[eventNameHashCode] = (EventDelegate)m_events[eventNameHashCode] + eventDelegate;
        }

        public void UnRegisterFromEvent(int eventNameHashCode, EventDelegate eventDelegate)
        {
            if (!m_events.ContainsKey(eventNameHashCode))
            {
                return;
            }
            // Removes the last matching registration; once none remain the key stays with null,
            // and invocation returns Failure.
            m_events[eventNameHashCode] = (EventDelegate)m_events[eventNameHashCode] - eventDelegate;
        }

        public void InitializeNodes()
        {
            PrepeareAfterLoad();
        }


        public static BehaviorTree LoadFromString(GameBase game, string json)
        {
            var settings = new JsonSerializerSettings();            
            // Auto type names let the JSON state which BehaviorNode subclass each node, Root
            // included, is.
            settings.TypeNameHandling = TypeNameHandling.Auto;
            BehaviorTree tree = JsonConvert.DeserializeObject<BehaviorTree>(json, settings);
            tree.Game = game;
            // Setup runs here because Parent and BehaviorTree links are not serialized.
            tree.PrepeareAfterLoad();
            return tree;
        }

        public static BehaviorTree LoadFromBytes(GameBase game, byte [] bson)
        {
            BehaviorTree tree = null;

            var serializer = new Newtonsoft.Json.JsonSerializer(); 
            serializer.TypeNameHandling = TypeNameHandling.Auto;            
            using (System.IO.Stream ms = new System.IO.MemoryStream(bson)) {
                using (BsonReader reader = new BsonReader(ms)) {
                    tree = serializer.Deserialize<BehaviorTree>(reader);
                    if (tree != null) {
                        tree.Game = game;
                        tree.PrepeareAfterLoad();
                    }
                    else {
                        // On failure the error is logged and null is returned without any setup.
                        PhoenixLog.LogError("Cannot deserialize behavior tree BSON.");
                    }
                }
            }
            return tree;
        }

        public static BehaviorTree LoadFromAssets(GameBase game, string bundleName, string path)
        {
            // The file under the ".json" extension is read as raw bytes and parsed as BSON; a null
            // or empty read returns null.
            byte[] bson = GameBase.FileSystem.ReadAllBytes(bundleName, path + ".json");
            if(bson != null && bson.Length > 0)
            {
                return LoadFromBytes(game, bson);
            }
            return null;
        }

        /// <summary>
        /// Calls Uninitialize on Root and each detached node with all their descendants; EventRoot
        /// nodes unregister their events here.
        /// </summary>
        public void Destoy()
        {
            UninitializeNode(Root);
            for (int i = 0; i < NotAttachedNodes.Count; i++)
            {
                UninitializeNode(NotAttachedNodes[i]);
            }
        }

        /// <summary>
        /// Works on the template only; the new name goes through FixLocalVariableName, so renaming
        /// onto a taken name yields a suffixed one.
        /// </summary>
        public void RenameLocalVariable(string oldName, string newName)
        {
            if (!m_localVariables.ContainsKey(oldName))
            {
                return;
            }
            var obj = m_localVariables[oldName];
            RemoveLocalVariable(oldName);
            m_localVariables.Add(FixLocalVariableName(newName), obj);
        }

        public void RemoveLocalVariable(string name)
        {
            if (!m_localVariables.ContainsKey(name))
            {
                return;
            }
            m_localVariables.Remove(name);
        }

        public void AddLocalVariable_Bool(string name, bool value, bool addIfOneExists)
        {            
            AddLocalVariable_Object(name, value, addIfOneExists);            
        }

        public void AddLocalVariable_Int(string name, int value, bool addIfOneExists)
        {            
            AddLocalVariable_Object(name, value, addIfOneExists);
        }

        /// <summary>
        /// Sets the variable under its own name, replacing a value already stored, so a cached
        /// tree reads the value given for this tick.
        /// </summary>
        public void AddLocalVariable_Int(string name, int value)
        {
            m_localVariables[name] = value;
            if (BTContext != null && BTContext.LocalVariables != null)
            {
                BTContext.LocalVariables[name] = value;
            }
        }

        public void AddLocalVariable_Float(string name, float value, bool addIfOneExists)
        {            
            AddLocalVariable_Object(name, value, addIfOneExists);
        }

        /// <summary>
        /// With addIfOneExists false an existing name is left alone; with true a duplicate is added
        /// under a suffixed name rather than replacing, so an existing "hp" gives "hp0".
        /// </summary>
        public void AddLocalVariable_Object(string name, object obj, bool addIfOneExists)
        {
            if (!addIfOneExists && m_localVariables.ContainsKey(name))
            {
                return;
            }
            string newVariableName = FixLocalVariableName(name);
            m_localVariables.Add(newVariableName, obj);
            // Both dictionaries grow by one, so their counts stay equal and PushContext does not
            // re-copy over the context's values.
            if (BTContext != null && BTContext.LocalVariables != null)
            {
                BTContext.LocalVariables.Add(newVariableName, obj);
            }
        }

        /// <summary>
        /// Reads the active dictionary with the indexer, so a missing name throws
        /// KeyNotFoundException; defaultValue applies only to a stored null.
        /// </summary>
        public int GetLocalVariableAsInt(string name, int defaultValue)
        {
            object obj = LocalVariables[name];
            if(obj == null)
            {
                return defaultValue;
            }
            // Float and double are truncated toward zero: 2.7 gives 2, -2.7 gives -2. Anything
            // else, such as a long read from JSON, goes through Convert.ToInt32, which throws
            // OverflowException outside the int range.
            if(obj.GetType() == typeof(float) || obj.GetType() == typeof(double))
            {
                return (int)System.Convert.ToDouble(obj);
            }
            else
            {
                return System.Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Same lookup rules as GetLocalVariableAsInt; an int is unboxed and widened, anything
        /// else, such as a double or long from JSON, goes through Convert.ToSingle.
        /// </summary>
        public float GetLocalVariableAsFloat(string name, float defaultValue)
        {
            object obj = LocalVariables[name];
            if (obj == null)
            {
                return defaultValue;
            }
            if (obj.GetType() == typeof(int))
            {
                return (int)obj;
            }
            else
            {
                return System.Convert.ToSingle(obj);
            }
        }

        /// <summary>
        /// A context whose variable count differs from the template's gets a fresh copy, losing its
        /// values; one with an equal count keeps its own values across pushes, even if its names
        /// differ.
        /// </summary>
        public void PushContext(BehaviorContext context)
        {
            if(context.LocalVariables.Count != m_localVariables.Count)
            {
                context.InitLocalVariables(m_localVariables);
            }
            m_contextStack.Add(context);
        }

        public void PopContext()
        {
            if (m_contextStack.Count <= 0)
            {
                return;
            }
            m_contextStack.RemoveAt(m_contextStack.Count - 1);
        }

        private BehaviorContext GetTopContext()
        {
            if (m_contextStack.Count <= 0)
            {
                return null;
            }
            return m_contextStack[m_contextStack.Count - 1];
        }


        private BehaviorStatus InvokeEventByString(string eventName)
        {
            return InvokeEvent(eventName.GetHashCode());
        }

        /// <summary>
        /// An unknown hash or no handlers gives Failure. With several handlers, all run in
        /// registration order and the last one's status is returned.
        /// </summary>
        private BehaviorStatus InvokeEvent(int eventNameHashCode)
        {
            if (!m_events.ContainsKey(eventNameHashCode))
            {
                return BehaviorStatus.Failure;
            }
            EventDelegate eventDelegate = (EventDelegate)m_events[eventNameHashCode];
            if (eventDelegate != null)
            {
                return eventDelegate();
            }
            return BehaviorStatus.Failure;
        }


        /// <summary>
        /// Returns the name unchanged if free in the active dictionary, otherwise appends the
        /// lowest free number from 0: with "hp" and "hp0" taken, "hp1" results.
        /// </summary>
        private string FixLocalVariableName(string name)
        {
            if(!LocalVariables.ContainsKey(name))
            {
                return name;
            }
            int attempt = 0;
            while(LocalVariables.ContainsKey(name + attempt))
            {
                attempt++;
            }
            return name + attempt;
        }

        /// <summary>
        /// The tree must be set before initializing, since EventRoot registers its event in
        /// OnInitialize only when it has a tree.
        /// </summary>
        private void PrepeareAfterLoad()
        {
            Root.BehaviorTree = this;
            FixParents(Root);
            InitializeNode(Root);

            for (int i = 0; i < NotAttachedNodes.Count; i++)
            {
                NotAttachedNodes[i].BehaviorTree = this;
                FixParents(NotAttachedNodes[i]);
                InitializeNode(NotAttachedNodes[i]);
            }
        }

        /// <summary>
        /// Restores Parent links, which are not serialized. The type test is exact, so a subclass
        /// of Reference is still descended into.
        /// </summary>
        private void FixParents(BehaviorNode node)
        {
            for (int i = 0; i < node.Children.Count; i++)
            {
                // We must not go further in this tree when facing the reference node!!!
                if(node.GetType() != typeof(Reference))
                {
                    node.Children[i].Parent = node;
                    FixParents(node.Children[i]);
                }
            }
        }

        /// <summary>
        /// Calls Initialize on the node before its children, stopping below an exact Reference node
        /// as FixParents does.
        /// </summary>
        private void InitializeNode(BehaviorNode node)
        {
            if(node == null)
            {
                return;
            }
            node.Initialize();
            for (int i = 0; i < node.Children.Count; i++)
            {
                // We must not go further in this tree when facing the reference node!!!
                if (node.GetType() != typeof(Reference))
                {
                    InitializeNode(node.Children[i]);
                }
            }
        }

        /// <summary>
        /// Unlike InitializeNode, this descends through Reference nodes too.
        /// </summary>
        private void UninitializeNode(BehaviorNode node)
        {
            if (node == null)
            {
                return;
            }
            node.Uninitialize();
            for (int i = 0; i < node.Children.Count; i++)
            {
                UninitializeNode(node.Children[i]);
            }
        }
    }
}
