public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Writes each field only when it differs from its default (0, None, null, or true
	/// for IsEnabled), so a record with all defaults becomes an empty message. Field numbers 1 to
	/// 15 must stay in step with the cases in Read.
	/// </summary>
	private static void Write(global::Phoenix.UnitEntityData data, global::ProtoBuf.ProtoWriter writer) {
		// Only an exact UnitEntityData is accepted. An instance of any derived type goes to
		// ThrowUnexpectedSubtype instead of being written with just the fields listed here.
		if (data.GetType() != typeof(global::Phoenix.UnitEntityData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.UnitEntityData), data.GetType());
		}
		global::Phoenix.UnitEntityData.UnitType unitCategory = data.UnitCategory;
		// None is the default and is never written. The None case inside the switch keeps
		// the value table identical to the one in Read.
		if (unitCategory != global::Phoenix.UnitEntityData.UnitType.None) {
			// The header goes out before the switch, and each named member maps to a fixed literal
			// rather than its underlying enum value. Mounted is always written as 2, whatever
			// order the enum declares its members in. Read maps the same numbers back.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			switch (unitCategory) {
				case global::Phoenix.UnitEntityData.UnitType.None: {
					global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.UnitType.Infantry: {
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.UnitType.Mounted: {
					global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.UnitType.Machines: {
					global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.UnitType.Summons: {
					global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
					break;
				}
				// A value that matches no case here, such as one cast from an out-of-range
				// integer, is passed to ThrowEnumException instead of being encoded.
				default: {
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, unitCategory);
					break;
				}
			}
		}
		// A null list omits field 2 entirely, but a non-null empty list still writes a header and
		// a zero-length block. Read assigns Levels only when field 2 appears, so an empty list
		// reads back as an empty list and null leaves the property as constructed.
		global::System.Collections.Generic.List<int> levels = data.Levels;
		if (levels != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// The list is written packed. The header uses wire type String, and StartSubItem opens
			// a length-prefixed block. SetPackedField(2) makes the per-element WriteFieldHeader
			// calls inside the block emit no tag, so elements are bare varints. For [1, 2, 300]
			// the block holds 01 02 AC 02 with length 4.
			global::ProtoBuf.SubItemToken levelsToken = global::ProtoBuf.ProtoWriter.StartSubItem(levels, writer);
			global::ProtoBuf.ProtoWriter.SetPackedField(2, writer);
			foreach (int level in levels) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
			}
			// EndSubItem closes the block opened with this token and fills in its length prefix,
			// so it must pair with the StartSubItem above.
			global::ProtoBuf.ProtoWriter.EndSubItem(levelsToken, writer);
		}
		// Zero is omitted for this and the other plain int fields. After a round trip a 0
		// therefore becomes whatever a new UnitEntityData starts with. A negative value is written
		// by WriteInt32 as a sign-extended ten-byte varint.
		int menuOrderX = data.MenuOrderX;
		if (menuOrderX != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(menuOrderX, writer);
		}
		int menuOrderY = data.MenuOrderY;
		if (menuOrderY != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(menuOrderY, writer);
		}
		int minParentLevel = data.MinParentLevel;
		if (minParentLevel != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(minParentLevel, writer);
		}
		// WeakAgainst and StrongAgainst share one 0 to 6 table that must match Read's cases 6 and
		// 8. Resources, Bunkers and Towers exist only in this enum, not in UnitType.
		global::Phoenix.UnitEntityData.WeakStrongAgainstType weakAgainst = data.WeakAgainst;
		if (weakAgainst != global::Phoenix.UnitEntityData.WeakStrongAgainstType.None) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			switch (weakAgainst) {
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.None: {
					global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Infantry: {
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Mounted: {
					global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Machines: {
					global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Resources: {
					global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Bunkers: {
					global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Towers: {
					global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
					break;
				}
				default: {
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, weakAgainst);
					break;
				}
			}
		}
		// Only null is skipped for the two text ids, so an empty string is written as a
		// zero-length field. DisplayNameId and DescriptionId below skip empty strings as well, and
		// for those Read leaves the property untouched.
		string weakAgainstTextId = data.WeakAgainstTextID;
		if (weakAgainstTextId != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(weakAgainstTextId, writer);
		}
		global::Phoenix.UnitEntityData.WeakStrongAgainstType strongAgainst = data.StrongAgainst;
		if (strongAgainst != global::Phoenix.UnitEntityData.WeakStrongAgainstType.None) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			switch (strongAgainst) {
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.None: {
					global::ProtoBuf.ProtoWriter.WriteInt32(0, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Infantry: {
					global::ProtoBuf.ProtoWriter.WriteInt32(1, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Mounted: {
					global::ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Machines: {
					global::ProtoBuf.ProtoWriter.WriteInt32(3, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Resources: {
					global::ProtoBuf.ProtoWriter.WriteInt32(4, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Bunkers: {
					global::ProtoBuf.ProtoWriter.WriteInt32(5, writer);
					break;
				}
				case global::Phoenix.UnitEntityData.WeakStrongAgainstType.Towers: {
					global::ProtoBuf.ProtoWriter.WriteInt32(6, writer);
					break;
				}
				default: {
					global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, strongAgainst);
					break;
				}
			}
		}
		string strongAgainstTextId = data.StrongAgainstTextID;
		if (strongAgainstTextId != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(strongAgainstTextId, writer);
		}
		string displayNameId = data.DisplayNameId;
		if (displayNameId != null && displayNameId != "") {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(displayNameId, writer);
		}
		string descriptionId = data.DescriptionId;
		if (descriptionId != null && descriptionId != "") {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(descriptionId, writer);
		}
		// The test is inverted: field 12 is written only when IsEnabled is false. Read sets the
		// property only when field 12 is present, so a true value survives a round trip only if a
		// new UnitEntityData already has IsEnabled set to true.
		bool isEnabled = data.IsEnabled;
		if (!isEnabled) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isEnabled, writer);
		}
		// Unlike IsEnabled, this flag is written only when true, and false is left to the
		// constructed default.
		bool isRegainedInPvP = data.IsRegainedInPvP;
		if (isRegainedInPvP) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(isRegainedInPvP, writer);
		}
		// This uses the same packed layout as Levels, under field 14, and the same rule applies:
		// null omits the field while an empty list writes an empty block.
		global::System.Collections.Generic.List<int> campCapacities = data.CampCapacities;
		if (campCapacities != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken capacitiesToken = global::ProtoBuf.ProtoWriter.StartSubItem(campCapacities, writer);
			global::ProtoBuf.ProtoWriter.SetPackedField(14, writer);
			foreach (int capacity in campCapacities) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(capacity, writer);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(capacitiesToken, writer);
		}
		// Field 15 is the last number Read recognises. Adding a field here needs a new matching
		// case there, or Read will skip it.
		int maxLevel = data.MaxLevel;
		if (maxLevel != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(maxLevel, writer);
		}
	}

	/// <summary>
	/// Reads headers until ReadFieldHeader returns 0, which marks the end of the message or the
	/// enclosing sub-item. Fields may arrive in any order. A repeated scalar keeps its last value,
	/// and each occurrence of a list field replaces the whole list rather than appending. The
	/// caller's instance, when given, is filled in place.
	/// </summary>
	private static global::Phoenix.UnitEntityData Read(global::Phoenix.UnitEntityData data, global::ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			// The object is created only once a field actually arrives, and NoteObject registers
			// it with the reader straight away so later references can resolve to it.
			if (data == null) {
				global::Phoenix.UnitEntityData created = new global::Phoenix.UnitEntityData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				data = created;
			}
			switch (fieldNumber) {
				case 1: {
					// Case 0 is accepted here even though Write never emits None, so input from a
					// writer that sends an explicit 0 still reads as None.
					int rawValue = reader.ReadInt32();
					global::Phoenix.UnitEntityData.UnitType unitCategory;
					switch (rawValue) {
						case 0: unitCategory = global::Phoenix.UnitEntityData.UnitType.None; break;
						case 1: unitCategory = global::Phoenix.UnitEntityData.UnitType.Infantry; break;
						case 2: unitCategory = global::Phoenix.UnitEntityData.UnitType.Mounted; break;
						case 3: unitCategory = global::Phoenix.UnitEntityData.UnitType.Machines; break;
						case 4: unitCategory = global::Phoenix.UnitEntityData.UnitType.Summons; break;
						default: {
							// The assignment after ThrowEnumException only satisfies C#'s
							// definite-assignment rule for unitCategory. It does not run when the
							// call throws.
							reader.ThrowEnumException(typeof(global::Phoenix.UnitEntityData.UnitType), rawValue);
							unitCategory = default(global::Phoenix.UnitEntityData.UnitType);
							break;
						}
					}
					data.UnitCategory = unitCategory;
					break;
				}
				case 2: {
					global::System.Collections.Generic.List<int> levels = new global::System.Collections.Generic.List<int>();
					// Both encodings are accepted. Wire type String means a packed block read
					// until HasSubValue reports it exhausted. Otherwise each element arrived as
					// its own Variant field.
					if (reader.WireType == global::ProtoBuf.WireType.String) {
						global::ProtoBuf.SubItemToken levelsToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
							levels.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(levelsToken, reader);
					} else {
						// In the unpacked branch the first header is already consumed.
						// TryReadFieldHeader consumes the next header only if it carries this same
						// field number, so consecutive entries are gathered. For example, 10 05 10
						// 07 yields [5, 7]. A different field stops the loop without being
						// consumed.
						int knownFieldNumber = reader.FieldNumber;
						do {
							levels.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(knownFieldNumber));
					}
					// The freshly built list replaces any existing Levels, so a second field 2
					// later in the stream discards the values collected from the first.
					data.Levels = levels;
					break;
				}
				case 3: {
					data.MenuOrderX = reader.ReadInt32();
					break;
				}
				case 4: {
					data.MenuOrderY = reader.ReadInt32();
					break;
				}
				case 5: {
					data.MinParentLevel = reader.ReadInt32();
					break;
				}
				case 6: {
					// The same value table as Write's switch for WeakAgainst is used. Adding an
					// enum member requires editing the table in all four places: both Writes and
					// cases 6 and 8.
					int rawValue = reader.ReadInt32();
					global::Phoenix.UnitEntityData.WeakStrongAgainstType weakAgainst;
					switch (rawValue) {
						case 0: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.None; break;
						case 1: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Infantry; break;
						case 2: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Mounted; break;
						case 3: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Machines; break;
						case 4: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Resources; break;
						case 5: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Bunkers; break;
						case 6: weakAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Towers; break;
						default: {
							reader.ThrowEnumException(typeof(global::Phoenix.UnitEntityData.WeakStrongAgainstType), rawValue);
							weakAgainst = default(global::Phoenix.UnitEntityData.WeakStrongAgainstType);
							break;
						}
					}
					data.WeakAgainst = weakAgainst;
					break;
				}
				case 7: {
					// The property is assigned only for a non-null result, so a string already on
					// a passed-in instance is kept unless the stream supplies one.
					string weakAgainstTextId = reader.ReadString();
					if (weakAgainstTextId != null) {
						data.WeakAgainstTextID = weakAgainstTextId;
					}
					break;
				}
				case 8: {
					int rawValue = reader.ReadInt32();
					global::Phoenix.UnitEntityData.WeakStrongAgainstType strongAgainst;
					switch (rawValue) {
						case 0: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.None; break;
						case 1: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Infantry; break;
						case 2: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Mounted; break;
						case 3: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Machines; break;
						case 4: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Resources; break;
						case 5: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Bunkers; break;
						case 6: strongAgainst = global::Phoenix.UnitEntityData.WeakStrongAgainstType.Towers; break;
						default: {
							reader.ThrowEnumException(typeof(global::Phoenix.UnitEntityData.WeakStrongAgainstType), rawValue);
							strongAgainst = default(global::Phoenix.UnitEntityData.WeakStrongAgainstType);
							break;
						}
					}
					data.StrongAgainst = strongAgainst;
					break;
				}
				case 9: {
					string strongAgainstTextId = reader.ReadString();
					if (strongAgainstTextId != null) {
						data.StrongAgainstTextID = strongAgainstTextId;
					}
					break;
				}
				case 10: {
					string displayNameId = reader.ReadString();
					if (displayNameId != null) {
						data.DisplayNameId = displayNameId;
					}
					break;
				}
				case 11: {
					string descriptionId = reader.ReadString();
					if (descriptionId != null) {
						data.DescriptionId = descriptionId;
					}
					break;
				}
				case 12: {
					// The stored value replaces whatever the constructor set. Write sends this
					// field only when IsEnabled is false, so this normally reads false.
					data.IsEnabled = reader.ReadBoolean();
					break;
				}
				case 13: {
					data.IsRegainedInPvP = reader.ReadBoolean();
					break;
				}
				case 14: {
					global::System.Collections.Generic.List<int> campCapacities = new global::System.Collections.Generic.List<int>();
					if (reader.WireType == global::ProtoBuf.WireType.String) {
						global::ProtoBuf.SubItemToken capacitiesToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
							campCapacities.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(capacitiesToken, reader);
					} else {
						int knownFieldNumber = reader.FieldNumber;
						do {
							campCapacities.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(knownFieldNumber));
					}
					// As with Levels, each occurrence of field 14 replaces the list instead of
					// extending it.
					data.CampCapacities = campCapacities;
					break;
				}
				case 15: {
					data.MaxLevel = reader.ReadInt32();
					break;
				}
				// Unknown field numbers are skipped with their payload rather than rejected, so
				// data carrying extra fields still reads.
				default: {
					reader.SkipField();
					break;
				}
			}
		}
		// An empty message, such as a UnitEntityData with every default that Write turned into
		// zero bytes, never enters the loop body. A new instance is made here, so the method never
		// returns null.
		if (data == null) {
			global::Phoenix.UnitEntityData created = new global::Phoenix.UnitEntityData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			data = created;
		}
		return data;
	}


	/// <summary>
	/// Both ints are omitted when zero, so a record with XpRequired and Level both 0 becomes an
	/// empty message.
	/// </summary>
	private static void Write(global::Phoenix.PlayerProgressData data, global::ProtoBuf.ProtoWriter writer) {
		if (data.GetType() != typeof(global::Phoenix.PlayerProgressData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.PlayerProgressData), data.GetType());
		}
		int xpRequired = data.XpRequired;
		if (xpRequired != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(xpRequired, writer);
		}
		int level = data.Level;
		if (level != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
		}
	}

	/// <summary>
	/// The same lazy create-and-note pattern as the UnitEntityData reader, covering two int fields.
	/// Unknown fields are skipped.
	/// </summary>
	private static global::Phoenix.PlayerProgressData Read(global::Phoenix.PlayerProgressData data, global::ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (data == null) {
				global::Phoenix.PlayerProgressData created = new global::Phoenix.PlayerProgressData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				data = created;
			}
			switch (fieldNumber) {
				case 1: {
					data.XpRequired = reader.ReadInt32();
					break;
				}
				case 2: {
					data.Level = reader.ReadInt32();
					break;
				}
				default: {
					reader.SkipField();
					break;
				}
			}
		}
		if (data == null) {
			global::Phoenix.PlayerProgressData created = new global::Phoenix.PlayerProgressData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			data = created;
		}
		return data;
	}


	/// <summary>
	/// Price and Duration are omitted when zero. LocalizationId is omitted only when null, so an
	/// empty string is still written as field 2.
	/// </summary>
	private static void Write(global::Phoenix.ProtectionShopData data, global::ProtoBuf.ProtoWriter writer) {
		if (data.GetType() != typeof(global::Phoenix.ProtectionShopData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.ProtectionShopData), data.GetType());
		}
		int price = data.Price;
		if (price != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(price, writer);
		}
		string localizationId = data.LocalizationId;
		if (localizationId != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(localizationId, writer);
		}
		int duration = data.Duration;
		if (duration != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(duration, writer);
		}
	}

	/// <summary>
	/// Fields 1 to 3 mirror the Write above. A missing field leaves the property as constructed or
	/// as on the passed-in instance.
	/// </summary>
	private static global::Phoenix.ProtectionShopData Read(global::Phoenix.ProtectionShopData data, global::ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (data == null) {
				global::Phoenix.ProtectionShopData created = new global::Phoenix.ProtectionShopData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				data = created;
			}
			switch (fieldNumber) {
				case 1: {
					data.Price = reader.ReadInt32();
					break;
				}
				case 2: {
					string localizationId = reader.ReadString();
					if (localizationId != null) {
						data.LocalizationId = localizationId;
					}
					break;
				}
				case 3: {
					data.Duration = reader.ReadInt32();
					break;
				}
				default: {
					reader.SkipField();
					break;
				}
			}
		}
		if (data == null) {
			global::Phoenix.ProtectionShopData created = new global::Phoenix.ProtectionShopData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			data = created;
		}
		return data;
	}


	/// <summary>
	/// TitleId and Order follow the usual omit-default rule, and Stages is a packed int list under
	/// field 3. The two asset paths are nested messages, each wrapped in its own length-prefixed
	/// sub-item and encoded by the Write overload for AssetPath&lt;GameObject&gt;.
	/// </summary>
	private static void Write(global::Phoenix.PvPProgressData data, global::ProtoBuf.ProtoWriter writer) {
		if (data.GetType() != typeof(global::Phoenix.PvPProgressData)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.PvPProgressData), data.GetType());
		}
		string titleId = data.TitleId;
		if (titleId != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(titleId, writer);
		}
		int order = data.Order;
		if (order != 0) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(order, writer);
		}
		global::System.Collections.Generic.List<int> stages = data.Stages;
		if (stages != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken stagesToken = global::ProtoBuf.ProtoWriter.StartSubItem(stages, writer);
			global::ProtoBuf.ProtoWriter.SetPackedField(3, writer);
			foreach (int stage in stages) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(stage, writer);
			}
			global::ProtoBuf.ProtoWriter.EndSubItem(stagesToken, writer);
		}
		// Each asset path uses its own token. The inner Write must finish before EndSubItem so
		// that the length prefix covers exactly its bytes.
		global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = data.IconPath;
		if (iconPath != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken iconToken = global::ProtoBuf.ProtoWriter.StartSubItem(iconPath, writer);
			PhoenixLibSerializer.Write(iconPath, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(iconToken, writer);
		}
		global::DalviVan.AssetPath<global::UnityEngine.GameObject> bigIconPath = data.BigIconPath;
		if (bigIconPath != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken bigIconToken = global::ProtoBuf.ProtoWriter.StartSubItem(bigIconPath, writer);
			PhoenixLibSerializer.Write(bigIconPath, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(bigIconToken, writer);
		}
	}

	private static global::Phoenix.PvPProgressData Read(global::Phoenix.PvPProgressData data, global::ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			if (data == null) {
				global::Phoenix.PvPProgressData created = new global::Phoenix.PvPProgressData();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				data = created;
			}
			switch (fieldNumber) {
				case 1: {
					string titleId = reader.ReadString();
					if (titleId != null) {
						data.TitleId = titleId;
					}
					break;
				}
				case 2: {
					data.Order = reader.ReadInt32();
					break;
				}
				case 3: {
					// As with the other lists, a repeated field 3 replaces Stages with the values
					// of the last occurrence.
					global::System.Collections.Generic.List<int> stages = new global::System.Collections.Generic.List<int>();
					if (reader.WireType == global::ProtoBuf.WireType.String) {
						global::ProtoBuf.SubItemToken stagesToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
							stages.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(stagesToken, reader);
					} else {
						int knownFieldNumber = reader.FieldNumber;
						do {
							stages.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(knownFieldNumber));
					}
					data.Stages = stages;
					break;
				}
				case 4: {
					// The existing IconPath is handed to the nested Read so that a later field 4
					// merges into the object built from an earlier one, unlike the list fields,
					// which are replaced.
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> existingIcon = data.IconPath;
					global::ProtoBuf.SubItemToken iconToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = PhoenixLibSerializer.Read(existingIcon, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(iconToken, reader);
					// The result is stored only if non-null. A freshly created path replaces a
					// previously null property, and a merged one is assigned back onto itself.
					if (iconPath != null) {
						data.IconPath = iconPath;
					}
					break;
				}
				case 5: {
					// This mirrors case 4 for BigIconPath, and StartSubItem and EndSubItem must
					// stay paired around the nested Read.
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> existingBigIcon = data.BigIconPath;
					global::ProtoBuf.SubItemToken bigIconToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::DalviVan.AssetPath<global::UnityEngine.GameObject> bigIconPath = PhoenixLibSerializer.Read(existingBigIcon, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(bigIconToken, reader);
					if (bigIconPath != null) {
						data.BigIconPath = bigIconPath;
					}
					break;
				}
				default: {
					reader.SkipField();
					break;
				}
			}
		}
		// An empty message yields a new PvPProgressData with constructor defaults, and null is
		// never returned.
		if (data == null) {
			global::Phoenix.PvPProgressData created = new global::Phoenix.PvPProgressData();
			global::ProtoBuf.ProtoReader.NoteObject(created, reader);
			data = created;
		}
		return data;
	}
}
