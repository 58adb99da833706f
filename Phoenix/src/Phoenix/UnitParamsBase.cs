/*
 * Holds the inspector-set filters that decide whether another actor matches a behavior node's
 * search: allegiance, actor type, state flags and archetype bits, on top of the range settings
 * inherited from UnitRangeParams. Each filter is a separate protected check on a candidate actor,
 * and the caller combines them. The enums are bit flags, so one property can request several
 * values at once.
 */
using System;

using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public static class UnitStateExtentions
    {
        /// <summary>
        /// True only when every bit of flag is also set in instance, so a combined flag passes only
        /// if all its parts are present.
        /// </summary>
        public static bool IsSet(this UnitParamsBase.UnitState instance, UnitParamsBase.UnitState flag)
        {
            return (instance & flag) == flag;
        }
    }

    public partial class UnitParamsBase : UnitRangeParams
    {
        [Flags]
        public enum UnitAllegiance
        {
            Ally = 1 << 0,
            Enemy = 1 << 1,
            Myself = 1 << 2,
        }

        [Flags]
        public enum UnitType
        {
            Unit = 1 << 0,
            Building = 1 << 1,
            Bullet = 1 << 2,
            Spell = 1 << 3
        }

        /// <summary>
        /// Each set bit adds one requirement in CheckState. Opposing pairs such as UnderAttack and
        /// NotUnderAttack can never both hold, so setting both rejects every actor.
        /// </summary>
        [Flags]
        public enum UnitState
        {
            UnderAttack = 1 << 0,
            IsAttacking = 1 << 1,
            Moving = 1 << 2,
            NotUnderAttack = 1 << 3,
            IsNotAttacking = 1 << 4,
            NotMoving = 1 << 5,
            IsTargeted = 1 << 6,
            IsNotTargeted = 1 << 7,
            VisibleInFogOfWar = 1 << 8,
            NotVisibleInFogOfWar = 1 << 9,
            NonTargetable = 1 << 10,
            Wounded = 1 << 11,
            Targetable = 1 << 12,
            UnderConstruction = 1 << 13
        }

        [ShowPropertyInInspector(IsMask = true)]
        public UnitAllegiance Allegiance
        {
            get;
            set;
        }

        [ShowPropertyInInspector(IsMask = true)]
        public UnitType Type
        {
            get;
            set;
        }

        [ShowPropertyInInspector(IsMask = true)]
        public UnitState State
        {
            get;
            set;
        }

        /// <summary>
        /// Archetype bits are chosen through ArchetypeDataProvider; CheckArchetype needs at least
        /// one of them to overlap the candidate's archetype.
        /// </summary>
        [ShowPropertyInInspector(DataProviderType = typeof(ArchetypeDataProvider), DataAsFlags=true)]
        public Int64 Archetype
        {
            get;
            set;
        }


        [ShowPropertyInInspector]
        public bool UnitNeedsToBeInClearPath
        {
            get;
            set;
        }

        /// <summary>
        /// Casting -1 sets every bit, so by default any allegiance and any actor type match. State
        /// starts as Targetable alone, so by default only targetable actors pass CheckState.
        /// Archetype starts at 0, which overlaps nothing.
        /// </summary>
        public UnitParamsBase()
        {
            Archetype = 0;
            Allegiance = (UnitAllegiance)(-1);
            Type = (UnitType)(-1);
            State = UnitState.Targetable;
        }

        protected override BehaviorContextData CreateContextData()
        {
            return new ContextData();
        }

        public class ContextData : UnitRangeParams.ContextData
        {

        }

        /// <summary>
        /// Walks the flags as a fixed chain. Each level passes when its flag is clear or the
        /// candidate meets it, and true comes back only if every level passes. For example, State =
        /// Targetable | Wounded accepts a wounded, targetable actor and rejects an unwounded one,
        /// while State = 0 accepts every actor.
        /// </summary>
        protected bool CheckState(PhoenixActor myself, PhoenixActor unitOfInterest)
        {
            if (!State.IsSet(UnitState.UnderAttack) || (State.IsSet(UnitState.UnderAttack) && unitOfInterest.IsAttacked))
            {
                if (!State.IsSet(UnitState.IsAttacking) || (State.IsSet(UnitState.IsAttacking) && unitOfInterest.IsAttacking))
                {
                    if (!State.IsSet(UnitState.NotUnderAttack) || (State.IsSet(UnitState.NotUnderAttack) && !unitOfInterest.IsAttacked))
                    {
                        if (!State.IsSet(UnitState.IsNotAttacking) || (State.IsSet(UnitState.IsNotAttacking) && !unitOfInterest.IsAttacking))
                        {
                            if (!State.IsSet(UnitState.Moving) || (State.IsSet(UnitState.Moving) && unitOfInterest.HasPathToFollow()))
                            {
                                if (!State.IsSet(UnitState.NotMoving) || (State.IsSet(UnitState.NotMoving) && !unitOfInterest.HasPathToFollow()))
                                {
                                    if (!State.IsSet(UnitState.IsTargeted) || (State.IsSet(UnitState.IsTargeted) && unitOfInterest.NumberOfUnitsTargetingMe > 0))
                                    {
                                        if (!State.IsSet(UnitState.IsNotTargeted) || (State.IsSet(UnitState.IsNotTargeted) && unitOfInterest.NumberOfUnitsTargetingMe == 0))
                                        {
                                            if (!State.IsSet(UnitState.NonTargetable) || (State.IsSet(UnitState.NonTargetable) && !unitOfInterest.Targetable))
                                            {
                                                if (!State.IsSet(UnitState.Wounded) || (State.IsSet(UnitState.Wounded) && unitOfInterest.Wounded))
                                                {
                                                    if (!State.IsSet(UnitState.Targetable) || (State.IsSet(UnitState.Targetable) && unitOfInterest.Targetable))
                                                    {
                                                        if (!State.IsSet(UnitState.UnderConstruction) || (State.IsSet(UnitState.UnderConstruction) && unitOfInterest.IsUnderConstruction))
                                                        {
                                                            return true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as one requested relation holds. Ally compares owning players, so
        /// when Ally is set the searching actor counts as its own ally; Myself compares the actor
        /// instances.
        /// </summary>
        protected bool CheckAllegiance(PhoenixActor myself, PhoenixActor unitOfInterest)
        {
            if ((Allegiance & UnitAllegiance.Ally) == UnitAllegiance.Ally && myself.Player == unitOfInterest.Player)
            {
                return true;
            }

            if ((Allegiance & UnitAllegiance.Enemy) == UnitAllegiance.Enemy && myself.Player != unitOfInterest.Player)
            {
                return true;
            }

            if ((Allegiance & UnitAllegiance.Myself) == UnitAllegiance.Myself && myself == unitOfInterest)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps each requested UnitType bit to the matching actor type; a Type with no bits set
        /// matches nothing.
        /// </summary>
        protected bool CheckType(PhoenixActor unitOfInterest)
        {
            if ((Type & UnitType.Unit) == UnitType.Unit && unitOfInterest.ActorType == PhoenixActorType.Unit)
            {
                return true;
            }
            if ((Type & UnitType.Building) == UnitType.Building && unitOfInterest.ActorType == PhoenixActorType.Building)
            {
                return true;
            }
            if ((Type & UnitType.Bullet) == UnitType.Bullet && unitOfInterest.ActorType == PhoenixActorType.Bullet)
            {
                return true;
            }
            if ((Type & UnitType.Spell) == UnitType.Spell && unitOfInterest.ActorType == PhoenixActorType.Spell)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Actors without LivingObjectData always pass; otherwise one shared bit is enough.
        /// Archetype 0b0101 passes a candidate with 0b0100 and fails one with 0b0010, and the
        /// default of 0 fails every actor that has the data.
        /// </summary>
        protected bool CheckArchetype(PhoenixActor unitOfInterest)
        {
            LivingObjectData unitData = unitOfInterest.GetObjectData<LivingObjectData>();
            if (unitData == null)
            {
                return true;
            }

            return  (Archetype & unitData.Archetype) != 0;

        }
    }

}
