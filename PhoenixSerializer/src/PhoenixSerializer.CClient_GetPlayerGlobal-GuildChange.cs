/*
 * Static Read and Write overloads, picked by parameter type, convert client request messages to
 * and from the protobuf wire format inside the partial PhoenixSerializer type model. In every
 * message here, field 1 is a nested CSessionInfo handled as a length-delimited sub-message by the
 * CSessionInfo overloads, and the higher fields are scalars or strings. Readers loop over field
 * headers, create the target only when needed, merge into any instance passed in, and keep
 * unrecognised fields as extension data. Writers reject subclasses, emit fields in ascending
 * number order, then append that stored extension data so unknown fields survive a read-then-write
 * round trip. Only the ProtoReader or ProtoWriter passed in carries state between calls.
 */
using System;
using System.CodeDom.Compiler;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class PhoenixSerializer : TypeModel
{
	/// <summary>
	/// Reads a CClient_GetPlayerGlobalRankData, merging into instance when it is non-null; only
	/// field 1 (the session info) is mapped, and every other field number falls through to
	/// extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData Read(Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader yields the next field number, or zero once the current message or
		// sub-item is exhausted, which ends the loop; fields may arrive in any order and each is
		// handled as it comes.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				// The object is created lazily at the first field, and NoteObject registers it
				// with the reader before any nested data is read, so the reader's object tracking
				// sees the outer object first.
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// The session info is length-delimited, so StartSubItem limits the reader to that
				// nested body, and EndSubItem must be called with the same token to return to the
				// outer message's bounds.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				// Passing the current SessionInfo lets a repeated field 1 merge into the object
				// already built rather than replace it; when it is null, the CSessionInfo reader
				// creates a fresh one.
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				// The result is assigned only when non-null, so an existing SessionInfo is never
				// cleared by this step.
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// Unknown field numbers are kept on the instance rather than skipped, so a later
				// Write can re-emit them through AppendExtensionData.
				source.AppendExtensionData(instance);
				break;
			}
		}
		// An empty message (no fields at all) still yields a new, registered instance with default
		// values, so callers never get null back from this method.
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetPlayerGlobalRankData();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GetPlayerGuild: optional session info as field 1, then PlayerId as field 2,
	/// then any kept extension data.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GetPlayerGuild instance, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted; a derived instance throws here, since no subtype fields
		// or subtype markers are written by this method.
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GetPlayerGuild))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GetPlayerGuild), instance.GetType());
		}
		// A null SessionInfo is simply left out, and on reading the absent field leaves the
		// property at whatever the target already had.
		if (instance.SessionInfo != null)
		{
			// The tag combines field number and wire type as (number << 3) | type; field 1 with
			// length-delimited type 2 gives 8 + 2 = 10, written as the single byte 0x0A.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// PlayerId is written even when it is zero, as field 2 varint; for example, tag (2 << 3) |
		// 0 = 0x10, and the value 300 encodes as 0xAC 0x02.
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		// Extension data goes last, after all known fields, so re-emitted unknown fields follow
		// the mapped ones in the output.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GetPlayerGuild; field 1 merges the session info and field 2 sets PlayerId,
	/// with all other numbers kept as extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetPlayerGuild Read(Phoenix.NetProtocol.CClient_GetPlayerGuild instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerGuild();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerGuild();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// A scalar field that appears twice overwrites the earlier value, so the last
				// occurrence on the wire wins.
				instance.PlayerId = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerGuild();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetPlayerGuild();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GetPlayerLeagueData: optional session info, then PlayerId (field 2) and
	/// Current (field 3) both unconditionally.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GetPlayerLeagueData instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GetPlayerLeagueData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GetPlayerLeagueData), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		// Current is written even when false, as varint 0 under tag 0x18, so a false value is
		// explicit on the wire.
		ProtoBuf.ProtoWriter.WriteBoolean(instance.Current, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GetPlayerLeagueData, mapping fields 1 to 3 and keeping other field numbers
	/// as extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetPlayerLeagueData Read(Phoenix.NetProtocol.CClient_GetPlayerLeagueData instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueData();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueData();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.PlayerId = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueData();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// If field 3 is absent, Current keeps its prior value on a merged instance or its
				// default on a new one.
				instance.Current = source.ReadBoolean();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueData();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueData();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GetPlayerLeagueDetails with the same layout as the guild request: optional
	/// session info, unconditional PlayerId, then extension data.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GetPlayerLeagueDetails; field 1 merges the session info, field 2 sets
	/// PlayerId, and other numbers become extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails Read(Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.PlayerId = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetPlayerLeagueDetails();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GetPlayerMailList: optional session info, PlayerId and Limit written
	/// unconditionally, FacebookId only when non-zero, then extension data.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GetPlayerMailList instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GetPlayerMailList))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GetPlayerMailList), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.Limit, dest);
		// A zero FacebookId is left off the wire, and a reader leaves the property untouched when
		// field 4 is absent, so a fresh instance round-trips zero.
		if (instance.FacebookId != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt64(instance.FacebookId, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GetPlayerMailList, mapping fields 1 to 4 and keeping any other field number
	/// as extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetPlayerMailList Read(Phoenix.NetProtocol.CClient_GetPlayerMailList instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerMailList();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerMailList();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.PlayerId = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerMailList();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.Limit = source.ReadUInt32();
				break;
			case 4:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerMailList();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// FacebookId is read as an unsigned 64-bit varint, matching the WriteUInt64 used
				// for field 4.
				instance.FacebookId = source.ReadUInt64();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetPlayerMailList();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetPlayerMailList();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GetSocialRecipients: optional session info, then PlayerId (field 2) and
	/// SocialTimestamp (field 3) unconditionally.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GetSocialRecipients instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GetSocialRecipients))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GetSocialRecipients), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		// SocialTimestamp is signed but sent as a plain varint, not zig-zag, so a negative value
		// takes the full ten bytes while small positive values stay short.
		ProtoBuf.ProtoWriter.WriteInt64(instance.SocialTimestamp, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GetSocialRecipients, mapping fields 1 to 3 and keeping any other field
	/// number as extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetSocialRecipients Read(Phoenix.NetProtocol.CClient_GetSocialRecipients instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSocialRecipients();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSocialRecipients();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.PlayerId = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSocialRecipients();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// ReadInt64 matches the plain varint written for field 3, so negative timestamps
				// read back unchanged.
				instance.SocialTimestamp = source.ReadInt64();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSocialRecipients();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetSocialRecipients();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GetSummonersCampDetails: optional session info, then PlayerId as field 2,
	/// then extension data.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GetSummonersCampDetails instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GetSummonersCampDetails))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GetSummonersCampDetails), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GetSummonersCampDetails; field 1 merges the session info, field 2 sets
	/// PlayerId, and others become extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GetSummonersCampDetails Read(Phoenix.NetProtocol.CClient_GetSummonersCampDetails instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSummonersCampDetails();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSummonersCampDetails();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.PlayerId = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GetSummonersCampDetails();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GetSummonersCampDetails();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GuildAcceptRequest: optional session info, then PlayerId (field 2) and
	/// MemberId (field 3) both unconditionally.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GuildAcceptRequest instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GuildAcceptRequest))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GuildAcceptRequest), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		// MemberId uses tag (3 << 3) | 0 = 0x18 and is emitted even when zero.
		ProtoBuf.ProtoWriter.WriteUInt32(instance.MemberId, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Reads a CClient_GuildAcceptRequest, mapping fields 1 to 3 and keeping any other field number
	/// as extension data.
	/// </summary>
	private static Phoenix.NetProtocol.CClient_GuildAcceptRequest Read(Phoenix.NetProtocol.CClient_GuildAcceptRequest instance, ProtoBuf.ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
			case 1:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GuildAcceptRequest();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Phoenix.NetProtocol.CSessionInfo sessionInfo = Read(instance.SessionInfo, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				break;
			case 2:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GuildAcceptRequest();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				instance.PlayerId = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GuildAcceptRequest();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				// MemberId and PlayerId are independent fields, so either may be missing and keeps
				// its existing value.
				instance.MemberId = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					instance = new Phoenix.NetProtocol.CClient_GuildAcceptRequest();
					ProtoBuf.ProtoReader.NoteObject(instance, source);
				}
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			instance = new Phoenix.NetProtocol.CClient_GuildAcceptRequest();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CClient_GuildChangeOptions with eleven numbered fields; the session info, Name,
	/// Message and Open are conditional, and the rest are written every time.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CClient_GuildChangeOptions instance, ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Phoenix.NetProtocol.CClient_GuildChangeOptions))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GuildChangeOptions), instance.GetType());
		}
		if (instance.SessionInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(instance.SessionInfo, dest);
			Write(instance.SessionInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.PlayerId, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.GuildId, dest);
		// A null Name is omitted rather than written as an empty string, so a reader can tell "no
		// name" from "empty name" only by the field's presence.
		if (instance.Name != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(instance.Name, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.MinPlayerRank, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.MinCastleLevel, dest);
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
		// Banner is sent as an unsigned 64-bit varint under tag (7 << 3) | 0 = 0x38.
		ProtoBuf.ProtoWriter.WriteUInt64(instance.Banner, dest);
		// Message follows the same rule as Name: it is written as a UTF-8 length-delimited string
		// only when non-null.
		if (instance.Message != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(instance.Message, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(instance.Private, dest);
		// Field numbers of 10 and above still fit a one-byte tag up to 15; field 10 varint gives
		// (10 << 3) | 0 = 80, written as 0x50.
		ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(instance.ChangeCost, dest);
		// Open is emitted only when true, under tag (11 << 3) | 0 = 0x58; a false Open produces no
		// bytes, unlike Private, which is written in both states.
		if (instance.Open)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(instance.Open, dest);
		}
		// Any unknown fields kept from an earlier read are appended after field 11.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
}
