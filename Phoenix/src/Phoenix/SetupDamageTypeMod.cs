/*
 * Applies a buff's armor-type and damage-type modifiers to the first actor in the buff's target
 * group. The node runs only on a Buff actor that has targets. It reads the buff's BuffData, looks
 * up each positive modifier ID through its data manager, and stores the record it finds on the
 * target's AttackingObjectData.
 */
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public partial class SetupDamageTypeMod : DealEffectBase
    {
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (actor == null || actor.ActorType != PhoenixActorType.Buff || !actor.HasTargetGroup)
            {
                return BehaviorStatus.Failure;
            }

            BuffData buffData = actor.GetObjectData<BuffData>();
            if (buffData == null)
            {
                return BehaviorStatus.Failure;
            }

            // An ID of zero or below skips this block. If both IDs are non-positive, the node
            // succeeds without changing anything.
            if (buffData.ArmorTypeMod > 0)
            {
                ArmorTypeData armorTypeMod = PhoenixGame.ArmorModDataManager.FindDataByID(buffData.ArmorTypeMod);
                if (armorTypeMod == null)
                {
                    return BehaviorStatus.Failure;
                }

                // Only the first target receives the modifier; the other targets in the group are
                // left as they are.
                AttackingObjectData attackingObjectData = actor.TargetGroup[0].GetObjectData<AttackingObjectData>();
                if (attackingObjectData == null)
                {
                    return BehaviorStatus.Failure;
                }

                attackingObjectData.ArmorTypeMod = armorTypeMod;
            }

            if (buffData.DamageTypeMod > 0)
            {
                // If this lookup fails, an armor modifier already assigned above stays on the
                // target.
                DamageTypeModData dmgTypeMod = PhoenixGame.DamageTypeModDataManager.FindDataByID(buffData.DamageTypeMod);
                if (dmgTypeMod == null)
                {
                    return BehaviorStatus.Failure;
                }

                AttackingObjectData attackingObjectData = actor.TargetGroup[0].GetObjectData<AttackingObjectData>();
                if (attackingObjectData == null)
                {
                    return BehaviorStatus.Failure;
                }

                attackingObjectData.DamageTypeMod = dmgTypeMod;
            }

            return BehaviorStatus.Success;
        }
    }
}
