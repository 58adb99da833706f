/*
 * Leaf that reads the actor's BuildingData, copies its DefaultAction onto PlayerMapBuilding.Action
 * and then calls UpdatePlayerBytes on the player's game. Without BuildingData it fails and changes
 * nothing.
 */
using System;
using Phoenix;

namespace DalviVan.BehaviorTree
{
    public class SetUnitInBuilding : BehaviorNode
    {
        public SetUnitInBuilding()
        {
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            var data = actor.GetObjectData<BuildingData>();
			if (data == null)
			{
				return BehaviorStatus.Failure;
			}

			actor.PlayerMapBuilding.Action = data.DefaultAction;

            actor.Player.Game.UpdatePlayerBytes();

            return BehaviorStatus.Success;
        }
    }
}
