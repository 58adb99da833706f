/*
 * Encodes and decodes six client request messages in protobuf wire format. This partial TypeModel
 * holds one Write and one Read overload for each message type. Each Write rejects derived
 * instances and emits fields in ascending field-number order. It nests SessionInfo, and for login
 * also AuthenticationInfo, as length-prefixed sub-messages through the matching overloads, then
 * re-emits kept extension data. Each Read loops over field headers until none remain, creates the
 * object the first time it is needed, routes unknown fields to extension data, and creates an
 * empty object when nothing was read, so it never returns null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : TypeModel {
	/// <summary>
	/// Writes fields 1 to 3 in that order. PlayerId and GuildId go out even when zero, so every
	/// written message carries both keys. For example, PlayerId 300 produces the key byte 0x10
	/// (field 2, varint) followed by the bytes 0xAC 0x02.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_ResetGuildChest obj, ProtoWriter writer)
	{
		// Verify that obj is not derived.
		if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_ResetGuildChest))
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_ResetGuildChest), obj.GetType());
		// obj.SessionInfo
		if (obj.SessionInfo != null) {
		    // Wire type String marks a length-delimited value, so the key byte for field 1 is
		    // 0x0A. StartSubItem and EndSubItem bracket the nested Write so the library can place
		    // the sub-message's byte length ahead of its content. The token must be passed back to
		    // close the same item.
		    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken tokenForSessionInfo = ProtoWriter.StartSubItem(obj.SessionInfo, writer);
			Write(obj.SessionInfo, writer);
			ProtoWriter.EndSubItem(tokenForSessionInfo, writer);
		}
		// obj.PlayerId
		uint valuePlayerId = obj.PlayerId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valuePlayerId, writer);
		// obj.GuildId
		uint valueGuildId = obj.GuildId;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valueGuildId, writer);
		// Append extension data.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// obj may be null or an existing instance to merge into. Fields present in the stream
	/// overwrite its properties, and fields that are absent leave them as they were.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_ResetGuildChest Read(Phoenix.NetProtocol.CClient_ResetGuildChest obj, ProtoReader reader)
	{
		int field;
		// ReadFieldHeader yields the next field number, or 0 once the current message or sub-item
		// is exhausted, which ends the loop. Fields are handled in stream order, so a later
		// occurrence of a scalar field overwrites an earlier one.
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
				{
					// obj.SessionInfo
					if (obj == null) {
						// The instance is created lazily inside whichever case runs first. It is
						// registered with NoteObject straight away, before any nested content is
						// read into it.
						obj = new Phoenix.NetProtocol.CClient_ResetGuildChest();
						ProtoReader.NoteObject(obj, reader);
					}
					// Hands the current SessionInfo to the CSessionInfo Read overload. The
					// StartSubItem/EndSubItem pair confines that read to the sub-message's
					// declared length.
					Phoenix.NetProtocol.CSessionInfo valueSessionInfo = obj.SessionInfo;
					SubItemToken tokenForSessionInfo = ProtoReader.StartSubItem(reader);
					Phoenix.NetProtocol.CSessionInfo readSessionInfo = Read(valueSessionInfo, reader);
					ProtoReader.EndSubItem(tokenForSessionInfo, reader);
					Phoenix.NetProtocol.CSessionInfo newSessionInfo = readSessionInfo;
					// A null result leaves the existing SessionInfo in place rather than clearing
					// it.
					if (newSessionInfo != null)
						obj.SessionInfo = newSessionInfo;
				}
				break;
				case 2:
				{
					// obj.PlayerId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_ResetGuildChest();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valuePlayerId;
					// Reads a varint into a 32-bit unsigned value; the bytes 0xAC 0x02 give 300.
					valuePlayerId = reader.ReadUInt32();
					obj.PlayerId = valuePlayerId;
				}
				break;
				case 3:
				{
					// obj.GuildId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_ResetGuildChest();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valueGuildId;
					valueGuildId = reader.ReadUInt32();
					obj.GuildId = valueGuildId;
				}
				break;
				default:
				// Read extension data.
				if (obj == null) {
					obj = new Phoenix.NetProtocol.CClient_ResetGuildChest();
					ProtoReader.NoteObject(obj, reader);
				}
				// Field numbers this switch does not handle, here 4 and above, are stored as
				// extension data. Write's AppendExtensionData can then emit them again instead of
				// dropping them.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// Reached only when obj came in null and no field was read, as with a zero-length
		// sub-message. The caller still receives a fresh, registered object.
		if (obj == null) {
			obj = new Phoenix.NetProtocol.CClient_ResetGuildChest();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
	/// <summary>
	/// Same layout as the guild chest request: the session goes in field 1, then two unsigned ids
	/// go in fields 2 and 3. Both ids are written even when zero.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_SendCallToArms obj, ProtoWriter writer)
	{
		// Verify that obj is not derived.
		if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_SendCallToArms))
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_SendCallToArms), obj.GetType());
		// obj.SessionInfo
		if (obj.SessionInfo != null) {
		    // The nested session is written exactly as in the other messages, length-prefixed
		    // under key 0x0A.
		    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken tokenForSessionInfo = ProtoWriter.StartSubItem(obj.SessionInfo, writer);
			Write(obj.SessionInfo, writer);
			ProtoWriter.EndSubItem(tokenForSessionInfo, writer);
		}
		// obj.SenderPlayerId
		uint valueSenderPlayerId = obj.SenderPlayerId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valueSenderPlayerId, writer);
		// obj.ReceiverPlayerId
		uint valueReceiverPlayerId = obj.ReceiverPlayerId;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valueReceiverPlayerId, writer);
		// Append extension data.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Mirrors the guild chest reader. Field 2 fills SenderPlayerId and field 3 fills
	/// ReceiverPlayerId. When obj is null and the stream has no fields, the result is a new empty
	/// instance.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_SendCallToArms Read(Phoenix.NetProtocol.CClient_SendCallToArms obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
				{
					// obj.SessionInfo
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendCallToArms();
						ProtoReader.NoteObject(obj, reader);
					}
					Phoenix.NetProtocol.CSessionInfo valueSessionInfo = obj.SessionInfo;
					SubItemToken tokenForSessionInfo = ProtoReader.StartSubItem(reader);
					Phoenix.NetProtocol.CSessionInfo readSessionInfo = Read(valueSessionInfo, reader);
					ProtoReader.EndSubItem(tokenForSessionInfo, reader);
					Phoenix.NetProtocol.CSessionInfo newSessionInfo = readSessionInfo;
					// A null result from the nested read keeps whatever SessionInfo obj already
					// holds.
					if (newSessionInfo != null)
						obj.SessionInfo = newSessionInfo;
				}
				break;
				case 2:
				{
					// obj.SenderPlayerId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendCallToArms();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valueSenderPlayerId;
					valueSenderPlayerId = reader.ReadUInt32();
					obj.SenderPlayerId = valueSenderPlayerId;
				}
				break;
				case 3:
				{
					// obj.ReceiverPlayerId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendCallToArms();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valueReceiverPlayerId;
					valueReceiverPlayerId = reader.ReadUInt32();
					obj.ReceiverPlayerId = valueReceiverPlayerId;
				}
				break;
				default:
				// Read extension data.
				if (obj == null) {
					obj = new Phoenix.NetProtocol.CClient_SendCallToArms();
					ProtoReader.NoteObject(obj, reader);
				}
				// Unknown fields are kept, not skipped, so rewriting a received message preserves
				// them.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null) {
			obj = new Phoenix.NetProtocol.CClient_SendCallToArms();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
	/// <summary>
	/// MergingCode is skipped only when null. Unlike the login message, an empty string is still
	/// written as field 3 with length 0, giving the bytes 0x1A 0x00.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_SendMergeCode obj, ProtoWriter writer)
	{
		// Verify that obj is not derived.
		if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_SendMergeCode))
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_SendMergeCode), obj.GetType());
		// obj.SessionInfo
		if (obj.SessionInfo != null) {
		    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken tokenForSessionInfo = ProtoWriter.StartSubItem(obj.SessionInfo, writer);
			Write(obj.SessionInfo, writer);
			ProtoWriter.EndSubItem(tokenForSessionInfo, writer);
		}
		// obj.PlayerId
		uint valuePlayerId = obj.PlayerId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valuePlayerId, writer);
		// obj.MergingCode
		if (obj.MergingCode != null) {
		    string valueMergingCode = obj.MergingCode;
		    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		    ProtoWriter.WriteString(valueMergingCode, writer);
		}
		// Append extension data.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Field 3 arrives length-delimited and is read back as a string; fields 1 and 2 follow the
	/// same pattern as the other readers.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_SendMergeCode Read(Phoenix.NetProtocol.CClient_SendMergeCode obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
				{
					// obj.SessionInfo
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendMergeCode();
						ProtoReader.NoteObject(obj, reader);
					}
					Phoenix.NetProtocol.CSessionInfo valueSessionInfo = obj.SessionInfo;
					SubItemToken tokenForSessionInfo = ProtoReader.StartSubItem(reader);
					Phoenix.NetProtocol.CSessionInfo readSessionInfo = Read(valueSessionInfo, reader);
					ProtoReader.EndSubItem(tokenForSessionInfo, reader);
					Phoenix.NetProtocol.CSessionInfo newSessionInfo = readSessionInfo;
					if (newSessionInfo != null)
						obj.SessionInfo = newSessionInfo;
				}
				break;
				case 2:
				{
					// obj.PlayerId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendMergeCode();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valuePlayerId;
					valuePlayerId = reader.ReadUInt32();
					obj.PlayerId = valuePlayerId;
				}
				break;
				case 3:
				{
					// obj.MergingCode
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendMergeCode();
						ProtoReader.NoteObject(obj, reader);
					}
					string valueMergingCode;
					valueMergingCode = reader.ReadString();
					// The ReadString result is assigned only when it is not null, so an existing
					// MergingCode survives a null result.
					if (valueMergingCode != null)
						obj.MergingCode = valueMergingCode;
				}
				break;
				default:
				// Read extension data.
				if (obj == null) {
					obj = new Phoenix.NetProtocol.CClient_SendMergeCode();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null) {
			obj = new Phoenix.NetProtocol.CClient_SendMergeCode();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
	/// <summary>
	/// RecipientsIds is written unpacked: each id gets its own field-4 varint key. Three ids
	/// therefore produce three 0x20 keys, each followed by that id's varint bytes. A null or empty
	/// list writes nothing for field 4.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_SendSocialGifts obj, ProtoWriter writer)
	{
		// Verify that obj is not derived.
		if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_SendSocialGifts))
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_SendSocialGifts), obj.GetType());
		// obj.SessionInfo
		if (obj.SessionInfo != null) {
		    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken tokenForSessionInfo = ProtoWriter.StartSubItem(obj.SessionInfo, writer);
			Write(obj.SessionInfo, writer);
			ProtoWriter.EndSubItem(tokenForSessionInfo, writer);
		}
		// obj.PlayerId
		uint valuePlayerId = obj.PlayerId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valuePlayerId, writer);
		// obj.FacebookId
		ulong valueFacebookId = obj.FacebookId;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		// FacebookId is a 64-bit unsigned varint. It is written even when zero and can take up to
		// ten bytes.
		ProtoWriter.WriteUInt64(valueFacebookId, writer);
		// obj.RecipientsIds
		if (obj.RecipientsIds != null) {
		    List<ulong> list = obj.RecipientsIds;
		    foreach (ulong valueRecipientsIds in list) {
		        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		        ProtoWriter.WriteUInt64(valueRecipientsIds, writer);
		    }
		}
		// Append extension data.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	private static Phoenix.NetProtocol.CClient_SendSocialGifts Read(Phoenix.NetProtocol.CClient_SendSocialGifts obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
				{
					// obj.SessionInfo
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendSocialGifts();
						ProtoReader.NoteObject(obj, reader);
					}
					Phoenix.NetProtocol.CSessionInfo valueSessionInfo = obj.SessionInfo;
					SubItemToken tokenForSessionInfo = ProtoReader.StartSubItem(reader);
					Phoenix.NetProtocol.CSessionInfo readSessionInfo = Read(valueSessionInfo, reader);
					ProtoReader.EndSubItem(tokenForSessionInfo, reader);
					Phoenix.NetProtocol.CSessionInfo newSessionInfo = readSessionInfo;
					if (newSessionInfo != null)
						obj.SessionInfo = newSessionInfo;
				}
				break;
				case 2:
				{
					// obj.PlayerId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendSocialGifts();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valuePlayerId;
					valuePlayerId = reader.ReadUInt32();
					obj.PlayerId = valuePlayerId;
				}
				break;
				case 3:
				{
					// obj.FacebookId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendSocialGifts();
						ProtoReader.NoteObject(obj, reader);
					}
					ulong valueFacebookId;
					valueFacebookId = reader.ReadUInt64();
					obj.FacebookId = valueFacebookId;
				}
				break;
				case 4:
				{
					// obj.RecipientsIds
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SendSocialGifts();
						ProtoReader.NoteObject(obj, reader);
					}
					// Starts from the object's current list when one exists, so repeated field-4
					// entries append to it rather than replace it. When there is no list yet, the
					// ids are collected into a new List<ulong>.
					List<ulong> list = obj.RecipientsIds ?? new List<ulong>();
					// Accepts both encodings of a repeated field. A bare varint means the unpacked
					// form that this class's Write produces, while a length-delimited value means
					// the packed form.
					if (reader.WireType != WireType.String)
					{
						// Captures the field number so that TryReadFieldHeader consumes following
						// headers only while they repeat field 4. A run of fields 4, 4, 4, 2 reads
						// three ids here and leaves field 2 for the outer loop.
						int fieldNumber = reader.FieldNumber;
						do { list.Add(reader.ReadUInt64()); } while (reader.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						// Packed form: every varint inside the sub-item's length is read until
						// HasSubValue reports the end. An empty packed block adds nothing.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
						    list.Add(reader.ReadUInt64());
						ProtoReader.EndSubItem(token, reader);
					}
				}
				break;
				default:
				// Read extension data.
				if (obj == null) {
					obj = new Phoenix.NetProtocol.CClient_SendSocialGifts();
					ProtoReader.NoteObject(obj, reader);
				}
				// Field numbers 5 and above land here.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null) {
			obj = new Phoenix.NetProtocol.CClient_SendSocialGifts();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
	/// <summary>
	/// Carries only two fields: the session sub-message and PlayerId, which is written even when
	/// zero.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_SummonersCampRecruit obj, ProtoWriter writer)
	{
		// Verify that obj is not derived.
		if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_SummonersCampRecruit))
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_SummonersCampRecruit), obj.GetType());
		// obj.SessionInfo
		if (obj.SessionInfo != null) {
		    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken tokenForSessionInfo = ProtoWriter.StartSubItem(obj.SessionInfo, writer);
			Write(obj.SessionInfo, writer);
			ProtoWriter.EndSubItem(tokenForSessionInfo, writer);
		}
		// obj.PlayerId
		uint valuePlayerId = obj.PlayerId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valuePlayerId, writer);
		// Append extension data.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Any field number above 2 falls through to extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_SummonersCampRecruit Read(Phoenix.NetProtocol.CClient_SummonersCampRecruit obj, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
				{
					// obj.SessionInfo
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SummonersCampRecruit();
						ProtoReader.NoteObject(obj, reader);
					}
					Phoenix.NetProtocol.CSessionInfo valueSessionInfo = obj.SessionInfo;
					SubItemToken tokenForSessionInfo = ProtoReader.StartSubItem(reader);
					// Nested read bounded by the sub-item token, as in the other readers.
					Phoenix.NetProtocol.CSessionInfo readSessionInfo = Read(valueSessionInfo, reader);
					ProtoReader.EndSubItem(tokenForSessionInfo, reader);
					Phoenix.NetProtocol.CSessionInfo newSessionInfo = readSessionInfo;
					if (newSessionInfo != null)
						obj.SessionInfo = newSessionInfo;
				}
				break;
				case 2:
				{
					// obj.PlayerId
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_SummonersCampRecruit();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valuePlayerId;
					valuePlayerId = reader.ReadUInt32();
					obj.PlayerId = valuePlayerId;
				}
				break;
				default:
				// Read extension data.
				if (obj == null) {
					obj = new Phoenix.NetProtocol.CClient_SummonersCampRecruit();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.AppendExtensionData(obj);
				break;
			}
		}
		if (obj == null) {
			obj = new Phoenix.NetProtocol.CClient_SummonersCampRecruit();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
	/// <summary>
	/// Field 2 nests AuthenticationInfo the same way as SessionInfo, through its own Write
	/// overload, and it is likewise skipped when null.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_TryLogin obj, ProtoWriter writer)
	{
		// Verify that obj is not derived.
		if (obj.GetType() != typeof(Phoenix.NetProtocol.CClient_TryLogin))
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_TryLogin), obj.GetType());
		// obj.SessionInfo
		if (obj.SessionInfo != null) {
		    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken tokenForSessionInfo = ProtoWriter.StartSubItem(obj.SessionInfo, writer);
			Write(obj.SessionInfo, writer);
			ProtoWriter.EndSubItem(tokenForSessionInfo, writer);
		}
		// obj.AuthenticationInfo
		if (obj.AuthenticationInfo != null) {
		    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken tokenForAuthenticationInfo = ProtoWriter.StartSubItem(obj.AuthenticationInfo, writer);
			Write(obj.AuthenticationInfo, writer);
			ProtoWriter.EndSubItem(tokenForAuthenticationInfo, writer);
		}
		// obj.BuildNumber
		uint valueBuildNumber = obj.BuildNumber;
		// In this message, default values are left off the wire: a 0 BuildNumber, eConnecting,
		// eUnknownPlatform, and null or empty strings. A reader then sees these fields as absent
		// and keeps its defaults.
		if (valueBuildNumber != default(uint)) {
		// Key byte 0x18 (field 3, varint). A BuildNumber of 1 encodes as the single byte 0x01.
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(valueBuildNumber, writer);
		}
		// obj.LoginContext
		Phoenix.NetProtocol.ELoginContext valueLoginContext = obj.LoginContext;
		// The enum is written as its int value under a varint key. A value that is not one of the
		// three named members reaches the default branch and is reported through
		// ThrowEnumException, so a cast value such as (ELoginContext)7 stops the Write.
		if (valueLoginContext != Phoenix.NetProtocol.ELoginContext.eConnecting) {
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		switch (valueLoginContext) {
			case Phoenix.NetProtocol.ELoginContext.eConnecting:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.ELoginContext.eConnecting, writer);
				break;
			case Phoenix.NetProtocol.ELoginContext.eConnectingPlatform:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.ELoginContext.eConnectingPlatform, writer);
				break;
			case Phoenix.NetProtocol.ELoginContext.eDisconnectingPlatform:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.ELoginContext.eDisconnectingPlatform, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, valueLoginContext);
				break;
		}
		}
		// obj.ClientPlatform
		Phoenix.NetProtocol.EClientPlatform valueClientPlatform = obj.ClientPlatform;
		// The platform uses the same guard and int mapping, with six named members accepted; any
		// other value goes to ThrowEnumException.
		if (valueClientPlatform != Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform) {
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		switch (valueClientPlatform) {
			case Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform, writer);
				break;
			case Phoenix.NetProtocol.EClientPlatform.eStandalone:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.EClientPlatform.eStandalone, writer);
				break;
			case Phoenix.NetProtocol.EClientPlatform.eAndroid:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.EClientPlatform.eAndroid, writer);
				break;
			case Phoenix.NetProtocol.EClientPlatform.eiOS:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.EClientPlatform.eiOS, writer);
				break;
			case Phoenix.NetProtocol.EClientPlatform.eWebGL:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.EClientPlatform.eWebGL, writer);
				break;
			case Phoenix.NetProtocol.EClientPlatform.eWebPlayer:
				ProtoWriter.WriteInt32((int)Phoenix.NetProtocol.EClientPlatform.eWebPlayer, writer);
				break;
			default:
				ProtoWriter.ThrowEnumException(writer, valueClientPlatform);
				break;
		}
		}
		// obj.Email
		if (obj.Email != null && obj.Email != "") {
		    string valueEmail = obj.Email;
		    ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
		    ProtoWriter.WriteString(valueEmail, writer);
		}
		// obj.FullName
		if (obj.FullName != null && obj.FullName != "") {
		    string valueFullName = obj.FullName;
		    ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
		    ProtoWriter.WriteString(valueFullName, writer);
		}
		// Append extension data.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// The two enum locals are declared once, ahead of the loop. The matching case sets each local
	/// from the raw wire value before copying it onto obj.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_TryLogin Read(Phoenix.NetProtocol.CClient_TryLogin obj, ProtoReader reader)
	{
		Phoenix.NetProtocol.ELoginContext loginContext = default(Phoenix.NetProtocol.ELoginContext);
		Phoenix.NetProtocol.EClientPlatform clientPlatform = default(Phoenix.NetProtocol.EClientPlatform);
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
				case 1:
				{
					// obj.SessionInfo
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					Phoenix.NetProtocol.CSessionInfo valueSessionInfo = obj.SessionInfo;
					SubItemToken tokenForSessionInfo = ProtoReader.StartSubItem(reader);
					Phoenix.NetProtocol.CSessionInfo readSessionInfo = Read(valueSessionInfo, reader);
					ProtoReader.EndSubItem(tokenForSessionInfo, reader);
					Phoenix.NetProtocol.CSessionInfo newSessionInfo = readSessionInfo;
					if (newSessionInfo != null)
						obj.SessionInfo = newSessionInfo;
				}
				break;
				case 2:
				{
					// obj.AuthenticationInfo
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					// AuthenticationInfo is read through its own Read overload, bounded by its
					// sub-item. A null result leaves the property unchanged.
					Phoenix.NetProtocol.CAuthenticationInfo valueAuthenticationInfo = obj.AuthenticationInfo;
					SubItemToken tokenForAuthenticationInfo = ProtoReader.StartSubItem(reader);
					Phoenix.NetProtocol.CAuthenticationInfo readAuthenticationInfo = Read(valueAuthenticationInfo, reader);
					ProtoReader.EndSubItem(tokenForAuthenticationInfo, reader);
					Phoenix.NetProtocol.CAuthenticationInfo newAuthenticationInfo = readAuthenticationInfo;
					if (newAuthenticationInfo != null)
						obj.AuthenticationInfo = newAuthenticationInfo;
				}
				break;
				case 3:
				{
					// obj.BuildNumber
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					uint valueBuildNumber;
					valueBuildNumber = reader.ReadUInt32();
					// A BuildNumber is stored only when the field is present. An omitted field
					// leaves the object's existing value.
					obj.BuildNumber = valueBuildNumber;
				}
				break;
				case 4:
				{
					// obj.LoginContext
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					int rawLoginContext;
					// Raw values 0, 1 and 2 map to the three members. Any other raw value, such as
					// 3 or -1, goes to ThrowEnumException instead of being cast.
					rawLoginContext = reader.ReadInt32();
					switch (rawLoginContext) {
						case 0:
							loginContext = Phoenix.NetProtocol.ELoginContext.eConnecting;
							break;
						case 1:
							loginContext = Phoenix.NetProtocol.ELoginContext.eConnectingPlatform;
							break;
						case 2:
							loginContext = Phoenix.NetProtocol.ELoginContext.eDisconnectingPlatform;
							break;
						default:
							reader.ThrowEnumException(typeof(Phoenix.NetProtocol.ELoginContext), rawLoginContext);
							break;
					}
					obj.LoginContext = loginContext;
				}
				break;
				case 5:
				{
					// obj.ClientPlatform
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					int rawClientPlatform;
					// Raw values 0 to 5 map through the switch; for example, raw 3 becomes eiOS.
					// Raw 6 or higher, or a negative value, goes to ThrowEnumException.
					rawClientPlatform = reader.ReadInt32();
					switch (rawClientPlatform) {
						case 0:
							clientPlatform = Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform;
							break;
						case 1:
							clientPlatform = Phoenix.NetProtocol.EClientPlatform.eStandalone;
							break;
						case 2:
							clientPlatform = Phoenix.NetProtocol.EClientPlatform.eAndroid;
							break;
						case 3:
							clientPlatform = Phoenix.NetProtocol.EClientPlatform.eiOS;
							break;
						case 4:
							clientPlatform = Phoenix.NetProtocol.EClientPlatform.eWebGL;
							break;
						case 5:
							clientPlatform = Phoenix.NetProtocol.EClientPlatform.eWebPlayer;
							break;
						default:
							reader.ThrowEnumException(typeof(Phoenix.NetProtocol.EClientPlatform), rawClientPlatform);
							break;
					}
					obj.ClientPlatform = clientPlatform;
				}
				break;
				case 6:
				{
					// obj.Email
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					string valueEmail;
					valueEmail = reader.ReadString();
					// A null result leaves the current Email untouched. An empty string read from
					// the wire is stored as it is.
					if (valueEmail != null)
						obj.Email = valueEmail;
				}
				break;
				case 7:
				{
					// obj.FullName
					if (obj == null) {
						obj = new Phoenix.NetProtocol.CClient_TryLogin();
						ProtoReader.NoteObject(obj, reader);
					}
					string valueFullName;
					valueFullName = reader.ReadString();
					// FullName follows the same rule as Email: it is assigned only when the read
					// string is not null.
					if (valueFullName != null)
						obj.FullName = valueFullName;
				}
				break;
				default:
				// Read extension data.
				if (obj == null) {
					obj = new Phoenix.NetProtocol.CClient_TryLogin();
					ProtoReader.NoteObject(obj, reader);
				}
				// Field numbers above 7 are kept as extension data for a later Write.
				reader.AppendExtensionData(obj);
				break;
			}
		}
		// Covers an empty login message. With obj null and no fields, the result is a new instance
		// on which this method has assigned nothing.
		if (obj == null) {
			obj = new Phoenix.NetProtocol.CClient_TryLogin();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}
}
