/*
 * Base parameters for behavior nodes that look for actors within a range and may need an
 * unobstructed line to their targets. Range turns the selected RangeMode into a distance taken
 * from the running actor's data, and CheckRange compares a candidate's logic distance against it.
 * The clear-shot methods trace a straight path from the actor to the averaged position of its
 * target group through the map's navigation mesh. They therefore need the actor to already hold a
 * non-empty target group.
 */
using System;
using System.Collections.Generic;
using DalviVan.BehaviorTree;
using DalviVan;
using DalviVan.NavMesh;
using UnityEngine;

namespace Phoenix
{
    public partial class UnitRangeParams : BehaviorNode
    {
        /// <summary>
        /// Selects where Range reads its distance; Infinite also makes CheckRange pass whatever the
        /// distance.
        /// </summary>
        public enum SearchRangeMode
        {
            Value,
            Sight,
            AttackRange,
            Infinite,
            CustomVariable,
            SpellRange,
            BuildingSight
        }

        [ShowPropertyInInspector]
        public SearchRangeMode RangeMode
        {
            get; set;
        }

        [ShowPropertyInInspector(ToggleProperty = "RangeMode", TogglePropertyValue = SearchRangeMode.Value)]
        public float RangeValue
        {
            get; set;
        }

        /// <summary>
        /// Name of a float custom property on the actor's object data, read when RangeMode is
        /// CustomVariable.
        /// </summary>
        [ShowPropertyInInspector(ToggleProperty = "RangeMode", TogglePropertyValue = SearchRangeMode.CustomVariable)]
        public string RangeValueVar
        {
            get; set;
        }

        [ShowPropertyInInspector(Category = "ClearShot")]
        public bool CheckClearShot
        {
            get; set;
        }

        [ShowPropertyInInspector(Category = "ClearShot", IsMask = true, ToggleProperty = "CheckClearShot", TogglePropertyValue = true)]
        public CollisionFlags CollisionFlags
        {
            get; set;
        }

        [ShowPropertyInInspector(Category = "ClearShot", IsMask = true, ToggleProperty = "CheckClearShot", TogglePropertyValue = true)]
        public CollisionMasks CollisionMask
        {
            get; set;
        }

        /// <summary>
        /// Reused buffer for path queries. CheckPath clears and refills it on every call, so its
        /// contents only hold for the length of that call.
        /// </summary>
        private List<Vector2> m_pathToCheckCache = new List<Vector2>();

        public UnitRangeParams()
        {

        }

        /// <summary>
        /// Returns -1 when the context has no PhoenixActor, and 0 when the data record the selected
        /// mode needs is missing.
        /// </summary>
        public float Range()
        {
            PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (myself != null)
            {
                float range = 0.0f;
                switch (RangeMode)
                {
                    case SearchRangeMode.AttackRange:
                        {
                            // Falls back to BulletData when the actor has no AttackingObjectData,
                            // so a bullet can use its own attack range.
                            AttackingObjectData unitData = myself.GetObjectData<AttackingObjectData>();
                            if (unitData != null)
                            {
                                range = unitData.AttackRange;
                            }
                            else
                            {
                                BulletData bulletData = myself.GetObjectData<BulletData>();
                                if (bulletData != null)
                                {
                                    range = bulletData.AttackRange;
                                }
                            }

                        }
                        break;
                    case SearchRangeMode.Sight:
                        {
                            AttackingObjectData unitData = myself.GetObjectData<AttackingObjectData>();
                            if (unitData != null)
                            {
                                range = unitData.SightRange;
                            }
                        }
                        break;
                    case SearchRangeMode.BuildingSight:
                        {
                            AttackingObjectData unitData = myself.GetObjectData<AttackingObjectData>();
                            if (unitData != null)
                            {
                                range = unitData.BuildingSightRange;
                            }
                        }
                        break;
                    case SearchRangeMode.Infinite:
                        {
                            // Infinite yields float.MaxValue, though CheckRange skips the distance
                            // comparison for this mode.
                            range = float.MaxValue;
                        }
                        break;
                    case SearchRangeMode.Value:
                        {
                            range = RangeValue;
                        }
                        break;
                    case SearchRangeMode.CustomVariable:
                        {
                            range = myself.ObjectData.CustomProperties.GetFloatValue(RangeValueVar);
                        }
                        break;
                    case SearchRangeMode.SpellRange:
                        {
                            SpellData spellData = myself.GetObjectData<SpellData>();
                            if (spellData != null)
                            {
                                range = spellData.Range;
                            }
                        }
                        break;

                }
                return range;
            }
            return -1.0f;
        }

        /// <summary>
        /// The comparison is strict: with range 5, a target exactly 5 away fails and one 4.9 away
        /// passes.
        /// </summary>
        protected bool CheckRange(PhoenixActor myself, PhoenixActor target, float range)
        {
            return RangeMode == SearchRangeMode.Infinite || range > target.GetLogicDistanceToActor(myself);
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }

        /// <summary>
        /// Passes when CheckClearShot is off; otherwise it uses the straight-line test.
        /// </summary>
        protected bool CheckForClearShot(PhoenixActor myself)
        {
            bool cleanShot = true;
            if (CheckClearShot)
            {
                cleanShot = CheckSimpleLine(myself);
            }

            return cleanShot;
        }

        /// <summary>
        /// Tests the segment from the actor to the averaged target position, projected onto the x-z
        /// plane.
        /// </summary>
        protected bool CheckSimpleLine(PhoenixActor myself)
        {
            float radius = 0.0f;
            Vector3 lPos = GetTargetPosition(out radius);
            Vector3 myPos = myself.LogicPosition;

            List<Vector2> newPath = new List<Vector2>(1);
            newPath.Add(new Vector2(myPos.x, myPos.z));
            newPath.Add(new Vector2(lPos.x, lPos.z));
            return CheckPath(myself, newPath);
        }

        protected bool CheckPath(PhoenixActor myself, List<Vector2> pathToCheck)
        {
            Map map = (BehaviorTree.Game as PhoenixGame).Map;

            // Both flag sets are converted for the actor's side, attacker or not, before the mask
            // for the path query is built.
            CollisionMask collisionMask = new CollisionMask(CollisionFlagsExtentions.ConvertFlagsForPlayer(CollisionFlags, myself.Player.IsAttacker),
                                                            CollisionFlagsExtentions.ConvertFlagsForPlayer(CollisionMask, myself.Player.IsAttacker));

            m_pathToCheckCache.Clear();
            m_pathToCheckCache.AddRange(pathToCheck);

            // Only the first actor found on the path counts. The shot is clear when nothing is
            // found or when that actor is itself one of the actor's targets.
            PhoenixActor other = NavMeshPathFinder.FindFirstActorOnPath(map.NavMesh, m_pathToCheckCache, collisionMask) as PhoenixActor;
            if (other == null || myself.TargetGroup.Contains(other))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Averages positions and radii over the whole target group; targets at (0,0,0) and (4,0,2)
        /// give (2,0,1). The group must not be empty, because the first target is read before the
        /// loop and the sums are divided by the count.
        /// </summary>
        protected Vector3 GetTargetPosition(out float radius)
        {
            PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

            Vector3 lPos = myself.TargetGroup[0].LogicPosition;
            radius = myself.TargetGroup[0].Radius;

            for (int i = 1; i < myself.TargetGroup.Count; i++)
            {
                lPos += myself.TargetGroup[i].LogicPosition;
                radius += myself.TargetGroup[i].Radius;
            }
            lPos /= myself.TargetGroup.Count;
            radius /= myself.TargetGroup.Count;

            return lPos;
        }

        public class ContextData : BehaviorContextData
        {
        }
    }
}
