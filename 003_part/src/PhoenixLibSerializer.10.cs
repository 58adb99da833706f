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
        int field;
        // ReadFieldHeader returns 0 at the end of the message, or at the end of the enclosing
        // sub-item when this is nested. That zero is the only exit from the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // One string variable is shared by every string case, because only one case runs per
            // pass.
            string s;
            switch (field)
            {
                case 1: // "ServerUrl"
                    // NoteObject has to run right after construction and before any nested reads.
                    // protobuf-net's reference tracking can then resolve a later back-reference to
                    // this same instance. The same create-and-note line opens every case for that
                    // reason.
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    s = reader.ReadString();
                    // A null string leaves the existing ServerUrl as it is. The other string cases
                    // use the same guard.
                    if (s != null) { obj.ServerUrl = s; };
					continue;
                case 2: // "ServerPort"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // Scalars are plain assignments. If a field number occurs twice, the later
                    // value wins, as protobuf merge rules expect.
                    obj.ServerPort = reader.ReadInt32();
					continue;
                case 3: // "MultiselectWalls"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MultiselectWalls = reader.ReadBoolean();
					continue;
                case 4: // "MapSizeX"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MapSizeX = reader.ReadInt32();
					continue;
                case 5: // "MapSizeY"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MapSizeY = reader.ReadInt32();
					continue;
                case 6: // "CellSize"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    // ReadSingle reads a 32-bit float. The writer must encode this field as a
                    // float, not as an integer.
                    obj.CellSize = reader.ReadSingle();
					continue;
                case 7: // "PvpGatchaMachine"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PvpGatchaMachine = reader.ReadInt32();
					continue;
                case 8: // "PvPDefenderLostProtectionTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PvPDefenderLostProtectionTime = reader.ReadInt32();
					continue;
                case 9: // "TroopsRegainingElixirPvPLost"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingElixirPvPLost = reader.ReadSingle();
					continue;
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
                case 14: // "TroopsRegainingPvPWon1Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPWon1Star = reader.ReadInt32();
					continue;
                case 15: // "TroopsRegainingPvPWon2Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPWon2Star = reader.ReadInt32();
					continue;
                case 16: // "TroopsRegainingPvPWon3Star"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.TroopsRegainingPvPWon3Star = reader.ReadInt32();
					continue;
                case 17: // "TroopsRegainingPvPMaxToRegain"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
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
                    obj.LeagueMinRefreshTime = reader.ReadSingle();
					continue;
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
                case 28: // "AmountOfRunesFromChestPrize"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AmountOfRunesFromChestPrize = reader.ReadInt32();
					continue;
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
                case 33: // "PlayerProgressPowerMultiplier"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.PlayerProgressPowerMultiplier = reader.ReadSingle();
					continue;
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
                case 41: // "BattleLength"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.BattleLength = reader.ReadInt32();
					continue;
                case 42: // "MaxScores"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaxScores = reader.ReadInt32();
					continue;
                case 43: // "AttackerColorProtoWrapper"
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
                case 46: // "DelayAfterBattle"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DelayAfterBattle = reader.ReadInt32();
					continue;
                case 47: // "MaximumUnitsSlots"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaximumUnitsSlots = reader.ReadInt32();
					continue;
                case 48: // "MaximumSpellSlots"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.MaximumSpellSlots = reader.ReadInt32();
					continue;
                case 49: // "FreeSquadsLoosingRatio"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FreeSquadsLoosingRatio = reader.ReadSingle();
					continue;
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
                    obj.TerritoryBorderPrioritizeEnemy = reader.ReadBoolean();
					continue;
                case 53: // "ManaRegenerationRate"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaRegenerationRate = reader.ReadSingle();
					continue;
                case 54: // "ManaMinValue"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaMinValue = reader.ReadSingle();
					continue;
                case 55: // "ManaMaxValue"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaMaxValue = reader.ReadSingle();
					continue;
                case 56: // "ManaStartValue"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ManaStartValue = reader.ReadSingle();
					continue;
                case 57: // "AttackerWinScoreMultiplier"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.AttackerWinScoreMultiplier = reader.ReadSingle();
					continue;
                case 58: // "DefenderWinScoreMultiplier"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.DefenderWinScoreMultiplier = reader.ReadSingle();
					continue;
                case 59: // "RestrictedEnemyAreaWidth"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RestrictedEnemyAreaWidth = reader.ReadInt32();
					continue;
                case 60: // "RestrictedEnemyAreaHeight"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.RestrictedEnemyAreaHeight = reader.ReadInt32();
					continue;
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
                case 71: // "ShockShaman"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ShockShaman = reader.ReadInt32();
					continue;
                case 72: // "Healer"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.Healer = reader.ReadInt32();
					continue;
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
                      ProtoReader.EndSubItem(sumArr_SummonersCampPrice, reader);
                    }
                    // A new list is built on every occurrence and replaces the property. Values
                    // are not appended to a list that is already there. If the same tag shows up
                    // again later, separated by other fields, only that later run survives.
                    obj.SummonersCampPrice = lstTmp_SummonersCampPrice;
					continue;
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
                case 79: // "WarmUpDuration"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.WarmUpDuration = reader.ReadSingle();
					continue;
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
					do {
						var tokenSoftExchangeValProtoWrapper = ProtoReader.StartSubItem(reader);
                    	lstTmp_SoftExchangeValProtoWrapper.Add(Read((global::DalviVan.Proto.Vector2int32Wrapper)null, reader));
						ProtoReader.EndSubItem(tokenSoftExchangeValProtoWrapper, reader);} while (reader.TryReadFieldHeader(field));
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
                    var valCallToArmsPrefabPath = Read(obj.CallToArmsPrefabPath, reader);
                    ProtoReader.EndSubItem(tokenCallToArmsPrefabPath, reader);
                    if (valCallToArmsPrefabPath != null) { obj.CallToArmsPrefabPath = valCallToArmsPrefabPath; };
					continue;
                case 127: // "SpawnTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SpawnTime = reader.ReadSingle();
					continue;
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
                case 152: // "ChestResetTime"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.ChestResetTime = reader.ReadInt32();
					continue;
                case 153: // "GuildChest"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GuildChest = reader.ReadInt32();
					continue;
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
                    var valBadWordsDictionary = Read(obj.BadWordsDictionary, reader);
                    ProtoReader.EndSubItem(tokenBadWordsDictionary, reader);
                    if (valBadWordsDictionary != null) { obj.BadWordsDictionary = valBadWordsDictionary; };
					continue;
                case 157: // "GuildMaxDaysToFetchPendingRequests"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.GuildMaxDaysToFetchPendingRequests = reader.ReadInt32();
					continue;
                case 158: // "FactoryEnableCollectAfterSeconds"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FactoryEnableCollectAfterSeconds = reader.ReadSingle();
					continue;
                case 159: // "FactoryEnableCollectFactor"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.FactoryEnableCollectFactor = reader.ReadSingle();
					continue;
                case 160: // "SummonerDustGiftForPlayingPlayers"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonerDustGiftForPlayingPlayers = reader.ReadInt32();
					continue;
                case 161: // "SummonerDustGiftForNewPlayers"
                    if (obj == null) { global::Phoenix.PhoenixGameData tmp = new global::Phoenix.PhoenixGameData(); ProtoReader.NoteObject(tmp, reader); obj = tmp; };
                    obj.SummonerDustGiftForNewPlayers = reader.ReadInt32();
					continue;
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
        return obj;
    }
}
