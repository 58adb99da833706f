/*
 * Behavior-tree condition that succeeds when at least Num units target the ticking actor, and
 * fails when fewer do or the actor has no player. With the default Num of 1, a single targeter is
 * enough.
 */
using UnityEngine;

using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class AmITargeted : BehaviorNode
    {
        [ShowPropertyInInspector]
        public float Num { get; set; }

        public AmITargeted()
        {
            Num = 1;    // At least one targeter if default is set
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor pa = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (pa.Player != null)
            {
                if (pa.NumberOfUnitsTargetingMe >= Num)
                {
                    return BehaviorStatus.Success;
                }

                return BehaviorStatus.Failure;
            }
            return BehaviorStatus.Failure;
        }
    }
}
