/*
 * Behavior node that stays Running until WaitSeconds of unscaled time have passed since OnStart,
 * then succeeds. The start time is kept in a ContextData object supplied through CreateContextData
 * and fetched with GetContextData rather than in a field on the node.
 */
using Phoenix;
using System.Collections.Generic;
using UnityEngine;


namespace DalviVan.BehaviorTree {
    public class TutorialWaitForSeconds : BehaviorNode
    {
        [ShowPropertyInInspector]
        public float WaitSeconds { get; set; }
        private TutorialWaitForSeconds()
        {
        }

        public class ContextData: BehaviorContextData
        {
            public float StartTime = 0f;
        }

        protected override BehaviorStatus OnStart()
        {
            ContextData contextData = base.GetContextData<ContextData>();
            contextData.StartTime = Time.unscaledTime;

            return BehaviorStatus.Running;
        }
        protected override BehaviorStatus OnTick()
        {
            ContextData contextData = base.GetContextData<ContextData>();

            // Unscaled time is not slowed by Time.timeScale; with WaitSeconds 2 and a start at
            // 10.0, ticks before 12.0 return Running and any tick from 12.0 on returns Success.
            if (Time.unscaledTime - contextData.StartTime < this.WaitSeconds)
                return BehaviorStatus.Running;
            else
                return BehaviorStatus.Success;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
        public static TutorialWaitForSeconds Create(Dictionary<string, string> args)
        {
            if (args == null || args.Count == 0)
            {
                PhoenixLog.LogError("Invalid number of arguments for TutorialWaitForSeconds");
                return null;
            }

            TutorialWaitForSeconds node = new TutorialWaitForSeconds();
            // Requires a Time key with a float value; a missing key or unparsable text throws.
            node.WaitSeconds = float.Parse(args["Time"]);
            return node;
        }
    }
}
