/*
 * Node that succeeds once more than IntervalTime milliseconds of fixed game time have passed since
 * its last success, failing on ticks in between; the last success time is per context.
 */
namespace DalviVan.BehaviorTree
{
    public class Interval : BehaviorNode
    {
        public class ContextData : BehaviorContextData
        {
            public long LastUpdateTime;
            public bool FirstSkipped;
        }

      
        [ShowPropertyInInspector]
        public long IntervalTime { get; set; }

        [ShowPropertyInInspector]
        public bool SkipFirst { get; set; }


        public Interval()
        {
            SkipFirst = false;
        }

        /// <summary>
        /// With SkipFirst, the first start in a context stamps the current time, so the first
        /// success waits a full interval instead of coming at once from a stamp of 0.
        /// </summary>
        protected override BehaviorStatus OnStart()
        {
            ContextData contextData = GetContextData<ContextData>();
            if (SkipFirst && !contextData.FirstSkipped)
            {
                contextData.FirstSkipped = true;
                contextData.LastUpdateTime = BehaviorTree.Game.Timer.FixedTimeInMiliseconds;
            }
            return base.OnStart();
        }

        protected override BehaviorStatus OnTick()
        {            
            ContextData contextData = GetContextData<ContextData>();
            uint currentTime = BehaviorTree.Game.Timer.FixedTimeInMiliseconds;
            // Example: IntervalTime 500, last success at 1000; at 1500 the gap of 500 is not above
            // 500, so Failure; at 1600 it is 600, so Success and the stamp moves to 1600.
            if (currentTime - contextData.LastUpdateTime > IntervalTime)
            {
                contextData.LastUpdateTime = currentTime;
                return BehaviorStatus.Success;
            }
            return BehaviorStatus.Failure;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
    }
}
