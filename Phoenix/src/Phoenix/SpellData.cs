/*
 * Holds a spell's data: upgrade time, bullet, second bullet, spawned unit and buff ids, archetype
 * flags, cooldowns, mana cost, range, gold price and power. Each value is kept in a SecureInt,
 * SecureLong or SecureFloat field and serialized by protobuf-net under tags 1 to 12.
 * GetUsableRange turns these values into the distance at which the spell can be used. When the
 * spell has no range of its own, it reads the units and bullets data managers on PhoenixGame.
 * SpellsDataProvider gives its base the Spells database path.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class SpellData : ObjectData
    {
        /// <summary>
        /// Id 0 stands for "no entry". GetUsableRange compares BulletID against it to decide
        /// whether a bullet should be looked up.
        /// </summary>
        public const int NullSpellID = 0;

        private SecureInt ___secured_UpgradeTime  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Level", IsTime = true)]
        [ProtoMember(1, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int UpgradeTime 
        {
            get { return (int)___secured_UpgradeTime; }
            set { ___secured_UpgradeTime = value; }
        }

        /// <summary>
        /// Starts at -1, while the other ids here start at 0.
        /// </summary>
        private SecureInt ___secured_BulletID  = new SecureInt(-1);
        [ShowPropertyInInspector(Category = "Spawn", DataProviderType = typeof(BulletsDataProvider))]
        [ProtoMember(2, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int BulletID 
        {
            get { return (int)___secured_BulletID; }
            set { ___secured_BulletID = value; }
        }

        private SecureInt ___secured_SecondBullet  = new SecureInt(0);
        [ProtoMember(3, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Spawn", DataProviderType = typeof(BulletsDataProvider))]
        public int SecondBullet 
        {
            get { return (int)___secured_SecondBullet; }
            set { ___secured_SecondBullet = value; }
        }

        private SecureInt ___secured_UnitID  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Spawn", DataProviderType = typeof(UnitsDataProvider))]
        [ProtoMember(4, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int UnitID 
        {
            get { return (int)___secured_UnitID; }
            set { ___secured_UnitID = value; }
        }

        private SecureInt ___secured_Buff  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Spawn", DataProviderType = typeof(BuffsDataProvider))]
        [ProtoMember(5, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        public int Buff 
        {
            get { return (int)___secured_Buff; }
            set { ___secured_Buff = value; }
        }

        /// <summary>
        /// A 64-bit value that the inspector attribute edits as flags (DataAsFlags), with
        /// ArchetypeDataProvider supplying the choices.
        /// </summary>
        private SecureLong ___secured_Archetype  = new SecureLong(0);
        [ProtoMember(6, IsRequired = false, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "General", DataProviderType = typeof(ArchetypeDataProvider), DataAsFlags = true)]
        public long Archetype 
        {
            get { return (long)___secured_Archetype; }
            set { ___secured_Archetype = value; }
        }

        /// <summary>
        /// Cooldown and StartupCooldown both default to 1 rather than 0.
        /// </summary>
        private SecureFloat ___secured_Cooldown  = new SecureFloat(1f);
        [ProtoMember(7, IsRequired = false, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "General")]
        public float Cooldown 
        {
            get { return (float)___secured_Cooldown; }
            set { ___secured_Cooldown = value; }
        }

        private SecureFloat ___secured_StartupCooldown  = new SecureFloat(1f);
        [ShowPropertyInInspector(Category = "General")]
        [ProtoMember(8, IsRequired = false, DataFormat = DataFormat.Default)]
        public float StartupCooldown 
        {
            get { return (float)___secured_StartupCooldown; }
            set { ___secured_StartupCooldown = value; }
        }

        private SecureFloat ___secured_ManaCost  = new SecureFloat(0f);
        [ShowPropertyInInspector(Category = "General")]
        [ProtoMember(9, IsRequired = false, DataFormat = DataFormat.Default)]
        public float ManaCost 
        {
            // The getter returns whatever was set or loaded; the stored value is
            // kept in the secured field.
            get { return (float)___secured_ManaCost; }
            set { ___secured_ManaCost = value; }
        }

        private SecureFloat ___secured_Range  = new SecureFloat(0f);
        [ShowPropertyInInspector(Category = "General")]
        [ProtoMember(10, IsRequired = false, DataFormat = DataFormat.Default)]
        public float Range 
        {
            get { return (float)___secured_Range; }
            set { ___secured_Range = value; }
        }

        private SecureInt ___secured_GoldPrice  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Economy")]
        [ProtoMember(11, DataFormat = DataFormat.TwosComplement)]
        public int GoldPrice 
        {
            get { return (int)___secured_GoldPrice; }
            set { ___secured_GoldPrice = value; }
        }

        private SecureInt ___secured_Power  = new SecureInt(1);
        [ShowPropertyInInspector(Category = "Attack")]
        [ProtoMember(12, DataFormat = DataFormat.TwosComplement)]
        public int Power 
        {
            get { return (int)___secured_Power; }
            set { ___secured_Power = value; }
        }

        /// <summary>
        /// Returns Range when it is positive. Otherwise it starts from the caster unit's
        /// AttackRange and, if a bullet is set, uses the bullet's AttackRange instead when that is
        /// positive. Example: Range 0, unit range 4, bullet range 6 gives 6; with bullet range 0 it
        /// gives 4; Range 3 gives 3 with no lookups at all.
        /// </summary>
        public float GetUsableRange()
        {
            // Get general spell range
            if (this.Range > 0)
            {
                return this.Range;
            }

            // If it's 0, get spell caster unit attack range
            float range = PhoenixGame.UnitsDataManager.FindDataByID(this.UnitID).AttackRange;

            // If spell also has a bullet, get bullet range
            if(this.BulletID != SpellData.NullSpellID)
            {
                BulletData bData = PhoenixGame.BulletsDataManager.FindDataByID(this.BulletID);
                // A missing bullet entry is logged with both the bullet id and the spell name, and
                // the unit range is returned as the fallback.
                if (bData == null)
                {
                    PhoenixLog.LogError("Bullet id:" + this.BulletID + " from spell:" + this.Name + " not found!");
                    return range;
                }

                float bulletRange = bData.AttackRange;
                // A bullet range of 0 or less keeps the unit range.
                if(bulletRange > 0)
                {
                    range = bulletRange;
                }
            }

            return range;
        }
    }

    /// <summary>
    /// Passes the game instance and the Spells database path to ObjectDataProvider and adds nothing
    /// else.
    /// </summary>
    class SpellsDataProvider : ObjectDataProvider
    {
        public SpellsDataProvider(DalviVan.GameFramework.GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Spells.db")
        {
        }
    }
}
