/*
 * Behavior-tree condition that succeeds when the ticking actor's player is flagged as the
 * attacker, and fails when that player is not the attacker or the actor has no player.
 */
using UnityEngine;

using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class AmIAnAttacker : BehaviorNode
    {
        public AmIAnAttacker()
        {

        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor pa = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (pa.Player != null)
            {
                if (!pa.Player.IsAttacker)
                {
                    return BehaviorStatus.Failure;
                }

                return BehaviorStatus.Success;
            }
            return BehaviorStatus.Failure;
        }
    }
}
