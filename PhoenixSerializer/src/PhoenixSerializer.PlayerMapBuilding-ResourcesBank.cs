/*
 * Serializes several game data types to and from the protobuf wire format by hand, using
 * protobuf-net's ProtoReader and ProtoWriter. Each Read loops over field headers until the reader
 * returns 0, creating the target object only when it is first needed and registering it with the
 * reader, then assigning each known field and sending unknown fields to the object's extension
 * data. Each Write rejects subclasses, skips fields holding their default (0, -1, null or empty
 * string), then re-emits any stored extension data. Repeated number fields accept both packed and
 * unpacked encodings on read, and Replay nests its ReplayCommand entries as length-delimited
 * sub-messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using XInt = System.Int32;

public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills obj in place when one is passed in, so fields already set survive unless the stream
	/// carries them, or builds a new PlayerMapBuilding if obj is null; field 30 is decoded inline
	/// from wire values to BuildingAction rather than through the enum Read below.
	/// </summary>
	static Phoenix.PlayerMapBuilding Read(Phoenix.PlayerMapBuilding obj, ProtoReader reader) {
		// Starts at default(BuildingAction), the enum's zero value, and is overwritten each time
		// field 30 appears, so the last occurrence in the stream wins.
		Phoenix.PlayerMapBuilding.BuildingAction oneof_Action = default(Phoenix.PlayerMapBuilding.BuildingAction);
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the message or sub-message, which ends the loop;
		// the field numbers handled are not contiguous (1-5, 10, 30-32, 42).
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					// Each case repeats this lazy creation because any field may arrive first;
					// NoteObject registers the new instance with the reader before its fields are
					// assigned.
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt id = reader.ReadInt32();
					obj.ID = id;
					break;
				case 2:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt x = reader.ReadInt32();
					obj.X = x;
					break;
				case 3:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt y = reader.ReadInt32();
					obj.Y = y;
					break;
				case 4:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt uniqueId = reader.ReadInt32();
					obj.UniqueID = uniqueId;
					break;
				case 5:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt buildingLevel = reader.ReadInt32();
					obj.BuildingLevel = buildingLevel;
					break;
				case 10:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt unitEntityId = reader.ReadInt32();
					obj.UnitEntityID = unitEntityId;
					break;
				case 30:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt actionValue = reader.ReadInt32();
					// The wire values are 0 and the powers of two up to 128, so gaps such as 3 or
					// 5 are not members; for example 16 gives SWITCHING, while 3 goes to the
					// default branch and is reported as an enum error.
					switch (actionValue) {
						case 0:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.NONE;
							break;
						case 1:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE;
							break;
						case 2:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.PRODUCTION;
							break;
						case 4:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_TROOP;
							break;
						case 8:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.REFUEL;
							break;
						case 16:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.SWITCHING;
							break;
						case 32:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_SPELL;
							break;
						case 64:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.BUILDING;
							break;
						case 128:
							oneof_Action = Phoenix.PlayerMapBuilding.BuildingAction.REMOVING;
							break;
						default:
							// ThrowEnumException reports the unknown value with the enum type, so
							// no value outside the nine listed ones is assigned to obj.Action.
							reader.ThrowEnumException(typeof (Phoenix.PlayerMapBuilding.BuildingAction), actionValue);
							break;
					}
					Phoenix.PlayerMapBuilding.BuildingAction action = oneof_Action;
					obj.Action = action;
					break;
				case 31:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					System.Int64 actionTimeStamp = reader.ReadInt64();
					obj.ActionTimeStamp = actionTimeStamp;
					break;
				case 32:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					XInt actionParam = reader.ReadInt32();
					obj.ActionParam = actionParam;
					break;
				case 42:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					// An existing list on obj is reused, so merging into an object that already
					// has entries appends to them instead of replacing them.
					SecurityCheckList<XInt> bunkerWaveUnits = obj.BunkerWaveUnits;
					if (bunkerWaveUnits == null) {
						bunkerWaveUnits = new SecurityCheckList<XInt>();
					}
					// Repeated numbers may arrive unpacked (each value with its own field-42
					// header and varint wire type) or packed (one length-delimited String header
					// followed by the varints); both branches add the same values in stream order.
					if (reader.WireType != ProtoBuf.WireType.String) {
						// TryReadFieldHeader consumes the next header only when it carries this
						// same field number, so a run of unpacked entries is read in one pass; an
						// entry that appears later after another field re-enters case 42 and is
						// appended as well.
						int listField = reader.FieldNumber;
						do {
							bunkerWaveUnits.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(listField));
					}
					else {
						// StartSubItem bounds reading to the packed length prefix, so HasSubValue
						// turns false exactly at the end of the packed block and EndSubItem then
						// restores the outer message.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							bunkerWaveUnits.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token, reader);
					}
					break;
				default:
					// Unknown field numbers are kept in obj's extension data rather than dropped,
					// so a later Write can emit them again through AppendExtensionData.
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
					reader.AppendExtensionData(obj);
					break;
			}
		}
		// A message with no fields at all still yields a fresh instance, so this method never
		// returns null.
		if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerMapBuilding(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the enum as field 1 with varint wire type, mapping each member to the same numbers
	/// the readers accept, for example UPGRADE_TROOP to 4.
	/// </summary>
	static void Write(Phoenix.PlayerMapBuilding.BuildingAction value, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		switch (value) {
			case Phoenix.PlayerMapBuilding.BuildingAction.NONE:
				ProtoWriter.WriteInt32(0, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE:
				ProtoWriter.WriteInt32(1, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.PRODUCTION:
				ProtoWriter.WriteInt32(2, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_TROOP:
				ProtoWriter.WriteInt32(4, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.REFUEL:
				ProtoWriter.WriteInt32(8, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.SWITCHING:
				ProtoWriter.WriteInt32(16, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_SPELL:
				ProtoWriter.WriteInt32(32, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.BUILDING:
				ProtoWriter.WriteInt32(64, dest);
				break;
			case Phoenix.PlayerMapBuilding.BuildingAction.REMOVING:
				ProtoWriter.WriteInt32(128, dest);
				break;
			default:
				// Reached for any value that is not one of the nine named members, such as an
				// integer cast to the enum, and reported through the writer.
				ProtoWriter.ThrowEnumException(dest, value);
				break;
		}
	}
	/// <summary>
	/// The value argument is not used; the result comes only from the varint read here, with no
	/// field header consumed, and unknown wire values are reported as in the PlayerMapBuilding
	/// reader.
	/// </summary>
	static Phoenix.PlayerMapBuilding.BuildingAction Read(Phoenix.PlayerMapBuilding.BuildingAction value, ProtoReader source) {
		Phoenix.PlayerMapBuilding.BuildingAction result = default(Phoenix.PlayerMapBuilding.BuildingAction);
		int wireValue = source.ReadInt32();
		switch (wireValue) {
			case 0:
				result = Phoenix.PlayerMapBuilding.BuildingAction.NONE;
				break;
			case 1:
				result = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE;
				break;
			case 2:
				result = Phoenix.PlayerMapBuilding.BuildingAction.PRODUCTION;
				break;
			case 4:
				result = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_TROOP;
				break;
			case 8:
				result = Phoenix.PlayerMapBuilding.BuildingAction.REFUEL;
				break;
			case 16:
				result = Phoenix.PlayerMapBuilding.BuildingAction.SWITCHING;
				break;
			case 32:
				result = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_SPELL;
				break;
			case 64:
				result = Phoenix.PlayerMapBuilding.BuildingAction.BUILDING;
				break;
			case 128:
				result = Phoenix.PlayerMapBuilding.BuildingAction.REMOVING;
				break;
			default:
				source.ThrowEnumException(typeof (Phoenix.PlayerMapBuilding.BuildingAction), wireValue);
				break;
		}
		return result;
	}
	/// <summary>
	/// Rejects subclasses because only PlayerSpell's own fields are written; unlike the other
	/// writers here, ID is written even when it is 0.
	/// </summary>
	static void Write(Phoenix.PlayerSpell obj, ProtoWriter writer) {
		if (obj.GetType() != typeof (Phoenix.PlayerSpell)) {
			ThrowUnexpectedSubtype(typeof (Phoenix.PlayerSpell), obj.GetType());
		}
		XInt id = obj.ID;
		ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Same loop as the other readers: field 1 sets ID, anything else goes to extension data, and
	/// an empty message still produces an object.
	/// </summary>
	static Phoenix.PlayerSpell Read(Phoenix.PlayerSpell obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerSpell(), reader);
					XInt id = reader.ReadInt32();
					obj.ID = id;
					break;
				default:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerSpell(), reader);
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PlayerSpell(), reader);
		return obj;
	}
	/// <summary>
	/// Counters are omitted when 0, but PvPLastRewardSeen and League are omitted when -1, so a
	/// League of 0 is written while -1 leaves field 7 absent and the reader keeps whatever the
	/// object already holds.
	/// </summary>
	static void Write(Phoenix.PvPMode obj, ProtoWriter writer) {
		if (obj.GetType() != typeof (Phoenix.PvPMode)) {
			ThrowUnexpectedSubtype(typeof (Phoenix.PvPMode), obj.GetType());
		}
		XInt pvpPlayed = obj.PvPPlayed;
		if (pvpPlayed != 0) {
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(pvpPlayed, writer);
		}
		XInt pvpWon = obj.PvPWon;
		if (pvpWon != 0) {
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(pvpWon, writer);
		}
		XInt pvpLost = obj.PvPLost;
		if (pvpLost != 0) {
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(pvpLost, writer);
		}
		// Rewards are written unpacked, one field-4 header per element, by enumerating the list
		// through its List<ulong> view; a null or empty list writes nothing.
		SecurityCheckList<System.UInt64> rewardsCollected = obj.RewardsCollected;
		if (rewardsCollected != null) {
			foreach (System.UInt64 reward in (List<System.UInt64>)rewardsCollected) {
				ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoWriter.WriteUInt64(reward, writer);
			}
		}
		XInt pvpStarCount = obj.PvPStarCount;
		if (pvpStarCount != 0) {
			ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(pvpStarCount, writer);
		}
		XInt pvpLastRewardSeen = obj.PvPLastRewardSeen;
		if (pvpLastRewardSeen != -1) {
			ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(pvpLastRewardSeen, writer);
		}
		XInt league = obj.League;
		if (league != -1) {
			ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(league, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Fills or creates a PvPMode; an absent field 6 or 7 leaves the object's existing value
	/// untouched, which pairs with the writer skipping -1.
	/// </summary>
	static Phoenix.PvPMode Read(Phoenix.PvPMode obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					XInt pvpPlayed = reader.ReadInt32();
					obj.PvPPlayed = pvpPlayed;
					break;
				case 2:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					XInt pvpWon = reader.ReadInt32();
					obj.PvPWon = pvpWon;
					break;
				case 3:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					XInt pvpLost = reader.ReadInt32();
					obj.PvPLost = pvpLost;
					break;
				case 4:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					// As with the building's unit list, an existing list is appended to rather
					// than replaced when merging.
					SecurityCheckList<System.UInt64> rewardsCollected = obj.RewardsCollected;
					if (rewardsCollected == null) {
						rewardsCollected = new SecurityCheckList<System.UInt64>();
					}
					// Accepts both the unpacked form the writer above produces and a packed
					// length-delimited block of varints.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int listField = reader.FieldNumber;
						do {
							rewardsCollected.Add(reader.ReadUInt64());
						} while (reader.TryReadFieldHeader(listField));
					}
					else {
						SubItemToken token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							rewardsCollected.Add(reader.ReadUInt64());
						}
						ProtoReader.EndSubItem(token, reader);
					}
					break;
				case 5:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					XInt pvpStarCount = reader.ReadInt32();
					obj.PvPStarCount = pvpStarCount;
					break;
				case 6:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					XInt pvpLastRewardSeen = reader.ReadInt32();
					obj.PvPLastRewardSeen = pvpLastRewardSeen;
					break;
				case 7:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					XInt league = reader.ReadInt32();
					obj.League = league;
					break;
				default:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.PvPMode(), reader);
		return obj;
	}
	/// <summary>
	/// Field numbering starts at 2; zero timestamps, IDs and amounts are skipped, so an all-zero
	/// Queue serializes to its extension data only.
	/// </summary>
	static void Write(Phoenix.Queue obj, ProtoWriter writer) {
		if (obj.GetType() != typeof (Phoenix.Queue)) {
			ThrowUnexpectedSubtype(typeof (Phoenix.Queue), obj.GetType());
		}
		long prodTimestamp = obj.ProdTimestamp;
		if (prodTimestamp != 0L) {
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt64(prodTimestamp, writer);
		}
		XInt unitEntityId = obj.UnitEntityID;
		if (unitEntityId != 0) {
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(unitEntityId, writer);
		}
		XInt amount = obj.Amount;
		if (amount != 0) {
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(amount, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// No case handles field 1, so if a stream carries it the value falls to the default branch and
	/// is kept as extension data.
	/// </summary>
	static Phoenix.Queue Read(Phoenix.Queue obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 2:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Queue(), reader);
					System.Int64 prodTimestamp = reader.ReadInt64();
					obj.ProdTimestamp = prodTimestamp;
					break;
				case 3:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Queue(), reader);
					XInt unitEntityId = reader.ReadInt32();
					obj.UnitEntityID = unitEntityId;
					break;
				case 4:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Queue(), reader);
					XInt amount = reader.ReadInt32();
					obj.Amount = amount;
					break;
				default:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Queue(), reader);
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Queue(), reader);
		return obj;
	}
	/// <summary>
	/// The two byte arrays are written whenever they are non-null, including empty arrays, while
	/// the two name strings are skipped when null or empty; IDs, timestamp and guild level are
	/// skipped when 0.
	/// </summary>
	static void Write(Phoenix.Replay obj, ProtoWriter writer) {
		if (obj.GetType() != typeof (Phoenix.Replay)) {
			ThrowUnexpectedSubtype(typeof (Phoenix.Replay), obj.GetType());
		}
		byte[] attacker = obj.Attacker;
		if (attacker != null) {
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteBytes(attacker, writer);
		}
		byte[] defender = obj.Defender;
		if (defender != null) {
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteBytes(defender, writer);
		}
		SecurityCheckList<Phoenix.ReplayCommand> commands = obj.Commands;
		if (commands != null) {
			// Each command becomes its own field-3 length-delimited entry: StartSubItem reserves
			// the length, the ReplayCommand writer fills the body, and EndSubItem completes the
			// prefix.
			foreach (Phoenix.ReplayCommand command in (List<Phoenix.ReplayCommand>)commands) {
				ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(command, writer);
				Write(command, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		string attackerName = obj.AttackerName;
		if (attackerName != null && attackerName != "") {
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(attackerName, writer);
		}
		string defenderName = obj.DefenderName;
		if (defenderName != null && defenderName != "") {
			ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(defenderName, writer);
		}
		uint attackerId = obj.AttackerId;
		if (attackerId != 0u) {
			ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteUInt32(attackerId, writer);
		}
		uint defenderId = obj.DefenderId;
		if (defenderId != 0u) {
			ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteUInt32(defenderId, writer);
		}
		long timestamp = obj.Timestamp;
		if (timestamp != 0L) {
			ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt64(timestamp, writer);
		}
		uint attackerGuildLevel = obj.AttackerGuildLevel;
		if (attackerGuildLevel != 0u) {
			ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteUInt32(attackerGuildLevel, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Fills or creates a Replay; field 3 calls the ReplayCommand reader inside a sub-item for each
	/// entry.
	/// </summary>
	static Phoenix.Replay Read(Phoenix.Replay obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					// AppendBytes adds the incoming bytes to any array already on obj, so a
					// repeated field 1, or merging into an object that already holds bytes,
					// concatenates rather than overwrites.
					byte[] attacker = ProtoReader.AppendBytes(obj.Attacker, reader);
					if (attacker != null) {
						obj.Attacker = attacker;
					}
					break;
				case 2:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					byte[] defender = ProtoReader.AppendBytes(obj.Defender, reader);
					if (defender != null) {
						obj.Defender = defender;
					}
					break;
				case 3:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					SecurityCheckList<Phoenix.ReplayCommand> commands = obj.Commands;
					if (commands == null) {
						commands = new SecurityCheckList<Phoenix.ReplayCommand>();
					}
					// Commands are read only in the sub-message form; the loop keeps going while
					// the next header is also field 3.
					int listField = reader.FieldNumber;
					do {
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing null makes the nested reader create a fresh ReplayCommand for
						// every entry, so entries never share an instance.
						Phoenix.ReplayCommand command = Read((Phoenix.ReplayCommand)null, reader);
						ProtoReader.EndSubItem(token, reader);
						commands.Add(command);
					} while (reader.TryReadFieldHeader(listField));
					break;
				case 4:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					string attackerName = reader.ReadString();
					// The null checks keep an existing name in place if the reader yields no
					// string.
					if (attackerName != null) {
						obj.AttackerName = attackerName;
					}
					break;
				case 5:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					string defenderName = reader.ReadString();
					if (defenderName != null) {
						obj.DefenderName = defenderName;
					}
					break;
				case 6:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					uint attackerId = reader.ReadUInt32();
					obj.AttackerId = attackerId;
					break;
				case 7:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					uint defenderId = reader.ReadUInt32();
					obj.DefenderId = defenderId;
					break;
				case 8:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					System.Int64 timestamp = reader.ReadInt64();
					obj.Timestamp = timestamp;
					break;
				case 9:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					uint attackerGuildLevel = reader.ReadUInt32();
					obj.AttackerGuildLevel = attackerGuildLevel;
					break;
				default:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.Replay(), reader);
		return obj;
	}
	/// <summary>
	/// Frame uses -1 as its skipped default, so frame 0 is still written; the command text goes to
	/// field 10 and is skipped when null or empty.
	/// </summary>
	static void Write(Phoenix.ReplayCommand obj, ProtoWriter writer) {
		if (obj.GetType() != typeof (Phoenix.ReplayCommand)) {
			ThrowUnexpectedSubtype(typeof (Phoenix.ReplayCommand), obj.GetType());
		}
		XInt frame = obj.Frame;
		if (frame != -1) {
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(frame, writer);
		}
		System.String command = obj.Command;
		if (command != null && command != "") {
			ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(command, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Field 10 carries the command text, and any other field number, including unknown ones, is
	/// stored in extension data.
	/// </summary>
	static Phoenix.ReplayCommand Read(Phoenix.ReplayCommand obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.ReplayCommand(), reader);
					XInt frame = reader.ReadInt32();
					obj.Frame = frame;
					break;
				case 10:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.ReplayCommand(), reader);
					string command = reader.ReadString();
					if (command != null) {
						obj.Command = command;
					}
					break;
				default:
					if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.ReplayCommand(), reader);
					reader.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) ProtoReader.NoteObject(obj = new Phoenix.ReplayCommand(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the four soft currencies as fields 1-4 and the hard currency as field 50, each only
	/// when non-zero; for example a bank holding only 100 hard currency emits just the field-50
	/// header and the varint 100, followed by any extension data.
	/// </summary>
	static void Write(Phoenix.ResourcesBank obj, ProtoWriter writer) {
		if (obj.GetType() != typeof (Phoenix.ResourcesBank)) {
			ThrowUnexpectedSubtype(typeof (Phoenix.ResourcesBank), obj.GetType());
		}
		XInt softCurrency1 = obj.SoftCurrency1;
		if (softCurrency1 != 0) {
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(softCurrency1, writer);
		}
		XInt softCurrency2 = obj.SoftCurrency2;
		if (softCurrency2 != 0) {
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(softCurrency2, writer);
		}
		XInt softCurrency3 = obj.SoftCurrency3;
		if (softCurrency3 != 0) {
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(softCurrency3, writer);
		}
		XInt softCurrency4 = obj.SoftCurrency4;
		if (softCurrency4 != 0) {
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(softCurrency4, writer);
		}
		XInt hardCurrency = obj.HardCurrency;
		if (hardCurrency != 0) {
			ProtoWriter.WriteFieldHeader(50, ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(hardCurrency, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

}
