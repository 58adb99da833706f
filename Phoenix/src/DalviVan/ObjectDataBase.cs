/*
 * Base class for all data records. Each record carries an ID and a Name as protobuf fields 1 and
 * 2, and the ProtoInclude list lets protobuf write and restore the concrete record type. Records
 * are cloned shallowly and get an Initalize hook for setup after loading.
 */
using System;
using Newtonsoft.Json;
using ProtoBuf;

namespace DalviVan
{
	// Each subtype tag must stay unique and unchanged, because it is written into stored data to
	// select the derived type on load.
	[ProtoContract(UseProtoMembersOnly = true)]
	[ProtoInclude(1013, typeof(Phoenix.LeaguesRewardsData))]
	[ProtoInclude(1012, typeof(Phoenix.LeaguesData))]
	[ProtoInclude(1014, typeof(Phoenix.LeaguesTHLevelsData))]
	[ProtoInclude(1016, typeof(Phoenix.ObjectData))]
	[ProtoInclude(1015, typeof(Phoenix.NewsData))]
	[ProtoInclude(1006, typeof(Phoenix.DamageTypeModData))]
	[ProtoInclude(1009, typeof(Phoenix.GuildTaskData))]
	[ProtoInclude(1010, typeof(Phoenix.InAppProductData))]
	[ProtoInclude(1008, typeof(Phoenix.GuildChestRewardsData))]
	[ProtoInclude(1011, typeof(Phoenix.ItemData))]
	[ProtoInclude(1007, typeof(Phoenix.EnvironmentData))]
	[ProtoInclude(1017, typeof(Phoenix.PlayerProgressData))]
	[ProtoInclude(1027, typeof(Phoenix.ShopData))]
	[ProtoInclude(1026, typeof(Phoenix.RunesGatchaMachineLootTableData))]
	[ProtoInclude(1025, typeof(Phoenix.RunesGatchaMachineData))]
	[ProtoInclude(1030, typeof(Phoenix.UIData))]
	[ProtoInclude(1029, typeof(Phoenix.TutorialScriptData))]
	[ProtoInclude(1028, typeof(Phoenix.SocialObjectsData))]
	[ProtoInclude(1021, typeof(Phoenix.RuneData))]
	[ProtoInclude(1019, typeof(Phoenix.PvPProgressData))]
	[ProtoInclude(1018, typeof(Phoenix.ProtectionShopData))]
	[ProtoInclude(1024, typeof(Phoenix.RuneIconData))]
	[ProtoInclude(1023, typeof(Phoenix.RuneIconAtlasData))]
	[ProtoInclude(1022, typeof(Phoenix.RuneEntityData))]
	[ProtoInclude(1005, typeof(Phoenix.DamageTypeData))]
	[ProtoInclude(1000, typeof(Phoenix.AchievementData))]
	[ProtoInclude(1020, typeof(Phoenix.PvPProgressStageData))]
	[ProtoInclude(1001, typeof(Phoenix.ArchetypeData))]
	[ProtoInclude(1004, typeof(Phoenix.ChestData))]
	[ProtoInclude(1003, typeof(Phoenix.CharactersData))]
	[ProtoInclude(1002, typeof(Phoenix.ArmorTypeData))]
	public class ObjectDataBase : ICloneable
	{
		// The ID value is held in a SecureTypes.SecureInt; the property converts to and from int
		// on every access.
		SecureTypes.SecureInt ___secured_ID = new SecureTypes.SecureInt(0);
		[ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "General", IsReadOnly = true)]
		public int ID
		{
			get
			{
				return (int)___secured_ID;
			}
			set
			{
				___secured_ID = value; 
			}
		}

		[ProtoMember(2, DataFormat = ProtoBuf.DataFormat.Default)]
		[ShowPropertyInInspector(Category = "General")]
		public string Name
		{
			get;
			set;
		}

		// Does nothing here; subclasses override it, and ObjectDataManager.InitializeObjects calls
		// it for every loaded record.
		public virtual void Initalize()
		{
		}

		// Shallow copy: reference-typed fields of subclasses are shared with the original.
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
