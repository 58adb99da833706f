/*
 * Describes one building kind as static game data that can be read from both protobuf and JSON.
 * The constructor gives every list an empty instance and every flag set its default, and the
 * ProtoMember tags fix each field's place on the wire. The read helpers turn the flag sets and the
 * level list into single answers: a level ID or -1, whether a panel shows a stat, whether an edit
 * flag is set, and whether the current Unity platform is supported.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Newtonsoft.Json;
using DalviVan;
using UnityEngine;

namespace Phoenix
{
	/// <summary>
	/// A building kind: Levels holds one BuildingData ID per building level, THAmounts how many of
	/// it may stand at each town hall level. Fields and defaults follow the PhoenixLibSerializer
	/// reader and writer.
	/// </summary>
	[ProtoContract(UseProtoMembersOnly = true)]
	public class BuildingEntityData : ObjectData
	{
		/// <summary>
		/// Bit values, so several flags can be combined in one EditModeFlags value; the default
		/// combination is 3.
		/// </summary>
		[Flags]
		public enum EditFlags
		{
			ShowEditModeUpgradeButton = 1,
			ShowEditModeBuyButton = 2,
			MOVING = 4
		}

		/// <summary>
		/// One bit per platform; IsSupportedOnCurrentPlatform maps the running platform to exactly
		/// one of them.
		/// </summary>
		[Flags]
		public enum AvailableOnPlatforms
		{
			Default = 1,
			PC = 2,
			Mac = 4,
			Linux = 8,
			Android = 16
		}

		/// <summary>
		/// The STATS_* names are the same flags under the names the upgrade popup uses.
		/// </summary>
		[Flags]
		public enum StatsToDisplay
		{
			Cost = 1,
			Health = 2,
			Dps = 4,
			Armor = 8,
			AttackRange = 16,
			MaxMana = 32,
			ManaPerSecond = 64,
			MaxElixir = 128,
			ProductionElixir = 256,
			StorageCapacity = 512,
			BunkerWaveTime = 1024,
			SingleOrSplashDamage = 2048,
			TargetAir = 4096,

			STATS_HEALTH = Health,
			STATS_DPS = Dps,
			STATS_ARMOR = Armor,
			STATS_ATTACK_RANGE = AttackRange,
			STATS_RUNES = MaxMana,
			STATS_MANA = ManaPerSecond,
			STATS_STORAGE = MaxElixir,
			STATS_RESOURCE_PROD = ProductionElixir,
			STATS_RUNASTORAGE = StorageCapacity,
			STATS_BUNKEREXPLOSION = BunkerWaveTime
		}

		/// <summary>
		/// The values set here must match the DefaultValue attributes below. protobuf-net skips
		/// writing a member equal to its DefaultValue, so when the data is read back, the absent
		/// member keeps whatever this constructor set.
		/// </summary>
		public BuildingEntityData()
		{
			Levels = new List<int>();
			THLevels = new List<int>();
			THAmounts = new List<int>();
			ContextButtonPrefabPaths = new List<AssetPath<GameObject>>();
			EditModeFlags = EditFlags.ShowEditModeUpgradeButton | EditFlags.ShowEditModeBuyButton;
			InfoPanelStats = StatsToDisplay.Cost;
			UpgradePanelStats = StatsToDisplay.Cost;
			AccountedForVictory = true;
			SupportedPlatforms = AvailableOnPlatforms.Default | AvailableOnPlatforms.PC | AvailableOnPlatforms.Mac | AvailableOnPlatforms.Linux | AvailableOnPlatforms.Android;
		}

		/// <summary>
		/// The ProtoMember numbers identify fields in stored data, so changing one makes old data
		/// load into the wrong field. OverwriteList and ObjectCreationHandling.Replace make a read
		/// replace the constructor's empty list instead of adding to it.
		/// </summary>
		[ProtoMember(1, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> Levels { get; set; }

		[ProtoMember(2, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> THLevels { get; set; }

		[ProtoMember(3, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> THAmounts { get; set; }

		[ProtoMember(4, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Shop")]
		public ShoppingMode ShoppingMode { get; set; }

		[ProtoMember(5)]
		[ShowPropertyInInspector(Category = "Graphical Part")]
		public AssetPath<GameObject> ScaffoldPrefabPath { get; set; }

		[ProtoMember(6, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(EditFlags.ShowEditModeUpgradeButton | EditFlags.ShowEditModeBuyButton)]
		[ShowPropertyInInspector(Category = "Edit Mode")]
		public EditFlags EditModeFlags { get; set; }

		[ProtoMember(7, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(StatsToDisplay.Cost)]
		[ShowPropertyInInspector(Category = "UI")]
		public StatsToDisplay InfoPanelStats { get; set; }

		[ProtoMember(8, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(StatsToDisplay.Cost)]
		[ShowPropertyInInspector(Category = "UI")]
		public StatsToDisplay UpgradePanelStats { get; set; }

		[ProtoMember(9, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "UI")]
		public bool SplashDamage { get; set; }

		[ProtoMember(10, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "UI")]
		public string TargetString { get; set; }

		[ProtoMember(11, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(true)]
		[ShowPropertyInInspector(Category = "General")]
		public bool AccountedForVictory { get; set; }

		[ProtoMember(12, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "General")]
		public string DisplayNameId { get; set; }

		[ProtoMember(13, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "General")]
		public bool IsContainer { get; set; }

		[ProtoMember(14, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "General")]
		public bool HideableIfUnitAbove { get; set; }

		[ProtoMember(15, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Army Camp")]
		public UnitEntityData.UnitType UnitType { get; set; }

		/// <summary>
		/// Unlike the int lists, this member has no OverwriteList, so protobuf-net adds the items
		/// it reads to the list already present, which the constructor leaves empty.
		/// </summary>
		[ProtoMember(16)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		[ShowPropertyInInspector(Category = "Graphical Part")]
		public List<AssetPath<GameObject>> ContextButtonPrefabPaths { get; set; }

		[ProtoMember(17, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "UI")]
		public bool ShowCanvasInEditMode { get; set; }

		[ProtoMember(18, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "UI")]
		public bool ShowCanvasInAttackMode { get; set; }

		[ProtoMember(19, DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(AvailableOnPlatforms.Default | AvailableOnPlatforms.PC | AvailableOnPlatforms.Mac | AvailableOnPlatforms.Linux | AvailableOnPlatforms.Android)]
		[ShowPropertyInInspector(Category = "General")]
		public AvailableOnPlatforms SupportedPlatforms { get; set; }

		[JsonIgnore]
		public int LevelCount
		{
			get { return Levels.Count; }
		}

		/// <summary>
		/// The BuildingData ID of the first level.
		/// </summary>
		[JsonIgnore]
		public int Level01
		{
			get { return GetLevel(0); }
		}

		/// <summary>
		/// The BuildingData ID for a level index, or -1 when the index is out of range.
		/// </summary>
		public int GetLevel(int index)
		{
			// An empty Levels list puts every index out of range, so Level01 is then -1 as well.
			if (index < 0 || index >= Levels.Count)
			{
				return -1;
			}
			return Levels[index];
		}

		public bool CanDisplayInfoStat(StatsToDisplay flag)
		{
			// Every bit of the flag must be set. With InfoPanelStats = Cost | Health (3), Health
			// (2) gives 3 & 2 = 2, which is true, while Health | Dps (6) gives 3 & 6 = 2, which is
			// false. A flag of 0 always passes.
			return (InfoPanelStats & flag) == flag;
		}

		public bool CanDisplayUpgradeStat(StatsToDisplay flag)
		{
			return (UpgradePanelStats & flag) == flag;
		}

		public bool CheckEditFlag(EditFlags flag)
		{
			// The same all-bits test as the stat checks, applied to EditModeFlags.
			return (EditModeFlags & flag) == flag;
		}

		/// <summary>
		/// Windows, macOS, Linux and Android have their own flag; every other platform goes by Default.
		/// </summary>
		public bool IsSupportedOnCurrentPlatform()
		{
			AvailableOnPlatforms current;
			switch (Application.platform)
			{
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					current = AvailableOnPlatforms.PC;
					break;
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.OSXEditor:
					current = AvailableOnPlatforms.Mac;
					break;
				case RuntimePlatform.LinuxPlayer:
					current = AvailableOnPlatforms.Linux;
					break;
				case RuntimePlatform.Android:
					current = AvailableOnPlatforms.Android;
					break;
				default:
					current = AvailableOnPlatforms.Default;
					break;
			}
			// One shared bit is enough. With Default | Android (17), a Windows player maps to PC
			// (2) and 17 & 2 = 0, so the building is unsupported there. The constructor's default
			// sets all five bits, so every platform passes.
			return (SupportedPlatforms & current) != 0;
		}
	}
}
