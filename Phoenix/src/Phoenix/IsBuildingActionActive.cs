/*
 * Succeeds only when the acting actor is a building whose current building action equals the
 * configured Action, and fails for a missing actor or a non-building.
 */
using UnityEngine;
using System;
using DalviVan;
using DalviVan.BehaviorTree;

using Phoenix;


namespace Phoenix
{
    public class IsBuildingActionActive : BehaviorNode
    {
        [ShowPropertyInInspector]
        public PlayerMapBuilding.BuildingAction Action
        {
            get;
            set;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null || actor.ActorType != PhoenixActorType.Building)
            {
                return BehaviorStatus.Failure;
            }

            if (actor.PlayerMapBuilding.Action != this.Action)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
