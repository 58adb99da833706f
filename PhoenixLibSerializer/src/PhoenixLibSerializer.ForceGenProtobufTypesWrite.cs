public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes each non-null ObjectDataManagerData member of the value as a length-delimited
	/// protobuf field numbered 1 to 46, in ascending order. Each member's contents are left to the
	/// Write overload for its generic type. Only field headers and sub-item bodies are written, so
	/// the caller must already have positioned the writer for this object. A null value throws
	/// NullReferenceException at the first GetType call, before anything is written.
	/// </summary>
	private static void Write(global::Phoenix.___ObjectDataManagerData_ForceGenProtobufTypes value, ProtoBuf.ProtoWriter writer)
	{
		// This is an exact type comparison, not an is-check, so a derived instance fails too. The
		// method knows only this type's 46 fields and would drop anything a subtype adds. The
		// object cast makes the test a plain reference comparison of the two Type instances.
		if ((object)value.GetType() != typeof(global::Phoenix.___ObjectDataManagerData_ForceGenProtobufTypes))
		{
			// Passes the expected type first and the actual runtime type second, so the reported
			// mismatch names both. Because it throws, no field below is written for a mismatched
			// type.
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.___ObjectDataManagerData_ForceGenProtobufTypes), value.GetType());
		}
		// Each member is read into a local once, so the null check and the write below use the
		// same reference.
		global::DalviVan.ObjectDataManagerData<global::Phoenix.Config> m_iosAOTProtoHelper_Config = value.m_iosAOTProtoHelper_Config;
		// A null member is skipped entirely, with no header and no empty sub-item. On the wire, a
		// null member therefore looks the same as an absent one.
		if (m_iosAOTProtoHelper_Config != null)
		{
			// Field 1 with wire type String (length-delimited, wire type 2) gives the key (1 << 3)
			// | 2 = 10, written as one varint byte. On the wire the key comes before the length
			// prefix and contents, so the header has to go out before StartSubItem.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// StartSubItem opens a length-delimited region for this member. The returned token
			// marks where it began and must be handed back to the matching EndSubItem, and any
			// sub-item opened inside it has to be closed first.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_Config, writer);
			// Overload resolution on the static type ObjectDataManagerData<Config> picks the Write
			// overload for that closed generic type. That overload writes the member's own fields
			// into the sub-item just opened.
			Write(m_iosAOTProtoHelper_Config, writer);
			// Closing with this block's own token completes field 1. Each block below pairs
			// exactly one StartSubItem with one EndSubItem and keeps its own token, so regions
			// never cross.
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.BuildingData> m_iosAOTProtoHelper_BuildingData = value.m_iosAOTProtoHelper_BuildingData;
		if (m_iosAOTProtoHelper_BuildingData != null)
		{
			// Field 2, key 2*8+2 = 18, holds the ObjectDataManagerData<BuildingData> member. It
			// and every later block follow the same order as field 1: read, null-check, header,
			// open, write, close.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_BuildingData, writer);
			Write(m_iosAOTProtoHelper_BuildingData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.UnitData> m_iosAOTProtoHelper_UnitData = value.m_iosAOTProtoHelper_UnitData;
		if (m_iosAOTProtoHelper_UnitData != null)
		{
			// Field 3, key 26, UnitData member. A protobuf reader sorts data by field number, so
			// renumbering a block changes which member the bytes are read back as.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_UnitData, writer);
			Write(m_iosAOTProtoHelper_UnitData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.BulletData> m_iosAOTProtoHelper_BulletData = value.m_iosAOTProtoHelper_BulletData;
		if (m_iosAOTProtoHelper_BulletData != null)
		{
			// Field 4, key 34, BulletData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_BulletData, writer);
			Write(m_iosAOTProtoHelper_BulletData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.PhoenixGameData> m_iosAOTProtoHelper_PhoenixGameData = value.m_iosAOTProtoHelper_PhoenixGameData;
		if (m_iosAOTProtoHelper_PhoenixGameData != null)
		{
			// Field 5, key 42, PhoenixGameData member; its nested Write overload runs entirely
			// inside token5's sub-item.
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_PhoenixGameData, writer);
			Write(m_iosAOTProtoHelper_PhoenixGameData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token5, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.DamageTypeData> m_iosAOTProtoHelper_DamageTypeData = value.m_iosAOTProtoHelper_DamageTypeData;
		if (m_iosAOTProtoHelper_DamageTypeData != null)
		{
			// Field 6, key 50, DamageTypeData member, a different type from DamageTypeModData,
			// which goes out as field 43.
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_DamageTypeData, writer);
			Write(m_iosAOTProtoHelper_DamageTypeData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token6, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.ArmorTypeData> m_iosAOTProtoHelper_ArmorTypeData = value.m_iosAOTProtoHelper_ArmorTypeData;
		if (m_iosAOTProtoHelper_ArmorTypeData != null)
		{
			// Field 7, key 58, ArmorTypeData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_ArmorTypeData, writer);
			Write(m_iosAOTProtoHelper_ArmorTypeData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token7, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.ArchetypeData> m_iosAOTProtoHelper_ArchetypeData = value.m_iosAOTProtoHelper_ArchetypeData;
		if (m_iosAOTProtoHelper_ArchetypeData != null)
		{
			// Field 8, key 66, ArchetypeData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_ArchetypeData, writer);
			Write(m_iosAOTProtoHelper_ArchetypeData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token8, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.SpellData> m_iosAOTProtoHelper_SpellData = value.m_iosAOTProtoHelper_SpellData;
		if (m_iosAOTProtoHelper_SpellData != null)
		{
			// Field 9, key 74, SpellData member; SpellEntityData is a separate type written as
			// field 15.
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_SpellData, writer);
			Write(m_iosAOTProtoHelper_SpellData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token9, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.BuffData> m_iosAOTProtoHelper_BuffData = value.m_iosAOTProtoHelper_BuffData;
		if (m_iosAOTProtoHelper_BuffData != null)
		{
			// Field 10, key 82, BuffData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token10 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_BuffData, writer);
			Write(m_iosAOTProtoHelper_BuffData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token10, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.ShopData> m_iosAOTProtoHelper_ShopData = value.m_iosAOTProtoHelper_ShopData;
		if (m_iosAOTProtoHelper_ShopData != null)
		{
			// Field 11, key 90, ShopData member; ProtectionShopData is another type, written as
			// field 31.
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token11 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_ShopData, writer);
			Write(m_iosAOTProtoHelper_ShopData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token11, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.UnitEntityData> m_iosAOTProtoHelper_UnitEntityData = value.m_iosAOTProtoHelper_UnitEntityData;
		if (m_iosAOTProtoHelper_UnitEntityData != null)
		{
			// Field 12, key 98, UnitEntityData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token12 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_UnitEntityData, writer);
			Write(m_iosAOTProtoHelper_UnitEntityData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token12, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneEntityData> m_iosAOTProtoHelper_RuneEntityData = value.m_iosAOTProtoHelper_RuneEntityData;
		if (m_iosAOTProtoHelper_RuneEntityData != null)
		{
			// Field 13, key 106, RuneEntityData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token13 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneEntityData, writer);
			Write(m_iosAOTProtoHelper_RuneEntityData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token13, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneData> m_iosAOTProtoHelper_RuneData = value.m_iosAOTProtoHelper_RuneData;
		if (m_iosAOTProtoHelper_RuneData != null)
		{
			// Field 14, key 114, RuneData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token14 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneData, writer);
			Write(m_iosAOTProtoHelper_RuneData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token14, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.SpellEntityData> m_iosAOTProtoHelper_SpellEntityData = value.m_iosAOTProtoHelper_SpellEntityData;
		if (m_iosAOTProtoHelper_SpellEntityData != null)
		{
			// Field 15, key 122, is the last field number whose key still fits in one varint byte,
			// since one byte holds keys up to 127.
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token15 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_SpellEntityData, writer);
			Write(m_iosAOTProtoHelper_SpellEntityData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token15, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.BuildingEntityData> m_iosAOTProtoHelper_BuildingEntityData = value.m_iosAOTProtoHelper_BuildingEntityData;
		if (m_iosAOTProtoHelper_BuildingEntityData != null)
		{
			// Field 16, key 130, no longer fits in seven bits. From here on each header takes two
			// varint bytes; for example, 130 becomes 0x82 0x01.
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token16 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_BuildingEntityData, writer);
			Write(m_iosAOTProtoHelper_BuildingEntityData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token16, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.SoloMapData> m_iosAOTProtoHelper_SoloMapData = value.m_iosAOTProtoHelper_SoloMapData;
		if (m_iosAOTProtoHelper_SoloMapData != null)
		{
			// Field 17, key 138, SoloMapData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token17 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_SoloMapData, writer);
			Write(m_iosAOTProtoHelper_SoloMapData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token17, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.SoloChapterData> m_iosAOTProtoHelper_SoloChapterData = value.m_iosAOTProtoHelper_SoloChapterData;
		if (m_iosAOTProtoHelper_SoloChapterData != null)
		{
			// Field 18, key 146, SoloChapterData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token18 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_SoloChapterData, writer);
			Write(m_iosAOTProtoHelper_SoloChapterData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token18, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.SoloTaskData> m_iosAOTProtoHelper_SoloTaskData = value.m_iosAOTProtoHelper_SoloTaskData;
		if (m_iosAOTProtoHelper_SoloTaskData != null)
		{
			// Field 19, key 154, SoloTaskData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token19 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_SoloTaskData, writer);
			Write(m_iosAOTProtoHelper_SoloTaskData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token19, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RunesGatchaMachineData> m_iosAOTProtoHelper_RunesGatchaMachineData = value.m_iosAOTProtoHelper_RunesGatchaMachineData;
		if (m_iosAOTProtoHelper_RunesGatchaMachineData != null)
		{
			// Field 20, key 162, RunesGatchaMachineData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token20 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RunesGatchaMachineData, writer);
			Write(m_iosAOTProtoHelper_RunesGatchaMachineData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token20, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RunesGatchaMachineLootTableData> m_iosAOTProtoHelper_RunesGatchaMachineLootTableData = value.m_iosAOTProtoHelper_RunesGatchaMachineLootTableData;
		if (m_iosAOTProtoHelper_RunesGatchaMachineLootTableData != null)
		{
			// Field 21, key 170, RunesGatchaMachineLootTableData member, a distinct type from
			// field 20's.
			ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token21 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RunesGatchaMachineLootTableData, writer);
			Write(m_iosAOTProtoHelper_RunesGatchaMachineLootTableData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token21, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconData> m_iosAOTProtoHelper_RuneIconData = value.m_iosAOTProtoHelper_RuneIconData;
		if (m_iosAOTProtoHelper_RuneIconData != null)
		{
			// Field 22, key 178, is the first of four consecutive members (fields 22 to 25) all
			// typed ObjectDataManagerData<RuneIconData>. They call the same Write overload and
			// differ on the wire only by field number.
			ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token22 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneIconData, writer);
			Write(m_iosAOTProtoHelper_RuneIconData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token22, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconData> m_iosAOTProtoHelper_RuneIconFrameData = value.m_iosAOTProtoHelper_RuneIconFrameData;
		if (m_iosAOTProtoHelper_RuneIconFrameData != null)
		{
			// Field 23, key 186, is the m_iosAOTProtoHelper_RuneIconFrameData member. It has the
			// same element type as field 22, so only this header number tells the two apart.
			ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token23 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneIconFrameData, writer);
			Write(m_iosAOTProtoHelper_RuneIconFrameData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token23, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconData> m_iosAOTProtoHelper_RuneIconCenterData = value.m_iosAOTProtoHelper_RuneIconCenterData;
		if (m_iosAOTProtoHelper_RuneIconCenterData != null)
		{
			// Field 24, key 194, m_iosAOTProtoHelper_RuneIconCenterData member, again
			// ObjectDataManagerData<RuneIconData>.
			ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token24 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneIconCenterData, writer);
			Write(m_iosAOTProtoHelper_RuneIconCenterData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token24, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconData> m_iosAOTProtoHelper_RuneIconGlowData = value.m_iosAOTProtoHelper_RuneIconGlowData;
		if (m_iosAOTProtoHelper_RuneIconGlowData != null)
		{
			// Field 25, key 202, is the last of the four RuneIconData-typed members.
			ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token25 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneIconGlowData, writer);
			Write(m_iosAOTProtoHelper_RuneIconGlowData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token25, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneIconAtlasData> m_iosAOTProtoHelper_RuneIconAtlasData = value.m_iosAOTProtoHelper_RuneIconAtlasData;
		if (m_iosAOTProtoHelper_RuneIconAtlasData != null)
		{
			// Field 26, key 210, RuneIconAtlasData member, a separate type from the four before
			// it.
			ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token26 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_RuneIconAtlasData, writer);
			Write(m_iosAOTProtoHelper_RuneIconAtlasData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token26, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.ChestData> m_iosAOTProtoHelper_ChestData = value.m_iosAOTProtoHelper_ChestData;
		if (m_iosAOTProtoHelper_ChestData != null)
		{
			// Field 27, key 218, ChestData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token27 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_ChestData, writer);
			Write(m_iosAOTProtoHelper_ChestData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token27, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.ItemData> m_iosAOTProtoHelper_ItemData = value.m_iosAOTProtoHelper_ItemData;
		if (m_iosAOTProtoHelper_ItemData != null)
		{
			// Field 28, key 226, ItemData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token28 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_ItemData, writer);
			Write(m_iosAOTProtoHelper_ItemData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token28, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.CharactersData> m_iosAOTProtoHelper_CharactersData = value.m_iosAOTProtoHelper_CharactersData;
		if (m_iosAOTProtoHelper_CharactersData != null)
		{
			// Field 29, key 234, CharactersData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token29 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_CharactersData, writer);
			Write(m_iosAOTProtoHelper_CharactersData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token29, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.TutorialScriptData> m_iosAOTProtoHelper_TutorialScriptData = value.m_iosAOTProtoHelper_TutorialScriptData;
		if (m_iosAOTProtoHelper_TutorialScriptData != null)
		{
			// Field 30, key 242, TutorialScriptData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token30 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_TutorialScriptData, writer);
			Write(m_iosAOTProtoHelper_TutorialScriptData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token30, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.ProtectionShopData> m_iosAOTProtoHelper_ProtectionShopData = value.m_iosAOTProtoHelper_ProtectionShopData;
		if (m_iosAOTProtoHelper_ProtectionShopData != null)
		{
			// Field 31, key 250, ProtectionShopData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token31 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_ProtectionShopData, writer);
			Write(m_iosAOTProtoHelper_ProtectionShopData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token31, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.PvPProgressData> m_iosAOTProtoHelper_PvPProgressData = value.m_iosAOTProtoHelper_PvPProgressData;
		if (m_iosAOTProtoHelper_PvPProgressData != null)
		{
			// Field 32, key 258, is encoded as 0x82 0x02 and holds the PvPProgressData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token32 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_PvPProgressData, writer);
			Write(m_iosAOTProtoHelper_PvPProgressData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token32, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.PvPProgressStageData> m_iosAOTProtoHelper_PvPProgressStageData = value.m_iosAOTProtoHelper_PvPProgressStageData;
		if (m_iosAOTProtoHelper_PvPProgressStageData != null)
		{
			// Field 33, key 266, PvPProgressStageData member, a separate type from field 32's.
			ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token33 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_PvPProgressStageData, writer);
			Write(m_iosAOTProtoHelper_PvPProgressStageData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token33, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.UIData> m_iosAOTProtoHelper_UIData = value.m_iosAOTProtoHelper_UIData;
		if (m_iosAOTProtoHelper_UIData != null)
		{
			// Field 34, key 274, UIData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token34 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_UIData, writer);
			Write(m_iosAOTProtoHelper_UIData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token34, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.AchievementData> m_iosAOTProtoHelper_AchievementData = value.m_iosAOTProtoHelper_AchievementData;
		if (m_iosAOTProtoHelper_AchievementData != null)
		{
			// Field 35, key 282, AchievementData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token35 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_AchievementData, writer);
			Write(m_iosAOTProtoHelper_AchievementData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token35, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.EnvironmentData> m_iosAOTProtoHelper_EnvironmentData = value.m_iosAOTProtoHelper_EnvironmentData;
		if (m_iosAOTProtoHelper_EnvironmentData != null)
		{
			// Field 36, key 290, EnvironmentData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token36 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_EnvironmentData, writer);
			Write(m_iosAOTProtoHelper_EnvironmentData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token36, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.InAppProductData> m_iosAOTProtoHelper_InAppProductData = value.m_iosAOTProtoHelper_InAppProductData;
		if (m_iosAOTProtoHelper_InAppProductData != null)
		{
			// Field 37, key 298, InAppProductData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token37 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_InAppProductData, writer);
			Write(m_iosAOTProtoHelper_InAppProductData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token37, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.PlayerProgressData> m_iosAOTProtoHelper_PlayerProgressData = value.m_iosAOTProtoHelper_PlayerProgressData;
		if (m_iosAOTProtoHelper_PlayerProgressData != null)
		{
			// Field 38, key 306, PlayerProgressData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token38 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_PlayerProgressData, writer);
			Write(m_iosAOTProtoHelper_PlayerProgressData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token38, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.NewsData> m_iosAOTProtoHelper_NewsData = value.m_iosAOTProtoHelper_NewsData;
		if (m_iosAOTProtoHelper_NewsData != null)
		{
			// Field 39, key 314, NewsData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token39 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_NewsData, writer);
			Write(m_iosAOTProtoHelper_NewsData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token39, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.LeaguesData> m_iosAOTProtoHelper_LeaguesData = value.m_iosAOTProtoHelper_LeaguesData;
		if (m_iosAOTProtoHelper_LeaguesData != null)
		{
			// Field 40, key 322, LeaguesData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(40, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token40 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_LeaguesData, writer);
			Write(m_iosAOTProtoHelper_LeaguesData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token40, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.LeaguesRewardsData> m_iosAOTProtoHelper_LeaguesRewardsData = value.m_iosAOTProtoHelper_LeaguesRewardsData;
		if (m_iosAOTProtoHelper_LeaguesRewardsData != null)
		{
			// Field 41, key 330, LeaguesRewardsData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token41 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_LeaguesRewardsData, writer);
			Write(m_iosAOTProtoHelper_LeaguesRewardsData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token41, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.LeaguesTHLevelsData> m_iosAOTProtoHelper_LeaguesTHLevelsData = value.m_iosAOTProtoHelper_LeaguesTHLevelsData;
		if (m_iosAOTProtoHelper_LeaguesTHLevelsData != null)
		{
			// Field 42, key 338, LeaguesTHLevelsData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(42, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token42 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_LeaguesTHLevelsData, writer);
			Write(m_iosAOTProtoHelper_LeaguesTHLevelsData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token42, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.DamageTypeModData> m_iosAOTProtoHelper_DamageTypeModData = value.m_iosAOTProtoHelper_DamageTypeModData;
		if (m_iosAOTProtoHelper_DamageTypeModData != null)
		{
			// Field 43, key 346, DamageTypeModData member, distinct from DamageTypeData at field
			// 6.
			ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token43 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_DamageTypeModData, writer);
			Write(m_iosAOTProtoHelper_DamageTypeModData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token43, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.SocialObjectsData> m_iosAOTProtoHelper_SocialObjectsData = value.m_iosAOTProtoHelper_SocialObjectsData;
		if (m_iosAOTProtoHelper_SocialObjectsData != null)
		{
			// Field 44, key 354, SocialObjectsData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token44 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_SocialObjectsData, writer);
			Write(m_iosAOTProtoHelper_SocialObjectsData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token44, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.GuildChestRewardsData> m_iosAOTProtoHelper_GuildChestRewardsData = value.m_iosAOTProtoHelper_GuildChestRewardsData;
		if (m_iosAOTProtoHelper_GuildChestRewardsData != null)
		{
			// Field 45, key 362, GuildChestRewardsData member.
			ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token45 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_GuildChestRewardsData, writer);
			Write(m_iosAOTProtoHelper_GuildChestRewardsData, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token45, writer);
		}
		global::DalviVan.ObjectDataManagerData<global::Phoenix.GuildTaskData> m_iosAOTProtoHelper_GuildTaskData = value.m_iosAOTProtoHelper_GuildTaskData;
		if (m_iosAOTProtoHelper_GuildTaskData != null)
		{
			// Field 46, key 370, GuildTaskData member, the highest number written. If all 46
			// members are null, the method passes the type check and writes zero bytes.
			ProtoBuf.ProtoWriter.WriteFieldHeader(46, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token46 = ProtoBuf.ProtoWriter.StartSubItem(m_iosAOTProtoHelper_GuildTaskData, writer);
			Write(m_iosAOTProtoHelper_GuildTaskData, writer);
			// Closing field 46 ends the method. No end marker is written here, and the writer is
			// left just after this object's last field.
			ProtoBuf.ProtoWriter.EndSubItem(token46, writer);
		}
	}
}
