/*
 * Completes the acting unit's construction through the game, succeeding only when the actor is a
 * PhoenixActor whose building action is BUILDING and failing without side effects otherwise.
 */
using UnityEngine;
using System;
using DalviVan;
using DalviVan.BehaviorTree;

using Phoenix;


namespace Phoenix
{
    public class FinishBuilding : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                return BehaviorStatus.Failure;
            }

            if (actor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.BUILDING)
            {
                return BehaviorStatus.Failure;
            }

            PhoenixGame game = this.BehaviorTree.Game as PhoenixGame;
            game.FinishBuilding(actor, false);

            return BehaviorStatus.Success;
        }
    }
}
