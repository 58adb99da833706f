/*
 * Converts two kinds of game data objects to and from the protobuf wire format using
 * protobuf-net's low-level ProtoWriter and ProtoReader. Custom properties are stored as three
 * string-keyed dictionaries of bools, ints and floats. Each entry goes out as its own
 * length-delimited sub-message under field 1, 2 or 3, and is handed to a KeyValuePair overload for
 * its contents. Read rebuilds the dictionaries from runs of those fields. For ObjectDataBase, the
 * single matching subtype is written first as a nested message under a field number from 1000 to
 * 1030, and the base ID and Name fields follow it.
 */
using System;
using System.Collections.Generic;
using DalviVan;
using Phoenix;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixLibSerializer : TypeModel
{
	private static void Write(ObjectCustomProperties obj, ProtoWriter writer)
	{
		// Only the exact type is accepted here, so any subclass of ObjectCustomProperties is
		// rejected rather than being written without its extra data.
		if (obj.GetType() != typeof(ObjectCustomProperties))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ObjectCustomProperties), obj.GetType());
		}

		// A null dictionary writes nothing for its field, and so does an empty one. Read leaves a
		// property null when its field never appears, so an empty dictionary read back comes out
		// null.
		Dictionary<string, bool> boolPropertiesProtoWrapper = obj.___BoolPropertiesProtoWrapper;
		SubItemToken token;
		if (boolPropertiesProtoWrapper != null)
		{
			foreach (KeyValuePair<string, bool> boolEntry in boolPropertiesProtoWrapper)
			{
				// WireType.String marks a length-delimited payload. StartSubItem reserves room for
				// the length prefix and EndSubItem fills it in, so every token must be ended in
				// the same order it was started.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				token = ProtoWriter.StartSubItem(null, writer);
				Write(boolEntry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		Dictionary<string, int> intPropertiesProtoWrapper = obj.___IntPropertiesProtoWrapper;
		if (intPropertiesProtoWrapper != null)
		{
			foreach (KeyValuePair<string, int> intEntry in intPropertiesProtoWrapper)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				token = ProtoWriter.StartSubItem(null, writer);
				Write(intEntry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		Dictionary<string, float> floatPropertiesProtoWrapper = obj.___FloatPropertiesProtoWrapper;
		if (floatPropertiesProtoWrapper != null)
		{
			foreach (KeyValuePair<string, float> floatEntry in floatPropertiesProtoWrapper)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				token = ProtoWriter.StartSubItem(null, writer);
				Write(floatEntry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	private static ObjectCustomProperties Read(ObjectCustomProperties obj, ProtoReader reader)
	{
		int fieldNumber;
		// ReadFieldHeader returns zero or less at the end of the current message, which ends the
		// loop.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					// The object is created lazily on the first field seen. NoteObject registers
					// it with the reader as the instance under construction.
					if (obj == null)
					{
						obj = new ObjectCustomProperties();
						ProtoReader.NoteObject(obj, reader);
					}
					Dictionary<string, bool> boolProperties = obj.___BoolPropertiesProtoWrapper;
					// The original reference is kept so the code can tell afterwards whether a new
					// dictionary was created and must be stored on the object.
					Dictionary<string, bool> originalBoolProperties = boolProperties;
					if (boolProperties == null)
					{
						boolProperties = new Dictionary<string, bool>();
					}
					// The loop reads a whole run of consecutive field-1 entries.
					// TryReadFieldHeader only consumes the next header when its number matches, so
					// a different field ends the run and is left for the outer loop.
					int entryFieldNumber = reader.FieldNumber;
					do
					{
						// Each entry starts from the default pair: a null key and false. The
						// KeyValuePair overload returns the filled pair.
						KeyValuePair<string, bool> emptyEntry = default(KeyValuePair<string, bool>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, bool> entry = Read(emptyEntry, reader);
						// ICollection.Add on a Dictionary throws on a duplicate key or a null key.
						// Input that repeats a key within one field therefore fails the whole
						// read.
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, bool>>)boolProperties).Add(entry);
					}
					while (reader.TryReadFieldHeader(entryFieldNumber));
					// The dictionary is stored back only when it was newly created; an existing
					// one was filled in place. For example, with fields 1, 1, 2, 1, the first run
					// builds a new two-entry dictionary and assigns it. The later field-1 run
					// finds that dictionary and adds a third entry to it.
					Dictionary<string, bool> newBoolProperties = ((originalBoolProperties != boolProperties) ? boolProperties : null);
					if (newBoolProperties != null)
					{
						obj.___BoolPropertiesProtoWrapper = newBoolProperties;
					}
					break;
				}
				case 2:
				{
					if (obj == null)
					{
						obj = new ObjectCustomProperties();
						ProtoReader.NoteObject(obj, reader);
					}
					Dictionary<string, int> intProperties = obj.___IntPropertiesProtoWrapper;
					Dictionary<string, int> originalIntProperties = intProperties;
					if (intProperties == null)
					{
						intProperties = new Dictionary<string, int>();
					}
					// Same run-grouping as the bool case, reading int pairs under field 2.
					int entryFieldNumber = reader.FieldNumber;
					do
					{
						KeyValuePair<string, int> emptyEntry = default(KeyValuePair<string, int>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, int> entry = Read(emptyEntry, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, int>>)intProperties).Add(entry);
					}
					while (reader.TryReadFieldHeader(entryFieldNumber));
					// A new dictionary is assigned here; an existing one was extended in place.
					Dictionary<string, int> newIntProperties = ((originalIntProperties != intProperties) ? intProperties : null);
					if (newIntProperties != null)
					{
						obj.___IntPropertiesProtoWrapper = newIntProperties;
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						obj = new ObjectCustomProperties();
						ProtoReader.NoteObject(obj, reader);
					}
					Dictionary<string, float> floatProperties = obj.___FloatPropertiesProtoWrapper;
					Dictionary<string, float> originalFloatProperties = floatProperties;
					if (floatProperties == null)
					{
						floatProperties = new Dictionary<string, float>();
					}
					// Same run-grouping as the bool case, reading float pairs under field 3.
					int entryFieldNumber = reader.FieldNumber;
					do
					{
						KeyValuePair<string, float> emptyEntry = default(KeyValuePair<string, float>);
						SubItemToken token = ProtoReader.StartSubItem(reader);
						KeyValuePair<string, float> entry = Read(emptyEntry, reader);
						ProtoReader.EndSubItem(token, reader);
						((ICollection<KeyValuePair<string, float>>)floatProperties).Add(entry);
					}
					while (reader.TryReadFieldHeader(entryFieldNumber));
					Dictionary<string, float> newFloatProperties = ((originalFloatProperties != floatProperties) ? floatProperties : null);
					if (newFloatProperties != null)
					{
						obj.___FloatPropertiesProtoWrapper = newFloatProperties;
					}
					break;
				}
				// Unknown field numbers are skipped, but they still cause the object to be
				// created, so a message with only unrecognized fields yields an empty instance.
				default:
					if (obj == null)
					{
						obj = new ObjectCustomProperties();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
			}
		}
		// An empty message with no fields still returns a fresh instance instead of null when none
		// was passed in.
		if (obj == null)
		{
			obj = new ObjectCustomProperties();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	private static void Write(ObjectDataBase obj, ProtoWriter writer)
	{
		SubItemToken token;
		// The type checks run in the listed order and the first match decides the field number. A
		// type that derives from an earlier listed type would be written under the earlier number.
		// Each branch wraps the subtype's own fields in a length-delimited sub-message.
		if (obj is AchievementData)
		{
			ProtoWriter.WriteFieldHeader(1000, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((AchievementData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ArchetypeData)
		{
			ProtoWriter.WriteFieldHeader(1001, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ArchetypeData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ArmorTypeData)
		{
			ProtoWriter.WriteFieldHeader(1002, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ArmorTypeData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is CharactersData)
		{
			ProtoWriter.WriteFieldHeader(1003, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((CharactersData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ChestData)
		{
			ProtoWriter.WriteFieldHeader(1004, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ChestData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is DamageTypeData)
		{
			ProtoWriter.WriteFieldHeader(1005, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((DamageTypeData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is DamageTypeModData)
		{
			ProtoWriter.WriteFieldHeader(1006, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((DamageTypeModData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is EnvironmentData)
		{
			ProtoWriter.WriteFieldHeader(1007, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((EnvironmentData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is GuildChestRewardsData)
		{
			ProtoWriter.WriteFieldHeader(1008, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((GuildChestRewardsData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is GuildTaskData)
		{
			ProtoWriter.WriteFieldHeader(1009, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((GuildTaskData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is InAppProductData)
		{
			ProtoWriter.WriteFieldHeader(1010, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((InAppProductData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ItemData)
		{
			ProtoWriter.WriteFieldHeader(1011, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ItemData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is LeaguesData)
		{
			ProtoWriter.WriteFieldHeader(1012, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((LeaguesData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is LeaguesRewardsData)
		{
			ProtoWriter.WriteFieldHeader(1013, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((LeaguesRewardsData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is LeaguesTHLevelsData)
		{
			ProtoWriter.WriteFieldHeader(1014, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((LeaguesTHLevelsData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is NewsData)
		{
			ProtoWriter.WriteFieldHeader(1015, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((NewsData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ObjectData)
		{
			ProtoWriter.WriteFieldHeader(1016, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ObjectData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is PlayerProgressData)
		{
			ProtoWriter.WriteFieldHeader(1017, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((PlayerProgressData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ProtectionShopData)
		{
			ProtoWriter.WriteFieldHeader(1018, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ProtectionShopData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is PvPProgressData)
		{
			ProtoWriter.WriteFieldHeader(1019, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((PvPProgressData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is PvPProgressStageData)
		{
			ProtoWriter.WriteFieldHeader(1020, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((PvPProgressStageData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is RuneData)
		{
			ProtoWriter.WriteFieldHeader(1021, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((RuneData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is RuneEntityData)
		{
			ProtoWriter.WriteFieldHeader(1022, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((RuneEntityData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is RuneIconAtlasData)
		{
			ProtoWriter.WriteFieldHeader(1023, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((RuneIconAtlasData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is RuneIconData)
		{
			ProtoWriter.WriteFieldHeader(1024, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((RuneIconData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is RunesGatchaMachineData)
		{
			ProtoWriter.WriteFieldHeader(1025, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((RunesGatchaMachineData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is RunesGatchaMachineLootTableData)
		{
			ProtoWriter.WriteFieldHeader(1026, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((RunesGatchaMachineLootTableData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is ShopData)
		{
			ProtoWriter.WriteFieldHeader(1027, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((ShopData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is SocialObjectsData)
		{
			ProtoWriter.WriteFieldHeader(1028, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((SocialObjectsData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is TutorialScriptData)
		{
			ProtoWriter.WriteFieldHeader(1029, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((TutorialScriptData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj is UIData)
		{
			ProtoWriter.WriteFieldHeader(1030, WireType.String, writer);
			token = ProtoWriter.StartSubItem(null, writer);
			Write((UIData)obj, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		else if (obj.GetType() != typeof(ObjectDataBase))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ObjectDataBase), obj.GetType());
		}
		// The base fields are written after the subtype sub-message. An ID of zero writes no
		// bytes, so zero behaves as the unwritten default on the wire.
		int iD = obj.ID;
		if (iD != 0)
		{
			// ID is written as a varint under field 1, which keeps small values short.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iD, writer);
		}
		// A null Name is omitted, while an empty string is still written as a zero-length field 2.
		string name = obj.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
	}
}
