/*
 * Behavior-tree action that moves its actor along its current path until the actor is within the
 * base class's Range() of its move target, reporting Running while moving.
 */
namespace Phoenix
{
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;
    using UnityEngine;

    public class MoveAlongPath : UnitRangeParams
    {
        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (!BehaviorTree.BTContext.Actor.HasPathToFollow())
            {
                return BehaviorStatus.Failure;
            }

            // Apply context.
            ContextData data = GetContextData<ContextData>();
            // The distance is stored in per-context data, so each tree context keeps its own
            // value.
            data.DistanceToTarget = actor.GetLogicDistanceToPoint(actor.PositionToMoveTo);

            if (data.DistanceToTarget <= Range())
            {
                actor.ClearPathToFollow();
                return BehaviorStatus.Success;
            }

            // After following the path this tick, the node reports Running while any path remains
            // and Success once the path is used up, even if Range was never reached.
            BehaviorTree.BTContext.Actor.FollowPath(true);

            if (BehaviorTree.BTContext.Actor.HasPathToFollow())
            {
                return BehaviorStatus.Running;
            }

            return BehaviorStatus.Success;
        }

        /// <summary>
        /// Extends the base range data with the last measured distance; CreateContextData returns
        /// this type so that GetContextData&lt;ContextData&gt; finds it.
        /// </summary>
        public class ContextData : UnitRangeParams.ContextData
        {
            public float DistanceToTarget;
        }
    }
}
