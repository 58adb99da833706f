/*
 * Picks targets for the acting unit and, unless OnlyCheck is set, stores them as its target group.
 * Each search queries the scene once per selected actor type and side, collecting actors and their
 * distances into two parallel lists. It then keeps only the actors that pass the archetype, state
 * and field-of-view checks. The chosen sorting order either reduces the candidates to one unit or
 * orders and trims them to the configured group size. The node succeeds when at least one
 * candidate survives, and it clears the actor's path only when the target group actually changes.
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
    public class FindTarget : UnitFOVParams
    {
        public enum UnitSortingOrder
        {
            /// <summary>
            /// Keeps candidates in the order the scene queries returned them, trimmed to the group
            /// size.
            /// </summary>
            DoNotSort,
            /// <summary>
            /// NearestUnit and FurthestUnit always yield a single target, whatever the group size
            /// is set to.
            /// </summary>
            NearestUnit,
            FurthestUnit,
            /// <summary>
            /// The two ordered modes sort every candidate by distance first and trim to the group
            /// size afterwards.
            /// </summary>
            ClosestToFurthest,
            FurthestToClosest,
        }

        public class ContextData : UnitFOVParams.ContextData
        {
            public ContextData()
            {
            }
        }

        /// <summary>
        /// Pairs a candidate with the distance reported for it, so sorting and trimming move the
        /// actor and its distance together.
        /// </summary>
        protected class FittingUnit
        {
            public float distance;
            public PhoenixActor actor;

            public FittingUnit(float d, PhoenixActor a)
            {
                distance = d;
                actor = a;
            }
        }

        [ShowPropertyInInspector]
        public UnitSortingOrder SortingOrder
        {
            get;
            set;
        }

        /// <summary>
        /// When set, the actor's MinAttackRange becomes the lower bound of every scene query; an
        /// actor without attacking data still uses a minimum of 0.
        /// </summary>
        [ShowPropertyInInspector]
        public bool EnableMinRange
        {
            get;
            set;
        }

        /// <summary>
        /// Chooses whether the group size limit comes from TargetGroupSize or from the actor's
        /// custom int property named by TargetGroupSizeVar.
        /// </summary>
        [ShowPropertyInInspector]
        public FieldMode TargetGroupSizeMode
        {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "TargetGroupSizeMode", TogglePropertyValue = FieldMode.Value)]
        public int TargetGroupSize
        {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "TargetGroupSizeMode", TogglePropertyValue = FieldMode.CustomVariable)]
        public string TargetGroupSizeVar
        {
            get;
            set;
        }

        /// <summary>
        /// When set, a successful search returns Success but leaves the actor's target group and
        /// path untouched.
        /// </summary>
        [ShowPropertyInInspector]
        public bool OnlyCheck
        {
            get;
            set;
        }

        public FindTarget()
            : base()
        {
            // With the default size of 1, the unsorted and ordered modes keep a single target
            // until the size is raised.
            this.TargetGroupSize = 1;
            this.OnlyCheck = false;
        }
        
        protected override BehaviorStatus OnTick()
        {
            // Any tick where the node's status is not yet Running reports Running without
            // searching, so the search only happens on later ticks.
            if (this.Status != BehaviorStatus.Running)
                return BehaviorStatus.Running;

            PhoenixActor myself = (this.BehaviorTree.BTContext.Actor as PhoenixActor);
            float range = Range();
            float minRange = 0;
            AttackingObjectData attack = myself.GetObjectData<AttackingObjectData>();
            if (attack != null && this.EnableMinRange)
            {
                minRange = attack.MinAttackRange;
            }

            // distances[i] must stay the distance of actorsInRange[i]. Every scene query and the
            // Myself entry append to both lists together, and the filter loop reads them by the
            // same index.
            List<float> distances = new List<float>();
            List<PhoenixActor> actorsInRange = new List<PhoenixActor>();

            // Both conditions ask for the attacking player's actors (allies of an attacker, or
            // enemies of a defender), so this block passes true. The next block asks for the
            // defending player's actors with false. With both Ally and Enemy set, both blocks run
            // and their results accumulate.
            if (((this.Allegiance & UnitAllegiance.Ally) == UnitAllegiance.Ally && myself.Player.IsAttacker) ||
                ((this.Allegiance & UnitAllegiance.Enemy) == UnitAllegiance.Enemy && !myself.Player.IsAttacker))
            {
                // Each selected type flag adds one more query appending to the same lists, so
                // selecting Unit and Building gathers units first, then buildings.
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

            // The actor itself is added at distance 0, so a nearest ordering picks it over any
            // candidate with a positive distance.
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
                List<FittingUnit> unitsInRangeAndFittingType = new List<FittingUnit>(actorsInRange.Count);
                for (int i = 0; i < actorsInRange.Count; i++)
                {
                    // A candidate is kept only if it passes all three checks; a failing actor is
                    // dropped along with its distance.
                    if (this.CheckArchetype(actorsInRange[i]) && this.CheckState(myself, actorsInRange[i]) && CheckFOV(actorsInRange[i].LogicPosition))
                    {
                        unitsInRangeAndFittingType.Add(new FittingUnit(distances[i], actorsInRange[i]));
                    }
                }

                if (unitsInRangeAndFittingType.Count > 0)
                {
                    // A sorting value not covered by these cases leaves unitsFittingCriteria null,
                    // which ends in Failure.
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
                if (!this.OnlyCheck)
                {
                    // check if the new target group is the same for the current one
                    if (myself.TargetGroup != null && unitsFittingCriteria.Count == myself.TargetGroup.Count)
                    {
                        // A single target is matched by UniqueId, and larger groups by membership,
                        // so with equal counts the same actors in any order count as unchanged. An
                        // unchanged group returns Success early and keeps the current path.
                        if (unitsFittingCriteria.Count == 1)
                        {
                            if (unitsFittingCriteria[0].actor.UniqueId == myself.TargetGroup[0].UniqueId)
                            {
                                return BehaviorStatus.Success;
                            }
                        }
                        else
                        {
                            bool check = true;
                            for (int i = 0; i < unitsFittingCriteria.Count; i++)
                            {
                                if (!myself.TargetGroup.Contains(unitsFittingCriteria[i].actor))
                                {
                                    check = false;
                                    break;
                                }
                            }
                            if (check)
                            {
                                return BehaviorStatus.Success;
                            }
                        }
                    }

                    // setting new target group
                    PhoenixTargetGroup newTargetGroup = new PhoenixTargetGroup(myself);

                    for (int i = 0; i < unitsFittingCriteria.Count; i++)
                    {
                        newTargetGroup.Add(unitsFittingCriteria[i].actor);
                    }

                    // The path is cleared only when a different group is assigned, which drops
                    // movement planned toward the previous targets.
                    myself.ClearPathToFollow();
                    myself.TargetGroup = newTargetGroup;
                }

                return BehaviorStatus.Success;
            }

            // Reached when no actor passed every check, or when the sorting step returned nothing.
            return BehaviorStatus.Failure;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }

        private void TrimTargetGroup(PhoenixActor myself, List<FittingUnit> unitsFittingCriteria)
        {
            // In CustomVariable mode the limit is read from the actor's properties on every call.
            // Example: five candidates with a limit of 3 call RemoveRange(3, 2), keeping indices 0
            // to 2; a list at or under the limit is left as is.
            int maxGroup = ((this.TargetGroupSizeMode == FieldMode.Value) ? this.TargetGroupSize : myself.ObjectData.CustomProperties.GetIntValue(this.TargetGroupSizeVar));
            if (unitsFittingCriteria.Count > maxGroup)
            {
                // remove, leave only the first institutes
                unitsFittingCriteria.RemoveRange(maxGroup, unitsFittingCriteria.Count - maxGroup);
            }
        }

        protected List<FittingUnit> SetTargetsNotSorted(PhoenixActor myself, List<FittingUnit> unitsFittingCriteria)
        {
            // Trims in place, so the caller's list is both modified and returned.
            TrimTargetGroup(myself, unitsFittingCriteria);

            return unitsFittingCriteria;
        }

        protected List<FittingUnit> SetTargetsNearest(PhoenixActor myself, List<FittingUnit> unitsFittingCriteria)
        {
            // A linear scan with a strict less-than, so on equal distances the earliest gathered
            // candidate wins. For distances 4, 2, 2 the unit at index 1 is chosen.
            FittingUnit nearestSpecificArch = unitsFittingCriteria[0];

            for (int i = 1; i < unitsFittingCriteria.Count; ++i)
            {
                if (unitsFittingCriteria[i].distance < nearestSpecificArch.distance)
                {
                    nearestSpecificArch = unitsFittingCriteria[i];
                }
            }

            if (nearestSpecificArch != null)
            {
                // Reuses the input list: everything after index 0 is removed and the winner is
                // written into slot 0, leaving a one-element list.
                unitsFittingCriteria.RemoveRange(1, unitsFittingCriteria.Count - 1);
                unitsFittingCriteria[0] = nearestSpecificArch;
                return unitsFittingCriteria;
            }

            return null;
        }

        protected List<FittingUnit> SetTargetsFurthest(PhoenixActor myself, List<FittingUnit> unitsFittingCriteria)
        {
            // Runs the same scan as SetTargetsNearest but with greater-than, so the earliest of
            // equally distant candidates wins.
            FittingUnit nearestSpecificArch = unitsFittingCriteria[0];

            for (int i = 1; i < unitsFittingCriteria.Count; ++i)
            {
                if (unitsFittingCriteria[i].distance > nearestSpecificArch.distance)
                {
                    nearestSpecificArch = unitsFittingCriteria[i];
                }
            }

            if (nearestSpecificArch != null)
            {
                unitsFittingCriteria.RemoveRange(1, unitsFittingCriteria.Count - 1);
                unitsFittingCriteria[0] = nearestSpecificArch;
                return unitsFittingCriteria;
            }

            return null;
        }

        /// <summary>
        /// Sorting by distance happens before trimming, so the kept candidates are the N closest,
        /// ordered from closest to furthest.
        /// </summary>
        protected List<FittingUnit> SetTargetsClosestToFurthest(PhoenixActor myself, List<FittingUnit> unitsFittingCriteria)
        {
            // OrderBy is a stable sort, so candidates at equal distance keep their gathering
            // order. ToList builds a new list, so trimming leaves the input untouched.
            List<FittingUnit> sortedUnits = unitsFittingCriteria.OrderBy(o => o.distance).ToList<FittingUnit>();
            TrimTargetGroup(myself, sortedUnits);

            return sortedUnits;
        }

        /// <summary>
        /// Same as ClosestToFurthest: sort by descending distance first, then trim.
        /// </summary>
        protected List<FittingUnit> SetTargetsFurthestToClosest(PhoenixActor myself, List<FittingUnit> unitsFittingCriteria)
        {
            // OrderByDescending is also stable, so ties stay in gathering order.
            List<FittingUnit> sortedUnits = unitsFittingCriteria.OrderByDescending(o => o.distance).ToList<FittingUnit>();
            TrimTargetGroup(myself, sortedUnits);

            return sortedUnits;
        }
    }
}
