/*
 * Reads and writes PhoenixGameData in the protobuf wire format, using protobuf-net's low-level
 * ProtoReader and ProtoWriter inside a partial TypeModel. Read walks the field headers of one
 * message and sends field numbers 1 to 175 to typed reads. It merges nested messages into existing
 * values and skips unknown numbers. Write emits the same numbers in ascending order and leaves out
 * default values. Nested wrappers and list elements go to the Read and Write overloads for their
 * own types. Number, wire type and list layout must match in both methods, so changing one field
 * means changing both.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixLibSerializer : TypeModel
{
    /// <summary>
    /// Fills a PhoenixGameData from the current message or sub-message in reader and returns it.
    /// obj may be null, and it is only created once there is something to store or the message
    /// ends. So an empty message still returns a fresh default instance, never null. A non-null obj
    /// is updated in place: fields absent from the stream keep their current values.
    /// </summary>
    private static Phoenix.PhoenixGameData Read(global::Phoenix.PhoenixGameData obj, ProtoReader reader)
    {
        // Holds the number of the header just read. The list cases pass it back to
        // TryReadFieldHeader, so their loops only continue while the next header repeats that same
        // number.
        int field;
        // ReadFieldHeader returns 0 at the end of the message, or at the end of the enclosing
        // sub-item when this is nested. That zero is the only exit from the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // One string variable is shared by every string case, because only one case runs per
            // pass.
            string s;
            // Dispatch uses only the field number. Each case must consume exactly one value, or
            // one contiguous run of a repeated field, and leave the reader at the next header.
            // Reading too little or too much would make every later header be parsed from the
            // wrong byte.
            switch (field)
            {
                // Field 1 with wire type String has the one-byte tag 0x0A, which is (1 << 3) | 2.
                // Fields 1 to 15 fit in a one-byte tag, and the higher numbers here take two.
                case 1: // "ServerUrl"
                    // NoteObject has to run right after construction and before any nested reads.
                    // protobuf-net's reference tracking can then resolve a later back-reference to
                    // this same instance. The same create-and-note line opens every case for that
                    // reason.
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // ReadString takes a varint length and then that many UTF-8 bytes. This is the
                    // protobuf string layout that WriteString produces in Write.
                    s = reader.ReadString();
                    // A null string leaves the existing ServerUrl as it is. The other string cases
                    // use the same guard.
                    if (s != null) { obj.ServerUrl = s; };
					// continue goes straight back to ReadFieldHeader. Nothing follows the switch
					// inside the loop, so it acts the same as the break in the default case. Every
					// case below ends the same way.
					continue;
                // ServerPort 8080 arrives as the tag 0x10, which is (2 << 3) | 0, followed by the
                // varint 0x90 0x3F. The first byte is the low seven bits 0x10 with the
                // continuation bit set, and the second is 8080 >> 7 = 63.
                case 2: // "ServerPort"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Scalars are plain assignments. If a field number occurs twice, the later
                    // value wins, as protobuf merge rules expect.
                    obj.ServerPort = reader.ReadInt32();
					continue;
                case 3: // "MultiselectWalls"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Write only sends this flag when it is true, so the payload byte is 1. A
                    // false value from Write is simply absent. Merging into an existing object
                    // whose flag is already true therefore leaves it true.
                    obj.MultiselectWalls = reader.ReadBoolean();
					continue;
                case 4: // "MapSizeX"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // MapSizeX 40 arrives as the tag 0x20 and the single byte 0x28. Varints below
                    // 128 take one byte. 300 takes two bytes, 0xAC 0x02, and 86400 takes three,
                    // 0x80 0xA3 0x05.
                    obj.MapSizeX = reader.ReadInt32();
					continue;
                case 5: // "MapSizeY"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // MapSizeX and MapSizeY are read independently. Nothing here checks them
                    // against each other, against CellSize, or for being positive, so any pair the
                    // stream carries is stored.
                    obj.MapSizeY = reader.ReadInt32();
					continue;
                // CellSize 1.5 arrives as the tag 0x35, which is (6 << 3) | 5, followed by the
                // four bytes 00 00 C0 3F. Those bytes are the single-precision pattern 0x3FC00000
                // in little-endian order. Every float field takes four value bytes, whatever its
                // value.
                case 6: // "CellSize"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // ReadSingle reads a 32-bit float. The writer must encode this field as a
                    // float, not as an integer.
                    obj.CellSize = reader.ReadSingle();
					continue;
                case 7: // "PvpGatchaMachine"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // PvpGatchaMachine and the other single integer fields are plain varint Int32
                    // reads. Each number is stored as it arrives, with no range or lookup check at
                    // this point.
                    obj.PvpGatchaMachine = reader.ReadInt32();
					continue;
                case 8: // "PvPDefenderLostProtectionTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // A negative Int32 such as -1 travels as a ten-byte varint: nine 0xFF bytes
                    // and then 0x01. That is because protobuf sign-extends int32 values to 64
                    // bits. ReadInt32 still yields -1. Zero never travels, since Write omits it.
                    obj.PvPDefenderLostProtectionTime = reader.ReadInt32();
					continue;
                // Fields 9 to 12 are Fixed32 floats, while their counterparts 13 to 16 are varint
                // ints. Each read must match the wire type Write uses, 5 for the first group and 0
                // for the second. For example, field 9 has the tag 0x4D and field 13 has 0x68.
                // Swapping ReadSingle and ReadInt32 between the groups would misread the four
                // value bytes as a varint, or the reverse.
                case 9: // "TroopsRegainingElixirPvPLost"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingElixirPvPLost = reader.ReadSingle();
					continue;
                // The three win-by-star elixir fields are read independently. A stream with 0.25,
                // 0.5 and 0.75 stores exactly those values. A stream that leaves out Won2Star
                // keeps that property unchanged while the other two update.
                case 10: // "TroopsRegainingElixirPvPWon1Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingElixirPvPWon1Star = reader.ReadSingle();
					continue;
                case 11: // "TroopsRegainingElixirPvPWon2Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingElixirPvPWon2Star = reader.ReadSingle();
					continue;
                case 12: // "TroopsRegainingElixirPvPWon3Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingElixirPvPWon3Star = reader.ReadSingle();
					continue;
                case 13: // "TroopsRegainingPvPLost"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPLost = reader.ReadInt32();
					continue;
                // The star-based troop counts in fields 14 to 16 are separate ints. A stream
                // carrying only field 15 updates TroopsRegainingPvPWon2Star and leaves Won1Star
                // and Won3Star as they were.
                case 14: // "TroopsRegainingPvPWon1Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPWon1Star = reader.ReadInt32();
					continue;
                case 15: // "TroopsRegainingPvPWon2Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPWon2Star = reader.ReadInt32();
					continue;
                // Field 16 is the first whose tag needs two bytes: (16 << 3) | 0 = 128 becomes
                // 0x80 0x01. No tag here needs three bytes, since the largest, (175 << 3) | 5 =
                // 1405, is below 16384.
                case 16: // "TroopsRegainingPvPWon3Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPWon3Star = reader.ReadInt32();
					continue;
                case 17: // "TroopsRegainingPvPMaxToRegain"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // ReadSingle yields a float, so a configured value such as 0.1 is held as the
                    // nearest single, about 0.100000001. Exact comparisons against double
                    // constants may therefore not match.
                    obj.TroopsRegainingPvPMaxToRegain = reader.ReadSingle();
					continue;
                case 18: // "PvPAttackerMultiplierBonus"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PvPAttackerMultiplierBonus = reader.ReadSingle();
					continue;
                case 19: // "StageToUnlockLeagues"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.StageToUnlockLeagues = reader.ReadInt32();
					continue;
                case 20: // "LeagueMinRefreshTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // LeagueMinRefreshTime is the only float among the league fields 19 to 27. Its
                    // tag is (20 << 3) | 5 = 165, sent as 0xA5 0x01, while its neighbours all use
                    // wire type 0.
                    obj.LeagueMinRefreshTime = reader.ReadSingle();
					continue;
                // BaseLeaguePoints through MinDefenderLeaguePointsToGain, fields 21 to 24, are
                // ints stored as read. A negative value is accepted and arrives as a ten-byte
                // varint.
                case 21: // "BaseLeaguePoints"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.BaseLeaguePoints = reader.ReadInt32();
					continue;
                case 22: // "BucketDifferencePoints"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.BucketDifferencePoints = reader.ReadInt32();
					continue;
                case 23: // "CastleLevelDifferencePoints"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.CastleLevelDifferencePoints = reader.ReadInt32();
					continue;
                case 24: // "MinDefenderLeaguePointsToGain"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MinDefenderLeaguePointsToGain = reader.ReadInt32();
					continue;
                case 25: // "LeaguesSeasonLength"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.LeaguesSeasonLength = reader.ReadInt32();
					continue;
                case 26: // "LeaguesSeasonCooldown"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.LeaguesSeasonCooldown = reader.ReadInt32();
					continue;
                case 27: // "LeaguesMinActivityInDays"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.LeaguesMinActivityInDays = reader.ReadInt32();
					continue;
                // AmountOfRunesFromChestPrize is an int stored as read. A value above 127, such as
                // 200, arrives as two varint bytes, 0xC8 0x01.
                case 28: // "AmountOfRunesFromChestPrize"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AmountOfRunesFromChestPrize = reader.ReadInt32();
					continue;
                // TaskToUnlockPVP, MissionToUnlockAdventure, MissionToUnlockRuneLab and
                // LastMissionFromChapter1 are plain ints to this method. They are not looked up or
                // checked for existence here.
                case 29: // "TaskToUnlockPVP"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TaskToUnlockPVP = reader.ReadInt32();
					continue;
                case 30: // "MissionToUnlockAdventure"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MissionToUnlockAdventure = reader.ReadInt32();
					continue;
                case 31: // "MissionToUnlockRuneLab"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MissionToUnlockRuneLab = reader.ReadInt32();
					continue;
                case 32: // "LastMissionFromChapter1"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.LastMissionFromChapter1 = reader.ReadInt32();
					continue;
                // PlayerProgressPowerMultiplier, field 33, is a float with the two-byte tag 0x8D
                // 0x02. A stream value of 1.0 follows it as 00 00 80 3F.
                case 33: // "PlayerProgressPowerMultiplier"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PlayerProgressPowerMultiplier = reader.ReadSingle();
					continue;
                // Field 34 with wire type String has the tag (34 << 3) | 2 = 274, sent as 0x92
                // 0x02. A varint length and the nested message body come after it.
                case 34: // "GridNeutralColorProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Sub-messages are length-delimited. The token from StartSubItem bounds the
                    // nested Read so that it stops at the sub-message end. EndSubItem must get
                    // that same token, in that order, or the outer loop loses its position.
                    var tokenGridNeutralColorProtoWrapper = ProtoReader.StartSubItem(reader);
                    // The current value is passed in, so a repeated occurrence merges into the
                    // existing object instead of replacing it.
                    var valGridNeutralColorProtoWrapper = Read(obj.___GridNeutralColorProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenGridNeutralColorProtoWrapper, reader);
                    // A null result keeps the old wrapper. A non-null one is stored, which matters
                    // when the field was previously null and a new object was built.
                    if (valGridNeutralColorProtoWrapper != null) { obj.___GridNeutralColorProtoWrapper = valGridNeutralColorProtoWrapper; };
					continue;
                case 35: // "GridValidColorProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Every sub-item case declares its own token and value names because all
                    // sections of a C# switch share one declaration scope. A new case must use
                    // fresh names, or it will not compile. The create-and-note line avoids the
                    // clash by keeping tmp inside braces.
                    var tokenGridValidColorProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valGridValidColorProtoWrapper = Read(obj.___GridValidColorProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenGridValidColorProtoWrapper, reader);
                    if (valGridValidColorProtoWrapper != null) { obj.___GridValidColorProtoWrapper = valGridValidColorProtoWrapper; };
					continue;
                case 36: // "GridInvalidColorProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenGridInvalidColorProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valGridInvalidColorProtoWrapper = Read(obj.___GridInvalidColorProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenGridInvalidColorProtoWrapper, reader);
                    if (valGridInvalidColorProtoWrapper != null) { obj.___GridInvalidColorProtoWrapper = valGridInvalidColorProtoWrapper; };
					continue;
                case 37: // "GridSecondaryInvalidColorProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenGridSecondaryInvalidColorProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valGridSecondaryInvalidColorProtoWrapper = Read(obj.___GridSecondaryInvalidColorProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenGridSecondaryInvalidColorProtoWrapper, reader);
                    if (valGridSecondaryInvalidColorProtoWrapper != null) { obj.___GridSecondaryInvalidColorProtoWrapper = valGridSecondaryInvalidColorProtoWrapper; };
					continue;
                // Star1Percents to Star3Percents are three independent ints. No ordering between
                // them is checked when they are read.
                case 38: // "Star1Percents"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.Star1Percents = reader.ReadInt32();
					continue;
                case 39: // "Star2Percents"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.Star2Percents = reader.ReadInt32();
					continue;
                case 40: // "Star3Percents"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.Star3Percents = reader.ReadInt32();
					continue;
                // BattleLength has the tag (41 << 3) | 0 = 328, sent as 0xC8 0x02. A value of 180
                // follows as 0xB4 0x01.
                case 41: // "BattleLength"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.BattleLength = reader.ReadInt32();
					continue;
                case 42: // "MaxScores"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxScores = reader.ReadInt32();
					continue;
                case 43: // "AttackerColorProtoWrapper"
                    // AttackerColor and DefenderColor use the same merge-into-current pattern as
                    // the grid colours. Field 43's tag is (43 << 3) | 2 = 346, sent as 0xDA 0x02.
                    // A stream without field 43 or 44 leaves both wrappers exactly as the object
                    // already held them.
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenAttackerColorProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valAttackerColorProtoWrapper = Read(obj.___AttackerColorProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenAttackerColorProtoWrapper, reader);
                    if (valAttackerColorProtoWrapper != null) { obj.___AttackerColorProtoWrapper = valAttackerColorProtoWrapper; };
					continue;
                case 44: // "DefenderColorProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenDefenderColorProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valDefenderColorProtoWrapper = Read(obj.___DefenderColorProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenDefenderColorProtoWrapper, reader);
                    if (valDefenderColorProtoWrapper != null) { obj.___DefenderColorProtoWrapper = valDefenderColorProtoWrapper; };
					continue;
                case 45: // "IsAttackedClearDelay"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.IsAttackedClearDelay = reader.ReadSingle();
					continue;
                // DelayAfterBattle is an int, while IsAttackedClearDelay just above is a float.
                // The two delays use different wire types, Variant and Fixed32, so their reads
                // must not be swapped.
                case 46: // "DelayAfterBattle"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DelayAfterBattle = reader.ReadInt32();
					continue;
                // MaximumUnitsSlots and MaximumSpellSlots are single ints. UnitSlotOnThLevels and
                // SpellSlotOnThLevels arrive separately as int lists in fields 108 and 109, and
                // this method does not relate the two kinds.
                case 47: // "MaximumUnitsSlots"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaximumUnitsSlots = reader.ReadInt32();
					continue;
                case 48: // "MaximumSpellSlots"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaximumSpellSlots = reader.ReadInt32();
					continue;
                // FreeSquadsLoosingRatio is a float stored as read. Nothing here limits it to the
                // range 0 to 1.
                case 49: // "FreeSquadsLoosingRatio"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FreeSquadsLoosingRatio = reader.ReadSingle();
					continue;
                // The territory settings in fields 50 to 52 mix three encodings: a varint int, a
                // Fixed32 float and a varint bool. Each needs the matching read in its own case.
                case 50: // "TerritoryMapMinBorder"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TerritoryMapMinBorder = reader.ReadInt32();
					continue;
                case 51: // "TerritoryBorderVelocity"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TerritoryBorderVelocity = reader.ReadSingle();
					continue;
                case 52: // "TerritoryBorderPrioritizeEnemy"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Like field 3, this flag only appears when true. Its tag (52 << 3) | 0 = 416
                    // is sent as 0xA0 0x03, followed by 0x01.
                    obj.TerritoryBorderPrioritizeEnemy = reader.ReadBoolean();
					continue;
                // ManaRegenerationRate is the first of the mana floats in fields 53 to 56. Field
                // 53's tag is (53 << 3) | 5 = 429, sent as 0xAD 0x03.
                case 53: // "ManaRegenerationRate"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaRegenerationRate = reader.ReadSingle();
					continue;
                case 54: // "ManaMinValue"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaMinValue = reader.ReadSingle();
					continue;
                // ManaMinValue, ManaMaxValue and ManaStartValue are stored exactly as read.
                // Nothing here checks that the minimum does not exceed the maximum or that the
                // start lies between them.
                case 55: // "ManaMaxValue"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaMaxValue = reader.ReadSingle();
					continue;
                case 56: // "ManaStartValue"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaStartValue = reader.ReadSingle();
					continue;
                // The win score multipliers in fields 57 and 58 are floats. A multiplier of 1.0
                // arrives as 00 00 80 3F. A zero is never sent, so the existing value stays in
                // place.
                case 57: // "AttackerWinScoreMultiplier"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AttackerWinScoreMultiplier = reader.ReadSingle();
					continue;
                case 58: // "DefenderWinScoreMultiplier"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DefenderWinScoreMultiplier = reader.ReadSingle();
					continue;
                // RestrictedEnemyAreaWidth and RestrictedEnemyAreaHeight are ints read
                // independently. Nothing here checks them against MapSizeX or MapSizeY.
                case 59: // "RestrictedEnemyAreaWidth"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RestrictedEnemyAreaWidth = reader.ReadInt32();
					continue;
                case 60: // "RestrictedEnemyAreaHeight"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RestrictedEnemyAreaHeight = reader.ReadInt32();
					continue;
                // DefaultLanguage is a plain string like ServerUrl. Its two-byte tag is (61 << 3)
                // | 2 = 490, sent as 0xEA 0x03, followed by a length and the UTF-8 bytes.
                case 61: // "DefaultLanguage"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    s = reader.ReadString();
                    if (s != null) { obj.DefaultLanguage = s; };
					continue;
                case 62: // "ArmySchool3DIcons"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ArmySchool3DIcons = reader.ReadBoolean();
					continue;
                case 63: // "MaxMissionsForMissionIndicator"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxMissionsForMissionIndicator = reader.ReadInt32();
					continue;
                case 64: // "MaxWorkerCount"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxWorkerCount = reader.ReadInt32();
					continue;
                case 65: // "WorkerPrice"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.WorkerPrice = reader.ReadInt32();
					continue;
                // RefillLootContainerPercentage and MaxWaitTimeForTutorialSkip are floats placed
                // among int fields. Their cases must keep ReadSingle, because Write sends both as
                // Fixed32.
                case 66: // "RefillLootContainerPercentage"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RefillLootContainerPercentage = reader.ReadSingle();
					continue;
                case 67: // "MaxWaitTimeForTutorialSkip"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxWaitTimeForTutorialSkip = reader.ReadSingle();
					continue;
                case 68: // "MaxMailItemsToFetch"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxMailItemsToFetch = reader.ReadInt32();
					continue;
                case 69: // "LootRefreshCount"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.LootRefreshCount = reader.ReadInt32();
					continue;
                case 70: // "WorkerUnit"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.WorkerUnit = reader.ReadInt32();
					continue;
                // ShockShaman and Healer, like WorkerUnit, are single ints. This method stores
                // them without resolving them to anything.
                case 71: // "ShockShaman"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ShockShaman = reader.ReadInt32();
					continue;
                case 72: // "Healer"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.Healer = reader.ReadInt32();
					continue;
                // SummonersCampPriceCooldown and SummonersCampMaxUnits are ints read on their own.
                // The price table arrives separately as a list in field 75.
                case 73: // "SummonersCampPriceCooldown"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonersCampPriceCooldown = reader.ReadInt32();
					continue;
                case 74: // "SummonersCampMaxUnits"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonersCampMaxUnits = reader.ReadInt32();
					continue;
                case 75: // "SummonersCampPrice"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // The temporary list is filled completely before it is assigned. If a read
                    // throws partway through the run, SummonersCampPrice keeps its previous list
                    // rather than a partial one.
                    List<System.Int32> lstTmp_SummonersCampPrice = new List<System.Int32>();
                    // Repeated ints can arrive unpacked, with one tag per value, or packed as a
                    // single length-delimited block. Packed data has wire type String, so any
                    // other wire type means unpacked.
                    if (reader.WireType != WireType.String)
                    {
                      // Unpacked branch. TryReadFieldHeader only consumes the next header if it
                      // has this same field number. That way a run of values such as 10, 20, 30
                      // under tag 75 lands in one list, and the loop stops cleanly at the next
                      // different field.
                      do { lstTmp_SummonersCampPrice.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      // Packed branch. The block length bounds the sub-item, and HasSubValue keeps
                      // reading varints until that bound is reached. For example, a block holding
                      // 10, 20, 30 yields [10, 20, 30]. An empty block yields an empty list.
                      var sumArr_SummonersCampPrice = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_SummonersCampPrice.Add(reader.ReadInt32()); }
                      // After EndSubItem the reader sits just past the packed block, so the outer
                      // loop resumes at the following header. Field 75's packed tag is (75 << 3) |
                      // 2 = 602, sent as 0xDA 0x04.
                      ProtoReader.EndSubItem(sumArr_SummonersCampPrice, reader);
                    }
                    // A new list is built on every occurrence and replaces the property. Values
                    // are not appended to a list that is already there. If the same tag shows up
                    // again later, separated by other fields, only that later run survives.
                    obj.SummonersCampPrice = lstTmp_SummonersCampPrice;
					continue;
                // The three rarity wrappers in fields 76 to 78 are single sub-messages, not lists.
                // A repeated occurrence merges into the current wrapper instead of adding an
                // entry. Field 76's tag is (76 << 3) | 2 = 610, sent as 0xE2 0x04.
                case 76: // "RarityCommonProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenRarityCommonProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valRarityCommonProtoWrapper = Read(obj.___RarityCommonProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenRarityCommonProtoWrapper, reader);
                    if (valRarityCommonProtoWrapper != null) { obj.___RarityCommonProtoWrapper = valRarityCommonProtoWrapper; };
					continue;
                case 77: // "RarityLegendaryProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenRarityLegendaryProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valRarityLegendaryProtoWrapper = Read(obj.___RarityLegendaryProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenRarityLegendaryProtoWrapper, reader);
                    if (valRarityLegendaryProtoWrapper != null) { obj.___RarityLegendaryProtoWrapper = valRarityLegendaryProtoWrapper; };
					continue;
                case 78: // "RarityRareProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenRarityRareProtoWrapper = ProtoReader.StartSubItem(reader);
                    var valRarityRareProtoWrapper = Read(obj.___RarityRareProtoWrapper, reader);
                    ProtoReader.EndSubItem(tokenRarityRareProtoWrapper, reader);
                    if (valRarityRareProtoWrapper != null) { obj.___RarityRareProtoWrapper = valRarityRareProtoWrapper; };
					continue;
                // WarmUpDuration, field 79, is a float with the tag (79 << 3) | 5 = 637, sent as
                // 0xFD 0x04. A value of 2.0 follows as 00 00 00 40.
                case 79: // "WarmUpDuration"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.WarmUpDuration = reader.ReadSingle();
					continue;
                // Fields 80 to 90 each hold one int per building kind and are read independently.
                // Equal values across them are accepted as they come. Field 80's tag, (80 << 3) |
                // 0 = 640, is sent as 0x80 0x05.
                case 80: // "TownHallBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TownHallBuilding = reader.ReadInt32();
					continue;
                case 81: // "InfanteryCampBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.InfanteryCampBuilding = reader.ReadInt32();
					continue;
                case 82: // "MagicSchoolBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MagicSchoolBuilding = reader.ReadInt32();
					continue;
                case 83: // "MachineCampBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MachineCampBuilding = reader.ReadInt32();
					continue;
                case 84: // "MountedCampBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MountedCampBuilding = reader.ReadInt32();
					continue;
                case 85: // "SummonerCampBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonerCampBuilding = reader.ReadInt32();
					continue;
                case 86: // "RuneLabBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RuneLabBuilding = reader.ReadInt32();
					continue;
                case 87: // "GuildHouseBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GuildHouseBuilding = reader.ReadInt32();
					continue;
                case 88: // "GoldFactoryBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GoldFactoryBuilding = reader.ReadInt32();
					continue;
                case 89: // "ElixirFactoryBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ElixirFactoryBuilding = reader.ReadInt32();
					continue;
                case 90: // "ArmyCampBuilding"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ArmyCampBuilding = reader.ReadInt32();
					continue;
                // ArmySchoolNumberOfColumns and MagicSchoolNumberOfColumns are stored as read. A
                // zero is never in a stream from Write, so a fresh object keeps whatever column
                // count its constructor set.
                case 91: // "ArmySchoolNumberOfColumns"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ArmySchoolNumberOfColumns = reader.ReadInt32();
					continue;
                case 92: // "MagicSchoolNumberOfColumns"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MagicSchoolNumberOfColumns = reader.ReadInt32();
					continue;
                case 93: // "MaxInventorySize"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxInventorySize = reader.ReadInt32();
					continue;
                // The chest fields 94 to 96 are plain ints. GuildChest in field 153 is read the
                // same way, much later in the stream.
                case 94: // "GoldChest"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GoldChest = reader.ReadInt32();
					continue;
                case 95: // "BronzeChest"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.BronzeChest = reader.ReadInt32();
					continue;
                case 96: // "TimeChest"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TimeChest = reader.ReadInt32();
					continue;
                case 97: // "MultiRunesAmount"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MultiRunesAmount = reader.ReadInt32();
					continue;
                // The rune dust and XP multipliers in fields 98 to 101 are floats. Each takes four
                // bytes after a two-byte tag, and the stored value is the single nearest to the
                // one that was written.
                case 98: // "RuneDustXpExchangeMul"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RuneDustXpExchangeMul = reader.ReadSingle();
					continue;
                case 99: // "RuneDustXpEnhanceMul"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RuneDustXpEnhanceMul = reader.ReadSingle();
					continue;
                case 100: // "XpBonusForScrificedRuneTier2"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.XpBonusForScrificedRuneTier2 = reader.ReadSingle();
					continue;
                case 101: // "XpBonusForScrificedRuneTier3"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.XpBonusForScrificedRuneTier3 = reader.ReadSingle();
					continue;
                case 102: // "MinLevelStartCooldown"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MinLevelStartCooldown = reader.ReadInt32();
					continue;
                case 103: // "MinLevelWavesCooldown"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MinLevelWavesCooldown = reader.ReadInt32();
					continue;
                case 104: // "GemsCostRanges"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked handling as SummonersCampPrice. The list is replaced,
                    // not merged.
                    List<System.Int32> lstTmp_GemsCostRanges = new List<System.Int32>();
                    // Field 104's packed tag is (104 << 3) | 2 = 834, sent as 0xC2 0x06. An
                    // unpacked element would instead carry (104 << 3) | 0 = 832, sent as 0xC0
                    // 0x06. Its Variant wire type is what sends it down this branch.
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_GemsCostRanges.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_GemsCostRanges = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_GemsCostRanges.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_GemsCostRanges, reader);
                    }
                    // The list is assigned even when empty. An empty packed block gives an empty
                    // list, which is different from the field being absent, where GemsCostRanges
                    // keeps its previous value.
                    obj.GemsCostRanges = lstTmp_GemsCostRanges;
					continue;
                case 105: // "GemsCostPerRange"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked handling. Index alignment with GemsCostRanges is not
                    // checked here, so each list keeps whatever length the stream gives.
                    List<System.Int32> lstTmp_GemsCostPerRange = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_GemsCostPerRange.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_GemsCostPerRange = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_GemsCostPerRange.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_GemsCostPerRange, reader);
                    }
                    obj.GemsCostPerRange = lstTmp_GemsCostPerRange;
					continue;
                // FreeAccelerationTime sits between the gem cost lists and the platform sizes but
                // is an ordinary int. Reading it does not touch either list.
                case 106: // "FreeAccelerationTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FreeAccelerationTime = reader.ReadInt32();
					continue;
                case 107: // "PlatformSizesProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Lists of messages can't be packed, so there is no wire-type branch. Each
                    // element is its own length-delimited sub-item under a repeated tag.
                    List<global::DalviVan.Proto.RectWrapper> lstTmp_PlatformSizesProtoWrapper = new List<global::DalviVan.Proto.RectWrapper>();
					do {
						// Each element of field 107 starts with its own tag, (107 << 3) | 2 = 858
						// sent as 0xDA 0x06, and its own length. Three rectangles therefore mean
						// three tag-length-body groups, and this loop collects them as long as
						// they are contiguous.
						var tokenPlatformSizesProtoWrapper = ProtoReader.StartSubItem(reader);
                    	// null is passed so that every element is a new instance. Merging into a
                    	// shared one would fold all entries together.
                    	lstTmp_PlatformSizesProtoWrapper.Add(Read((global::DalviVan.Proto.RectWrapper)null, reader));
						// The loop continues while the next header repeats field 107. The finished
						// list then replaces the property.
						ProtoReader.EndSubItem(tokenPlatformSizesProtoWrapper, reader);} while (reader.TryReadFieldHeader(field));
                    obj.___PlatformSizesProtoWrapper = lstTmp_PlatformSizesProtoWrapper;
					continue;
                case 108: // "UnitSlotOnThLevels"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_UnitSlotOnThLevels = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_UnitSlotOnThLevels.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_UnitSlotOnThLevels = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_UnitSlotOnThLevels.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_UnitSlotOnThLevels, reader);
                    }
                    // UnitSlotOnThLevels, SpellSlotOnThLevels and QueueSlotOnThLevels are read and
                    // stored separately. Nothing here checks that the three lists have the same
                    // length.
                    obj.UnitSlotOnThLevels = lstTmp_UnitSlotOnThLevels;
					continue;
                case 109: // "SpellSlotOnThLevels"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_SpellSlotOnThLevels = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_SpellSlotOnThLevels.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_SpellSlotOnThLevels = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_SpellSlotOnThLevels.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_SpellSlotOnThLevels, reader);
                    }
                    obj.SpellSlotOnThLevels = lstTmp_SpellSlotOnThLevels;
					continue;
                case 110: // "QueueSlotOnThLevels"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_QueueSlotOnThLevels = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_QueueSlotOnThLevels.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_QueueSlotOnThLevels = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_QueueSlotOnThLevels.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_QueueSlotOnThLevels, reader);
                    }
                    obj.QueueSlotOnThLevels = lstTmp_QueueSlotOnThLevels;
					continue;
                case 111: // "SoftExchangeValProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Repeated sub-messages, each read into a fresh instance and bounded by its
                    // own token.
                    List<global::DalviVan.Proto.Vector2int32Wrapper> lstTmp_SoftExchangeValProtoWrapper = new List<global::DalviVan.Proto.Vector2int32Wrapper>();
					// The do-while reads one element before it tests for more. That is correct
					// because this case is only entered after ReadFieldHeader returned 111, so at
					// least one element is waiting. Field 111's tag is 0xFA 0x06.
					do {
						var tokenSoftExchangeValProtoWrapper = ProtoReader.StartSubItem(reader);
                    	// The cast determines which Read overload runs, because a bare null gives
                    	// overload resolution no type to go by.
                    	lstTmp_SoftExchangeValProtoWrapper.Add(Read((global::DalviVan.Proto.Vector2int32Wrapper)null, reader));
						ProtoReader.EndSubItem(tokenSoftExchangeValProtoWrapper, reader);} while (reader.TryReadFieldHeader(field));
                    // The finished list holds the elements in stream order and replaces the
                    // property, so any earlier entries on the object are discarded.
                    obj.___SoftExchangeValProtoWrapper = lstTmp_SoftExchangeValProtoWrapper;
					continue;
                case 112: // "BaseRiskFactor"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.BaseRiskFactor = reader.ReadSingle();
					continue;
                case 113: // "AdvantageRiskFactor1"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AdvantageRiskFactor1 = reader.ReadSingle();
					continue;
                case 114: // "AdvantageRiskFactor2"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AdvantageRiskFactor2 = reader.ReadSingle();
					continue;
                case 115: // "AdvantageRiskFactor3"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AdvantageRiskFactor3 = reader.ReadSingle();
					continue;
                // The risk factors in fields 112 to 120 are all Fixed32 floats. Each takes a
                // two-byte tag plus four value bytes. A factor missing from the stream keeps its
                // current value.
                case 116: // "DisdvantageRiskFactor1"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DisdvantageRiskFactor1 = reader.ReadSingle();
					continue;
                case 117: // "DisdvantageRiskFactor2"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DisdvantageRiskFactor2 = reader.ReadSingle();
					continue;
                case 118: // "DisdvantageRiskFactor3"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DisdvantageRiskFactor3 = reader.ReadSingle();
					continue;
                case 119: // "PlayerPVERiskFactor"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PlayerPVERiskFactor = reader.ReadSingle();
					continue;
                case 120: // "EnemyPVERiskFactor"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.EnemyPVERiskFactor = reader.ReadSingle();
					continue;
                // CallToArmsRange is a float, while CallToArmsMaxToSend and
                // CallToArmsResetCooldown are ints. Swapping ReadSingle and ReadInt32 between them
                // would misread the wire types Write uses.
                case 121: // "CallToArmsRange"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.CallToArmsRange = reader.ReadSingle();
					continue;
                case 122: // "CallToArmsMaxToSend"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.CallToArmsMaxToSend = reader.ReadInt32();
					continue;
                case 123: // "CallToArmsResetCooldown"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.CallToArmsResetCooldown = reader.ReadInt32();
					continue;
                case 124: // "CallToArmsMaxOwned"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_CallToArmsMaxOwned = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_CallToArmsMaxOwned.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_CallToArmsMaxOwned = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_CallToArmsMaxOwned.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_CallToArmsMaxOwned, reader);
                    }
                    obj.CallToArmsMaxOwned = lstTmp_CallToArmsMaxOwned;
					continue;
                // CallToArmsBuffs is read separately from CallToArmsMaxOwned. The two lists are
                // not checked against each other's length.
                case 125: // "CallToArmsBuffs"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_CallToArmsBuffs = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_CallToArmsBuffs.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_CallToArmsBuffs = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_CallToArmsBuffs.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_CallToArmsBuffs, reader);
                    }
                    obj.CallToArmsBuffs = lstTmp_CallToArmsBuffs;
					continue;
                case 126: // "CallToArmsPrefabPath"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // A nested message, not a plain string field. It merges into the current value
                    // just like the colour wrappers.
                    var tokenCallToArmsPrefabPath = ProtoReader.StartSubItem(reader);
                    // Field 126's tag is (126 << 3) | 2 = 1010, sent as 0xF2 0x07. The body is
                    // whatever the Write overload for this property's type produced.
                    var valCallToArmsPrefabPath = Read(obj.CallToArmsPrefabPath, reader);
                    ProtoReader.EndSubItem(tokenCallToArmsPrefabPath, reader);
                    if (valCallToArmsPrefabPath != null) { obj.CallToArmsPrefabPath = valCallToArmsPrefabPath; };
					continue;
                case 127: // "SpawnTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SpawnTime = reader.ReadSingle();
					continue;
                // MusicPlayer and MusicPlayerWeb, fields 128 and 129, are separate nested
                // messages. Field 128's tag is (128 << 3) | 2 = 1026, sent as 0x82 0x08.
                case 128: // "MusicPlayer"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // A sub-message merged into the existing MusicPlayer value. A null result
                    // leaves it unchanged.
                    var tokenMusicPlayer = ProtoReader.StartSubItem(reader);
                    var valMusicPlayer = Read(obj.MusicPlayer, reader);
                    ProtoReader.EndSubItem(tokenMusicPlayer, reader);
                    if (valMusicPlayer != null) { obj.MusicPlayer = valMusicPlayer; };
					continue;
                case 129: // "MusicPlayerWeb"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    var tokenMusicPlayerWeb = ProtoReader.StartSubItem(reader);
                    var valMusicPlayerWeb = Read(obj.MusicPlayerWeb, reader);
                    ProtoReader.EndSubItem(tokenMusicPlayerWeb, reader);
                    if (valMusicPlayerWeb != null) { obj.MusicPlayerWeb = valMusicPlayerWeb; };
					continue;
                // TutorialCharacterA and TutorialCharacterB are ints stored as read. A stream may
                // set one without the other.
                case 130: // "TutorialCharacterA"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TutorialCharacterA = reader.ReadInt32();
					continue;
                case 131: // "TutorialCharacterB"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TutorialCharacterB = reader.ReadInt32();
					continue;
                case 132: // "MaxReplaySpeed"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxReplaySpeed = reader.ReadSingle();
					continue;
                // ReplayProtocolVer is stored as read. Nothing in this method compares it with any
                // other value.
                case 133: // "ReplayProtocolVer"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ReplayProtocolVer = reader.ReadInt32();
					continue;
                case 134: // "CustomReplayTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.CustomReplayTime = reader.ReadInt32();
					continue;
                case 135: // "DefaultNotificationTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DefaultNotificationTime = reader.ReadInt32();
					continue;
                case 136: // "PvpNextPlayerCost"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_PvpNextPlayerCost = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_PvpNextPlayerCost.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      // Example: an unpacked run of field 136 tags holding 100, 200 and 400 builds
                      // [100, 200, 400]. A packed block with the same values builds the same list.
                      var sumArr_PvpNextPlayerCost = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_PvpNextPlayerCost.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_PvpNextPlayerCost, reader);
                    }
                    obj.PvpNextPlayerCost = lstTmp_PvpNextPlayerCost;
					continue;
                case 137: // "CreateGuildPrice"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.CreateGuildPrice = reader.ReadInt32();
					continue;
                // MaxChatHistory and the guild price fields 137 to 140 are plain ints. A value
                // such as 500 follows its two-byte tag as 0xF4 0x03.
                case 138: // "MaxChatHistory"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxChatHistory = reader.ReadInt32();
					continue;
                case 139: // "ChangeBannerPrice"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ChangeBannerPrice = reader.ReadInt32();
					continue;
                case 140: // "ChangeNamePrice"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ChangeNamePrice = reader.ReadInt32();
					continue;
                case 141: // "GuildFlagBGPalleteProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Each palette entry is a separate sub-message read into a new instance. The
                    // three palette fields below work the same way.
                    List<global::DalviVan.Proto.ColorWrapper> lstTmp_GuildFlagBGPalleteProtoWrapper = new List<global::DalviVan.Proto.ColorWrapper>();
					do {
						var tokenGuildFlagBGPalleteProtoWrapper = ProtoReader.StartSubItem(reader);
                    	// The background, border and icon palettes, fields 141 to 143, are
                    	// independent lists. Field 141's tag is (141 << 3) | 2 = 1130, sent as
                    	// 0xEA 0x08 once per entry. A palette with no entries never reaches its
                    	// case, so that property keeps its earlier value.
                    	lstTmp_GuildFlagBGPalleteProtoWrapper.Add(Read((global::DalviVan.Proto.ColorWrapper)null, reader));
						ProtoReader.EndSubItem(tokenGuildFlagBGPalleteProtoWrapper, reader);} while (reader.TryReadFieldHeader(field));
                    obj.___GuildFlagBGPalleteProtoWrapper = lstTmp_GuildFlagBGPalleteProtoWrapper;
					continue;
                case 142: // "GuildFlagBorderPalleteProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    List<global::DalviVan.Proto.ColorWrapper> lstTmp_GuildFlagBorderPalleteProtoWrapper = new List<global::DalviVan.Proto.ColorWrapper>();
					do {
						var tokenGuildFlagBorderPalleteProtoWrapper = ProtoReader.StartSubItem(reader);
                    	lstTmp_GuildFlagBorderPalleteProtoWrapper.Add(Read((global::DalviVan.Proto.ColorWrapper)null, reader));
						ProtoReader.EndSubItem(tokenGuildFlagBorderPalleteProtoWrapper, reader);} while (reader.TryReadFieldHeader(field));
                    obj.___GuildFlagBorderPalleteProtoWrapper = lstTmp_GuildFlagBorderPalleteProtoWrapper;
					continue;
                case 143: // "GuildFlagIconPalleteProtoWrapper"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    List<global::DalviVan.Proto.ColorWrapper> lstTmp_GuildFlagIconPalleteProtoWrapper = new List<global::DalviVan.Proto.ColorWrapper>();
					do {
						var tokenGuildFlagIconPalleteProtoWrapper = ProtoReader.StartSubItem(reader);
                    	lstTmp_GuildFlagIconPalleteProtoWrapper.Add(Read((global::DalviVan.Proto.ColorWrapper)null, reader));
						ProtoReader.EndSubItem(tokenGuildFlagIconPalleteProtoWrapper, reader);} while (reader.TryReadFieldHeader(field));
                    obj.___GuildFlagIconPalleteProtoWrapper = lstTmp_GuildFlagIconPalleteProtoWrapper;
					continue;
                // MaxGuildBanners to MaxGuildSecondaryColors, fields 144 to 148, are counts read
                // independently. None of them is checked against the number of palette entries
                // read above.
                case 144: // "MaxGuildBanners"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildBanners = reader.ReadInt32();
					continue;
                case 145: // "MaxGuildSymbols"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildSymbols = reader.ReadInt32();
					continue;
                case 146: // "MaxGuildFrames"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildFrames = reader.ReadInt32();
					continue;
                case 147: // "MaxGuildPrimaryColors"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildPrimaryColors = reader.ReadInt32();
					continue;
                case 148: // "MaxGuildSecondaryColors"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildSecondaryColors = reader.ReadInt32();
					continue;
                // GuildFame's packed tag is (149 << 3) | 2 = 1194, sent as 0xAA 0x09. A block
                // holding 1 and 300 has length 3 and the bytes 0x01 0xAC 0x02.
                case 149: // "GuildFame"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_GuildFame = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_GuildFame.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_GuildFame = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_GuildFame.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_GuildFame, reader);
                    }
                    obj.GuildFame = lstTmp_GuildFame;
					continue;
                // GuildDefenderFame is read separately from GuildFame, and the two lists may
                // differ in length.
                case 150: // "GuildDefenderFame"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_GuildDefenderFame = new List<System.Int32>();
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_GuildDefenderFame.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_GuildDefenderFame = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_GuildDefenderFame.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_GuildDefenderFame, reader);
                    }
                    obj.GuildDefenderFame = lstTmp_GuildDefenderFame;
					continue;
                case 151: // "FullChestFame"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FullChestFame = reader.ReadInt32();
					continue;
                // ChestResetTime and FullChestFame are ints. A value of 86400 takes three varint
                // bytes, 0x80 0xA3 0x05.
                case 152: // "ChestResetTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ChestResetTime = reader.ReadInt32();
					continue;
                case 153: // "GuildChest"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GuildChest = reader.ReadInt32();
					continue;
                // GuildNameMaxSize and THLevelToUnlockGuild are ints stored as read. No name is
                // checked against the size here.
                case 154: // "GuildNameMaxSize"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GuildNameMaxSize = reader.ReadInt32();
					continue;
                case 155: // "THLevelToUnlockGuild"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.THLevelToUnlockGuild = reader.ReadInt32();
					continue;
                case 156: // "BadWordsDictionary"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // A sub-message merged into the existing BadWordsDictionary value. A null
                    // result keeps the old one.
                    var tokenBadWordsDictionary = ProtoReader.StartSubItem(reader);
                    // Field 156's tag is (156 << 3) | 2 = 1250, sent as 0xE2 0x09.
                    var valBadWordsDictionary = Read(obj.BadWordsDictionary, reader);
                    ProtoReader.EndSubItem(tokenBadWordsDictionary, reader);
                    if (valBadWordsDictionary != null) { obj.BadWordsDictionary = valBadWordsDictionary; };
					continue;
                // GuildMaxDaysToFetchPendingRequests is an int with the tag (157 << 3) | 0 = 1256,
                // sent as 0xE8 0x09.
                case 157: // "GuildMaxDaysToFetchPendingRequests"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GuildMaxDaysToFetchPendingRequests = reader.ReadInt32();
					continue;
                case 158: // "FactoryEnableCollectAfterSeconds"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // FactoryEnableCollectAfterSeconds and FactoryEnableCollectFactor are floats
                    // read independently. A value of 0.5 arrives as 00 00 00 3F after the tag.
                    obj.FactoryEnableCollectAfterSeconds = reader.ReadSingle();
					continue;
                case 159: // "FactoryEnableCollectFactor"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FactoryEnableCollectFactor = reader.ReadSingle();
					continue;
                // The summoner dust gifts in fields 160 and 161 are ints read independently of
                // each other.
                case 160: // "SummonerDustGiftForPlayingPlayers"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonerDustGiftForPlayingPlayers = reader.ReadInt32();
					continue;
                case 161: // "SummonerDustGiftForNewPlayers"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonerDustGiftForNewPlayers = reader.ReadInt32();
					continue;
                // The social limits in fields 162 to 167 are plain ints stored as read. None of
                // them is checked against another.
                case 162: // "SocialMaxInvites"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SocialMaxInvites = reader.ReadInt32();
					continue;
                case 163: // "SocialMaxFriendsPerPage"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SocialMaxFriendsPerPage = reader.ReadInt32();
					continue;
                case 164: // "SocialFriendsFetchLimit"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SocialFriendsFetchLimit = reader.ReadInt32();
					continue;
                case 165: // "SocialResetTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SocialResetTime = reader.ReadInt32();
					continue;
                case 166: // "SocialProductionObjectsData"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SocialProductionObjectsData = reader.ReadInt32();
					continue;
                case 167: // "SocialDevelopmentObjectsData"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SocialDevelopmentObjectsData = reader.ReadInt32();
					continue;
                case 168: // "SessionsToPlayForRating"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SessionsToPlayForRating = reader.ReadInt32();
					continue;
                case 169: // "LevelForRating"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.LevelForRating = reader.ReadInt32();
					continue;
                // WorldChat and RecruitChat are plain strings, replaced outright rather than
                // merged. Field 170's tag is (170 << 3) | 2 = 1362, sent as 0xD2 0x0A.
                case 170: // "WorldChat"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    s = reader.ReadString();
                    if (s != null) { obj.WorldChat = s; };
					continue;
                case 171: // "RecruitChat"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    s = reader.ReadString();
                    if (s != null) { obj.RecruitChat = s; };
					continue;
                // MaxGuildLevels, MaxGuildChestStages and PvPLastStageStarsLimit are ints. None of
                // them is compared with GuildMembersMax, whose length is whatever the stream
                // holds.
                case 172: // "MaxGuildLevels"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildLevels = reader.ReadInt32();
					continue;
                case 173: // "MaxGuildChestStages"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxGuildChestStages = reader.ReadInt32();
					continue;
                case 174: // "PvPLastStageStarsLimit"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PvPLastStageStarsLimit = reader.ReadInt32();
					continue;
                case 175: // "GuildMembersMax"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Same packed/unpacked int list handling. The stored list replaces any earlier
                    // one.
                    List<System.Int32> lstTmp_GuildMembersMax = new List<System.Int32>();
                    // GuildMembersMax has the highest known field number. Its packed tag is (175
                    // << 3) | 2 = 1402, sent as 0xFA 0x0A. Any field above 175 falls to the
                    // default case and is skipped.
                    if (reader.WireType != WireType.String)
                    {
                      do { lstTmp_GuildMembersMax.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                      var sumArr_GuildMembersMax = ProtoReader.StartSubItem(reader);
                      while (ProtoReader.HasSubValue(WireType.Variant, reader)) { lstTmp_GuildMembersMax.Add(reader.ReadInt32()); }
                      ProtoReader.EndSubItem(sumArr_GuildMembersMax, reader);
                    }
                    obj.GuildMembersMax = lstTmp_GuildMembersMax;
					continue;
                // An unknown field number is still skipped by wire type, so streams from a newer
                // writer with extra fields can be read. The object is created first so that a
                // message made only of unknown fields still yields an instance.
                default:
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
					// SkipField consumes the unknown value. Without it, the next header read would
					// start partway through that data.
					reader.SkipField();
					// This break only leaves the switch. The while loop goes on to the next
					// header.
					break;
            }
        }
        // Covers an empty message, where the loop never ran, so callers always get a non-null
        // result.
        if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
        // When obj was passed in, this returns that same reference. A caller merging into an
        // existing instance therefore gets it back updated, not a copy.
        return obj;
    }
    /// <summary>
    /// Writes the PhoenixGameData fields 1 to 175 in the form Read above takes them back: zero,
    /// false and null are left out, int lists go as packed blocks and the wrapper lists as one
    /// sub-message per entry.
    /// </summary>
    private static void Write(global::Phoenix.PhoenixGameData obj, ProtoWriter writer)
    {
        // The exact-type test makes a subclass instance throw instead of being written as only its
        // PhoenixGameData fields, which would leave out the subclass's own data. obj must not be
        // null, since calling GetType on a null reference throws.
        if (obj.GetType() != typeof(global::Phoenix.PhoenixGameData)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.PhoenixGameData), obj.GetType()); }
        // Strings are skipped only when null. Any other value gets the tag 0x0A, a length and its
        // UTF-8 bytes, and Read's case 1 assigns it back.
        if (obj.ServerUrl != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.ServerUrl, writer); }
        // Zero ints are not written. A ServerPort of 0 produces no bytes at all. Reading into a
        // fresh object then leaves whatever the constructor set, and reading into an existing
        // object keeps its old port.
        if (obj.ServerPort != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ServerPort, writer); }
        // Only true is written, as the tag 0x18 followed by 0x01, two bytes in all.
        if (obj.MultiselectWalls) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteBoolean(obj.MultiselectWalls, writer); }
        if (obj.MapSizeX != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MapSizeX, writer); }
        if (obj.MapSizeY != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MapSizeY, writer); }
        // The float test treats -0f as equal to 0f, so a negative zero is dropped and the target
        // keeps its existing value on read. NaN compares unequal to 0f, so it is written.
        if (obj.CellSize != 0f) { ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.CellSize, writer); }
        if (obj.PvpGatchaMachine != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.PvpGatchaMachine, writer); }
        if (obj.PvPDefenderLostProtectionTime != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.PvPDefenderLostProtectionTime, writer); }
        // Fields 9 to 12 go out as Fixed32 and fields 13 to 16 as Variant. Each header's wire type
        // here must match the read that Read uses for that number.
        if (obj.TroopsRegainingElixirPvPLost != 0f) { ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.TroopsRegainingElixirPvPLost, writer); }
        if (obj.TroopsRegainingElixirPvPWon1Star != 0f) { ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.TroopsRegainingElixirPvPWon1Star, writer); }
        if (obj.TroopsRegainingElixirPvPWon2Star != 0f) { ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.TroopsRegainingElixirPvPWon2Star, writer); }
        if (obj.TroopsRegainingElixirPvPWon3Star != 0f) { ProtoWriter.WriteFieldHeader(12, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.TroopsRegainingElixirPvPWon3Star, writer); }
        // Fields 13 to 15 still have one-byte tags, 0x68, 0x70 and 0x78. Field 16 is the first
        // that needs two, 0x80 0x01.
        if (obj.TroopsRegainingPvPLost != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TroopsRegainingPvPLost, writer); }
        if (obj.TroopsRegainingPvPWon1Star != 0) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TroopsRegainingPvPWon1Star, writer); }
        if (obj.TroopsRegainingPvPWon2Star != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TroopsRegainingPvPWon2Star, writer); }
        if (obj.TroopsRegainingPvPWon3Star != 0) { ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TroopsRegainingPvPWon3Star, writer); }
        if (obj.TroopsRegainingPvPMaxToRegain != 0f) { ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.TroopsRegainingPvPMaxToRegain, writer); }
        if (obj.PvPAttackerMultiplierBonus != 0f) { ProtoWriter.WriteFieldHeader(18, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.PvPAttackerMultiplierBonus, writer); }
        if (obj.StageToUnlockLeagues != 0) { ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.StageToUnlockLeagues, writer); }
        // LeagueMinRefreshTime is the one Fixed32 field among the league ints, written with the
        // tag 0xA5 0x01.
        if (obj.LeagueMinRefreshTime != 0f) { ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.LeagueMinRefreshTime, writer); }
        if (obj.BaseLeaguePoints != 0) { ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.BaseLeaguePoints, writer); }
        if (obj.BucketDifferencePoints != 0) { ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.BucketDifferencePoints, writer); }
        if (obj.CastleLevelDifferencePoints != 0) { ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.CastleLevelDifferencePoints, writer); }
        if (obj.MinDefenderLeaguePointsToGain != 0) { ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MinDefenderLeaguePointsToGain, writer); }
        if (obj.LeaguesSeasonLength != 0) { ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.LeaguesSeasonLength, writer); }
        if (obj.LeaguesSeasonCooldown != 0) { ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.LeaguesSeasonCooldown, writer); }
        if (obj.LeaguesMinActivityInDays != 0) { ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.LeaguesMinActivityInDays, writer); }
        if (obj.AmountOfRunesFromChestPrize != 0) { ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.AmountOfRunesFromChestPrize, writer); }
        if (obj.TaskToUnlockPVP != 0) { ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TaskToUnlockPVP, writer); }
        if (obj.MissionToUnlockAdventure != 0) { ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MissionToUnlockAdventure, writer); }
        if (obj.MissionToUnlockRuneLab != 0) { ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MissionToUnlockRuneLab, writer); }
        if (obj.LastMissionFromChapter1 != 0) { ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.LastMissionFromChapter1, writer); }
        if (obj.PlayerProgressPowerMultiplier != 0f) { ProtoWriter.WriteFieldHeader(33, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.PlayerProgressPowerMultiplier, writer); }
        // Sub-messages are written as tag, length and body. The length is filled in when
        // EndSubItem closes the token, so StartSubItem and EndSubItem must stay paired around the
        // nested Write. That Write overload is chosen by the property's type.
        if (obj.___GridNeutralColorProtoWrapper != null) { ProtoWriter.WriteFieldHeader(34, WireType.String, writer); SubItemToken token34 = ProtoWriter.StartSubItem(obj.___GridNeutralColorProtoWrapper, writer); Write(obj.___GridNeutralColorProtoWrapper, writer); ProtoWriter.EndSubItem(token34, writer); }
        if (obj.___GridValidColorProtoWrapper != null) { ProtoWriter.WriteFieldHeader(35, WireType.String, writer); SubItemToken token35 = ProtoWriter.StartSubItem(obj.___GridValidColorProtoWrapper, writer); Write(obj.___GridValidColorProtoWrapper, writer); ProtoWriter.EndSubItem(token35, writer); }
        if (obj.___GridInvalidColorProtoWrapper != null) { ProtoWriter.WriteFieldHeader(36, WireType.String, writer); SubItemToken token36 = ProtoWriter.StartSubItem(obj.___GridInvalidColorProtoWrapper, writer); Write(obj.___GridInvalidColorProtoWrapper, writer); ProtoWriter.EndSubItem(token36, writer); }
        if (obj.___GridSecondaryInvalidColorProtoWrapper != null) { ProtoWriter.WriteFieldHeader(37, WireType.String, writer); SubItemToken token37 = ProtoWriter.StartSubItem(obj.___GridSecondaryInvalidColorProtoWrapper, writer); Write(obj.___GridSecondaryInvalidColorProtoWrapper, writer); ProtoWriter.EndSubItem(token37, writer); }
        // Star percentages go out as varints only when nonzero. A Star1Percents of 50 writes 0xB0
        // 0x02 followed by 0x32.
        if (obj.Star1Percents != 0) { ProtoWriter.WriteFieldHeader(38, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.Star1Percents, writer); }
        if (obj.Star2Percents != 0) { ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.Star2Percents, writer); }
        if (obj.Star3Percents != 0) { ProtoWriter.WriteFieldHeader(40, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.Star3Percents, writer); }
        if (obj.BattleLength != 0) { ProtoWriter.WriteFieldHeader(41, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.BattleLength, writer); }
        if (obj.MaxScores != 0) { ProtoWriter.WriteFieldHeader(42, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxScores, writer); }
        // A null wrapper writes nothing, so Read leaves the target's wrapper as it was. This
        // format has no way to send a null that clears an existing wrapper.
        if (obj.___AttackerColorProtoWrapper != null) { ProtoWriter.WriteFieldHeader(43, WireType.String, writer); SubItemToken token43 = ProtoWriter.StartSubItem(obj.___AttackerColorProtoWrapper, writer); Write(obj.___AttackerColorProtoWrapper, writer); ProtoWriter.EndSubItem(token43, writer); }
        if (obj.___DefenderColorProtoWrapper != null) { ProtoWriter.WriteFieldHeader(44, WireType.String, writer); SubItemToken token44 = ProtoWriter.StartSubItem(obj.___DefenderColorProtoWrapper, writer); Write(obj.___DefenderColorProtoWrapper, writer); ProtoWriter.EndSubItem(token44, writer); }
        if (obj.IsAttackedClearDelay != 0f) { ProtoWriter.WriteFieldHeader(45, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.IsAttackedClearDelay, writer); }
        if (obj.DelayAfterBattle != 0) { ProtoWriter.WriteFieldHeader(46, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.DelayAfterBattle, writer); }
        if (obj.MaximumUnitsSlots != 0) { ProtoWriter.WriteFieldHeader(47, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaximumUnitsSlots, writer); }
        if (obj.MaximumSpellSlots != 0) { ProtoWriter.WriteFieldHeader(48, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaximumSpellSlots, writer); }
        if (obj.FreeSquadsLoosingRatio != 0f) { ProtoWriter.WriteFieldHeader(49, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.FreeSquadsLoosingRatio, writer); }
        if (obj.TerritoryMapMinBorder != 0) { ProtoWriter.WriteFieldHeader(50, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TerritoryMapMinBorder, writer); }
        if (obj.TerritoryBorderVelocity != 0f) { ProtoWriter.WriteFieldHeader(51, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.TerritoryBorderVelocity, writer); }
        if (obj.TerritoryBorderPrioritizeEnemy) { ProtoWriter.WriteFieldHeader(52, WireType.Variant, writer); ProtoWriter.WriteBoolean(obj.TerritoryBorderPrioritizeEnemy, writer); }
        // The mana settings in fields 53 to 56 go out as Fixed32 floats. A ManaMaxValue of 100
        // writes 0xBD 0x03 followed by 00 00 C8 42.
        if (obj.ManaRegenerationRate != 0f) { ProtoWriter.WriteFieldHeader(53, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.ManaRegenerationRate, writer); }
        if (obj.ManaMinValue != 0f) { ProtoWriter.WriteFieldHeader(54, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.ManaMinValue, writer); }
        if (obj.ManaMaxValue != 0f) { ProtoWriter.WriteFieldHeader(55, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.ManaMaxValue, writer); }
        if (obj.ManaStartValue != 0f) { ProtoWriter.WriteFieldHeader(56, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.ManaStartValue, writer); }
        if (obj.AttackerWinScoreMultiplier != 0f) { ProtoWriter.WriteFieldHeader(57, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.AttackerWinScoreMultiplier, writer); }
        if (obj.DefenderWinScoreMultiplier != 0f) { ProtoWriter.WriteFieldHeader(58, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.DefenderWinScoreMultiplier, writer); }
        if (obj.RestrictedEnemyAreaWidth != 0) { ProtoWriter.WriteFieldHeader(59, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.RestrictedEnemyAreaWidth, writer); }
        if (obj.RestrictedEnemyAreaHeight != 0) { ProtoWriter.WriteFieldHeader(60, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.RestrictedEnemyAreaHeight, writer); }
        // DefaultLanguage uses the same null test as ServerUrl: the tag 0xEA 0x03, then a length
        // and the bytes.
        if (obj.DefaultLanguage != null) { ProtoWriter.WriteFieldHeader(61, WireType.String, writer); ProtoWriter.WriteString(obj.DefaultLanguage, writer); }
        if (obj.ArmySchool3DIcons) { ProtoWriter.WriteFieldHeader(62, WireType.Variant, writer); ProtoWriter.WriteBoolean(obj.ArmySchool3DIcons, writer); }
        if (obj.MaxMissionsForMissionIndicator != 0) { ProtoWriter.WriteFieldHeader(63, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxMissionsForMissionIndicator, writer); }
        if (obj.MaxWorkerCount != 0) { ProtoWriter.WriteFieldHeader(64, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxWorkerCount, writer); }
        if (obj.WorkerPrice != 0) { ProtoWriter.WriteFieldHeader(65, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.WorkerPrice, writer); }
        if (obj.RefillLootContainerPercentage != 0f) { ProtoWriter.WriteFieldHeader(66, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.RefillLootContainerPercentage, writer); }
        if (obj.MaxWaitTimeForTutorialSkip != 0f) { ProtoWriter.WriteFieldHeader(67, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.MaxWaitTimeForTutorialSkip, writer); }
        if (obj.MaxMailItemsToFetch != 0) { ProtoWriter.WriteFieldHeader(68, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxMailItemsToFetch, writer); }
        if (obj.LootRefreshCount != 0) { ProtoWriter.WriteFieldHeader(69, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.LootRefreshCount, writer); }
        if (obj.WorkerUnit != 0) { ProtoWriter.WriteFieldHeader(70, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.WorkerUnit, writer); }
        if (obj.ShockShaman != 0) { ProtoWriter.WriteFieldHeader(71, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ShockShaman, writer); }
        if (obj.Healer != 0) { ProtoWriter.WriteFieldHeader(72, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.Healer, writer); }
        if (obj.SummonersCampPriceCooldown != 0) { ProtoWriter.WriteFieldHeader(73, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SummonersCampPriceCooldown, writer); }
        if (obj.SummonersCampMaxUnits != 0) { ProtoWriter.WriteFieldHeader(74, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SummonersCampMaxUnits, writer); }
        // A null list writes nothing, but an empty list still writes the tag 0xDA 0x04 and a zero
        // length. Read turns that back into an empty list. For the int lists, null and empty
        // therefore stay distinct across a round trip.
        if (obj.SummonersCampPrice != null)
        {
            ProtoWriter.WriteFieldHeader(75, WireType.String, writer);
            SubItemToken token75 = ProtoWriter.StartSubItem(obj.SummonersCampPrice, writer);
            // SetPackedField marks field 75 as packed inside this sub-item. The per-item
            // WriteFieldHeader calls below then emit no tag, so the block holds bare varints.
            ProtoWriter.SetPackedField(75, writer);
            // Example: [10, 20, 30] becomes 0xDA 0x04, the length 0x03, then 0x0A 0x14 0x1E. A
            // negative item would take ten bytes inside the block.
            foreach (int item in obj.SummonersCampPrice) { ProtoWriter.WriteFieldHeader(75, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            // EndSubItem writes back the block length, which is how Read's packed branch knows
            // where the values stop.
            ProtoWriter.EndSubItem(token75, writer);
        }
        // The rarity wrappers come after field 75's list and before field 79, following the
        // ascending order. Each is written only when non-null, with the tag 0xE2 0x04 for field
        // 76.
        if (obj.___RarityCommonProtoWrapper != null) { ProtoWriter.WriteFieldHeader(76, WireType.String, writer); SubItemToken token76 = ProtoWriter.StartSubItem(obj.___RarityCommonProtoWrapper, writer); Write(obj.___RarityCommonProtoWrapper, writer); ProtoWriter.EndSubItem(token76, writer); }
        if (obj.___RarityLegendaryProtoWrapper != null) { ProtoWriter.WriteFieldHeader(77, WireType.String, writer); SubItemToken token77 = ProtoWriter.StartSubItem(obj.___RarityLegendaryProtoWrapper, writer); Write(obj.___RarityLegendaryProtoWrapper, writer); ProtoWriter.EndSubItem(token77, writer); }
        if (obj.___RarityRareProtoWrapper != null) { ProtoWriter.WriteFieldHeader(78, WireType.String, writer); SubItemToken token78 = ProtoWriter.StartSubItem(obj.___RarityRareProtoWrapper, writer); Write(obj.___RarityRareProtoWrapper, writer); ProtoWriter.EndSubItem(token78, writer); }
        if (obj.WarmUpDuration != 0f) { ProtoWriter.WriteFieldHeader(79, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.WarmUpDuration, writer); }
        // Building ids in fields 80 to 90 go out as varints only when nonzero. When read back, an
        // id of 0 cannot be told apart from an absent field.
        if (obj.TownHallBuilding != 0) { ProtoWriter.WriteFieldHeader(80, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TownHallBuilding, writer); }
        if (obj.InfanteryCampBuilding != 0) { ProtoWriter.WriteFieldHeader(81, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.InfanteryCampBuilding, writer); }
        if (obj.MagicSchoolBuilding != 0) { ProtoWriter.WriteFieldHeader(82, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MagicSchoolBuilding, writer); }
        if (obj.MachineCampBuilding != 0) { ProtoWriter.WriteFieldHeader(83, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MachineCampBuilding, writer); }
        if (obj.MountedCampBuilding != 0) { ProtoWriter.WriteFieldHeader(84, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MountedCampBuilding, writer); }
        if (obj.SummonerCampBuilding != 0) { ProtoWriter.WriteFieldHeader(85, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SummonerCampBuilding, writer); }
        if (obj.RuneLabBuilding != 0) { ProtoWriter.WriteFieldHeader(86, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.RuneLabBuilding, writer); }
        if (obj.GuildHouseBuilding != 0) { ProtoWriter.WriteFieldHeader(87, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.GuildHouseBuilding, writer); }
        if (obj.GoldFactoryBuilding != 0) { ProtoWriter.WriteFieldHeader(88, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.GoldFactoryBuilding, writer); }
        if (obj.ElixirFactoryBuilding != 0) { ProtoWriter.WriteFieldHeader(89, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ElixirFactoryBuilding, writer); }
        if (obj.ArmyCampBuilding != 0) { ProtoWriter.WriteFieldHeader(90, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ArmyCampBuilding, writer); }
        if (obj.ArmySchoolNumberOfColumns != 0) { ProtoWriter.WriteFieldHeader(91, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ArmySchoolNumberOfColumns, writer); }
        if (obj.MagicSchoolNumberOfColumns != 0) { ProtoWriter.WriteFieldHeader(92, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MagicSchoolNumberOfColumns, writer); }
        if (obj.MaxInventorySize != 0) { ProtoWriter.WriteFieldHeader(93, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxInventorySize, writer); }
        if (obj.GoldChest != 0) { ProtoWriter.WriteFieldHeader(94, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.GoldChest, writer); }
        if (obj.BronzeChest != 0) { ProtoWriter.WriteFieldHeader(95, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.BronzeChest, writer); }
        if (obj.TimeChest != 0) { ProtoWriter.WriteFieldHeader(96, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TimeChest, writer); }
        if (obj.MultiRunesAmount != 0) { ProtoWriter.WriteFieldHeader(97, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MultiRunesAmount, writer); }
        if (obj.RuneDustXpExchangeMul != 0f) { ProtoWriter.WriteFieldHeader(98, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.RuneDustXpExchangeMul, writer); }
        if (obj.RuneDustXpEnhanceMul != 0f) { ProtoWriter.WriteFieldHeader(99, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.RuneDustXpEnhanceMul, writer); }
        if (obj.XpBonusForScrificedRuneTier2 != 0f) { ProtoWriter.WriteFieldHeader(100, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.XpBonusForScrificedRuneTier2, writer); }
        if (obj.XpBonusForScrificedRuneTier3 != 0f) { ProtoWriter.WriteFieldHeader(101, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.XpBonusForScrificedRuneTier3, writer); }
        if (obj.MinLevelStartCooldown != 0) { ProtoWriter.WriteFieldHeader(102, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MinLevelStartCooldown, writer); }
        if (obj.MinLevelWavesCooldown != 0) { ProtoWriter.WriteFieldHeader(103, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MinLevelWavesCooldown, writer); }
        // GemsCostRanges and GemsCostPerRange use the same packed layout as field 75, with the
        // tags 0xC2 0x06 and 0xCA 0x06.
        if (obj.GemsCostRanges != null)
        {
            ProtoWriter.WriteFieldHeader(104, WireType.String, writer);
            SubItemToken token104 = ProtoWriter.StartSubItem(obj.GemsCostRanges, writer);
            ProtoWriter.SetPackedField(104, writer);
            foreach (int item in obj.GemsCostRanges) { ProtoWriter.WriteFieldHeader(104, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token104, writer);
        }
        // GemsCostPerRange is written independently of GemsCostRanges. A length mismatch between
        // the two is written exactly as it stands.
        if (obj.GemsCostPerRange != null)
        {
            ProtoWriter.WriteFieldHeader(105, WireType.String, writer);
            SubItemToken token105 = ProtoWriter.StartSubItem(obj.GemsCostPerRange, writer);
            ProtoWriter.SetPackedField(105, writer);
            foreach (int item in obj.GemsCostPerRange) { ProtoWriter.WriteFieldHeader(105, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token105, writer);
        }
        if (obj.FreeAccelerationTime != 0) { ProtoWriter.WriteFieldHeader(106, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.FreeAccelerationTime, writer); }
        // Message lists write one tag-length-body group per entry and nothing more, so an empty
        // list produces no bytes. Read then never reaches case 107, and the property keeps its
        // previous value. Unlike the int lists, empty and null cannot be told apart after a round
        // trip.
        if (obj.___PlatformSizesProtoWrapper != null)
        {
            // All entries go out back to back under field 107. Read's TryReadFieldHeader loop
            // therefore gathers them in one pass and in list order.
            foreach (global::DalviVan.Proto.RectWrapper item in obj.___PlatformSizesProtoWrapper) { ProtoWriter.WriteFieldHeader(107, WireType.String, writer); SubItemToken token107 = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token107, writer); }
        }
        // The three level lists in fields 108 to 110 each write a packed block even when empty, as
        // field 75 does.
        if (obj.UnitSlotOnThLevels != null)
        {
            ProtoWriter.WriteFieldHeader(108, WireType.String, writer);
            SubItemToken token108 = ProtoWriter.StartSubItem(obj.UnitSlotOnThLevels, writer);
            ProtoWriter.SetPackedField(108, writer);
            foreach (int item in obj.UnitSlotOnThLevels) { ProtoWriter.WriteFieldHeader(108, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token108, writer);
        }
        if (obj.SpellSlotOnThLevels != null)
        {
            ProtoWriter.WriteFieldHeader(109, WireType.String, writer);
            SubItemToken token109 = ProtoWriter.StartSubItem(obj.SpellSlotOnThLevels, writer);
            ProtoWriter.SetPackedField(109, writer);
            foreach (int item in obj.SpellSlotOnThLevels) { ProtoWriter.WriteFieldHeader(109, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token109, writer);
        }
        if (obj.QueueSlotOnThLevels != null)
        {
            ProtoWriter.WriteFieldHeader(110, WireType.String, writer);
            SubItemToken token110 = ProtoWriter.StartSubItem(obj.QueueSlotOnThLevels, writer);
            ProtoWriter.SetPackedField(110, writer);
            foreach (int item in obj.QueueSlotOnThLevels) { ProtoWriter.WriteFieldHeader(110, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token110, writer);
        }
        // Uses the same one-group-per-entry layout as field 107, with the tag 0xFA 0x06 before
        // each Vector2int32Wrapper body.
        if (obj.___SoftExchangeValProtoWrapper != null)
        {
            foreach (global::DalviVan.Proto.Vector2int32Wrapper item in obj.___SoftExchangeValProtoWrapper) { ProtoWriter.WriteFieldHeader(111, WireType.String, writer); SubItemToken token111 = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token111, writer); }
        }
        // The risk factors are written as Fixed32 in ascending order, each only when nonzero. Read
        // accepts them in any order, since it dispatches on the field number.
        if (obj.BaseRiskFactor != 0f) { ProtoWriter.WriteFieldHeader(112, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.BaseRiskFactor, writer); }
        if (obj.AdvantageRiskFactor1 != 0f) { ProtoWriter.WriteFieldHeader(113, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.AdvantageRiskFactor1, writer); }
        if (obj.AdvantageRiskFactor2 != 0f) { ProtoWriter.WriteFieldHeader(114, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.AdvantageRiskFactor2, writer); }
        if (obj.AdvantageRiskFactor3 != 0f) { ProtoWriter.WriteFieldHeader(115, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.AdvantageRiskFactor3, writer); }
        if (obj.DisdvantageRiskFactor1 != 0f) { ProtoWriter.WriteFieldHeader(116, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.DisdvantageRiskFactor1, writer); }
        if (obj.DisdvantageRiskFactor2 != 0f) { ProtoWriter.WriteFieldHeader(117, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.DisdvantageRiskFactor2, writer); }
        if (obj.DisdvantageRiskFactor3 != 0f) { ProtoWriter.WriteFieldHeader(118, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.DisdvantageRiskFactor3, writer); }
        if (obj.PlayerPVERiskFactor != 0f) { ProtoWriter.WriteFieldHeader(119, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.PlayerPVERiskFactor, writer); }
        if (obj.EnemyPVERiskFactor != 0f) { ProtoWriter.WriteFieldHeader(120, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.EnemyPVERiskFactor, writer); }
        if (obj.CallToArmsRange != 0f) { ProtoWriter.WriteFieldHeader(121, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.CallToArmsRange, writer); }
        if (obj.CallToArmsMaxToSend != 0) { ProtoWriter.WriteFieldHeader(122, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.CallToArmsMaxToSend, writer); }
        if (obj.CallToArmsResetCooldown != 0) { ProtoWriter.WriteFieldHeader(123, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.CallToArmsResetCooldown, writer); }
        // CallToArmsMaxOwned and CallToArmsBuffs are packed like field 75. A list holding the
        // single value 5 writes its two-byte tag, the length 0x01 and the byte 0x05.
        if (obj.CallToArmsMaxOwned != null)
        {
            ProtoWriter.WriteFieldHeader(124, WireType.String, writer);
            SubItemToken token124 = ProtoWriter.StartSubItem(obj.CallToArmsMaxOwned, writer);
            ProtoWriter.SetPackedField(124, writer);
            foreach (int item in obj.CallToArmsMaxOwned) { ProtoWriter.WriteFieldHeader(124, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token124, writer);
        }
        if (obj.CallToArmsBuffs != null)
        {
            ProtoWriter.WriteFieldHeader(125, WireType.String, writer);
            SubItemToken token125 = ProtoWriter.StartSubItem(obj.CallToArmsBuffs, writer);
            ProtoWriter.SetPackedField(125, writer);
            foreach (int item in obj.CallToArmsBuffs) { ProtoWriter.WriteFieldHeader(125, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token125, writer);
        }
        // CallToArmsPrefabPath is written as a nested message, not as a string, to match the
        // sub-item read in case 126. Changing either side alone would break the other.
        if (obj.CallToArmsPrefabPath != null) { ProtoWriter.WriteFieldHeader(126, WireType.String, writer); SubItemToken token126 = ProtoWriter.StartSubItem(obj.CallToArmsPrefabPath, writer); Write(obj.CallToArmsPrefabPath, writer); ProtoWriter.EndSubItem(token126, writer); }
        if (obj.SpawnTime != 0f) { ProtoWriter.WriteFieldHeader(127, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.SpawnTime, writer); }
        if (obj.MusicPlayer != null) { ProtoWriter.WriteFieldHeader(128, WireType.String, writer); SubItemToken token128 = ProtoWriter.StartSubItem(obj.MusicPlayer, writer); Write(obj.MusicPlayer, writer); ProtoWriter.EndSubItem(token128, writer); }
        if (obj.MusicPlayerWeb != null) { ProtoWriter.WriteFieldHeader(129, WireType.String, writer); SubItemToken token129 = ProtoWriter.StartSubItem(obj.MusicPlayerWeb, writer); Write(obj.MusicPlayerWeb, writer); ProtoWriter.EndSubItem(token129, writer); }
        if (obj.TutorialCharacterA != 0) { ProtoWriter.WriteFieldHeader(130, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TutorialCharacterA, writer); }
        if (obj.TutorialCharacterB != 0) { ProtoWriter.WriteFieldHeader(131, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.TutorialCharacterB, writer); }
        if (obj.MaxReplaySpeed != 0f) { ProtoWriter.WriteFieldHeader(132, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.MaxReplaySpeed, writer); }
        // A ReplayProtocolVer of 0 is never written. A reader merging into an existing object then
        // keeps its previous version number.
        if (obj.ReplayProtocolVer != 0) { ProtoWriter.WriteFieldHeader(133, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ReplayProtocolVer, writer); }
        if (obj.CustomReplayTime != 0) { ProtoWriter.WriteFieldHeader(134, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.CustomReplayTime, writer); }
        if (obj.DefaultNotificationTime != 0) { ProtoWriter.WriteFieldHeader(135, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.DefaultNotificationTime, writer); }
        if (obj.PvpNextPlayerCost != null)
        {
            ProtoWriter.WriteFieldHeader(136, WireType.String, writer);
            SubItemToken token136 = ProtoWriter.StartSubItem(obj.PvpNextPlayerCost, writer);
            ProtoWriter.SetPackedField(136, writer);
            foreach (int item in obj.PvpNextPlayerCost) { ProtoWriter.WriteFieldHeader(136, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token136, writer);
        }
        if (obj.CreateGuildPrice != 0) { ProtoWriter.WriteFieldHeader(137, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.CreateGuildPrice, writer); }
        if (obj.MaxChatHistory != 0) { ProtoWriter.WriteFieldHeader(138, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxChatHistory, writer); }
        if (obj.ChangeBannerPrice != 0) { ProtoWriter.WriteFieldHeader(139, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ChangeBannerPrice, writer); }
        if (obj.ChangeNamePrice != 0) { ProtoWriter.WriteFieldHeader(140, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ChangeNamePrice, writer); }
        // Each palette list writes its entries under its own field number, 141, 142 or 143, one
        // group per ColorWrapper. The three lists therefore stay separate when read back.
        if (obj.___GuildFlagBGPalleteProtoWrapper != null)
        {
            foreach (global::DalviVan.Proto.ColorWrapper item in obj.___GuildFlagBGPalleteProtoWrapper) { ProtoWriter.WriteFieldHeader(141, WireType.String, writer); SubItemToken token141 = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token141, writer); }
        }
        if (obj.___GuildFlagBorderPalleteProtoWrapper != null)
        {
            foreach (global::DalviVan.Proto.ColorWrapper item in obj.___GuildFlagBorderPalleteProtoWrapper) { ProtoWriter.WriteFieldHeader(142, WireType.String, writer); SubItemToken token142 = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token142, writer); }
        }
        if (obj.___GuildFlagIconPalleteProtoWrapper != null)
        {
            foreach (global::DalviVan.Proto.ColorWrapper item in obj.___GuildFlagIconPalleteProtoWrapper) { ProtoWriter.WriteFieldHeader(143, WireType.String, writer); SubItemToken token143 = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token143, writer); }
        }
        if (obj.MaxGuildBanners != 0) { ProtoWriter.WriteFieldHeader(144, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildBanners, writer); }
        if (obj.MaxGuildSymbols != 0) { ProtoWriter.WriteFieldHeader(145, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildSymbols, writer); }
        if (obj.MaxGuildFrames != 0) { ProtoWriter.WriteFieldHeader(146, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildFrames, writer); }
        if (obj.MaxGuildPrimaryColors != 0) { ProtoWriter.WriteFieldHeader(147, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildPrimaryColors, writer); }
        if (obj.MaxGuildSecondaryColors != 0) { ProtoWriter.WriteFieldHeader(148, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildSecondaryColors, writer); }
        // GuildFame and GuildDefenderFame are separate packed blocks, with the tags 0xAA 0x09 and
        // 0xB2 0x09.
        if (obj.GuildFame != null)
        {
            ProtoWriter.WriteFieldHeader(149, WireType.String, writer);
            SubItemToken token149 = ProtoWriter.StartSubItem(obj.GuildFame, writer);
            ProtoWriter.SetPackedField(149, writer);
            foreach (int item in obj.GuildFame) { ProtoWriter.WriteFieldHeader(149, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token149, writer);
        }
        if (obj.GuildDefenderFame != null)
        {
            ProtoWriter.WriteFieldHeader(150, WireType.String, writer);
            SubItemToken token150 = ProtoWriter.StartSubItem(obj.GuildDefenderFame, writer);
            ProtoWriter.SetPackedField(150, writer);
            foreach (int item in obj.GuildDefenderFame) { ProtoWriter.WriteFieldHeader(150, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token150, writer);
        }
        if (obj.FullChestFame != 0) { ProtoWriter.WriteFieldHeader(151, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.FullChestFame, writer); }
        if (obj.ChestResetTime != 0) { ProtoWriter.WriteFieldHeader(152, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.ChestResetTime, writer); }
        if (obj.GuildChest != 0) { ProtoWriter.WriteFieldHeader(153, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.GuildChest, writer); }
        if (obj.GuildNameMaxSize != 0) { ProtoWriter.WriteFieldHeader(154, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.GuildNameMaxSize, writer); }
        if (obj.THLevelToUnlockGuild != 0) { ProtoWriter.WriteFieldHeader(155, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.THLevelToUnlockGuild, writer); }
        // BadWordsDictionary goes out as one nested message under the tag 0xE2 0x09, only when
        // non-null.
        if (obj.BadWordsDictionary != null) { ProtoWriter.WriteFieldHeader(156, WireType.String, writer); SubItemToken token156 = ProtoWriter.StartSubItem(obj.BadWordsDictionary, writer); Write(obj.BadWordsDictionary, writer); ProtoWriter.EndSubItem(token156, writer); }
        if (obj.GuildMaxDaysToFetchPendingRequests != 0) { ProtoWriter.WriteFieldHeader(157, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.GuildMaxDaysToFetchPendingRequests, writer); }
        // The factory floats in fields 158 and 159 are written as Fixed32. A value of 0.5 goes out
        // as 00 00 00 3F after each tag.
        if (obj.FactoryEnableCollectAfterSeconds != 0f) { ProtoWriter.WriteFieldHeader(158, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.FactoryEnableCollectAfterSeconds, writer); }
        if (obj.FactoryEnableCollectFactor != 0f) { ProtoWriter.WriteFieldHeader(159, WireType.Fixed32, writer); ProtoWriter.WriteSingle(obj.FactoryEnableCollectFactor, writer); }
        if (obj.SummonerDustGiftForPlayingPlayers != 0) { ProtoWriter.WriteFieldHeader(160, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SummonerDustGiftForPlayingPlayers, writer); }
        if (obj.SummonerDustGiftForNewPlayers != 0) { ProtoWriter.WriteFieldHeader(161, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SummonerDustGiftForNewPlayers, writer); }
        if (obj.SocialMaxInvites != 0) { ProtoWriter.WriteFieldHeader(162, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SocialMaxInvites, writer); }
        if (obj.SocialMaxFriendsPerPage != 0) { ProtoWriter.WriteFieldHeader(163, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SocialMaxFriendsPerPage, writer); }
        if (obj.SocialFriendsFetchLimit != 0) { ProtoWriter.WriteFieldHeader(164, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SocialFriendsFetchLimit, writer); }
        if (obj.SocialResetTime != 0) { ProtoWriter.WriteFieldHeader(165, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SocialResetTime, writer); }
        if (obj.SocialProductionObjectsData != 0) { ProtoWriter.WriteFieldHeader(166, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SocialProductionObjectsData, writer); }
        if (obj.SocialDevelopmentObjectsData != 0) { ProtoWriter.WriteFieldHeader(167, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SocialDevelopmentObjectsData, writer); }
        if (obj.SessionsToPlayForRating != 0) { ProtoWriter.WriteFieldHeader(168, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.SessionsToPlayForRating, writer); }
        if (obj.LevelForRating != 0) { ProtoWriter.WriteFieldHeader(169, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.LevelForRating, writer); }
        // WorldChat and RecruitChat are the last strings. As with ServerUrl, only null keeps them
        // out of the stream.
        if (obj.WorldChat != null) { ProtoWriter.WriteFieldHeader(170, WireType.String, writer); ProtoWriter.WriteString(obj.WorldChat, writer); }
        if (obj.RecruitChat != null) { ProtoWriter.WriteFieldHeader(171, WireType.String, writer); ProtoWriter.WriteString(obj.RecruitChat, writer); }
        if (obj.MaxGuildLevels != 0) { ProtoWriter.WriteFieldHeader(172, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildLevels, writer); }
        if (obj.MaxGuildChestStages != 0) { ProtoWriter.WriteFieldHeader(173, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.MaxGuildChestStages, writer); }
        if (obj.PvPLastStageStarsLimit != 0) { ProtoWriter.WriteFieldHeader(174, WireType.Variant, writer); ProtoWriter.WriteInt32(obj.PvPLastStageStarsLimit, writer); }
        // This is the highest field written. No end marker follows: the enclosing sub-item length,
        // or the end of the stream, tells Read where this message stops.
        if (obj.GuildMembersMax != null)
        {
            ProtoWriter.WriteFieldHeader(175, WireType.String, writer);
            SubItemToken token175 = ProtoWriter.StartSubItem(obj.GuildMembersMax, writer);
            ProtoWriter.SetPackedField(175, writer);
            foreach (int item in obj.GuildMembersMax) { ProtoWriter.WriteFieldHeader(175, WireType.Variant, writer); ProtoWriter.WriteInt32(item, writer); }
            ProtoWriter.EndSubItem(token175, writer);
        }
    }
}
