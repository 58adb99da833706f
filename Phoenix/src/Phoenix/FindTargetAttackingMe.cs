/*
 * Finds targets among the actors currently attacking this unit instead of running a scene range
 * query. Those actors arrive unfiltered, so each must pass the allegiance and type checks as well
 * as the archetype, state and field-of-view checks, and its distance is measured directly to this
 * unit. Sorting and trimming reuse the helpers inherited from FindTarget. On success the existing
 * target group is cleared and refilled, or created if absent; OnlyCheck is never consulted and the
 * path is not cleared.
 */
using UnityEngine;
using System;
using DalviVan;
using DalviVan.BehaviorTree;
using System.Collections.Generic;
using System.Linq;

using Phoenix;

namespace Phoenix
{
    public class FindTargetAttackingMe : FindTarget
    {
        public class ContextData : FindTarget.ContextData
        {
            public ContextData()
            {
            }
        }

        /// <summary>
        /// When set, finding exactly the current target set makes the node fail instead of
        /// reassigning the same targets.
        /// </summary>
        [ShowPropertyInInspector]
        public bool FailIfTheSameTarget
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the base node, this tick searches on every call without first waiting for a
        /// Running status.
        /// </summary>
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor myself = (this.BehaviorTree.BTContext.Actor as PhoenixActor);
            float range = Range();

            // This is the actor's own attacker list, not a copy, so Myself is added to a copy
            // of it below.
            List<PhoenixActor> actorsInRange = myself.UnitsAttackingMe;

            if ((this.Allegiance & UnitAllegiance.Myself) == UnitAllegiance.Myself)
            {
                if (actorsInRange == null)
                {
                    actorsInRange = new List<PhoenixActor>();
                }
                actorsInRange = new List<PhoenixActor>(actorsInRange);
                actorsInRange.Add(myself);
            }

            List<FittingUnit> unitsFittingCriteria = null;

            if (actorsInRange.Count > 0)
            {
                List<FittingUnit> unitsInRangeAndFittingType = new List<FittingUnit>();
                for (int i = 0; i < actorsInRange.Count; i++)
                {
                    // Allegiance and type are checked here because the attacker list is filtered
                    // by neither side nor actor type.
                    if (CheckAllegiance(myself, actorsInRange[i]) && CheckType(actorsInRange[i]) && this.CheckArchetype(actorsInRange[i]) && this.CheckState(myself, actorsInRange[i]) && CheckFOV(actorsInRange[i].LogicPosition))
                    {
                        unitsInRangeAndFittingType.Add(new FittingUnit(actorsInRange[i].GetLogicDistanceToActor(myself), actorsInRange[i]));
                    }
                }

                if (unitsInRangeAndFittingType.Count > 0)
                {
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


            if (unitsFittingCriteria != null && unitsFittingCriteria.Count > 0)
            {
                // Equal counts plus every new actor found in the current group mean the same set.
                // If i reaches the count after the loop, no member was missing.
                if (this.FailIfTheSameTarget && myself.TargetGroup != null && myself.TargetGroup.Count == unitsFittingCriteria.Count)
                {
                    int i = 0;
                    for (; i < unitsFittingCriteria.Count; i++)
                    {
                        if (!myself.TargetGroup.Contains(unitsFittingCriteria[i].actor))
                        {
                            break;
                        }
                    }

                    if (i == unitsFittingCriteria.Count)
                    {
                        return BehaviorStatus.Failure;
                    }
                }

                // The existing group object is cleared and refilled rather than replaced, so every
                // holder of a reference to it sees the new members.
                if (myself.TargetGroup == null)
                {
                    myself.TargetGroup = new PhoenixTargetGroup(myself);
                }
                else
                {
                    myself.TargetGroup.Clear();
                }

                for (int i = 0; i < unitsFittingCriteria.Count; i++)
                {
                    myself.TargetGroup.Add(unitsFittingCriteria[i].actor);
                }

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
