/*
 * Behavior-tree node that runs a private check when it starts and reports Success from its start.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class IsFriendlyUnitAboveMe : BehaviorNode
    {

        protected override BehaviorStatus OnStart()
        {
            CheckIsUnitAbove();
            return BehaviorStatus.Success;
        }

        private void CheckIsUnitAbove()
        {

        }
    }
}
