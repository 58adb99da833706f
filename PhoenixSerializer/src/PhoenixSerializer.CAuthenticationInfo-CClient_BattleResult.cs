/*
 * Serializes and deserializes several protocol message types to and from the protobuf wire format
 * using protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per type.
 * Each Write first rejects any instance whose runtime type is not exactly the declared type. It
 * then emits numbered field headers and values in ascending field order, and finally appends any
 * captured unknown fields. Each Read loops over field headers until the reader reports 0,
 * switching on the field number. It creates the target object on first need, registers it with
 * NoteObject, and stores unrecognised fields as extension data so a later Write can emit them
 * again. Nested messages are framed with StartSubItem/EndSubItem and handed to the matching
 * overload of this class, so the Write and Read overloads call one another for CSessionInfo and
 * LootedFactory.
 */
using System;
using System.Collections.Generic;
using Phoenix.NetProtocol;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class PhoenixSerializer : TypeModel
{
	/// <summary>
	/// Emits fields 1 to 7, each only when it differs from its type's default: zero, false, or a
	/// null or empty string. An absent field is how the default travels, so the Read overload below
	/// must leave unmentioned properties untouched.
	/// </summary>
	private static void Write(CAuthenticationInfo instance, ProtoWriter dest)
	{
		// The check compares exact types, so a derived instance throws instead of being written
		// with only the base fields and silently losing its extra data.
		if (instance.GetType() != typeof(CAuthenticationInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CAuthenticationInfo), instance.GetType());
		}
		uint accountId = instance.AccountId;
		// A zero AccountId produces no bytes at all; reading such a message into an existing
		// object therefore keeps that object's previous AccountId rather than resetting it to 0.
		if (accountId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(accountId, dest);
		}
		ulong anonymousId = instance.AnonymousId;
		if (anonymousId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(anonymousId, dest);
		}
		ulong facebookId = instance.FacebookId;
		if (facebookId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(facebookId, dest);
		}
		string googleId = instance.GoogleId;
		// Null and "" are treated alike and both produce no field, so a receiver cannot
		// distinguish an empty GoogleId from one that was never set.
		if (googleId != null && googleId != string.Empty)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(googleId, dest);
		}
		string appleId = instance.AppleId;
		if (appleId != null && appleId != string.Empty)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(appleId, dest);
		}
		ulong steamId = instance.SteamId;
		if (steamId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(steamId, dest);
		}
		bool multiplatform = instance.Multiplatform;
		if (multiplatform)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(multiplatform, dest);
		}
		// Writes back any unknown fields that Read stored on this instance. Fields this code does
		// not recognise therefore survive a read-then-write round trip.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Merges into the given instance when it is non-null; otherwise an instance is created on the
	/// first field or at the end. Because every case overwrites its property, a field that repeats
	/// keeps its last value. For example, field 1 arriving as 5 and then 9 leaves AccountId at 9.
	/// </summary>
	private static CAuthenticationInfo Read(CAuthenticationInfo instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// is what ends this loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// Lazy creation is repeated in every case so that the object exists before its
				// first property is set. NoteObject registers the new object with the reader as
				// soon as it exists.
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo2 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo2, source);
					instance = cAuthenticationInfo2;
				}
				uint accountId = source.ReadUInt32();
				instance.AccountId = accountId;
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo3 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo3, source);
					instance = cAuthenticationInfo3;
				}
				ulong anonymousId = source.ReadUInt64();
				instance.AnonymousId = anonymousId;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo4 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo4, source);
					instance = cAuthenticationInfo4;
				}
				ulong facebookId = source.ReadUInt64();
				instance.FacebookId = facebookId;
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo5 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo5, source);
					instance = cAuthenticationInfo5;
				}
				string googleId = source.ReadString();
				// Only a non-null result replaces the property, so the existing value is kept
				// otherwise.
				if (googleId != null)
				{
					instance.GoogleId = googleId;
				}
				continue;
			}
			case 5:
			{
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo6 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo6, source);
					instance = cAuthenticationInfo6;
				}
				string appleId = source.ReadString();
				if (appleId != null)
				{
					instance.AppleId = appleId;
				}
				continue;
			}
			case 6:
			{
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo7 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo7, source);
					instance = cAuthenticationInfo7;
				}
				ulong steamId = source.ReadUInt64();
				instance.SteamId = steamId;
				continue;
			}
			case 7:
			{
				if (instance == null)
				{
					CAuthenticationInfo cAuthenticationInfo8 = new CAuthenticationInfo();
					ProtoReader.NoteObject(cAuthenticationInfo8, source);
					instance = cAuthenticationInfo8;
				}
				bool multiplatform = source.ReadBoolean();
				instance.Multiplatform = multiplatform;
				continue;
			}
			}
			// Any field number the switch does not handle arrives here. Rather than being
			// discarded, it is stored on the instance as extension data.
			if (instance == null)
			{
				CAuthenticationInfo cAuthenticationInfo9 = new CAuthenticationInfo();
				ProtoReader.NoteObject(cAuthenticationInfo9, source);
				instance = cAuthenticationInfo9;
			}
			source.AppendExtensionData(instance);
		}
		// Input with no fields still returns a new default instance, so a successful Read returns
		// a non-null object.
		if (instance == null)
		{
			CAuthenticationInfo cAuthenticationInfo10 = new CAuthenticationInfo();
			ProtoReader.NoteObject(cAuthenticationInfo10, source);
			instance = cAuthenticationInfo10;
		}
		return instance;
	}

	/// <summary>
	/// Follows the same default-skipping pattern as CAuthenticationInfo for fields 1 to 14. Zero
	/// numbers, false flags and null or empty OpponentName are omitted.
	/// </summary>
	private static void Write(CBattleLog instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CBattleLog))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CBattleLog), instance.GetType());
		}
		ulong battleId = instance.BattleId;
		if (battleId != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(battleId, dest);
		}
		uint attackerId = instance.AttackerId;
		if (attackerId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(attackerId, dest);
		}
		uint defenderId = instance.DefenderId;
		if (defenderId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(defenderId, dest);
		}
		string opponentName = instance.OpponentName;
		if (opponentName != null && opponentName != string.Empty)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(opponentName, dest);
		}
		long endTime = instance.EndTime;
		// EndTime is a signed long written as a plain varint without zigzag. Any negative value is
		// sign-extended and takes the full 10 bytes, while a small positive value takes 1 or 2
		// bytes.
		if (endTime != 0L)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt64(endTime, dest);
		}
		uint replayStorageId = instance.ReplayStorageId;
		if (replayStorageId != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(replayStorageId, dest);
		}
		uint replayVersion = instance.ReplayVersion;
		if (replayVersion != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(replayVersion, dest);
		}
		bool playerWon = instance.PlayerWon;
		if (playerWon)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(playerWon, dest);
		}
		int playerGold = instance.PlayerGold;
		// Int32 values under WireType.Variant are also sign-extended to 64 bits. A PlayerGold of
		// -1 therefore costs 10 bytes on the wire, whereas 100 costs 1.
		if (playerGold != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(playerGold, dest);
		}
		int playerElixir = instance.PlayerElixir;
		if (playerElixir != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
			ProtoWriter.WriteInt32(playerElixir, dest);
		}
		int playerScore = instance.PlayerScore;
		if (playerScore != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
			ProtoWriter.WriteInt32(playerScore, dest);
		}
		int opponentScore = instance.OpponentScore;
		if (opponentScore != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteInt32(opponentScore, dest);
		}
		bool revenged = instance.Revenged;
		if (revenged)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(revenged, dest);
		}
		int leaguePoints = instance.LeaguePoints;
		if (leaguePoints != 0)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteInt32(leaguePoints, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Accepts fields in any order and mirrors the CBattleLog Write field by field. Numbers 1 to 14
	/// map to the same properties and wire widths, so a value written by Write reads back into the
	/// same property.
	/// </summary>
	private static CBattleLog Read(CBattleLog instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog2 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog2, source);
					instance = cBattleLog2;
				}
				ulong battleId = source.ReadUInt64();
				instance.BattleId = battleId;
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog3 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog3, source);
					instance = cBattleLog3;
				}
				uint attackerId = source.ReadUInt32();
				instance.AttackerId = attackerId;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog4 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog4, source);
					instance = cBattleLog4;
				}
				uint defenderId = source.ReadUInt32();
				instance.DefenderId = defenderId;
				continue;
			}
			case 4:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog5 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog5, source);
					instance = cBattleLog5;
				}
				string opponentName = source.ReadString();
				if (opponentName != null)
				{
					instance.OpponentName = opponentName;
				}
				continue;
			}
			case 5:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog6 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog6, source);
					instance = cBattleLog6;
				}
				long endTime = source.ReadInt64();
				instance.EndTime = endTime;
				continue;
			}
			case 6:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog7 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog7, source);
					instance = cBattleLog7;
				}
				uint replayStorageId = source.ReadUInt32();
				instance.ReplayStorageId = replayStorageId;
				continue;
			}
			case 7:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog8 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog8, source);
					instance = cBattleLog8;
				}
				uint replayVersion = source.ReadUInt32();
				instance.ReplayVersion = replayVersion;
				continue;
			}
			case 8:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog9 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog9, source);
					instance = cBattleLog9;
				}
				bool playerWon = source.ReadBoolean();
				instance.PlayerWon = playerWon;
				continue;
			}
			case 9:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog10 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog10, source);
					instance = cBattleLog10;
				}
				int playerGold = source.ReadInt32();
				instance.PlayerGold = playerGold;
				continue;
			}
			case 10:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog11 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog11, source);
					instance = cBattleLog11;
				}
				int playerElixir = source.ReadInt32();
				instance.PlayerElixir = playerElixir;
				continue;
			}
			case 11:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog12 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog12, source);
					instance = cBattleLog12;
				}
				int playerScore = source.ReadInt32();
				instance.PlayerScore = playerScore;
				continue;
			}
			case 12:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog13 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog13, source);
					instance = cBattleLog13;
				}
				int opponentScore = source.ReadInt32();
				instance.OpponentScore = opponentScore;
				continue;
			}
			case 13:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog14 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog14, source);
					instance = cBattleLog14;
				}
				bool revenged = source.ReadBoolean();
				instance.Revenged = revenged;
				continue;
			}
			case 14:
			{
				if (instance == null)
				{
					CBattleLog cBattleLog15 = new CBattleLog();
					ProtoReader.NoteObject(cBattleLog15, source);
					instance = cBattleLog15;
				}
				int leaguePoints = source.ReadInt32();
				instance.LeaguePoints = leaguePoints;
				continue;
			}
			}
			// Unknown fields are kept on the instance, so a later Write of the same object
			// re-emits them after field 14.
			if (instance == null)
			{
				CBattleLog cBattleLog16 = new CBattleLog();
				ProtoReader.NoteObject(cBattleLog16, source);
				instance = cBattleLog16;
			}
			source.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			CBattleLog cBattleLog17 = new CBattleLog();
			ProtoReader.NoteObject(cBattleLog17, source);
			instance = cBattleLog17;
		}
		return instance;
	}

	/// <summary>
	/// Unlike the types above, PlayerId is written even when it is 0. MergingCode is written
	/// whenever it is non-null, so an empty string still produces a field 3 of length 0.
	/// </summary>
	private static void Write(CClient_ApproveMerging instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CClient_ApproveMerging))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CClient_ApproveMerging), instance.GetType());
		}
		CSessionInfo sessionInfo = instance.SessionInfo;
		// A null SessionInfo produces no field 1 at all; a non-null one is always framed, even if
		// its own Write emits nothing.
		if (sessionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// StartSubItem and EndSubItem bracket the nested message as a length-delimited block,
			// which is why the header uses WireType.String. The token must go to the matching
			// EndSubItem after the nested Write finishes.
			SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, dest);
			Write(sessionInfo, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		uint playerId = instance.PlayerId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(playerId, dest);
		string mergingCode = instance.MergingCode;
		if (mergingCode != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(mergingCode, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads fields 1 to 3 into the instance, handling nested session data through the CSessionInfo
	/// Read overload and keeping unknown fields as extension data.
	/// </summary>
	private static CClient_ApproveMerging Read(CClient_ApproveMerging instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					CClient_ApproveMerging cClient_ApproveMerging2 = new CClient_ApproveMerging();
					ProtoReader.NoteObject(cClient_ApproveMerging2, source);
					instance = cClient_ApproveMerging2;
				}
				// The current SessionInfo is passed into the nested Read, so a repeated field 1
				// merges its contents into the same object rather than replacing it.
				CSessionInfo sessionInfo2 = instance.SessionInfo;
				// Inside the sub-item the nested Read's ReadFieldHeader returns 0 at the block's
				// end. EndSubItem then moves the reader back to the outer message's fields.
				SubItemToken token = ProtoReader.StartSubItem(source);
				CSessionInfo obj = Read(sessionInfo2, source);
				ProtoReader.EndSubItem(token, source);
				CSessionInfo sessionInfo = obj;
				// The property is only assigned when the nested Read produced an object.
				if (sessionInfo != null)
				{
					instance.SessionInfo = sessionInfo;
				}
				continue;
			}
			case 2:
			{
				if (instance == null)
				{
					CClient_ApproveMerging cClient_ApproveMerging3 = new CClient_ApproveMerging();
					ProtoReader.NoteObject(cClient_ApproveMerging3, source);
					instance = cClient_ApproveMerging3;
				}
				uint playerId = source.ReadUInt32();
				instance.PlayerId = playerId;
				continue;
			}
			case 3:
			{
				if (instance == null)
				{
					CClient_ApproveMerging cClient_ApproveMerging4 = new CClient_ApproveMerging();
					ProtoReader.NoteObject(cClient_ApproveMerging4, source);
					instance = cClient_ApproveMerging4;
				}
				string mergingCode = source.ReadString();
				if (mergingCode != null)
				{
					instance.MergingCode = mergingCode;
				}
				continue;
			}
			}
			if (instance == null)
			{
				CClient_ApproveMerging cClient_ApproveMerging5 = new CClient_ApproveMerging();
				ProtoReader.NoteObject(cClient_ApproveMerging5, source);
				instance = cClient_ApproveMerging5;
			}
			source.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			CClient_ApproveMerging cClient_ApproveMerging6 = new CClient_ApproveMerging();
			ProtoReader.NoteObject(cClient_ApproveMerging6, source);
			instance = cClient_ApproveMerging6;
		}
		return instance;
	}

	/// <summary>
	/// Every scalar field 2 to 14 and 17 to 18 is written unconditionally, including zeros and
	/// false. These fields are therefore always present on the wire; only SessionInfo and the two
	/// factory lists can be absent.
	/// </summary>
	private static void Write(CClient_BattleResult instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CClient_BattleResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CClient_BattleResult), instance.GetType());
		}
		CSessionInfo sessionInfo = instance.SessionInfo;
		if (sessionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(sessionInfo, dest);
			Write(sessionInfo, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		uint attackerId = instance.AttackerId;
		// AttackerId and the other unconditional scalars cost at least two bytes (header plus
		// value) even when 0, unlike the default-skipping writers above.
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(attackerId, dest);
		ulong battleId = instance.BattleId;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteUInt64(battleId, dest);
		bool isGhost = instance.IsGhost;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(isGhost, dest);
		bool attackerWon = instance.AttackerWon;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(attackerWon, dest);
		uint defenderId = instance.DefenderId;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteUInt32(defenderId, dest);
		int attackerContainerGoldLoot = instance.AttackerContainerGoldLoot;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
		ProtoWriter.WriteInt32(attackerContainerGoldLoot, dest);
		int attackerContainerElixirLoot = instance.AttackerContainerElixirLoot;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
		ProtoWriter.WriteInt32(attackerContainerElixirLoot, dest);
		int attackerFactoriesGoldLoot = instance.AttackerFactoriesGoldLoot;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
		ProtoWriter.WriteInt32(attackerFactoriesGoldLoot, dest);
		int attackerFactoriesElixirLoot = instance.AttackerFactoriesElixirLoot;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
		ProtoWriter.WriteInt32(attackerFactoriesElixirLoot, dest);
		int defenderContainerGoldLoot = instance.DefenderContainerGoldLoot;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
		ProtoWriter.WriteInt32(defenderContainerGoldLoot, dest);
		int defenderContainerElixirLoot = instance.DefenderContainerElixirLoot;
		ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
		ProtoWriter.WriteInt32(defenderContainerElixirLoot, dest);
		int defenderFactoriesGoldLoot = instance.DefenderFactoriesGoldLoot;
		ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
		ProtoWriter.WriteInt32(defenderFactoriesGoldLoot, dest);
		int defenderFactoriesElixirLoot = instance.DefenderFactoriesElixirLoot;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
		ProtoWriter.WriteInt32(defenderFactoriesElixirLoot, dest);
		// Each LootedFactory becomes its own field-15 entry, each framed as a separate sub-item,
		// rather than one packed block.
		List<LootedFactory> attackerFactories = instance.AttackerFactories;
		// A null list and an empty list both write nothing, so a receiver sees no difference
		// between them.
		if (attackerFactories != null)
		{
			// Enumeration order is wire order, so a reader appending entries to a list rebuilds
			// the same sequence.
			foreach (LootedFactory item in attackerFactories)
			{
				ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
				SubItemToken token2 = ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoWriter.EndSubItem(token2, dest);
			}
		}
		List<LootedFactory> defenderFactories = instance.DefenderFactories;
		if (defenderFactories != null)
		{
			// Field 16 follows the same repeated sub-item layout as field 15, one framed
			// LootedFactory per element.
			foreach (LootedFactory item2 in defenderFactories)
			{
				ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
				SubItemToken token3 = ProtoWriter.StartSubItem(item2, dest);
				Write(item2, dest);
				ProtoWriter.EndSubItem(token3, dest);
			}
		}
		// The percentage fields come after both lists, which keeps the output in ascending
		// field-number order 1 to 18.
		int attackerPercentage = instance.AttackerPercentage;
		ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
		ProtoWriter.WriteInt32(attackerPercentage, dest);
		int defenderPercentage = instance.DefenderPercentage;
		ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
		ProtoWriter.WriteInt32(defenderPercentage, dest);
		// Unknown fields captured on this instance are appended last, after field 18, so they
		// follow all the known fields.
		ProtoWriter.AppendExtensionData(instance, dest);
	}
}
