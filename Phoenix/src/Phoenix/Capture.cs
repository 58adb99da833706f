/*
 * Hands enemies in the actor's target group over to another player once their health falls to a
 * set fraction of their original health. A target is captured when its current health divided by
 * its original health is at most Health. Capture switches the target's owner, can restore its full
 * health and can clear the target's own target group. The node succeeds whenever the actor has a
 * target group, even if no target qualified.
 */
using UnityEngine;
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class Capture : BehaviorNode
    {
        [ShowPropertyInInspector]
        public float Health { get; set; }
        [ShowPropertyInInspector]
        public bool RestoreHealth { get; set; }
        [ShowPropertyInInspector]
        public bool ClearTargets { get; set; }
        [ShowPropertyInInspector]
        public bool Attacker { get; set; }

        public Capture()
        {
            Health = 0.25f;
            RestoreHealth = true;
            ClearTargets = true;
            Attacker = true;
        }

        protected override BehaviorStatus OnTick()
        {
            var myself = this.BehaviorTree.BTContext.Actor as PhoenixActor;

            if (myself.HasTargetGroup)
            {
                for (int i = 0; i < myself.TargetGroup.Count; i++)
                {
                    var target = myself.TargetGroup[i];
                    var enemyData = target.GetObjectData<LivingObjectData>();
                    var origEnemyData = target.OriginalObjectData as LivingObjectData;

                    // Targets that lack either living data or original data are skipped.
                    if (enemyData != null && origEnemyData != null)
                    {
                        if (enemyData.Health / origEnemyData.Health <= Health)
                        {// Capture!
                            var game = myself.Game as PhoenixGame;
                            if (game != null)
                            {
                                game.Scene.ActorSwitchPlayer(target, Attacker ? myself.Player : game.EnemyPlayer);
                            }
                            if (RestoreHealth)
                            {
                                // Sets health back to the original value, so the captured actor
                                // starts at full health.
                                enemyData.Health = origEnemyData.Health;
                            }
                            if (ClearTargets)
                            {
                                // Empties the list of targets the captured actor was tracking
                                // under its former owner.
                                target.TargetGroup.Clear();
                            }
                        }
                    }
                }
                return BehaviorStatus.Success;
            }
            return BehaviorStatus.Failure;
        }
    }
}
