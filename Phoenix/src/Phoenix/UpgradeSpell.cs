/*
 * Upgrades the spell for the running actor's building when that building's pending action is
 * UPGRADE_SPELL, returning Success, and fails otherwise.
 */
using System;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public partial class UpgradeSpell : BehaviorNode
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                return BehaviorStatus.Failure;
            }

            // Any other pending action skips the upgrade and fails.
            if (actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_SPELL)
            {
                (BehaviorTree.Game as PhoenixGame).UpgradeSpell(actor, null, false);

                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
