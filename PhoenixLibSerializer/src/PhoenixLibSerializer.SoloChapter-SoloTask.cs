/*
 * Encodes and decodes three records (chapter, map mission and task data) in the protobuf wire
 * format through the ProtoBuf writer and reader. Each Write method emits a field only when it is
 * set: a non-null reference, a non-zero number or a true flag. Nested asset paths and packed
 * integer lists go inside length-prefixed sub-items opened with StartSubItem and closed with
 * EndSubItem. Each Read method loops over field headers, creates the target object on the first
 * field if the caller passed null, routes each field number to its property and skips numbers it
 * does not know. Field numbers are local to each type, so a Read and its Write must change
 * together.
 */
using System.Collections.Generic;
using DalviVan;
using Phoenix;
using ProtoBuf;
using UnityEngine;

public sealed partial class PhoenixLibSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes fields 1 to 6 in ascending order. Read accepts fields in any order, but a fixed order
	/// means equal objects always produce the same bytes.
	/// </summary>
	private static void Write(SoloChapterData obj, ProtoWriter writer)
	{
		// Only the exact SoloChapterData type is accepted. An instance of a derived class throws
		// instead of being encoded with only these six fields.
		if (obj.GetType() != typeof(SoloChapterData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SoloChapterData), obj.GetType());
		}
		// A null string is omitted, but an empty string is still written, as a field with length
		// 0.
		string value = obj.Title;
		if (value != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value, writer);
		}
		string value2 = obj.DisplayTitleId;
		if (value2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value2, writer);
		}
		string value3 = obj.DescriptionDisplayId;
		if (value3 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(value3, writer);
		}
		// A StartingMission of 0 writes nothing. Read then leaves the property at whatever value
		// construction gave it, so 0 round-trips only if that constructed value is also 0.
		int num = obj.StartingMission;
		if (num != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		// A non-null list is written packed even when it is empty: one field-5 header with wire
		// type String, then a length and the bare varints. For [3, 6, 9] that is tag byte 0x2A ((5
		// << 3) | 2), length 3, then 03 06 09. An empty list gives 0x2A 00, so Read assigns an
		// empty list instead of leaving the property untouched.
		List<int> list = obj.StarsForChest;
		if (list != null)
		{
			List<int> list2 = list;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(list2, writer);
			// SetPackedField makes the per-element WriteFieldHeader calls below emit no tag, so
			// each element inside the sub-item is only its varint.
			global::ProtoBuf.ProtoWriter.SetPackedField(5, writer);
			foreach (int item in list2)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				// A negative int is encoded as a 10-byte varint, so negative entries take far more
				// space than small positive ones.
				global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		List<int> list3 = obj.GatchaForChest;
		// GatchaForChest is the last field, so a null list simply ends the method. A field added
		// after it must go before this return, or the return must become an if block.
		if (list3 == null)
		{
			return;
		}
		List<int> list4 = list3;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
		SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(list4, writer);
		global::ProtoBuf.ProtoWriter.SetPackedField(6, writer);
		foreach (int item2 in list4)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(item2, writer);
		}
		global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
	}

	/// <summary>
	/// Fills obj from the current message or sub-item and returns it, creating it if obj is null.
	/// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which ends
	/// the loop. The nested ifs act as a switch on the field number: 1 to 3 are strings, 4 is an
	/// int, 5 and 6 are int lists, and any other number is skipped.
	/// </summary>
	private static SoloChapterData Read(SoloChapterData obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (fieldNumber != 2)
				{
					if (fieldNumber != 3)
					{
						if (fieldNumber != 4)
						{
							if (fieldNumber != 5)
							{
								if (fieldNumber == 6)
								{
									// The object is created lazily on the first field, so a caller
									// can pass an existing instance to merge into. NoteObject
									// registers the new instance with the reader before any of its
									// fields are read.
									if (obj == null)
									{
										SoloChapterData soloChapterData = new SoloChapterData();
										global::ProtoBuf.ProtoReader.NoteObject(soloChapterData, reader);
										obj = soloChapterData;
									}
									// A fresh list is built for every field-6 occurrence and then
									// assigned, so the property's previous list is replaced, not
									// appended to. If field 6 appears twice in the stream, only
									// the entries of the last occurrence remain.
									List<int> list = null;
									if (list == null)
									{
										list = new List<int>();
									}
									// Both encodings are accepted. A non-String wire type means
									// unpacked: the current header is already consumed, so one
									// value is read, and TryReadFieldHeader keeps reading while
									// the next header is field 6 again. Three unpacked headers
									// carrying 1, 2 and 3 run the loop three times and yield [1,
									// 2, 3].
									if (reader.WireType != WireType.String)
									{
										int field = reader.FieldNumber;
										do
										{
											list.Add(reader.ReadInt32());
										}
										while (reader.TryReadFieldHeader(field));
									}
									else
									{
										// Packed form: the sub-item limits reading to the declared
										// length, and HasSubValue turns false at its end. The
										// three bytes 03 06 09 therefore yield three Adds and the
										// list [3, 6, 9].
										SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
										while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
										{
											list.Add(reader.ReadInt32());
										}
										global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
									}
									List<int> list2 = list;
									if (list2 != null)
									{
										obj.GatchaForChest = list2;
									}
								}
								else
								{
									// An unknown field number still creates the object. SkipField
									// then discards the value according to its wire type, so data
									// with extra fields still loads.
									if (obj == null)
									{
										SoloChapterData soloChapterData2 = new SoloChapterData();
										global::ProtoBuf.ProtoReader.NoteObject(soloChapterData2, reader);
										obj = soloChapterData2;
									}
									reader.SkipField();
								}
							}
							else
							{
								if (obj == null)
								{
									SoloChapterData soloChapterData3 = new SoloChapterData();
									global::ProtoBuf.ProtoReader.NoteObject(soloChapterData3, reader);
									obj = soloChapterData3;
								}
								// Same list handling as field 6, assigned to StarsForChest
								// instead. The two branches must stay in step if either list's
								// encoding changes.
								List<int> list3 = null;
								if (list3 == null)
								{
									list3 = new List<int>();
								}
								if (reader.WireType != WireType.String)
								{
									int field2 = reader.FieldNumber;
									do
									{
										list3.Add(reader.ReadInt32());
									}
									while (reader.TryReadFieldHeader(field2));
								}
								else
								{
									SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
									while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
									{
										list3.Add(reader.ReadInt32());
									}
									global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
								}
								List<int> list4 = list3;
								if (list4 != null)
								{
									obj.StarsForChest = list4;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								SoloChapterData soloChapterData4 = new SoloChapterData();
								global::ProtoBuf.ProtoReader.NoteObject(soloChapterData4, reader);
								obj = soloChapterData4;
							}
							// ReadInt32 reads the varint written by Write, including the 10-byte
							// form used for negative numbers.
							int startingMission = reader.ReadInt32();
							obj.StartingMission = startingMission;
						}
					}
					else
					{
						if (obj == null)
						{
							SoloChapterData soloChapterData5 = new SoloChapterData();
							global::ProtoBuf.ProtoReader.NoteObject(soloChapterData5, reader);
							obj = soloChapterData5;
						}
						// A present field always overwrites the property. An empty string on the
						// wire therefore replaces any value set at construction.
						string text = reader.ReadString();
						if (text != null)
						{
							obj.DescriptionDisplayId = text;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						SoloChapterData soloChapterData6 = new SoloChapterData();
						global::ProtoBuf.ProtoReader.NoteObject(soloChapterData6, reader);
						obj = soloChapterData6;
					}
					// Field 2 fills DisplayTitleId by the same overwrite rule. A title id that was
					// null when written has no field here, so it keeps its constructed value.
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						obj.DisplayTitleId = text2;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					SoloChapterData soloChapterData7 = new SoloChapterData();
					global::ProtoBuf.ProtoReader.NoteObject(soloChapterData7, reader);
					obj = soloChapterData7;
				}
				string text3 = reader.ReadString();
				if (text3 != null)
				{
					obj.Title = text3;
				}
			}
		}
		// Input with no fields at all still yields a new instance. Because obj is created here if
		// needed, this method never returns null.
		if (obj == null)
		{
			SoloChapterData soloChapterData8 = new SoloChapterData();
			global::ProtoBuf.ProtoReader.NoteObject(soloChapterData8, reader);
			obj = soloChapterData8;
		}
		return obj;
	}

	/// <summary>
	/// Writes fields 1 to 21. Scalars at their default are skipped. MapPath, BackgroundObject and
	/// each StoryCharacterPositions element get their own sub-item. StoryCharacters and
	/// StoryCharactersAnims are packed, and StoryTexts is written as one field-20 entry per string.
	/// </summary>
	private static void Write(SoloMapData obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SoloMapData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SoloMapData), obj.GetType());
		}
		// A Type of 0 (SoloMap) is not written. When field 1 is absent, Read leaves Type as
		// construction set it.
		SoloMapData.MissionType type = obj.Type;
		if (type != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			SoloMapData.MissionType missionType = type;
			// Only SoloMap and SoloTask have wire values (0 and 1). Any other MissionType value throws
			// here instead of writing an unreadable number.
			if (missionType != 0)
			{
				if (missionType != SoloMapData.MissionType.SoloTask)
				{
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, missionType);
				}
				else
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				}
			}
			else
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			}
		}
		// The AssetPath is written by its own Write overload inside a length-prefixed sub-item.
		// StartSubItem and EndSubItem must be paired with the same token, because EndSubItem sets
		// the length once the nested bytes are known.
		AssetPath<TextAsset> mapPath = obj.MapPath;
		if (mapPath != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mapPath, writer);
			Write(mapPath, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		int num = obj.ParentMission;
		if (num != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		string displayNameId = obj.DisplayNameId;
		if (displayNameId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(displayNameId, writer);
		}
		string descriptionDisplayId = obj.DescriptionDisplayId;
		if (descriptionDisplayId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(descriptionDisplayId, writer);
		}
		string objectiveDisplayId = obj.ObjectiveDisplayId;
		if (objectiveDisplayId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(objectiveDisplayId, writer);
		}
		// Boss is written only when true, as field 7 with varint 1. A false value is expressed
		// only by the field being absent.
		bool boss = obj.Boss;
		if (boss)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(boss, writer);
		}
		// Fields 8 through 16 are plain ints that follow the same rule: a value of 0 produces no
		// bytes. For example, a GatchaMachine of 5 writes tag 0x40 ((8 << 3) | 0) followed by 05.
		int gatchaMachine = obj.GatchaMachine;
		if (gatchaMachine != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(gatchaMachine, writer);
		}
		int softReward = obj.SoftReward1;
		if (softReward != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(softReward, writer);
		}
		int softReward2 = obj.SoftReward2;
		if (softReward2 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(softReward2, writer);
		}
		int softReward3 = obj.SoftReward3;
		if (softReward3 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(softReward3, writer);
		}
		int hardReward = obj.HardReward1;
		if (hardReward != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(hardReward, writer);
		}
		int itemReward = obj.ItemReward;
		if (itemReward != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(itemReward, writer);
		}
		int freeSquadCapacity = obj.FreeSquadCapacity;
		if (freeSquadCapacity != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(freeSquadCapacity, writer);
		}
		int chapter = obj.Chapter;
		if (chapter != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(chapter, writer);
		}
		int tutorialScript = obj.TutorialScript;
		if (tutorialScript != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(tutorialScript, writer);
		}
		// BackgroundObject uses the same nested sub-item layout as MapPath, under field 17.
		AssetPath<GameObject> backgroundObject = obj.BackgroundObject;
		if (backgroundObject != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
			SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(backgroundObject, writer);
			Write(backgroundObject, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
		}
		// Packed in the same way as the chapter lists: a non-null but empty list still writes a
		// field-18 header and a zero length.
		List<int> storyCharacters = obj.StoryCharacters;
		if (storyCharacters != null)
		{
			List<int> list = storyCharacters;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
			SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(list, writer);
			global::ProtoBuf.ProtoWriter.SetPackedField(18, writer);
			foreach (int item in list)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
		}
		// Message elements cannot be packed, so each AssetPath gets its own field-19 header and
		// sub-item. An empty list writes nothing at all, so Read leaves StoryCharacterPositions as
		// constructed. This differs from the packed lists, which write an empty sub-item.
		List<AssetPath<GameObject>> storyCharacterPositions = obj.StoryCharacterPositions;
		if (storyCharacterPositions != null)
		{
			List<AssetPath<GameObject>> list2 = storyCharacterPositions;
			foreach (AssetPath<GameObject> item2 in list2)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
				SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, writer);
				Write(item2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(token4, writer);
			}
		}
		List<string> storyTexts = obj.StoryTexts;
		if (storyTexts != null)
		{
			List<string> list3 = storyTexts;
			// Each string becomes its own field-20 entry, in list order. As with field 19, an
			// empty list writes no bytes.
			foreach (string item3 in list3)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
				global::ProtoBuf.ProtoWriter.WriteString(item3, writer);
			}
		}
		// This is the last field, so a null list ends the method. New fields belong before this
		// check.
		List<int> storyCharactersAnims = obj.StoryCharactersAnims;
		if (storyCharactersAnims == null)
		{
			return;
		}
		List<int> list4 = storyCharactersAnims;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
		SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(list4, writer);
		// Packed like field 18. For [0, 2] the bytes are the field-21 tag, length 2, then 00 02.
		global::ProtoBuf.ProtoWriter.SetPackedField(21, writer);
		foreach (int item4 in list4)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(item4, writer);
		}
		global::ProtoBuf.ProtoWriter.EndSubItem(token5, writer);
	}

	/// <summary>
	/// Uses the same loop and lazy creation as the chapter reader, with a switch over field numbers
	/// 1 to 21, and the default case skips unknown fields. Nested AssetPath fields are read between
	/// StartSubItem and EndSubItem. These bound the nested reader to the sub-item's length, so it
	/// stops at the end of its own bytes.
	/// </summary>
	private static SoloMapData Read(SoloMapData obj, ProtoReader reader)
	{
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
			{
				if (obj == null)
				{
					SoloMapData soloMapData = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData, reader);
					obj = soloMapData;
				}
				int num = reader.ReadInt32();
				// Wire value 1 maps to SoloTask and 0 to SoloMap. Any other number throws,
				// so adding a mission type needs matching changes here and in Write.
				SoloMapData.MissionType type = 0;
				if (num == 1)
				{
					type = SoloMapData.MissionType.SoloTask;
				}
				else if (num != 0)
				{
					reader.ThrowEnumException(typeof(SoloMapData.MissionType), num);
				}
				obj.Type = type;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					SoloMapData soloMapData2 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData2, reader);
					obj = soloMapData2;
				}
				// The current MapPath is handed to the AssetPath reader, and the result is stored
				// only when it is non-null. A null result keeps the old value.
				AssetPath<TextAsset> mapPath = obj.MapPath;
				SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				AssetPath<TextAsset> assetPath = Read(mapPath, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				AssetPath<TextAsset> assetPath2 = assetPath;
				if (assetPath2 != null)
				{
					obj.MapPath = assetPath2;
				}
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					SoloMapData soloMapData3 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData3, reader);
					obj = soloMapData3;
				}
				int parentMission = reader.ReadInt32();
				obj.ParentMission = parentMission;
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					SoloMapData soloMapData4 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData4, reader);
					obj = soloMapData4;
				}
				string text = reader.ReadString();
				if (text != null)
				{
					obj.DisplayNameId = text;
				}
				break;
			}
			case 5:
			{
				if (obj == null)
				{
					SoloMapData soloMapData5 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData5, reader);
					obj = soloMapData5;
				}
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					obj.DescriptionDisplayId = text2;
				}
				break;
			}
			case 6:
			{
				if (obj == null)
				{
					SoloMapData soloMapData6 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData6, reader);
					obj = soloMapData6;
				}
				string text3 = reader.ReadString();
				if (text3 != null)
				{
					obj.ObjectiveDisplayId = text3;
				}
				break;
			}
			case 7:
			{
				if (obj == null)
				{
					SoloMapData soloMapData7 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData7, reader);
					obj = soloMapData7;
				}
				bool boss = reader.ReadBoolean();
				// Read sets Boss whenever field 7 is present. Write only ever emits it as true, so
				// an absent field leaves Boss as construction set it.
				obj.Boss = boss;
				break;
			}
			case 8:
			{
				if (obj == null)
				{
					SoloMapData soloMapData8 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData8, reader);
					obj = soloMapData8;
				}
				int gatchaMachine = reader.ReadInt32();
				obj.GatchaMachine = gatchaMachine;
				break;
			}
			case 9:
			{
				if (obj == null)
				{
					SoloMapData soloMapData9 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData9, reader);
					obj = soloMapData9;
				}
				int softReward = reader.ReadInt32();
				obj.SoftReward1 = softReward;
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					SoloMapData soloMapData10 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData10, reader);
					obj = soloMapData10;
				}
				int softReward2 = reader.ReadInt32();
				obj.SoftReward2 = softReward2;
				break;
			}
			case 11:
			{
				if (obj == null)
				{
					SoloMapData soloMapData11 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData11, reader);
					obj = soloMapData11;
				}
				int softReward3 = reader.ReadInt32();
				obj.SoftReward3 = softReward3;
				break;
			}
			case 12:
			{
				if (obj == null)
				{
					SoloMapData soloMapData12 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData12, reader);
					obj = soloMapData12;
				}
				int hardReward = reader.ReadInt32();
				obj.HardReward1 = hardReward;
				break;
			}
			case 13:
			{
				if (obj == null)
				{
					SoloMapData soloMapData13 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData13, reader);
					obj = soloMapData13;
				}
				int itemReward = reader.ReadInt32();
				obj.ItemReward = itemReward;
				break;
			}
			case 14:
			{
				if (obj == null)
				{
					SoloMapData soloMapData14 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData14, reader);
					obj = soloMapData14;
				}
				int freeSquadCapacity = reader.ReadInt32();
				obj.FreeSquadCapacity = freeSquadCapacity;
				break;
			}
			case 15:
			{
				if (obj == null)
				{
					SoloMapData soloMapData15 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData15, reader);
					obj = soloMapData15;
				}
				int chapter = reader.ReadInt32();
				obj.Chapter = chapter;
				break;
			}
			case 16:
			{
				if (obj == null)
				{
					SoloMapData soloMapData16 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData16, reader);
					obj = soloMapData16;
				}
				int tutorialScript = reader.ReadInt32();
				obj.TutorialScript = tutorialScript;
				break;
			}
			case 17:
			{
				if (obj == null)
				{
					SoloMapData soloMapData17 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData17, reader);
					obj = soloMapData17;
				}
				// Same merge-into-current pattern as field 2, applied to BackgroundObject.
				AssetPath<GameObject> backgroundObject = obj.BackgroundObject;
				SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				AssetPath<GameObject> assetPath3 = Read(backgroundObject, reader);
				global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
				AssetPath<GameObject> assetPath4 = assetPath3;
				if (assetPath4 != null)
				{
					obj.BackgroundObject = assetPath4;
				}
				break;
			}
			case 18:
			{
				if (obj == null)
				{
					SoloMapData soloMapData18 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData18, reader);
					obj = soloMapData18;
				}
				List<int> list = null;
				if (list == null)
				{
					list = new List<int>();
				}
				// Accepts packed and unpacked forms as the chapter reader does. A later field-18
				// occurrence replaces the list built by an earlier one.
				if (reader.WireType != WireType.String)
				{
					int field = reader.FieldNumber;
					do
					{
						list.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(field));
				}
				else
				{
					SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list.Add(reader.ReadInt32());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token3, reader);
				}
				List<int> list2 = list;
				if (list2 != null)
				{
					obj.StoryCharacters = list2;
				}
				break;
			}
			case 19:
			{
				if (obj == null)
				{
					SoloMapData soloMapData19 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData19, reader);
					obj = soloMapData19;
				}
				List<AssetPath<GameObject>> list3 = null;
				if (list3 == null)
				{
					list3 = new List<AssetPath<GameObject>>();
				}
				// Field 19 is always length-delimited per element, so there is no packed branch.
				// One element is read for the current header, and TryReadFieldHeader keeps
				// consuming while the next header is field 19. Three consecutive entries give a
				// list of three. Entries separated by another field start a new list that replaces
				// the first.
				int field2 = reader.FieldNumber;
				do
				{
					List<AssetPath<GameObject>> list4 = list3;
					SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each element starts from default instead of an existing value, so the nested
					// reader builds it from its own bytes alone.
					AssetPath<GameObject> item = Read(default(AssetPath<GameObject>), reader);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, reader);
					list4.Add(item);
				}
				while (reader.TryReadFieldHeader(field2));
				List<AssetPath<GameObject>> list5 = list3;
				if (list5 != null)
				{
					obj.StoryCharacterPositions = list5;
				}
				break;
			}
			case 20:
			{
				if (obj == null)
				{
					SoloMapData soloMapData20 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData20, reader);
					obj = soloMapData20;
				}
				List<string> list6 = null;
				if (list6 == null)
				{
					list6 = new List<string>();
				}
				// One string is read per header and gathered while consecutive headers are field
				// 20. For two adjacent field-20 entries the result is a two-item list, in wire
				// order.
				int field3 = reader.FieldNumber;
				do
				{
					list6.Add(reader.ReadString());
				}
				while (reader.TryReadFieldHeader(field3));
				List<string> list7 = list6;
				if (list7 != null)
				{
					obj.StoryTexts = list7;
				}
				break;
			}
			case 21:
			{
				if (obj == null)
				{
					SoloMapData soloMapData21 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData21, reader);
					obj = soloMapData21;
				}
				List<int> list8 = null;
				if (list8 == null)
				{
					list8 = new List<int>();
				}
				// Same dual packed and unpacked handling for StoryCharactersAnims under field 21.
				// A later occurrence replaces the earlier list.
				if (reader.WireType != WireType.String)
				{
					int field4 = reader.FieldNumber;
					do
					{
						list8.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(field4));
				}
				else
				{
					SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						list8.Add(reader.ReadInt32());
					}
					global::ProtoBuf.ProtoReader.EndSubItem(token5, reader);
				}
				List<int> list9 = list8;
				if (list9 != null)
				{
					obj.StoryCharactersAnims = list9;
				}
				break;
			}
			// Unknown numbers still create the object, and their values are skipped by wire type.
			default:
				if (obj == null)
				{
					SoloMapData soloMapData22 = new SoloMapData();
					global::ProtoBuf.ProtoReader.NoteObject(soloMapData22, reader);
					obj = soloMapData22;
				}
				reader.SkipField();
				break;
			}
		}
		// Returns a new instance for empty input, so the result is never null.
		if (obj == null)
		{
			SoloMapData soloMapData23 = new SoloMapData();
			global::ProtoBuf.ProtoReader.NoteObject(soloMapData23, reader);
			obj = soloMapData23;
		}
		return obj;
	}

	/// <summary>
	/// Writes fields 1 to 13 of a task. The numbering differs from SoloMapData (ParentMission is
	/// field 1 here and field 3 there), so bytes of one layout cannot be read as the other. Every
	/// field is a non-zero int or a non-null string, except MissionType, which reuses SoloMapData's
	/// enum mapping.
	/// </summary>
	private static void Write(SoloTaskData obj, ProtoWriter writer)
	{
		// As in the other writers, only the exact type is accepted, and a derived instance throws.
		if (obj.GetType() != typeof(SoloTaskData))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SoloTaskData), obj.GetType());
		}
		int num = obj.ParentMission;
		if (num != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
		}
		int chapter = obj.Chapter;
		if (chapter != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(chapter, writer);
		}
		int showMeScript = obj.ShowMeScript;
		if (showMeScript != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(showMeScript, writer);
		}
		int achievementId = obj.AchievementId;
		if (achievementId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(achievementId, writer);
		}
		// Strings here start at field 5. An empty string is written with length 0, and null is
		// skipped.
		string displayNameId = obj.DisplayNameId;
		if (displayNameId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(displayNameId, writer);
		}
		string descriptionDisplayId = obj.DescriptionDisplayId;
		if (descriptionDisplayId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(descriptionDisplayId, writer);
		}
		string objectiveDisplayId = obj.ObjectiveDisplayId;
		if (objectiveDisplayId != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(objectiveDisplayId, writer);
		}
		int priority = obj.Priority;
		if (priority != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(priority, writer);
		}
		int softReward = obj.SoftReward1;
		if (softReward != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(softReward, writer);
		}
		int softReward2 = obj.SoftReward2;
		if (softReward2 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(softReward2, writer);
		}
		int softReward3 = obj.SoftReward3;
		if (softReward3 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(softReward3, writer);
		}
		int hardReward = obj.HardReward1;
		if (hardReward != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(hardReward, writer);
		}
		// MissionType is the last field: 0 (SoloMap) writes nothing and returns, and any later
		// addition must go before this return.
		SoloMapData.MissionType missionType = obj.MissionType;
		if (missionType == 0)
		{
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
		SoloMapData.MissionType missionType2 = missionType;
		// SoloMapData.MissionType has SoloMap = 0 and SoloTask = 1 on the wire.
		if (missionType2 != 0)
		{
			if (missionType2 != SoloMapData.MissionType.SoloTask)
			{
				// Values other than SoloMap and SoloTask throw rather than writing a number that
				// Read would reject.
				global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, missionType2);
			}
			else
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
			}
		}
		else
		{
			global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
		}
	}
}
