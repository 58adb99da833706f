/*
 * Declares a protobuf-net contract whose only content is one public field per closed
 * ObjectDataManagerData<T> type, tagged 1 through 46, with type arguments running from Config to
 * GuildTaskData. The class has no methods or logic. Its effect comes from the types it names, so
 * anything that builds or inspects the protobuf-net model for this contract meets every listed
 * instantiation. The fields are independent of one another and share no state.
 */
using ProtoBuf;

namespace Phoenix
{
	/// <summary>
	/// UseProtoMembersOnly limits the contract to members that carry ProtoMember, so every field
	/// below must keep its attribute to count; a plain field added without one is left out of the
	/// contract.
	/// </summary>
	[ProtoContract(UseProtoMembersOnly = true)]
	public class ___ObjectDataManagerData_ForceGenProtobufTypes
	{
		/// <summary>
		/// Tags start at 1 and rise by one per field with no gaps or repeats. protobuf-net rejects
		/// a type with two members on one tag, so a new entry goes at the end with the next free
		/// number, 47. Existing tags should stay as they are, since changing one changes how that
		/// field appears on the wire.
		/// </summary>
		[ProtoMember(1)] public DalviVan.ObjectDataManagerData<Config> m_iosAOTProtoHelper_Config;
		[ProtoMember(2)] public DalviVan.ObjectDataManagerData<BuildingData> m_iosAOTProtoHelper_BuildingData;
		[ProtoMember(3)] public DalviVan.ObjectDataManagerData<UnitData> m_iosAOTProtoHelper_UnitData;
		[ProtoMember(4)] public DalviVan.ObjectDataManagerData<BulletData> m_iosAOTProtoHelper_BulletData;
		[ProtoMember(5)] public DalviVan.ObjectDataManagerData<PhoenixGameData> m_iosAOTProtoHelper_PhoenixGameData;
		[ProtoMember(6)] public DalviVan.ObjectDataManagerData<DamageTypeData> m_iosAOTProtoHelper_DamageTypeData;
		[ProtoMember(7)] public DalviVan.ObjectDataManagerData<ArmorTypeData> m_iosAOTProtoHelper_ArmorTypeData;
		[ProtoMember(8)] public DalviVan.ObjectDataManagerData<ArchetypeData> m_iosAOTProtoHelper_ArchetypeData;
		[ProtoMember(9)] public DalviVan.ObjectDataManagerData<SpellData> m_iosAOTProtoHelper_SpellData;
		[ProtoMember(10)] public DalviVan.ObjectDataManagerData<BuffData> m_iosAOTProtoHelper_BuffData;
		[ProtoMember(11)] public DalviVan.ObjectDataManagerData<ShopData> m_iosAOTProtoHelper_ShopData;
		[ProtoMember(12)] public DalviVan.ObjectDataManagerData<UnitEntityData> m_iosAOTProtoHelper_UnitEntityData;
		[ProtoMember(13)] public DalviVan.ObjectDataManagerData<RuneEntityData> m_iosAOTProtoHelper_RuneEntityData;
		[ProtoMember(14)] public DalviVan.ObjectDataManagerData<RuneData> m_iosAOTProtoHelper_RuneData;
		[ProtoMember(15)] public DalviVan.ObjectDataManagerData<SpellEntityData> m_iosAOTProtoHelper_SpellEntityData;
		[ProtoMember(16)] public DalviVan.ObjectDataManagerData<BuildingEntityData> m_iosAOTProtoHelper_BuildingEntityData;
		[ProtoMember(17)] public DalviVan.ObjectDataManagerData<SoloMapData> m_iosAOTProtoHelper_SoloMapData;
		[ProtoMember(18)] public DalviVan.ObjectDataManagerData<SoloChapterData> m_iosAOTProtoHelper_SoloChapterData;
		[ProtoMember(19)] public DalviVan.ObjectDataManagerData<SoloTaskData> m_iosAOTProtoHelper_SoloTaskData;
		[ProtoMember(20)] public DalviVan.ObjectDataManagerData<RunesGatchaMachineData> m_iosAOTProtoHelper_RunesGatchaMachineData;
		[ProtoMember(21)] public DalviVan.ObjectDataManagerData<RunesGatchaMachineLootTableData> m_iosAOTProtoHelper_RunesGatchaMachineLootTableData;
		[ProtoMember(22)] public DalviVan.ObjectDataManagerData<RuneIconData> m_iosAOTProtoHelper_RuneIconData;
		/// <summary>
		/// Members 22 through 25 all use ObjectDataManagerData&lt;RuneIconData&gt;, so these four
		/// fields name a single closed type between them; the 46 fields therefore cover 43 distinct
		/// type arguments, and another RuneIconData field would add no new instantiation.
		/// </summary>
		[ProtoMember(23)] public DalviVan.ObjectDataManagerData<RuneIconData> m_iosAOTProtoHelper_RuneIconFrameData;
		[ProtoMember(24)] public DalviVan.ObjectDataManagerData<RuneIconData> m_iosAOTProtoHelper_RuneIconCenterData;
		[ProtoMember(25)] public DalviVan.ObjectDataManagerData<RuneIconData> m_iosAOTProtoHelper_RuneIconGlowData;
		[ProtoMember(26)] public DalviVan.ObjectDataManagerData<RuneIconAtlasData> m_iosAOTProtoHelper_RuneIconAtlasData;
		[ProtoMember(27)] public DalviVan.ObjectDataManagerData<ChestData> m_iosAOTProtoHelper_ChestData;
		[ProtoMember(28)] public DalviVan.ObjectDataManagerData<ItemData> m_iosAOTProtoHelper_ItemData;
		[ProtoMember(29)] public DalviVan.ObjectDataManagerData<CharactersData> m_iosAOTProtoHelper_CharactersData;
		[ProtoMember(30)] public DalviVan.ObjectDataManagerData<TutorialScriptData> m_iosAOTProtoHelper_TutorialScriptData;
		[ProtoMember(31)] public DalviVan.ObjectDataManagerData<ProtectionShopData> m_iosAOTProtoHelper_ProtectionShopData;
		[ProtoMember(32)] public DalviVan.ObjectDataManagerData<PvPProgressData> m_iosAOTProtoHelper_PvPProgressData;
		[ProtoMember(33)] public DalviVan.ObjectDataManagerData<PvPProgressStageData> m_iosAOTProtoHelper_PvPProgressStageData;
		[ProtoMember(34)] public DalviVan.ObjectDataManagerData<UIData> m_iosAOTProtoHelper_UIData;
		[ProtoMember(35)] public DalviVan.ObjectDataManagerData<AchievementData> m_iosAOTProtoHelper_AchievementData;
		[ProtoMember(36)] public DalviVan.ObjectDataManagerData<EnvironmentData> m_iosAOTProtoHelper_EnvironmentData;
		[ProtoMember(37)] public DalviVan.ObjectDataManagerData<InAppProductData> m_iosAOTProtoHelper_InAppProductData;
		/// <summary>
		/// As the highest tag, 46, this field marks where the next entry goes; field names must
		/// differ to compile, so a second field for a type already listed, as with RuneIconData,
		/// needs its own distinct name.
		/// </summary>
		[ProtoMember(38)] public DalviVan.ObjectDataManagerData<PlayerProgressData> m_iosAOTProtoHelper_PlayerProgressData;
		[ProtoMember(39)] public DalviVan.ObjectDataManagerData<NewsData> m_iosAOTProtoHelper_NewsData;
		[ProtoMember(40)] public DalviVan.ObjectDataManagerData<LeaguesData> m_iosAOTProtoHelper_LeaguesData;
		[ProtoMember(41)] public DalviVan.ObjectDataManagerData<LeaguesRewardsData> m_iosAOTProtoHelper_LeaguesRewardsData;
		[ProtoMember(42)] public DalviVan.ObjectDataManagerData<LeaguesTHLevelsData> m_iosAOTProtoHelper_LeaguesTHLevelsData;
		[ProtoMember(43)] public DalviVan.ObjectDataManagerData<DamageTypeModData> m_iosAOTProtoHelper_DamageTypeModData;
		[ProtoMember(44)] public DalviVan.ObjectDataManagerData<SocialObjectsData> m_iosAOTProtoHelper_SocialObjectsData;
		[ProtoMember(45)] public DalviVan.ObjectDataManagerData<GuildChestRewardsData> m_iosAOTProtoHelper_GuildChestRewardsData;
		[ProtoMember(46)] public DalviVan.ObjectDataManagerData<GuildTaskData> m_iosAOTProtoHelper_GuildTaskData;
	}
}
