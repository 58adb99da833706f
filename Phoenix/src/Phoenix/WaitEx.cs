/*
 * Waits a number of milliseconds of game fixed time, then succeeds. The duration comes from
 * WaitMiliseconds or from an integer custom property named by WaitVar. OnStart records the start
 * time in the per-context data, and OnTick returns Running until the elapsed time reaches the
 * duration.
 */
using DalviVan.BehaviorTree;
using DalviVan;

namespace Phoenix
{
    public partial class WaitEx : BehaviorNode
    {
        public enum WaitMode
        {
            Value,
            CustomVariable
        }

        public class ContextData : BehaviorContextData
        {
            /// <summary>
            /// Game fixed time, in milliseconds, at which the current wait began.
            /// </summary>
            public long StartTime = 0;
        }

        [ShowPropertyInInspector]
        public WaitMode Mode
        {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = WaitMode.Value)]
        public long WaitMiliseconds
        {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = WaitMode.CustomVariable)]
        public string WaitVar
        {
            get;
            set;
        }

        public WaitEx()
        {
            Mode = WaitMode.Value;
        }

        protected override BehaviorStatus OnStart()
        {
            ContextData data = GetContextData<ContextData>();
            data.StartTime = BehaviorTree.Game.Timer.FixedTimeInMiliseconds;

            return BehaviorStatus.Running;
        }

        protected override BehaviorStatus OnTick()
        {
            ContextData data = GetContextData<ContextData>();
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            long currTime = BehaviorTree.Game.Timer.FixedTimeInMiliseconds - data.StartTime;
            long waitTime = 0;
            if (Mode == WaitMode.Value)
            {
                waitTime = WaitMiliseconds;
            }
            else
            {
                // The duration is read again on every tick, so a change to the custom property
                // during the wait takes effect at once.
                waitTime = actor.ObjectData.CustomProperties.GetIntValue(WaitVar);
            }

            // For example, a 300 ms wait started at 1000 is still Running at 1250 (elapsed 250)
            // and returns Success at 1300. A wait of 0 or less succeeds on the first tick.
            if (currTime < waitTime)
            {
                return BehaviorStatus.Running;
            }

            return BehaviorStatus.Success;
        }
        /// <summary>
        /// Supplies the ContextData type that OnStart and OnTick fetch to share the start time.
        /// </summary>
        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
    }
}
