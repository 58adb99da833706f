/*
 * Converts the admin tool's player and guild lookup messages to and from the protobuf wire format
 * by hand, as static Read and Write overloads on the shared TypeModel subclass. Each Read walks
 * field headers until the reader reports the end of the current message or sub-item. It creates
 * the target object lazily on the first field, or at the end if none arrived, and keeps unknown
 * fields as extension data. Each Write checks for the exact type, emits only non-default values in
 * ascending field-number order, and then replays any stored extension data. Nested records and
 * guild members travel as length-delimited sub-items, with the outer Read and Write calling the
 * matching overloads for each element.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Phoenix.NetProtocol;

public sealed partial class PhoenixSerializer : TypeModel
{
	/// <summary>
	/// Fills PlayerID from field 1. obj may be null, in which case the instance is created here,
	/// and any other field number is kept as extension data on the object.
	/// </summary>
	private static CAdminTool_FindPlayerById Read(CAdminTool_FindPlayerById obj, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 when the message or the current sub-item ends, which stops the
		// loop. If field 1 appears twice, the second value overwrites the first, so the last one
		// wins.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				// The object is built only once a field arrives, so a caller-supplied instance is
				// filled in place. NoteObject registers the new instance with the reader before
				// any property is set.
				if (obj == null)
				{
					CAdminTool_FindPlayerById generated = new CAdminTool_FindPlayerById();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				// Field 1 is a varint. For example, bytes 08 AC 02 give header 8 (field 1, wire
				// type 0) and value 300, because 0x2C + (0x02 << 7) = 44 + 256.
				uint playerId = reader.ReadUInt32();
				obj.PlayerID = playerId;
				break;
			default:
				if (obj == null)
				{
					CAdminTool_FindPlayerById generated = new CAdminTool_FindPlayerById();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				// Unknown field numbers are not dropped. AppendExtensionData stores the raw field
				// on obj so that a later Write can replay it.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// An empty message reaches here with obj still null, and creating the object now means
		// Read never returns null.
		if (obj == null)
		{
			CAdminTool_FindPlayerById generated = new CAdminTool_FindPlayerById();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	/// <summary>
	/// Same shape as the ID lookup, except that field 1 is a length-delimited string.
	/// </summary>
	private static CAdminTool_FindPlayerByName Read(CAdminTool_FindPlayerByName obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_FindPlayerByName generated = new CAdminTool_FindPlayerByName();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				string playerName = reader.ReadString();
				// A null result leaves PlayerName untouched instead of overwriting it with null.
				if (playerName != null) {
					obj.PlayerName = playerName;
				}
				break;
			default:
				if (obj == null)
				{
					CAdminTool_FindPlayerByName generated = new CAdminTool_FindPlayerByName();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_FindPlayerByName generated = new CAdminTool_FindPlayerByName();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	private static void Write(CAdminTool_FindPlayerByName obj, ProtoWriter writer)
	{
		// obj must be non-null because GetType is called on it. A derived type is rejected through
		// ThrowUnexpectedSubtype because this method writes only this exact type's fields.
		if (((object)obj).GetType() != typeof(CAdminTool_FindPlayerByName))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_FindPlayerByName), ((object)obj).GetType());
		}
		string playerName = obj.PlayerName;
		// Null and empty names both write nothing, so reading the bytes back never reaches field
		// 1. For example, "ab" encodes as 0A 02 61 62: header (1 << 3) | 2 = 10, then the length,
		// then the bytes.
		if (playerName != null && playerName != "") {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(playerName, writer);
		}
		// Extension data captured by Read goes after the known fields, so unknown fields survive a
		// read-then-write round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Field 1 is a repeated record, and each occurrence becomes one FindPlayerRecord appended to
	/// the list taken from Result.
	/// </summary>
	private static CAdminTool_FindPlayerResult Read(CAdminTool_FindPlayerResult obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult generated = new CAdminTool_FindPlayerResult();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				List<CAdminTool_FindPlayerResult.FindPlayerRecord> list = ((CAdminTool_FindPlayerResult)obj).Result;
				if (list == null) {
					list = new List<CAdminTool_FindPlayerResult.FindPlayerRecord>();
				}
				// FieldNumber is saved so the do/while can consume back-to-back entries of the
				// same field without going back to the outer switch. TryReadFieldHeader advances
				// only when the next header carries that number; otherwise it leaves the header
				// for the outer loop. A later, non-adjacent field 1 enters this case again.
				int fieldNumber = reader.FieldNumber;
				do
				{
					// Each record is length-delimited. StartSubItem limits the reader to that
					// length so the nested Read stops at the record's end, and EndSubItem restores
					// the outer limit, so the two calls must stay paired.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes the nested Read create a new record for every entry
					// instead of merging into an existing one.
					CAdminTool_FindPlayerResult.FindPlayerRecord record = Read((CAdminTool_FindPlayerResult.FindPlayerRecord)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(record);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			default:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult generated = new CAdminTool_FindPlayerResult();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_FindPlayerResult generated = new CAdminTool_FindPlayerResult();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	private static void Write(CAdminTool_FindPlayerResult obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CAdminTool_FindPlayerResult)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_FindPlayerResult), ((object)obj).GetType());
		}
		// A null list and an empty list both write no field 1 at all.
		List<CAdminTool_FindPlayerResult.FindPlayerRecord> list = ((CAdminTool_FindPlayerResult)obj).Result;
		if (list != null)
		{
			foreach (CAdminTool_FindPlayerResult.FindPlayerRecord item in list)
			{
				// Each record is written as its own field 1 entry with wire type String, meaning
				// length-delimited. StartSubItem and EndSubItem bracket the nested Write so that
				// the record's length prefix matches the bytes written inside it.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads three varint uints (player ID, creation timestamp, guild ID) and two strings (player
	/// and guild name). Wire order does not matter because each case is chosen by field number.
	/// </summary>
	private static CAdminTool_FindPlayerResult.FindPlayerRecord Read(CAdminTool_FindPlayerResult.FindPlayerRecord obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint playerId = reader.ReadUInt32();
				obj.PlayerID = playerId;
				break;
			case 2:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint createTimestamp = reader.ReadUInt32();
				obj.CreateTimestamp = createTimestamp;
				break;
			case 3:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint guildId = reader.ReadUInt32();
				obj.GuildID = guildId;
				break;
			case 4:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				// As with the other strings, a null read leaves the previous PlayerName in place.
				string playerName = reader.ReadString();
				if (playerName != null) {
					obj.PlayerName = playerName;
				}
				break;
			case 5:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				string guildName = reader.ReadString();
				if (guildName != null) {
					obj.GuildName = guildName;
				}
				break;
			default:
				if (obj == null)
				{
					CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_FindPlayerResult.FindPlayerRecord generated = new CAdminTool_FindPlayerResult.FindPlayerRecord();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	/// <summary>
	/// Zero numbers and null or empty strings are skipped. For example, a record with only PlayerID
	/// 5 and PlayerName "ab" encodes as 08 05 22 02 61 62, where 0x22 is (4 &lt;&lt; 3) | 2.
	/// </summary>
	private static void Write(CAdminTool_FindPlayerResult.FindPlayerRecord obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CAdminTool_FindPlayerResult.FindPlayerRecord)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_FindPlayerResult.FindPlayerRecord), ((object)obj).GetType());
		}
		uint playerId = obj.PlayerID;
		if (playerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(playerId, writer);
		}
		uint createTimestamp = obj.CreateTimestamp;
		if (createTimestamp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(createTimestamp, writer);
		}
		uint guildId = obj.GuildID;
		if (guildId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guildId, writer);
		}
		string playerName = obj.PlayerName;
		if (playerName != null && playerName != "")
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(playerName, writer);
		}
		string guildName = obj.GuildName;
		if (guildName != null && guildName != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(guildName, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads the single guild ID in field 1 and sends every other field to extension data.
	/// </summary>
	private static CAdminTool_GetGuildData Read(CAdminTool_GetGuildData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_GetGuildData generated = new CAdminTool_GetGuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint guildId = reader.ReadUInt32();
				obj.GuildID = guildId;
				break;
			default:
				if (obj == null)
				{
					CAdminTool_GetGuildData generated = new CAdminTool_GetGuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_GetGuildData generated = new CAdminTool_GetGuildData();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	private static void Write(CAdminTool_GetGuildData obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CAdminTool_GetGuildData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_GetGuildData), ((object)obj).GetType());
		}
		// A zero GuildID writes no bytes, so the message body is then empty apart from any
		// extension data.
		uint guildId = obj.GuildID;
		if (guildId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guildId, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads the player ID in field 1, using the same lazy-creation pattern as the other readers.
	/// </summary>
	private static CAdminTool_GetPlayerData Read(CAdminTool_GetPlayerData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_GetPlayerData generated = new CAdminTool_GetPlayerData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint playerId = reader.ReadUInt32();
				obj.PlayerID = playerId;
				break;
			default:
				if (obj == null)
				{
					CAdminTool_GetPlayerData generated = new CAdminTool_GetPlayerData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_GetPlayerData generated = new CAdminTool_GetPlayerData();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	private static void Write(CAdminTool_GetPlayerData obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CAdminTool_GetPlayerData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_GetPlayerData), ((object)obj).GetType());
		}
		// A PlayerID of 0 is omitted, so the reader sees no field 1 and leaves the property at its
		// initial value.
		uint playerId = obj.PlayerID;
		if (playerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(playerId, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads the player ID in field 1; any other field number is kept as extension data.
	/// </summary>
	private static CAdminTool_GetPlayerMessages Read(CAdminTool_GetPlayerMessages obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_GetPlayerMessages generated = new CAdminTool_GetPlayerMessages();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint playerId = reader.ReadUInt32();
				obj.PlayerID = playerId;
				break;
			default:
				if (obj == null)
				{
					CAdminTool_GetPlayerMessages generated = new CAdminTool_GetPlayerMessages();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_GetPlayerMessages generated = new CAdminTool_GetPlayerMessages();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	private static void Write(CAdminTool_GetPlayerMessages obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CAdminTool_GetPlayerMessages)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_GetPlayerMessages), ((object)obj).GetType());
		}
		// Skips a zero ID, as the other single-field writers do.
		uint playerId = obj.PlayerID;
		if (playerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(playerId, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Field numbers are sparse. Field 4 has no case, so it lands in extension data like any other
	/// unknown number, and the member list uses field 32.
	/// </summary>
	private static CAdminTool_GuildData Read(CAdminTool_GuildData obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint id = reader.ReadUInt32();
				obj.ID = id;
				break;
			case 2:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint createTimestamp = reader.ReadUInt32();
				obj.CreateTimestamp = createTimestamp;
				break;
			case 3:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				string name = reader.ReadString();
				if (name != null) {
					obj.Name = name;
				}
				break;
			case 5:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint level = reader.ReadUInt32();
				obj.Level = level;
				break;
			case 6:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint fame = reader.ReadUInt32();
				obj.Fame = fame;
				break;
			case 7:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint minimumPlayerRank = reader.ReadUInt32();
				obj.MinimumPlayerRank = minimumPlayerRank;
				break;
			case 8:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				uint minimumCastleLevel = reader.ReadUInt32();
				obj.MinimumCastleLevel = minimumCastleLevel;
				break;
			case 9:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				bool isPrivate = reader.ReadBoolean();
				obj.IsPrivate = isPrivate;
				break;
			case 10:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				string message = reader.ReadString();
				if (message != null) {
					obj.Message = message;
				}
				break;
			case 11:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				// Banner is the only 64-bit field, read as an unsigned varint that can take up to
				// ten bytes.
				ulong banner = reader.ReadUInt64();
				obj.Banner = banner;
				break;
			case 32:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				List<CAdminTool_GuildData.GuildMembers> list = ((CAdminTool_GuildData)obj).Members;
				if (list == null) {
					list = new List<CAdminTool_GuildData.GuildMembers>();
				}
				// Uses the same consecutive-entry loop as Result. The header for field 32 is (32
				// << 3) | 2 = 258, which needs two varint bytes: 82 02.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each member is read with the GuildMembers Read overload, inside its own
					// sub-item limits, and is appended in wire order.
					CAdminTool_GuildData.GuildMembers member = Read((CAdminTool_GuildData.GuildMembers)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(member);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				break;
			default:
				if (obj == null)
				{
					CAdminTool_GuildData generated = new CAdminTool_GuildData();
					ProtoReader.NoteObject(generated, reader);
					obj = generated;
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null)
		{
			CAdminTool_GuildData generated = new CAdminTool_GuildData();
			ProtoReader.NoteObject(generated, reader);
			obj = generated;
		}
		return obj;
	}

	private static void Write(CAdminTool_GuildData obj, ProtoWriter writer)
	{
		// The exact-type check means a subclass of CAdminTool_GuildData throws here rather than
		// being written with its extra members silently lost.
		if (((object)obj).GetType() != typeof(CAdminTool_GuildData)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_GuildData), ((object)obj).GetType());
		}
		// Fields go out in ascending order, 1 through 11 and then 32. Each is skipped at its
		// default value: zero, null or empty string, false, or 0UL for Banner.
		uint id = obj.ID;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(id, writer);
		}
		uint createTimestamp = obj.CreateTimestamp;
		if (createTimestamp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(createTimestamp, writer);
		}
		string name = obj.Name;
		if (name != null && name != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		uint level = obj.Level;
		if (level != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(level, writer);
		}
		uint fame = obj.Fame;
		if (fame != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(fame, writer);
		}
		uint minimumPlayerRank = obj.MinimumPlayerRank;
		if (minimumPlayerRank != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(minimumPlayerRank, writer);
		}
		uint minimumCastleLevel = obj.MinimumCastleLevel;
		if (minimumCastleLevel != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(minimumCastleLevel, writer);
		}
		bool isPrivate = obj.IsPrivate;
		// IsPrivate is written only when true, so false and absent look the same on the wire.
		if (isPrivate)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(isPrivate, writer);
		}
		string message = obj.Message;
		if (message != null && message != "")
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		ulong banner = obj.Banner;
		if (banner != 0UL)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteUInt64(banner, writer);
		}
		// Each member becomes a separate field 32 sub-item. A null Members list and an empty one
		// both produce nothing.
		List<CAdminTool_GuildData.GuildMembers> list = ((CAdminTool_GuildData)obj).Members;
		if (list != null)
		{
			foreach (CAdminTool_GuildData.GuildMembers item in list)
			{
				ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Writes one member's fields inside the sub-item that the guild writer opened. PlayerId,
	/// GuildRank, GuildFame and GuildTotalFame are varints in fields 1, 3, 4 and 5, and Name is the
	/// string in field 2.
	/// </summary>
	private static void Write(CAdminTool_GuildData.GuildMembers obj, ProtoWriter writer)
	{
		if (((object)obj).GetType() != typeof(CAdminTool_GuildData.GuildMembers)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(CAdminTool_GuildData.GuildMembers), ((object)obj).GetType());
		}
		uint playerId = obj.PlayerId;
		if (playerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(playerId, writer);
		}
		string name = obj.Name;
		if (name != null && name != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		uint guildRank = obj.GuildRank;
		if (guildRank != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guildRank, writer);
		}
		uint guildFame = obj.GuildFame;
		if (guildFame != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guildFame, writer);
		}
		uint guildTotalFame = obj.GuildTotalFame;
		if (guildTotalFame != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guildTotalFame, writer);
		}
		// Replays any unknown fields stored on the member, after its known fields.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
