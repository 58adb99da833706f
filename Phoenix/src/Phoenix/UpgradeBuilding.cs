/*
 * Upgrades the running actor's building when that building's pending action is UPGRADE, returning
 * Success, and fails otherwise.
 */
using System;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public partial class UpgradeBuilding : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                return BehaviorStatus.Failure;
            }

            // Any other pending action leaves the building unchanged and fails.
            if (actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE)
            {
                (BehaviorTree.Game as PhoenixGame).UpgradeBuilding(actor, false);
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
