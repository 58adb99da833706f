/*
 * Holds the serialized attack, range, score and mana settings shared by buildings and units, and
 * supports stat changes in three steps: ComputeDelta takes the difference between two stat sets,
 * Clamp caps this set against a limit set and returns what was cut off, and ApplyDelta adds a
 * delta back in. Most numeric stats live in SecureFloat or SecureInt backing fields that each
 * property converts on every get and set. GetTerritoryMask turns SightRange into a filled circle
 * of map cells, built once per instance and shared between instances through a static dictionary
 * keyed by mask size.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;
using System.ComponentModel;

namespace Phoenix
{
  /// <summary>
  /// The ProtoInclude tags 1000 and 1001 mark which subtype is on the wire, so they must not clash
  /// with the member numbers 1 to 15 used in this class.
  /// </summary>
  [ProtoContract(UseProtoMembersOnly = true)]
  [ProtoInclude(1000, typeof(BuildingData), DataFormat = DataFormat.Default)]
  [ProtoInclude(1001, typeof(UnitData))]
  public class AttackingObjectData : ObjectShopData
  {
    [ShowPropertyInInspector(Category = "Graphical Part")]
    [ProtoMember(1)] public DalviVan.AssetPath<GameObject> PrefabForEnemyPath { get; set; }

    /// <summary>
    /// Each stat property here keeps its value in a private SecureFloat or SecureInt field and
    /// converts on every read and write; the field initializer sets the default, so Power and
    /// ScoreMultiplier start at 1 and the others at 0.
    /// </summary>
    [ProtoMember(2), ShowPropertyInInspector(Category = "Graphical Part")]
    public float ReloadTime
    {
      get { return (SecureFloat)___secured_ReloadTime; }
      set { ___secured_ReloadTime = (SecureFloat)value; }
    }

    SecureFloat ___secured_ReloadTime = new SecureFloat(0f);

    [ProtoMember(3), ShowPropertyInInspector(Category = "Effect")]
    public DalviVan.AssetPath<GameObject> ShotEffect { get; set; }

    [ProtoMember(4), ShowPropertyInInspector(Category = "Attack")]
    public float AttacksPerSecond
    {
      get { return (SecureFloat)___secured_AttacksPerSecond; }
      set { ___secured_AttacksPerSecond = (SecureFloat)value; }
    }

    SecureFloat ___secured_AttacksPerSecond = new SecureFloat(0f);

    [ProtoMember(5)] [ShowPropertyInInspector(Category = "Attack")]
    public float SightRange
    {
      get { return (SecureFloat)___secured_SightRange; }
      set { ___secured_SightRange = (SecureFloat)value; }
    }

    SecureFloat ___secured_SightRange = new SecureFloat(0f);
    /// <summary>
    /// This is the per-instance result of GetTerritoryMask. Once it is set, it is returned
    /// unchanged, so later changes to SightRange or to the map cell size do not rebuild it.
    /// </summary>
    private TerritoryMask m_territoryMask;

    [ProtoMember(6), ShowPropertyInInspector(Category = "Attack")]
    public float BuildingSightRange
    {
      get { return (SecureFloat)___secured_BuildingSightRange; }
      set { ___secured_BuildingSightRange = (SecureFloat)value; }
    }

    SecureFloat ___secured_BuildingSightRange = new SecureFloat(0f);

    [ProtoMember(7), ShowPropertyInInspector(Category = "Attack")]
    public float MinAttackRange
    {
      get { return (SecureFloat)___secured_MinAttackRange; }
      set { ___secured_MinAttackRange = (SecureFloat)value; }
    }

    SecureFloat ___secured_MinAttackRange = new SecureFloat(0f);

    [ProtoMember(8), ShowPropertyInInspector(Category = "Attack")]
    public float AttackRange
    {
      get { return (SecureFloat)___secured_AttackRange; }
      set { ___secured_AttackRange = (SecureFloat)value; }
    }

    SecureFloat ___secured_AttackRange = new SecureFloat(0f);

    [ProtoMember(9), ShowPropertyInInspector(Category = "Attack", DataProviderType = typeof(BulletsDataProvider))]
    public int Bullet
    {
      get { return (SecureInt)___secured_Bullet; }
      set { ___secured_Bullet = (SecureInt)value; }
    }

    SecureInt ___secured_Bullet = new SecureInt(0);

    [ProtoMember(10), ShowPropertyInInspector(Category = "Attack", DataProviderType = typeof(BulletsDataProvider))]
    public int SecondBullet
    {
      get { return (SecureInt)___secured_SecondBullet; }
      set { ___secured_SecondBullet = (SecureInt)value; }
    }

    SecureInt ___secured_SecondBullet = new SecureInt(0);

    [ProtoMember(11), ShowPropertyInInspector(Category = "Attack")]
    public int Power
    {
      get { return (SecureInt)___secured_Power; }
      set { ___secured_Power = (SecureInt)value; }
    }

    SecureInt ___secured_Power = new SecureInt(1);

    [ProtoMember(12), ShowPropertyInInspector(Category = "Rules")]
    public int ScorePoints
    {
      get { return (SecureInt)___secured_ScorePoints; }
      set { ___secured_ScorePoints = (SecureInt)value; }
    }

    SecureInt ___secured_ScorePoints = new SecureInt(0);

    [ProtoMember(13), ShowPropertyInInspector(Category = "Rules")]
    public int ScoreMultiplier
    {
      get { return (SecureInt)___secured_ScoreMultiplier; }
      set { ___secured_ScoreMultiplier = (SecureInt)value; }
    }

    SecureInt ___secured_ScoreMultiplier = new SecureInt(1);

    [ProtoMember(14), ShowPropertyInInspector(Category = "Mana")]
    public int ResupplyMana
    {
      get { return (SecureInt)___secured_ResupplyMana; }
      set { ___secured_ResupplyMana = (SecureInt)value; }
    }

    SecureInt ___secured_ResupplyMana = new SecureInt(0);

    /// <summary>
    /// protobuf-net leaves out a value equal to DefaultValue when writing, and the initializer
    /// makes an omitted field read back as true instead of the bool default of false.
    /// </summary>
    [ShowPropertyInInspector(Category = "Mana")]
    [ProtoMember(15), DefaultValue(true)]
    public bool ResupplyEnemy { get; set; } = true;

    /// <summary>
    /// These are runtime-only values. They are excluded from JSON and, having no ProtoMember, from
    /// protobuf as well; AttackPowerMul starts at 1 and is differenced, clamped and applied like
    /// the stats above.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public ArmorTypeData ArmorTypeMod { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    public DamageTypeModData DamageTypeMod { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    public float AttackPowerMul { get; set; } = 1.0f;

    public AttackingObjectData() {}

    public TerritoryMask GetTerritoryMask(PhoenixGame game)
    {
      if (m_territoryMask != null)
        return m_territoryMask;

      // Example: with SightRange 10 and CellSize 1, radius is 5, radiusSquared is 25 and size is
      // 11, giving an 11 by 11 grid centred on cell (5,5).
      int radius = (int) (SightRange / game.Map.CellSize) / 2;
      int radiusSquared = radius * radius;
      int size = radius * 2 + 1;
      // size is not positive only when radius is negative, for example when SightRange is
      // negative. In that case nothing is cached, null is returned, and the work is repeated on
      // the next call.
      if (size > 0)
      {
        // Every instance whose mask has the same size gets the same TerritoryMask object, so
        // changing one mask changes it for all of them.
        if (AttackingObjectData.m_territoryMaskCache.ContainsKey(size))
        {
          m_territoryMask = AttackingObjectData.m_territoryMaskCache[size];
        }
        else
        {
          m_territoryMask = new TerritoryMask();
          m_territoryMask.Width = size;
          m_territoryMask.Height = size;
          // Cells outside the circle keep the default Color32, which is all zero.
          m_territoryMask.Mask = new Color32[m_territoryMask.Width * m_territoryMask.Height];
          int centerX = size / 2;
          int centerY = centerX;
          for (int y = 0; y < size; ++y)
          {
            for (int x = 0; x < size; ++x)
            {
              int dx = x - centerX;
              int dy = y - centerY;
              // The comparison is strict, so cells exactly at the radius are left out; with radius
              // 0 the single cell stays empty.
              if (dx * dx + dy * dy < radiusSquared)
                m_territoryMask.Mask[x + y * size] = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
            }
          }

          AttackingObjectData.m_territoryMaskCache.Add(size, m_territoryMask);
        }
      }

      return m_territoryMask;
    }

    /// <summary>
    /// This relies on base.ComputeDelta returning an AttackingObjectData, and on data being one
    /// too, or the casts throw. Of this class's stats, only these four are differenced here, for
    /// example AttacksPerSecond 2 minus 1.5 gives 0.5.
    /// </summary>
    public override ObjectData ComputeDelta(ObjectData data)
    {
      AttackingObjectData delta = (AttackingObjectData) base.ComputeDelta(data);
      AttackingObjectData other = (AttackingObjectData) data;
      delta.AttacksPerSecond = AttacksPerSecond - other.AttacksPerSecond;
      delta.SightRange = SightRange - other.SightRange;
      delta.AttackRange = AttackRange - other.AttackRange;
      delta.AttackPowerMul = AttackPowerMul - other.AttackPowerMul;
      return (ObjectData) delta;
    }

    /// <summary>
    /// Clamp changes this object in place and returns the overflow. For example, AttackRange 12
    /// against a limit of 10 sets this to 10 and the excess to 2.
    /// </summary>
    public override ObjectData Clamp(ObjectData data)
    {
      AttackingObjectData excess = (AttackingObjectData) base.Clamp(data);
      AttackingObjectData limit = (AttackingObjectData) data;
      // The four fields are zeroed first, so any stat already within its limit reports no excess.
      excess.AttacksPerSecond = 0.0f;
      excess.SightRange = 0.0f;
      excess.AttackRange = 0.0f;
      excess.AttackPowerMul = 0.0f;
      if ((double) AttacksPerSecond > (double) limit.AttacksPerSecond)
      {
        excess.AttacksPerSecond = AttacksPerSecond - limit.AttacksPerSecond;
        AttacksPerSecond = limit.AttacksPerSecond;
      }

      if ((double) SightRange > (double) limit.SightRange)
      {
        excess.SightRange = SightRange - limit.SightRange;
        SightRange = limit.SightRange;
      }

      if ((double) AttackRange > (double) limit.AttackRange)
      {
        excess.AttackRange = AttackRange - limit.AttackRange;
        AttackRange = limit.AttackRange;
      }

      if ((double) AttackPowerMul > (double) limit.AttackPowerMul)
      {
        excess.AttackPowerMul = AttackPowerMul - limit.AttackPowerMul;
        AttackPowerMul = limit.AttackPowerMul;
      }

      return (ObjectData) excess;
    }

    /// <summary>
    /// Each of the four stats is increased by the delta's value, so a delta from ComputeDelta or
    /// Clamp brings back the subtracted amount.
    /// </summary>
    public override void ApplyDelta(ObjectData delta)
    {
      base.ApplyDelta(delta);
      AttackingObjectData attackingDelta = (AttackingObjectData) delta;
      AttacksPerSecond += attackingDelta.AttacksPerSecond;
      SightRange += attackingDelta.SightRange;
      AttackRange += attackingDelta.AttackRange;
      AttackPowerMul += attackingDelta.AttackPowerMul;
      // Both modifiers are set to null after every applied delta, so they no longer hold values
      // from before the change.
      ArmorTypeMod = (ArmorTypeData) null;
      DamageTypeMod = (DamageTypeModData) null;
    }

    /// <summary>
    /// The static cache maps mask size to one shared mask and is filled lazily by GetTerritoryMask.
    /// </summary>
    private static Dictionary<int, TerritoryMask> m_territoryMaskCache = new Dictionary<int, TerritoryMask>();
  }
}
