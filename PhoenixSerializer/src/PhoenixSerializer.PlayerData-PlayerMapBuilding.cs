/*
 * Reads and writes a player's saved data tree in the protobuf wire format, using protobuf-net's
 * low-level ProtoWriter and ProtoReader on a TypeModel subclass. Each Write emits known fields in
 * ascending field-number order, skips values equal to their defaults, and ends with any extension
 * data the object holds. Nested messages go through the matching Write or Read overload, always
 * bracketed by StartSubItem and EndSubItem on the same writer or reader. Each Read loops over
 * field headers, creates its object lazily, registers it with NoteObject, and sends unknown field
 * numbers to extension data so they survive a round trip.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Phoenix;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// Field 1 (ID) is written unconditionally, so an ID of 0 still costs a header. The other
    /// scalars are written only when non-zero, and object members only when non-null; an omitted
    /// field leaves the reader's existing or constructor value in place.
    /// </summary>
    private static void Write(PlayerData value, ProtoWriter writer)
    {
        // Only the exact PlayerData type is accepted. A subclass instance throws rather than being
        // written as a PlayerData and losing its extra members.
        if (value.GetType() != typeof(PlayerData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerData), value.GetType());
        }
        // One token is reused for every nested message below. It is valid because each
        // StartSubItem is closed by its EndSubItem before the next one opens.
        SubItemToken token;

        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ID, writer);

        SecurityCheckList<PlayerDeck> decks = value.Decks;
        if (decks != null)
        {
            // Decks form a repeated, unpacked field, with one header 4 and one length-delimited
            // sub-message per deck. An empty list writes nothing, exactly like a null list.
            foreach (PlayerDeck deck in decks)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                token = ProtoWriter.StartSubItem(deck, writer);
                // Resolves to the PlayerDeck overload, which writes the deck's spell indexes
                // inside the length prefix reserved by StartSubItem.
                Write(deck, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        int activeDeck = value.ActiveDeck;
        // Zero is omitted, so reading a stream without field 5 leaves ActiveDeck at the PlayerData
        // constructor's value rather than forcing 0.
        if (activeDeck != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(activeDeck, writer);
        }

        int environmentId = value.EnvironmentID;
        if (environmentId != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(environmentId, writer);
        }

        PlayerMap map = value.Map;
        if (map != null)
        {
            // WireType.String marks a length-delimited payload. EndSubItem fills in the byte
            // length of whatever the nested Write produced.
            ProtoWriter.WriteFieldHeader(100, WireType.String, writer);
            token = ProtoWriter.StartSubItem(map, writer);
            Write(map, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        ResourcesBank bank = value.Bank;
        if (bank != null)
        {
            ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
            token = ProtoWriter.StartSubItem(bank, writer);
            Write(bank, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        Unlocks unlocks = value.Unlocks;
        if (unlocks != null)
        {
            ProtoWriter.WriteFieldHeader(150, WireType.String, writer);
            token = ProtoWriter.StartSubItem(unlocks, writer);
            Write(unlocks, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        Inventory inventory = value.Inventory;
        if (inventory != null)
        {
            ProtoWriter.WriteFieldHeader(200, WireType.String, writer);
            token = ProtoWriter.StartSubItem(inventory, writer);
            Write(inventory, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        int inventoryUniqueId = value.InventoryUniqueID;
        if (inventoryUniqueId != 0)
        {
            ProtoWriter.WriteFieldHeader(201, WireType.Variant, writer);
            ProtoWriter.WriteInt32(inventoryUniqueId, writer);
        }

        SoloMode soloMode = value.SoloMode;
        if (soloMode != null)
        {
            ProtoWriter.WriteFieldHeader(202, WireType.String, writer);
            token = ProtoWriter.StartSubItem(soloMode, writer);
            Write(soloMode, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        ArmyManagerData armyManagerData = value.ArmyManagerData;
        if (armyManagerData != null)
        {
            ProtoWriter.WriteFieldHeader(203, WireType.String, writer);
            token = ProtoWriter.StartSubItem(armyManagerData, writer);
            Write(armyManagerData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        ChestManager chestManager = value.ChestManager;
        if (chestManager != null)
        {
            ProtoWriter.WriteFieldHeader(204, WireType.String, writer);
            token = ProtoWriter.StartSubItem(chestManager, writer);
            Write(chestManager, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        PvPMode pvpMode = value.PvPMode;
        if (pvpMode != null)
        {
            ProtoWriter.WriteFieldHeader(208, WireType.String, writer);
            token = ProtoWriter.StartSubItem(pvpMode, writer);
            Write(pvpMode, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        ulong lastWatchedReplay = value.LastWatchedReplay;
        // The replay id is unsigned, so it is written with WriteUInt64; a value of 0 is skipped
        // like the other scalar defaults.
        if (lastWatchedReplay != 0ul)
        {
            ProtoWriter.WriteFieldHeader(209, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(lastWatchedReplay, writer);
        }

        long socialTimestamp = value.SocialTimestamp;
        if (socialTimestamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(210, WireType.Variant, writer);
            ProtoWriter.WriteInt64(socialTimestamp, writer);
        }

        // Re-emits unknown fields captured by Read after all known fields, so data from field
        // numbers this code does not handle is not dropped on save.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Merges into value when it is non-null, otherwise builds a new object. Callers must use the
    /// returned reference, because it can differ from the one passed in.
    /// </summary>
    private static PlayerData Read(PlayerData value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 when the current message or stream ends, which stops the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created on the first field so that NoteObject registers it exactly
            // once, before any nested reads that might refer back to it.
            if (value == null)
            {
                value = new PlayerData();
                ProtoReader.NoteObject(value, reader);
            }
            SubItemToken token;
            switch (field)
            {
                case 1:
                    value.ID = reader.ReadInt32();
                    break;
                case 4:
                    {
                        SecurityCheckList<PlayerDeck> decks = value.Decks;
                        if (decks == null)
                        {
                            decks = new SecurityCheckList<PlayerDeck>();
                        }
                        // The field number is saved so the loop below can keep consuming headers
                        // only while they repeat this same number.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            token = ProtoReader.StartSubItem(reader);
                            // Each deck is read as a fresh instance (null seed) rather than merged
                            // into an existing deck, so every occurrence of field 4 adds one list
                            // entry.
                            PlayerDeck deck = Read((PlayerDeck)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            decks.Add(deck);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        break;
                    }
                case 5:
                    value.ActiveDeck = reader.ReadInt32();
                    break;
                case 10:
                    value.EnvironmentID = reader.ReadInt32();
                    break;
                case 100:
                    {
                        // The current Map is passed in so a later occurrence of field 100 merges
                        // into it, following protobuf's rule that repeated singular messages
                        // merge.
                        PlayerMap current = value.Map;
                        token = ProtoReader.StartSubItem(reader);
                        PlayerMap map = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // The existing member is replaced only when the nested Read returns an
                        // object, so an existing Map is never overwritten with null.
                        if (map != null)
                        {
                            value.Map = map;
                        }
                        break;
                    }
                case 101:
                    {
                        ResourcesBank current = value.Bank;
                        token = ProtoReader.StartSubItem(reader);
                        ResourcesBank bank = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (bank != null)
                        {
                            value.Bank = bank;
                        }
                        break;
                    }
                case 150:
                    {
                        Unlocks current = value.Unlocks;
                        token = ProtoReader.StartSubItem(reader);
                        Unlocks unlocks = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (unlocks != null)
                        {
                            value.Unlocks = unlocks;
                        }
                        break;
                    }
                case 200:
                    {
                        Inventory current = value.Inventory;
                        token = ProtoReader.StartSubItem(reader);
                        Inventory inventory = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (inventory != null)
                        {
                            value.Inventory = inventory;
                        }
                        break;
                    }
                case 201:
                    value.InventoryUniqueID = reader.ReadInt32();
                    break;
                case 202:
                    {
                        SoloMode current = value.SoloMode;
                        token = ProtoReader.StartSubItem(reader);
                        SoloMode soloMode = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (soloMode != null)
                        {
                            value.SoloMode = soloMode;
                        }
                        break;
                    }
                case 203:
                    {
                        ArmyManagerData current = value.ArmyManagerData;
                        token = ProtoReader.StartSubItem(reader);
                        ArmyManagerData armyManagerData = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (armyManagerData != null)
                        {
                            value.ArmyManagerData = armyManagerData;
                        }
                        break;
                    }
                case 204:
                    {
                        ChestManager current = value.ChestManager;
                        token = ProtoReader.StartSubItem(reader);
                        ChestManager chestManager = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (chestManager != null)
                        {
                            value.ChestManager = chestManager;
                        }
                        break;
                    }
                case 208:
                    {
                        PvPMode current = value.PvPMode;
                        token = ProtoReader.StartSubItem(reader);
                        PvPMode pvpMode = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (pvpMode != null)
                        {
                            value.PvPMode = pvpMode;
                        }
                        break;
                    }
                case 209:
                    value.LastWatchedReplay = reader.ReadUInt64();
                    break;
                case 210:
                    value.SocialTimestamp = reader.ReadInt64();
                    break;
                // Any unhandled field number, for example 6 or 207, is kept as extension data
                // instead of being skipped, which lets the Write above reproduce it.
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        // A message with no fields at all still yields a registered, default-constructed object
        // instead of null.
        if (value == null)
        {
            value = new PlayerData();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes only ID and Bank, and uses the same field numbers as PlayerData (1 and 101). A
    /// PlayerData stream read as PlayerDataSoloCheck therefore fills those two members and puts
    /// every other field into extension data.
    /// </summary>
    private static void Write(PlayerDataSoloCheck value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PlayerDataSoloCheck))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerDataSoloCheck), value.GetType());
        }

        // As with PlayerData, ID is written even when it is 0.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ID, writer);

        ResourcesBank bank = value.Bank;
        if (bank != null)
        {
            ProtoWriter.WriteFieldHeader(101, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(bank, writer);
            Write(bank, writer);
            ProtoWriter.EndSubItem(token, writer);
        }

        ProtoWriter.AppendExtensionData(value, writer);
    }

    private static PlayerDataSoloCheck Read(PlayerDataSoloCheck value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new PlayerDataSoloCheck();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.ID = reader.ReadInt32();
                    break;
                case 101:
                    {
                        // Bank is merged into the existing object, with the same
                        // replace-only-when-non-null rule as PlayerData.Read.
                        ResourcesBank current = value.Bank;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ResourcesBank bank = Read(current, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (bank != null)
                        {
                            value.Bank = bank;
                        }
                        break;
                    }
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new PlayerDataSoloCheck();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes only the spell indexes, plus any extension data.
    /// </summary>
    private static void Write(PlayerDeck value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PlayerDeck))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerDeck), value.GetType());
        }

        // Indexes are written unpacked, with one header 1 and one varint per entry. A null or
        // empty list writes no field.
        SecurityCheckList<int> spellsIndexes = value.SpellsIndexes;
        if (spellsIndexes != null)
        {
            foreach (int spellIndex in spellsIndexes)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(spellIndex, writer);
            }
        }

        ProtoWriter.AppendExtensionData(value, writer);
    }

    private static PlayerDeck Read(PlayerDeck value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new PlayerDeck();
                ProtoReader.NoteObject(value, reader);
            }
            // Field 1 is the only known field here. Anything else is kept as extension data.
            if (field == 1)
            {
                SecurityCheckList<int> spellsIndexes = value.SpellsIndexes;
                if (spellsIndexes == null)
                {
                    spellsIndexes = new SecurityCheckList<int>();
                }
                // Both encodings are accepted. Unpacked data arrives as repeated Variant fields.
                // Packed data arrives as a single String field; for indexes 3, 7 and 9 that is one
                // field 1 with a 3-byte payload holding three one-byte varints.
                if (reader.WireType != WireType.String)
                {
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        spellsIndexes.Add(reader.ReadInt32());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // HasSubValue stays true while bytes remain inside the packed block, so
                    // exactly the packed count of ints is added.
                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                    {
                        spellsIndexes.Add(reader.ReadInt32());
                    }
                    ProtoReader.EndSubItem(token, reader);
                }
            }
            else
            {
                reader.AppendExtensionData(value);
            }
        }
        if (value == null)
        {
            value = new PlayerDeck();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(PlayerMap value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PlayerMap))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerMap), value.GetType());
        }

        // The default here is 1, not 0, so a NextUniqueID of 0 is written while a value of 1 is
        // omitted. The reader then keeps the constructor's value for that field.
        int nextUniqueId = value.NextUniqueID;
        if (nextUniqueId != 1)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nextUniqueId, writer);
        }

        SecurityCheckList<PlayerMapBuilding> buildings = value.Buildings;
        if (buildings != null)
        {
            // Each building is written unpacked as its own field 10 sub-message, in list order.
            foreach (PlayerMapBuilding building in buildings)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(building, writer);
                Write(building, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        bool isSoloMap = value.IsSoloMap;
        // Only true is written. False is the default and leaves no field 11 in the stream.
        if (isSoloMap)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isSoloMap, writer);
        }

        int workers = value.Workers;
        // Workers also treats 1 as its default, so one worker produces no field 12.
        if (workers != 1)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(workers, writer);
        }

        ProtoWriter.AppendExtensionData(value, writer);
    }

    private static PlayerMap Read(PlayerMap value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new PlayerMap();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.NextUniqueID = reader.ReadInt32();
                    break;
                case 10:
                    {
                        SecurityCheckList<PlayerMapBuilding> buildings = value.Buildings;
                        if (buildings == null)
                        {
                            buildings = new SecurityCheckList<PlayerMapBuilding>();
                        }
                        // Consecutive field-10 headers are read in one loop, each into a new
                        // PlayerMapBuilding that is appended in stream order.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            PlayerMapBuilding building = Read((PlayerMapBuilding)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            buildings.Add(building);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        break;
                    }
                case 11:
                    // ReadBoolean decodes the varint written by WriteBoolean for field 11.
                    value.IsSoloMap = reader.ReadBoolean();
                    break;
                case 12:
                    value.Workers = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new PlayerMap();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// ID, X, Y, BuildingLevel and ActionParam are written even when 0. UniqueID, UnitEntityID,
    /// Action and ActionTimeStamp are omitted at their defaults of 0, -1, NONE and 0.
    /// </summary>
    private static void Write(PlayerMapBuilding value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(PlayerMapBuilding))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PlayerMapBuilding), value.GetType());
        }

        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ID, writer);

        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.X, writer);

        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.Y, writer);

        int uniqueId = value.UniqueID;
        // A UniqueID of 0 is omitted and any non-zero id is written under field 4.
        if (uniqueId != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(uniqueId, writer);
        }

        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.BuildingLevel, writer);

        int unitEntityId = value.UnitEntityID;
        // -1 is the omitted default for this field, so an entity id of 0 is still written. For
        // example, UnitEntityID 0 emits field 10 with value 0, while -1 emits nothing.
        if (unitEntityId != -1)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(unitEntityId, writer);
        }

        PlayerMapBuilding.BuildingAction action = value.Action;
        if (action != PlayerMapBuilding.BuildingAction.NONE)
        {
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
            // Only the eight listed actions are written, as their underlying int value. Any other
            // value, such as one cast from an int with no matching member, raises
            // ThrowEnumException; NONE never reaches this switch.
            switch (action)
            {
                case PlayerMapBuilding.BuildingAction.UPGRADE:
                case PlayerMapBuilding.BuildingAction.PRODUCTION:
                case PlayerMapBuilding.BuildingAction.UPGRADE_TROOP:
                case PlayerMapBuilding.BuildingAction.REFUEL:
                case PlayerMapBuilding.BuildingAction.SWITCHING:
                case PlayerMapBuilding.BuildingAction.UPGRADE_SPELL:
                case PlayerMapBuilding.BuildingAction.BUILDING:
                case PlayerMapBuilding.BuildingAction.REMOVING:
                    ProtoWriter.WriteInt32((int)action, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, action);
                    break;
            }
        }

        // A zero timestamp is skipped; any other value is written as a signed 64-bit varint.
        long actionTimeStamp = value.ActionTimeStamp;
        if (actionTimeStamp != 0L)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
            ProtoWriter.WriteInt64(actionTimeStamp, writer);
        }

        ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value.ActionParam, writer);

        // Bunker wave units are written unpacked under field 42, one header per unit, and a null
        // list writes nothing.
        SecurityCheckList<int> bunkerWaveUnits = value.BunkerWaveUnits;
        if (bunkerWaveUnits != null)
        {
            foreach (int unit in bunkerWaveUnits)
            {
                ProtoWriter.WriteFieldHeader(42, WireType.Variant, writer);
                ProtoWriter.WriteInt32(unit, writer);
            }
        }

        // Unknown fields held on the building are appended last, after field 42.
        ProtoWriter.AppendExtensionData(value, writer);
    }
}
