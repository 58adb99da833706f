/*
 * Moves the acting unit toward its target group until the unit is within range and has a clear
 * shot. Each tick first drops dead members from the group and fails once none remain. It then
 * measures the distance to the target position and succeeds when in range; otherwise it keeps
 * following a path and reports Running. A new path is planned only when the target has moved
 * noticeably or the actor has no path, and the last planned target position is kept per context to
 * detect that.
 */
using UnityEngine;
using System;
using DalviVan;
using DalviVan.BehaviorTree;
using System.Collections.Generic;

using Phoenix;


namespace Phoenix
{
    public class FollowTarget : UnitRangeParams
    {
        public class ContextData : UnitRangeParams.ContextData
        {
            public float DistanceToTarget;
            /// <summary>
            /// (-1, -1, -1) marks that no path has been planned since the last arrival; the next
            /// moved-target test compares the target position against this point.
            /// </summary>
            public Vector3 LastTargetPos = new Vector3(-1, -1, -1);

            public ContextData()
            {
            }
        }

        [ShowPropertyInInspector]
        public bool ClearPathOnReach
        {
            get;
            set;
        }

        [ShowPropertyInInspector]
        public bool ForceStraightTarget
        {
            get;
            set;
        }

        [ShowPropertyInInspector]
        public bool UseRangeInPathFinder
        {
            get;
            set;
        }

        public FollowTarget()
            : base()
        {
            this.ClearPathOnReach = true;
            this.UseRangeInPathFinder = false;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = this.BehaviorTree.Game as PhoenixGame;
            PhoenixActor actor = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                return BehaviorStatus.Failure;
            }

            ContextData data = GetContextData<ContextData>();

            if (actor.HasTargetGroup)
            {
                // Dead members are collected first and removed afterwards, so the group is never
                // changed while it is being indexed.
                List<PhoenixActor> toRemove = new List<PhoenixActor>();

                for (int i = 0; i < actor.TargetGroup.Count; i++)
                {
                    if (!actor.TargetGroup[i].IsAlive)
                    {
                        toRemove.Add(actor.TargetGroup[i]);
                    }
                }

                for (int i = 0; i < toRemove.Count; i++)
                {
                    actor.TargetGroup.Remove(toRemove[i]);
                }

                if (!actor.HasTargetGroup)
                {
                    return BehaviorStatus.Failure;
                }

                float targetAttackRange = 0.0f;
                Vector3 targetPos = GetTargetPosition(out targetAttackRange);
                // The attack range returned with the target position is passed into the distance
                // calculation together with that position.
                data.DistanceToTarget = actor.GetLogicDistanceToPoint(targetPos, targetAttackRange);

                float range = this.Range();

                if (data.DistanceToTarget < range && CheckForClearShot(actor))
                {
                    // Resetting to the marker means the next chase replans, unless the target sits
                    // within 0.5 of that point and a path still exists.
                    data.LastTargetPos = new Vector3(-1, -1, -1);
                    if (ClearPathOnReach)
                    {
                        actor.ClearPathToFollow();
                    }
                    return BehaviorStatus.Success;
                }
                else if ((data.LastTargetPos - targetPos).sqrMagnitude > 0.25f || !actor.HasPathToFollow())
                {
                    // Replanning happens when the squared offset exceeds 0.25, that is when the
                    // target moved more than 0.5. A move from (0,0,0) to (0.4,0,0.4) gives 0.32,
                    // so it replans.
                    data.LastTargetPos = targetPos;

                    if (ForceStraightTarget)
                    {
                        // The path is a single waypoint at the target's x and z, with no path
                        // finding.
                        List<Vector2> path = new List<Vector2>();
                        path.Add(new Vector2(targetPos.x, targetPos.z));
                        actor.SetPathToFollow(path);
                    }
                    else
                    {
                        // With UseRangeInPathFinder the node's range is handed to the path finder,
                        // otherwise 0; a failed search fails the node.
                        if (!actor.FindPathTo(new Vector2(targetPos.x, targetPos.z), (this.UseRangeInPathFinder ? range : 0)))
                        {
                            return BehaviorStatus.Failure;
                        }
                    }
                }

                // Movement continues on every chasing tick, whether or not a new path was planned
                // this time.
                actor.FollowPath(true);

                return BehaviorStatus.Running;
            }

            return BehaviorStatus.Failure;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
    }
}
