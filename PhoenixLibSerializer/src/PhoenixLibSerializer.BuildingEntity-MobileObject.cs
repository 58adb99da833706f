public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes each field of BuildingEntityData whose value differs from its default, in ascending
	/// field-number order from 1 to 19, for the Read overload of the same type below to consume.
	/// Lists and nested paths are skipped when null, and the two enums with a fixed set of accepted
	/// members throw on any other value.
	/// </summary>
	private static void Write(global::Phoenix.BuildingEntityData obj, global::ProtoBuf.ProtoWriter dest) {
		// Only the exact type is accepted. This message has no subtype field numbers, so a derived
		// instance would lose its extra data; it is rejected before anything reaches dest.
		if(obj.GetType() != typeof(global::Phoenix.BuildingEntityData)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.BuildingEntityData), obj.GetType()); }
		if(obj.Levels != null) {
			global::System.Collections.Generic.List<int> tmpVal4 = obj.Levels;
			// The list is written packed: one length-delimited field 1 whose body holds the values
			// as varints back to back. For example Levels = [1, 300] becomes tag byte 0x0A, length
			// 3, then 01 AC 02. An empty but non-null list still writes the header with length 0,
			// while a null list writes nothing.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken4  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpVal4, dest);
			// SetPackedField makes the writer drop the per-item headers requested inside the loop,
			// so only the varint payloads land in the sub-item; without it each value would carry
			// its own tag inside the length prefix.
			global::ProtoBuf.ProtoWriter.SetPackedField(1, dest);
			foreach(int tmpRepeatedVal13 in tmpVal4) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmpRepeatedVal13, dest);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken4, dest);
		}
		// Same packed layout as field 1, under field 2.
		if(obj.THLevels != null) {
			global::System.Collections.Generic.List<int> tmpVal4 = obj.THLevels;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken4  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpVal4, dest);
			global::ProtoBuf.ProtoWriter.SetPackedField(2, dest);
			foreach(int tmpRepeatedVal13 in tmpVal4) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmpRepeatedVal13, dest);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken4, dest);
		}
		// Same packed layout again, under field 3.
		if(obj.THAmounts != null) {
			global::System.Collections.Generic.List<int> tmpVal4 = obj.THAmounts;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken4  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpVal4, dest);
			global::ProtoBuf.ProtoWriter.SetPackedField(3, dest);
			foreach(int tmpRepeatedVal13 in tmpVal4) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(tmpRepeatedVal13, dest);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken4, dest);
		}
		// A field is written only when it differs from its default. For this to round-trip, the
		// reader relies on a new BuildingEntityData already holding the same default (Single here),
		// because an absent field is never assigned.
		if(obj.ShoppingMode != global::Phoenix.ShoppingMode.Single) {
			// Only Single and Multiple can be written; they go out as their integer value, and any
			// other value of the enum throws from ThrowEnumException instead of reaching the wire.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.ShoppingMode tmpVal4 = obj.ShoppingMode;
			if(tmpVal4 == global::Phoenix.ShoppingMode.Single) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.ShoppingMode.Single, dest);
			}
			else if(tmpVal4 == global::Phoenix.ShoppingMode.Multiple) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.ShoppingMode.Multiple, dest);
			}
			else {
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmpVal4);
			}
		}
		// The nested path is wrapped as a length-prefixed sub-message. The token from StartSubItem
		// must go to the matching EndSubItem so the writer can fill in the length once the body is
		// written.
		if(obj.ScaffoldPrefabPath != null) {
			global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpVal4 = obj.ScaffoldPrefabPath;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken4  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpVal4, dest);
			Write(tmpVal4, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken4, dest);
		}
		// The default here is the two edit buttons combined. Any other combination, including no
		// flags at all, is written as its raw integer with no check that the bits are declared
		// members.
		if(obj.EditModeFlags != (global::Phoenix.BuildingEntityData.EditFlags.ShowEditModeUpgradeButton | global::Phoenix.BuildingEntityData.EditFlags.ShowEditModeBuyButton)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.BuildingEntityData.EditFlags tmpVal4 = obj.EditModeFlags;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal4, dest);
		}
		// InfoPanelStats and UpgradePanelStats each default to Cost and, like the flags, are
		// written as a plain integer without checking the value.
		if(obj.InfoPanelStats != global::Phoenix.BuildingEntityData.StatsToDisplay.Cost) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.BuildingEntityData.StatsToDisplay tmpVal4 = obj.InfoPanelStats;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal4, dest);
		}
		if(obj.UpgradePanelStats != global::Phoenix.BuildingEntityData.StatsToDisplay.Cost) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.BuildingEntityData.StatsToDisplay tmpVal4 = obj.UpgradePanelStats;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal4, dest);
		}
		// These booleans default to false and are written only when true; AccountedForVictory
		// below is the one inverted case.
		if(obj.SplashDamage) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			bool tmpVal4 = obj.SplashDamage;
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmpVal4, dest);
		}
		if(obj.TargetString != null) {
			string tmpVal4 = obj.TargetString;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmpVal4, dest);
		}
		// The test is inverted because this field's default is true: a building that counts toward
		// victory adds no bytes, and one that does not adds field 11 carrying 0.
		if(!obj.AccountedForVictory) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			bool tmpVal4 = obj.AccountedForVictory;
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmpVal4, dest);
		}
		if(obj.DisplayNameId != null) {
			string tmpVal4 = obj.DisplayNameId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(tmpVal4, dest);
		}
		if(obj.IsContainer) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
			bool tmpVal4 = obj.IsContainer;
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmpVal4, dest);
		}
		if(obj.HideableIfUnitAbove) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
			bool tmpVal4 = obj.HideableIfUnitAbove;
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmpVal4, dest);
		}
		// None is the default and is never written. Only Infantry, Mounted, Machines and Summons
		// reach the wire, and any other number in the enum throws instead of writing an unknown
		// value.
		if(obj.UnitType != global::Phoenix.UnitEntityData.UnitType.None) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.UnitEntityData.UnitType tmpVal4 = obj.UnitType;
			if(tmpVal4 == global::Phoenix.UnitEntityData.UnitType.None) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.UnitEntityData.UnitType.None, dest);
			}
			else if(tmpVal4 == global::Phoenix.UnitEntityData.UnitType.Infantry) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.UnitEntityData.UnitType.Infantry, dest);
			}
			else if(tmpVal4 == global::Phoenix.UnitEntityData.UnitType.Mounted) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.UnitEntityData.UnitType.Mounted, dest);
			}
			else if(tmpVal4 == global::Phoenix.UnitEntityData.UnitType.Machines) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.UnitEntityData.UnitType.Machines, dest);
			}
			else if(tmpVal4 == global::Phoenix.UnitEntityData.UnitType.Summons) {
				global::ProtoBuf.ProtoWriter.WriteInt32((int)global::Phoenix.UnitEntityData.UnitType.Summons, dest);
			}
			else {
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmpVal4);
			}
		}
		// Unlike the int lists, these elements are messages and cannot be packed, so each path is
		// emitted as its own field 16 record. Three paths yield three consecutive field 16
		// entries; an empty list writes nothing and so reads back as a property left unchanged.
		if(obj.ContextButtonPrefabPaths != null) {
			foreach(global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpItem4 in obj.ContextButtonPrefabPaths) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken tmpToken5  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem4, dest);
				Write(tmpItem4, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken5, dest);
			}
		}
		if(obj.ShowCanvasInEditMode) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
			bool tmpVal4 = obj.ShowCanvasInEditMode;
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmpVal4, dest);
		}
		if(obj.ShowCanvasInAttackMode) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
			bool tmpVal4 = obj.ShowCanvasInAttackMode;
			global::ProtoBuf.ProtoWriter.WriteBoolean(tmpVal4, dest);
		}
		// The default is the union of Default, PC, Mac, Linux and Android. A value equal to
		// exactly that union is omitted, and anything else, including a subset, is written as its
		// integer.
		if(obj.SupportedPlatforms != (global::Phoenix.BuildingEntityData.AvailableOnPlatforms.Default | global::Phoenix.BuildingEntityData.AvailableOnPlatforms.PC | global::Phoenix.BuildingEntityData.AvailableOnPlatforms.Mac | global::Phoenix.BuildingEntityData.AvailableOnPlatforms.Linux | global::Phoenix.BuildingEntityData.AvailableOnPlatforms.Android)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.BuildingEntityData.AvailableOnPlatforms tmpVal4 = obj.SupportedPlatforms;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal4, dest);
		}
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0 at the end of the current message, applying
	/// each one to obj. obj may be null, in which case an instance is created on the first field.
	/// It may also be an existing instance to merge into, whose properties stay as they are for
	/// fields absent from the stream.
	/// </summary>
	private static global::Phoenix.BuildingEntityData Read(global::Phoenix.BuildingEntityData obj, global::ProtoBuf.ProtoReader source) {
		int num;
		while((num = source.ReadFieldHeader()) > 0) {
			switch(num) {
				case 1: {
					// Each case creates the object lazily, the first time any field arrives, and
					// passes it to NoteObject so the reader registers it before any nested read
					// happens.
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					// Each occurrence of field 1 builds a new list that replaces Levels. Values
					// already held by obj are therefore not appended to, and a later occurrence of
					// the field supersedes an earlier one.
					global::System.Collections.Generic.List<int> tmpDest4 = null;
					if(tmpDest4 == null) {
						tmpDest4 = new global::System.Collections.Generic.List<int>();
					}
					// Both encodings are accepted. A String wire type means a packed block, read
					// until the sub-item's length is used up; otherwise the values arrive as
					// separate varint fields.
					if(source.WireType == global::ProtoBuf.WireType.String) {
						global::ProtoBuf.SubItemToken tmpToken4  = global::ProtoBuf.ProtoReader.StartSubItem(source);
						while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
							tmpDest4.Add(source.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(tmpToken4, source);
					}
					else {
						// In the unpacked form the first value's header is already consumed. The
						// do-while reads that value, then keeps going while the next header has
						// the same field number, and stops before a different one so the outer
						// loop can handle it.
						int tmpFieldNumber4 = source.FieldNumber;
						do {
							tmpDest4.Add(source.ReadInt32());
						}
						while(source.TryReadFieldHeader(tmpFieldNumber4));
					}
					tmpDest4 = tmpDest4;
					if(tmpDest4 != null) {
						obj.Levels = tmpDest4;
					}
					continue;
				}
				// Same handling as field 1, storing into THLevels.
				case 2: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					global::System.Collections.Generic.List<int> tmpDest5 = null;
					if(tmpDest5 == null) {
						tmpDest5 = new global::System.Collections.Generic.List<int>();
					}
					if(source.WireType == global::ProtoBuf.WireType.String) {
						global::ProtoBuf.SubItemToken tmpToken6  = global::ProtoBuf.ProtoReader.StartSubItem(source);
						while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
							tmpDest5.Add(source.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(tmpToken6, source);
					}
					else {
						int tmpFieldNumber6 = source.FieldNumber;
						do {
							tmpDest5.Add(source.ReadInt32());
						}
						while(source.TryReadFieldHeader(tmpFieldNumber6));
					}
					tmpDest5 = tmpDest5;
					if(tmpDest5 != null) {
						obj.THLevels = tmpDest5;
					}
					continue;
				}
				// Same handling as field 1, storing into THAmounts.
				case 3: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					global::System.Collections.Generic.List<int> tmpDest6 = null;
					if(tmpDest6 == null) {
						tmpDest6 = new global::System.Collections.Generic.List<int>();
					}
					if(source.WireType == global::ProtoBuf.WireType.String) {
						global::ProtoBuf.SubItemToken tmpToken8  = global::ProtoBuf.ProtoReader.StartSubItem(source);
						while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
							tmpDest6.Add(source.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(tmpToken8, source);
					}
					else {
						int tmpFieldNumber8 = source.FieldNumber;
						do {
							tmpDest6.Add(source.ReadInt32());
						}
						while(source.TryReadFieldHeader(tmpFieldNumber8));
					}
					tmpDest6 = tmpDest6;
					if(tmpDest6 != null) {
						obj.THAmounts = tmpDest6;
					}
					continue;
				}
				case 4: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					int tmpVal8 = source.ReadInt32();
					global::Phoenix.ShoppingMode tmpDest8;
					// Only Single and Multiple are accepted. Any other number throws, and the default
					// assignment after the throw exists only to satisfy definite assignment.
					if(tmpVal8 == (int)global::Phoenix.ShoppingMode.Single) {
						tmpDest8 = global::Phoenix.ShoppingMode.Single;
					}
					else if(tmpVal8 == (int)global::Phoenix.ShoppingMode.Multiple) {
						tmpDest8 = global::Phoenix.ShoppingMode.Multiple;
					}
					else {
						source.ThrowEnumException(typeof(global::Phoenix.ShoppingMode), tmpVal8); tmpDest8 = default(global::Phoenix.ShoppingMode);
					}
					global::Phoenix.ShoppingMode tmpDest9 = tmpDest8;
					obj.ShoppingMode = tmpDest9;
					continue;
				}
				case 5: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					// The current path, if any, is handed to the nested Read so the sub-message
					// merges into it instead of replacing it. A null result leaves the property
					// untouched.
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpOrig = obj.ScaffoldPrefabPath;
					global::ProtoBuf.SubItemToken tmpToken12  = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpDest10 = Read(tmpOrig, source);
					global::ProtoBuf.ProtoReader.EndSubItem(tmpToken12, source);
					tmpDest10 = tmpDest10;
					if(tmpDest10 != null) {
						obj.ScaffoldPrefabPath = tmpDest10;
					}
					continue;
				}
				// Flag and stats values are cast straight from the wire integer, so bits or
				// numbers outside the declared members are kept as they are rather than rejected.
				case 6: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					global::Phoenix.BuildingEntityData.EditFlags tmpDest12 = (global::Phoenix.BuildingEntityData.EditFlags)source.ReadInt32();
					obj.EditModeFlags = tmpDest12;
					continue;
				}
				case 7: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					global::Phoenix.BuildingEntityData.StatsToDisplay tmpDest13 = (global::Phoenix.BuildingEntityData.StatsToDisplay)source.ReadInt32();
					obj.InfoPanelStats = tmpDest13;
					continue;
				}
				case 8: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					global::Phoenix.BuildingEntityData.StatsToDisplay tmpDest14 = (global::Phoenix.BuildingEntityData.StatsToDisplay)source.ReadInt32();
					obj.UpgradePanelStats = tmpDest14;
					continue;
				}
				case 9: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					bool tmpDest15 = source.ReadBoolean();
					obj.SplashDamage = tmpDest15;
					continue;
				}
				case 10: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					// A null string from the reader leaves TargetString as it was.
					string tmpDest16 = source.ReadString();
					if(tmpDest16 != null) {
						obj.TargetString = tmpDest16;
					}
					continue;
				}
				case 11: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					// The writer emits field 11 only for false, so data it produced always assigns
					// false here; a true value is accepted and assigned as well.
					bool tmpDest17 = source.ReadBoolean();
					obj.AccountedForVictory = tmpDest17;
					continue;
				}
				case 12: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					string tmpDest18 = source.ReadString();
					if(tmpDest18 != null) {
						obj.DisplayNameId = tmpDest18;
					}
					continue;
				}
				case 13: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					bool tmpDest19 = source.ReadBoolean();
					obj.IsContainer = tmpDest19;
					continue;
				}
				case 14: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					bool tmpDest20 = source.ReadBoolean();
					obj.HideableIfUnitAbove = tmpDest20;
					continue;
				}
				case 15: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					// Mirrors the writer: the five known members map back to themselves, and a
					// stored number outside them throws instead of being assigned.
					int tmpVal16 = source.ReadInt32();
					global::Phoenix.UnitEntityData.UnitType tmpDest16;
					if(tmpVal16 == (int)global::Phoenix.UnitEntityData.UnitType.None) {
						tmpDest16 = global::Phoenix.UnitEntityData.UnitType.None;
					}
					else if(tmpVal16 == (int)global::Phoenix.UnitEntityData.UnitType.Infantry) {
						tmpDest16 = global::Phoenix.UnitEntityData.UnitType.Infantry;
					}
					else if(tmpVal16 == (int)global::Phoenix.UnitEntityData.UnitType.Mounted) {
						tmpDest16 = global::Phoenix.UnitEntityData.UnitType.Mounted;
					}
					else if(tmpVal16 == (int)global::Phoenix.UnitEntityData.UnitType.Machines) {
						tmpDest16 = global::Phoenix.UnitEntityData.UnitType.Machines;
					}
					else if(tmpVal16 == (int)global::Phoenix.UnitEntityData.UnitType.Summons) {
						tmpDest16 = global::Phoenix.UnitEntityData.UnitType.Summons;
					}
					else {
						source.ThrowEnumException(typeof(global::Phoenix.UnitEntityData.UnitType), tmpVal16); tmpDest16 = default(global::Phoenix.UnitEntityData.UnitType);
					}
					global::Phoenix.UnitEntityData.UnitType tmpDest17 = tmpDest16;
					obj.UnitType = tmpDest17;
					continue;
				}
				case 16: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					// Elements are read one sub-message at a time, each starting from null so
					// every path is a new object. The do-while keeps collecting while the next
					// header is also field 16, and the finished list replaces the property, as
					// with the int lists.
					global::System.Collections.Generic.List<global::DalviVan.AssetPath<global::UnityEngine.GameObject>> tmpDest20 = null;
					if(tmpDest20 == null) {
						tmpDest20 = new global::System.Collections.Generic.List<global::DalviVan.AssetPath<global::UnityEngine.GameObject>>();
					}
					int tmpFieldNumber21 = source.FieldNumber;
					do {
						global::System.Collections.Generic.List<global::DalviVan.AssetPath<global::UnityEngine.GameObject>> tmpAdd20 = tmpDest20;
						global::ProtoBuf.SubItemToken tmpToken22  = global::ProtoBuf.ProtoReader.StartSubItem(source);
						global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpDest21 = Read((global::DalviVan.AssetPath<global::UnityEngine.GameObject>)null, source);
						global::ProtoBuf.ProtoReader.EndSubItem(tmpToken22, source);
						tmpAdd20.Add(tmpDest21);
					}
					while(source.TryReadFieldHeader(tmpFieldNumber21));
					tmpDest20 = tmpDest20;
					if(tmpDest20 != null) {
						obj.ContextButtonPrefabPaths = tmpDest20;
					}
					continue;
				}
				case 17: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					bool tmpDest23 = source.ReadBoolean();
					obj.ShowCanvasInEditMode = tmpDest23;
					continue;
				}
				case 18: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					bool tmpDest24 = source.ReadBoolean();
					obj.ShowCanvasInAttackMode = tmpDest24;
					continue;
				}
				case 19: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					global::Phoenix.BuildingEntityData.AvailableOnPlatforms tmpDest27 = (global::Phoenix.BuildingEntityData.AvailableOnPlatforms)source.ReadInt32();
					obj.SupportedPlatforms = tmpDest27;
					continue;
				}
				default: {
					// Unknown field numbers are skipped using their wire type, so data carrying
					// extra fields still loads. The object is created first, so even a message
					// made only of unknown fields returns an instance.
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
					source.SkipField();
					continue;
				}
			}
		}
		// Reached when the message had no fields at all, such as an all-default building written
		// as zero bytes. A fresh instance with constructor defaults is returned rather than null.
		if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.BuildingEntityData(), source); }
		return obj;
	}
	/// <summary>
	/// Writes a MobileObjectData. The data of a known subtype is nested first as a sub-message,
	/// then base fields 1 to 9 of the same object follow, each only when it differs from zero or
	/// null.
	/// </summary>
	private static void Write(global::Phoenix.MobileObjectData obj, global::ProtoBuf.ProtoWriter dest) {
		// The subtype tests run in order and the first match wins. The subtype's own fields go
		// inside field 1000 for BulletData or 1001 for LivingObjectData, so the reader learns the
		// concrete type before it sees any base field.
		if(obj is global::Phoenix.BulletData) {
			global::Phoenix.BulletData tmpVal22 = (global::Phoenix.BulletData)obj;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1000, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken22  = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(tmpVal22, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken22, dest);
		}
		else if(obj is global::Phoenix.LivingObjectData) {
			global::Phoenix.LivingObjectData tmpVal22 = (global::Phoenix.LivingObjectData)obj;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1001, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken24  = global::ProtoBuf.ProtoWriter.StartSubItem(null, dest);
			Write(tmpVal22, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken24, dest);
		}
		else if(obj.GetType() != typeof(global::Phoenix.MobileObjectData)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.MobileObjectData), obj.GetType()); }
		// Floats use Fixed32, four bytes each. Since -0f equals 0F, a negative zero is skipped and
		// reads back as zero, while NaN compares unequal to 0 and is written.
		if(obj.MovementSpeed != 0F) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
			float tmpVal26 = obj.MovementSpeed;
			global::ProtoBuf.ProtoWriter.WriteSingle(tmpVal26, dest);
		}
		if(obj.Radius != 0F) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
			float tmpVal27 = obj.Radius;
			global::ProtoBuf.ProtoWriter.WriteSingle(tmpVal27, dest);
		}
		// The collision flags and both masks are skipped when no bit is set and otherwise written
		// as their integer value.
		if(obj.CollisionFlags != (global::Phoenix.CollisionFlags)0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.CollisionFlags tmpVal28 = obj.CollisionFlags;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal28, dest);
		}
		if(obj.CollisionMask != (global::Phoenix.CollisionMasks)0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.CollisionMasks tmpVal29 = obj.CollisionMask;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal29, dest);
		}
		if(obj.RVOCollisionMask != (global::Phoenix.CollisionMasks)0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::Phoenix.CollisionMasks tmpVal30 = obj.RVOCollisionMask;
			global::ProtoBuf.ProtoWriter.WriteInt32((int)tmpVal30, dest);
		}
		if(obj.AStarHeuristicsRatio != 0F) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, dest);
			float tmpVal31 = obj.AStarHeuristicsRatio;
			global::ProtoBuf.ProtoWriter.WriteSingle(tmpVal31, dest);
		}
		// WriteInt32 sign-extends negative numbers, so a Buff of -1 takes ten varint bytes while 1
		// takes one.
		if(obj.Buff != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			int tmpVal32 = obj.Buff;
			global::ProtoBuf.ProtoWriter.WriteInt32(tmpVal32, dest);
		}
		// Effect paths use the same length-prefixed nesting as the scaffold path in the building
		// writer.
		if(obj.DestroyEffectPrefab != null) {
			global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpVal33 = obj.DestroyEffectPrefab;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken33  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpVal33, dest);
			Write(tmpVal33, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken33, dest);
		}
		if(obj.AttackedEffectPrefab != null) {
			global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpVal34 = obj.AttackedEffectPrefab;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken tmpToken34  = global::ProtoBuf.ProtoWriter.StartSubItem(tmpVal34, dest);
			Write(tmpVal34, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken34, dest);
		}
	}
	/// <summary>
	/// Reads a MobileObjectData or one of its subtypes. A subtype field can swap obj for a new
	/// instance, so the returned object may differ from the one passed in, and callers must use the
	/// return value.
	/// </summary>
	private static global::Phoenix.MobileObjectData Read(global::Phoenix.MobileObjectData obj, global::ProtoBuf.ProtoReader source) {
		int num;
		while((num = source.ReadFieldHeader()) > 0) {
			switch(num) {
				case 1: {
					// Base-field cases create a plain MobileObjectData only when nothing exists
					// yet. If a subtype field came first, obj is already the subtype and these
					// assignments land on it.
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					float tmpDest35 = source.ReadSingle();
					obj.MovementSpeed = tmpDest35;
					continue;
				}
				case 2: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					float tmpDest36 = source.ReadSingle();
					obj.Radius = tmpDest36;
					continue;
				}
				case 3: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					global::Phoenix.CollisionFlags tmpDest37 = (global::Phoenix.CollisionFlags)source.ReadInt32();
					obj.CollisionFlags = tmpDest37;
					continue;
				}
				case 4: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					global::Phoenix.CollisionMasks tmpDest38 = (global::Phoenix.CollisionMasks)source.ReadInt32();
					obj.CollisionMask = tmpDest38;
					continue;
				}
				case 5: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					global::Phoenix.CollisionMasks tmpDest39 = (global::Phoenix.CollisionMasks)source.ReadInt32();
					obj.RVOCollisionMask = tmpDest39;
					continue;
				}
				case 6: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					float tmpDest40 = source.ReadSingle();
					obj.AStarHeuristicsRatio = tmpDest40;
					continue;
				}
				case 7: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					int tmpDest41 = source.ReadInt32();
					obj.Buff = tmpDest41;
					continue;
				}
				case 8: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					// As with the scaffold path, the existing effect path is passed in so the
					// nested read merges into it, and a null result keeps the old value.
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpOrig41 = obj.DestroyEffectPrefab;
					global::ProtoBuf.SubItemToken tmpToken42  = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpDest42 = Read(tmpOrig41, source);
					global::ProtoBuf.ProtoReader.EndSubItem(tmpToken42, source);
					tmpDest42 = tmpDest42;
					if(tmpDest42 != null) {
						obj.DestroyEffectPrefab = tmpDest42;
					}
					continue;
				}
				case 9: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpOrig42 = obj.AttackedEffectPrefab;
					global::ProtoBuf.SubItemToken tmpToken44  = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> tmpDest43 = Read(tmpOrig42, source);
					global::ProtoBuf.ProtoReader.EndSubItem(tmpToken44, source);
					tmpDest43 = tmpDest43;
					if(tmpDest43 != null) {
						obj.AttackedEffectPrefab = tmpDest43;
					}
					continue;
				}
				case 1000: {
					// This branch runs when obj exists but is not a BulletData, as when base
					// fields came before field 1000 or the caller passed a base instance. A new
					// BulletData is then created, and Merge carries the data of obj into it. When
					// obj is null the cast yields null, and the nested Read creates the instance.
					if(obj != null && !(obj is global::Phoenix.BulletData)) {
						global::Phoenix.BulletData tmpNew44 = new global::Phoenix.BulletData();
						global::ProtoBuf.ProtoReader.NoteObject(tmpNew44, source);
						obj = (global::Phoenix.MobileObjectData)global::ProtoBuf.ProtoReader.Merge(source, obj, tmpNew44);
					}
					global::Phoenix.BulletData tmpDest44 = (global::Phoenix.BulletData)obj;
					global::ProtoBuf.SubItemToken tmpToken46  = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::Phoenix.BulletData tmpVal46 = Read(tmpDest44, source);
					global::ProtoBuf.ProtoReader.EndSubItem(tmpToken46, source);
					// The nested result becomes obj. Base fields that follow the sub-message,
					// where the writer always places them, are then set on the subtype instance.
					obj = tmpVal46;
					continue;
				}
				case 1001: {
					// The same replacement applies for LivingObjectData under field 1001.
					if(obj != null && !(obj is global::Phoenix.LivingObjectData)) {
						global::Phoenix.LivingObjectData tmpNew45 = new global::Phoenix.LivingObjectData();
						global::ProtoBuf.ProtoReader.NoteObject(tmpNew45, source);
						obj = (global::Phoenix.MobileObjectData)global::ProtoBuf.ProtoReader.Merge(source, obj, tmpNew45);
					}
					global::Phoenix.LivingObjectData tmpDest45 = (global::Phoenix.LivingObjectData)obj;
					global::ProtoBuf.SubItemToken tmpToken47  = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::Phoenix.LivingObjectData tmpVal47 = Read(tmpDest45, source);
					global::ProtoBuf.ProtoReader.EndSubItem(tmpToken47, source);
					obj = tmpVal47;
					continue;
				}
				default: {
					if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
					source.SkipField();
					continue;
				}
			}
		}
		// A message with no fields yields a new base MobileObjectData, not a subtype.
		if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Phoenix.MobileObjectData(), source); }
		return obj;
	}
}
