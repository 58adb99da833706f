/*
 * Attacks targets from the actor's target group that are alive and within range, picked according
 * to Priority. Living targets in range are cached in the node's context data together with their
 * distances. The cache is rebuilt when it is absent or the group has changed significantly, and it
 * is reset in OnEnd. Damage and damage type are read through reflection from the actor's object
 * data. They are then adjusted by rune power, critical hits, the source's attack-power multiplier
 * and the target's evasion before the target's DealDamage is called.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using DalviVan.BehaviorTree;
using Newtonsoft.Json;

namespace Phoenix
{
    public class DealDamage : DealEffectBase
    {
        [JsonIgnore]
        public PropertyInfo m_damageTypeProperty;
        [JsonIgnore]
        public PropertyInfo m_damageValueProperty;

        public DealDamage()
            : base()
        {
            m_damageValueProperty = typeof(BulletData).GetProperty("Damage", BindingFlags.Instance | BindingFlags.Public);
            m_damageTypeProperty = typeof(BulletData).GetProperty("DamageType", BindingFlags.Instance | BindingFlags.Public);
        }

        protected override BehaviorStatus OnTick()
        {
            var myself = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            // Fails if either reflected property was not found on BulletData.
            if ((myself != null) && myself.HasTargetGroup && m_damageTypeProperty != null && m_damageValueProperty != null)
            {
                // Refreshes the cache and removes dead targets before a target is chosen; Range
                // comes from the base class.
                UpdateCachedTargets(myself, this.Range());

                var contextData = this.GetContextData<ContextData>(); 
                if (contextData.CachedAttackGroup.Count > 0)
                {
                    CachedTargetBase target = null;
                    switch (Priority)
                    {
                        case UnitPriority.FirstOne:
                            target = contextData.CachedAttackGroup[0];
                            break;
                        // All hits every cached target and returns Success without going through
                        // the single-target path.
                        case UnitPriority.All:
                            foreach (var activeTarget in contextData.CachedAttackGroup)
                            {
                                ApplyDamage(myself, activeTarget.m_actor);
                            }
                            return BehaviorStatus.Success;
                        case UnitPriority.Nearest:
                            target = NearestUnit(contextData.CachedAttackGroup);
                            break;
                        case UnitPriority.Furthest:
                            target = FurthestUnit(contextData.CachedAttackGroup);
                            break;
                        case UnitPriority.Strongest:
                            target = StrongestUnit(contextData.CachedAttackGroup);
                            break;
                        case UnitPriority.Weakest:
                            target = WeakestUnit(contextData.CachedAttackGroup);
                            break;
                    }

                    // A priority not listed leaves target null, so the tick falls through to
                    // Failure.
                    if (target != null)
                    {
                        ApplyDamage(myself, target.m_actor);
                        return BehaviorStatus.Success;
                    }
                }
            }
            return BehaviorStatus.Failure;
        }

        private void ApplyDamage(PhoenixActor myself, PhoenixActor target)
        {
            int damageType = (int)m_damageTypeProperty.GetValue(myself.ObjectData, null);
            float damageValue = (float)m_damageValueProperty.GetValue(myself.ObjectData, null);

            DamageTypeModData dmgTypeMod = null;
            ArmorTypeData armorTypeMod = null;

            // A spawned actor credits its spawner: the spawner's attack data, rune, random source
            // and attacking flag are used, while damage and damage type still come from this
            // actor's data.
            var actualSource = myself;
            if (myself.Spawner != null)
            {
                actualSource = myself.Spawner;
            }

            RuneData rune = actualSource.AttachedRune;
            if (rune == null)
            {
                rune = actualSource.AttachedRune;
            }

            var attackerData = actualSource.GetObjectData<AttackingObjectData>();
            if (attackerData != null)
            {
                float criticalChance = 0;
                float criticalChanceMul = 0;
                BulletData bulletData = null;

                // Critical values come from the bullet itself when this actor is a bullet,
                // otherwise from the bullet the attacker fires.
                if (myself.ActorType == PhoenixActorType.Bullet)
                {
                    bulletData = myself.ObjectData as BulletData;
                }
                else
                {
                    bulletData = PhoenixGame.BulletsDataManager.FindDataByID(attackerData.Bullet);
                }

                if (bulletData != null)
                {
                    criticalChance = bulletData.CriticalChance;
                    criticalChanceMul = bulletData.CriticalHitValueMul;
                }

                if (rune != null)
                {
                    damageValue = rune.AdjustAttackPower(damageValue);

                    // Rune scaling multiplies first, then adds: a chance of 0.1 with mul 2 and add
                    // 0.05 becomes 0.25.
                    criticalChance *= rune.CriticalChanceMul;
                    criticalChance += rune.CriticalChanceAdd;

                    criticalChanceMul *= rune.CriticalValueMul;
                    criticalChanceMul += rune.CriticalValueAdd;
                }

                if (criticalChance > 0)
                {
                    // The critical roll uses the source player's random generator, so each hit
                    // draws from that player's sequence.
                    if (actualSource.Player.Random.NextDouble() < criticalChance)
                    {
                        actualSource.PhoenixGame.InvokeActorCriticalHit(actualSource, criticalChanceMul);
                        damageValue *= criticalChanceMul;
                    }
                }

                // The attack-power multiplier applies after the critical hit, and the attacker's
                // damage-type and armor mods are passed on to the target.
                damageValue *= attackerData.AttackPowerMul;
                dmgTypeMod = attackerData.DamageTypeMod;
                armorTypeMod = attackerData.ArmorTypeMod;
            }

            var targetData = target.GetObjectData<LivingObjectData>();
            if (targetData != null)
            {
                float evadeChance = targetData.EvadeChance;
                float evadeFactor = targetData.EvadeDamageFactor;

                RuneData targetRune = target.AttachedRune;
                if (targetRune != null)
                {
                    evadeChance *= targetRune.EvadeChanceMul;
                    evadeChance += targetRune.EvadeChanceAdd;

                    evadeFactor *= targetRune.EvadeDamageFactorMul;
                    evadeFactor += targetRune.EvadeDamageFactorAdd;
                }

                // Evasion scales the damage instead of cancelling it: 100 damage with a factor of
                // 0.3, clamped to 0..1, becomes 30.
                if (target.Player.Random.NextDouble() < evadeChance)
                {
                    evadeFactor = Mathf.Clamp01(evadeFactor);
                    damageValue *= evadeFactor;
                    actualSource.PhoenixGame.InvokeActorEvade(target, evadeFactor);
                }
            }

            // The damage type and mods go to the target's own DealDamage, which finishes the
            // calculation.
            target.DealDamage(actualSource, damageType, damageValue, armorTypeMod, dmgTypeMod);

            actualSource.IsAttacking = true;
        }

        protected override void OnEnd()
        {
            // Clearing the cache forces a rebuild the next time this node runs.
            this.GetContextData<ContextData>().CachedAttackGroup = null;
            base.OnEnd();
        }

        protected void UpdateCachedTargets(PhoenixActor myself, float range)
        {
            // Add units in range
            var contextData = this.GetContextData<ContextData>();
            // The cache is rebuilt only when missing or when the group has changed significantly;
            // otherwise the distances from the last rebuild are reused.
            if (contextData.CachedAttackGroup == null || GroupHasChangedSignificantly())
            {
                contextData.CachedAttackGroup = new List<CachedTargetBase>();

                // Dead targets are collected and removed after the loop, because removing them
                // inside the index loop would skip entries.
                List<PhoenixActor> deadUnits = new List<PhoenixActor>();
                for (int i = 0; i < myself.TargetGroup.Count; i++)
                {
                    if (myself.TargetGroup[i].IsAlive)
                    {
                        var distance = myself.TargetGroup[i].GetLogicDistanceToActor(myself);
                        if (distance <= range)
                        {
                            contextData.CachedAttackGroup.Add(new CachedTargetBase(distance, myself.TargetGroup[i]));
                        }
                    }
                    else
                    {
                        deadUnits.Add(myself.TargetGroup[i]);
                    }
                }

                foreach (var deadUnit in deadUnits)
                {
                    myself.TargetGroup.Remove(deadUnit);
                }
            }
        }

        protected override BehaviorContextData CreateContextData()
        {
            // Supplies the nested subclass, so GetContextData<ContextData> returns the type this
            // node expects.
            return new ContextData();
        }

        public new class ContextData : DealEffectBase.ContextData
        {
            public ContextData()
            {
            }
        }
    }
}
