/*
 * Converts several network protocol messages to and from the protobuf wire format, as part of a
 * TypeModel. Each Write emits known fields in field-number order, skips null or default values,
 * and then appends any stored extension data. Each Read loops over field headers and creates its
 * target object lazily on the first field, and once more after the loop if needed. It merges each
 * field into that object and routes unrecognised field numbers into extension data. Nested
 * messages are framed by StartSubItem and EndSubItem calls around a recursive Read or Write call
 * for the nested type, and each pair must stay balanced to keep the reader or writer positioned
 * correctly.
 */
using System;

using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using System.Collections.Generic;
using ProtoBuf.Compiler;

///<summary>
/// Type model for use with protobuf
///</summary>
public sealed partial class PhoenixSerializer : TypeModel {

	/// <summary>
	/// Merges one CServer_MergeTryResult message into a, or into a new instance when a is null.
	/// Because an instance is created after the loop when none exists yet, an empty message still
	/// returns a new, empty object rather than null.
	/// </summary>
	private static Phoenix.NetProtocol.CServer_MergeTryResult Read(Phoenix.NetProtocol.CServer_MergeTryResult a, ProtoReader b) {

		// f keeps the decoded enum across loop iterations; each occurrence of field 2 overwrites
		// it, so the last one on the wire wins.
		Phoenix.NetProtocol.EMergingAccountResult f = default(Phoenix.NetProtocol.EMergingAccountResult);
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((num = b.ReadFieldHeader()) > 0) {
			SubItemToken token;
			switch (num) {
			case 1: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergeTryResult result = new Phoenix.NetProtocol.CServer_MergeTryResult();
						// NoteObject registers the new instance with the reader as soon as it
						// exists, before any of its fields are read.
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					// The existing SessionInfo is passed in, so a second field 1 is merged into
					// the same object instead of replacing it.
					Phoenix.NetProtocol.CSessionInfo sessionInfo3 = a.SessionInfo;
					token = ProtoReader.StartSubItem(b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo2 = Read(sessionInfo3, b);
					ProtoReader.EndSubItem(token, b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo = sessionInfo2;
					// A null result leaves the previous SessionInfo in place.
					if ((object)sessionInfo != null)
					{
						a.SessionInfo = sessionInfo;
					}
					continue;
				}
			case 2: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergeTryResult result = new Phoenix.NetProtocol.CServer_MergeTryResult();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int value = b.ReadInt32();
					// Wire values 0 to 3 map one to one onto the four enum members; for example 2
					// becomes eCodeInvalid, while 4 or -1 reaches ThrowEnumException.
					switch (value)
					{
					case 0:
						f = Phoenix.NetProtocol.EMergingAccountResult.eSuccess;
						break;
					case 1:
						f = Phoenix.NetProtocol.EMergingAccountResult.eCodeUnableToGenerate;
						break;
					case 2:
						f = Phoenix.NetProtocol.EMergingAccountResult.eCodeInvalid;
						break;
					case 3:
						f = Phoenix.NetProtocol.EMergingAccountResult.eUnableToMerge;
						break;
					default:
						b.ThrowEnumException(typeof(Phoenix.NetProtocol.EMergingAccountResult), value);
						break;
					}
					Phoenix.NetProtocol.EMergingAccountResult result2 = f;
					a.Result = result2;
					continue;
				}
			case 3: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergeTryResult result = new Phoenix.NetProtocol.CServer_MergeTryResult();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					string name = b.ReadString();
					// A null string keeps the current Name rather than clearing it.
					if (name != null)
					{
						a.Name = name;
					}
					continue;
				}
			case 4: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergeTryResult result = new Phoenix.NetProtocol.CServer_MergeTryResult();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int castleLevel = b.ReadInt32();
					a.CastleLevel = castleLevel;
					continue;
				}
			}
			// Field numbers not matched above fall through to here and are stored as extension
			// data on the instance, so a later Write can emit them again through
			// AppendExtensionData.
			if ((object)a == null)
			{
				Phoenix.NetProtocol.CServer_MergeTryResult result = new Phoenix.NetProtocol.CServer_MergeTryResult();
				ProtoReader.NoteObject(result, b);
				a = result;
			}
			b.AppendExtensionData(a);
		}
		if ((object)a == null)
		{
			Phoenix.NetProtocol.CServer_MergeTryResult result = new Phoenix.NetProtocol.CServer_MergeTryResult();
			ProtoReader.NoteObject(result, b);
			a = result;
		}
		return a;
	}

	/// <summary>
	/// Writes a CServer_MergingCode. The exact type check makes any subclass throw, because only
	/// this type's fields would be written.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CServer_MergingCode a, ProtoWriter b) {
		if (a.GetType() != typeof(Phoenix.NetProtocol.CServer_MergingCode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_MergingCode), a.GetType());
		}
		Phoenix.NetProtocol.CSessionInfo sessionInfo = a.SessionInfo;
		SubItemToken token;
		if (sessionInfo != null)
		{
			// Field 1 with WireType.String is a length-delimited sub-message; its tag byte is (1
			// << 3) | 2 = 10.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			// StartSubItem and EndSubItem bracket the nested Write so the sub-message is framed
			// with its length; every Start must be closed by its matching End.
			token = ProtoWriter.StartSubItem(sessionInfo, b);
			Write(sessionInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		string mergingCode = a.MergingCode;
		// Only null is skipped here, so an empty code is still written as a zero-length string.
		if (mergingCode != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(mergingCode, b);
		}
		Phoenix.NetProtocol.EMergingAccountResult result = a.Result;
		// Unlike the other fields, Result is always written, even when it is eSuccess (wire value
		// 0); its tag byte is (3 << 3) | 0 = 24.
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		switch (result)
		{
		case Phoenix.NetProtocol.EMergingAccountResult.eSuccess:
			ProtoWriter.WriteInt32(0, b);
			break;
		case Phoenix.NetProtocol.EMergingAccountResult.eCodeUnableToGenerate:
			ProtoWriter.WriteInt32(1, b);
			break;
		case Phoenix.NetProtocol.EMergingAccountResult.eCodeInvalid:
			ProtoWriter.WriteInt32(2, b);
			break;
		case Phoenix.NetProtocol.EMergingAccountResult.eUnableToMerge:
			ProtoWriter.WriteInt32(3, b);
			break;
		default:
			// A value outside the four named members throws instead of writing an unrecognised
			// number.
			ProtoWriter.ThrowEnumException(b, result);
			break;
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Follows the same lazy-create and merge pattern as the other Read methods. Field 1 merges
	/// into the existing session info, and field 2 replaces the code only when the string read is
	/// non-null. Field 3 uses the same 0 to 3 enum mapping that Write produces.
	/// </summary>
	private static Phoenix.NetProtocol.CServer_MergingCode Read(Phoenix.NetProtocol.CServer_MergingCode a, ProtoReader b) {
		Phoenix.NetProtocol.EMergingAccountResult f = default(Phoenix.NetProtocol.EMergingAccountResult);
		int num;
		while ((num = b.ReadFieldHeader()) > 0) {
			SubItemToken token;
			switch (num) {
			case 1: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergingCode result = new Phoenix.NetProtocol.CServer_MergingCode();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					Phoenix.NetProtocol.CSessionInfo sessionInfo3 = a.SessionInfo;
					token = ProtoReader.StartSubItem(b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo2 = Read(sessionInfo3, b);
					ProtoReader.EndSubItem(token, b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo = sessionInfo2;
					if ((object)sessionInfo != null)
					{
						a.SessionInfo = sessionInfo;
					}
					continue;
				}
			case 2: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergingCode result = new Phoenix.NetProtocol.CServer_MergingCode();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					string mergingCode = b.ReadString();
					if (mergingCode != null)
					{
						a.MergingCode = mergingCode;
					}
					continue;
				}
			case 3: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_MergingCode result = new Phoenix.NetProtocol.CServer_MergingCode();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int value = b.ReadInt32();
					switch (value)
					{
					case 0:
						f = Phoenix.NetProtocol.EMergingAccountResult.eSuccess;
						break;
					case 1:
						f = Phoenix.NetProtocol.EMergingAccountResult.eCodeUnableToGenerate;
						break;
					case 2:
						f = Phoenix.NetProtocol.EMergingAccountResult.eCodeInvalid;
						break;
					case 3:
						f = Phoenix.NetProtocol.EMergingAccountResult.eUnableToMerge;
						break;
					default:
						b.ThrowEnumException(typeof(Phoenix.NetProtocol.EMergingAccountResult), value);
						break;
					}
					Phoenix.NetProtocol.EMergingAccountResult result2 = f;
					a.Result = result2;
					continue;
				}
			}
			if ((object)a == null)
			{
				Phoenix.NetProtocol.CServer_MergingCode result = new Phoenix.NetProtocol.CServer_MergingCode();
				ProtoReader.NoteObject(result, b);
				a = result;
			}
			b.AppendExtensionData(a);
		}
		if ((object)a == null)
		{
			Phoenix.NetProtocol.CServer_MergingCode result = new Phoenix.NetProtocol.CServer_MergingCode();
			ProtoReader.NoteObject(result, b);
			a = result;
		}
		return a;
	}

	/// <summary>
	/// Writes a CServer_PlayerBlob, omitting a field whenever its value is zero, null, empty or
	/// false, so such values take no bytes and a reader sees those fields as absent.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CServer_PlayerBlob a, ProtoWriter b) {
		if (a.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerBlob))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_PlayerBlob), a.GetType());
		}
		Phoenix.NetProtocol.CSessionInfo sessionInfo = a.SessionInfo;
		if (sessionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, b);
			Write(sessionInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		long timestamp = a.Timestamp;
		// Zero is the omitted value for both Timestamp and PvPProtectionEnd; any other value,
		// including a negative one, is written as a varint.
		if (timestamp != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(timestamp, b);
		}
		string name = a.Name;
		// Both null and the empty string are skipped, so an empty Name is not sent; Language below
		// follows the same rule.
		if (name != null && !(name == ""))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(name, b);
		}
		byte[] blob = a.Blob;
		// Only null is checked here, so an empty array is still written as a zero-length field.
		if (blob != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteBytes(blob, b);
		}
		long pvPProtectionEnd = a.PvPProtectionEnd;
		if (pvPProtectionEnd != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(pvPProtectionEnd, b);
		}
		string language = a.Language;
		if (language != null && !(language == ""))
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(language, b);
		}
		bool initialBattleTrigger = a.InitialBattleTrigger;
		// Only true is written; false is left off the wire.
		if (initialBattleTrigger)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteBoolean(initialBattleTrigger, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads a CServer_PlayerBlob with the same lazy-create pattern. Fields that Write omits for
	/// default values are simply not touched here, so they keep whatever the instance already held.
	/// </summary>
	private static Phoenix.NetProtocol.CServer_PlayerBlob Read(Phoenix.NetProtocol.CServer_PlayerBlob a, ProtoReader b) {
		int num;
		while ((num = b.ReadFieldHeader()) > 0) {
			SubItemToken token;
			switch (num) {
			case 1: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					Phoenix.NetProtocol.CSessionInfo sessionInfo3 = a.SessionInfo;
					token = ProtoReader.StartSubItem(b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo2 = Read(sessionInfo3, b);
					ProtoReader.EndSubItem(token, b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo = sessionInfo2;
					if ((object)sessionInfo != null)
					{
						a.SessionInfo = sessionInfo;
					}
					continue;
				}
			case 2: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					long timestamp = b.ReadInt64();
					a.Timestamp = timestamp;
					continue;
				}
			case 3: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					string name = b.ReadString();
					if (name != null)
					{
						a.Name = name;
					}
					continue;
				}
			case 4: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					// AppendBytes is given the current Blob, so the bytes read are added after any
					// bytes already there; if field 4 arrives twice, first with 3 bytes and then
					// with 2, Blob ends up holding 5 bytes.
					byte[] array = ProtoReader.AppendBytes(a.Blob, b);
					if (array != null)
					{
						a.Blob = array;
					}
					continue;
				}
			case 5: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					long pvPProtectionEnd = b.ReadInt64();
					a.PvPProtectionEnd = pvPProtectionEnd;
					continue;
				}
			case 6: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					string language = b.ReadString();
					// A null string keeps the previous Language.
					if (language != null)
					{
						a.Language = language;
					}
					continue;
				}
			case 7: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					bool initialBattleTrigger = b.ReadBoolean();
					a.InitialBattleTrigger = initialBattleTrigger;
					continue;
				}
			}
			if ((object)a == null)
			{
				Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
				ProtoReader.NoteObject(result, b);
				a = result;
			}
			b.AppendExtensionData(a);
		}
		if ((object)a == null)
		{
			Phoenix.NetProtocol.CServer_PlayerBlob result = new Phoenix.NetProtocol.CServer_PlayerBlob();
			ProtoReader.NoteObject(result, b);
			a = result;
		}
		return a;
	}

	/// <summary>
	/// Writes each rune as its own field 3 entry rather than as one packed block; for runes [5, 7]
	/// the bytes are 0x18 0x05 0x18 0x07, since the tag is (3 &lt;&lt; 3) | 0 = 24.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CServer_PlayerGetRunesResult a, ProtoWriter b) {
		if (a.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerGetRunesResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_PlayerGetRunesResult), a.GetType());
		}
		Phoenix.NetProtocol.CSessionInfo sessionInfo = a.SessionInfo;
		if (sessionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, b);
			Write(sessionInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		int chestId = a.ChestId;
		// A ChestId of zero is omitted.
		if (chestId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(chestId, b);
		}
		List<int> runes = a.Runes;
		if (runes != null)
		{
			// The List<int> enumerator is a struct that is disposed in the finally block; changing
			// the list while it runs makes MoveNext throw.
			List<int>.Enumerator enumerator = runes.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
					ProtoWriter.WriteInt32(current, b);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads a CServer_PlayerGetRunesResult; field 3 is a repeated Int32 that may arrive packed or
	/// unpacked, and both forms are handled in the same case.
	/// </summary>
	private static Phoenix.NetProtocol.CServer_PlayerGetRunesResult Read(Phoenix.NetProtocol.CServer_PlayerGetRunesResult a, ProtoReader b) {
		int num;
		while ((num = b.ReadFieldHeader()) > 0) {
			SubItemToken token;
			switch (num) {
			case 1: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetRunesResult result = new Phoenix.NetProtocol.CServer_PlayerGetRunesResult();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					Phoenix.NetProtocol.CSessionInfo sessionInfo3 = a.SessionInfo;
					token = ProtoReader.StartSubItem(b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo2 = Read(sessionInfo3, b);
					ProtoReader.EndSubItem(token, b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo = sessionInfo2;
					if ((object)sessionInfo != null)
					{
						a.SessionInfo = sessionInfo;
					}
					continue;
				}
			case 2: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetRunesResult result = new Phoenix.NetProtocol.CServer_PlayerGetRunesResult();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int chestId = b.ReadInt32();
					a.ChestId = chestId;
					continue;
				}
			case 3: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetRunesResult result = new Phoenix.NetProtocol.CServer_PlayerGetRunesResult();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					List<int> list = a.Runes;
					if (list == null)
					{
						list = new List<int>();
					}
					// The unpacked form has one Variant value per header, while the packed form is
					// one length-delimited block, for example 0x1A 0x02 0x05 0x07 for the same [5,
					// 7].
					if (b.WireType != WireType.String)
					{
						// TryReadFieldHeader consumes the next header only when it has this same
						// field number, so a run of adjacent elements is read in one pass; a
						// later, non-adjacent occurrence enters this case again.
						int fieldNumber = b.FieldNumber;
						do
						{
							list.Add(b.ReadInt32());
						}
						while (b.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						// HasSubValue reports whether the packed block still has bytes left, so
						// Int32 values are read until its length is used up.
						while (ProtoReader.HasSubValue(WireType.Variant, b))
						{
							list.Add(b.ReadInt32());
						}
						// EndSubItem closes the packed block and returns the reader to the
						// enclosing message.
						ProtoReader.EndSubItem(token2, b);
					}
					continue;
				}
			}
			if ((object)a == null)
			{
				Phoenix.NetProtocol.CServer_PlayerGetRunesResult result = new Phoenix.NetProtocol.CServer_PlayerGetRunesResult();
				ProtoReader.NoteObject(result, b);
				a = result;
			}
			b.AppendExtensionData(a);
		}
		if ((object)a == null)
		{
			Phoenix.NetProtocol.CServer_PlayerGetRunesResult result = new Phoenix.NetProtocol.CServer_PlayerGetRunesResult();
			ProtoReader.NoteObject(result, b);
			a = result;
		}
		return a;
	}

	/// <summary>
	/// Writes a CServer_PlayerGetSoloRewards; Rune and Item are skipped at zero, but MissionId uses
	/// a different default.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CServer_PlayerGetSoloRewards a, ProtoWriter b) {
		if (a.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerGetSoloRewards))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_PlayerGetSoloRewards), a.GetType());
		}
		Phoenix.NetProtocol.CSessionInfo sessionInfo = a.SessionInfo;
		if (sessionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, b);
			Write(sessionInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		int missionId = a.MissionId;
		// Here -1 is the omitted value, not 0, so a MissionId of 0 is written and only -1 is left
		// off the wire.
		if (missionId != -1)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(missionId, b);
		}
		int rune = a.Rune;
		if (rune != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(rune, b);
		}
		int item = a.Item;
		if (item != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(item, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads fields 2 to 4 as plain Int32 values. An absent MissionId is not set to -1 here, so its
	/// value after reading is whatever the instance had when passed in or constructed.
	/// </summary>
	private static Phoenix.NetProtocol.CServer_PlayerGetSoloRewards Read(Phoenix.NetProtocol.CServer_PlayerGetSoloRewards a, ProtoReader b) {
		int num;
		while ((num = b.ReadFieldHeader()) > 0) {
			SubItemToken token;
			switch (num) {
			case 1: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetSoloRewards result = new Phoenix.NetProtocol.CServer_PlayerGetSoloRewards();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					Phoenix.NetProtocol.CSessionInfo sessionInfo3 = a.SessionInfo;
					token = ProtoReader.StartSubItem(b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo2 = Read(sessionInfo3, b);
					ProtoReader.EndSubItem(token, b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo = sessionInfo2;
					if ((object)sessionInfo != null)
					{
						a.SessionInfo = sessionInfo;
					}
					continue;
				}
			case 2: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetSoloRewards result = new Phoenix.NetProtocol.CServer_PlayerGetSoloRewards();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int missionId = b.ReadInt32();
					a.MissionId = missionId;
					continue;
				}
			case 3: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetSoloRewards result = new Phoenix.NetProtocol.CServer_PlayerGetSoloRewards();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int rune = b.ReadInt32();
					a.Rune = rune;
					continue;
				}
			case 4: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGetSoloRewards result = new Phoenix.NetProtocol.CServer_PlayerGetSoloRewards();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					int item = b.ReadInt32();
					a.Item = item;
					continue;
				}
			}
			if ((object)a == null)
			{
				Phoenix.NetProtocol.CServer_PlayerGetSoloRewards result = new Phoenix.NetProtocol.CServer_PlayerGetSoloRewards();
				ProtoReader.NoteObject(result, b);
				a = result;
			}
			b.AppendExtensionData(a);
		}
		if ((object)a == null)
		{
			Phoenix.NetProtocol.CServer_PlayerGetSoloRewards result = new Phoenix.NetProtocol.CServer_PlayerGetSoloRewards();
			ProtoReader.NoteObject(result, b);
			a = result;
		}
		return a;
	}

	/// <summary>
	/// Writes the session info, then each player entry in list order as its own length-delimited
	/// field 2 sub-message; a null or empty list writes nothing for field 2.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CServer_PlayerGlobalRankData a, ProtoWriter b) {
		if (a.GetType() != typeof(Phoenix.NetProtocol.CServer_PlayerGlobalRankData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CServer_PlayerGlobalRankData), a.GetType());
		}
		Phoenix.NetProtocol.CSessionInfo sessionInfo = a.SessionInfo;
		SubItemToken token;
		if (sessionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			token = ProtoWriter.StartSubItem(sessionInfo, b);
			Write(sessionInfo, b);
			ProtoWriter.EndSubItem(token, b);
		}
		List<Phoenix.NetProtocol.GlobalPlayerEntry> globalPlayerEntries = a.GlobalPlayerEntries;
		if (globalPlayerEntries != null)
		{
			List<Phoenix.NetProtocol.GlobalPlayerEntry>.Enumerator enumerator = globalPlayerEntries.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Phoenix.NetProtocol.GlobalPlayerEntry globalPlayerEntry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, b);
					// The token variable is reused, but each entry's token is closed by EndSubItem
					// before the next entry opens a new one.
					token = ProtoWriter.StartSubItem(globalPlayerEntry, b);
					Write(globalPlayerEntry, b);
					ProtoWriter.EndSubItem(token, b);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads a CServer_PlayerGlobalRankData. Field 1 is merged into the existing session info, and
	/// each field 2 occurrence yields one GlobalPlayerEntry per sub-message.
	/// </summary>
	private static Phoenix.NetProtocol.CServer_PlayerGlobalRankData Read(Phoenix.NetProtocol.CServer_PlayerGlobalRankData a, ProtoReader b) {
		int num;
		while ((num = b.ReadFieldHeader()) > 0) {
			SubItemToken token;
			switch (num) {
			case 1: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGlobalRankData result = new Phoenix.NetProtocol.CServer_PlayerGlobalRankData();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					Phoenix.NetProtocol.CSessionInfo sessionInfo3 = a.SessionInfo;
					token = ProtoReader.StartSubItem(b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo2 = Read(sessionInfo3, b);
					ProtoReader.EndSubItem(token, b);
					Phoenix.NetProtocol.CSessionInfo sessionInfo = sessionInfo2;
					if ((object)sessionInfo != null)
					{
						a.SessionInfo = sessionInfo;
					}
					continue;
				}
			case 2: {
					if ((object)a == null)
					{
						Phoenix.NetProtocol.CServer_PlayerGlobalRankData result = new Phoenix.NetProtocol.CServer_PlayerGlobalRankData();
						ProtoReader.NoteObject(result, b);
						a = result;
					}
					List<Phoenix.NetProtocol.GlobalPlayerEntry> list = a.GlobalPlayerEntries;
					if (list == null)
					{
						list = new List<Phoenix.NetProtocol.GlobalPlayerEntry>();
					}
					// Entries are read as a run: the loop continues while TryReadFieldHeader finds
					// field 2 again straight after the previous entry.
					int fieldNumber = b.FieldNumber;
					do
					{
						List<Phoenix.NetProtocol.GlobalPlayerEntry> source = list;
						token = ProtoReader.StartSubItem(b);
						// Passing null makes the nested Read build a fresh GlobalPlayerEntry for
						// each element instead of merging into an earlier one.
						Phoenix.NetProtocol.GlobalPlayerEntry item = Read((Phoenix.NetProtocol.GlobalPlayerEntry)null, b);
						ProtoReader.EndSubItem(token, b);
						source.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					continue;
				}
			}
			if ((object)a == null)
			{
				Phoenix.NetProtocol.CServer_PlayerGlobalRankData result = new Phoenix.NetProtocol.CServer_PlayerGlobalRankData();
				ProtoReader.NoteObject(result, b);
				a = result;
			}
			// Unrecognised fields are kept as extension data, the same as in the other Read
			// methods.
			b.AppendExtensionData(a);
		}
		if ((object)a == null)
		{
			Phoenix.NetProtocol.CServer_PlayerGlobalRankData result = new Phoenix.NetProtocol.CServer_PlayerGlobalRankData();
			ProtoReader.NoteObject(result, b);
			a = result;
		}
		return a;
	}
}
