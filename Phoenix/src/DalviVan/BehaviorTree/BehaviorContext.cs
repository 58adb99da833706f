/*
 * Per-execution state for a behavior tree: node data keyed by node id, a copy of the tree's local
 * variables, and the actor. BehaviorTree pushes it around each Tick or event call, so one tree can
 * drive many actors.
 */
using System.Collections.Generic;

using DalviVan.Json;
using DalviVan.Actor;


namespace DalviVan.BehaviorTree
{    
    public class BehaviorContext
    {
        private Dictionary<int, BehaviorContextData> m_objects = new Dictionary<int, BehaviorContextData>(100);
        private Dictionary<string, object> m_localVariables = new Dictionary<string, object>();
        public Actor.Actor Actor { get; set; }


        public Dictionary<string, object> LocalVariables { get { return m_localVariables; } }


        /// <summary>
        /// A missing id is stored with a null entry and null is returned;
        /// BehaviorNode.GetContextData then creates the data and stores it.
        /// </summary>
        public BehaviorContextData GetObject(int id)
        {
            if(!m_objects.ContainsKey(id))
            {
                m_objects.Add(id, null);
                return null;
            }
            else
            {
                return m_objects[id];
            }
        }

        public void SetObject(int id, BehaviorContextData contextObject)
        {
            if(!m_objects.ContainsKey(id))
            {
                m_objects.Add(id, contextObject);
            }

            m_objects[id] = contextObject;
        }

        /// <summary>
        /// Builds a fresh dictionary from the entries, so a LocalVariables reference taken earlier
        /// keeps pointing at the old one.
        /// </summary>
        public void InitLocalVariables(Dictionary<string, object> localVariables)
        {
            m_localVariables = new Dictionary<string, object>(localVariables.Count);
            foreach (var pair in localVariables)
            {
                m_localVariables.Add(pair.Key, pair.Value);
            }
        }
    }
}
