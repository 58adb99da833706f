/*
 * Fills a static lookup from CLR types to integer keys for this protobuf-net TypeModel subclass,
 * once, in the static constructor. The keys run without a gap from 47 to 133. Key 48 is shared by
 * the base data type and every concrete data type; each other type gets a key of its own. Lookups
 * compare the exact Type, so a type that is not in the table finds no key, even when its base
 * class is listed.
 */
using Phoenix;
using ProtoBuf.Meta;

public sealed partial class PhoenixLibSerializer : TypeModel {
	/// <summary>
	/// The initial capacity of 134 equals the number of Add calls below, so filling the table never
	/// forces a resize. Adding entries past 134 only makes the dictionary grow, and is otherwise
	/// harmless. The reference is readonly, but the dictionary itself can still be changed.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<System.Type, int> knownTypes = new System.Collections.Generic.Dictionary<System.Type, int>(134);
	/// <summary>
	/// The CLR runs this constructor once, before any other static member of the class is used, so
	/// every later read sees the full table. Adding a type twice makes Dictionary.Add throw
	/// ArgumentException here. That surfaces as a TypeInitializationException, and the class then
	/// stays unusable for the life of the process.
	/// </summary>
	static PhoenixLibSerializer() {
		// Every concrete data type from here to UIData maps to 48, the same key as
		// DalviVan.ObjectDataBase, so any of them is read and written through the base type's entry
		// rather than one of its own.
		knownTypes.Add(typeof(AchievementData), 48);
		knownTypes.Add(typeof(ArchetypeData), 48);
		knownTypes.Add(typeof(ArmorTypeData), 48);
		knownTypes.Add(typeof(CharactersData), 48);
		knownTypes.Add(typeof(ChestData), 48);
		knownTypes.Add(typeof(DamageTypeData), 48);
		knownTypes.Add(typeof(DamageTypeModData), 48);
		knownTypes.Add(typeof(EnvironmentData), 48);
		knownTypes.Add(typeof(GuildChestRewardsData), 48);
		knownTypes.Add(typeof(GuildTaskData), 48);
		knownTypes.Add(typeof(InAppProductData), 48);
		knownTypes.Add(typeof(ItemData), 48);
		knownTypes.Add(typeof(LeaguesData), 48);
		knownTypes.Add(typeof(LeaguesRewardsData), 48);
		knownTypes.Add(typeof(LeaguesTHLevelsData), 48);
		knownTypes.Add(typeof(NewsData), 48);
		knownTypes.Add(typeof(ObjectData), 48);
		knownTypes.Add(typeof(BuffData), 48);
		knownTypes.Add(typeof(BuildingEntityData), 48);
		knownTypes.Add(typeof(MobileObjectData), 48);
		knownTypes.Add(typeof(BulletData), 48);
		knownTypes.Add(typeof(LivingObjectData), 48);
		knownTypes.Add(typeof(ObjectShopData), 48);
		knownTypes.Add(typeof(AttackingObjectData), 48);
		knownTypes.Add(typeof(BuildingData), 48);
		knownTypes.Add(typeof(UnitData), 48);
		knownTypes.Add(typeof(PhoenixGameData), 48);
		knownTypes.Add(typeof(SoloChapterData), 48);
		knownTypes.Add(typeof(SoloMapData), 48);
		knownTypes.Add(typeof(SoloTaskData), 48);
		knownTypes.Add(typeof(SpellData), 48);
		knownTypes.Add(typeof(SpellEntityData), 48);
		knownTypes.Add(typeof(UnitEntityData), 48);
		knownTypes.Add(typeof(PlayerProgressData), 48);
		knownTypes.Add(typeof(ProtectionShopData), 48);
		knownTypes.Add(typeof(PvPProgressData), 48);
		knownTypes.Add(typeof(PvPProgressStageData), 48);
		knownTypes.Add(typeof(RuneData), 48);
		knownTypes.Add(typeof(RuneEntityData), 48);
		knownTypes.Add(typeof(RuneIconAtlasData), 48);
		knownTypes.Add(typeof(RuneIconData), 48);
		knownTypes.Add(typeof(RunesGatchaMachineData), 48);
		knownTypes.Add(typeof(RunesGatchaMachineLootTableData), 48);
		knownTypes.Add(typeof(ShopData), 48);
		knownTypes.Add(typeof(SocialObjectsData), 48);
		knownTypes.Add(typeof(TutorialScriptData), 48);
		knownTypes.Add(typeof(UIData), 48);
		// Key 47 is the only key below the shared 48. The 134 entries hold 87 distinct keys,
		// because 47 types repeat 48 on top of its first use.
		knownTypes.Add(typeof(DalviVan.ObjectCustomProperties), 47);
		knownTypes.Add(typeof(DalviVan.ObjectDataBase), 48);
		// The six wrapper types take 49 to 54 in order, directly after the shared key.
		knownTypes.Add(typeof(DalviVan.Proto.ColorWrapper), 49);
		knownTypes.Add(typeof(DalviVan.Proto.RectWrapper), 50);
		knownTypes.Add(typeof(DalviVan.Proto.Vector2int32Wrapper), 51);
		knownTypes.Add(typeof(DalviVan.Proto.Vector2Wrapper), 52);
		knownTypes.Add(typeof(DalviVan.Proto.Vector3Wrapper), 53);
		knownTypes.Add(typeof(DalviVan.Proto.Vector4Wrapper), 54);
		// Key 55 goes to this single type, and 56 to Config on the next line. Config gets a key
		// distinct from the data types, even though ObjectDataManagerData<Config> appears further
		// down.
		knownTypes.Add(typeof(___ObjectDataManagerData_ForceGenProtobufTypes), 55);
		knownTypes.Add(typeof(Config), 56);
		// Each closed KeyValuePair is a separate Type. A pair with other type arguments, such as
		// KeyValuePair<int, int>, would match none of keys 57 to 60 and would need its own line.
		knownTypes.Add(typeof(System.Collections.Generic.KeyValuePair<string, bool>), 57);
		knownTypes.Add(typeof(System.Collections.Generic.KeyValuePair<string, int>), 58);
		knownTypes.Add(typeof(System.Collections.Generic.KeyValuePair<string, float>), 59);
		knownTypes.Add(typeof(System.Collections.Generic.KeyValuePair<int, float>), 60);
		// AssetPath is listed per closed type argument: GameObject at 61, TextAsset at 64 and
		// Texture2D at 86. They are not contiguous because they are interleaved with the types
		// around them.
		knownTypes.Add(typeof(DalviVan.AssetPath<UnityEngine.GameObject>), 61);
		// Keys 62 to 90 form one unbroken run, one key per type. Nested types such as
		// BuffData.AttachmentPoint or BuildingEntityData.EditFlags are separate from their
		// enclosing types and get their own keys, not the 48 of the enclosing data type.
		knownTypes.Add(typeof(GuildTaskType), 62);
		knownTypes.Add(typeof(InAppReward), 63);
		knownTypes.Add(typeof(DalviVan.AssetPath<UnityEngine.TextAsset>), 64);
		knownTypes.Add(typeof(BuffType), 65);
		knownTypes.Add(typeof(BuffAffectedStateType), 66);
		knownTypes.Add(typeof(BuffData.AttachmentPoint), 67);
		knownTypes.Add(typeof(ShoppingMode), 68);
		knownTypes.Add(typeof(BuildingEntityData.EditFlags), 69);
		knownTypes.Add(typeof(BuildingEntityData.StatsToDisplay), 70);
		knownTypes.Add(typeof(UnitEntityData.UnitType), 71);
		knownTypes.Add(typeof(BuildingEntityData.AvailableOnPlatforms), 72);
		knownTypes.Add(typeof(CollisionFlags), 73);
		knownTypes.Add(typeof(CollisionMasks), 74);
		knownTypes.Add(typeof(PlayerMapBuilding.BuildingAction), 75);
		knownTypes.Add(typeof(UnitUpgradeProperty), 76);
		knownTypes.Add(typeof(SoloMapData.MissionType), 77);
		// SoloMapData.MissionType at 77 and the top-level MissionType at 78 are different types,
		// so they hold different keys despite sharing a simple name.
		knownTypes.Add(typeof(MissionType), 78);
		knownTypes.Add(typeof(SpellEntityData.SpellType), 79);
		knownTypes.Add(typeof(TerritoryOwnership), 80);
		knownTypes.Add(typeof(SpellStats), 81);
		knownTypes.Add(typeof(UpgradeProperty), 82);
		knownTypes.Add(typeof(UnitEntityData.WeakStrongAgainstType), 83);
		knownTypes.Add(typeof(RuneRarity), 84);
		knownTypes.Add(typeof(RuneEntityData.Applyability), 85);
		knownTypes.Add(typeof(DalviVan.AssetPath<UnityEngine.Texture2D>), 86);
		knownTypes.Add(typeof(RunesGatchaMachineData.RewardChestType), 87);
		knownTypes.Add(typeof(RunesGatchaMachineLootTableData.LootMode), 88);
		knownTypes.Add(typeof(ShopItemType), 89);
		knownTypes.Add(typeof(OfferItemType), 90);
		// The 43 closed ObjectDataManagerData types take keys 91 to 133, one each. Config appears
		// among the type arguments alongside the data types. A manager for a new type argument
		// would take the next free key, 134. It would also raise the entry count past the capacity
		// set above.
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<Config>), 91);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<BuildingData>), 92);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<UnitData>), 93);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<BulletData>), 94);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<PhoenixGameData>), 95);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<DamageTypeData>), 96);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<ArmorTypeData>), 97);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<ArchetypeData>), 98);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<SpellData>), 99);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<BuffData>), 100);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<ShopData>), 101);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<UnitEntityData>), 102);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<RuneEntityData>), 103);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<RuneData>), 104);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<SpellEntityData>), 105);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<BuildingEntityData>), 106);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<SoloMapData>), 107);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<SoloChapterData>), 108);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<SoloTaskData>), 109);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<RunesGatchaMachineData>), 110);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<RunesGatchaMachineLootTableData>), 111);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<RuneIconData>), 112);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<RuneIconAtlasData>), 113);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<ChestData>), 114);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<ItemData>), 115);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<CharactersData>), 116);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<TutorialScriptData>), 117);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<ProtectionShopData>), 118);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<PvPProgressData>), 119);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<PvPProgressStageData>), 120);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<UIData>), 121);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<AchievementData>), 122);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<EnvironmentData>), 123);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<InAppProductData>), 124);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<PlayerProgressData>), 125);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<NewsData>), 126);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<LeaguesData>), 127);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<LeaguesRewardsData>), 128);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<LeaguesTHLevelsData>), 129);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<DamageTypeModData>), 130);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<SocialObjectsData>), 131);
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<GuildChestRewardsData>), 132);
		// GuildTaskData's manager holds the highest key, 133. Together with 47 at the bottom, this
		// gives the full range of keys the table can return.
		knownTypes.Add(typeof(DalviVan.ObjectDataManagerData<GuildTaskData>), 133);
	}
}
