/*
 * Succeeds only when the acting actor is a building whose current action matches the DefaultAction
 * in its building data, and fails for a missing actor, a non-building or a building without that
 * data.
 */
using UnityEngine;
using System;
using DalviVan;
using DalviVan.BehaviorTree;

using Phoenix;


namespace Phoenix
{
    public class IsBuildingDefaultActionActive : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null || actor.ActorType != PhoenixActorType.Building)
            {
                return BehaviorStatus.Failure;
            }

            BuildingData buildingData = actor.GetObjectData<BuildingData>();
            if (buildingData == null)
            {
                return BehaviorStatus.Failure;
            }

            if (actor.PlayerMapBuilding.Action != buildingData.DefaultAction)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
