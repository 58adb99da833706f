/*
 * Converts a set of Phoenix game data types to and from the protocol buffers wire format, using
 * protobuf-net's ProtoWriter and ProtoReader, with one static Write and one static Read overload
 * per type chosen by the parameter type. Every Write shown rejects subclasses and emits only
 * non-default fields: non-zero ints as varints, non-null strings, and asset paths or dictionary
 * entries as length-delimited sub-messages. Every Read walks field headers until the current
 * message ends, creates the target object when first needed, registers it with NoteObject, merges
 * known fields into it and skips unknown field numbers. Nested values are handed to sibling Read
 * or Write overloads between paired StartSubItem and EndSubItem calls.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using Phoenix;
using DalviVan;
using System.Collections.Generic;
using UnityEngine;

public sealed partial class PhoenixLibSerializer : TypeModel
{
    /// <summary>
    /// Merges an ArmorTypeData message into obj, or into a new instance when obj is null, and
    /// returns it; only field 1 (DamageTypeFactors entries) is understood, and every other field
    /// number is skipped.
    /// </summary>
    static global::Phoenix.ArmorTypeData Read(global::Phoenix.ArmorTypeData obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends
        // the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
            if (num != 1)
            {
                // The instance is created and noted before skipping so that even a message holding
                // only unknown fields yields a registered object.
                if (obj == null) { obj = new global::Phoenix.ArmorTypeData(); ProtoReader.NoteObject(obj, reader); }
                reader.SkipField();
            }
            else
            {
                if (obj == null) { obj = new global::Phoenix.ArmorTypeData(); ProtoReader.NoteObject(obj, reader); }
                // oldDict remembers the dictionary the object already had, so the end of the block
                // can tell in-place appends from a freshly built dictionary.
                Dictionary<int, float> dictionary = obj.DamageTypeFactors, oldDict = dictionary;
                if (dictionary == null) dictionary = new Dictionary<int, float>();
                // The field number is kept so that TryReadFieldHeader below consumes only a run of
                // consecutive field 1 entries; a later field 1 after another field re-enters this
                // branch and appends to the same dictionary.
                int field = reader.FieldNumber;
                do
                {
                    // Entries are added through ICollection.Add on a Dictionary, which throws
                    // ArgumentException if the stream carries the same key twice, including a key
                    // already present in an existing dictionary.
                    Dictionary<int, float> list = dictionary;
                    KeyValuePair<int, float> item = default;
                    KeyValuePair<int, float> key = item;
                    // Each map entry is its own length-delimited sub-message, and the token must
                    // be handed back to EndSubItem to leave that sub-message at the right
                    // position.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The KeyValuePair overload decodes one key and value pair; starting from
                    // default means any missing part stays 0.
                    KeyValuePair<int, float> value = Read(key, reader);
                    ProtoReader.EndSubItem(token, reader);
                    ((ICollection<KeyValuePair<int, float>>)list).Add(value);
                } while (reader.TryReadFieldHeader(field));
                // Example: DamageTypeFactors is null and the stream holds entries 1→0.5 and 2→1.5,
                // so a new two-entry dictionary is assigned; if the property already held a
                // dictionary, the entries were appended to it and nothing is reassigned.
                dictionary = oldDict == dictionary ? null : dictionary;
                if (dictionary != null) obj.DamageTypeFactors = dictionary;
            }
        // An empty message never enters the loop, so this still returns a new object rather than
        // null.
        if (obj == null) { obj = new global::Phoenix.ArmorTypeData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes CharactersData as field 1 (the character asset path, nested) and field 2 (the
    /// localisation string); null values produce no bytes at all.
    /// </summary>
    static void Write(global::Phoenix.CharactersData obj, ProtoWriter writer)
    {
        // Only the exact type is accepted, because a subclass's extra members would be silently
        // lost by this field list.
        if (obj.GetType() != typeof(global::Phoenix.CharactersData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.CharactersData), obj.GetType());
        AssetPath<GameObject> value = obj.CharacterPath;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The asset path is written as a length-prefixed sub-message; StartSubItem receives
            // the instance, and the returned token must close the same block.
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write(value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // A null string is omitted rather than written as empty, so after a round trip the reader
        // leaves the property untouched.
        string valueLoc = obj.CharacterNameLoc;
        if (valueLoc != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(valueLoc, writer);
        }
    }
    /// <summary>
    /// Merges a CharactersData message into obj, creating it when null; unknown fields are skipped,
    /// and the result is never null.
    /// </summary>
    static global::Phoenix.CharactersData Read(global::Phoenix.CharactersData obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Phoenix.CharactersData(); ProtoReader.NoteObject(obj, reader); }
                    // The current CharacterPath is passed to the nested Read so that an existing
                    // path object is merged into rather than replaced.
                    AssetPath<GameObject> val_CharacterPath = obj.CharacterPath;
                    SubItemToken subItem = ProtoReader.StartSubItem(reader);
                    AssetPath<GameObject> readPath = Read(val_CharacterPath, reader);
                    ProtoReader.EndSubItem(subItem, reader);
                    AssetPath<GameObject> token = readPath;
                    // The property is only assigned when the nested Read returned a value, so a
                    // null result keeps whatever path was there.
                    if (token != null) obj.CharacterPath = token;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Phoenix.CharactersData(); ProtoReader.NoteObject(obj, reader); }
                    string val_CharacterNameLoc = reader.ReadString();
                    // A null string from the reader does not clear an existing CharacterNameLoc.
                    if (val_CharacterNameLoc != null) obj.CharacterNameLoc = val_CharacterNameLoc;
                    break;
                default:
                    if (obj == null) { obj = new global::Phoenix.CharactersData(); ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::Phoenix.CharactersData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the four ChestData integers as varint fields 1 to 4; a zero value is skipped, so a
    /// reader sees it as absent and keeps the value the object starts with.
    /// </summary>
    static void Write(global::Phoenix.ChestData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.ChestData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.ChestData), obj.GetType());
        // Negative values are still written through WriteInt32 as varints, which under protobuf
        // rules take ten bytes each.
        int num = obj.KeyCost;
        if (num != 0)
        {
            { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(num, writer); }
        }
        int keyItem = obj.KeyItem;
        if (keyItem != 0)
        {
            { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(keyItem, writer); }
        }
        int gatchaId = obj.GatchaID;
        if (gatchaId != 0)
        {
            { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(gatchaId, writer); }
        }
        int runesFromChest = obj.RunesFromChest;
        if (runesFromChest != 0)
        {
            { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(runesFromChest, writer); }
        }
    }
    /// <summary>
    /// Merges ChestData fields 1 to 4 into obj; unlike the writer it assigns whatever it reads,
    /// zero included, and when a field number repeats the last occurrence wins.
    /// </summary>
    static global::Phoenix.ChestData Read(global::Phoenix.ChestData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (obj == null) { obj = new global::Phoenix.ChestData(); ProtoReader.NoteObject(obj, reader); }
                    int KeyCost = reader.ReadInt32();
                    obj.KeyCost = KeyCost;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Phoenix.ChestData(); ProtoReader.NoteObject(obj, reader); }
                    int KeyItem = reader.ReadInt32();
                    obj.KeyItem = KeyItem;
                    break;
                case 3:
                    if (obj == null) { obj = new global::Phoenix.ChestData(); ProtoReader.NoteObject(obj, reader); }
                    int GatchaID = reader.ReadInt32();
                    obj.GatchaID = GatchaID;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Phoenix.ChestData(); ProtoReader.NoteObject(obj, reader); }
                    int RunesFromChest = reader.ReadInt32();
                    obj.RunesFromChest = RunesFromChest;
                    break;
                default:
                    if (obj == null) { obj = new global::Phoenix.ChestData(); ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::Phoenix.ChestData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// DamageTypeData has no serialized members, so after the subtype check the written message is
    /// empty.
    /// </summary>
    static void Write(global::Phoenix.DamageTypeData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.DamageTypeData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.DamageTypeData), obj.GetType());
    }
    /// <summary>
    /// Every field is skipped, and the object is still created and noted so callers receive a
    /// non-null instance.
    /// </summary>
    static global::Phoenix.DamageTypeData Read(global::Phoenix.DamageTypeData obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null) { obj = new global::Phoenix.DamageTypeData(); ProtoReader.NoteObject(obj, reader); }
            reader.SkipField();
        }
        if (obj == null) { obj = new global::Phoenix.DamageTypeData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes ArmorTypeFactors as repeated field 1, with each entry a separate sub-message holding
    /// one key and value pair.
    /// </summary>
    static void Write(global::Phoenix.DamageTypeModData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.DamageTypeModData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.DamageTypeModData), obj.GetType());
        Dictionary<int, float> dictionary = obj.ArmorTypeFactors;
        // A null dictionary writes nothing, and reading that message leaves ArmorTypeFactors as
        // the target object had it.
        if (dictionary == null) return;
        // Entries come out in the dictionary's own enumeration order; the reader does not depend
        // on that order.
        Dictionary<int, float>.Enumerator enumerator = dictionary.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, float> value = enumerator.Current;
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // No instance is passed to StartSubItem because the pair is a value type and has no
            // identity to track.
            SubItemToken token = ProtoWriter.StartSubItem(null, writer);
            Write(value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Merges a DamageTypeModData message into obj; field 1 entries feed ArmorTypeFactors and all
    /// other fields are skipped.
    /// </summary>
    static global::Phoenix.DamageTypeModData Read(global::Phoenix.DamageTypeModData obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Phoenix.DamageTypeModData(); ProtoReader.NoteObject(obj, reader); }
                    // As in the ArmorTypeData reader, oldDict distinguishes appending to an
                    // existing dictionary from installing a new one.
                    Dictionary<int, float> dictionary = obj.ArmorTypeFactors, oldDict = dictionary;
                    if (dictionary == null) dictionary = new Dictionary<int, float>();
                    // Consecutive field 1 headers are consumed inside the do-while, so one pass
                    // through this case can read many entries.
                    int field = reader.FieldNumber;
                    do
                    {
                        Dictionary<int, float> list = dictionary;
                        KeyValuePair<int, float> item = default;
                        KeyValuePair<int, float> key = item;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        KeyValuePair<int, float> value = Read(key, reader);
                        ProtoReader.EndSubItem(token, reader);
                        ((ICollection<KeyValuePair<int, float>>)list).Add(value);
                    } while (reader.TryReadFieldHeader(field));
                    // Example: with ArmorTypeFactors already holding key 3, reading keys 4 and 5
                    // appends them in place (three entries, no reassignment), while reading key 3
                    // again throws on Add.
                    dictionary = oldDict == dictionary ? null : dictionary;
                    if (dictionary != null) obj.ArmorTypeFactors = dictionary;
                    break;
                default:
                    if (obj == null) { obj = new global::Phoenix.DamageTypeModData(); ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::Phoenix.DamageTypeModData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes EnvironmentData as a single nested field 1 holding the environment prefab asset path,
    /// omitted when null.
    /// </summary>
    static void Write(global::Phoenix.EnvironmentData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.EnvironmentData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.EnvironmentData), obj.GetType());
        AssetPath<GameObject> value = obj.EnvironmentPrefab;
        if (value != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The token returned here must be passed to EndSubItem to back-fill the length prefix
            // of the nested block.
            SubItemToken token = ProtoWriter.StartSubItem(value, writer);
            Write(value, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Merges an EnvironmentData message into obj; only field 1 is decoded and the rest are
    /// skipped.
    /// </summary>
    static global::Phoenix.EnvironmentData Read(global::Phoenix.EnvironmentData obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Phoenix.EnvironmentData(); ProtoReader.NoteObject(obj, reader); }
                    // The existing prefab path is handed to the nested reader so that it can merge
                    // into it.
                    AssetPath<GameObject> val_EnvironmentPrefab = obj.EnvironmentPrefab;
                    SubItemToken subItem = ProtoReader.StartSubItem(reader);
                    AssetPath<GameObject> readPath = Read(val_EnvironmentPrefab, reader);
                    ProtoReader.EndSubItem(subItem, reader);
                    AssetPath<GameObject> token = readPath;
                    // A null result from the nested read does not clear EnvironmentPrefab.
                    if (token != null) obj.EnvironmentPrefab = token;
                    break;
                default:
                    if (obj == null) { obj = new global::Phoenix.EnvironmentData(); ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::Phoenix.EnvironmentData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the ten GuildChestRewardsData integers as varint fields 1 to 10 in declaration order;
    /// every zero is left out.
    /// </summary>
    static void Write(global::Phoenix.GuildChestRewardsData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.GuildChestRewardsData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.GuildChestRewardsData), obj.GetType());
        // Field numbers here must match the case labels in the matching Read, or values land in
        // the wrong property.
        int num = obj.Gold;
        if (num != 0)
        {
            { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(num, writer); }
        }
        int elixir = obj.Elixir;
        if (elixir != 0)
        {
            { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(elixir, writer); }
        }
        int gems = obj.Gems;
        if (gems != 0)
        {
            { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(gems, writer); }
        }
        int runeDust = obj.RuneDust;
        if (runeDust != 0)
        {
            { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(runeDust, writer); }
        }
        int silverKey = obj.SilverKey;
        if (silverKey != 0)
        {
            { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); ProtoWriter.WriteInt32(silverKey, writer); }
        }
        int goldKey = obj.GoldKey;
        if (goldKey != 0)
        {
            { ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); ProtoWriter.WriteInt32(goldKey, writer); }
        }
        int runeId = obj.RuneId;
        if (runeId != 0)
        {
            { ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer); ProtoWriter.WriteInt32(runeId, writer); }
        }
        int chestId = obj.ChestId;
        if (chestId != 0)
        {
            { ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer); ProtoWriter.WriteInt32(chestId, writer); }
        }
        int guildLevel = obj.GuildLevel;
        if (guildLevel != 0)
        {
            { ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer); ProtoWriter.WriteInt32(guildLevel, writer); }
        }
        int levelStep = obj.LevelStep;
        if (levelStep != 0)
        {
            { ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer); ProtoWriter.WriteInt32(levelStep, writer); }
        }
    }
    /// <summary>
    /// Merges fields 1 to 10 into a GuildChestRewardsData, assigning each read value directly;
    /// fields missing from the stream keep the object's existing values.
    /// </summary>
    static global::Phoenix.GuildChestRewardsData Read(global::Phoenix.GuildChestRewardsData obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int Gold = reader.ReadInt32();
                    obj.Gold = Gold;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int Elixir = reader.ReadInt32();
                    obj.Elixir = Elixir;
                    break;
                case 3:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int Gems = reader.ReadInt32();
                    obj.Gems = Gems;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int RuneDust = reader.ReadInt32();
                    obj.RuneDust = RuneDust;
                    break;
                case 5:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int SilverKey = reader.ReadInt32();
                    obj.SilverKey = SilverKey;
                    break;
                case 6:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int GoldKey = reader.ReadInt32();
                    obj.GoldKey = GoldKey;
                    break;
                case 7:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int RuneId = reader.ReadInt32();
                    obj.RuneId = RuneId;
                    break;
                case 8:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int ChestId = reader.ReadInt32();
                    obj.ChestId = ChestId;
                    break;
                case 9:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int GuildLevel = reader.ReadInt32();
                    obj.GuildLevel = GuildLevel;
                    break;
                case 10:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    int LevelStep = reader.ReadInt32();
                    obj.LevelStep = LevelStep;
                    break;
                default:
                    if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::Phoenix.GuildChestRewardsData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes GuildTaskData: field 1 the task type as an explicit wire number, field 2 the
    /// description and field 3 the unit entity id.
    /// </summary>
    static void Write(global::Phoenix.GuildTaskData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Phoenix.GuildTaskData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.GuildTaskData), obj.GetType());
        GuildTaskType taskType = obj.TaskType;
        // A task type equal to default(GuildTaskType) is omitted, so it is never sent and only
        // appears after reading through the reader's initial value.
        if (taskType != default(GuildTaskType))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // Each member is mapped to a fixed wire number from 1 to 21, so the encoding does not
            // follow the enum's underlying values; a new member needs a case here and in Read.
            switch (taskType)
            {
                case GuildTaskType.Badges: ProtoWriter.WriteInt32(1, writer); break;
                case GuildTaskType.DonateGold: ProtoWriter.WriteInt32(2, writer); break;
                case GuildTaskType.DonateElixir: ProtoWriter.WriteInt32(3, writer); break;
                case GuildTaskType.PvP3StarFights: ProtoWriter.WriteInt32(4, writer); break;
                case GuildTaskType.DonateRuneDust: ProtoWriter.WriteInt32(5, writer); break;
                case GuildTaskType.CollectRuneDust: ProtoWriter.WriteInt32(6, writer); break;
                case GuildTaskType.UseRuneDustToEnhance: ProtoWriter.WriteInt32(7, writer); break;
                case GuildTaskType.ReachGuildChestLevel3: ProtoWriter.WriteInt32(8, writer); break;
                case GuildTaskType.ReachGuildChestLevel4: ProtoWriter.WriteInt32(9, writer); break;
                case GuildTaskType.ReachGuildChestLevel5: ProtoWriter.WriteInt32(10, writer); break;
                case GuildTaskType.OpenTimeChest: ProtoWriter.WriteInt32(11, writer); break;
                case GuildTaskType.UseUnit_Gunner: ProtoWriter.WriteInt32(12, writer); break;
                case GuildTaskType.UseUnit_Warrior: ProtoWriter.WriteInt32(13, writer); break;
                case GuildTaskType.UseUnit_Healer: ProtoWriter.WriteInt32(14, writer); break;
                case GuildTaskType.UseUnit_Bat: ProtoWriter.WriteInt32(15, writer); break;
                case GuildTaskType.UseUnit_Dragon: ProtoWriter.WriteInt32(16, writer); break;
                case GuildTaskType.UseUnit_Boar: ProtoWriter.WriteInt32(17, writer); break;
                case GuildTaskType.UseUnit_Catapult: ProtoWriter.WriteInt32(18, writer); break;
                case GuildTaskType.UseUnit_Walker: ProtoWriter.WriteInt32(19, writer); break;
                case GuildTaskType.UseUnit_Tank: ProtoWriter.WriteInt32(20, writer); break;
                case GuildTaskType.UseUnit_Shaman: ProtoWriter.WriteInt32(21, writer); break;
                // Any value without a case, such as a cast integer outside the listed members,
                // goes to ThrowEnumException instead of being written.
                default: ProtoWriter.ThrowEnumException(writer, taskType); break;
            }
        }
        string description = obj.Description;
        if (description != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(description, writer);
        }
        // A zero id is skipped, matching the rule used for every other int field in this class.
        int unitEntityId = obj.UnitEntityId;
        if (unitEntityId != 0)
        {
            { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(unitEntityId, writer); }
        }
    }
    /// <summary>
    /// Merges a GuildTaskData message into obj, translating wire numbers back to GuildTaskType
    /// members and skipping unknown fields.
    /// </summary>
    static global::Phoenix.GuildTaskData Read(global::Phoenix.GuildTaskData obj, ProtoReader reader)
    {
        // Declared outside the loop and starting at default, the local is overwritten each time
        // field 1 is seen.
        GuildTaskType taskType = default;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if (obj == null) { obj = new global::Phoenix.GuildTaskData(); ProtoReader.NoteObject(obj, reader); }
                    int TaskType = reader.ReadInt32();
                    // Example: wire value 12 becomes GuildTaskType.UseUnit_Gunner and 21 becomes
                    // UseUnit_Shaman, the reverse of the writer's table.
                    switch (TaskType)
                    {
                        case 1: taskType = GuildTaskType.Badges; break;
                        case 2: taskType = GuildTaskType.DonateGold; break;
                        case 3: taskType = GuildTaskType.DonateElixir; break;
                        case 4: taskType = GuildTaskType.PvP3StarFights; break;
                        case 5: taskType = GuildTaskType.DonateRuneDust; break;
                        case 6: taskType = GuildTaskType.CollectRuneDust; break;
                        case 7: taskType = GuildTaskType.UseRuneDustToEnhance; break;
                        case 8: taskType = GuildTaskType.ReachGuildChestLevel3; break;
                        case 9: taskType = GuildTaskType.ReachGuildChestLevel4; break;
                        case 10: taskType = GuildTaskType.ReachGuildChestLevel5; break;
                        case 11: taskType = GuildTaskType.OpenTimeChest; break;
                        case 12: taskType = GuildTaskType.UseUnit_Gunner; break;
                        case 13: taskType = GuildTaskType.UseUnit_Warrior; break;
                        case 14: taskType = GuildTaskType.UseUnit_Healer; break;
                        case 15: taskType = GuildTaskType.UseUnit_Bat; break;
                        case 16: taskType = GuildTaskType.UseUnit_Dragon; break;
                        case 17: taskType = GuildTaskType.UseUnit_Boar; break;
                        case 18: taskType = GuildTaskType.UseUnit_Catapult; break;
                        case 19: taskType = GuildTaskType.UseUnit_Walker; break;
                        case 20: taskType = GuildTaskType.UseUnit_Tank; break;
                        case 21: taskType = GuildTaskType.UseUnit_Shaman; break;
                        // Wire value 0, negatives and anything above 21 have no case and are
                        // passed to ThrowEnumException.
                        default: reader.ThrowEnumException(typeof(GuildTaskType), TaskType); break;
                    }
                    // The property is only set when field 1 is present, so a message without it
                    // leaves TaskType as the object had it.
                    obj.TaskType = taskType;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Phoenix.GuildTaskData(); ProtoReader.NoteObject(obj, reader); }
                    string Description = reader.ReadString();
                    // A null string does not overwrite an existing Description.
                    if (Description != null) obj.Description = Description;
                    break;
                case 3:
                    if (obj == null) { obj = new global::Phoenix.GuildTaskData(); ProtoReader.NoteObject(obj, reader); }
                    int UnitEntityId = reader.ReadInt32();
                    obj.UnitEntityId = UnitEntityId;
                    break;
                default:
                    if (obj == null) { obj = new global::Phoenix.GuildTaskData(); ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        // With no fields read, a fresh GuildTaskData is still created and noted so the method does
        // not return null.
        if (obj == null) { obj = new global::Phoenix.GuildTaskData(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
}
