/*
 * Serializes and deserializes Phoenix.ObjectData and its BuffData subtype for a protobuf-net
 * TypeModel, driving ProtoWriter and ProtoReader by hand. Each subtype is stored as a
 * length-delimited sub-item under its own field number from 1000 to 1009, inside the message that
 * holds the ObjectData base fields 1 to 9. On write, the subtype block is emitted first and the
 * base fields follow it. On read, whatever instance already exists is swapped for the subtype when
 * a subtype field arrives, so base fields land on the final object whichever order they come in.
 * Reference fields recurse into overloaded Write/Read methods of the same partial class.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using Phoenix;
using DalviVan;

public sealed partial class PhoenixLibSerializer : TypeModel
{
	// Phoenix.ObjectData
	private static void Write( Phoenix.ObjectData obj, ProtoWriter writer )
	{
		// The "as" tests run in order and the first one that succeeds wins, so each object gets at
		// most one subtype block. An object that matches none of the ten is accepted only if its
		// exact runtime type is ObjectData; otherwise ThrowUnexpectedSubtype is called before any
		// base field is written.
		Phoenix.BuffData buffData = obj as Phoenix.BuffData;
		if ( buffData != null ) {
			ProtoWriter.WriteFieldHeader( 1000, WireType.String, writer);
			// The instance argument is null because the sub-item is the same object whose base
			// fields are written below. Member fields further down pass their own value instead.
			SubItemToken token_BuffData = ProtoWriter.StartSubItem( null, writer);
			// Overload resolution on the static type picks the subtype's own Write, which writes
			// only that subtype's fields inside this length-delimited block.
			Write( buffData, writer );
			ProtoWriter.EndSubItem( token_BuffData, writer );
		} else {
		Phoenix.BuildingEntityData buildingData = obj as Phoenix.BuildingEntityData;
		if ( buildingData != null ) {
			ProtoWriter.WriteFieldHeader( 1001, WireType.String, writer);
			SubItemToken token_BuildingEntityData = ProtoWriter.StartSubItem( null, writer);
			Write( buildingData, writer );
			ProtoWriter.EndSubItem( token_BuildingEntityData, writer );
		} else {
		Phoenix.MobileObjectData mobileData = obj as Phoenix.MobileObjectData;
		if ( mobileData != null ) {
			ProtoWriter.WriteFieldHeader( 1002, WireType.String, writer);
			SubItemToken token_MobileObjectData = ProtoWriter.StartSubItem( null, writer);
			Write( mobileData, writer );
			ProtoWriter.EndSubItem( token_MobileObjectData, writer );
		} else {
		Phoenix.PhoenixGameData gameData = obj as Phoenix.PhoenixGameData;
		if ( gameData != null ) {
			ProtoWriter.WriteFieldHeader( 1003, WireType.String, writer);
			SubItemToken token_PhoenixGameData = ProtoWriter.StartSubItem( null, writer);
			Write( gameData, writer );
			ProtoWriter.EndSubItem( token_PhoenixGameData, writer );
		} else {
		Phoenix.SoloChapterData chapterData = obj as Phoenix.SoloChapterData;
		if ( chapterData != null ) {
			ProtoWriter.WriteFieldHeader( 1004, WireType.String, writer);
			SubItemToken token_SoloChapterData = ProtoWriter.StartSubItem( null, writer);
			Write( chapterData, writer );
			ProtoWriter.EndSubItem( token_SoloChapterData, writer );
		} else {
		Phoenix.SoloMapData mapData = obj as Phoenix.SoloMapData;
		if ( mapData != null ) {
			ProtoWriter.WriteFieldHeader( 1005, WireType.String, writer);
			SubItemToken token_SoloMapData = ProtoWriter.StartSubItem( null, writer);
			Write( mapData, writer );
			ProtoWriter.EndSubItem( token_SoloMapData, writer );
		} else {
		Phoenix.SoloTaskData taskData = obj as Phoenix.SoloTaskData;
		if ( taskData != null ) {
			ProtoWriter.WriteFieldHeader( 1006, WireType.String, writer);
			SubItemToken token_SoloTaskData = ProtoWriter.StartSubItem( null, writer);
			Write( taskData, writer );
			ProtoWriter.EndSubItem( token_SoloTaskData, writer );
		} else {
		Phoenix.SpellData spellData = obj as Phoenix.SpellData;
		if ( spellData != null ) {
			ProtoWriter.WriteFieldHeader( 1007, WireType.String, writer);
			SubItemToken token_SpellData = ProtoWriter.StartSubItem( null, writer);
			Write( spellData, writer );
			ProtoWriter.EndSubItem( token_SpellData, writer );
		} else {
		Phoenix.SpellEntityData spellEntityData = obj as Phoenix.SpellEntityData;
		if ( spellEntityData != null ) {
			ProtoWriter.WriteFieldHeader( 1008, WireType.String, writer);
			SubItemToken token_SpellEntityData = ProtoWriter.StartSubItem( null, writer);
			Write( spellEntityData, writer );
			ProtoWriter.EndSubItem( token_SpellEntityData, writer );
		} else {
		Phoenix.UnitEntityData unitData = obj as Phoenix.UnitEntityData;
		if ( unitData != null ) {
			ProtoWriter.WriteFieldHeader( 1009, WireType.String, writer);
			SubItemToken token_UnitEntityData = ProtoWriter.StartSubItem( null, writer);
			Write( unitData, writer );
			ProtoWriter.EndSubItem( token_UnitEntityData, writer );
		} else
		if ( obj.GetType() != typeof( Phoenix.ObjectData ) )
			TypeModel.ThrowUnexpectedSubtype( typeof( Phoenix.ObjectData ), obj.GetType() );
		}}}}}}}}}
		// The base fields go after the subtype block, at the outer level and not inside it. A null
		// reference field is left out of the stream entirely, so on read the property keeps
		// whatever value the instance already had.
		AssetPath<GameObject> field1 = obj.PrefabPath;
		if (field1 != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// The field value is passed as the sub-item instance, unlike the null used for subtype
			// blocks, and its own Write overload fills in the nested message.
			SubItemToken token = ProtoWriter.StartSubItem(field1, writer);
			Write(field1, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		AssetPath<GameObject> field2 = obj.MainIconPath;
		if (field2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field2, writer);
			Write(field2, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		AssetPath<GameObject> field3 = obj.BattleIconPath;
		if (field3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field3, writer);
			Write(field3, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		AssetPath<TextAsset> field4 = obj.BehaviorTreePath;
		if (field4 != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field4, writer);
			Write(field4, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		DalviVan.ObjectCustomProperties field5 = obj.CustomProperties;
		if (field5 != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field5, writer);
			Write(field5, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		AssetPath<TextAsset> field6 = obj.EditModeBehaviorTreePath;
		if (field6 != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field6, writer);
			Write(field6, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		AssetPath<TextAsset> field7 = obj.RequirementBehaviorTreePath;
		if (field7 != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(field7, writer);
			Write(field7, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Zero is treated as "not set" and is not written. For example, Lifetime 0f or -0f is
		// skipped because -0f == 0f, while 2.5f or NaN is written as a Fixed32 field 8.
		float field8 = obj.Lifetime;
		if(field8 != default(float))
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(field8, writer);
		}
		// Level is written as a varint only when it is nonzero, so a level of 0 costs no bytes and
		// reads back as whatever the constructor gives.
		int field9 = obj.Level;
		if(field9 != default(int))
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(field9, writer);
		}
	}
	
	/// <summary>
	/// Returns the instance that was filled, which may not be the one passed in. A subtype field
	/// replaces obj with a subtype instance, so callers must use the return value. A null obj is
	/// created lazily on the first field seen.
	/// </summary>
	private static Phoenix.ObjectData Read( Phoenix.ObjectData obj, ProtoReader reader )
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop. Fields are handled in whatever order they arrive.
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
			case 1:
				// Each base-field case creates a plain ObjectData only if nothing exists yet.
				// NoteObject registers the new instance with the reader so that reference tracking
				// sees it.
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				// The current value is handed to the nested Read so it can be filled in place.
				// With a null value, that Read builds a new one.
				AssetPath<GameObject> tmp1 = obj.PrefabPath;
				SubItemToken token1 = ProtoReader.StartSubItem(reader);
				AssetPath<GameObject> host1 = Read(tmp1, reader);
				ProtoReader.EndSubItem(token1, reader);
				// The nested result is assigned back only when non-null, so an existing value is
				// never cleared by this field.
				if (host1 != null) obj.PrefabPath = host1;
				break;
			case 2:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				AssetPath<GameObject> tmp2 = obj.MainIconPath;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				AssetPath<GameObject> host2 = Read(tmp2, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (host2 != null) obj.MainIconPath = host2;
				break;
			case 3:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				AssetPath<GameObject> tmp3 = obj.BattleIconPath;
				SubItemToken token3 = ProtoReader.StartSubItem(reader);
				AssetPath<GameObject> host3 = Read(tmp3, reader);
				ProtoReader.EndSubItem(token3, reader);
				if (host3 != null) obj.BattleIconPath = host3;
				break;
			case 4:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				AssetPath<TextAsset> tmp4 = obj.BehaviorTreePath;
				SubItemToken token4 = ProtoReader.StartSubItem(reader);
				AssetPath<TextAsset> host4 = Read(tmp4, reader);
				ProtoReader.EndSubItem(token4, reader);
				if (host4 != null) obj.BehaviorTreePath = host4;
				break;
			case 5:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				DalviVan.ObjectCustomProperties tmp5 = obj.CustomProperties;
				SubItemToken token5 = ProtoReader.StartSubItem(reader);
				DalviVan.ObjectCustomProperties host5 = Read(tmp5, reader);
				ProtoReader.EndSubItem(token5, reader);
				if (host5 != null) obj.CustomProperties = host5;
				break;
			case 6:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				AssetPath<TextAsset> tmp6 = obj.EditModeBehaviorTreePath;
				SubItemToken token6 = ProtoReader.StartSubItem(reader);
				AssetPath<TextAsset> host6 = Read(tmp6, reader);
				ProtoReader.EndSubItem(token6, reader);
				if (host6 != null) obj.EditModeBehaviorTreePath = host6;
				break;
			case 7:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				AssetPath<TextAsset> tmp7 = obj.RequirementBehaviorTreePath;
				SubItemToken token7 = ProtoReader.StartSubItem(reader);
				AssetPath<TextAsset> host7 = Read(tmp7, reader);
				ProtoReader.EndSubItem(token7, reader);
				if (host7 != null) obj.RequirementBehaviorTreePath = host7;
				break;
			case 8:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				// Scalars overwrite the property directly, and a repeated field 8 keeps the last
				// value read.
				float field8 = reader.ReadSingle();
				obj.Lifetime = field8;
				break;
			case 9:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				int field9 = reader.ReadInt32();
				obj.Level = field9;
				break;
			// If obj is null here, the cast below yields null and the BuffData Read creates the
			// instance itself. This is the usual path, because Write puts the subtype block before
			// every base field.
			case 1000:
				// This handles a base field, or a different subtype, that has already built an
				// instance of another type. For example, if field 1 arrives first it creates a
				// plain ObjectData. Then field 1000 builds a BuffData, Merge carries the data read
				// so far into it, and obj becomes that BuffData.
				if(obj != null && !( obj is Phoenix.BuffData))
				{
					Phoenix.BuffData sub1000 = new Phoenix.BuffData();
					ProtoReader.NoteObject(sub1000, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1000);
				}
				Phoenix.BuffData tmp1000 = (Phoenix.BuffData) obj;
				SubItemToken token1000 = ProtoReader.StartSubItem(reader);
				// The BuffData Read reads only BuffData fields 1 to 7 within this sub-item. Its
				// own field numbers do not clash with base fields 1 to 9, because those are read
				// at this outer level after EndSubItem.
				Phoenix.BuffData host1000 = Read(tmp1000, reader);
				ProtoReader.EndSubItem(token1000, reader);
				// From here on obj is the subtype instance, so any later base fields 1 to 9 in
				// this loop are set on it, and it is what the method returns.
				obj = host1000;
				break;
			case 1001:
				if(obj != null && !( obj is Phoenix.BuildingEntityData))
				{
					Phoenix.BuildingEntityData sub1001 = new Phoenix.BuildingEntityData();
					ProtoReader.NoteObject(sub1001, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1001);
				}
				Phoenix.BuildingEntityData tmp1001 = (Phoenix.BuildingEntityData) obj;
				SubItemToken token1001 = ProtoReader.StartSubItem(reader);
				Phoenix.BuildingEntityData host1001 = Read(tmp1001, reader);
				ProtoReader.EndSubItem(token1001, reader);
				obj = host1001;
				break;
			case 1002:
				if(obj != null && !( obj is Phoenix.MobileObjectData))
				{
					Phoenix.MobileObjectData sub1002 = new Phoenix.MobileObjectData();
					ProtoReader.NoteObject(sub1002, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1002);
				}
				Phoenix.MobileObjectData tmp1002 = (Phoenix.MobileObjectData) obj;
				SubItemToken token1002 = ProtoReader.StartSubItem(reader);
				Phoenix.MobileObjectData host1002 = Read(tmp1002, reader);
				ProtoReader.EndSubItem(token1002, reader);
				obj = host1002;
				break;
			case 1003:
				if(obj != null && !( obj is Phoenix.PhoenixGameData))
				{
					Phoenix.PhoenixGameData sub1003 = new Phoenix.PhoenixGameData();
					ProtoReader.NoteObject(sub1003, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1003);
				}
				Phoenix.PhoenixGameData tmp1003 = (Phoenix.PhoenixGameData) obj;
				SubItemToken token1003 = ProtoReader.StartSubItem(reader);
				Phoenix.PhoenixGameData host1003 = Read(tmp1003, reader);
				ProtoReader.EndSubItem(token1003, reader);
				obj = host1003;
				break;
			case 1004:
				if(obj != null && !( obj is Phoenix.SoloChapterData))
				{
					Phoenix.SoloChapterData sub1004 = new Phoenix.SoloChapterData();
					ProtoReader.NoteObject(sub1004, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1004);
				}
				Phoenix.SoloChapterData tmp1004 = (Phoenix.SoloChapterData) obj;
				SubItemToken token1004 = ProtoReader.StartSubItem(reader);
				Phoenix.SoloChapterData host1004 = Read(tmp1004, reader);
				ProtoReader.EndSubItem(token1004, reader);
				// As with 1000, a later subtype field replaces obj again. The last subtype block
				// in the stream decides the returned type, after the merge carries earlier data
				// into it.
				obj = host1004;
				break;
			case 1005:
				if(obj != null && !( obj is Phoenix.SoloMapData))
				{
					Phoenix.SoloMapData sub1005 = new Phoenix.SoloMapData();
					ProtoReader.NoteObject(sub1005, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1005);
				}
				Phoenix.SoloMapData tmp1005 = (Phoenix.SoloMapData) obj;
				SubItemToken token1005 = ProtoReader.StartSubItem(reader);
				Phoenix.SoloMapData host1005 = Read(tmp1005, reader);
				ProtoReader.EndSubItem(token1005, reader);
				obj = host1005;
				break;
			case 1006:
				if(obj != null && !( obj is Phoenix.SoloTaskData))
				{
					Phoenix.SoloTaskData sub1006 = new Phoenix.SoloTaskData();
					ProtoReader.NoteObject(sub1006, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1006);
				}
				Phoenix.SoloTaskData tmp1006 = (Phoenix.SoloTaskData) obj;
				SubItemToken token1006 = ProtoReader.StartSubItem(reader);
				Phoenix.SoloTaskData host1006 = Read(tmp1006, reader);
				ProtoReader.EndSubItem(token1006, reader);
				obj = host1006;
				break;
			case 1007:
				if(obj != null && !( obj is Phoenix.SpellData))
				{
					Phoenix.SpellData sub1007 = new Phoenix.SpellData();
					ProtoReader.NoteObject(sub1007, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1007);
				}
				Phoenix.SpellData tmp1007 = (Phoenix.SpellData) obj;
				SubItemToken token1007 = ProtoReader.StartSubItem(reader);
				Phoenix.SpellData host1007 = Read(tmp1007, reader);
				ProtoReader.EndSubItem(token1007, reader);
				obj = host1007;
				break;
			case 1008:
				if(obj != null && !( obj is Phoenix.SpellEntityData))
				{
					Phoenix.SpellEntityData sub1008 = new Phoenix.SpellEntityData();
					ProtoReader.NoteObject(sub1008, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1008);
				}
				Phoenix.SpellEntityData tmp1008 = (Phoenix.SpellEntityData) obj;
				SubItemToken token1008 = ProtoReader.StartSubItem(reader);
				Phoenix.SpellEntityData host1008 = Read(tmp1008, reader);
				ProtoReader.EndSubItem(token1008, reader);
				obj = host1008;
				break;
			case 1009:
				if(obj != null && !( obj is Phoenix.UnitEntityData))
				{
					Phoenix.UnitEntityData sub1009 = new Phoenix.UnitEntityData();
					ProtoReader.NoteObject(sub1009, reader);
					obj = (Phoenix.ObjectData) ProtoReader.Merge(reader, obj, sub1009);
				}
				Phoenix.UnitEntityData tmp1009 = (Phoenix.UnitEntityData) obj;
				SubItemToken token1009 = ProtoReader.StartSubItem(reader);
				Phoenix.UnitEntityData host1009 = Read(tmp1009, reader);
				ProtoReader.EndSubItem(token1009, reader);
				obj = host1009;
				break;
			// Unknown field numbers are skipped, not rejected, but they still force an ObjectData
			// instance to exist.
			default:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
				reader.SkipField();
				break;
			}
		// An empty message still produces a new, registered ObjectData instead of null.
		if (obj == null)
			ProtoReader.NoteObject(obj = new Phoenix.ObjectData(), reader);
		return obj;
	}
	
	// Phoenix.BuffData
	private static void Write( Phoenix.BuffData obj, ProtoWriter writer )
	{
		// Only the exact BuffData type is accepted. A class derived from BuffData reaching here
		// makes ThrowUnexpectedSubtype run before any field is written.
		if ( obj.GetType() != typeof( Phoenix.BuffData ) )
			TypeModel.ThrowUnexpectedSubtype( typeof( Phoenix.BuffData ), obj.GetType() );
		Phoenix.BuffType field1 = obj.Type;
		// The enum's default value is left out of the stream altogether. Only a nonzero value
		// reaches the switch, where underlying value 1 is written as varint 1.
		if(field1 != default(Phoenix.BuffType))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			switch(field1)
			{
			case (Phoenix.BuffType) 0: ProtoWriter.WriteInt32(0, writer); break;
			case (Phoenix.BuffType) 1: ProtoWriter.WriteInt32(1, writer); break;
			// Any underlying value other than 0 or 1, such as (BuffType)5, goes to
			// ThrowEnumException instead of being written as a raw number.
			default: ProtoWriter.ThrowEnumException(writer, field1); break;
			}
		}
		Phoenix.BuffAffectedStateType field2 = obj.AffectedState;
		if(field2 != default(Phoenix.BuffAffectedStateType))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			switch(field2)
			{
			case (Phoenix.BuffAffectedStateType) 0: ProtoWriter.WriteInt32(0, writer); break;
			case (Phoenix.BuffAffectedStateType) 1: ProtoWriter.WriteInt32(1, writer); break;
			default: ProtoWriter.ThrowEnumException(writer, field2); break;
			}
		}
		// Value follows the same zero-means-absent rule as Lifetime, as a Fixed32 on field 3.
		float field3 = obj.Value;
		if(field3 != default(float))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(field3, writer);
		}
		// The test is reversed compared with the other fields. Field 4 is written only when
		// ClampToMax is false, so true is the value that is omitted. A stream without field 4
		// leaves ClampToMax as the BuffData constructor sets it.
		bool field4 = obj.ClampToMax;
		if(!field4)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(field4, writer);
		}
		// ArmorTypeMod and DamageTypeMod are plain varints that are skipped when zero. Negative
		// values are still written, since only zero is omitted.
		int field5 = obj.ArmorTypeMod;
		if(field5 != default(int))
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(field5, writer);
		}
		int field6 = obj.DamageTypeMod;
		if(field6 != default(int))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(field6, writer);
		}
		Phoenix.BuffData.AttachmentPoint field7 = obj.AttachmentPlace;
		// AttachmentPlace uses the same mapping as the other two enums: a default value is
		// omitted, value 1 is written as 1, and anything else goes to ThrowEnumException.
		if(field7 != default(Phoenix.BuffData.AttachmentPoint))
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			switch(field7)
			{
			case (Phoenix.BuffData.AttachmentPoint) 0: ProtoWriter.WriteInt32(0, writer); break;
			case (Phoenix.BuffData.AttachmentPoint) 1: ProtoWriter.WriteInt32(1, writer); break;
			default: ProtoWriter.ThrowEnumException(writer, field7); break;
			}
		}
	}
	
	/// <summary>
	/// Fills or creates a BuffData from the current sub-item. It reads only the subtype's own
	/// fields, and the ObjectData fields are read by the caller's loop.
	/// </summary>
	private static Phoenix.BuffData Read( Phoenix.BuffData obj, ProtoReader reader )
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
			switch (field)
			{
			case 1:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				// The varint is mapped back to the enum explicitly, so only wire values 0 and 1
				// are turned into a BuffType.
				int val1 = reader.ReadInt32();
				Phoenix.BuffType field1;
				switch(val1)
				{
				case 0: field1 = (Phoenix.BuffType) 0; break;
				case 1: field1 = (Phoenix.BuffType) 1; break;
				// Any other wire value, for example 2, goes to ThrowEnumException. The default
				// assignment after it only gives field1 a definite value on this path for the
				// compiler.
				default: reader.ThrowEnumException(typeof(Phoenix.BuffType), val1); field1 = default(Phoenix.BuffType); break;
				}
				obj.Type = field1;
				break;
			case 2:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				int val2 = reader.ReadInt32();
				Phoenix.BuffAffectedStateType field2;
				switch(val2)
				{
				case 0: field2 = (Phoenix.BuffAffectedStateType) 0; break;
				case 1: field2 = (Phoenix.BuffAffectedStateType) 1; break;
				default: reader.ThrowEnumException(typeof(Phoenix.BuffAffectedStateType), val2); field2 = default(Phoenix.BuffAffectedStateType); break;
				}
				obj.AffectedState = field2;
				break;
			case 3:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				float field3 = reader.ReadSingle();
				obj.Value = field3;
				break;
			case 4:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				// A decoded false here is what the writer emits, because that method writes field
				// 4 only when ClampToMax is false.
				bool field4 = reader.ReadBoolean();
				obj.ClampToMax = field4;
				break;
			case 5:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				int field5 = reader.ReadInt32();
				obj.ArmorTypeMod = field5;
				break;
			case 6:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				int field6 = reader.ReadInt32();
				obj.DamageTypeMod = field6;
				break;
			case 7:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				int val7 = reader.ReadInt32();
				Phoenix.BuffData.AttachmentPoint field7;
				switch(val7)
				{
				case 0: field7 = (Phoenix.BuffData.AttachmentPoint) 0; break;
				case 1: field7 = (Phoenix.BuffData.AttachmentPoint) 1; break;
				default: reader.ThrowEnumException(typeof(Phoenix.BuffData.AttachmentPoint), val7); field7 = default(Phoenix.BuffData.AttachmentPoint); break;
				}
				obj.AttachmentPlace = field7;
				break;
			// Unknown fields inside the BuffData sub-item are skipped, so the stream stays aligned
			// for the next header.
			default:
				if(obj == null)
					ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
				reader.SkipField();
				break;
			}
		// An empty BuffData sub-item still yields a new, registered BuffData, so the caller's cast
		// result is replaced with a non-null instance.
		if (obj == null)
			ProtoReader.NoteObject(obj = new Phoenix.BuffData(), reader);
		return obj;
	}
}
