/*
 * Behavior node that succeeds once the tutorial engine reports a tutorial object with the
 * configured id. OnStart resets the status to Running and each OnTick polls the engine; after the
 * object is seen, the status stays Success without further checks.
 */
using DalviVan.BehaviorTree;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
    public class TutorialWaitForObject : BehaviorNode
    {

        BehaviorStatus m_status;

        [ShowPropertyInInspector]
        public string TutorialObjectId { get; set; }


        protected override BehaviorStatus OnStart()
        {
            m_status = BehaviorStatus.Running;
            return m_status;
        }

        protected override BehaviorStatus OnTick()
        {
            if (TutorialEngine.Instance.HasTutorialObject(TutorialObjectId))
                m_status = BehaviorStatus.Success;            
            return m_status;
        }

        public static TutorialWaitForObject Create(Dictionary<string, string> arguments)
        {
            if (arguments == null || arguments.Count == 0)
            {
                PhoenixLog.LogError("Invalid number of arguments for TutorialWaitForObject");
                return null;
            }
            TutorialWaitForObject node = new TutorialWaitForObject();
            // Only the Id key is read, and its absence throws.
            node.TutorialObjectId = arguments["Id"];

            return node;
        }
    }
}
