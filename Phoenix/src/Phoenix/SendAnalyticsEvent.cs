/*
 * Behavior-tree node that sends its EventName to the game's analytics service when it starts,
 * skipping the send when no service is set or the name is empty.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class SendAnalyticsEvent : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "Analytics")]
        public string EventName { get; set; }
        protected override BehaviorStatus OnStart()
        {
            if (GameBase.Analytics != null && string.IsNullOrEmpty(EventName) == false)
            {
                GameBase.Analytics.SendEvent(EventName);
            }
            return base.OnStart();
        }
    }
}
