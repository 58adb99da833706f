/*
 * Bullet stats record whose five values are protobuf members 1 to 5 and appear in the inspector
 * under Bullet. Initalize turns the DamageType ID into a cached DamageTypeData, which stays null
 * until Initalize runs. ComputeDelta, Clamp and ApplyDelta extend the base object arithmetic, but
 * only for Damage and AttackRange.
 */
using DalviVan.SecureTypes;
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class BulletData : MobileObjectData
    {
        [Newtonsoft.Json.JsonIgnore]
        private DamageTypeData m_damageTypeData;
        /// <summary>
        /// Filled only by Initalize and skipped by JSON serialization.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DamageTypeData DamageTypeData
        {
            get { return m_damageTypeData; }
        }

        public const int NullBulletID = 0;
        /// <summary>
        /// The properties read and write these fields through implicit conversions;
        /// CriticalHitValueMul starts at 1 and the others start at 0.
        /// </summary>
        private SecureFloat ___secured_Damage = (SecureFloat)0.0f;
        private SecureFloat ___secured_AttackRange = (SecureFloat)0.0f;
        private SecureInt ___secured_DamageType = (SecureInt)0;
        private SecureFloat ___secured_CriticalChance = (SecureFloat)0f;
        private SecureFloat ___secured_CriticalHitValueMul = (SecureFloat)1f;
        [ShowPropertyInInspector(Category = "Bullet"), ProtoMember(1)]
        public float Damage { get { return ___secured_Damage; } set { ___secured_Damage = value; } }
        [ShowPropertyInInspector(Category = "Bullet"), ProtoMember(2)]
        public float AttackRange { get { return ___secured_AttackRange; } set { ___secured_AttackRange = value; } }
        [ShowPropertyInInspector(Category = "Bullet", DataProviderType = typeof(DamageTypesDataProvider)), ProtoMember(3)]
        public int DamageType { get { return ___secured_DamageType; } set { ___secured_DamageType = value; } }
        [ShowPropertyInInspector(Category = "Bullet"), ProtoMember(4)]
        public float CriticalChance { get { return ___secured_CriticalChance; } set { ___secured_CriticalChance = value; } }
        [ShowPropertyInInspector(Category = "Bullet"), ProtoMember(5)]
        public float CriticalHitValueMul { get { return ___secured_CriticalHitValueMul; } set { ___secured_CriticalHitValueMul = value; } }

        public override void Initalize()
        {
            base.Initalize();

            // Resolved once from the current DamageType, so setting DamageType afterwards does not
            // update the cached object.
            m_damageTypeData = PhoenixGame.DamageDataManager.FindDataByID(DamageType); 
        }

        public override ObjectData ComputeDelta(ObjectData data)
        {
            // The result is this minus data: Damage 30 against 20 gives 10. CriticalChance,
            // CriticalHitValueMul and DamageType are not subtracted here.
            BulletData ret = (BulletData)base.ComputeDelta(data);
            BulletData first = (BulletData)data;

            ret.Damage = Damage - first.Damage;
            ret.AttackRange = AttackRange - first.AttackRange;

            return ret;
        }

        public override ObjectData Clamp(ObjectData data)
        {
            // Caps this at data's limits and returns the excess. Damage 50 with a limit of 40
            // leaves this at 40 and clamped at 10; at or under the limit the excess is 0 and this
            // keeps its value.
            BulletData clamped = (BulletData)base.Clamp(data);
            BulletData clamper = (BulletData)data;

            clamped.Damage = 0f;
            clamped.AttackRange = 0f;

            if (Damage > clamper.Damage)
            {
                clamped.Damage = Damage - clamper.Damage;
                Damage = clamper.Damage;
            }

            if(AttackRange > clamper.AttackRange)
            {
                clamped.AttackRange = AttackRange - clamper.AttackRange;
                AttackRange = clamper.AttackRange;
            }

            return clamped;
        }

        public override void ApplyDelta(ObjectData delta)
        {
            // Adds the delta's two values, so y.ApplyDelta(x.ComputeDelta(y)) gives y the Damage
            // and AttackRange of x.
            base.ApplyDelta(delta);
            BulletData clamper = (BulletData)delta;

            Damage += clamper.Damage;
            AttackRange += clamper.AttackRange;
        }
    }
}
