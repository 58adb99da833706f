/*
 * Tests whether a targetable actor lies on the way from this actor toward its targets. The way is
 * either the path the actor already follows or a straight line to the averaged target position.
 * That path is prefixed with the actor's own logic position, flattened to x/z, and passed to the
 * nav-mesh search with a collision mask. The mask is built from CollisionFlags and CollisionMask
 * after both are converted for the player's side. When the first actor found is targetable, the
 * node succeeds and can replace the target group with that actor.
 */
using System.Collections.Generic;
using UnityEngine;
using DalviVan;
using DalviVan.NavMesh;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class CheckPathToTarget : BehaviorNode
    {
        public enum PathTypeInternal
        {
            /// <summary>
            /// Checks the nav path the actor already has, and fails if there is none.
            /// </summary>
            RealPath,
            /// <summary>
            /// Checks a straight segment to the mean position of all targets.
            /// </summary>
            Line,
        }

        [ShowPropertyInInspector]
        public PathTypeInternal PathType { get; set; }
        [ShowPropertyInInspector]
        public bool SetAsNewTarget { get; set; }
        [ShowPropertyInInspector(IsMask = true)]
        public CollisionFlags CollisionFlags { get; set; }
        [ShowPropertyInInspector(IsMask = true)]
        public CollisionMasks CollisionMask { get; set; }

        /// <summary>
        /// Buffer cleared and refilled on each check, so the same list serves every tick of this
        /// node instance.
        /// </summary>
        private List<Vector2> m_pathToCheckCache = new List<Vector2>();

        public CheckPathToTarget()
            : base()
        {
            this.CollisionFlags = CollisionFlags.Building;
            // -1 sets every bit, so by default the mask covers every category.
            this.CollisionMask = (CollisionMasks)(-1);
        }

        protected override BehaviorStatus OnTick()
        {
            var game = this.BehaviorTree.Game as PhoenixGame;
            var myself = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            if (myself == null)
            {
                return BehaviorStatus.Failure;
            }
            // A target group is required: the line check reads TargetGroup[0], and choosing a new
            // target compares against it.
            if (!myself.HasTargetGroup)
            {
                return BehaviorStatus.Failure;
            }

            switch (PathType)
            {
                case PathTypeInternal.RealPath:
                    return CheckRealPath(myself);
                case PathTypeInternal.Line:
                    return CheckSimpleLine(myself);
                default:
                    return BehaviorStatus.Failure;
            }
        }

        private BehaviorStatus CheckSimpleLine(PhoenixActor myself)
        {
            float targetRadius = 0;
            var targetPos = GetTargetPosition(out targetRadius);
            var myPos = myself.LogicPosition;

            var originalPath = new List<Vector2>(1);
            // Vector3 positions are flattened onto the ground plane by keeping x and z.
            originalPath.Add(new Vector2(myPos.x, myPos.z));
            originalPath.Add(new Vector2(targetPos.x, targetPos.z));
            return this.CheckPath(myself, originalPath);
        }

        private BehaviorStatus CheckRealPath(PhoenixActor myself)
        {
            if (!myself.HasPathToFollow())
            {
                return BehaviorStatus.Failure;
            }
            return this.CheckPath(myself, myself.PathToFollow);
        }

        private BehaviorStatus CheckPath(PhoenixActor myself, List<Vector2> pathToCheck)
        {
            var map = (this.BehaviorTree.Game as PhoenixGame).Map;

            CollisionMask ignoreColMask = new CollisionMask(CollisionFlagsExtentions.ConvertFlagsForPlayer(this.CollisionFlags, myself.Player.IsAttacker),
                                                            CollisionFlagsExtentions.ConvertFlagsForPlayer(this.CollisionMask, myself.Player.IsAttacker));
            m_pathToCheckCache.Clear();
            // The actor's own position leads the list, ahead of the supplied path points.
            m_pathToCheckCache.Add(new Vector2(myself.LogicPosition.x, myself.LogicPosition.z));
            m_pathToCheckCache.AddRange(pathToCheck);

            var actor = NavMeshPathFinder.FindFirstActorOnPath(map.NavMesh, this.m_pathToCheckCache, ignoreColMask) as PhoenixActor;

            // Hitting an actor that isn't targetable counts the same as hitting nothing.
            if (actor != null && actor.Targetable)
            {
                if (SetAsNewTarget)
                {
                    SetActorNewTarget(myself, actor);
                }
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }

        private void SetActorNewTarget(PhoenixActor myself, PhoenixActor newTarget)
        {
            // Leaves the current group as it is when the actor found is already the first target.
            if (myself.HasTargetGroup && myself.TargetGroup[0] == newTarget)
            {
                return;
            }
            // The old path led to the old target, so it is dropped together with the old group.
            myself.ClearPathToFollow();
            if (myself.HasTargetGroup)
            {
                myself.TargetGroup.Clear();
            }
            myself.TargetGroup = new PhoenixTargetGroup(myself);
            myself.TargetGroup.Add(newTarget);
        }

        private Vector3 GetTargetPosition(out float radius)
        {
            var myBuilding = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            // Takes the mean of all target positions and radii; targets at x 0 and x 4 give x 2.
            Vector3 targetPos = myBuilding.TargetGroup[0].LogicPosition;
            radius = myBuilding.TargetGroup[0].Radius;

            for (int i = 1; i < myBuilding.TargetGroup.Count; i++)
            {
                targetPos += myBuilding.TargetGroup[i].LogicPosition;
                radius += myBuilding.TargetGroup[i].Radius;
            }
            targetPos /= myBuilding.TargetGroup.Count;
            radius /= myBuilding.TargetGroup.Count;

            return targetPos;
        }
    }
}
