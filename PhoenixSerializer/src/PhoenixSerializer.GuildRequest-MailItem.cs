/*
 * Converts five message types (a guild request, a guild task, a league entry, a looted factory and
 * a mail reward blob) plus a mail item to and from the protocol-buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each type has a Write/Read pair that shares one
 * field-number map. Write emits fields in ascending number and then any retained unknown fields.
 * Read loops over incoming field headers and assigns each one to the matching property, so the two
 * methods must agree on numbers and wire types. Unknown numbers are kept as extension data, which
 * lets a message pass through a read and a write without losing fields this code does not model.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class PhoenixSerializer : TypeModel {
	/// <summary>
	/// Serializes a GuildRequest as fields 1 to 5. PlayerId is always emitted. The two strings are
	/// emitted only when non-null, and PvPBadges and CastleLevel only when non-zero, so the reader
	/// leaves those properties untouched when they are absent.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.GuildRequest ______instance, ProtoWriter ______ctx) {
		// Compares the runtime type by reference with the declared type, so only an exact
		// GuildRequest is written here; an instance of a derived class falls to the else branch
		// instead of losing its extra members silently.
		if (object.ReferenceEquals(typeof(Phoenix.NetProtocol.GuildRequest), ______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.GuildRequest))) {
			{
				// PlayerId has no default check: a value of 0 still costs a header and one varint
				// byte (two bytes in total) on the wire.
				uint ______local = ((Phoenix.NetProtocol.GuildRequest)______instance).PlayerId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local, ______ctx);
				string ______local1 = ((Phoenix.NetProtocol.GuildRequest)______instance).Message;
				// A null string is skipped entirely, while an empty string is written as a
				// zero-length field; after a round trip the reader therefore sees "" rather than
				// null only in the second case.
				if (______local1 != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, ______ctx);
					ProtoWriter.WriteString(______local1, ______ctx);
				}
				string ______local2 = ((Phoenix.NetProtocol.GuildRequest)______instance).Name;
				if (______local2 != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, ______ctx);
					ProtoWriter.WriteString(______local2, ______ctx);
				}
				uint ______local3 = ((Phoenix.NetProtocol.GuildRequest)______instance).PvPBadges;
				// Zero is treated as "not set" and omitted. With PvPBadges = 0, nothing is written
				// for field 4, and on reading the property keeps whatever the target instance
				// already held.
				if (______local3 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local3, ______ctx);
				}
				uint ______local4 = ((Phoenix.NetProtocol.GuildRequest)______instance).CastleLevel;
				if (______local4 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local4, ______ctx);
				}
				// Re-emits any unrecognized fields that an earlier Read stored on this instance,
				// after all known fields, which keeps unknown data intact across a round trip.
				ProtoWriter.AppendExtensionData((Phoenix.NetProtocol.GuildRequest)______instance, ______ctx);
			}
		} else {
			// Reached only when the instance's type is not exactly GuildRequest; the TypeModel
			// helper raises an error naming both the expected and the actual type.
			ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.GuildRequest), (______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.GuildRequest)));
		}
	}
	/// <summary>
	/// Deserializes fields into the given instance, or into a new one when null is passed, and
	/// returns it. Passing an existing instance merges: fields present in the stream overwrite
	/// properties, and absent fields leave them as they were.
	/// </summary>
	private static Phoenix.NetProtocol.GuildRequest Read(Phoenix.NetProtocol.GuildRequest ______instance, ProtoReader ______ctx) {
		int ______fieldNumber;
		// ReadFieldHeader returns 0 once the current message or stream ends, which stops the loop;
		// each case consumes exactly its field's payload before continuing.
		while ((______fieldNumber = ______ctx.ReadFieldHeader()) > 0) {
			switch (______fieldNumber) {
				case 1: {
					// The object is created lazily on the first field and registered with the
					// reader through NoteObject, so reference-tracked data elsewhere in the stream
					// can resolve back to this same object.
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildRequest();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// If field 1 appears more than once, each later value overwrites the earlier
					// one, so the last occurrence wins.
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildRequest)______instance).PlayerId = ______value;
					continue;
				}
				case 2: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildRequest();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					string ______value = ______ctx.ReadString();
					// A null result never replaces the existing Message, which keeps any value the
					// caller's instance already had.
					if (______value != null) {
						((Phoenix.NetProtocol.GuildRequest)______instance).Message = ______value;
					}
					continue;
				}
				case 3: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildRequest();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					string ______value = ______ctx.ReadString();
					if (______value != null) {
						((Phoenix.NetProtocol.GuildRequest)______instance).Name = ______value;
					}
					continue;
				}
				case 4: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildRequest();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildRequest)______instance).PvPBadges = ______value;
					continue;
				}
				case 5: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildRequest();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildRequest)______instance).CastleLevel = ______value;
					continue;
				}
				// Any field number not listed above is copied into the instance's extension data
				// rather than skipped, and Write's AppendExtensionData later puts it back on the
				// wire.
				default: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildRequest();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					______ctx.AppendExtensionData((Phoenix.NetProtocol.GuildRequest)______instance);
					continue;
				}
			}
		}
		// A message with no fields at all still produces a registered, default-constructed
		// instance rather than null.
		if (______instance == null) {
			______instance = new Phoenix.NetProtocol.GuildRequest();
			ProtoReader.NoteObject(______instance, ______ctx);
		}
		return ______instance;
	}

	/// <summary>
	/// Serializes a GuildTask as fields 1 to 5. Unlike GuildRequest, every field is written
	/// unconditionally, so a task with all zeros still takes five headers and five one-byte
	/// varints, which is ten bytes.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.GuildTask ______instance, ProtoWriter ______ctx) {
		if (object.ReferenceEquals(typeof(Phoenix.NetProtocol.GuildTask), ______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.GuildTask))) {
			{
				// Level, Type, Xp, CurrentValue and TargetValue are all unsigned varints; values
				// below 128 take one byte, and for example 300 takes two.
				uint ______local = ((Phoenix.NetProtocol.GuildTask)______instance).Level;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local, ______ctx);
				uint ______local1 = ((Phoenix.NetProtocol.GuildTask)______instance).Type;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local1, ______ctx);
				uint ______local2 = ((Phoenix.NetProtocol.GuildTask)______instance).Xp;
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local2, ______ctx);
				uint ______local3 = ((Phoenix.NetProtocol.GuildTask)______instance).CurrentValue;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local3, ______ctx);
				uint ______local4 = ((Phoenix.NetProtocol.GuildTask)______instance).TargetValue;
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local4, ______ctx);
				ProtoWriter.AppendExtensionData((Phoenix.NetProtocol.GuildTask)______instance, ______ctx);
			}
		} else {
			ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.GuildTask), (______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.GuildTask)));
		}
	}
	/// <summary>
	/// Reads the five GuildTask fields with the same lazy-create and merge rules as the
	/// GuildRequest reader, and sends unknown numbers to extension data.
	/// </summary>
	private static Phoenix.NetProtocol.GuildTask Read(Phoenix.NetProtocol.GuildTask ______instance, ProtoReader ______ctx) {
		int ______fieldNumber;
		while ((______fieldNumber = ______ctx.ReadFieldHeader()) > 0) {
			switch (______fieldNumber) {
				case 1: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildTask();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildTask)______instance).Level = ______value;
					continue;
				}
				case 2: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildTask();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// Type is carried as a plain uint rather than an enum, so no value check
					// happens here: any number from the stream is accepted as it is.
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildTask)______instance).Type = ______value;
					continue;
				}
				case 3: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildTask();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildTask)______instance).Xp = ______value;
					continue;
				}
				case 4: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildTask();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildTask)______instance).CurrentValue = ______value;
					continue;
				}
				case 5: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildTask();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.GuildTask)______instance).TargetValue = ______value;
					continue;
				}
				// Unrecognized field numbers are preserved on the instance, so a newer sender's
				// extra fields survive a read followed by a write.
				default: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.GuildTask();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					______ctx.AppendExtensionData((Phoenix.NetProtocol.GuildTask)______instance);
					continue;
				}
			}
		}
		if (______instance == null) {
			______instance = new Phoenix.NetProtocol.GuildTask();
			ProtoReader.NoteObject(______instance, ______ctx);
		}
		return ______instance;
	}

	/// <summary>
	/// Serializes a LeagueEntry as fields 1 to 4. PlayerName is omitted when null; PlayerId,
	/// LeaguePoints and Victories are always written, including zeros.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.LeagueEntry ______instance, ProtoWriter ______ctx) {
		if (object.ReferenceEquals(typeof(Phoenix.NetProtocol.LeagueEntry), ______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.LeagueEntry))) {
			{
				uint ______local = ((Phoenix.NetProtocol.LeagueEntry)______instance).PlayerId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local, ______ctx);
				// Of the LeagueEntry fields, only this string field is optional on the wire; the
				// three numeric fields appear in every encoded entry.
				string ______local1 = ((Phoenix.NetProtocol.LeagueEntry)______instance).PlayerName;
				if (______local1 != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, ______ctx);
					ProtoWriter.WriteString(______local1, ______ctx);
				}
				uint ______local2 = ((Phoenix.NetProtocol.LeagueEntry)______instance).LeaguePoints;
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local2, ______ctx);
				uint ______local3 = ((Phoenix.NetProtocol.LeagueEntry)______instance).Victories;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local3, ______ctx);
				ProtoWriter.AppendExtensionData((Phoenix.NetProtocol.LeagueEntry)______instance, ______ctx);
			}
		} else {
			ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.LeagueEntry), (______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.LeagueEntry)));
		}
	}
	/// <summary>
	/// Reads up to four LeagueEntry fields; fields that are absent keep their constructor or
	/// caller-supplied values.
	/// </summary>
	private static Phoenix.NetProtocol.LeagueEntry Read(Phoenix.NetProtocol.LeagueEntry ______instance, ProtoReader ______ctx) {
		int ______fieldNumber;
		while ((______fieldNumber = ______ctx.ReadFieldHeader()) > 0) {
			switch (______fieldNumber) {
				case 1: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LeagueEntry();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.LeagueEntry)______instance).PlayerId = ______value;
					continue;
				}
				case 2: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LeagueEntry();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// ReadString consumes the length-prefixed UTF-8 payload; the assignment is
					// skipped on null so an existing PlayerName is not cleared.
					string ______value = ______ctx.ReadString();
					if (______value != null) {
						((Phoenix.NetProtocol.LeagueEntry)______instance).PlayerName = ______value;
					}
					continue;
				}
				case 3: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LeagueEntry();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.LeagueEntry)______instance).LeaguePoints = ______value;
					continue;
				}
				case 4: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LeagueEntry();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.LeagueEntry)______instance).Victories = ______value;
					continue;
				}
				// Any other field number goes into extension data, which keeps forward-compatible
				// fields for re-serialization.
				default: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LeagueEntry();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					______ctx.AppendExtensionData((Phoenix.NetProtocol.LeagueEntry)______instance);
					continue;
				}
			}
		}
		if (______instance == null) {
			______instance = new Phoenix.NetProtocol.LeagueEntry();
			ProtoReader.NoteObject(______instance, ______ctx);
		}
		return ______instance;
	}

	/// <summary>
	/// Serializes a LootedFactory as a signed int32 identifier (field 1) and a signed int64
	/// timestamp (field 2), both always written.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.LootedFactory ______instance, ProtoWriter ______ctx) {
		if (object.ReferenceEquals(typeof(Phoenix.NetProtocol.LootedFactory), ______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.LootedFactory))) {
			{
				// WriteInt32 uses a plain varint, not zigzag, so a negative UniqueId such as -1 is
				// sign-extended and takes ten bytes on the wire, while 5 takes one.
				int ______local = ((Phoenix.NetProtocol.LootedFactory)______instance).UniqueId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, ______ctx);
				ProtoWriter.WriteInt32(______local, ______ctx);
				// The 64-bit value is written as a varint, so its size grows with magnitude: 0
				// takes one byte and large values take up to ten.
				long ______local1 = ((Phoenix.NetProtocol.LootedFactory)______instance).UpdatedTimestamp;
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, ______ctx);
				ProtoWriter.WriteInt64(______local1, ______ctx);
				ProtoWriter.AppendExtensionData((Phoenix.NetProtocol.LootedFactory)______instance, ______ctx);
			}
		} else {
			ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.LootedFactory), (______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.LootedFactory)));
		}
	}
	/// <summary>
	/// Reads field 1 as int32 and field 2 as int64, matching the Write method's wire types; a
	/// mismatch in either method would misread the payload.
	/// </summary>
	private static Phoenix.NetProtocol.LootedFactory Read(Phoenix.NetProtocol.LootedFactory ______instance, ProtoReader ______ctx) {
		int ______fieldNumber;
		while ((______fieldNumber = ______ctx.ReadFieldHeader()) > 0) {
			switch (______fieldNumber) {
				case 1: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LootedFactory();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// ReadInt32 undoes the sign extension applied on write, so -1 written as ten
					// bytes reads back as -1.
					int ______value = ______ctx.ReadInt32();
					((Phoenix.NetProtocol.LootedFactory)______instance).UniqueId = ______value;
					continue;
				}
				case 2: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LootedFactory();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					long ______value = ______ctx.ReadInt64();
					((Phoenix.NetProtocol.LootedFactory)______instance).UpdatedTimestamp = ______value;
					continue;
				}
				// Unknown fields are stored as extension data, as with the other readers.
				default: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.LootedFactory();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					______ctx.AppendExtensionData((Phoenix.NetProtocol.LootedFactory)______instance);
					continue;
				}
			}
		}
		if (______instance == null) {
			______instance = new Phoenix.NetProtocol.LootedFactory();
			ProtoReader.NoteObject(______instance, ______ctx);
		}
		return ______instance;
	}

	/// <summary>
	/// Serializes a MailBlob as ten optional uint fields numbered 1 to 10. Each is written only
	/// when non-zero, so a blob with only Gems = 5 encodes as just field 3 (two bytes), and an
	/// all-zero blob encodes to no known fields at all.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.MailBlob ______instance, ProtoWriter ______ctx) {
		if (object.ReferenceEquals(typeof(Phoenix.NetProtocol.MailBlob), ______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.MailBlob))) {
			{
				// Every field in this blob uses the same rule: omit when zero, which makes
				// "absent" and "0" the same thing to a reader that starts from a fresh instance.
				uint ______local = ((Phoenix.NetProtocol.MailBlob)______instance).Gold;
				if (______local != (default(uint))) {
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local, ______ctx);
				}
				uint ______local1 = ((Phoenix.NetProtocol.MailBlob)______instance).Elixir;
				if (______local1 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local1, ______ctx);
				}
				uint ______local2 = ((Phoenix.NetProtocol.MailBlob)______instance).Gems;
				if (______local2 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local2, ______ctx);
				}
				uint ______local3 = ((Phoenix.NetProtocol.MailBlob)______instance).RuneId;
				if (______local3 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local3, ______ctx);
				}
				uint ______local4 = ((Phoenix.NetProtocol.MailBlob)______instance).SilverKey;
				if (______local4 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local4, ______ctx);
				}
				uint ______local5 = ((Phoenix.NetProtocol.MailBlob)______instance).GoldKey;
				if (______local5 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(6, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local5, ______ctx);
				}
				uint ______local6 = ((Phoenix.NetProtocol.MailBlob)______instance).RuneDust;
				if (______local6 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local6, ______ctx);
				}
				uint ______local7 = ((Phoenix.NetProtocol.MailBlob)______instance).ChestId;
				if (______local7 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local7, ______ctx);
				}
				uint ______local8 = ((Phoenix.NetProtocol.MailBlob)______instance).LeagueType;
				if (______local8 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(9, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local8, ______ctx);
				}
				uint ______local9 = ((Phoenix.NetProtocol.MailBlob)______instance).SummonerDust;
				if (______local9 != (default(uint))) {
					ProtoWriter.WriteFieldHeader(10, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt32(______local9, ______ctx);
				}
				// Known fields are emitted in ascending order 1 to 10, with retained unknown
				// fields appended after them.
				ProtoWriter.AppendExtensionData((Phoenix.NetProtocol.MailBlob)______instance, ______ctx);
			}
		} else {
			ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.MailBlob), (______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.MailBlob)));
		}
	}
	/// <summary>
	/// Reads the ten MailBlob fields. Because Write omits zeros, an empty or short payload is
	/// normal, and missing amounts stay at the instance's existing values.
	/// </summary>
	private static Phoenix.NetProtocol.MailBlob Read(Phoenix.NetProtocol.MailBlob ______instance, ProtoReader ______ctx) {
		int ______fieldNumber;
		while ((______fieldNumber = ______ctx.ReadFieldHeader()) > 0) {
			switch (______fieldNumber) {
				case 1: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// Each case reads one unsigned varint and assigns it directly; any field
					// number from 1 to 10 may arrive in any order or be repeated, and the last
					// value wins.
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).Gold = ______value;
					continue;
				}
				case 2: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).Elixir = ______value;
					continue;
				}
				case 3: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).Gems = ______value;
					continue;
				}
				case 4: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).RuneId = ______value;
					continue;
				}
				case 5: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).SilverKey = ______value;
					continue;
				}
				case 6: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).GoldKey = ______value;
					continue;
				}
				case 7: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).RuneDust = ______value;
					continue;
				}
				case 8: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).ChestId = ______value;
					continue;
				}
				case 9: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).LeagueType = ______value;
					continue;
				}
				case 10: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailBlob)______instance).SummonerDust = ______value;
					continue;
				}
				// Field numbers above 10, or any number not handled above, are preserved as
				// extension data.
				default: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailBlob();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					______ctx.AppendExtensionData((Phoenix.NetProtocol.MailBlob)______instance);
					continue;
				}
			}
		}
		// An empty blob payload still yields a non-null MailBlob, so callers need not check for
		// null after a successful read.
		if (______instance == null) {
			______instance = new Phoenix.NetProtocol.MailBlob();
			ProtoReader.NoteObject(______instance, ______ctx);
		}
		return ______instance;
	}

	/// <summary>
	/// Serializes a MailItem as fields 1 to 8. The id, type, sender, create time and read flag are
	/// always written. The title and the byte payload are skipped when null, and field 8 is skipped
	/// when zero. The mail type enum is translated to fixed wire numbers instead of being cast.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.MailItem ______instance, ProtoWriter ______ctx) {
		if (object.ReferenceEquals(typeof(Phoenix.NetProtocol.MailItem), ______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.MailItem))) {
			{
				// MailId is a 64-bit unsigned varint and is always written, taking between one and
				// ten bytes.
				ulong ______local = ((Phoenix.NetProtocol.MailItem)______instance).MailId;
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt64(______local, ______ctx);
				string ______local1 = ((Phoenix.NetProtocol.MailItem)______instance).MailTitle;
				if (______local1 != null) {
					ProtoWriter.WriteFieldHeader(2, WireType.String, ______ctx);
					ProtoWriter.WriteString(______local1, ______ctx);
				}
				// The field header is emitted before the enum value is checked, so an unmapped
				// value raises an error after the header has already been written.
				Phoenix.NetProtocol.EMailType ______local2 = ((Phoenix.NetProtocol.MailItem)______instance).MailType;
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, ______ctx);
				switch (______local2) {
					// Each enum member is mapped by name to a fixed wire number (0 to 3), so the
					// wire format does not depend on the members' numeric values in C#; the switch
					// on the Read side must use the same numbers.
					case Phoenix.NetProtocol.EMailType.eLeagueReward: {
						ProtoWriter.WriteInt32(0, ______ctx);
						break;
					}
					case Phoenix.NetProtocol.EMailType.eSocialReward: {
						ProtoWriter.WriteInt32(1, ______ctx);
						break;
					}
					case Phoenix.NetProtocol.EMailType.eFreeGift: {
						ProtoWriter.WriteInt32(2, ______ctx);
						break;
					}
					case Phoenix.NetProtocol.EMailType.eGuildChestReward: {
						ProtoWriter.WriteInt32(3, ______ctx);
						break;
					}
					default: {
						// An EMailType value outside the four listed members cannot be encoded,
						// and the library helper reports it as an enum error.
						ProtoWriter.ThrowEnumException(______ctx, ______local2);
						break;
					}
				}
				uint ______local3 = ((Phoenix.NetProtocol.MailItem)______instance).SenderId;
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local3, ______ctx);
				uint ______local4 = ((Phoenix.NetProtocol.MailItem)______instance).CreateTime;
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, ______ctx);
				ProtoWriter.WriteUInt32(______local4, ______ctx);
				// The read flag is always written, including false, as a one-byte varint holding 0
				// or 1.
				bool ______local5 = ((Phoenix.NetProtocol.MailItem)______instance).WasRead;
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, ______ctx);
				ProtoWriter.WriteBoolean(______local5, ______ctx);
				byte[] ______local6 = ((Phoenix.NetProtocol.MailItem)______instance).MailData;
				// Only a null array is skipped. An empty array is still written as a zero-length
				// field 7, which the reader treats as present.
				if (______local6 != null) {
					ProtoWriter.WriteFieldHeader(7, WireType.String, ______ctx);
					ProtoWriter.WriteBytes(______local6, ______ctx);
				}
				ulong ______local7 = ((Phoenix.NetProtocol.MailItem)______instance).FacebookSenderId;
				// Zero means "no sender id in field 8" and is omitted; the reader then leaves the
				// property at its existing value.
				if (______local7 != (default(ulong))) {
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, ______ctx);
					ProtoWriter.WriteUInt64(______local7, ______ctx);
				}
				// Appends unknown fields retained from a previous read, after field 8.
				ProtoWriter.AppendExtensionData((Phoenix.NetProtocol.MailItem)______instance, ______ctx);
			}
		} else {
			ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.MailItem), (______instance != null ? ______instance.GetType() : typeof(Phoenix.NetProtocol.MailItem)));
		}
	}
	/// <summary>
	/// Reads a MailItem, translating field 3 back through the same 0-to-3 enum mapping that Write
	/// uses and accumulating field 7's bytes onto any existing MailData.
	/// </summary>
	private static Phoenix.NetProtocol.MailItem Read(Phoenix.NetProtocol.MailItem ______instance, ProtoReader ______ctx) {
		// The enum temporary is declared once outside the loop and reassigned every time field 3
		// appears; valid values always overwrite it before it is copied to MailType.
		Phoenix.NetProtocol.EMailType ______tmpEnum = default(Phoenix.NetProtocol.EMailType);
		int ______fieldNumber;
		while ((______fieldNumber = ______ctx.ReadFieldHeader()) > 0) {
			switch (______fieldNumber) {
				case 1: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					ulong ______value = ______ctx.ReadUInt64();
					((Phoenix.NetProtocol.MailItem)______instance).MailId = ______value;
					continue;
				}
				case 2: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					string ______value = ______ctx.ReadString();
					if (______value != null) {
						((Phoenix.NetProtocol.MailItem)______instance).MailTitle = ______value;
					}
					continue;
				}
				case 3: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// Field 3 arrives as an int32 varint and is mapped by explicit cases rather
					// than cast, so only the values 0 to 3 are accepted.
					int num = ______ctx.ReadInt32();
					switch (num) {
						case 0: {
							______tmpEnum = Phoenix.NetProtocol.EMailType.eLeagueReward;
							break;
						}
						case 1: {
							______tmpEnum = Phoenix.NetProtocol.EMailType.eSocialReward;
							break;
						}
						case 2: {
							______tmpEnum = Phoenix.NetProtocol.EMailType.eFreeGift;
							break;
						}
						case 3: {
							______tmpEnum = Phoenix.NetProtocol.EMailType.eGuildChestReward;
							break;
						}
						// Any other wire value, such as 4 or -1, raises an enum error from the
						// reader before MailType is assigned, so the instance keeps its earlier
						// type.
						default: {
							______ctx.ThrowEnumException(typeof(Phoenix.NetProtocol.EMailType), num);
							break;
						}
					}
					Phoenix.NetProtocol.EMailType ______value = ______tmpEnum;
					((Phoenix.NetProtocol.MailItem)______instance).MailType = ______value;
					continue;
				}
				case 4: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailItem)______instance).SenderId = ______value;
					continue;
				}
				case 5: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					uint ______value = ______ctx.ReadUInt32();
					((Phoenix.NetProtocol.MailItem)______instance).CreateTime = ______value;
					continue;
				}
				case 6: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// ReadBoolean turns the varint into a bool; Write only ever produces 0 or 1
					// here.
					bool ______value = ______ctx.ReadBoolean();
					((Phoenix.NetProtocol.MailItem)______instance).WasRead = ______value;
					continue;
				}
				case 7: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// AppendBytes reads the length-delimited block and appends it to the current
					// MailData when that is non-null. A stream carrying field 7 twice, with 3
					// bytes and then 2 bytes, ends with a 5-byte array, and reading into an
					// instance that already has data extends that data.
					byte[] ______value = ProtoReader.AppendBytes(((Phoenix.NetProtocol.MailItem)______instance).MailData, ______ctx);
					if (______value != null) {
						((Phoenix.NetProtocol.MailItem)______instance).MailData = ______value;
					}
					continue;
				}
				case 8: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					// Field 8 is read as an unsigned 64-bit varint; when it is absent, the
					// property is not touched.
					ulong ______value = ______ctx.ReadUInt64();
					((Phoenix.NetProtocol.MailItem)______instance).FacebookSenderId = ______value;
					continue;
				}
				// Unrecognized field numbers are kept as extension data for re-emission by Write.
				default: {
					if (______instance == null) {
						______instance = new Phoenix.NetProtocol.MailItem();
						ProtoReader.NoteObject(______instance, ______ctx);
					}
					______ctx.AppendExtensionData((Phoenix.NetProtocol.MailItem)______instance);
					continue;
				}
			}
		}
		// A zero-field payload produces a fresh registered MailItem, with MailType at its default
		// and no MailData.
		if (______instance == null) {
			______instance = new Phoenix.NetProtocol.MailItem();
			ProtoReader.NoteObject(______instance, ______ctx);
		}
		return ______instance;
	}

}
