/*
 * Converts ObjectDataManagerData containers to and from the protobuf wire format by hand, with one
 * closed generic type per kind of game data and each method written as a private static overload
 * on a TypeModel subclass. Each container is written as its m_data list, with one length-delimited
 * field 1 per element. The contents of each element are handed to the Write or Read overload that
 * takes DalviVan.ObjectDataBase. Readers create the container lazily, collect each consecutive run
 * of field 1 into a fresh list, skip every other field and never return null. Overload resolution
 * on the declared parameter type picks the method, so each Write and Read pair for one element
 * type must agree on field number 1 and on the sub-item framing.
 */
using System;
using System.Collections.Generic;

using DalviVan;

public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Reads one ChestData container from the current message and returns it, either the instance
	/// passed in with its fields merged or a new one when obj is null. It loops over field headers
	/// until ReadFieldHeader returns 0 at the end of the message. Field 1 fills m_data and every
	/// other field number is skipped.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.ChestData> Read(DalviVan.ObjectDataManagerData<Phoenix.ChestData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				// The container is created only once a field actually arrives. It is registered
				// with the reader through NoteObject before any nested item is read, so that the
				// reader knows about the new instance while its children are being built.
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ChestData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The do-while loop collects a run of consecutive field 1 entries into one list.
				// For fields 1,1,1 followed by 2, three items are read, TryReadFieldHeader(1) then
				// finds 2 and does not consume it, and the outer loop reads header 2 next. Each
				// element is framed by StartSubItem and EndSubItem, and its body is parsed by the
				// ObjectDataBase overload.
				System.Collections.Generic.List<Phoenix.ChestData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.ChestData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.ChestData> ___typed_items = ((List<Phoenix.ChestData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.ChestData newItem=(Phoenix.ChestData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					// Assigning m_data replaces whatever list the container held before, because
					// case 1 builds a new list on every entry. For fields 1,2,1, the first run
					// gives one item, field 2 is skipped, and the second run's single-item list
					// replaces it, so m_data ends with one item.
					obj.m_data = list; }; continue; } default: 
				{
				// Unknown fields still cause the container to be created, so a message holding
				// only unrecognised fields yields an empty container rather than null.
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ChestData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// SkipField consumes the whole unknown field, whatever its wire type, so the next
				// ReadFieldHeader starts at a valid header. When the message is empty the loop
				// never runs, and the fallback after the loop still creates and registers a
				// container, leaving m_data as the constructor set it.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ChestData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes an ItemData container as a sequence of field 1 sub-messages. The exact GetType
	/// comparison rejects instances of derived types through ThrowUnexpectedSubtype. Because
	/// GetType is called on obj directly, a null obj throws NullReferenceException, so callers must
	/// pass a non-null container.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.ItemData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.ItemData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.ItemData>), ((object)obj).GetType());
			// WireType.String marks each element as length-delimited, and StartSubItem begins that
			// length-prefixed block. A null m_data and an empty list both produce no bytes, so a
			// reader cannot tell the two apart and leaves m_data untouched in either case.
			if(obj.m_data != null){ foreach(Phoenix.ItemData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					// The cast to ObjectDataBase routes each element to the base-type writer
					// instead of back into this overload. EndSubItem must receive the token from
					// the matching StartSubItem to close the block for that element.
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads an ItemData container using the same loop as the ChestData reader. When a non-null obj
	/// is passed in, fields that appear update it in place, and m_data is replaced only if field 1
	/// is present.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.ItemData> Read(DalviVan.ObjectDataManagerData<Phoenix.ItemData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ItemData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The base reader returns an ObjectDataBase, and the (ItemData)(object) cast
				// throws InvalidCastException if the decoded element is of some other non-null
				// type.
				System.Collections.Generic.List<Phoenix.ItemData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.ItemData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.ItemData> ___typed_items = ((List<Phoenix.ItemData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.ItemData newItem=(Phoenix.ItemData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ItemData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The break leaves only the switch, so the while loop goes on reading the next
				// header after the skipped field.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ItemData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the CharactersData container with field number 1 and sub-item framing, the layout
	/// that its Read counterpart's case 1 expects.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.CharactersData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.CharactersData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.CharactersData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.CharactersData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads a CharactersData container and returns a non-null instance in every path that
	/// completes without an exception.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.CharactersData> Read(DalviVan.ObjectDataManagerData<Phoenix.CharactersData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.CharactersData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// TryReadFieldHeader looks ahead only for the same field number recorded in
				// ___fieldNumber, so a different header is left in place for the outer
				// ReadFieldHeader to consume.
				System.Collections.Generic.List<Phoenix.CharactersData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.CharactersData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.CharactersData> ___typed_items = ((List<Phoenix.CharactersData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.CharactersData newItem=(Phoenix.CharactersData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.CharactersData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Once reading is finished the container is returned, and the fallback creation
				// only runs when no field at all was seen.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.CharactersData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the TutorialScriptData container as one length-delimited field 1 block per element of
	/// m_data, in list order.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.TutorialScriptData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads a TutorialScriptData container, creating it on the first field and keeping unknown
	/// fields out of the result by skipping them.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData> Read(DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Elements are appended in stream order, so the order of m_data after reading
				// matches the order in which the elements were written.
				System.Collections.Generic.List<Phoenix.TutorialScriptData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.TutorialScriptData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.TutorialScriptData> ___typed_items = ((List<Phoenix.TutorialScriptData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.TutorialScriptData newItem=(Phoenix.TutorialScriptData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// An input with no fields still returns a registered, freshly created container.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.TutorialScriptData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the ProtectionShopData container, and the exact type check means a subclass of the
	/// closed container type is refused rather than written partially.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.ProtectionShopData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads a ProtectionShopData container with field 1 as its only recognised field, and every
	/// other field number falls to the default branch.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData> Read(DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Each sub-item is read with a null target, so the base reader creates each
				// element instead of reusing an existing one.
				System.Collections.Generic.List<Phoenix.ProtectionShopData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.ProtectionShopData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.ProtectionShopData> ___typed_items = ((List<Phoenix.ProtectionShopData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.ProtectionShopData newItem=(Phoenix.ProtectionShopData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Skipped fields leave no trace in the returned container, so extra fields from a
				// wider schema are dropped on reading.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.ProtectionShopData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the PvPProgressData container, emitting a field 1 header before each element so that
	/// the reader's run loop can gather them all.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.PvPProgressData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads a PvPProgressData container, and the instance passed in, if any, is the one that is
	/// filled and returned.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData> Read(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// A run of N consecutive field 1 entries yields exactly N list entries, because
				// the do-while adds one item per sub-item read and stops at the first header that
				// differs.
				System.Collections.Generic.List<Phoenix.PvPProgressData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.PvPProgressData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.PvPProgressData> ___typed_items = ((List<Phoenix.PvPProgressData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.PvPProgressData newItem=(Phoenix.PvPProgressData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Control reaches the final fallback only after ReadFieldHeader reports the end of
				// the current message.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.PvPProgressData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the PvPProgressStageData container, delegating each element body to the
	/// ObjectDataBase writer within its own sub-item.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.PvPProgressStageData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads a PvPProgressStageData container, and the assignment to m_data happens only after the
	/// whole run has been read.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData> Read(DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// If any element read throws, the exception leaves before m_data is assigned, so
				// the container keeps its previous list.
				System.Collections.Generic.List<Phoenix.PvPProgressStageData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.PvPProgressStageData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.PvPProgressStageData> ___typed_items = ((List<Phoenix.PvPProgressStageData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.PvPProgressStageData newItem=(Phoenix.PvPProgressStageData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Field numbers other than 1 are read past and ignored.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.PvPProgressStageData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the UIData container, and an element list of length 3 produces three field 1 headers,
	/// each followed by a length-prefixed body.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.UIData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.UIData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.UIData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.UIData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads a UIData container, pairing with the writer above through field 1 and the same
	/// sub-item framing.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.UIData> Read(DalviVan.ObjectDataManagerData<Phoenix.UIData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.UIData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The list is local to this case block, so each separate run of field 1 starts
				// again from an empty list.
				System.Collections.Generic.List<Phoenix.UIData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.UIData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.UIData> ___typed_items = ((List<Phoenix.UIData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.UIData newItem=(Phoenix.UIData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.UIData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// A message with only unknown fields yields an empty container and not null.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.UIData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the AchievementData container and produces no output for the list when m_data is
	/// null.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.AchievementData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.AchievementData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.AchievementData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.AchievementData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads an AchievementData container, and the first field of any number triggers the creation
	/// of the container.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.AchievementData> Read(DalviVan.ObjectDataManagerData<Phoenix.AchievementData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.AchievementData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The cast to AchievementData after the base read is the only check that the
				// decoded element matches the container's element type.
				System.Collections.Generic.List<Phoenix.AchievementData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.AchievementData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.AchievementData> ___typed_items = ((List<Phoenix.AchievementData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.AchievementData newItem=(Phoenix.AchievementData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.AchievementData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The returned value is never null, whether the message held data, only unknown
				// fields or nothing.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.AchievementData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the EnvironmentData container, one field 1 sub-item per element, after confirming
	/// that the runtime type is exactly the closed generic type.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData>), ((object)obj).GetType());
			if(obj.m_data != null){ foreach(Phoenix.EnvironmentData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
	/// <summary>
	/// Reads an EnvironmentData container by the same header loop, with field 1 replacing m_data
	/// and every other field skipped.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData> Read(DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData> obj, ProtoBuf.ProtoReader reader){ int num; while ((num = reader.ReadFieldHeader()) > 0) { switch (num) { case 1 : 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// Items are gathered until the next header is no longer field 1, which also ends
				// the run at the end of the message.
				System.Collections.Generic.List<Phoenix.EnvironmentData> list = null; if (list == null) list = new System.Collections.Generic.List<Phoenix.EnvironmentData>(); int ___fieldNumber = reader.FieldNumber; do { List<Phoenix.EnvironmentData> ___typed_items = ((List<Phoenix.EnvironmentData>) list); ProtoBuf.SubItemToken ___token_item = ProtoBuf.ProtoReader.StartSubItem(reader); Phoenix.EnvironmentData newItem=(Phoenix.EnvironmentData)(object)Read((DalviVan.ObjectDataBase)null, reader); ProtoBuf.ProtoReader.EndSubItem(___token_item, reader); ___typed_items.Add(newItem);  } while (reader.TryReadFieldHeader(___fieldNumber)); if(list != null) {
					obj.m_data = list; }; continue; } default: 
				{
				if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}
				// The fallback creation and NoteObject registration cover an empty message, so
				// callers always get a container back.
				reader.SkipField();break; } }}; if((object)obj == null){obj = new DalviVan.ObjectDataManagerData<Phoenix.EnvironmentData>(); ProtoBuf.ProtoReader.NoteObject(obj, reader);}return obj; }
	/// <summary>
	/// Writes the InAppProductData container, and the type check runs before m_data is touched, so
	/// a subtype fails before any bytes are written.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.InAppProductData> obj, ProtoBuf.ProtoWriter writer){ if (((object)obj).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.InAppProductData>)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.InAppProductData>), ((object)obj).GetType());
			// The foreach follows the order of the list, and each element gets its own field 1
			// header and length-prefixed block.
			if(obj.m_data != null){ foreach(Phoenix.InAppProductData item in obj.m_data) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer); ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer); 
					// Each StartSubItem is closed by EndSubItem with its token before the next
					// element begins, so the sub-items never overlap.
					Write((DalviVan.ObjectDataBase)item, writer); ProtoBuf.ProtoWriter.EndSubItem(token, writer);  }}; }
}
