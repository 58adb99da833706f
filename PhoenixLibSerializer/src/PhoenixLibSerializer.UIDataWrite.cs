/*
 * Serializes a Phoenix.UIData instance into the protobuf wire format through protobuf-net's
 * ProtoWriter, as one static Write method of the partial PhoenixLibSerializer model. It first
 * rejects any object whose runtime type is not exactly UIData. It then walks the object's
 * asset-path properties in a fixed order, field numbers 1 through 113, and writes each non-null
 * one as a length-delimited nested message. Every nested message uses the same call order on the
 * shared writer: field header, StartSubItem, the AssetPath Write overload for the body, then
 * EndSubItem with the token StartSubItem returned. Null properties produce no bytes at all.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixLibSerializer : TypeModel {
  /// <summary>
  /// Takes the instance and the writer, returns nothing, and only appends to the writer. It writes
  /// this message's fields but no header or length for the UIData itself, so any framing around
  /// this body is left to whatever calls it.
  /// </summary>
  private static void Write(global::Phoenix.UIData @this, global::ProtoBuf.ProtoWriter writer) {
    // `@__ref` and the `__ref` used in the blocks below name the same local, because the @ prefix
    // only marks an identifier as verbatim. The alias holds the same reference as @this, so every
    // property read below goes to the object that was passed in.
    global::Phoenix.UIData @__ref = @this;
    // Comparing Type objects is exact, so an instance of a class derived from UIData fails here
    // even though it is assignable. The blocks below know only UIData's properties and would drop
    // anything a subclass adds. ThrowUnexpectedSubtype raises the error before any byte is
    // written. A null @this fails one step earlier, because calling GetType on null throws
    // NullReferenceException.
    if(@this.GetType() != typeof(global::Phoenix.UIData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.UIData), @this.GetType());
    
			// Every path through this loop ends in the break below, so the loop runs at most once
			// and acts as an if. A null property skips the whole block and leaves no trace in the
			// output, not even its field header. If every property is null, the method emits zero
			// bytes for this message.
			while(@__ref.BattleUIPrefab != null)
			{
				// WireType.String is protobuf's length-delimited wire type, used for nested
				// messages as well as text. The key written here is (field << 3) | 2, so field 1
				// becomes the single byte 0x0A. The header has to come before StartSubItem,
				// because on the wire the length prefix follows the key.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// The property is read a second time, into a block-scoped local. Each block
				// declares its own obj and token, which is why the same names repeat from block to
				// block without clashing.
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.BattleUIPrefab;
				// Opens the nested region. A length-delimited field needs its byte count ahead of
				// the body, but that count is known only after the body is written. The returned
				// token marks where the region started and must be handed back to the matching
				// EndSubItem.
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				// This call resolves by static type to the Write overload that takes
				// DalviVan.AssetPath<UnityEngine.GameObject>, not to this method. It writes the
				// path's own fields inside the region opened above.
				Write(obj, writer);
				// Closes the region opened with this block's token and settles its length prefix.
				// Regions nest strictly, so this call must come after the body and before the next
				// field header; calling it later would count the following fields inside this
				// region. A present property whose body is empty still costs two bytes: 0x0A, then
				// a length of 0x00.
				ProtoWriter.EndSubItem(token, writer);
				// Leaves the single-pass loop. Without this break the null check would run again,
				// and the block would repeat for as long as the property stays non-null.
				break;
			}


			// Same shape as field 1 under number 2, so the key is 0x12. Values are identified on
			// the wire by field number, not by property name. Renumbering or swapping two blocks
			// changes which property a decoder using these numbers assigns each value to.
			while(@__ref.BattleUIDesktopPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.BattleUIDesktopPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				// Inside the open region, field numbers belong to the nested message. Numbers that
				// the AssetPath Write uses for its own fields can therefore coincide with these
				// outer numbers without any conflict.
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			// Blocks run in ascending field number, so present fields come out sorted by number.
			// Protobuf accepts fields in any order, so a block placed elsewhere would still
			// encode, and only the byte order of the output would change.
			while(@__ref.WarmUpUIPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.WarmUpUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			// Key 0x22, from (4 << 3) | 2. Every block tests for null, so none of these asset
			// paths is required on the wire. An absent field is the only sign that a property was
			// null.
			while(@__ref.ShopUIPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.ShopUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.EditUIPrefab != null)
			{
				// Key 0x2A. All blocks share one writer, so each block appends after the previous
				// block's closed region, and there is no per-field buffer to reset between them.
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.EditUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.StartupUIPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.StartupUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.AdventureUIPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.AdventureUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.BattleReplayUIPrefab != null)
			{
				// Field 8 gives (8 << 3) | 2 = 66, byte 0x42. A present field costs its key bytes,
				// a varint length and the body. With a 40-byte body here, that is 1 + 1 + 40 = 42
				// bytes.
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.BattleReplayUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PlayerPreviewUIPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PlayerPreviewUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.UpgradeUIPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.UpgradeUIPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUpgradePrefab != null)
			{
				// Key 0x5A, from 11 * 8 + 2 = 90. The length prefix is a varint too: a 300-byte
				// body has length 300 = 2 * 128 + 44, written as 0xAC 0x02. This field would then
				// cost 1 + 2 + 300 = 303 bytes.
				ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUpgradePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpWindowPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpWindowPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpArmyCampPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpArmyCampPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUnitUpgradePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUnitUpgradePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUnitDescriptionPrefab != null)
			{
				// Field 15 is the last one whose key fits in a single byte: (15 << 3) | 2 = 122,
				// written as 0x7A, which is below the 128 limit of one varint byte.
				ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUnitDescriptionPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSwitchTroopsPrefab != null)
			{
				// From field 16 onward the key takes two varint bytes. (16 << 3) | 2 = 130 is
				// written as 0x82 0x01: the low seven bits, 2, with the continuation bit set, then
				// 130 >> 7 = 1. Every later field in this method, up to 113, also stays at two key
				// bytes.
				ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSwitchTroopsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneLabPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneLabPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneInfoPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneInfoPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneBoostPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneBoostPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneEvolvePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneEvolvePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneEquipPrefab != null)
			{
				// Field 21: 21 * 8 + 2 = 170 = 128 + 42, so the key bytes are 0xAA 0x01.
				ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneEquipPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneGetPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneGetPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSpellGridPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSpellGridPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUpgradeSpellPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUpgradeSpellPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpManageDeckPrefab != null)
			{
				// Field 25 gives 202 = 128 + 74, written 0xCA 0x01. A body shorter than 128 bytes
				// keeps the length prefix at one byte, so a 60-byte body here costs 2 + 1 + 60 =
				// 63 bytes.
				ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpManageDeckPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSelectSpellPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSelectSpellPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpOutOfWorkersAllPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpOutOfWorkersAllPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpBunkerSwitchAllPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpBunkerSwitchAllPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSoloModePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSoloModePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpMissionBriefPrefab != null)
			{
				// Field 30 encodes as 30 * 8 + 2 = 242 = 128 + 114, bytes 0xF2 0x01.
				ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpMissionBriefPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpMissionCompletedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpMissionCompletedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpBuildingInfoPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpBuildingInfoPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpVictoryScreenPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpVictoryScreenPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSpellDescriptionPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(34, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSpellDescriptionPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRecruitmentPrefab != null)
			{
				// The length prefix grows in the same way as the key: 200 bytes is written as 0xC8
				// 0x01. Field 35 with a 200-byte body therefore costs 2 + 2 + 200 = 204 bytes.
				ProtoWriter.WriteFieldHeader(35, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRecruitmentPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPreparationPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPreparationPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUnitToEquipPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUnitToEquipPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSpellToEquipPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSpellToEquipPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPlayPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(39, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPlayPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRetreatPrefab != null)
			{
				// Field 40: 322 = 2 * 128 + 66, so the key bytes are 0xC2 0x02.
				ProtoWriter.WriteFieldHeader(40, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRetreatPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpEnterNamePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(41, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpEnterNamePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpProtectionPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(42, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpProtectionPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUpgradeToBuyPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(43, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUpgradeToBuyPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRewardsScreenPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(44, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRewardsScreenPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpMissingGemsPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(45, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpMissingGemsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpMaxStorageReachedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(46, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpMaxStorageReachedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpBuyResourcesPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(47, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpBuyResourcesPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpUnitUnlockedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(48, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpUnitUnlockedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSpellUnlockedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(49, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSpellUnlockedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPvpUnlockedPrefab != null)
			{
				// (50 << 3) | 2 = 402 is written 0x92 0x03. The low seven bits, 402 - 384 = 18,
				// plus the continuation bit give 0x92, and 402 >> 7 = 3.
				ProtoWriter.WriteFieldHeader(50, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPvpUnlockedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpBuildingUnlockedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(51, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpBuildingUnlockedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpFreeSquadsPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(52, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpFreeSquadsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRecruitmentUpgradePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(53, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRecruitmentUpgradePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpCastleUpgradePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(54, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpCastleUpgradePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpCastleUpgradedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(55, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpCastleUpgradedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSettingsPrefab != null)
			{
				// Field 56: 450 = 3 * 128 + 66, key 0xC2 0x03. Apart from the property read and
				// the number, this block is identical to every other block in the method.
				ProtoWriter.WriteFieldHeader(56, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSettingsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSettingsStreamPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(57, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSettingsStreamPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpYouDiscoveredPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(58, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpYouDiscoveredPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneEnhancedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(59, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneEnhancedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRefillResourcesPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(60, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRefillResourcesPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpNetworkMessagePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(61, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpNetworkMessagePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpGemsBoughtPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(62, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpGemsBoughtPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpInboxPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(63, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpInboxPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPvPRewardsPrefab != null)
			{
				// Field 64: 514 = 4 * 128 + 2, so the key is 0x82 0x04.
				ProtoWriter.WriteFieldHeader(64, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPvPRewardsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPvPOpponentNotFoundPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(65, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPvPOpponentNotFoundPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpDisconnectedByServerPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(66, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpDisconnectedByServerPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPvPRewardMessagePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(67, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPvPRewardMessagePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpMessagePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(68, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpMessagePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpTasksListPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(69, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpTasksListPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRuneShopPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(70, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRuneShopPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpManyRunesDiscovered != null)
			{
				// Field 71: 570 = 4 * 128 + 58, key 0xBA 0x04. The property name lacks the Prefab
				// suffix most others carry, but only the number matters on the wire.
				ProtoWriter.WriteFieldHeader(71, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpManyRunesDiscovered;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPvPProtectionLossMessagePrefab != null)
			{
				// Field 72: 578 = 4 * 128 + 66, so the key bytes are 0xC2 0x04.
				ProtoWriter.WriteFieldHeader(72, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPvPProtectionLossMessagePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpGuildCreatePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(73, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpGuildCreatePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpGuildCreatedPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(74, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpGuildCreatedPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpChoicePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(75, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpChoicePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpQuitGamePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(76, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpQuitGamePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpMergeAccountsPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(77, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpMergeAccountsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.BuildingCanvasPrefab != null)
			{
				// Field 78 gives 626 = 4 * 128 + 114, key bytes 0xF2 0x04. Its place between the
				// pop-up blocks affects only where it lands in the output order.
				ProtoWriter.WriteFieldHeader(78, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.BuildingCanvasPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.BuildingContextMenuPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(79, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.BuildingContextMenuPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRefillContainerPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(80, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRefillContainerPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLevelUpPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(81, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLevelUpPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpNewsPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(82, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpNewsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpAdventurePreview != null)
			{
				// Field 83: 666 = 5 * 128 + 26, so the key is 0x9A 0x05.
				ProtoWriter.WriteFieldHeader(83, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpAdventurePreview;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpPvPMaintenancePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(84, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpPvPMaintenancePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpDisenchanceConfirmPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(85, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpDisenchanceConfirmPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLeaguesViewPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(86, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLeaguesViewPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLeagueUpPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(87, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLeagueUpPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLeaguesUnlocked != null)
			{
				// Field 88: 706 = 5 * 128 + 66, key 0xC2 0x05. As with every block, a null
				// property here produces no bytes.
				ProtoWriter.WriteFieldHeader(88, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLeaguesUnlocked;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLeagueEnterPopUpPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(89, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLeagueEnterPopUpPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLeagueInfoPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(90, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLeagueInfoPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildPanelPrefab != null)
			{
				// Field 91: 730 = 5 * 128 + 90, so the key bytes are 0xDA 0x05.
				ProtoWriter.WriteFieldHeader(91, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildPanelPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildContribListPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(92, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildContribListPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildOptionsPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(93, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildOptionsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildApplyPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(94, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildApplyPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildMessagePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(95, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildMessagePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildSearchPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(96, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildSearchPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildViewAppPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(97, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildViewAppPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildDisbandConfirmPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(98, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildDisbandConfirmPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildLeaveConfirmPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(99, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildLeaveConfirmPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildNextLevelPerksPrefab != null)
			{
				// Field 100: 802 = 6 * 128 + 34, key 0xA2 0x06. Two-byte keys cover field numbers
				// up to 2047, because (2047 << 3) | 2 = 16378 is still below 16384.
				ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildNextLevelPerksPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.GuildTaskDonatePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.GuildTaskDonatePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.CallToArmsPrefab != null)
			{
				ProtoWriter.WriteFieldHeader(102, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.CallToArmsPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpSummonersCampPrefab != null)
			{
				// Field 103: 826 = 6 * 128 + 58, so the key bytes are 0xBA 0x06.
				ProtoWriter.WriteFieldHeader(103, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpSummonersCampPrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.Chapter1Prefab != null)
			{
				// Field 104: 834 = 6 * 128 + 66, key 0xC2 0x06. The Chapter properties take the
				// consecutive numbers 104 through 108.
				ProtoWriter.WriteFieldHeader(104, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.Chapter1Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.Chapter2Prefab != null)
			{
				// Field 105: 842 = 6 * 128 + 74, so the key bytes are 0xCA 0x06.
				ProtoWriter.WriteFieldHeader(105, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.Chapter2Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.Chapter3Prefab != null)
			{
				ProtoWriter.WriteFieldHeader(106, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.Chapter3Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.Chapter4Prefab != null)
			{
				ProtoWriter.WriteFieldHeader(107, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.Chapter4Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.Chapter5Prefab != null)
			{
				ProtoWriter.WriteFieldHeader(108, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.Chapter5Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.SocialSendInvitePrefab != null)
			{
				ProtoWriter.WriteFieldHeader(109, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.SocialSendInvitePrefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpRateApp != null)
			{
				// Field 110: 882 = 6 * 128 + 114, key 0xF2 0x06. This is another property without
				// the Prefab suffix, encoded the same way as the rest.
				ProtoWriter.WriteFieldHeader(110, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpRateApp;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLinkDevice1Prefab != null)
			{
				ProtoWriter.WriteFieldHeader(111, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLinkDevice1Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLinkDevice2Prefab != null)
			{
				ProtoWriter.WriteFieldHeader(112, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLinkDevice2Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				ProtoWriter.EndSubItem(token, writer);
				break;
			}


			while(@__ref.PopUpLinkDevice3Prefab != null)
			{
				// Field 113 is the highest number written: 906 = 7 * 128 + 10, key 0x8A 0x07. A
				// new property would take 114, which is unused here. Each number appears once in
				// this method, and reusing one would put two values under the same key.
				ProtoWriter.WriteFieldHeader(113, WireType.String, writer);
				DalviVan.AssetPath<UnityEngine.GameObject> obj = __ref.PopUpLinkDevice3Prefab;
				SubItemToken token = ProtoWriter.StartSubItem(obj,writer);
				Write(obj, writer);
				// After this last region closes, every StartSubItem in the method has been
				// matched, so the writer is back at this message's own nesting level when the
				// method returns. With every property set, the keys alone take 15 * 1 + 98 * 2 =
				// 211 bytes, before any length prefixes or bodies.
				ProtoWriter.EndSubItem(token, writer);
				break;
			}

  }
}
