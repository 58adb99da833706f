/*
 * Holds one rune's stat modifiers and applies them to unit data, spell data and attack power, each
 * time as value times a multiplier plus an addend. Every number sits in a SecureInt or SecureFloat
 * field and is reached only through a property that casts to and from the plain type. Those
 * properties also carry the protobuf tags and inspector categories. GetAdjustedUnitData,
 * GetAdjustedSpellData and AdjustAttackPower only read the rune's values, while Lerp builds a new
 * rune between this one and another.
 */
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;
using DalviVan;

namespace Phoenix
{
  /// <summary>
  /// Only ProtoMember-tagged members are serialized, so the private secured fields never reach the
  /// stream and tags 1 to 31 on the properties define the stored format; renumbering a tag would
  /// read existing data into the wrong property.
  /// </summary>
  [ProtoContract(UseProtoMembersOnly = true)]
  public class RuneData : ObjectDataBase
  {
    /// <summary>
    /// Constant rune ID of zero; Lerp marks its results with -1 instead, so the two values stay
    /// distinct.
    /// </summary>
    public const int NullRuneID = 0;

    /// <summary>
    /// Backing store for MaxLevel; each property below reads and writes exactly one of these fields
    /// through explicit casts, so adding a stat needs both a field here and a tagged property.
    /// </summary>
    private SecureInt securedMaxLevel = new SecureInt(0);
    /// <summary>
    /// Unit-stat multipliers here start at 1 and their addends at 0, so a freshly constructed pair
    /// leaves the stat unchanged: 1 * 100 + 0 = 100.
    /// </summary>
    private SecureFloat securedHpMod = new SecureFloat(1f);
    private SecureFloat securedHpAdd = new SecureFloat(0f);
    private SecureFloat securedDamageMod = new SecureFloat(1f);
    private SecureFloat securedDamageAdd = new SecureFloat(0f);
    private SecureFloat securedAttacksPerSecondMod = new SecureFloat(1f);
    private SecureFloat securedAttacksPerSecondAdd = new SecureFloat(0f);
    private SecureFloat securedArmorMod = new SecureFloat(1f);
    private SecureFloat securedArmorAdd = new SecureFloat(0f);
    private SecureFloat securedSpeedMod = new SecureFloat(1f);
    private SecureFloat securedSpeedAdd = new SecureFloat(0f);
    private SecureInt securedSacrificeXp = new SecureInt(0);
    private SecureInt securedMinXp = new SecureInt(0);
    private SecureInt securedBoostCost = new SecureInt(0);
    private SecureFloat securedCriticalChanceMul = new SecureFloat(0f);
    private SecureFloat securedCriticalChanceAdd = new SecureFloat(0f);
    private SecureFloat securedCriticalValueAdd = new SecureFloat(0f);
    private SecureFloat securedCriticalValueMul = new SecureFloat(0f);
    private SecureFloat securedEvadeChanceAdd = new SecureFloat(0f);
    private SecureFloat securedEvadeChanceMul = new SecureFloat(0f);
    private SecureFloat securedEvadeDamageFactorAdd = new SecureFloat(0f);
    private SecureFloat securedEvadeDamageFactorMul = new SecureFloat(0f);
    private SecureFloat securedSpellCooldownMul = new SecureFloat(0f);
    private SecureFloat securedSpellCooldownAdd = new SecureFloat(0f);
    private SecureFloat securedSpellLifetimeMul = new SecureFloat(0f);
    private SecureFloat securedSpellLifetimeAdd = new SecureFloat(0f);
    private SecureFloat securedSpellManaCostMul = new SecureFloat(0f);
    private SecureFloat securedSpellManaCostAdd = new SecureFloat(0f);
    private SecureFloat securedSpecialRechargeTime = new SecureFloat(0f);
    private SecureInt securedSpecialBuff = new SecureInt(0);

    /// <summary>
    /// TwosComplement writes the int as a plain varint; every int property in this class uses this
    /// same format.
    /// </summary>
    [ShowPropertyInInspector(Category = "Rune"), ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
    public int MaxLevel { get { return (int)securedMaxLevel; } set { securedMaxLevel = (SecureInt)value; } }

    /// <summary>
    /// Multiplies Health in GetAdjustedUnitData before HpAdd is added.
    /// </summary>
    [ShowPropertyInInspector(Category = "Health"), ProtoMember(2)]
    public float HpMod { get { return (float)securedHpMod; } set { securedHpMod = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Health"), ProtoMember(3)]
    public float HpAdd { get { return (float)securedHpAdd; } set { securedHpAdd = (SecureFloat)value; } }

    /// <summary>
    /// GetAdjustedUnitData does not use the damage pair; it takes effect only through
    /// AdjustAttackPower.
    /// </summary>
    [ShowPropertyInInspector(Category = "Attack"), ProtoMember(4)]
    public float DamageMod { get { return (float)securedDamageMod; } set { securedDamageMod = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Attack"), ProtoMember(5)]
    public float DamageAdd { get { return (float)securedDamageAdd; } set { securedDamageAdd = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Attack"), ProtoMember(6)]
    public float AttacksPerSecondMod { get { return (float)securedAttacksPerSecondMod; } set { securedAttacksPerSecondMod = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Attack"), ProtoMember(7)]
    public float AttacksPerSecondAdd { get { return (float)securedAttacksPerSecondAdd; } set { securedAttacksPerSecondAdd = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Armor"), ProtoMember(8)]
    public float ArmorMod { get { return (float)securedArmorMod; } set { securedArmorMod = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Armor"), ProtoMember(9)]
    public float ArmorAdd { get { return (float)securedArmorAdd; } set { securedArmorAdd = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Speed"), ProtoMember(10)]
    public float SpeedMod { get { return (float)securedSpeedMod; } set { securedSpeedMod = (SecureFloat)value; } }
    
    [ShowPropertyInInspector(Category = "Speed"), ProtoMember(11)]
    public float SpeedAdd { get { return (float)securedSpeedAdd; } set { securedSpeedAdd = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Xp"), ProtoMember(12, DataFormat = DataFormat.TwosComplement)]
    public int SacrificeXp { get { return (int)securedSacrificeXp; } set { securedSacrificeXp = (SecureInt)value; } }

    [ShowPropertyInInspector(Category = "Xp"), ProtoMember(13, DataFormat = DataFormat.TwosComplement)]
    public int MinXp { get { return (int)securedMinXp; } set { securedMinXp = (SecureInt)value; } }

    [ShowPropertyInInspector(Category = "Boost"), ProtoMember(14, DataFormat = DataFormat.TwosComplement)]
    public int BoostCost { get { return (int)securedBoostCost; } set { securedBoostCost = (SecureInt)value; } }

    /// <summary>
    /// Lerp interpolates the critical values, but no method in this class applies them.
    /// </summary>
    [ShowPropertyInInspector(Category = "Critical"), ProtoMember(15)]
    public float CriticalChanceMul { get { return (float)securedCriticalChanceMul; } set { securedCriticalChanceMul = (SecureFloat)value; } }
    
    [ShowPropertyInInspector(Category = "Critical"), ProtoMember(16)]
    public float CriticalChanceAdd { get { return (float)securedCriticalChanceAdd; } set { securedCriticalChanceAdd = (SecureFloat)value; } }
    
    [ShowPropertyInInspector(Category = "Critical"), ProtoMember(17)]
    public float CriticalValueAdd { get { return (float)securedCriticalValueAdd; } set { securedCriticalValueAdd = (SecureFloat)value; } }
    
    [ShowPropertyInInspector(Category = "Critical"), ProtoMember(18)]
    public float CriticalValueMul { get { return (float)securedCriticalValueMul; } set { securedCriticalValueMul = (SecureFloat)value; } }
    
    /// <summary>
    /// Lerp interpolates the evade chance values, but no method in this class applies them.
    /// </summary>
    [ShowPropertyInInspector(Category = "Evade"), ProtoMember(19)]
    public float EvadeChanceAdd { get { return (float)securedEvadeChanceAdd; } set { securedEvadeChanceAdd = (SecureFloat)value; } }
    
    [ShowPropertyInInspector(Category = "Evade"), ProtoMember(20)]
    public float EvadeChanceMul { get { return (float)securedEvadeChanceMul; } set { securedEvadeChanceMul = (SecureFloat)value; } }
    
    /// <summary>
    /// Lerp does not set the evade damage factors, so its result holds whatever Clone produced for
    /// them.
    /// </summary>
    [ShowPropertyInInspector(Category = "Evade"), ProtoMember(21)]
    public float EvadeDamageFactorAdd { get { return (float)securedEvadeDamageFactorAdd; } set { securedEvadeDamageFactorAdd = (SecureFloat)value; } }
    
    [ShowPropertyInInspector(Category = "Evade"), ProtoMember(22)]
    public float EvadeDamageFactorMul { get { return (float)securedEvadeDamageFactorMul; } set { securedEvadeDamageFactorMul = (SecureFloat)value; } }

    /// <summary>
    /// GetAdjustedSpellData applies the spell pairs; Lerp leaves them as Clone produced them.
    /// </summary>
    [ShowPropertyInInspector(Category = "Spell"), ProtoMember(23)]
    public float SpellCooldownMul { get { return (float)securedSpellCooldownMul; } set { securedSpellCooldownMul = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Spell"), ProtoMember(24)]
    public float SpellCooldownAdd { get { return (float)securedSpellCooldownAdd; } set { securedSpellCooldownAdd = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Spell"), ProtoMember(25)]
    public float SpellLifetimeMul { get { return (float)securedSpellLifetimeMul; } set { securedSpellLifetimeMul = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Spell"), ProtoMember(26)]
    public float SpellLifetimeAdd { get { return (float)securedSpellLifetimeAdd; } set { securedSpellLifetimeAdd = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Spell"), ProtoMember(27)]
    public float SpellManaCostMul { get { return (float)securedSpellManaCostMul; } set { securedSpellManaCostMul = (SecureFloat)value; } }

    [ShowPropertyInInspector(Category = "Spell"), ProtoMember(28)]
    public float SpellManaCostAdd { get { return (float)securedSpellManaCostAdd; } set { securedSpellManaCostAdd = (SecureFloat)value; } }

    // Spécial
    [ShowPropertyInInspector(Category = "Special"), ProtoMember(29)]
    public float SpecialRechargeTime { get { return (float)securedSpecialRechargeTime; } set { securedSpecialRechargeTime = (SecureFloat)value; } }

    /// <summary>
    /// The inspector attribute names BuffsDataProvider as the data provider for this integer field.
    /// </summary>
    [ShowPropertyInInspector(Category = "Special", DataProviderType = typeof(BuffsDataProvider)), ProtoMember(30, DataFormat = DataFormat.TwosComplement)]
    public int SpecialBuff { get { return (int)securedSpecialBuff; } set { securedSpecialBuff = (SecureInt)value; } }

    /// <summary>
    /// Unlike the other values, this string is a plain auto-property with no secure wrapper.
    /// </summary>
    [ShowPropertyInInspector(Category = "Special"), ProtoMember(31)] public string ValueStringId { get; set; }

    // Méthode

    public UnitData GetAdjustedUnitData(UnitData unitData)
    {
      // Changes go onto the object returned by Clone() instead of onto unitData itself. Each stat
      // becomes Mod * value + Add, with the multiply done first: Health 100, HpMod 1.5 and HpAdd
      // 20 give 1.5 * 100 + 20 = 170.
      var data = unitData.Clone() as UnitData;
      data.Health = HpMod * data.Health + HpAdd;
      // Movement speed, attack rate and armor follow the same multiply-then-add rule, each with
      // its own pair.
      data.MovementSpeed = SpeedMod * data.MovementSpeed + SpeedAdd;
      data.AttacksPerSecond = AttacksPerSecondMod * data.AttacksPerSecond + AttacksPerSecondAdd;
      data.Armor = ArmorMod * data.Armor + ArmorAdd;

      return data;
    }

    public SpellData GetAdjustedSpellData(SpellData spellData)
    {
      // Same multiply-then-add rule on the clone: Cooldown 10, SpellCooldownMul 0.8 and
      // SpellCooldownAdd -1 give 0.8 * 10 - 1 = 7.
      var data = spellData.Clone() as SpellData;
      data.Cooldown = SpellCooldownMul * data.Cooldown + SpellCooldownAdd;
      data.Lifetime = SpellLifetimeMul * data.Lifetime + SpellLifetimeAdd;
      // Only Cooldown, Lifetime and ManaCost are touched; every other spell value stays as Clone
      // produced it.
      data.ManaCost = SpellManaCostMul * data.ManaCost + SpellManaCostAdd;
      return data;
    }

    public float AdjustAttackPower(float attackPower)
    {
      // Example: attack power 40 with DamageMod 1.25 and DamageAdd 5 returns 1.25 * 40 + 5 = 55.
      return DamageMod * attackPower + DamageAdd;
    }

    public RuneData Lerp(RuneData otherUnitData, float alpha)
    {
      // Starts from a Clone of this rune, so every property not assigned below keeps what Clone
      // produced. This includes MaxLevel, MinXp, BoostCost, the evade damage factors, all spell
      // values and the special fields.
      var lerpData = (RuneData)Clone();
      // Mathf.Lerp clamps alpha to 0..1, so alpha 0 gives this rune's value and alpha 1 the
      // other's. With HpMod 1 and 2 and alpha 0.25 the result is 1.25, and alpha 3 behaves like 1.
      lerpData.HpMod = Mathf.Lerp(HpMod, otherUnitData.HpMod, alpha);
      lerpData.HpAdd = Mathf.Lerp(HpAdd, otherUnitData.HpAdd, alpha);
      lerpData.DamageMod = Mathf.Lerp(DamageMod, otherUnitData.DamageMod, alpha);
      lerpData.DamageAdd = Mathf.Lerp(DamageAdd, otherUnitData.DamageAdd, alpha);
      lerpData.AttacksPerSecondMod = Mathf.Lerp(AttacksPerSecondMod, otherUnitData.AttacksPerSecondMod, alpha);
      lerpData.AttacksPerSecondAdd = Mathf.Lerp(AttacksPerSecondAdd, otherUnitData.AttacksPerSecondAdd, alpha);
      lerpData.SpeedMod = Mathf.Lerp(SpeedMod, otherUnitData.SpeedMod, alpha);
      lerpData.SpeedAdd = Mathf.Lerp(SpeedAdd, otherUnitData.SpeedAdd, alpha);
      lerpData.ArmorMod = Mathf.Lerp(ArmorMod, otherUnitData.ArmorMod, alpha);
      lerpData.ArmorAdd = Mathf.Lerp(ArmorAdd, otherUnitData.ArmorAdd, alpha);
      // SacrificeXp is an int, so the blended float is rounded back: 100 and 200 at alpha 0.33
      // give 133.
      lerpData.SacrificeXp = Mathf.RoundToInt(Mathf.Lerp(SacrificeXp, otherUnitData.SacrificeXp, alpha));
      // The name always comes from this rune, never from otherUnitData.
      lerpData.Name = Name;
      // -1 is distinct from NullRuneID, which is 0.
      lerpData.ID = -1; // C'est l'id du résultat du lerp. Ce n'est pas la donnée associée au model de rune

      // The critical and evade chance pairs are blended the same clamped way as the unit stats
      // above.
      lerpData.CriticalChanceMul = Mathf.Lerp(CriticalChanceMul, otherUnitData.CriticalChanceMul, alpha);
      lerpData.CriticalChanceAdd = Mathf.Lerp(CriticalChanceAdd, otherUnitData.CriticalChanceAdd, alpha);
      lerpData.CriticalValueAdd = Mathf.Lerp(CriticalValueAdd, otherUnitData.CriticalValueAdd, alpha);
      lerpData.CriticalValueMul = Mathf.Lerp(CriticalValueMul, otherUnitData.CriticalValueMul, alpha);
      lerpData.EvadeChanceAdd = Mathf.Lerp(EvadeChanceAdd, otherUnitData.EvadeChanceAdd, alpha);
      lerpData.EvadeChanceMul = Mathf.Lerp(EvadeChanceMul, otherUnitData.EvadeChanceMul, alpha);

      return lerpData;
    }
  }
}
