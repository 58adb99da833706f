/*
 * Extends mobile object data with defensive stats (targetability, health, armor, armor type,
 * evasion) and an archetype bit mask, and supports delta operations between two instances.
 * Initalize must run before ArmorTypeData is read, because it resolves the ArmorType ID into that
 * cached object. Clamp caps this object's Health and Armor at another instance's values and
 * reports the excess. ComputeDelta stores differences that ApplyDelta adds back on the other
 * instance. ProtoInclude registers ObjectShopData as a protobuf subtype under field 1000.
 */
using System.ComponentModel;
using DalviVan;
using ProtoBuf;
using Newtonsoft.Json;

// this file contains object and character data classes
namespace Phoenix
{
    using DalviVan.SecureTypes;

    [ProtoContract(UseProtoMembersOnly = true)]
    [ProtoInclude(1000, typeof(ObjectShopData))]
    public class LivingObjectData : MobileObjectData
    {
        /// <summary>
        /// A cached lookup that stays null until Initalize runs. It is skipped by JSON, and
        /// UseProtoMembersOnly leaves it out of protobuf as well.
        /// </summary>
        [JsonIgnore]
        ArmorTypeData m_armorTypeData;

        [JsonIgnore]
        public ArmorTypeData ArmorTypeData { get { return m_armorTypeData; } }

        #region Defense

        /// <summary>
        /// The initializer and DefaultValue both make true the default, so an omitted value reads
        /// as true.
        /// </summary>
        [ShowPropertyInInspector(Category = "Defense")]
        [DefaultValue(true)]
        [ProtoMember(1)]
        public bool Targetable { get; set; } = true;

        private SecureFloat ___secured_Health = new SecureFloat(0);

        [ShowPropertyInInspector(Category = "Defense")]
        [ProtoMember(2)]
        public float Health
        {
            get { return ___secured_Health; }
            set { ___secured_Health = value; }
        }

        private SecureFloat ___secured_Armor = new SecureFloat(0);

        [ProtoMember(3)]
        [ShowPropertyInInspector(Category = "Defense")]
        public float Armor
        {
            get { return ___secured_Armor; }
            set { ___secured_Armor = value; }
        }

        private SecureInt ___secured_ArmorType = new SecureInt(0);

        [ProtoMember(4)]
        [ShowPropertyInInspector(Category = "Defense", DataProviderType = typeof(ArmorTypesDataProvider))]
        public int ArmorType
        {
            get { return ___secured_ArmorType; }
            set { ___secured_ArmorType = value; }
        }

        #endregion

        #region General

        private SecureLong ___secured_Archetype = new SecureLong(0);

        [ShowPropertyInInspector(Category = "General", DataProviderType = typeof(ArchetypeDataProvider), DataAsFlags = true)]
        [ProtoMember(5)]
        public long Archetype
        {
            get { return ___secured_Archetype; }
            set { ___secured_Archetype = value; }
        }
        #endregion

        #region Evade

        private SecureFloat ___secured_EvadeChance = new SecureFloat(0);

        [ShowPropertyInInspector(Category = "Evade")]
        [ProtoMember(6)]
        public float EvadeChance
        {
            get { return ___secured_EvadeChance; }
            set { ___secured_EvadeChance = value; }
        }

        private SecureFloat ___secured_EvadeDamageFactor = new SecureFloat(0);

        [ShowPropertyInInspector(Category = "Evade")]
        [ProtoMember(7)]
        public float EvadeDamageFactor
        {
            get { return ___secured_EvadeDamageFactor; }
            set { ___secured_EvadeDamageFactor = value; }
        }

        #endregion

        public LivingObjectData() { }

        public override void Initalize()
        {
            base.Initalize();

            // Resolved only here, so changing ArmorType later leaves ArmorTypeData stale until
            // Initalize runs again.
            m_armorTypeData = PhoenixGame.ArmorDataManager.FindDataByID(ArmorType);
        }

        /// <summary>
        /// True only when every bit of mask is set: Archetype 0b0110 with mask 0b0010 gives true,
        /// with mask 0b0011 gives false, and a zero mask always gives true.
        /// </summary>
        public bool CheckArchetype(long mask)
        {
            return (Archetype & mask) == mask;
        }

        public override ObjectData Clamp(ObjectData data)
        {
            // Both casts require the base result and data to be LivingObjectData; any other type
            // throws InvalidCastException.
            var delta = (LivingObjectData)base.Clamp(data);
            var given = (LivingObjectData)data;

            // Zeroed first, so a stat that needs no clamping reports no excess whatever the base
            // call left in delta.
            delta.Health = 0;
            delta.Armor = 0;

            // Clamp changes this object as well: e.g. Health 120 against a given 100 sets
            // delta.Health to 20 and this Health to 100, while a lower value is left alone.
            if (Health > given.Health)
            {
                delta.Health = Health - given.Health;
                Health = given.Health;
            }

            if (Armor > given.Armor)
            {
                delta.Armor = Armor - given.Armor;
                Armor = given.Armor;
            }

            return delta;
        }

        public override ObjectData ComputeDelta(ObjectData data)
        {
            var delta = (LivingObjectData)base.ComputeDelta(data);
            var rhs = (LivingObjectData)data;

            // Health and Armor are stored as differences, so ApplyDelta on the other object adds
            // them back. Targetable is not numeric, so the delta carries this object's value.
            delta.Health = Health - rhs.Health;
            delta.Armor = Armor - rhs.Armor;
            // Targetable is copied rather than subtracted, so ApplyDelta overwrites the target's
            // flag with this object's value.
            delta.Targetable = Targetable;
            return delta;
        }

        public override void ApplyDelta(ObjectData delta)
        {
            base.ApplyDelta(delta);
            var rhs = (LivingObjectData)delta;
            // Adds the stored difference back: a target with Health 80 and a delta of 20 (from 100
            // - 80 in ComputeDelta) ends at 100.
            Health += rhs.Health;
            Armor += rhs.Armor;
            Targetable = rhs.Targetable;
        }
    }
}
