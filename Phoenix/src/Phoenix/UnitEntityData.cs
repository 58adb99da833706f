/*
 * Describes a unit entity: its category, per-level unit IDs, per-camp-level capacities, menu
 * placement, weak/strong matchups and flags, serialized through protobuf-net member numbers and
 * Json.NET. Level and capacity values live in two int lists. The numbered LevelNN and
 * CampCapacityNN properties are inspector views that index into these lists and grow them on
 * demand through the EnsureSizeForIndex helpers, which pad a short list with copies of its last
 * entry. GetLevel, GetMaxLevelId, GetCapacity and GetMaxCapacity read the same lists, so a list
 * swapped in by deserialization is seen by all of them.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Newtonsoft.Json;
using DalviVan;
using DalviVan.SecureTypes;

namespace Phoenix
{
	/// <summary>
	/// Only ProtoMember-tagged properties are serialized, so only the Levels and CampCapacities
	/// lists reach the wire; the LevelNN and CampCapacityNN views never do.
	/// </summary>
	[ProtoContract(UseProtoMembersOnly = true)]
	public class UnitEntityData : ObjectData
	{
		/// <summary>
		/// None is the default value (0). EnumHelper's UnitType Next and Prev cycle only Infantry,
		/// Mounted and Machines, and map None and Summons to None.
		/// </summary>
		public enum UnitType
		{
			None,
			Infantry,
			Mounted,
			Machines,
			Summons
		}

		/// <summary>
		/// Also covers Resources, Bunkers and Towers, which UnitType does not.
		/// </summary>
		public enum WeakStrongAgainstType
		{
			None,
			Infantry,
			Mounted,
			Machines,
			Resources,
			Bunkers,
			Towers
		}

		#region Properties

		/// <summary>
		/// Starts as nine zeros. LevelNN indexes 0 to 11, so Level10 to Level12 extend this list on
		/// first access.
		/// </summary>
		private List<int> m_levels = new List<int>(new int[9]);

		private SecureInt ___secured_MenuOrderX = new SecureInt(0);
		private SecureInt ___secured_MenuOrderY = new SecureInt(0);
		private SecureInt ___secured_MinParentLevel = new SecureInt(0);

		[ProtoMember(1, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Default")]
		public UnitType UnitCategory { get; set; }

		/// <summary>
		/// Each LevelNN reads index NN-1 of m_levels, and even a get can append entries. For
		/// example, reading Level10 on a nine-entry list copies entry 8 into a new entry 9.
		/// </summary>
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		[JsonIgnore]
		public int Level01
		{
			get
			{
				___Levels_EnsureSizeForIndex(0);
				return m_levels[0];
			}
			set
			{
				___Levels_EnsureSizeForIndex(0);
				m_levels[0] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		public int Level02
		{
			get
			{
				___Levels_EnsureSizeForIndex(1);
				return m_levels[1];
			}
			set
			{
				___Levels_EnsureSizeForIndex(1);
				m_levels[1] = value;
			}
		}

		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		[JsonIgnore]
		public int Level03
		{
			get
			{
				___Levels_EnsureSizeForIndex(2);
				return m_levels[2];
			}
			set
			{
				___Levels_EnsureSizeForIndex(2);
				m_levels[2] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		public int Level04
		{
			get
			{
				___Levels_EnsureSizeForIndex(3);
				return m_levels[3];
			}
			set
			{
				___Levels_EnsureSizeForIndex(3);
				m_levels[3] = value;
			}
		}

		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		[JsonIgnore]
		public int Level05
		{
			get
			{
				___Levels_EnsureSizeForIndex(4);
				return m_levels[4];
			}
			set
			{
				___Levels_EnsureSizeForIndex(4);
				m_levels[4] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		public int Level06
		{
			get
			{
				___Levels_EnsureSizeForIndex(5);
				return m_levels[5];
			}
			set
			{
				___Levels_EnsureSizeForIndex(5);
				m_levels[5] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		public int Level07
		{
			get
			{
				___Levels_EnsureSizeForIndex(6);
				return m_levels[6];
			}
			set
			{
				___Levels_EnsureSizeForIndex(6);
				m_levels[6] = value;
			}
		}

		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		[JsonIgnore]
		public int Level08
		{
			get
			{
				___Levels_EnsureSizeForIndex(7);
				return m_levels[7];
			}
			set
			{
				___Levels_EnsureSizeForIndex(7);
				m_levels[7] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		public int Level09
		{
			get
			{
				___Levels_EnsureSizeForIndex(8);
				return m_levels[8];
			}
			set
			{
				___Levels_EnsureSizeForIndex(8);
				m_levels[8] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		public int Level10
		{
			get
			{
				___Levels_EnsureSizeForIndex(9);
				return m_levels[9];
			}
			set
			{
				___Levels_EnsureSizeForIndex(9);
				m_levels[9] = value;
			}
		}

		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		[JsonIgnore]
		public int Level11
		{
			get
			{
				___Levels_EnsureSizeForIndex(10);
				return m_levels[10];
			}
			set
			{
				___Levels_EnsureSizeForIndex(10);
				m_levels[10] = value;
			}
		}

		[ShowPropertyInInspector(DataProviderType = typeof(UnitsDataProvider), Category = "Unit for level")]
		[JsonIgnore]
		public int Level12
		{
			get
			{
				___Levels_EnsureSizeForIndex(11);
				return m_levels[11];
			}
			set
			{
				___Levels_EnsureSizeForIndex(11);
				m_levels[11] = value;
			}
		}

		/// <summary>
		/// Sets the same values the DefaultValue attributes declare on DisplayNameId, DescriptionId
		/// and IsEnabled.
		/// </summary>
		public UnitEntityData()
		{
			DisplayNameId = "";
			DescriptionId = "";
			IsEnabled = true;
		}

		/// <summary>
		/// Unlike LevelNN, this never grows the list: any index outside 0..Count-1 returns -1. For
		/// example, index 9 on the initial nine-entry list returns -1.
		/// </summary>
		public int GetLevel(int index)
		{
			if (index < 0 || index >= m_levels.Count)
			{
				return -1;
			}

			return m_levels[index];
		}

		/// <summary>
		/// campLevel is a zero-based index and must not be negative. A value at or past Count first
		/// pads the list with its last entry.
		/// </summary>
		public int GetCapacity(int campLevel)
		{
			___CampCapacities_EnsureSizeForIndex(campLevel);
			return m_campCapacity[campLevel];
		}

		/// <summary>
		/// Scans from the end for the last positive capacity; for example, [10, 20, 0] gives 20. A
		/// null list, an empty list or all entries at or below zero give 0.
		/// </summary>
		public int GetMaxCapacity()
		{
			if (m_campCapacity == null)
			{
				return 0;
			}
			for (var i = m_campCapacity.Count - 1; i >= 0; i--)
			{
				if (m_campCapacity[i] > 0)
				{
					return m_campCapacity[i];
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the last entry not equal to NullUnitID; for example, [5, 7, 114, 114] gives 7.
		/// Zeros count as real IDs, so the initial nine-zero list gives 0.
		/// </summary>
		public int GetMaxLevelId()
		{
			for (var i = m_levels.Count - 1; i >= 0; i--)
			{
				if (m_levels[i] != UnitData.NullUnitID)
				{
					return m_levels[i];
				}
			}
			return UnitData.NullUnitID;
		}

		/// <summary>
		/// Makes index valid for m_levels. An empty list is first seeded with 0 so there is a last
		/// entry to copy, then padded with copies of its last value; for example, [3, 4] with index
		/// 4 becomes [3, 4, 4, 4, 4]. A negative index adds nothing beyond the seed.
		/// </summary>
		void ___Levels_EnsureSizeForIndex(int index)
		{
			if (m_levels.Count == 0)
			{
				m_levels.Add(0);
			}

			while (m_levels.Count <= index)
			{
				m_levels.Add(m_levels[m_levels.Count - 1]);
			}
		}

		/// <summary>
		/// Member numbers in this class are not in source order. Each of 1 to 15 is used once and
		/// identifies its property on the wire.
		/// </summary>
		[ProtoMember(10, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		[ShowPropertyInInspector(Category = "General")]
		public string DisplayNameId { get; set; }

		[ProtoMember(11, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue("")]
		[ShowPropertyInInspector(Category = "General")]
		public string DescriptionId { get; set; }

		/// <summary>
		/// OverwriteList and ObjectCreationHandling.Replace make protobuf-net and Json.NET replace
		/// the list instead of appending to the nine default zeros, so a stored list keeps its own
		/// length.
		/// </summary>
		[ProtoMember(2, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> Levels
		{
			get
			{
				return m_levels;
			}
			set
			{
				// The given list is stored by reference, so later LevelNN access may pad the
				// caller's list.
				m_levels = value;
			}
		}

		/// <summary>
		/// MenuOrderX, MenuOrderY and MinParentLevel are kept in SecureInt fields and converted on
		/// every get and set.
		/// </summary>
		[ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Army Camp")]
		public int MenuOrderX
		{
			get
			{
				return (int)___secured_MenuOrderX;
			}
			set
			{
				___secured_MenuOrderX = (SecureInt)value;
			}
		}

		[ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Army Camp")]
		public int MenuOrderY
		{
			get
			{
				return (int)___secured_MenuOrderY;
			}
			set
			{
				___secured_MenuOrderY = (SecureInt)value;
			}
		}

		[ProtoMember(5, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Army Camp")]
		public int MinParentLevel
		{
			get
			{
				return (int)___secured_MinParentLevel;
			}
			set
			{
				___secured_MinParentLevel = (SecureInt)value;
			}
		}

		[ProtoMember(6, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Weak/Strong Against")]
		public WeakStrongAgainstType WeakAgainst { get; set; }

		[ProtoMember(7, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Weak/Strong Against")]
		public string WeakAgainstTextID { get; set; }

		[ProtoMember(8, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Weak/Strong Against")]
		public WeakStrongAgainstType StrongAgainst { get; set; }

		[ProtoMember(9, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Weak/Strong Against")]
		public string StrongAgainstTextID { get; set; }

		[ProtoMember(12, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(true)]
		[ShowPropertyInInspector(Category = "General")]
		public bool IsEnabled { get; set; }

		[ProtoMember(13, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(false)]
		[ShowPropertyInInspector(Category = "General")]
		public bool IsRegainedInPvP { get; set; }

		#endregion

		#region Capacities

		/// <summary>
		/// Follows the same nine-zero start and padding rules as m_levels. CampCapacityNN covers
		/// only indexes 0 to 8, so those views grow the list only after a shorter list has been
		/// assigned.
		/// </summary>
		private List<int> m_campCapacity = new List<int>(new int[9]);

		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		[JsonIgnore]
		public int CampCapacity01
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(0);
				return m_campCapacity[0];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(0);
				m_campCapacity[0] = value;
			}
		}

		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		[JsonIgnore]
		public int CampCapacity02
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(1);
				return m_campCapacity[1];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(1);
				m_campCapacity[1] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		public int CampCapacity03
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(2);
				return m_campCapacity[2];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(2);
				m_campCapacity[2] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		public int CampCapacity04
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(3);
				return m_campCapacity[3];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(3);
				m_campCapacity[3] = value;
			}
		}

		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		[JsonIgnore]
		public int CampCapacity05
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(4);
				return m_campCapacity[4];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(4);
				m_campCapacity[4] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		public int CampCapacity06
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(5);
				return m_campCapacity[5];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(5);
				m_campCapacity[5] = value;
			}
		}

		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		[JsonIgnore]
		public int CampCapacity07
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(6);
				return m_campCapacity[6];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(6);
				m_campCapacity[6] = value;
			}
		}

		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		[JsonIgnore]
		public int CampCapacity08
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(7);
				return m_campCapacity[7];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(7);
				m_campCapacity[7] = value;
			}
		}

		[JsonIgnore]
		[ShowPropertyInInspector(Category = "Capacity for Camp level")]
		public int CampCapacity09
		{
			get
			{
				___CampCapacities_EnsureSizeForIndex(8);
				return m_campCapacity[8];
			}
			set
			{
				___CampCapacities_EnsureSizeForIndex(8);
				m_campCapacity[8] = value;
			}
		}

		/// <summary>
		/// Mirrors ___Levels_EnsureSizeForIndex for m_campCapacity, and serves the CampCapacityNN
		/// views and GetCapacity.
		/// </summary>
		void ___CampCapacities_EnsureSizeForIndex(int index)
		{
			if (m_campCapacity.Count == 0)
			{
				m_campCapacity.Add(0);
			}

			while (m_campCapacity.Count <= index)
			{
				m_campCapacity.Add(m_campCapacity[m_campCapacity.Count - 1]);
			}
		}

		/// <summary>
		/// Member 14 uses the same replace semantics as Levels. The setter stores whatever it is
		/// given, which is why GetMaxCapacity checks for null.
		/// </summary>
		[ProtoMember(14, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> CampCapacities
		{
			get
			{
				return m_campCapacity;
			}
			set
			{
				m_campCapacity = value;
			}
		}

		#endregion

		/// <summary>
		/// Defaults to 10. Nothing in this class ties it to the length of Levels.
		/// </summary>
		private SecureInt ___secured_MaxLevel = new SecureInt(10);

		[ProtoMember(15, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "General")]
		public int MaxLevel
		{
			get
			{
				return (int)___secured_MaxLevel;
			}
			set
			{
				___secured_MaxLevel = (SecureInt)value;
			}
		}
	}
}
