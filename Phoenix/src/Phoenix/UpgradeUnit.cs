/*
 * Upgrades the troop for the running actor's building when that building's pending action is
 * UPGRADE_TROOP, returning Success, and fails otherwise.
 */
using System;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public partial class UpgradeUnit : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                return BehaviorStatus.Failure;
            }

            // Any other pending action skips the upgrade and fails.
            if (actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP)
            {
                (BehaviorTree.Game as PhoenixGame).UpgradeTroop(actor, false);

                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
