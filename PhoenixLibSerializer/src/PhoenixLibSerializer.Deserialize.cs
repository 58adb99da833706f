/*
 * Reads protobuf data into objects by turning an integer type key into a call to the strongly
 * typed Read overload for one concrete type. The Deserialize override on this TypeModel is the
 * single entry point. It receives the key, an optional existing object and a ProtoReader, and a
 * switch picks the target type. Most cases cast the object and pass it straight on. Keys 57 to 90,
 * apart from 61, 64 and 86, go through small static helpers that use default(T) when no existing
 * object is supplied. Every path returns the Read result as an object, boxing value types, and an
 * unrecognized key returns null without touching the reader.
 */
using global::System;

public sealed partial class PhoenixLibSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Overrides the TypeModel hook that protobuf-net calls to read one object whose type has
	/// already been resolved to a key. value is the instance to start from, or null, and the return
	/// is whatever the matching Read overload produces. Callers should keep the returned object
	/// rather than assume value was changed in place, because a value type passed here as a boxed
	/// object cannot be updated through that reference.
	/// </summary>
	protected override global::System.Object Deserialize(int key, global::System.Object value, global::ProtoBuf.ProtoReader source)
	{
		// Keys run without gaps from 0 to 133, and each maps to exactly one closed type. A key's
		// meaning lives only in this switch, so renumbering or reusing a case changes which type
		// an existing key reads. Example: key 11 with an existing instance casts it and calls
		// Read(ItemData, source), the overload picked at compile time from the cast's static type.
		switch (key)
		{
			// A direct cast throws InvalidCastException if value is a non-null object of another
			// type. For a reference type, a null value passes through the cast as null, which
			// leaves the empty case to the Read overload.
			case /* Phoenix.AchievementData */  0: return Read((global::Phoenix.AchievementData)value, source);
			case /* Phoenix.ArchetypeData */  1: return Read((global::Phoenix.ArchetypeData)value, source);
			case /* Phoenix.ArmorTypeData */  2: return Read((global::Phoenix.ArmorTypeData)value, source);
			case /* Phoenix.CharactersData */  3: return Read((global::Phoenix.CharactersData)value, source);
			case /* Phoenix.ChestData */  4: return Read((global::Phoenix.ChestData)value, source);
			case /* Phoenix.DamageTypeData */  5: return Read((global::Phoenix.DamageTypeData)value, source);
			case /* Phoenix.DamageTypeModData */  6: return Read((global::Phoenix.DamageTypeModData)value, source);
			case /* Phoenix.EnvironmentData */  7: return Read((global::Phoenix.EnvironmentData)value, source);
			case /* Phoenix.GuildChestRewardsData */  8: return Read((global::Phoenix.GuildChestRewardsData)value, source);
			case /* Phoenix.GuildTaskData */  9: return Read((global::Phoenix.GuildTaskData)value, source);
			case /* Phoenix.InAppProductData */  10: return Read((global::Phoenix.InAppProductData)value, source);
			case /* Phoenix.ItemData */  11: return Read((global::Phoenix.ItemData)value, source);
			case /* Phoenix.LeaguesData */  12: return Read((global::Phoenix.LeaguesData)value, source);
			case /* Phoenix.LeaguesRewardsData */  13: return Read((global::Phoenix.LeaguesRewardsData)value, source);
			case /* Phoenix.LeaguesTHLevelsData */  14: return Read((global::Phoenix.LeaguesTHLevelsData)value, source);
			case /* Phoenix.NewsData */  15: return Read((global::Phoenix.NewsData)value, source);
			case /* Phoenix.ObjectData */  16: return Read((global::Phoenix.ObjectData)value, source);
			case /* Phoenix.BuffData */  17: return Read((global::Phoenix.BuffData)value, source);
			case /* Phoenix.BuildingEntityData */  18: return Read((global::Phoenix.BuildingEntityData)value, source);
			case /* Phoenix.MobileObjectData */  19: return Read((global::Phoenix.MobileObjectData)value, source);
			case /* Phoenix.BulletData */  20: return Read((global::Phoenix.BulletData)value, source);
			case /* Phoenix.LivingObjectData */  21: return Read((global::Phoenix.LivingObjectData)value, source);
			case /* Phoenix.ObjectShopData */  22: return Read((global::Phoenix.ObjectShopData)value, source);
			case /* Phoenix.AttackingObjectData */  23: return Read((global::Phoenix.AttackingObjectData)value, source);
			case /* Phoenix.BuildingData */  24: return Read((global::Phoenix.BuildingData)value, source);
			case /* Phoenix.UnitData */  25: return Read((global::Phoenix.UnitData)value, source);
			case /* Phoenix.PhoenixGameData */  26: return Read((global::Phoenix.PhoenixGameData)value, source);
			case /* Phoenix.SoloChapterData */  27: return Read((global::Phoenix.SoloChapterData)value, source);
			case /* Phoenix.SoloMapData */  28: return Read((global::Phoenix.SoloMapData)value, source);
			case /* Phoenix.SoloTaskData */  29: return Read((global::Phoenix.SoloTaskData)value, source);
			case /* Phoenix.SpellData */  30: return Read((global::Phoenix.SpellData)value, source);
			case /* Phoenix.SpellEntityData */  31: return Read((global::Phoenix.SpellEntityData)value, source);
			case /* Phoenix.UnitEntityData */  32: return Read((global::Phoenix.UnitEntityData)value, source);
			case /* Phoenix.PlayerProgressData */  33: return Read((global::Phoenix.PlayerProgressData)value, source);
			case /* Phoenix.ProtectionShopData */  34: return Read((global::Phoenix.ProtectionShopData)value, source);
			case /* Phoenix.PvPProgressData */  35: return Read((global::Phoenix.PvPProgressData)value, source);
			case /* Phoenix.PvPProgressStageData */  36: return Read((global::Phoenix.PvPProgressStageData)value, source);
			case /* Phoenix.RuneData */  37: return Read((global::Phoenix.RuneData)value, source);
			case /* Phoenix.RuneEntityData */  38: return Read((global::Phoenix.RuneEntityData)value, source);
			case /* Phoenix.RuneIconAtlasData */  39: return Read((global::Phoenix.RuneIconAtlasData)value, source);
			case /* Phoenix.RuneIconData */  40: return Read((global::Phoenix.RuneIconData)value, source);
			case /* Phoenix.RunesGatchaMachineData */  41: return Read((global::Phoenix.RunesGatchaMachineData)value, source);
			case /* Phoenix.RunesGatchaMachineLootTableData */  42: return Read((global::Phoenix.RunesGatchaMachineLootTableData)value, source);
			case /* Phoenix.ShopData */  43: return Read((global::Phoenix.ShopData)value, source);
			case /* Phoenix.SocialObjectsData */  44: return Read((global::Phoenix.SocialObjectsData)value, source);
			case /* Phoenix.TutorialScriptData */  45: return Read((global::Phoenix.TutorialScriptData)value, source);
			case /* Phoenix.UIData */  46: return Read((global::Phoenix.UIData)value, source);
			// Keys 57 to 60 are four KeyValuePair instantiations whose case labels are identical.
			// Only the helpers' type arguments tell them apart: string-bool, string-int,
			// string-float and int-float, in that order.
			case /* DalviVan.ObjectCustomProperties */  47: return Read((global::DalviVan.ObjectCustomProperties)value, source);
			case /* DalviVan.ObjectDataBase */  48: return Read((global::DalviVan.ObjectDataBase)value, source);
			case /* DalviVan.Proto.ColorWrapper */  49: return Read((global::DalviVan.Proto.ColorWrapper)value, source);
			case /* DalviVan.Proto.RectWrapper */  50: return Read((global::DalviVan.Proto.RectWrapper)value, source);
			case /* DalviVan.Proto.Vector2int32Wrapper */  51: return Read((global::DalviVan.Proto.Vector2int32Wrapper)value, source);
			case /* DalviVan.Proto.Vector2Wrapper */  52: return Read((global::DalviVan.Proto.Vector2Wrapper)value, source);
			case /* DalviVan.Proto.Vector3Wrapper */  53: return Read((global::DalviVan.Proto.Vector3Wrapper)value, source);
			case /* DalviVan.Proto.Vector4Wrapper */  54: return Read((global::DalviVan.Proto.Vector4Wrapper)value, source);
			case /* Phoenix.___ObjectDataManagerData_ForceGenProtobufTypes */  55: return Read((global::Phoenix.___ObjectDataManagerData_ForceGenProtobufTypes)value, source);
			case /* Phoenix.Config */  56: return Read((global::Phoenix.Config)value, source);
			// From key 57 through key 90, except the generic asset-path cases, the cast and Read
			// are delegated to the helpers below, whose numeric suffix equals the case key. This
			// keeps the null-to-default rule in one place per type, which a bare cast cannot
			// provide for a value type.
			case /* KeyValuePair`2 */  57: return _57(value, source);
			case /* KeyValuePair`2 */  58: return _58(value, source);
			case /* KeyValuePair`2 */  59: return _59(value, source);
			case /* KeyValuePair`2 */  60: return _60(value, source);
			// Keys 61, 64 and 86 share one generic definition closed over different Unity asset
			// types: GameObject, TextAsset and Texture2D. Each closed type is a separate type with
			// its own Read overload, so a further asset type would need its own case here.
			case /* DalviVan.AssetPath`1 */  61: return Read((global::DalviVan.AssetPath<global::UnityEngine.GameObject>)value, source);
			case /* Phoenix.GuildTaskType */  62: return _62(value, source);
			case /* Phoenix.InAppReward */  63: return _63(value, source);
			case /* DalviVan.AssetPath`1 */  64: return Read((global::DalviVan.AssetPath<global::UnityEngine.TextAsset>)value, source);
			case /* Phoenix.BuffType */  65: return _65(value, source);
			case /* Phoenix.BuffAffectedStateType */  66: return _66(value, source);
			case /* Phoenix.BuffData+AttachmentPoint */  67: return _67(value, source);
			case /* Phoenix.ShoppingMode */  68: return _68(value, source);
			case /* Phoenix.BuildingEntityData+EditFlags */  69: return _69(value, source);
			case /* Phoenix.BuildingEntityData+StatsToDisplay */  70: return _70(value, source);
			case /* Phoenix.UnitEntityData+UnitType */  71: return _71(value, source);
			case /* Phoenix.BuildingEntityData+AvailableOnPlatforms */  72: return _72(value, source);
			case /* Phoenix.CollisionFlags */  73: return _73(value, source);
			case /* Phoenix.CollisionMasks */  74: return _74(value, source);
			case /* Phoenix.PlayerMapBuilding+BuildingAction */  75: return _75(value, source);
			case /* Phoenix.UnitUpgradeProperty */  76: return _76(value, source);
			case /* Phoenix.SoloMapData+MissionType */  77: return _77(value, source);
			case /* Phoenix.MissionType */  78: return _78(value, source);
			case /* Phoenix.SpellEntityData+SpellType */  79: return _79(value, source);
			case /* Phoenix.TerritoryOwnership */  80: return _80(value, source);
			case /* Phoenix.SpellStats */  81: return _81(value, source);
			case /* Phoenix.UpgradeProperty */  82: return _82(value, source);
			case /* Phoenix.UnitEntityData+WeakStrongAgainstType */  83: return _83(value, source);
			case /* Phoenix.RuneRarity */  84: return _84(value, source);
			case /* Phoenix.RuneEntityData+Applyability */  85: return _85(value, source);
			case /* DalviVan.AssetPath`1 */  86: return Read((global::DalviVan.AssetPath<global::UnityEngine.Texture2D>)value, source);
			case /* Phoenix.RunesGatchaMachineData+RewardChestType */  87: return _87(value, source);
			case /* Phoenix.RunesGatchaMachineLootTableData+LootMode */  88: return _88(value, source);
			case /* Phoenix.ShopItemType */  89: return _89(value, source);
			case /* Phoenix.OfferItemType */  90: return _90(value, source);
			// Keys 91 to 133 are the generic manager-data container closed over each data type,
			// including Config. Their order differs from the order of the item types at keys 0 to
			// 56, so the container key cannot be computed from the item key and must be looked up.
			// For example, Config is 56 as an item and 91 as a container, while ItemData is 11 and
			// 115.
			case /* DalviVan.ObjectDataManagerData`1 */  91: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.Config>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  92: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.BuildingData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  93: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.UnitData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  94: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.BulletData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  95: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.PhoenixGameData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  96: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.DamageTypeData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  97: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.ArmorTypeData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  98: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.ArchetypeData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  99: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.SpellData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  100: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.BuffData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  101: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.ShopData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  102: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.UnitEntityData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  103: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneEntityData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  104: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  105: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.SpellEntityData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  106: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.BuildingEntityData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  107: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.SoloMapData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  108: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.SoloChapterData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  109: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.SoloTaskData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  110: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.RunesGatchaMachineData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  111: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.RunesGatchaMachineLootTableData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  112: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  113: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconAtlasData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  114: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.ChestData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  115: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.ItemData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  116: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.CharactersData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  117: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.TutorialScriptData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  118: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.ProtectionShopData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  119: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.PvPProgressData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  120: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.PvPProgressStageData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  121: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.UIData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  122: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.AchievementData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  123: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.EnvironmentData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  124: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.InAppProductData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  125: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.PlayerProgressData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  126: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.NewsData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  127: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.LeaguesData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  128: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.LeaguesRewardsData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  129: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.LeaguesTHLevelsData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  130: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.DamageTypeModData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  131: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.SocialObjectsData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  132: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.GuildChestRewardsData>)value, source);
			case /* DalviVan.ObjectDataManagerData`1 */  133: return Read((global::DalviVan.ObjectDataManagerData<global::Phoenix.GuildTaskData>)value, source);
			// Any key outside 0 to 133, including a negative one, returns null before the reader
			// is used, so no input is consumed. Callers get null rather than an exception and must
			// treat it as an unknown type.
			default: return null;
		}
	}
	
	/// <summary>
	/// Each helper takes the boxed existing value or null. With null it reads into default(T),
	/// which here is a pair whose key is null and whose value is false. Otherwise it unboxes the
	/// supplied pair, which makes a copy, and passes the copy on. The result is boxed into a new
	/// object, so the caller's original box is left unchanged.
	/// </summary>
	internal static global::System.Object _57(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Boolean>), source) : Read((global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Boolean>)value, source); }
	/// <summary>
	/// Same pattern for string-to-int pairs: with a null value, Read starts from a pair of null and
	/// 0. Passing a boxed pair of another instantiation, such as string-to-bool, throws
	/// InvalidCastException, because unboxing requires the exact type.
	/// </summary>
	internal static global::System.Object _58(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Int32>), source) : Read((global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Int32>)value, source); }
	/// <summary>
	/// String-to-float pairs: with no existing value, Read starts from a null key and 0f.
	/// </summary>
	internal static global::System.Object _59(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Single>), source) : Read((global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Single>)value, source); }
	/// <summary>
	/// Unlike 57 to 59 this pair is keyed by int, so its default start is 0 and 0f. A boxed
	/// string-keyed pair handed to this helper fails on unboxing.
	/// </summary>
	internal static global::System.Object _60(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::System.Single>), source) : Read((global::System.Collections.Generic.KeyValuePair<global::System.Int32, global::System.Single>)value, source); }
	/// <summary>
	/// From here on the helpers serve single named types. If a type is a value type, the null
	/// branch matters, because unboxing null would throw NullReferenceException. For a reference
	/// type, default(T) is null and both branches behave alike.
	/// </summary>
	internal static global::System.Object _62(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.GuildTaskType), source) : Read((global::Phoenix.GuildTaskType)value, source); }
	internal static global::System.Object _63(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.InAppReward), source) : Read((global::Phoenix.InAppReward)value, source); }
	internal static global::System.Object _65(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.BuffType), source) : Read((global::Phoenix.BuffType)value, source); }
	internal static global::System.Object _66(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.BuffAffectedStateType), source) : Read((global::Phoenix.BuffAffectedStateType)value, source); }
	/// <summary>
	/// Nested types are written with a dot in C# but labeled with the runtime + separator in the
	/// case comments, as with BuffData+AttachmentPoint at key 67.
	/// </summary>
	internal static global::System.Object _67(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.BuffData.AttachmentPoint), source) : Read((global::Phoenix.BuffData.AttachmentPoint)value, source); }
	internal static global::System.Object _68(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.ShoppingMode), source) : Read((global::Phoenix.ShoppingMode)value, source); }
	internal static global::System.Object _69(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.BuildingEntityData.EditFlags), source) : Read((global::Phoenix.BuildingEntityData.EditFlags)value, source); }
	internal static global::System.Object _70(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.BuildingEntityData.StatsToDisplay), source) : Read((global::Phoenix.BuildingEntityData.StatsToDisplay)value, source); }
	internal static global::System.Object _71(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.UnitEntityData.UnitType), source) : Read((global::Phoenix.UnitEntityData.UnitType)value, source); }
	internal static global::System.Object _72(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.BuildingEntityData.AvailableOnPlatforms), source) : Read((global::Phoenix.BuildingEntityData.AvailableOnPlatforms)value, source); }
	internal static global::System.Object _73(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.CollisionFlags), source) : Read((global::Phoenix.CollisionFlags)value, source); }
	internal static global::System.Object _74(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.CollisionMasks), source) : Read((global::Phoenix.CollisionMasks)value, source); }
	internal static global::System.Object _75(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.PlayerMapBuilding.BuildingAction), source) : Read((global::Phoenix.PlayerMapBuilding.BuildingAction)value, source); }
	internal static global::System.Object _76(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.UnitUpgradeProperty), source) : Read((global::Phoenix.UnitUpgradeProperty)value, source); }
	/// <summary>
	/// _77 and _78 read two distinct types that share the simple name MissionType, one nested in
	/// SoloMapData and one declared at namespace level. Only the fully qualified names keep them
	/// apart, so swapping the two calls would send data to the wrong Read overload.
	/// </summary>
	internal static global::System.Object _77(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.SoloMapData.MissionType), source) : Read((global::Phoenix.SoloMapData.MissionType)value, source); }
	internal static global::System.Object _78(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.MissionType), source) : Read((global::Phoenix.MissionType)value, source); }
	internal static global::System.Object _79(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.SpellEntityData.SpellType), source) : Read((global::Phoenix.SpellEntityData.SpellType)value, source); }
	internal static global::System.Object _80(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.TerritoryOwnership), source) : Read((global::Phoenix.TerritoryOwnership)value, source); }
	internal static global::System.Object _81(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.SpellStats), source) : Read((global::Phoenix.SpellStats)value, source); }
	internal static global::System.Object _82(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.UpgradeProperty), source) : Read((global::Phoenix.UpgradeProperty)value, source); }
	internal static global::System.Object _83(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.UnitEntityData.WeakStrongAgainstType), source) : Read((global::Phoenix.UnitEntityData.WeakStrongAgainstType)value, source); }
	internal static global::System.Object _84(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.RuneRarity), source) : Read((global::Phoenix.RuneRarity)value, source); }
	internal static global::System.Object _85(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.RuneEntityData.Applyability), source) : Read((global::Phoenix.RuneEntityData.Applyability)value, source); }
	/// <summary>
	/// Helper numbers skip 86 because the switch handles that key with a direct cast to the
	/// Texture2D asset path, as it does for 61 and 64. A case key without a helper is therefore
	/// expected.
	/// </summary>
	internal static global::System.Object _87(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.RunesGatchaMachineData.RewardChestType), source) : Read((global::Phoenix.RunesGatchaMachineData.RewardChestType)value, source); }
	internal static global::System.Object _88(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.RunesGatchaMachineLootTableData.LootMode), source) : Read((global::Phoenix.RunesGatchaMachineLootTableData.LootMode)value, source); }
	internal static global::System.Object _89(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.ShopItemType), source) : Read((global::Phoenix.ShopItemType)value, source); }
	/// <summary>
	/// This is the last helper, since every key above 90 uses a direct cast. A new type that needs
	/// the null-to-default rule would need a helper of its own and a matching case in the switch.
	/// </summary>
	internal static global::System.Object _90(global::System.Object value, global::ProtoBuf.ProtoReader source) { return value == null ? Read(default(global::Phoenix.OfferItemType), source) : Read((global::Phoenix.OfferItemType)value, source); }
}
