/*
 * Fires bullet actors from the running actor toward its targets. The bullet ID comes from the
 * Bullet property or from the actor's own data. Each bullet starts at the shooter's logic position
 * and gets a one-waypoint path to a target's position at the moment it is fired. Either one bullet
 * carries the whole target group toward the first target, or, with SpawnForEveryTarget, each
 * target gets its own bullet holding only that target. After spawning, the shooter is flagged as
 * attacking.
 */
using System.Collections.Generic;

using DalviVan.BehaviorTree;
using DalviVan;

using UnityEngine;

namespace Phoenix
{
    public partial class SpawnBullet : BehaviorNode
    {
        /// <summary>
        /// Database uses the Bullet property. Actor and ActorSecond read the primary or secondary
        /// bullet ID from the shooter's SpellData when it is a spell, and from its
        /// AttackingObjectData otherwise.
        /// </summary>
        public enum SourceType
        {
            Database,
            Actor,
            ActorSecond
        }

        [ShowPropertyInInspector]
        public SourceType Source
        {
            get;
            set;
        }

        [ShowPropertyInInspector(DataProviderType = typeof(BulletsDataProvider), ToggleProperty = "Source", TogglePropertyValue = SourceType.Database)]
        public int Bullet
        {
            get;
            set;
        }

        [ShowPropertyInInspector]
        public bool SpawnForEveryTarget
        {
            get;
            set;
        }

        public SpawnBullet()
        {
            SpawnForEveryTarget = false;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                PhoenixLog.LogError("Behaviour does not have Actor!");
                return BehaviorStatus.Failure;
            }

            if (!actor.HasTargetGroup)
            {
                return BehaviorStatus.Failure;
            }

            int bulletId = GetBulletId(actor);

            // A group of one takes this single-bullet branch even when SpawnForEveryTarget is set.
            if (!SpawnForEveryTarget || actor.TargetGroup.Count == 1)
            {
                PhoenixActor bulletActor = SpawnBulletActor(actor, bulletId, actor.TargetGroup[0].LogicPosition);
                if (bulletActor == null)
                {
                    return BehaviorStatus.Failure;
                }
                bulletActor.TargetGroup = new PhoenixTargetGroup(actor.TargetGroup, bulletActor);
            }
            else
            {
                // If a spawn fails partway, the bullets already created stay in play. The shooter
                // is not flagged as attacking, because the method returns before that step.
                for (int i = 0; i < actor.TargetGroup.Count; i++)
                {
                    PhoenixActor bulletActor = SpawnBulletActor(actor, bulletId, actor.TargetGroup[i].LogicPosition);
                    if (bulletActor == null)
                    {
                        return BehaviorStatus.Failure;
                    }
                    bulletActor.TargetGroup = new PhoenixTargetGroup(bulletActor);
                    bulletActor.TargetGroup.Add(actor.TargetGroup[i]);
                }
            }

            actor.IsAttacking = true;

            return BehaviorStatus.Success;
        }

        private PhoenixActor SpawnBulletActor(PhoenixActor myself, int bulletId, Vector3 targetPos)
        {
            PhoenixActor bulletActor = myself.SpawnActor(PhoenixActorType.Bullet, bulletId, -1, -1, myself);
            if (bulletActor == null)
            {
                return null;
            }
            bulletActor.Position = myself.LogicPosition;
            // The path holds one point, the target's x and z. The bullet therefore heads to where
            // the target stood when fired, and the height is dropped.
            bulletActor.SetPathToFollow(new List<Vector2>(new Vector2[] { new Vector2(targetPos.x, targetPos.z) }));

            return bulletActor;
        }

        private int GetBulletId(PhoenixActor actor)
        {
            if (Source == SourceType.Database)
            {
                return Bullet;
            }

            // The type is read from the context actor, which is the same object OnTick passed in
            // as actor. A spell reads SpellData; any other type reads AttackingObjectData.
            if ((BehaviorTree.BTContext.Actor as PhoenixActor).ActorType == PhoenixActorType.Spell)
            {
                SpellData spellData = actor.GetObjectData<SpellData>();
                if (spellData != null)
                {
                    if (Source == SourceType.ActorSecond)
                    {
                        return spellData.SecondBullet;
                    }
                    else
                    {
                        return spellData.BulletID;
                    }

                }
            }
            else
            {
                AttackingObjectData unitData = actor.GetObjectData<AttackingObjectData>();
                if (unitData != null)
                {
                    if (Source == SourceType.ActorSecond)
                    {
                        return unitData.SecondBullet;
                    }
                    else
                    {
                        return unitData.Bullet;
                    }
                }
            }

            // Returns -1 when the needed data record is missing; OnTick passes it to SpawnActor
            // unchanged.
            return -1;
        }
    }

}
