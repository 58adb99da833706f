/*
 * Behavior-tree action that passes the inspector-set ShakeImpulse to the game's
 * InvokeScreenshakeApplied and reports Success on the same tick, without waiting for any shake to
 * play.
 */
using UnityEngine;

using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class ApplyScreenshake : BehaviorNode
    {

        [ShowPropertyInInspector]
        public float ShakeImpulse { get; set; }

        public ApplyScreenshake()
        {

        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            game.InvokeScreenshakeApplied(ShakeImpulse);

            return BehaviorStatus.Success;
        }
    }
}
