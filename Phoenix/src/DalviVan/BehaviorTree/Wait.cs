/*
 * Node that stays Running until WaitMiliseconds of fixed game time have passed since it started,
 * then succeeds; the start time is kept per context.
 */
namespace DalviVan.BehaviorTree
{
    public class Wait : BehaviorNode
    {
        public class ContextData : BehaviorContextData
        {
            public long StartTime;
        }

        [ShowPropertyInInspector]
        public long WaitMiliseconds { get; set; }

        protected override BehaviorStatus OnStart()
        {            
            GetContextData<ContextData>().StartTime = BehaviorTree.Game.Timer.FixedTimeInMiliseconds;
            return BehaviorStatus.Running;
        }
        
        protected override BehaviorStatus OnTick()
        {                        
            ContextData contextData = GetContextData<ContextData>();
            uint currentTime = BehaviorTree.Game.Timer.FixedTimeInMiliseconds;

            // OnStart returns Running, so this first runs in the same Tick. Example: start 1000,
            // wait 300: at 1200, 200 < 300, Running; at 1300, Success. A wait of 0 succeeds on the
            // first tick.
            if (currentTime - contextData.StartTime < WaitMiliseconds)
            {
                return BehaviorStatus.Running;
            }
            return BehaviorStatus.Success;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
    }
}
