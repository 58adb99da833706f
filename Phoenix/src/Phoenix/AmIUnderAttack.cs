/*
 * Behavior-tree condition that mirrors the actor's IsAttacked flag, giving Success while it is
 * true and Failure otherwise, and only reads the flag.
 */
using UnityEngine;

using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class AmIUnderAttack : BehaviorNode
    {
        public AmIUnderAttack()
        {

        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor pa = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (pa.IsAttacked == true)
            {
                return BehaviorStatus.Success;
            }
            else
            {
                return BehaviorStatus.Failure;
            }
        }
    }
}
