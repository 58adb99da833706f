/*
 * Runs a target search around this actor and hands the result to the actors it is already
 * targeting. OnTick calls FindTargets, which queries the scene by side and kind, filters
 * candidates by archetype, state and field of view, then orders and trims them with the inherited
 * SetTargets helpers. The found group is never given to this actor itself. Each current target's
 * own group is cleared or created, then refilled with the found actors. When the search finds
 * nothing, no target's group is touched.
 */
using UnityEngine;
using System;
using DalviVan;
using DalviVan.BehaviorTree;
using System.Collections.Generic;

using Phoenix;

namespace Phoenix
{
    /// <summary>
    /// Runs the FindTarget search from this actor's position and gives the resulting group to each
    /// actor in this actor's current target group.
    /// </summary>
    public class FindTargetForTargets : FindTarget
    {
        public class ContextData : FindTarget.ContextData
        {
            public ContextData()
            {
            }
        }

        /// <summary>
        /// Same gathering and sorting as FindTarget.OnTick, but it returns a new group instead of
        /// assigning it, and it returns null when nothing fits.
        /// </summary>
        protected PhoenixTargetGroup FindTargets(PhoenixActor myself)
        {
            // Candidates lie between minRange and range from this actor's logic position. minRange
            // stays 0 unless EnableMinRange is set and the actor has attack data.
            float range = Range();
            float minRange = 0;
            AttackingObjectData attack = myself.GetObjectData<AttackingObjectData>();
            if (attack != null && this.EnableMinRange)
            {
                minRange = attack.MinAttackRange;
            }

            // Each GetUnitsInRange call appends to both lists in step, so distances[i] belongs to
            // actorsInRange[i]. The filter loop below relies on that pairing.
            List<float> distances = new List<float>();
            List<PhoenixActor> actorsInRange = new List<PhoenixActor>();

            // Passing true queries the side that holds an attacking player's allies and a
            // defending player's enemies.
            if (((this.Allegiance & UnitAllegiance.Ally) == UnitAllegiance.Ally && myself.Player.IsAttacker) ||
                ((this.Allegiance & UnitAllegiance.Enemy) == UnitAllegiance.Enemy && !myself.Player.IsAttacker))
            {
                // Each kind flag set in Type runs its own query into the same lists, so Unit
                // together with Building makes two queries.
                if ((this.Type & UnitType.Unit) == UnitType.Unit)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, true, PhoenixActorType.Unit, myself);
                }
                if ((this.Type & UnitType.Building) == UnitType.Building)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, true, PhoenixActorType.Building, myself);
                }
                if ((this.Type & UnitType.Bullet) == UnitType.Bullet)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, true, PhoenixActorType.Bullet, myself);
                }
                if ((this.Type & UnitType.Spell) == UnitType.Spell)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, true, PhoenixActorType.Spell, myself);
                }
            }

            // This mirrors the branch above with false. If Allegiance holds both Ally and Enemy,
            // both branches run and both sides are collected.
            if (((this.Allegiance & UnitAllegiance.Ally) == UnitAllegiance.Ally && !myself.Player.IsAttacker) ||
                ((this.Allegiance & UnitAllegiance.Enemy) == UnitAllegiance.Enemy && myself.Player.IsAttacker))
            {
                if ((this.Type & UnitType.Unit) == UnitType.Unit)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, false, PhoenixActorType.Unit, myself);
                }
                if ((this.Type & UnitType.Building) == UnitType.Building)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, false, PhoenixActorType.Building, myself);
                }
                if ((this.Type & UnitType.Bullet) == UnitType.Bullet)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, false, PhoenixActorType.Bullet, myself);
                }
                if ((this.Type & UnitType.Spell) == UnitType.Spell)
                {
                    myself.Scene.GetUnitsInRange(myself.LogicPosition, minRange, range, actorsInRange, distances, false, PhoenixActorType.Spell, myself);
                }
            }

            // Myself is appended last with distance 0 so the lists stay aligned. NearestUnit then
            // picks it unless an earlier candidate is also at distance 0, because ties go to the
            // earlier entry.
            if ((this.Allegiance & UnitAllegiance.Myself) == UnitAllegiance.Myself)
            {
                if (actorsInRange == null)
                {
                    actorsInRange = new List<PhoenixActor>();
                }
                actorsInRange.Add(myself);
                distances.Add(0.0f);
            }

            List<FittingUnit> unitsFittingCriteria = null;

            if (actorsInRange.Count > 0)
            {
                List<FittingUnit> unitsInRangeAndFittingType = new List<FittingUnit>();
                for (int i = 0; i < actorsInRange.Count; i++)
                {
                    // The checks short-circuit in the order archetype, state, then field of view,
                    // so later checks are skipped once one fails.
                    if (this.CheckArchetype(actorsInRange[i]) && this.CheckState(myself, actorsInRange[i]) && CheckFOV(actorsInRange[i].LogicPosition))
                    {
                        unitsInRangeAndFittingType.Add(new FittingUnit(distances[i], actorsInRange[i]));
                    }
                }

                if (unitsInRangeAndFittingType.Count > 0)
                {
                    // NearestUnit and FurthestUnit keep one candidate whatever the group size. The
                    // other modes trim to the size. For example, with size 2 and distances 5, 1,
                    // 3: DoNotSort keeps 5 and 1, ClosestToFurthest keeps 1 and 3, and NearestUnit
                    // keeps 1.
                    switch (this.SortingOrder)
                    {
                        case UnitSortingOrder.DoNotSort:
                            unitsFittingCriteria = SetTargetsNotSorted(myself, unitsInRangeAndFittingType);
                            break;
                        case UnitSortingOrder.NearestUnit:
                            unitsFittingCriteria = SetTargetsNearest(myself, unitsInRangeAndFittingType);
                            break;
                        case UnitSortingOrder.FurthestUnit:
                            unitsFittingCriteria = SetTargetsFurthest(myself, unitsInRangeAndFittingType);
                            break;
                        case UnitSortingOrder.ClosestToFurthest:
                            unitsFittingCriteria = SetTargetsClosestToFurthest(myself, unitsInRangeAndFittingType);
                            break;
                        case UnitSortingOrder.FurthestToClosest:
                            unitsFittingCriteria = SetTargetsFurthestToClosest(myself, unitsInRangeAndFittingType);
                            break;
                    }
                }
            }


            // The list is still null when no candidate passed the filters. After trimming it can
            // also be empty, when the configured group size is 0.
            if (unitsFittingCriteria != null && unitsFittingCriteria.Count > 0)
            {
                // The new group is owned by this actor. The same actor instances are then added to
                // every target's own group.
                PhoenixTargetGroup tartgetGroup = new PhoenixTargetGroup(myself);

                for (int i = 0; i < unitsFittingCriteria.Count; i++)
                {
                    tartgetGroup.Add(unitsFittingCriteria[i].actor);
                }

                return tartgetGroup;
            }

            // Null, rather than an empty group, tells OnTick that nothing matched.
            return null;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor myself = (this.BehaviorTree.BTContext.Actor as PhoenixActor);
            PhoenixTargetGroup targetGroup = FindTargets(myself);

            if (targetGroup != null && targetGroup.Count > 0)
            {
                // This assumes the actor already has a TargetGroup, since it is indexed without a
                // null check.
                for (int i = 0; i < myself.TargetGroup.Count; i++)
                {
                    // An existing group is emptied and reused, so the target keeps the same group
                    // object.
                    if (myself.TargetGroup[i].HasTargetGroup)
                    {
                        myself.TargetGroup[i].TargetGroup.Clear();
                    }
                    else
                    {
                        // A target without a group gets a new one owned by that target, not by
                        // this actor.
                        myself.TargetGroup[i].TargetGroup = new PhoenixTargetGroup(myself.TargetGroup[i]);
                    }

                    // Only the members are copied in their sorted order. Each target's group is a
                    // separate object, not the one FindTargets built.
                    for (int j = 0; j < targetGroup.Count; j++)
                    {
                        myself.TargetGroup[i].TargetGroup.Add(targetGroup[j]);
                    }
                }

                // Success depends only on the search result. If this actor's TargetGroup is empty,
                // the loop does nothing and the node still succeeds.
                return BehaviorStatus.Success;
            }

            // On failure every target keeps its current group.
            return BehaviorStatus.Failure;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }
    }
}
