/*
 * Holds the editable data for one spell and serializes it through protobuf-net and Json.NET. The
 * spell values for each level live in one list. That list is serialized directly as Levels and is
 * also exposed to the inspector as eight fixed-index properties, which grow it on demand before
 * any read or write. Three integer settings are stored in SecureInt wrappers behind plain int
 * properties. Flag-enum fields are tested as bit masks by the CanUse and CanDisplay methods. A
 * provider class ties the generic object data loader to the spell database file.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using ProtoBuf;
using DalviVan;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class SpellEntityData : ObjectData
    {
        public enum SpellType
        {
            Attack,
            Defense,
            Support,
        }

        /// <summary>
        /// Only sets the starting size of m_levels; loaded data can replace the list with one of
        /// any length, so code reading it by index must not assume eight entries.
        /// </summary>
        [JsonIgnore]
        public const int MaxLevels = 8;

        #region Serialized

        [ProtoMember(1, DataFormat = DataFormat.Default), ShowPropertyInInspector(Category = "Default")]
        public SpellType SpellCategory { get; set; }

        #region Levels

        /// <summary>
        /// Level01 to Level08 map to indexes 0 to 7 and carry no ProtoMember and are ignored by
        /// JSON, so the data is serialized only through Levels; the size check comes first so a
        /// shorter loaded list does not throw on the index.
        /// </summary>
        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level01
        {
            get { ___Levels_EnsureSizeForIndex(0); return m_levels[0]; }
            set { ___Levels_EnsureSizeForIndex(0); m_levels[0] = value; }
        }

        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level02
        {
            get { ___Levels_EnsureSizeForIndex(1); return m_levels[1]; }
            set { ___Levels_EnsureSizeForIndex(1); m_levels[1] = value; }
        }
        
        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level03
        {
            get { ___Levels_EnsureSizeForIndex(2); return m_levels[2]; }
            set { ___Levels_EnsureSizeForIndex(2); m_levels[2] = value; }
        }
        
        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level04
        {
            get { ___Levels_EnsureSizeForIndex(3); return m_levels[3]; }
            set { ___Levels_EnsureSizeForIndex(3); m_levels[3] = value; }
        }

        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level05
        {
            get { ___Levels_EnsureSizeForIndex(4); return m_levels[4]; }
            set { ___Levels_EnsureSizeForIndex(4); m_levels[4] = value; }
        }

        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level06
        {
            get { ___Levels_EnsureSizeForIndex(5); return m_levels[5]; }
            set { ___Levels_EnsureSizeForIndex(5); m_levels[5] = value; }
        }

        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level07
        {
            get { ___Levels_EnsureSizeForIndex(6); return m_levels[6]; }
            set { ___Levels_EnsureSizeForIndex(6); m_levels[6] = value; }
        }

        [ShowPropertyInInspector(Category = "Spell for level", DataProviderType = typeof(SpellsDataProvider)), JsonIgnore]
        public int Level08
        {
            get { ___Levels_EnsureSizeForIndex(7); return m_levels[7]; }
            set { ___Levels_EnsureSizeForIndex(7); m_levels[7] = value; }
        }

        /// <summary>
        /// Pads up to index by repeating the last entry, so missing higher levels inherit the
        /// highest stored value, e.g. [5, 9] with index 3 becomes [5, 9, 9, 9]; an empty list first
        /// gets a 0 so there is a last entry to copy.
        /// </summary>
        void ___Levels_EnsureSizeForIndex(int index)
        {
            if (m_levels.Count == 0)
                m_levels.Add(0);

            while (m_levels.Count <= index)
                m_levels.Add(m_levels[m_levels.Count - 1]);
        }

        /// <summary>
        /// Replace handling and OverwriteList make a loaded list take the place of the default
        /// eight zeros instead of being appended after them.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [ProtoMember(2, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        public List<int> Levels
        {
            // The setter keeps the given reference as it is; callers must not assign null, since
            // the level accessors and GetLevel read Count without a check.
            get { return m_levels; }
            set { m_levels = value; }
        }

        List<int> m_levels = new List<int>(new int[MaxLevels]);

        #endregion // Levels

        /// <summary>
        /// The int property, not this field, is what gets serialized and shown, converting to and
        /// from SecureInt by explicit cast on every get and set.
        /// </summary>
        DalviVan.SecureTypes.SecureInt ___secured_MenuOrderX = new DalviVan.SecureTypes.SecureInt(0);
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement), ShowPropertyInInspector(Category = "Magic School")]
        public int MenuOrderX
        {
            get { return (int)___secured_MenuOrderX; }
            set { ___secured_MenuOrderX = (DalviVan.SecureTypes.SecureInt)value; }
        }

        DalviVan.SecureTypes.SecureInt ___secured_MenuOrderY = new DalviVan.SecureTypes.SecureInt(0);
        [ProtoMember(4, DataFormat = DataFormat.TwosComplement), ShowPropertyInInspector(Category = "Magic School")]
        public int MenuOrderY
        {
            get { return (int)___secured_MenuOrderY; }
            set { ___secured_MenuOrderY = (DalviVan.SecureTypes.SecureInt)value; }
        }

        DalviVan.SecureTypes.SecureInt ___secured_MinParentLevel = new DalviVan.SecureTypes.SecureInt(0);
        [ProtoMember(5, DataFormat = DataFormat.TwosComplement), ShowPropertyInInspector(Category = "Magic School")]
        public int MinParentLevel
        {
            get { return (int)___secured_MinParentLevel; }
            set { ___secured_MinParentLevel = (DalviVan.SecureTypes.SecureInt)value; }
        }

        [ProtoMember(6, DataFormat = DataFormat.Default), ShowPropertyInInspector(Category = "General")]
        public string DisplayNameId { get; set; }

        [ShowPropertyInInspector(Category = "General"), ProtoMember(7, DataFormat = DataFormat.Default)]
        public string DescriptionId { get; set; }

        [ProtoMember(8, DataFormat = DataFormat.Default), ShowPropertyInInspector(Category = "Territory", IsMask = true)]
        public TerritoryOwnership TerritoryAvailability { get; set; }

        [ProtoMember(9, DataFormat = DataFormat.Default), ShowPropertyInInspector(Category = "Settings", IsMask = true)]
        public SpellStats StatsToShow { get; set; }

        [ShowPropertyInInspector(Category = "Settings", IsMask = true), ProtoMember(10, DataFormat = DataFormat.Default)]
        public UpgradeProperty UpgradeProperty { get; set; }

        #endregion // Serialized

        /// <summary>
        /// Unlike the LevelNN accessors this never grows the list: with eight entries, index 8 or
        /// -1 returns -1 and leaves the list unchanged.
        /// </summary>
        public int GetLevel(int index)
        {
            if (index >= m_levels.Count || index < 0)
                return -1;

            return m_levels[index];
        }

        /// <summary>
        /// True only when every bit of flag is also set in TerritoryAvailability; a flag with two
        /// bits where only one is set gives false, and a zero flag always gives true.
        /// </summary>
        public bool CanUseOnTerritory(TerritoryOwnership flag)
        {
            return (TerritoryAvailability & flag) == flag;
        }

        /// <summary>
        /// Same all-bits test, against the UpgradeProperty mask.
        /// </summary>
        public bool CanDisplayUpgradeProperty(UpgradeProperty flag)
        {
            return (UpgradeProperty & flag) == flag;
        }

        /// <summary>
        /// Same all-bits test, against the StatsToShow mask.
        /// </summary>
        public bool CanDisplayStat(SpellStats flag)
        {
            return (StatsToShow & flag) == flag;
        }

        /// <summary>
        /// Pads with zeros, not with copies of the last value as ___Levels_EnsureSizeForIndex does.
        /// </summary>
        void CheckLevelArraySize(int index)
        {
            while (index >= m_levels.Count)
                m_levels.Add(0);
        }
    }

    /// <summary>
    /// Only passes the game instance and the spell database path to the base loader.
    /// </summary>
    class SpellEntityDataProvider : ObjectDataProvider
    {
        public SpellEntityDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/SpellEntityData.db")
        {
        }
    }
}
