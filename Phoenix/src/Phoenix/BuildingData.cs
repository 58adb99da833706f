/*
 * Holds building configuration on top of the shared attack data: footprint, edit-mode action, camp
 * and bunker settings, mana, and three four-slot resource tables for loot, production and storage
 * limits. Each table is a list of four ints exposed as one property per slot, so the named
 * properties and the index-based methods see the same values. Loot, Production and
 * MaxResourceStorage take a slot index, or -1 to pick the first positive slot through
 * LootableResource, ProductionResource or StorageResource. Those report -2 for none, so the outer
 * call returns -1. CalculateProductionForTime combines the production and storage tables.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
  /// <summary>
  /// Member numbers 1 to 32 below live inside the base's include tag, so they only need to be
  /// unique within this class; renumbering one breaks reading data written earlier.
  /// </summary>
  [ProtoContract(UseProtoMembersOnly = true)]
  public class BuildingData : AttackingObjectData
  {
    /// <summary>
    /// MinInt only constrains the inspector; the setter itself accepts negative sizes, as does the
    /// one for SizeY.
    /// </summary>
    [ShowPropertyInInspector(Category = "Settings", MinInt = 0)]
    [ProtoMember(1)]
    public int SizeX
    {
      get { return (SecureInt)___secured_SizeX; }
      set { ___secured_SizeX = (SecureInt)value; }
    }

    SecureInt ___secured_SizeX = new SecureInt(0);

    [ShowPropertyInInspector(Category = "Settings", MinInt = 0)]
    [ProtoMember(2)]
    public int SizeY
    {
      get { return (SecureInt)___secured_SizeY; }
      set { ___secured_SizeY = (SecureInt)value; }
    }

    SecureInt ___secured_SizeY = new SecureInt(0);

    [ProtoMember(3), ShowPropertyInInspector(Category = "Settings")]
    public bool ApplyScreenShakeOnDestroy { get; set; }

    [ShowPropertyInInspector(Category = "Settings")]
    [ProtoMember(4)]
    public float CollisionWeight
    {
      get { return (SecureFloat)___secured_CollisionWeight; }
      set { ___secured_CollisionWeight = (SecureFloat)value; }
    }

    /// <summary>
    /// Defaults to 1 rather than 0, so a building that never sets it keeps a weight of 1.
    /// </summary>
    SecureFloat ___secured_CollisionWeight = new SecureFloat(1f);

    /// <summary>
    /// The initializer and DefaultValue must agree: protobuf-net leaves a value equal to
    /// DefaultValue out of the stream, and reading then keeps whatever the constructor set, here
    /// true.
    /// </summary>
    [ProtoMember(5), ShowPropertyInInspector(Category = "Settings"), DefaultValue(true)]
    public bool RotatePrefab { get; set; } = true;

    [ProtoMember(6), DefaultValue(true), ShowPropertyInInspector(Category = "Settings")]
    public bool IntegrateWithTerrain { get; set; } = true;

    [ProtoMember(7), ShowPropertyInInspector(Category = "Attack")]
    public bool UnitSlot { get; set; }

    [ProtoMember(8), DefaultValue(PlayerMapBuilding.BuildingAction.NONE), ShowPropertyInInspector(Category = "Edit Mode")]
    public PlayerMapBuilding.BuildingAction DefaultAction { get; set; }

    [ShowPropertyInInspector(Category = "Edit Mode")]
    [ProtoMember(9)]
    public string ActionHelper { get; set; }

    [ShowPropertyInInspector(Category = "Edit Mode")]
    [ProtoMember(10)]
    public int ActionHelperYPos
    {
      get { return (SecureInt)___secured_ActionHelperYPos; }
      set { ___secured_ActionHelperYPos = (SecureInt)value; }
    }

    SecureInt ___secured_ActionHelperYPos = new SecureInt(0);

    /// <summary>
    /// Pre-filled with four zeros so the indexed setters work before any value is assigned. Index 0
    /// is Gold, 1 is Elixir, 2 is Resource2, 3 is Resource3.
    /// </summary>
    private List<int> m_loot = new List<int>(new int[4]);

    /// <summary>
    /// The Fake Loot properties write straight into m_loot, so a value set here is what Loot(0) and
    /// LootableResource see.
    /// </summary>
    [ProtoMember(11), ShowPropertyInInspector(Category = "Fake Loot")]
    public int Gold
    {
      get { return m_loot[0]; }
      set { m_loot[0] = value; }
    }

    [ProtoMember(12), ShowPropertyInInspector(Category = "Fake Loot")]
    public int Elixir
    {
      get { return m_loot[1]; }
      set { m_loot[1] = value; }
    }

    [ProtoMember(13), ShowPropertyInInspector(Category = "Fake Loot")]
    public int Resource2
    {
      get { return m_loot[2]; }
      set { m_loot[2] = value; }
    }

    [ShowPropertyInInspector(Category = "Fake Loot")]
    [ProtoMember(14)]
    public int Resource3
    {
      get { return m_loot[3]; }
      set { m_loot[3] = value; }
    }

    /// <summary>
    /// Same four-slot layout and zero pre-fill as m_loot, read by Production and ProductionResource
    /// and written through the four Prodution properties.
    /// </summary>
    private List<int> m_prodution = new List<int>(new int[4]);

    [ProtoMember(15), ShowPropertyInInspector(Category = "Economy")]
    public int ProdutionGold
    {
      get { return m_prodution[0]; }
      set { m_prodution[0] = value; }
    }

    [ProtoMember(16), ShowPropertyInInspector(Category = "Economy")]
    public int ProdutionElixir
    {
      get { return m_prodution[1]; }
      set { m_prodution[1] = value; }
    }

    [ShowPropertyInInspector(Category = "Economy")]
    [ProtoMember(17)]
    public int ProdutionRes2
    {
      get { return m_prodution[2]; }
      set { m_prodution[2] = value; }
    }

    [ShowPropertyInInspector(Category = "Economy")]
    [ProtoMember(18)]
    public int ProdutionRes3
    {
      get { return m_prodution[3]; }
      set { m_prodution[3] = value; }
    }

    /// <summary>
    /// Four storage limits in the same slot order, read by MaxResourceStorage and StorageResource.
    /// </summary>
    private List<int> m_storageMax = new List<int>(new int[4]);

    [ProtoMember(19), ShowPropertyInInspector(Category = "Economy")]
    public int MaxGold
    {
      get { return m_storageMax[0]; }
      set { m_storageMax[0] = value; }
    }

    [ProtoMember(20), ShowPropertyInInspector(Category = "Economy")]
    public int MaxElixir
    {
      get { return m_storageMax[1]; }
      set { m_storageMax[1] = value; }
    }

    [ShowPropertyInInspector(Category = "Economy")]
    [ProtoMember(21)]
    public int MaxRes2
    {
      get { return m_storageMax[2]; }
      set { m_storageMax[2] = value; }
    }

    [ShowPropertyInInspector(Category = "Economy")]
    [ProtoMember(22)]
    public int MaxRes3
    {
      get { return m_storageMax[3]; }
      set { m_storageMax[3] = value; }
    }

    [ProtoMember(23), ShowPropertyInInspector(Category = "Army Camp")]
    public int MaxQueueSlots
    {
      get { return (SecureInt)___secured_MaxQueueSlots; }
      set { ___secured_MaxQueueSlots = (SecureInt)value; }
    }

    SecureInt ___secured_MaxQueueSlots = new SecureInt(0);

    [ShowPropertyInInspector(Category = "Unit Camp")]
    [ProtoMember(24)]
    public int StorageCapacity
    {
      get { return (SecureInt)___secured_StorageCapacity; }
      set { ___secured_StorageCapacity = (SecureInt)value; }
    }

    SecureInt ___secured_StorageCapacity = new SecureInt(0);

    [ProtoMember(25), ShowPropertyInInspector(Category = "Unit Bunker")]
    public int Bunker_WaveCount
    {
      get { return (SecureInt)___secured_Bunker_WaveCount; }
      set { ___secured_Bunker_WaveCount = (SecureInt)value; }
    }

    SecureInt ___secured_Bunker_WaveCount = new SecureInt(8);

    [ShowPropertyInInspector(Category = "Unit Bunker")]
    [ProtoMember(26)]
    public int Bunker_WaveTimer
    {
      get { return (SecureInt)___secured_Bunker_WaveTimer; }
      set { ___secured_Bunker_WaveTimer = (SecureInt)value; }
    }

    SecureInt ___secured_Bunker_WaveTimer = new SecureInt(20);

    [ProtoMember(27), ShowPropertyInInspector(Category = "Mana")]
    public float MaxMana
    {
      get { return (SecureFloat)___secured_MaxMana; }
      set { ___secured_MaxMana = (SecureFloat)value; }
    }

    /// <summary>
    /// ManaStartValue defaults to the same 600 as MaxMana, with MinMana at 0 and ManaPerSecond at
    /// 10.
    /// </summary>
    SecureFloat ___secured_MaxMana = new SecureFloat(600f);

    [ProtoMember(28), ShowPropertyInInspector(Category = "Mana")]
    public float MinMana
    {
      get { return (SecureFloat)___secured_MinMana; }
      set { ___secured_MinMana = (SecureFloat)value; }
    }

    SecureFloat ___secured_MinMana = new SecureFloat(0.0f);

    [ProtoMember(29), ShowPropertyInInspector(Category = "Mana")]
    public float ManaPerSecond
    {
      get { return (SecureFloat)___secured_ManaPerSecond; }
      set { ___secured_ManaPerSecond = (SecureFloat)value; }
    }

    SecureFloat ___secured_ManaPerSecond = new SecureFloat(10f);

    [ShowPropertyInInspector(Category = "Mana")]
    [ProtoMember(30)]
    public float ManaStartValue
    {
      get { return (SecureFloat)___secured_ManaStartValue; }
      set { ___secured_ManaStartValue = (SecureFloat)value; }
    }

    SecureFloat ___secured_ManaStartValue = new SecureFloat(600f);

    [ProtoMember(31), ShowPropertyInInspector(Category = "Description")]
    public string DescriptionId { get; set; }

    [ShowPropertyInInspector(Category = "Graphical Part")]
    [ProtoMember(32)]
    public DalviVan.AssetPath<GameObject> Icon3DPrefabPath { get; set; }


    public BuildingData() { }

    /// <summary>
    /// With -1, returns the loot of the first resource above zero. When there is none, the lookup
    /// passes -2 and the result is -1. Indexes of 4 or more throw from List.
    /// </summary>
    public int Loot(int index = -1)
    {
      if (index >= 0)
        return m_loot[index];
      // Any other negative, including the -2 from LootableResource, ends here with -1, so the
      // recursive call below happens at most once.
      if (index != -1)
        return -1;

      // Example: loot {0, 0, 50, 0} gives LootableResource 2, and the inner call returns 50.
      return this.Loot(this.LootableResource());
    }

    /// <summary>
    /// Returns -2 when no slot is positive, so that Loot maps it to -1 instead of recursing.
    /// </summary>
    public int LootableResource()
    {
      // Slots are checked from 0 upward, so when several are positive the lowest index wins, Gold
      // first.
      for (int index = 0; index < 4; ++index)
      {
        if (m_loot[index] > 0)
          return index;
      }

      return -2;
    }

    /// <summary>
    /// Mirrors Loot over m_prodution: -1 selects the first positive production slot, other
    /// negatives and the -2 for none give -1, and indexes of 4 or more throw from List.
    /// </summary>
    public int Production(int index = -1)
    {
      if (index >= 0)
        return m_prodution[index];
      if (index != -1)
        return -1;

      return this.Production(this.ProductionResource());
    }

    /// <summary>
    /// Production is per hour, and elapsed is divided by 3600. Example: 360 per hour over 600
    /// elapsed units gives 60. A production of -1 (no producing resource) gives 0.
    /// </summary>
    public float CalculateProductionForTime(long productionStart, long finishTime, int resourceIndex = -1)
    {
      // A chosen slot holding 0 passes the check below and yields 0 after the clamp; only the -1
      // from Production or a negative stored rate takes the early return.
      int production = this.Production(resourceIndex);
      if (production < 0)
        return 0.0f;
      // Elapsed is not checked for sign; when finishTime is before productionStart and production
      // is positive, the product is negative and the clamp raises it to 0.
      long elapsed = finishTime - productionStart;
      // The upper bound is the first positive storage slot, not the storage of resourceIndex.
      return Mathf.Clamp((float)production * ((float)elapsed / 60f / 60f), 0.0f, MaxResourceStorage(-1));
    }

    /// <summary>
    /// Same first-positive scan as LootableResource, over m_prodution, with -2 meaning no slot
    /// produces.
    /// </summary>
    public int ProductionResource()
    {
      for (int index = 0; index < 4; ++index)
      {
        if (m_prodution[index] > 0)
          return index;
      }

      return -2;
    }

    /// <summary>
    /// Scans m_storageMax the same way; its -2 makes MaxResourceStorage(-1) return -1.
    /// </summary>
    public int StorageResource()
    {
      for (int index = 0; index < 4; ++index)
      {
        if (m_storageMax[index] > 0)
          return index;
      }

      return -2;
    }

    /// <summary>
    /// Unlike Loot and Production, this checks the upper bound: indexes of 4 or more return -1
    /// instead of throwing.
    /// </summary>
    public int MaxResourceStorage(int index = -1)
    {
      if (index >= 0 && index < 4)
        return m_storageMax[index];
      if (index != -1)
        return -1;

      // Example: storage {0, 500, 0, 0} gives StorageResource 1 and a result of 500; all zeros
      // gives -2 and then -1.
      return MaxResourceStorage(this.StorageResource());
    }

    public override void Initalize()
    {
      base.Initalize();
    }
  }
}
