/*
 * Routes a serialization request from the protobuf-net runtime to a type-specific writer. The base
 * TypeModel calls Serialize with an integer key and a boxed object. The switch casts the object to
 * the one type bound to that key and hands it, with the same ProtoWriter, to the matching Write
 * overload of this partial class. Keys run contiguously from 0 to 133, each naming one concrete
 * type, including closed generic types. No state is kept here, so correct output depends on the
 * caller passing a key that agrees with the runtime type of value.
 */
using System;
using System.Collections.Generic;

public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Overrides ProtoBuf.Meta.TypeModel.Serialize. The key alone selects the cast, and so the
	/// Write overload bound at compile time; the object itself is never inspected. If value is not
	/// of the key's type, the cast throws InvalidCastException before anything reaches dest. A null
	/// value passes the cast when the key's type is a reference type, but throws when it is a value
	/// type. For a key outside 0 to 133, the switch has no default, so the method returns without
	/// writing or throwing.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest) {
		// Each number is paired with exactly one type, and that pairing is a contract. Moving or
		// renumbering a case changes which writer a given key reaches, so keys issued under the
		// old pairing would then hit the wrong cast. Adding a type at an unused number leaves
		// every existing pairing intact.
		switch(key) {
			// Keys 0 to 46 take Phoenix data types, but they are not sorted by name (BuffData sits
			// at 17 and UnitEntityData at 32), so find a type by searching rather than by its
			// expected position.
			case 0: Write((Phoenix.AchievementData)value, dest); break;
			case 1: Write((Phoenix.ArchetypeData)value, dest); break;
			case 2: Write((Phoenix.ArmorTypeData)value, dest); break;
			case 3: Write((Phoenix.CharactersData)value, dest); break;
			case 4: Write((Phoenix.ChestData)value, dest); break;
			case 5: Write((Phoenix.DamageTypeData)value, dest); break;
			case 6: Write((Phoenix.DamageTypeModData)value, dest); break;
			case 7: Write((Phoenix.EnvironmentData)value, dest); break;
			case 8: Write((Phoenix.GuildChestRewardsData)value, dest); break;
			case 9: Write((Phoenix.GuildTaskData)value, dest); break;
			case 10: Write((Phoenix.InAppProductData)value, dest); break;
			case 11: Write((Phoenix.ItemData)value, dest); break;
			case 12: Write((Phoenix.LeaguesData)value, dest); break;
			case 13: Write((Phoenix.LeaguesRewardsData)value, dest); break;
			case 14: Write((Phoenix.LeaguesTHLevelsData)value, dest); break;
			case 15: Write((Phoenix.NewsData)value, dest); break;
			case 16: Write((Phoenix.ObjectData)value, dest); break;
			case 17: Write((Phoenix.BuffData)value, dest); break;
			case 18: Write((Phoenix.BuildingEntityData)value, dest); break;
			case 19: Write((Phoenix.MobileObjectData)value, dest); break;
			case 20: Write((Phoenix.BulletData)value, dest); break;
			case 21: Write((Phoenix.LivingObjectData)value, dest); break;
			case 22: Write((Phoenix.ObjectShopData)value, dest); break;
			case 23: Write((Phoenix.AttackingObjectData)value, dest); break;
			case 24: Write((Phoenix.BuildingData)value, dest); break;
			case 25: Write((Phoenix.UnitData)value, dest); break;
			case 26: Write((Phoenix.PhoenixGameData)value, dest); break;
			case 27: Write((Phoenix.SoloChapterData)value, dest); break;
			case 28: Write((Phoenix.SoloMapData)value, dest); break;
			case 29: Write((Phoenix.SoloTaskData)value, dest); break;
			case 30: Write((Phoenix.SpellData)value, dest); break;
			case 31: Write((Phoenix.SpellEntityData)value, dest); break;
			case 32: Write((Phoenix.UnitEntityData)value, dest); break;
			case 33: Write((Phoenix.PlayerProgressData)value, dest); break;
			case 34: Write((Phoenix.ProtectionShopData)value, dest); break;
			case 35: Write((Phoenix.PvPProgressData)value, dest); break;
			case 36: Write((Phoenix.PvPProgressStageData)value, dest); break;
			case 37: Write((Phoenix.RuneData)value, dest); break;
			case 38: Write((Phoenix.RuneEntityData)value, dest); break;
			// Keys 47 to 54 take DalviVan types, six of them from the DalviVan.Proto namespace; as
			// everywhere, the case only casts and delegates.
			case 39: Write((Phoenix.RuneIconAtlasData)value, dest); break;
			case 40: Write((Phoenix.RuneIconData)value, dest); break;
			case 41: Write((Phoenix.RunesGatchaMachineData)value, dest); break;
			case 42: Write((Phoenix.RunesGatchaMachineLootTableData)value, dest); break;
			case 43: Write((Phoenix.ShopData)value, dest); break;
			case 44: Write((Phoenix.SocialObjectsData)value, dest); break;
			case 45: Write((Phoenix.TutorialScriptData)value, dest); break;
			case 46: Write((Phoenix.UIData)value, dest); break;
			case 47: Write((DalviVan.ObjectCustomProperties)value, dest); break;
			case 48: Write((DalviVan.ObjectDataBase)value, dest); break;
			// KeyValuePair is a struct, so cases 57 to 60 unbox rather than reference-cast. A null
			// value throws NullReferenceException, and the generic arguments must match exactly.
			// For example, a boxed KeyValuePair<string,int> sent with key 57 throws
			// InvalidCastException instead of reaching the <string,bool> writer; sent with key 58,
			// it reaches its own writer.
			case 49: Write((DalviVan.Proto.ColorWrapper)value, dest); break;
			case 50: Write((DalviVan.Proto.RectWrapper)value, dest); break;
			case 51: Write((DalviVan.Proto.Vector2int32Wrapper)value, dest); break;
			case 52: Write((DalviVan.Proto.Vector2Wrapper)value, dest); break;
			// AssetPath appears at three keys, 61, 64 and 86, one for each closed type argument
			// (GameObject, TextAsset, Texture2D). Each closed generic is a distinct type, so a
			// path for one argument cannot be written under another's key.
			case 53: Write((DalviVan.Proto.Vector3Wrapper)value, dest); break;
			case 54: Write((DalviVan.Proto.Vector4Wrapper)value, dest); break;
			case 55: Write((Phoenix.___ObjectDataManagerData_ForceGenProtobufTypes)value, dest); break;
			case 56: Write((Phoenix.Config)value, dest); break;
			case 57: Write((System.Collections.Generic.KeyValuePair<System.String, System.Boolean>)value, dest); break;
			case 58: Write((System.Collections.Generic.KeyValuePair<System.String, System.Int32>)value, dest); break;
			// A nested type such as BuffData.AttachmentPoint has a key of its own, separate from
			// its enclosing type's key 17, because nesting does not make the two the same type.
			case 59: Write((System.Collections.Generic.KeyValuePair<System.String, System.Single>)value, dest); break;
			case 60: Write((System.Collections.Generic.KeyValuePair<System.Int32, System.Single>)value, dest); break;
			case 61: Write((DalviVan.AssetPath<UnityEngine.GameObject>)value, dest); break;
			case 62: Write((Phoenix.GuildTaskType)value, dest); break;
			case 63: Write((Phoenix.InAppReward)value, dest); break;
			case 64: Write((DalviVan.AssetPath<UnityEngine.TextAsset>)value, dest); break;
			case 65: Write((Phoenix.BuffType)value, dest); break;
			case 66: Write((Phoenix.BuffAffectedStateType)value, dest); break;
			case 67: Write((Phoenix.BuffData.AttachmentPoint)value, dest); break;
			case 68: Write((Phoenix.ShoppingMode)value, dest); break;
			// Phoenix.SoloMapData.MissionType at 77 and Phoenix.MissionType at 78 share a simple
			// name but are separate types. Each therefore needs its own key and writer, and
			// passing one under the other's key fails the cast.
			case 69: Write((Phoenix.BuildingEntityData.EditFlags)value, dest); break;
			case 70: Write((Phoenix.BuildingEntityData.StatsToDisplay)value, dest); break;
			case 71: Write((Phoenix.UnitEntityData.UnitType)value, dest); break;
			case 72: Write((Phoenix.BuildingEntityData.AvailableOnPlatforms)value, dest); break;
			case 73: Write((Phoenix.CollisionFlags)value, dest); break;
			case 74: Write((Phoenix.CollisionMasks)value, dest); break;
			case 75: Write((Phoenix.PlayerMapBuilding.BuildingAction)value, dest); break;
			case 76: Write((Phoenix.UnitUpgradeProperty)value, dest); break;
			case 77: Write((Phoenix.SoloMapData.MissionType)value, dest); break;
			case 78: Write((Phoenix.MissionType)value, dest); break;
			case 79: Write((Phoenix.SpellEntityData.SpellType)value, dest); break;
			case 80: Write((Phoenix.TerritoryOwnership)value, dest); break;
			case 81: Write((Phoenix.SpellStats)value, dest); break;
			case 82: Write((Phoenix.UpgradeProperty)value, dest); break;
			// Keys 91 to 133 each close ObjectDataManagerData over one data type, and every such
			// argument also has its own key among 0 to 56. For example, BuildingData is 24 for a
			// single item and 92 for its ObjectDataManagerData, so an item and its container never
			// share a writer.
			case 83: Write((Phoenix.UnitEntityData.WeakStrongAgainstType)value, dest); break;
			case 84: Write((Phoenix.RuneRarity)value, dest); break;
			case 85: Write((Phoenix.RuneEntityData.Applyability)value, dest); break;
			case 86: Write((DalviVan.AssetPath<UnityEngine.Texture2D>)value, dest); break;
			case 87: Write((Phoenix.RunesGatchaMachineData.RewardChestType)value, dest); break;
			case 88: Write((Phoenix.RunesGatchaMachineLootTableData.LootMode)value, dest); break;
			case 89: Write((Phoenix.ShopItemType)value, dest); break;
			case 90: Write((Phoenix.OfferItemType)value, dest); break;
			case 91: Write((DalviVan.ObjectDataManagerData<Phoenix.Config>)value, dest); break;
			case 92: Write((DalviVan.ObjectDataManagerData<Phoenix.BuildingData>)value, dest); break;
			case 93: Write((DalviVan.ObjectDataManagerData<Phoenix.UnitData>)value, dest); break;
			case 94: Write((DalviVan.ObjectDataManagerData<Phoenix.BulletData>)value, dest); break;
			case 95: Write((DalviVan.ObjectDataManagerData<Phoenix.PhoenixGameData>)value, dest); break;
			case 96: Write((DalviVan.ObjectDataManagerData<Phoenix.DamageTypeData>)value, dest); break;
			case 97: Write((DalviVan.ObjectDataManagerData<Phoenix.ArmorTypeData>)value, dest); break;
			case 98: Write((DalviVan.ObjectDataManagerData<Phoenix.ArchetypeData>)value, dest); break;
			case 99: Write((DalviVan.ObjectDataManagerData<Phoenix.SpellData>)value, dest); break;
			case 100: Write((DalviVan.ObjectDataManagerData<Phoenix.BuffData>)value, dest); break;
			case 101: Write((DalviVan.ObjectDataManagerData<Phoenix.ShopData>)value, dest); break;
			case 102: Write((DalviVan.ObjectDataManagerData<Phoenix.UnitEntityData>)value, dest); break;
			case 103: Write((DalviVan.ObjectDataManagerData<Phoenix.RuneEntityData>)value, dest); break;
			case 104: Write((DalviVan.ObjectDataManagerData<Phoenix.RuneData>)value, dest); break;
			case 105: Write((DalviVan.ObjectDataManagerData<Phoenix.SpellEntityData>)value, dest); break;
			case 106: Write((DalviVan.ObjectDataManagerData<Phoenix.BuildingEntityData>)value, dest); break;
			case 107: Write((DalviVan.ObjectDataManagerData<Phoenix.SoloMapData>)value, dest); break;
			case 108: Write((DalviVan.ObjectDataManagerData<Phoenix.SoloChapterData>)value, dest); break;
			case 109: Write((DalviVan.ObjectDataManagerData<Phoenix.SoloTaskData>)value, dest); break;
			case 110: Write((DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineData>)value, dest); break;
			case 111: Write((DalviVan.ObjectDataManagerData<Phoenix.RunesGatchaMachineLootTableData>)value, dest); break;
			case 112: Write((DalviVan.ObjectDataManagerData<Phoenix.RuneIconData>)value, dest); break;
			case 113: Write((DalviVan.ObjectDataManagerData<Phoenix.RuneIconAtlasData>)value, dest); break;
			case 114: Write((DalviVan.ObjectDataManagerData<Phoenix.ChestData>)value, dest); break;
			case 115: Write((DalviVan.ObjectDataManagerData<Phoenix.ItemData>)value, dest); break;
			case 116: Write((DalviVan.ObjectDataManagerData<Phoenix.CharactersData>)value, dest); break;
			case 117: Write((DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData>)value, dest); break;
			case 118: Write((DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData>)value, dest); break;
			case 119: Write((DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData>)value, dest); break;
			case 120: Write((DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData>)value, dest); break;
			case 121: Write((DalviVan.ObjectDataManagerData<Phoenix.UIData>)value, dest); break;
			case 122: Write((DalviVan.ObjectDataManagerData<Phoenix.AchievementData>)value, dest); break;
			case 123: Write((DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData>)value, dest); break;
			case 124: Write((DalviVan.ObjectDataManagerData<Phoenix.InAppProductData>)value, dest); break;
			// This is the highest key handled. Another container type would take 134, the next
			// unused number, so cases 0 to 133 keep their current pairings.
			case 125: Write((DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData>)value, dest); break;
			case 126: Write((DalviVan.ObjectDataManagerData<Phoenix.NewsData>)value, dest); break;
			case 127: Write((DalviVan.ObjectDataManagerData<Phoenix.LeaguesData>)value, dest); break;
			case 128: Write((DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData>)value, dest); break;
			case 129: Write((DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData>)value, dest); break;
			case 130: Write((DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData>)value, dest); break;
			case 131: Write((DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData>)value, dest); break;
			case 132: Write((DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData>)value, dest); break;
			case 133: Write((DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData>)value, dest); break;
		}
	}
}
