/*
 * Decodes a protobuf-net stream into a Phoenix.UIData whose fields, numbered 1 to 113, each carry
 * a nested AssetPath<UnityEngine.GameObject> message. Read pulls field headers from the
 * ProtoReader one at a time and sends each field number to the case for its property. That case
 * opens the length-prefixed sub-message, passes the property's current value to the AssetPath
 * overload of Read in this same partial class, and closes the sub-message before the next header.
 * The UIData instance is created and registered with the reader only when first needed, so an
 * instance passed in is updated in place rather than replaced. Unknown field numbers are skipped,
 * and a message with no fields still yields a new UIData.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using DalviVan;

public sealed partial class PhoenixLibSerializer : TypeModel 
{
	/// <summary>
	/// Returns the UIData built or updated from the fields remaining in the current message of
	/// source. If value is null, a new instance is made and registered with the reader. If value is
	/// not null, its properties are updated in place and the same reference comes back. The caller
	/// must have placed source at the start of a UIData message body. When this body is nested
	/// inside another message, the enclosing StartSubItem has already bounded the reader, so this
	/// loop stops at the end of that body and not at the end of the whole stream.
	/// </summary>
	private static global::Phoenix.UIData Read(global::Phoenix.UIData value, ProtoReader source)
	{
		// Holds the field number of the header just read. The wire type read with it stays inside
		// source, where StartSubItem or SkipField later uses it to know how many bytes belong to
		// the field.
		int num;
		// ReadFieldHeader returns 0 once the current message or sub-item limit is reached, which
		// ends the loop; protobuf field numbers are always positive, so any real field keeps it
		// running. Example: the header byte 0x0A splits into field 1 (0x0A >> 3) and wire type 2
		// (0x0A & 7), a length-prefixed value.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Each case number is the protobuf field number of one UIData property. Fields may
			// arrive in any order and any number of times, because each case touches only its own
			// property and depends on nothing another case did.
			switch (num)
			{
			// Field 1 fills BattleUIPrefab. The steps in this case repeat unchanged in every
			// numbered case below, and only the property differs; its tag in length-prefixed form
			// is the single byte 0x0A, that is (1 << 3) | 2 = 10.
			case 1:
			{
				// The instance is created inside the case rather than before the loop. When the
				// caller supplies value, nothing is allocated. When value is null, creation waits
				// until a real field header has been read.
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					// Records the new instance with the reader right after construction and before
					// any nested data is read. The reader therefore sees the parent object before
					// anything created while reading the child.
					ProtoReader.NoteObject(value, source);
				}
				// The property's current value, possibly null, is handed to the AssetPath
				// overload, which returns the object to store. The getter is read only after the
				// null check above, which is why that check must stay ahead of this line.
				AssetPath<UnityEngine.GameObject> other = value.BattleUIPrefab;
				// StartSubItem reads the length prefix of a wire-type-2 value and bounds the
				// reader to exactly those bytes; a group-encoded field (wire type 3) is also
				// accepted and ends at its matching end-group tag. Example: a prefix of 5 lets the
				// nested Read see only the next 5 bytes, and its own header loop stops there.
				SubItemToken token = ProtoReader.StartSubItem(source);
				// Overload resolution picks the Read that takes an
				// AssetPath<UnityEngine.GameObject>, chosen by the type of other, so this call
				// reads the child message and does not re-enter the UIData reader.
				AssetPath<UnityEngine.GameObject> object2 = Read(other, source);
				// EndSubItem must receive the token from the matching StartSubItem. It restores
				// the outer limit so the next ReadFieldHeader reads a UIData field again. Leaving
				// it out would keep the reader bounded to the child's bytes, and the outer loop
				// would stop at the child's end.
				ProtoReader.EndSubItem(token, source);
				AssetPath<UnityEngine.GameObject> object3 = object2;
				// Only a non-null result is stored, so a null coming back from the nested read
				// never clears a property that already held a value, whether that value came from
				// the caller or from an earlier copy of this field.
				if (object3 != null)
				{
					value.BattleUIPrefab = object3;
				}
				break;
			}
			// Field 2 fills BattleUIDesktopPrefab; its one-byte length-prefixed tag is 0x12, that
			// is (2 << 3) | 2 = 18.
			case 2:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other4 = value.BattleUIDesktopPrefab;
				SubItemToken token2 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object5 = Read(other4, source);
				ProtoReader.EndSubItem(token2, source);
				AssetPath<UnityEngine.GameObject> object6 = object5;
				if (object6 != null)
				{
					value.BattleUIDesktopPrefab = object6;
				}
				break;
			}
			// Field 3 fills WarmUpUIPrefab; its tag is 0x1A, that is (3 << 3) | 2 = 26.
			case 3:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other7 = value.WarmUpUIPrefab;
				SubItemToken token3 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object8 = Read(other7, source);
				ProtoReader.EndSubItem(token3, source);
				AssetPath<UnityEngine.GameObject> object9 = object8;
				if (object9 != null)
				{
					value.WarmUpUIPrefab = object9;
				}
				break;
			}
			// Field 4 fills ShopUIPrefab, with tag 0x22 (34). If a message's first field is 4, the
			// lazy creation check still runs before the getter, so the getter is never called on a
			// null value.
			case 4:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other10 = value.ShopUIPrefab;
				SubItemToken token4 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object11 = Read(other10, source);
				ProtoReader.EndSubItem(token4, source);
				AssetPath<UnityEngine.GameObject> object12 = object11;
				if (object12 != null)
				{
					value.ShopUIPrefab = object12;
				}
				break;
			}
			// Field 5 fills EditUIPrefab, with tag 0x2A (42). If this field appears twice, the
			// second pass hands the nested Read the value the first pass stored, not a fresh null.
			case 5:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other13 = value.EditUIPrefab;
				SubItemToken token5 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object14 = Read(other13, source);
				ProtoReader.EndSubItem(token5, source);
				AssetPath<UnityEngine.GameObject> object15 = object14;
				if (object15 != null)
				{
					value.EditUIPrefab = object15;
				}
				break;
			}
			// Field 6 fills StartupUIPrefab; its tag is 0x32, that is (6 << 3) | 2 = 50.
			case 6:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other16 = value.StartupUIPrefab;
				SubItemToken token6 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object17 = Read(other16, source);
				ProtoReader.EndSubItem(token6, source);
				AssetPath<UnityEngine.GameObject> object18 = object17;
				if (object18 != null)
				{
					value.StartupUIPrefab = object18;
				}
				break;
			}
			// Field 7 fills AdventureUIPrefab with tag 0x3A (58). In group form it would open with
			// tag 59, that is (7 << 3) | 3, and close with tag 60, and StartSubItem accepts that
			// form as well.
			case 7:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other19 = value.AdventureUIPrefab;
				SubItemToken token7 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object20 = Read(other19, source);
				ProtoReader.EndSubItem(token7, source);
				AssetPath<UnityEngine.GameObject> object21 = object20;
				if (object21 != null)
				{
					value.AdventureUIPrefab = object21;
				}
				break;
			}
			// Field 8 fills BattleReplayUIPrefab; its tag is 0x42 (66). As in every case, the
			// local holding the nested result exists only inside this braced block.
			case 8:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other22 = value.BattleReplayUIPrefab;
				SubItemToken token8 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object23 = Read(other22, source);
				ProtoReader.EndSubItem(token8, source);
				AssetPath<UnityEngine.GameObject> object24 = object23;
				if (object24 != null)
				{
					value.BattleReplayUIPrefab = object24;
				}
				break;
			}
			// Field 9 fills PlayerPreviewUIPrefab, with tag 0x4A (74). The token ties this
			// StartSubItem to the EndSubItem two lines below, and a token from one case must not
			// be used to close another case's sub-item.
			case 9:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other25 = value.PlayerPreviewUIPrefab;
				SubItemToken token9 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object26 = Read(other25, source);
				ProtoReader.EndSubItem(token9, source);
				AssetPath<UnityEngine.GameObject> object27 = object26;
				if (object27 != null)
				{
					value.PlayerPreviewUIPrefab = object27;
				}
				break;
			}
			// Field 10 fills UpgradeUIPrefab; its tag is 0x52 (82).
			case 10:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other28 = value.UpgradeUIPrefab;
				SubItemToken token10 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object29 = Read(other28, source);
				ProtoReader.EndSubItem(token10, source);
				AssetPath<UnityEngine.GameObject> object30 = object29;
				if (object30 != null)
				{
					value.UpgradeUIPrefab = object30;
				}
				break;
			}
			// Field 11 fills PopUpUpgradePrefab; its tag is 0x5A, that is (11 << 3) | 2 = 90.
			case 11:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other31 = value.PopUpUpgradePrefab;
				SubItemToken token11 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object32 = Read(other31, source);
				ProtoReader.EndSubItem(token11, source);
				AssetPath<UnityEngine.GameObject> object33 = object32;
				if (object33 != null)
				{
					value.PopUpUpgradePrefab = object33;
				}
				break;
			}
			// Field 12 fills PopUpWindowPrefab; its tag is 0x62 (98).
			case 12:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other34 = value.PopUpWindowPrefab;
				SubItemToken token12 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object35 = Read(other34, source);
				ProtoReader.EndSubItem(token12, source);
				AssetPath<UnityEngine.GameObject> object36 = object35;
				if (object36 != null)
				{
					value.PopUpWindowPrefab = object36;
				}
				break;
			}
			// Field 13 fills PopUpArmyCampPrefab; its tag is 0x6A (106).
			case 13:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other37 = value.PopUpArmyCampPrefab;
				SubItemToken token13 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object38 = Read(other37, source);
				ProtoReader.EndSubItem(token13, source);
				AssetPath<UnityEngine.GameObject> object39 = object38;
				if (object39 != null)
				{
					value.PopUpArmyCampPrefab = object39;
				}
				break;
			}
			// Field 14 fills PopUpUnitUpgradePrefab; its tag is 0x72 (114).
			case 14:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other40 = value.PopUpUnitUpgradePrefab;
				SubItemToken token14 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object41 = Read(other40, source);
				ProtoReader.EndSubItem(token14, source);
				AssetPath<UnityEngine.GameObject> object42 = object41;
				if (object42 != null)
				{
					value.PopUpUnitUpgradePrefab = object42;
				}
				break;
			}
			// Field 15 fills PopUpUnitDescriptionPrefab. It is the last field whose
			// length-prefixed tag fits in one byte: (15 << 3) | 2 = 122 = 0x7A, just under the 128
			// limit of a one-byte varint.
			case 15:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other43 = value.PopUpUnitDescriptionPrefab;
				SubItemToken token15 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object44 = Read(other43, source);
				ProtoReader.EndSubItem(token15, source);
				AssetPath<UnityEngine.GameObject> object45 = object44;
				if (object45 != null)
				{
					value.PopUpUnitDescriptionPrefab = object45;
				}
				break;
			}
			// Field 16 fills PopUpSwitchTroopsPrefab and is the first field with a two-byte tag.
			// The value 130 is written as the varint 0x82 0x01, and ReadFieldHeader decodes it
			// back to 16 before the switch sees it.
			case 16:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other46 = value.PopUpSwitchTroopsPrefab;
				SubItemToken token16 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object47 = Read(other46, source);
				ProtoReader.EndSubItem(token16, source);
				AssetPath<UnityEngine.GameObject> object48 = object47;
				if (object48 != null)
				{
					value.PopUpSwitchTroopsPrefab = object48;
				}
				break;
			}
			// Field 17 fills PopUpRuneLabPrefab; tag 138 becomes the varint 0x8A 0x01 (low seven
			// bits 10 plus the continuation bit, then 1).
			case 17:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other49 = value.PopUpRuneLabPrefab;
				SubItemToken token17 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object50 = Read(other49, source);
				ProtoReader.EndSubItem(token17, source);
				AssetPath<UnityEngine.GameObject> object51 = object50;
				if (object51 != null)
				{
					value.PopUpRuneLabPrefab = object51;
				}
				break;
			}
			// Field 18 fills PopUpRuneInfoPrefab; tag 146 becomes 0x92 0x01.
			case 18:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other52 = value.PopUpRuneInfoPrefab;
				SubItemToken token18 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object53 = Read(other52, source);
				ProtoReader.EndSubItem(token18, source);
				AssetPath<UnityEngine.GameObject> object54 = object53;
				if (object54 != null)
				{
					value.PopUpRuneInfoPrefab = object54;
				}
				break;
			}
			// Field 19 fills PopUpRuneBoostPrefab; tag 154 becomes 0x9A 0x01.
			case 19:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other55 = value.PopUpRuneBoostPrefab;
				SubItemToken token19 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object56 = Read(other55, source);
				ProtoReader.EndSubItem(token19, source);
				AssetPath<UnityEngine.GameObject> object57 = object56;
				if (object57 != null)
				{
					value.PopUpRuneBoostPrefab = object57;
				}
				break;
			}
			// Field 20 fills PopUpRuneEvolvePrefab; tag 162 becomes 0xA2 0x01.
			case 20:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other58 = value.PopUpRuneEvolvePrefab;
				SubItemToken token20 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object59 = Read(other58, source);
				ProtoReader.EndSubItem(token20, source);
				AssetPath<UnityEngine.GameObject> object60 = object59;
				if (object60 != null)
				{
					value.PopUpRuneEvolvePrefab = object60;
				}
				break;
			}
			// Field 21 fills PopUpRuneEquipPrefab; tag 170 becomes 0xAA 0x01.
			case 21:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other61 = value.PopUpRuneEquipPrefab;
				SubItemToken token21 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object62 = Read(other61, source);
				ProtoReader.EndSubItem(token21, source);
				AssetPath<UnityEngine.GameObject> object63 = object62;
				if (object63 != null)
				{
					value.PopUpRuneEquipPrefab = object63;
				}
				break;
			}
			// Field 22 fills PopUpRuneGetPrefab; tag 178 becomes 0xB2 0x01.
			case 22:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other64 = value.PopUpRuneGetPrefab;
				SubItemToken token22 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object65 = Read(other64, source);
				ProtoReader.EndSubItem(token22, source);
				AssetPath<UnityEngine.GameObject> object66 = object65;
				if (object66 != null)
				{
					value.PopUpRuneGetPrefab = object66;
				}
				break;
			}
			// Field 23 fills PopUpSpellGridPrefab; tag 186 becomes 0xBA 0x01.
			case 23:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other67 = value.PopUpSpellGridPrefab;
				SubItemToken token23 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object68 = Read(other67, source);
				ProtoReader.EndSubItem(token23, source);
				AssetPath<UnityEngine.GameObject> object69 = object68;
				if (object69 != null)
				{
					value.PopUpSpellGridPrefab = object69;
				}
				break;
			}
			// Field 24 fills PopUpUpgradeSpellPrefab; tag 194 becomes 0xC2 0x01.
			case 24:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other70 = value.PopUpUpgradeSpellPrefab;
				SubItemToken token24 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object71 = Read(other70, source);
				ProtoReader.EndSubItem(token24, source);
				AssetPath<UnityEngine.GameObject> object72 = object71;
				if (object72 != null)
				{
					value.PopUpUpgradeSpellPrefab = object72;
				}
				break;
			}
			// Field 25 fills PopUpManageDeckPrefab; tag 202 becomes 0xCA 0x01.
			case 25:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other73 = value.PopUpManageDeckPrefab;
				SubItemToken token25 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object74 = Read(other73, source);
				ProtoReader.EndSubItem(token25, source);
				AssetPath<UnityEngine.GameObject> object75 = object74;
				if (object75 != null)
				{
					value.PopUpManageDeckPrefab = object75;
				}
				break;
			}
			// Field 26 fills PopUpSelectSpellPrefab; tag 210 becomes 0xD2 0x01.
			case 26:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other76 = value.PopUpSelectSpellPrefab;
				SubItemToken token26 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object77 = Read(other76, source);
				ProtoReader.EndSubItem(token26, source);
				AssetPath<UnityEngine.GameObject> object78 = object77;
				if (object78 != null)
				{
					value.PopUpSelectSpellPrefab = object78;
				}
				break;
			}
			// Field 27 fills PopUpOutOfWorkersAllPrefab; tag 218 becomes 0xDA 0x01.
			case 27:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other79 = value.PopUpOutOfWorkersAllPrefab;
				SubItemToken token27 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object80 = Read(other79, source);
				ProtoReader.EndSubItem(token27, source);
				AssetPath<UnityEngine.GameObject> object81 = object80;
				if (object81 != null)
				{
					value.PopUpOutOfWorkersAllPrefab = object81;
				}
				break;
			}
			// Field 28 fills PopUpBunkerSwitchAllPrefab; tag 226 becomes 0xE2 0x01.
			case 28:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other82 = value.PopUpBunkerSwitchAllPrefab;
				SubItemToken token28 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object83 = Read(other82, source);
				ProtoReader.EndSubItem(token28, source);
				AssetPath<UnityEngine.GameObject> object84 = object83;
				if (object84 != null)
				{
					value.PopUpBunkerSwitchAllPrefab = object84;
				}
				break;
			}
			// Field 29 fills PopUpSoloModePrefab; tag 234 becomes 0xEA 0x01.
			case 29:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other85 = value.PopUpSoloModePrefab;
				SubItemToken token29 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object86 = Read(other85, source);
				ProtoReader.EndSubItem(token29, source);
				AssetPath<UnityEngine.GameObject> object87 = object86;
				if (object87 != null)
				{
					value.PopUpSoloModePrefab = object87;
				}
				break;
			}
			// Field 30 fills PopUpMissionBriefPrefab; tag 242 becomes 0xF2 0x01.
			case 30:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other88 = value.PopUpMissionBriefPrefab;
				SubItemToken token30 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object89 = Read(other88, source);
				ProtoReader.EndSubItem(token30, source);
				AssetPath<UnityEngine.GameObject> object90 = object89;
				if (object90 != null)
				{
					value.PopUpMissionBriefPrefab = object90;
				}
				break;
			}
			// Field 31 fills PopUpMissionCompletedPrefab. Its tag 250 becomes 0xFA 0x01, the
			// largest tag whose second varint byte is still 0x01.
			case 31:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other91 = value.PopUpMissionCompletedPrefab;
				SubItemToken token31 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object92 = Read(other91, source);
				ProtoReader.EndSubItem(token31, source);
				AssetPath<UnityEngine.GameObject> object93 = object92;
				if (object93 != null)
				{
					value.PopUpMissionCompletedPrefab = object93;
				}
				break;
			}
			// Field 32 fills PopUpBuildingInfoPrefab. Its tag 258 rolls the second varint byte
			// over to 0x02, giving 0x82 0x02; each run of 16 field numbers shares one second byte.
			case 32:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other94 = value.PopUpBuildingInfoPrefab;
				SubItemToken token32 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object95 = Read(other94, source);
				ProtoReader.EndSubItem(token32, source);
				AssetPath<UnityEngine.GameObject> object96 = object95;
				if (object96 != null)
				{
					value.PopUpBuildingInfoPrefab = object96;
				}
				break;
			}
			// Field 33 fills PopUpVictoryScreenPrefab; tag 266 becomes 0x8A 0x02.
			case 33:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other97 = value.PopUpVictoryScreenPrefab;
				SubItemToken token33 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object98 = Read(other97, source);
				ProtoReader.EndSubItem(token33, source);
				AssetPath<UnityEngine.GameObject> object99 = object98;
				if (object99 != null)
				{
					value.PopUpVictoryScreenPrefab = object99;
				}
				break;
			}
			// Field 34 fills PopUpSpellDescriptionPrefab; tag 274 becomes 0x92 0x02.
			case 34:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other100 = value.PopUpSpellDescriptionPrefab;
				SubItemToken token34 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object101 = Read(other100, source);
				ProtoReader.EndSubItem(token34, source);
				AssetPath<UnityEngine.GameObject> object102 = object101;
				if (object102 != null)
				{
					value.PopUpSpellDescriptionPrefab = object102;
				}
				break;
			}
			// Field 35 fills PopUpRecruitmentPrefab; tag 282 becomes 0x9A 0x02.
			case 35:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other103 = value.PopUpRecruitmentPrefab;
				SubItemToken token35 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object104 = Read(other103, source);
				ProtoReader.EndSubItem(token35, source);
				AssetPath<UnityEngine.GameObject> object105 = object104;
				if (object105 != null)
				{
					value.PopUpRecruitmentPrefab = object105;
				}
				break;
			}
			// Field 36 fills PopUpPreparationPrefab; tag 290 becomes 0xA2 0x02.
			case 36:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other106 = value.PopUpPreparationPrefab;
				SubItemToken token36 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object107 = Read(other106, source);
				ProtoReader.EndSubItem(token36, source);
				AssetPath<UnityEngine.GameObject> object108 = object107;
				if (object108 != null)
				{
					value.PopUpPreparationPrefab = object108;
				}
				break;
			}
			// Field 37 fills PopUpUnitToEquipPrefab; tag 298 becomes 0xAA 0x02.
			case 37:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other109 = value.PopUpUnitToEquipPrefab;
				SubItemToken token37 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object110 = Read(other109, source);
				ProtoReader.EndSubItem(token37, source);
				AssetPath<UnityEngine.GameObject> object111 = object110;
				if (object111 != null)
				{
					value.PopUpUnitToEquipPrefab = object111;
				}
				break;
			}
			// Field 38 fills PopUpSpellToEquipPrefab; tag 306 becomes 0xB2 0x02.
			case 38:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other112 = value.PopUpSpellToEquipPrefab;
				SubItemToken token38 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object113 = Read(other112, source);
				ProtoReader.EndSubItem(token38, source);
				AssetPath<UnityEngine.GameObject> object114 = object113;
				if (object114 != null)
				{
					value.PopUpSpellToEquipPrefab = object114;
				}
				break;
			}
			// Field 39 fills PopUpPlayPrefab; tag 314 becomes 0xBA 0x02.
			case 39:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other115 = value.PopUpPlayPrefab;
				SubItemToken token39 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object116 = Read(other115, source);
				ProtoReader.EndSubItem(token39, source);
				AssetPath<UnityEngine.GameObject> object117 = object116;
				if (object117 != null)
				{
					value.PopUpPlayPrefab = object117;
				}
				break;
			}
			// Field 40 fills PopUpRetreatPrefab; tag 322 becomes 0xC2 0x02.
			case 40:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other118 = value.PopUpRetreatPrefab;
				SubItemToken token40 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object119 = Read(other118, source);
				ProtoReader.EndSubItem(token40, source);
				AssetPath<UnityEngine.GameObject> object120 = object119;
				if (object120 != null)
				{
					value.PopUpRetreatPrefab = object120;
				}
				break;
			}
			// Field 41 fills PopUpEnterNamePrefab; tag 330 becomes 0xCA 0x02.
			case 41:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other121 = value.PopUpEnterNamePrefab;
				SubItemToken token41 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object122 = Read(other121, source);
				ProtoReader.EndSubItem(token41, source);
				AssetPath<UnityEngine.GameObject> object123 = object122;
				if (object123 != null)
				{
					value.PopUpEnterNamePrefab = object123;
				}
				break;
			}
			// Field 42 fills PopUpProtectionPrefab; tag 338 becomes 0xD2 0x02.
			case 42:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other124 = value.PopUpProtectionPrefab;
				SubItemToken token42 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object125 = Read(other124, source);
				ProtoReader.EndSubItem(token42, source);
				AssetPath<UnityEngine.GameObject> object126 = object125;
				if (object126 != null)
				{
					value.PopUpProtectionPrefab = object126;
				}
				break;
			}
			// Field 43 fills PopUpUpgradeToBuyPrefab; tag 346 becomes 0xDA 0x02.
			case 43:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other127 = value.PopUpUpgradeToBuyPrefab;
				SubItemToken token43 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object128 = Read(other127, source);
				ProtoReader.EndSubItem(token43, source);
				AssetPath<UnityEngine.GameObject> object129 = object128;
				if (object129 != null)
				{
					value.PopUpUpgradeToBuyPrefab = object129;
				}
				break;
			}
			// Field 44 fills PopUpRewardsScreenPrefab; tag 354 becomes 0xE2 0x02.
			case 44:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other130 = value.PopUpRewardsScreenPrefab;
				SubItemToken token44 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object131 = Read(other130, source);
				ProtoReader.EndSubItem(token44, source);
				AssetPath<UnityEngine.GameObject> object132 = object131;
				if (object132 != null)
				{
					value.PopUpRewardsScreenPrefab = object132;
				}
				break;
			}
			// Field 45 fills PopUpMissingGemsPrefab; tag 362 becomes 0xEA 0x02.
			case 45:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other133 = value.PopUpMissingGemsPrefab;
				SubItemToken token45 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object134 = Read(other133, source);
				ProtoReader.EndSubItem(token45, source);
				AssetPath<UnityEngine.GameObject> object135 = object134;
				if (object135 != null)
				{
					value.PopUpMissingGemsPrefab = object135;
				}
				break;
			}
			// Field 46 fills PopUpMaxStorageReachedPrefab; tag 370 becomes 0xF2 0x02.
			case 46:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other136 = value.PopUpMaxStorageReachedPrefab;
				SubItemToken token46 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object137 = Read(other136, source);
				ProtoReader.EndSubItem(token46, source);
				AssetPath<UnityEngine.GameObject> object138 = object137;
				if (object138 != null)
				{
					value.PopUpMaxStorageReachedPrefab = object138;
				}
				break;
			}
			// Field 47 fills PopUpBuyResourcesPrefab. Its tag 378 becomes 0xFA 0x02, the last tag
			// with second byte 0x02.
			case 47:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other139 = value.PopUpBuyResourcesPrefab;
				SubItemToken token47 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object140 = Read(other139, source);
				ProtoReader.EndSubItem(token47, source);
				AssetPath<UnityEngine.GameObject> object141 = object140;
				if (object141 != null)
				{
					value.PopUpBuyResourcesPrefab = object141;
				}
				break;
			}
			// Field 48 fills PopUpUnitUnlockedPrefab; tag 386 starts the 0x03 run as 0x82 0x03,
			// which covers fields 48 to 63.
			case 48:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other142 = value.PopUpUnitUnlockedPrefab;
				SubItemToken token48 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object143 = Read(other142, source);
				ProtoReader.EndSubItem(token48, source);
				AssetPath<UnityEngine.GameObject> object144 = object143;
				if (object144 != null)
				{
					value.PopUpUnitUnlockedPrefab = object144;
				}
				break;
			}
			// Field 49 fills PopUpSpellUnlockedPrefab. A zero-length value still reaches this
			// case: StartSubItem bounds the reader to 0 bytes, the nested Read has nothing to
			// consume, and its result is stored if it is not null.
			case 49:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other145 = value.PopUpSpellUnlockedPrefab;
				SubItemToken token49 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object146 = Read(other145, source);
				ProtoReader.EndSubItem(token49, source);
				AssetPath<UnityEngine.GameObject> object147 = object146;
				if (object147 != null)
				{
					value.PopUpSpellUnlockedPrefab = object147;
				}
				break;
			}
			// Field 50 fills PopUpPvpUnlockedPrefab; tag 402 becomes 0x92 0x03.
			case 50:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other148 = value.PopUpPvpUnlockedPrefab;
				SubItemToken token50 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object149 = Read(other148, source);
				ProtoReader.EndSubItem(token50, source);
				AssetPath<UnityEngine.GameObject> object150 = object149;
				if (object150 != null)
				{
					value.PopUpPvpUnlockedPrefab = object150;
				}
				break;
			}
			// Field 51 fills PopUpBuildingUnlockedPrefab. Reading the property before the creation
			// check would fail whenever this is the first field of a message read with a null
			// value.
			case 51:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other151 = value.PopUpBuildingUnlockedPrefab;
				SubItemToken token51 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object152 = Read(other151, source);
				ProtoReader.EndSubItem(token51, source);
				AssetPath<UnityEngine.GameObject> object153 = object152;
				if (object153 != null)
				{
					value.PopUpBuildingUnlockedPrefab = object153;
				}
				break;
			}
			// Field 52 fills PopUpFreeSquadsPrefab. The value must be length-prefixed or a group.
			// A varint or fixed-width value under this number is rejected by StartSubItem instead
			// of being skipped like an unknown field.
			case 52:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other154 = value.PopUpFreeSquadsPrefab;
				SubItemToken token52 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object155 = Read(other154, source);
				ProtoReader.EndSubItem(token52, source);
				AssetPath<UnityEngine.GameObject> object156 = object155;
				if (object156 != null)
				{
					value.PopUpFreeSquadsPrefab = object156;
				}
				break;
			}
			// Field 53 fills PopUpRecruitmentUpgradePrefab; tag 426 becomes 0xAA 0x03.
			case 53:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other157 = value.PopUpRecruitmentUpgradePrefab;
				SubItemToken token53 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object158 = Read(other157, source);
				ProtoReader.EndSubItem(token53, source);
				AssetPath<UnityEngine.GameObject> object159 = object158;
				if (object159 != null)
				{
					value.PopUpRecruitmentUpgradePrefab = object159;
				}
				break;
			}
			// Field 54 fills PopUpCastleUpgradePrefab, and field 55 fills the similarly named
			// PopUpCastleUpgradedPrefab. The number, not the name, decides which property receives
			// the data.
			case 54:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other160 = value.PopUpCastleUpgradePrefab;
				SubItemToken token54 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object161 = Read(other160, source);
				ProtoReader.EndSubItem(token54, source);
				AssetPath<UnityEngine.GameObject> object162 = object161;
				if (object162 != null)
				{
					value.PopUpCastleUpgradePrefab = object162;
				}
				break;
			}
			// Field 55 fills PopUpCastleUpgradedPrefab; tag 442 becomes 0xBA 0x03.
			case 55:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other163 = value.PopUpCastleUpgradedPrefab;
				SubItemToken token55 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object164 = Read(other163, source);
				ProtoReader.EndSubItem(token55, source);
				AssetPath<UnityEngine.GameObject> object165 = object164;
				if (object165 != null)
				{
					value.PopUpCastleUpgradedPrefab = object165;
				}
				break;
			}
			// Field 56 fills PopUpSettingsPrefab. The assignment comes after EndSubItem, so if
			// reading or closing the sub-message throws, this property is not reassigned.
			case 56:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other166 = value.PopUpSettingsPrefab;
				SubItemToken token56 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object167 = Read(other166, source);
				ProtoReader.EndSubItem(token56, source);
				AssetPath<UnityEngine.GameObject> object168 = object167;
				if (object168 != null)
				{
					value.PopUpSettingsPrefab = object168;
				}
				break;
			}
			// Field 57 fills PopUpSettingsStreamPrefab; tag 458 becomes 0xCA 0x03.
			case 57:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other169 = value.PopUpSettingsStreamPrefab;
				SubItemToken token57 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object170 = Read(other169, source);
				ProtoReader.EndSubItem(token57, source);
				AssetPath<UnityEngine.GameObject> object171 = object170;
				if (object171 != null)
				{
					value.PopUpSettingsStreamPrefab = object171;
				}
				break;
			}
			// Field 58 fills PopUpYouDiscoveredPrefab; tag 466 becomes 0xD2 0x03.
			case 58:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other172 = value.PopUpYouDiscoveredPrefab;
				SubItemToken token58 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object173 = Read(other172, source);
				ProtoReader.EndSubItem(token58, source);
				AssetPath<UnityEngine.GameObject> object174 = object173;
				if (object174 != null)
				{
					value.PopUpYouDiscoveredPrefab = object174;
				}
				break;
			}
			// Field 59 fills PopUpRuneEnhancedPrefab; tag 474 becomes 0xDA 0x03.
			case 59:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other175 = value.PopUpRuneEnhancedPrefab;
				SubItemToken token59 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object176 = Read(other175, source);
				ProtoReader.EndSubItem(token59, source);
				AssetPath<UnityEngine.GameObject> object177 = object176;
				if (object177 != null)
				{
					value.PopUpRuneEnhancedPrefab = object177;
				}
				break;
			}
			// Field 60 fills PopUpRefillResourcesPrefab. A stream that sends field 60 before field
			// 1 is handled the same way, since no case waits for another.
			case 60:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other178 = value.PopUpRefillResourcesPrefab;
				SubItemToken token60 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object179 = Read(other178, source);
				ProtoReader.EndSubItem(token60, source);
				AssetPath<UnityEngine.GameObject> object180 = object179;
				if (object180 != null)
				{
					value.PopUpRefillResourcesPrefab = object180;
				}
				break;
			}
			// Field 61 fills PopUpNetworkMessagePrefab; tag 490 becomes 0xEA 0x03.
			case 61:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other181 = value.PopUpNetworkMessagePrefab;
				SubItemToken token61 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object182 = Read(other181, source);
				ProtoReader.EndSubItem(token61, source);
				AssetPath<UnityEngine.GameObject> object183 = object182;
				if (object183 != null)
				{
					value.PopUpNetworkMessagePrefab = object183;
				}
				break;
			}
			// Field 62 fills PopUpGemsBoughtPrefab; tag 498 becomes 0xF2 0x03.
			case 62:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other184 = value.PopUpGemsBoughtPrefab;
				SubItemToken token62 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object185 = Read(other184, source);
				ProtoReader.EndSubItem(token62, source);
				AssetPath<UnityEngine.GameObject> object186 = object185;
				if (object186 != null)
				{
					value.PopUpGemsBoughtPrefab = object186;
				}
				break;
			}
			// Field 63 fills PopUpInboxPrefab; tag 506 becomes 0xFA 0x03.
			case 63:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other187 = value.PopUpInboxPrefab;
				SubItemToken token63 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object188 = Read(other187, source);
				ProtoReader.EndSubItem(token63, source);
				AssetPath<UnityEngine.GameObject> object189 = object188;
				if (object189 != null)
				{
					value.PopUpInboxPrefab = object189;
				}
				break;
			}
			// Field 64 fills PopUpPvPRewardsPrefab. Its tag 514 becomes 0x82 0x04, and the second
			// byte 0x04 covers fields 64 to 79.
			case 64:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other190 = value.PopUpPvPRewardsPrefab;
				SubItemToken token64 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object191 = Read(other190, source);
				ProtoReader.EndSubItem(token64, source);
				AssetPath<UnityEngine.GameObject> object192 = object191;
				if (object192 != null)
				{
					value.PopUpPvPRewardsPrefab = object192;
				}
				break;
			}
			// Field 65 fills PopUpPvPOpponentNotFoundPrefab; tag 522 becomes 0x8A 0x04.
			case 65:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other193 = value.PopUpPvPOpponentNotFoundPrefab;
				SubItemToken token65 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object194 = Read(other193, source);
				ProtoReader.EndSubItem(token65, source);
				AssetPath<UnityEngine.GameObject> object195 = object194;
				if (object195 != null)
				{
					value.PopUpPvPOpponentNotFoundPrefab = object195;
				}
				break;
			}
			// Field 66 fills PopUpDisconnectedByServerPrefab. A null from the nested Read leaves
			// whatever an earlier field 66, or the object passed in, already put here.
			case 66:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other196 = value.PopUpDisconnectedByServerPrefab;
				SubItemToken token66 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object197 = Read(other196, source);
				ProtoReader.EndSubItem(token66, source);
				AssetPath<UnityEngine.GameObject> object198 = object197;
				if (object198 != null)
				{
					value.PopUpDisconnectedByServerPrefab = object198;
				}
				break;
			}
			// Field 67 fills PopUpPvPRewardMessagePrefab; tag 538 becomes 0x9A 0x04.
			case 67:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other199 = value.PopUpPvPRewardMessagePrefab;
				SubItemToken token67 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object200 = Read(other199, source);
				ProtoReader.EndSubItem(token67, source);
				AssetPath<UnityEngine.GameObject> object201 = object200;
				if (object201 != null)
				{
					value.PopUpPvPRewardMessagePrefab = object201;
				}
				break;
			}
			// Field 68 fills PopUpMessagePrefab; tag 546 becomes 0xA2 0x04.
			case 68:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other202 = value.PopUpMessagePrefab;
				SubItemToken token68 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object203 = Read(other202, source);
				ProtoReader.EndSubItem(token68, source);
				AssetPath<UnityEngine.GameObject> object204 = object203;
				if (object204 != null)
				{
					value.PopUpMessagePrefab = object204;
				}
				break;
			}
			// Field 69 fills PopUpTasksListPrefab; tag 554 becomes 0xAA 0x04.
			case 69:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other205 = value.PopUpTasksListPrefab;
				SubItemToken token69 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object206 = Read(other205, source);
				ProtoReader.EndSubItem(token69, source);
				AssetPath<UnityEngine.GameObject> object207 = object206;
				if (object207 != null)
				{
					value.PopUpTasksListPrefab = object207;
				}
				break;
			}
			// Field 70 fills PopUpRuneShopPrefab; tag 562 becomes 0xB2 0x04.
			case 70:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other208 = value.PopUpRuneShopPrefab;
				SubItemToken token70 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object209 = Read(other208, source);
				ProtoReader.EndSubItem(token70, source);
				AssetPath<UnityEngine.GameObject> object210 = object209;
				if (object210 != null)
				{
					value.PopUpRuneShopPrefab = object210;
				}
				break;
			}
			// Field 71 fills PopUpManyRunesDiscovered. It has the same
			// AssetPath<UnityEngine.GameObject> type as every other field here, so it is read the
			// same way despite the different name ending.
			case 71:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other211 = value.PopUpManyRunesDiscovered;
				SubItemToken token71 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object212 = Read(other211, source);
				ProtoReader.EndSubItem(token71, source);
				AssetPath<UnityEngine.GameObject> object213 = object212;
				if (object213 != null)
				{
					value.PopUpManyRunesDiscovered = object213;
				}
				break;
			}
			// Field 72 fills PopUpPvPProtectionLossMessagePrefab; tag 578 becomes 0xC2 0x04.
			case 72:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other214 = value.PopUpPvPProtectionLossMessagePrefab;
				SubItemToken token72 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object215 = Read(other214, source);
				ProtoReader.EndSubItem(token72, source);
				AssetPath<UnityEngine.GameObject> object216 = object215;
				if (object216 != null)
				{
					value.PopUpPvPProtectionLossMessagePrefab = object216;
				}
				break;
			}
			// Field 73 fills PopUpGuildCreatePrefab; tag 586 becomes 0xCA 0x04.
			case 73:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other217 = value.PopUpGuildCreatePrefab;
				SubItemToken token73 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object218 = Read(other217, source);
				ProtoReader.EndSubItem(token73, source);
				AssetPath<UnityEngine.GameObject> object219 = object218;
				if (object219 != null)
				{
					value.PopUpGuildCreatePrefab = object219;
				}
				break;
			}
			// Field 74 fills PopUpGuildCreatedPrefab; tag 594 becomes 0xD2 0x04.
			case 74:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other220 = value.PopUpGuildCreatedPrefab;
				SubItemToken token74 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object221 = Read(other220, source);
				ProtoReader.EndSubItem(token74, source);
				AssetPath<UnityEngine.GameObject> object222 = object221;
				if (object222 != null)
				{
					value.PopUpGuildCreatedPrefab = object222;
				}
				break;
			}
			// Field 75 fills PopUpChoicePrefab; tag 602 becomes 0xDA 0x04.
			case 75:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other223 = value.PopUpChoicePrefab;
				SubItemToken token75 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object224 = Read(other223, source);
				ProtoReader.EndSubItem(token75, source);
				AssetPath<UnityEngine.GameObject> object225 = object224;
				if (object225 != null)
				{
					value.PopUpChoicePrefab = object225;
				}
				break;
			}
			// Field 76 fills PopUpQuitGamePrefab; tag 610 becomes 0xE2 0x04.
			case 76:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other226 = value.PopUpQuitGamePrefab;
				SubItemToken token76 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object227 = Read(other226, source);
				ProtoReader.EndSubItem(token76, source);
				AssetPath<UnityEngine.GameObject> object228 = object227;
				if (object228 != null)
				{
					value.PopUpQuitGamePrefab = object228;
				}
				break;
			}
			// Field 77 fills PopUpMergeAccountsPrefab; tag 618 becomes 0xEA 0x04.
			case 77:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other229 = value.PopUpMergeAccountsPrefab;
				SubItemToken token77 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object230 = Read(other229, source);
				ProtoReader.EndSubItem(token77, source);
				AssetPath<UnityEngine.GameObject> object231 = object230;
				if (object231 != null)
				{
					value.PopUpMergeAccountsPrefab = object231;
				}
				break;
			}
			// Field 78 fills BuildingCanvasPrefab. Not every property follows the PopUp naming,
			// but every case from 1 to 113 uses the same read steps.
			case 78:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other232 = value.BuildingCanvasPrefab;
				SubItemToken token78 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object233 = Read(other232, source);
				ProtoReader.EndSubItem(token78, source);
				AssetPath<UnityEngine.GameObject> object234 = object233;
				if (object234 != null)
				{
					value.BuildingCanvasPrefab = object234;
				}
				break;
			}
			// Field 79 fills BuildingContextMenuPrefab; tag 634 becomes 0xFA 0x04.
			case 79:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other235 = value.BuildingContextMenuPrefab;
				SubItemToken token79 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object236 = Read(other235, source);
				ProtoReader.EndSubItem(token79, source);
				AssetPath<UnityEngine.GameObject> object237 = object236;
				if (object237 != null)
				{
					value.BuildingContextMenuPrefab = object237;
				}
				break;
			}
			// Field 80 fills PopUpRefillContainerPrefab; tag 642 starts the 0x05 run as 0x82 0x05.
			case 80:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other238 = value.PopUpRefillContainerPrefab;
				SubItemToken token80 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object239 = Read(other238, source);
				ProtoReader.EndSubItem(token80, source);
				AssetPath<UnityEngine.GameObject> object240 = object239;
				if (object240 != null)
				{
					value.PopUpRefillContainerPrefab = object240;
				}
				break;
			}
			// Field 81 fills PopUpLevelUpPrefab; tag 650 becomes 0x8A 0x05.
			case 81:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other241 = value.PopUpLevelUpPrefab;
				SubItemToken token81 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object242 = Read(other241, source);
				ProtoReader.EndSubItem(token81, source);
				AssetPath<UnityEngine.GameObject> object243 = object242;
				if (object243 != null)
				{
					value.PopUpLevelUpPrefab = object243;
				}
				break;
			}
			// Field 82 fills PopUpNewsPrefab; tag 658 becomes 0x92 0x05.
			case 82:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other244 = value.PopUpNewsPrefab;
				SubItemToken token82 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object245 = Read(other244, source);
				ProtoReader.EndSubItem(token82, source);
				AssetPath<UnityEngine.GameObject> object246 = object245;
				if (object246 != null)
				{
					value.PopUpNewsPrefab = object246;
				}
				break;
			}
			// Field 83 fills PopUpAdventurePreview, with tag 666 becoming 0x9A 0x05. The property
			// name is used as it stands, and only the number 83 ties wire data to it.
			case 83:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other247 = value.PopUpAdventurePreview;
				SubItemToken token83 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object248 = Read(other247, source);
				ProtoReader.EndSubItem(token83, source);
				AssetPath<UnityEngine.GameObject> object249 = object248;
				if (object249 != null)
				{
					value.PopUpAdventurePreview = object249;
				}
				break;
			}
			// Field 84 fills PopUpPvPMaintenancePrefab; tag 674 becomes 0xA2 0x05.
			case 84:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other250 = value.PopUpPvPMaintenancePrefab;
				SubItemToken token84 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object251 = Read(other250, source);
				ProtoReader.EndSubItem(token84, source);
				AssetPath<UnityEngine.GameObject> object252 = object251;
				if (object252 != null)
				{
					value.PopUpPvPMaintenancePrefab = object252;
				}
				break;
			}
			// Field 85 fills PopUpDisenchanceConfirmPrefab; tag 682 becomes 0xAA 0x05.
			case 85:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other253 = value.PopUpDisenchanceConfirmPrefab;
				SubItemToken token85 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object254 = Read(other253, source);
				ProtoReader.EndSubItem(token85, source);
				AssetPath<UnityEngine.GameObject> object255 = object254;
				if (object255 != null)
				{
					value.PopUpDisenchanceConfirmPrefab = object255;
				}
				break;
			}
			// Field 86 fills PopUpLeaguesViewPrefab; tag 690 becomes 0xB2 0x05.
			case 86:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other256 = value.PopUpLeaguesViewPrefab;
				SubItemToken token86 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object257 = Read(other256, source);
				ProtoReader.EndSubItem(token86, source);
				AssetPath<UnityEngine.GameObject> object258 = object257;
				if (object258 != null)
				{
					value.PopUpLeaguesViewPrefab = object258;
				}
				break;
			}
			// Field 87 fills PopUpLeagueUpPrefab; tag 698 becomes 0xBA 0x05.
			case 87:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other259 = value.PopUpLeagueUpPrefab;
				SubItemToken token87 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object260 = Read(other259, source);
				ProtoReader.EndSubItem(token87, source);
				AssetPath<UnityEngine.GameObject> object261 = object260;
				if (object261 != null)
				{
					value.PopUpLeagueUpPrefab = object261;
				}
				break;
			}
			// Field 88 fills PopUpLeaguesUnlocked; tag 706 becomes 0xC2 0x05.
			case 88:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other262 = value.PopUpLeaguesUnlocked;
				SubItemToken token88 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object263 = Read(other262, source);
				ProtoReader.EndSubItem(token88, source);
				AssetPath<UnityEngine.GameObject> object264 = object263;
				if (object264 != null)
				{
					value.PopUpLeaguesUnlocked = object264;
				}
				break;
			}
			// Field 89 fills PopUpLeagueEnterPopUpPrefab; tag 714 becomes 0xCA 0x05.
			case 89:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other265 = value.PopUpLeagueEnterPopUpPrefab;
				SubItemToken token89 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object266 = Read(other265, source);
				ProtoReader.EndSubItem(token89, source);
				AssetPath<UnityEngine.GameObject> object267 = object266;
				if (object267 != null)
				{
					value.PopUpLeagueEnterPopUpPrefab = object267;
				}
				break;
			}
			// Field 90 fills PopUpLeagueInfoPrefab; tag 722 becomes 0xD2 0x05.
			case 90:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other268 = value.PopUpLeagueInfoPrefab;
				SubItemToken token90 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object269 = Read(other268, source);
				ProtoReader.EndSubItem(token90, source);
				AssetPath<UnityEngine.GameObject> object270 = object269;
				if (object270 != null)
				{
					value.PopUpLeagueInfoPrefab = object270;
				}
				break;
			}
			// Field 91 fills GuildPanelPrefab; tag 730 becomes 0xDA 0x05.
			case 91:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other271 = value.GuildPanelPrefab;
				SubItemToken token91 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object272 = Read(other271, source);
				ProtoReader.EndSubItem(token91, source);
				AssetPath<UnityEngine.GameObject> object273 = object272;
				if (object273 != null)
				{
					value.GuildPanelPrefab = object273;
				}
				break;
			}
			// Field 92 fills GuildContribListPrefab; tag 738 becomes 0xE2 0x05.
			case 92:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other274 = value.GuildContribListPrefab;
				SubItemToken token92 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object275 = Read(other274, source);
				ProtoReader.EndSubItem(token92, source);
				AssetPath<UnityEngine.GameObject> object276 = object275;
				if (object276 != null)
				{
					value.GuildContribListPrefab = object276;
				}
				break;
			}
			// Field 93 fills GuildOptionsPrefab; tag 746 becomes 0xEA 0x05.
			case 93:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other277 = value.GuildOptionsPrefab;
				SubItemToken token93 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object278 = Read(other277, source);
				ProtoReader.EndSubItem(token93, source);
				AssetPath<UnityEngine.GameObject> object279 = object278;
				if (object279 != null)
				{
					value.GuildOptionsPrefab = object279;
				}
				break;
			}
			// Field 94 fills GuildApplyPrefab; tag 754 becomes 0xF2 0x05.
			case 94:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other280 = value.GuildApplyPrefab;
				SubItemToken token94 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object281 = Read(other280, source);
				ProtoReader.EndSubItem(token94, source);
				AssetPath<UnityEngine.GameObject> object282 = object281;
				if (object282 != null)
				{
					value.GuildApplyPrefab = object282;
				}
				break;
			}
			// Field 95 fills GuildMessagePrefab; tag 762 becomes 0xFA 0x05.
			case 95:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other283 = value.GuildMessagePrefab;
				SubItemToken token95 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object284 = Read(other283, source);
				ProtoReader.EndSubItem(token95, source);
				AssetPath<UnityEngine.GameObject> object285 = object284;
				if (object285 != null)
				{
					value.GuildMessagePrefab = object285;
				}
				break;
			}
			// Field 96 fills GuildSearchPrefab; tag 770 starts the 0x06 run as 0x82 0x06.
			case 96:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other286 = value.GuildSearchPrefab;
				SubItemToken token96 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object287 = Read(other286, source);
				ProtoReader.EndSubItem(token96, source);
				AssetPath<UnityEngine.GameObject> object288 = object287;
				if (object288 != null)
				{
					value.GuildSearchPrefab = object288;
				}
				break;
			}
			// Field 97 fills GuildViewAppPrefab; tag 778 becomes 0x8A 0x06.
			case 97:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other289 = value.GuildViewAppPrefab;
				SubItemToken token97 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object290 = Read(other289, source);
				ProtoReader.EndSubItem(token97, source);
				AssetPath<UnityEngine.GameObject> object291 = object290;
				if (object291 != null)
				{
					value.GuildViewAppPrefab = object291;
				}
				break;
			}
			// Field 98 fills GuildDisbandConfirmPrefab; tag 786 becomes 0x92 0x06.
			case 98:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other292 = value.GuildDisbandConfirmPrefab;
				SubItemToken token98 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object293 = Read(other292, source);
				ProtoReader.EndSubItem(token98, source);
				AssetPath<UnityEngine.GameObject> object294 = object293;
				if (object294 != null)
				{
					value.GuildDisbandConfirmPrefab = object294;
				}
				break;
			}
			// Field 99 fills GuildLeaveConfirmPrefab; tag 794 becomes 0x9A 0x06.
			case 99:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other295 = value.GuildLeaveConfirmPrefab;
				SubItemToken token99 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object296 = Read(other295, source);
				ProtoReader.EndSubItem(token99, source);
				AssetPath<UnityEngine.GameObject> object297 = object296;
				if (object297 != null)
				{
					value.GuildLeaveConfirmPrefab = object297;
				}
				break;
			}
			// Field 100 fills GuildNextLevelPerksPrefab; tag 802 becomes 0xA2 0x06.
			case 100:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other298 = value.GuildNextLevelPerksPrefab;
				SubItemToken token100 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object299 = Read(other298, source);
				ProtoReader.EndSubItem(token100, source);
				AssetPath<UnityEngine.GameObject> object300 = object299;
				if (object300 != null)
				{
					value.GuildNextLevelPerksPrefab = object300;
				}
				break;
			}
			// Field 101 fills GuildTaskDonatePrefab; tag 810 becomes 0xAA 0x06.
			case 101:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other301 = value.GuildTaskDonatePrefab;
				SubItemToken token101 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object302 = Read(other301, source);
				ProtoReader.EndSubItem(token101, source);
				AssetPath<UnityEngine.GameObject> object303 = object302;
				if (object303 != null)
				{
					value.GuildTaskDonatePrefab = object303;
				}
				break;
			}
			// Field 102 fills CallToArmsPrefab; tag 818 becomes 0xB2 0x06.
			case 102:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other304 = value.CallToArmsPrefab;
				SubItemToken token102 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object305 = Read(other304, source);
				ProtoReader.EndSubItem(token102, source);
				AssetPath<UnityEngine.GameObject> object306 = object305;
				if (object306 != null)
				{
					value.CallToArmsPrefab = object306;
				}
				break;
			}
			// Field 103 fills PopUpSummonersCampPrefab; tag 826 becomes 0xBA 0x06.
			case 103:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other307 = value.PopUpSummonersCampPrefab;
				SubItemToken token103 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object308 = Read(other307, source);
				ProtoReader.EndSubItem(token103, source);
				AssetPath<UnityEngine.GameObject> object309 = object308;
				if (object309 != null)
				{
					value.PopUpSummonersCampPrefab = object309;
				}
				break;
			}
			// Field 104 fills Chapter1Prefab; tag 834 becomes 0xC2 0x06. Fields 104 to 108 map in
			// order to the Chapter1 through Chapter5 properties.
			case 104:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other310 = value.Chapter1Prefab;
				SubItemToken token104 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object311 = Read(other310, source);
				ProtoReader.EndSubItem(token104, source);
				AssetPath<UnityEngine.GameObject> object312 = object311;
				if (object312 != null)
				{
					value.Chapter1Prefab = object312;
				}
				break;
			}
			// Field 105 fills Chapter2Prefab; tag 842 becomes 0xCA 0x06.
			case 105:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other313 = value.Chapter2Prefab;
				SubItemToken token105 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object314 = Read(other313, source);
				ProtoReader.EndSubItem(token105, source);
				AssetPath<UnityEngine.GameObject> object315 = object314;
				if (object315 != null)
				{
					value.Chapter2Prefab = object315;
				}
				break;
			}
			// Field 106 fills Chapter3Prefab; tag 850 becomes 0xD2 0x06.
			case 106:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other316 = value.Chapter3Prefab;
				SubItemToken token106 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object317 = Read(other316, source);
				ProtoReader.EndSubItem(token106, source);
				AssetPath<UnityEngine.GameObject> object318 = object317;
				if (object318 != null)
				{
					value.Chapter3Prefab = object318;
				}
				break;
			}
			// Field 107 fills Chapter4Prefab; tag 858 becomes 0xDA 0x06.
			case 107:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other319 = value.Chapter4Prefab;
				SubItemToken token107 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object320 = Read(other319, source);
				ProtoReader.EndSubItem(token107, source);
				AssetPath<UnityEngine.GameObject> object321 = object320;
				if (object321 != null)
				{
					value.Chapter4Prefab = object321;
				}
				break;
			}
			// Field 108 fills Chapter5Prefab; tag 866 becomes 0xE2 0x06.
			case 108:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other322 = value.Chapter5Prefab;
				SubItemToken token108 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object323 = Read(other322, source);
				ProtoReader.EndSubItem(token108, source);
				AssetPath<UnityEngine.GameObject> object324 = object323;
				if (object324 != null)
				{
					value.Chapter5Prefab = object324;
				}
				break;
			}
			// Field 109 fills SocialSendInvitePrefab; tag 874 becomes 0xEA 0x06.
			case 109:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other325 = value.SocialSendInvitePrefab;
				SubItemToken token109 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object326 = Read(other325, source);
				ProtoReader.EndSubItem(token109, source);
				AssetPath<UnityEngine.GameObject> object327 = object326;
				if (object327 != null)
				{
					value.SocialSendInvitePrefab = object327;
				}
				break;
			}
			// Field 110 fills PopUpRateApp; tag 882 becomes 0xF2 0x06.
			case 110:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other328 = value.PopUpRateApp;
				SubItemToken token110 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object329 = Read(other328, source);
				ProtoReader.EndSubItem(token110, source);
				AssetPath<UnityEngine.GameObject> object330 = object329;
				if (object330 != null)
				{
					value.PopUpRateApp = object330;
				}
				break;
			}
			// Field 111 fills PopUpLinkDevice1Prefab; tag 890 becomes 0xFA 0x06. Fields 111 to 113
			// map in order to the LinkDevice1 through LinkDevice3 properties.
			case 111:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other331 = value.PopUpLinkDevice1Prefab;
				SubItemToken token111 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object332 = Read(other331, source);
				ProtoReader.EndSubItem(token111, source);
				AssetPath<UnityEngine.GameObject> object333 = object332;
				if (object333 != null)
				{
					value.PopUpLinkDevice1Prefab = object333;
				}
				break;
			}
			// Field 112 fills PopUpLinkDevice2Prefab; tag 898 starts the 0x07 run as 0x82 0x07.
			case 112:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other334 = value.PopUpLinkDevice2Prefab;
				SubItemToken token112 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object335 = Read(other334, source);
				ProtoReader.EndSubItem(token112, source);
				AssetPath<UnityEngine.GameObject> object336 = object335;
				if (object336 != null)
				{
					value.PopUpLinkDevice2Prefab = object336;
				}
				break;
			}
			// Field 113 fills PopUpLinkDevice3Prefab and is the highest number with its own case;
			// tag 906 becomes 0x8A 0x07. Field 114 and above fall through to default.
			case 113:
			{
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				AssetPath<UnityEngine.GameObject> other337 = value.PopUpLinkDevice3Prefab;
				SubItemToken token113 = ProtoReader.StartSubItem(source);
				AssetPath<UnityEngine.GameObject> object338 = Read(other337, source);
				ProtoReader.EndSubItem(token113, source);
				AssetPath<UnityEngine.GameObject> object339 = object338;
				if (object339 != null)
				{
					value.PopUpLinkDevice3Prefab = object339;
				}
				break;
			}
			// Handles every field number with no case, such as 114 or higher. The instance is
			// still created and registered here, so registration happens at the first field of the
			// message even when that field is unknown.
			default:
				// Without this check, a message made only of unknown fields would reach the final
				// null check anyway, but registration would happen after all of them had been
				// skipped instead of at the first one.
				if (value == null)
				{
					value = new global::Phoenix.UIData();
					ProtoReader.NoteObject(value, source);
				}
				// SkipField uses the wire type stored with the header to consume the whole field:
				// a varint, fixed 4 or 8 bytes, a length-prefixed block, or a group up to its end
				// tag. Reading then continues with the next header, so data under new field
				// numbers does not stop decoding.
				source.SkipField();
				break;
			}
		}
		// Covers a message that produced no headers at all, such as a zero-length sub-message,
		// where the loop ends before any case runs. This guarantees that callers never get null
		// back.
		if (value == null)
		{
			value = new global::Phoenix.UIData();
			ProtoReader.NoteObject(value, source);
		}
		// The result is the caller's own instance when value was non-null on entry, and otherwise
		// the one created and registered above.
		return value;
	}
}
