/*
 * Converts rune gatcha machine, loot table, shop, social object and tutorial script data to and
 * from the protocol-buffer wire format for a protobuf-net TypeModel, through static Read and Write
 * overloads picked by argument type. The Write methods emit fields in ascending number order and
 * skip values equal to their default (zero numbers, 0f, false, null references and the shop
 * category "Defense"), so an omitted field is restored only by the object's own initial values.
 * The Read methods loop over field headers until the reader returns 0, create the target object on
 * first use, and skip unknown field numbers. Enums travel as positions in fixed switch tables, so
 * each writer's table and its reader's table must change together. Nested asset paths and
 * dictionary entries are handed to other Read and Write overloads inside StartSubItem and
 * EndSubItem pairs that must stay balanced.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using System.Collections.Generic;
using Phoenix;

public sealed partial class PhoenixLibSerializer : TypeModel {
    /// <summary>
    /// Merges fields from the reader into data, or into a new instance when data is null, and
    /// returns that instance. The caller must use the return value, because it differs from the
    /// argument whenever null was passed. Fields absent from the stream keep the values the object
    /// already holds.
    /// </summary>
    private static Phoenix.RunesGatchaMachineData Read(Phoenix.RunesGatchaMachineData data, ProtoReader reader) {
        Phoenix.RunesGatchaMachineData.RewardChestType chestType = default;
        int                                         fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Each branch below ends with continue, so exactly one branch handles a given field.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            int intValue;

            if (fieldNumber != 1) {}
            else {
                // The instance is created lazily, so a caller-supplied object is filled in place.
                // NoteObject registers a new object with the reader before any of its members are
                // read, so the reader's object tracking already knows it when nested items arrive.
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // The wire carries the declared position (0 Common, 1 Unique, 2 Rare), not the
                // enum's underlying value, so reordering the enum members does not change stored
                // data but changing this table does.
                intValue = reader.ReadInt32();
                switch (intValue) {
                         case 0: chestType = Phoenix.RunesGatchaMachineData.RewardChestType.Common; break;
                         case 1: chestType = Phoenix.RunesGatchaMachineData.RewardChestType.Unique; break;
                         case 2: chestType = Phoenix.RunesGatchaMachineData.RewardChestType.Rare; break;
                         // Any other number throws, so data with a newer chest type fails to load
                         // instead of silently mapping to Common.
                         default:
                             reader.ThrowEnumException(typeof (Phoenix.RunesGatchaMachineData.RewardChestType), intValue);
                             break;
                }
                data.ChestType = chestType;
                continue;
            }

            if (fieldNumber != 2) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Fields 2 to 7 are plain varint integers copied straight onto the object. A
                // repeated field number overwrites the earlier value, so the last occurrence wins.
                // Example: field 3 read as 100 and later as 250 leaves GoldPrice at 250.
                intValue               = reader.ReadInt32();
                data.HardCurrencyPrice = intValue;
                continue;
            }

            if (fieldNumber != 3) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue       = reader.ReadInt32();
                data.GoldPrice = intValue;
                continue;
            }

            if (fieldNumber != 4) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue         = reader.ReadInt32();
                data.ElixirPrice = intValue;
                continue;
            }

            if (fieldNumber != 5) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue            = reader.ReadInt32();
                data.Currency2Price = intValue;
                continue;
            }

            if (fieldNumber != 6) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue            = reader.ReadInt32();
                data.Currency3Price = intValue;
                continue;
            }

            if (fieldNumber != 7) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue      = reader.ReadInt32();
                data.Cooldown = intValue;
                continue;
            }

            if (fieldNumber != 8) {}
            else {
                if (data == null) {
                    Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // The current path is passed into the nested Read so that Read can fill it, and a
                // null result keeps the existing BehaviorTreePath instead of clearing it.
                // StartSubItem and EndSubItem bound the length-prefixed sub-message. Without the
                // pair, the outer loop would go on reading inside the sub-item's bytes.
                DalviVan.AssetPath<TextAsset> currentPath      = data.BehaviorTreePath;
                SubItemToken              token            = ProtoReader.StartSubItem(reader);
                DalviVan.AssetPath<TextAsset> readPath         = Read(currentPath, reader);
                ProtoReader.EndSubItem(token, reader);
                DalviVan.AssetPath<TextAsset> behaviorTreePath = readPath;
                if (behaviorTreePath != null) {
                    data.BehaviorTreePath = behaviorTreePath;
                }
                continue;
            }

            // An unknown field number still creates the instance, and SkipField then discards the
            // value according to its wire type. Data carrying extra fields therefore loads without
            // error.
            if (data == null) {
                Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.SkipField();
        }
        // Reached with data still null only when the caller passed null and the stream held no
        // fields. A fresh default instance is returned, so the result is never null.
        if (data == null) {
            Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }
        return data;
    }

    /// <summary>
    /// Writes the loot table as fields 1 to 8 in ascending order. Each value equal to its default
    /// is omitted: a zero-valued mode, 0f chances, Rune 0, null dictionaries and a false
    /// ConsiderNeighbours.
    /// </summary>
    private static void Write(Phoenix.RunesGatchaMachineLootTableData data,
                              ProtoWriter                             writer) {
        // Only the exact type is accepted. A subclass could carry members this method does not
        // know about, so ThrowUnexpectedSubtype rejects it instead of writing it as the base type.
        if (data.GetType() != typeof (Phoenix.RunesGatchaMachineLootTableData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (Phoenix.RunesGatchaMachineLootTableData),
                                             data.GetType());
        }
        Phoenix.RunesGatchaMachineLootTableData.LootMode mode = data.Mode;
        RunesGatchaMachineLootTableData.LootMode modeValue;
        // The test is against the enum's underlying value 0, not against a position. The member
        // whose underlying value is 0 is omitted. Any other member is written as its position in
        // the switch, from ChancePerRarity 0 to ProbabilityPerUnit 3, whatever its underlying
        // value is.
        if (mode != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            modeValue = mode;
            switch (modeValue) {
                    case RunesGatchaMachineLootTableData.LootMode.ChancePerRarity:
                        ProtoWriter.WriteInt32(0, writer);
                        break;
                    case RunesGatchaMachineLootTableData.LootMode.SpecificRune:
                        ProtoWriter.WriteInt32(1, writer);
                        break;
                    case RunesGatchaMachineLootTableData.LootMode.ProbabilityTable:
                        ProtoWriter.WriteInt32(2, writer);
                        break;
                    case RunesGatchaMachineLootTableData.LootMode.ProbabilityPerUnit:
                        ProtoWriter.WriteInt32(3, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, modeValue);
                        break;
            }
        }
        float chanceForCommon = data.ChanceForCommon;
        // float.Equals treats -0f as equal to 0f, so negative zero is omitted as well. NaN is not
        // equal to 0f, so it is written. Each written chance takes five bytes: one tag byte, since
        // field 2 with wire type Fixed32 gives tag 21, plus four fixed bytes.
        if (!chanceForCommon.Equals(0f)) {
            ProtoWriter.WriteFieldHeader(2,
                                         WireType.Fixed32,
                                         writer);
            ProtoWriter.WriteSingle(chanceForCommon, writer);
        } else {}
        float chanceForRare = data.ChanceForRare;
        if (!chanceForRare.Equals(0f)) {
            ProtoWriter.WriteFieldHeader(3,
                                         WireType.Fixed32,
                                         writer);
            ProtoWriter.WriteSingle(chanceForRare, writer);
        } else {}
        float chanceForLegendary = data.ChanceForLegendary;
        if (!chanceForLegendary.Equals(0f)) {
            ProtoWriter.WriteFieldHeader(4,
                                         WireType.Fixed32,
                                         writer);
            ProtoWriter.WriteSingle(chanceForLegendary, writer);
        } else {}
        int rune = data.Rune;
        if (rune != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rune, writer);
        } else {}
        // Each dictionary entry becomes its own length-delimited field-6 sub-message, written by
        // the KeyValuePair overload of Write. A null dictionary and an empty one both produce no
        // bytes, so a reader cannot tell them apart. The order of the bytes follows the
        // dictionary's enumeration order.
        Dictionary<int, float> lootProbability = data.LootProbability;
        Dictionary<int, float> dictionary;
        SubItemToken           token;
        if (lootProbability == null) {}
        else {
            dictionary = lootProbability;
            foreach (KeyValuePair<int, float> entry in dictionary) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                // The entry is a struct with no object identity, so null is passed as the
                // instance. The asset-path writes further down pass the path object itself.
                token = ProtoWriter.StartSubItem(null, writer);
                Write(entry, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Same per-entry layout as LootProbability, under field 7.
        Dictionary<int, float> probabilityPerUnit = data.ProbabilityPerUnit;
        if (probabilityPerUnit == null) {}
        else {
            dictionary = probabilityPerUnit;
            foreach (KeyValuePair<int, float> entry in dictionary) {
                ProtoWriter.WriteFieldHeader(7,
                                             WireType.String,
                                             writer);
                token = ProtoWriter.StartSubItem(null, writer);
                Write(entry, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        bool considerNeighbours = data.ConsiderNeighbours;
        // Only true is written, because false is the default and costs no bytes.
        if (considerNeighbours) {
            ProtoWriter.WriteFieldHeader(8,
                                         WireType.Variant,
                                         writer);
            ProtoWriter.WriteBoolean(considerNeighbours, writer);
        } else {}
    }

    /// <summary>
    /// Mirrors the writer for fields 1 to 8, merging into data or into a lazily created instance.
    /// Dictionary fields append to any dictionary already on the object instead of replacing it.
    /// </summary>
    private static Phoenix.RunesGatchaMachineLootTableData Read(Phoenix.RunesGatchaMachineLootTableData data,
                                                                ProtoReader                             reader) {
        RunesGatchaMachineLootTableData.LootMode mode = default;
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            int intValue;

            if (fieldNumber != 1) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // This switch inverts the writer's position table. Any number outside 0 to 3
                // throws: a stream holding 4, for example, fails instead of producing an undefined
                // LootMode.
                intValue = reader.ReadInt32();
                switch (intValue) {
                         case 0: mode = RunesGatchaMachineLootTableData.LootMode.ChancePerRarity; break;
                         case 1: mode = RunesGatchaMachineLootTableData.LootMode.SpecificRune; break;
                         case 2: mode = RunesGatchaMachineLootTableData.LootMode.ProbabilityTable; break;
                         case 3:
                             mode = RunesGatchaMachineLootTableData.LootMode.ProbabilityPerUnit; break;
                         default:
                             reader.ThrowEnumException(typeof (RunesGatchaMachineLootTableData.LootMode), intValue);
                             break;
                }
                data.Mode = mode;
                continue;
            }

            float floatValue;
            if (fieldNumber != 2) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // ReadSingle consumes the four fixed bytes that WriteSingle produced. A chance
                // absent from the stream keeps the value the object already holds.
                floatValue = reader.ReadSingle();
                data.ChanceForCommon = floatValue;
                continue;
            }

            if (fieldNumber != 3) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                floatValue         = reader.ReadSingle();
                data.ChanceForRare = floatValue;
                continue;
            }

            if (fieldNumber != 4) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                floatValue              = reader.ReadSingle();
                data.ChanceForLegendary = floatValue;
                continue;
            }

            if (fieldNumber != 5) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue  = reader.ReadInt32();
                data.Rune = intValue;
                continue;
            }

            // These locals are shared by both dictionary branches. target is the dictionary being
            // filled, and original is the one the object held before reading.
            Dictionary<int, float>   target;
            Dictionary<int, float>   original;
            KeyValuePair<int, float> emptyEntry;
            SubItemToken             token;
            if (fieldNumber != 6) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // An existing dictionary on the object is appended to in place, and a new one is
                // built only when the property is null.
                target   = data.LootProbability;
                original = target;
                if (target == null) {
                    target = new Dictionary<int, float>();
                }
                // The current field number is saved so the do-while can keep consuming entries
                // with the same number. TryReadFieldHeader consumes a header only when its number
                // matches. Otherwise it leaves the header for the outer loop.
                intValue = reader.FieldNumber;
                // The body runs at least once, because the outer loop has already read one field-6
                // header. Each entry is read into a default KeyValuePair seed within its own
                // sub-item bounds.
                do {
                    Dictionary<int, float>   dictionary = target;
                    emptyEntry = default(KeyValuePair<int, float>);
                    KeyValuePair<int, float> seed       = emptyEntry;
                    token = ProtoReader.StartSubItem(reader);
                    // Adding through ICollection of KeyValuePair calls Dictionary's Add, which
                    // throws on a key that is already present. The key may come from an earlier
                    // entry in the stream or from the dictionary the object already held. Example:
                    // entries (3, 0.5f) then (3, 0.2f) throw on the second.
                    KeyValuePair<int, float> entry      = Read(seed, reader);
                    ProtoReader.EndSubItem(token, reader);
                    ((ICollection<KeyValuePair<int, float>>)dictionary).Add(entry);
                } while (reader.TryReadFieldHeader(intValue));

                // A dictionary filled in place needs no assignment, so original becomes null. Only
                // a newly built dictionary is stored. Example: with LootProbability null and two
                // field-6 entries, a new two-entry dictionary is assigned, and a later
                // non-adjacent field-6 entry is appended to that same dictionary.
                original = ReferenceEquals(original, target)
                        ? null
                        : target;
                if (original != null) {
                    data.LootProbability = original;
                }
                continue;
            }

            if (fieldNumber != 7) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Same append-then-assign logic as field 6, applied to ProbabilityPerUnit.
                target   = data.ProbabilityPerUnit;
                original = target;
                if (target == null) {
                    target = new Dictionary<int, float>();
                }
                intValue = reader.FieldNumber;
                do {
                    Dictionary<int, float>   dictionary = target;
                    emptyEntry = default(KeyValuePair<int, float>);
                    KeyValuePair<int, float> seed       = emptyEntry;
                    token = ProtoReader.StartSubItem(reader);
                    KeyValuePair<int, float> entry      = Read(seed, reader);
                    ProtoReader.EndSubItem(token, reader);
                    ((ICollection<KeyValuePair<int, float>>)dictionary).Add(entry);
                } while (reader.TryReadFieldHeader(intValue));

                original = ReferenceEquals(original, target)
                        ? null
                        : target;
                if (original != null) {
                    data.ProbabilityPerUnit = original;
                }
                continue;
            }

            if (fieldNumber != 8) {}
            else {
                if (data == null) {
                    RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                bool considerNeighbours = reader.ReadBoolean();
                data.ConsiderNeighbours = considerNeighbours;
                continue;
            }

            // An unknown number, such as a field 9 from newer data, still creates the object and
            // is skipped by its wire type.
            if (data == null) {
                RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
                ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.SkipField();
        }
        // Returns the filled object, or a new default instance when the caller passed null and the
        // stream held no fields.
        if (data != null) return data;
        {
            RunesGatchaMachineLootTableData created = new RunesGatchaMachineLootTableData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }

        return data;
    }

    /// <summary>
    /// Writes the shop entry as fields 1 to 12 in ascending order, omitting null strings and paths,
    /// zero-valued enums and ints, and the category "Defense".
    /// </summary>
    private static void Write(Phoenix.ShopData data, ProtoWriter writer) {
        if (data.GetType() != typeof (ShopData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (ShopData), data.GetType());
        }
        string displayNameId = data.DisplayNameId;
        // A null id is omitted, and the reader then leaves the property as constructed.
        if (displayNameId == null) {}
        else {
            ProtoWriter.WriteFieldHeader(1,
                                         WireType.String,
                                         writer);
            ProtoWriter.WriteString(displayNameId, writer);
        }
        string shortDescriptionId = data.ShortDescriptionId;
        if (shortDescriptionId == null) {}
        else {
            ProtoWriter.WriteFieldHeader(2,
                                         WireType.String,
                                         writer);
            ProtoWriter.WriteString(shortDescriptionId, writer);
        }
        ShopItemType type = data.Type;
        // As with loot modes, the member whose underlying value is zero is never written, and the
        // wire number is the member's position (Building 0, Gems 1).
        if (type != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ShopItemType typeValue = type;
            switch (typeValue) {
                    case ShopItemType.Building:
                        ProtoWriter.WriteInt32(0, writer);
                        break;
                    case ShopItemType.Gems:
                        ProtoWriter.WriteInt32(1, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, typeValue);
                        break;
            }
        }
        // Both null and the exact text "Defense" are omitted, so "Defense" is the category this
        // format treats as the default. string.Equals is ordinal and case-sensitive, so "defense"
        // is still written. On read, an absent field 4 leaves Category as the object already holds
        // it.
        string category = data.Category;
        if (category == null) {}
        else
        if (!category.Equals("Defense")) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(category, writer);
        } else {}
        int item = data.Item;
        if (item != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(item, writer);
        } else {}
        int menuOrder = data.MenuOrder;
        if (menuOrder != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(menuOrder, writer);
        } else {}
        OfferItemType offerType = data.OfferType;
        if (offerType != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            OfferItemType offerValue = offerType;
            // Position table None 0, BestOffer 1, MostPopular 2, Free30 3. It must match the
            // reader's switch at field 7.
            switch (offerValue) {
                    case OfferItemType.None:
                        ProtoWriter.WriteInt32(0, writer);
                        break;
                    case OfferItemType.BestOffer:
                        ProtoWriter.WriteInt32(1, writer);
                        break;
                    case OfferItemType.MostPopular:
                        ProtoWriter.WriteInt32(2, writer);
                        break;
                    case OfferItemType.Free30:
                        ProtoWriter.WriteInt32(3, writer);
                        break;
                    default:
                        ProtoWriter.ThrowEnumException(writer, offerValue);
                        break;
            }
        }
        // Fields 8 to 11 follow the same rule: zero is omitted and any other int is written as a
        // varint. A negative int takes ten bytes, because WriteInt32 sign-extends it to 64 bits.
        int maxQuantity = data.MaxQuantity;
        if (maxQuantity != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxQuantity, writer);
        } else {}
        int townHallLevel = data.TownHallLevel;
        if (townHallLevel != 0) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(townHallLevel, writer);
        } else {}
        int playerXp = data.PlayerXP;
        if (playerXp != 0) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(playerXp, writer);
        } else {}
        int productId = data.ProductID;
        if (productId != 0) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(productId, writer);
        } else {}
        DalviVan.AssetPath<GameObject> iconPath = data.IconPath;
        if (iconPath == null) {}
        else {
            // The icon path is written as a nested length-delimited message by the AssetPath of
            // GameObject overload, and the path object itself is handed to StartSubItem.
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(iconPath, writer);
            Write(iconPath, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Fills ShopData from fields 1 to 12 in the same way as the other readers. Strings are
    /// assigned only when ReadString gives a non-null result. The two enum fields go through
    /// position tables that must match the writer's.
    /// </summary>
    private static Phoenix.ShopData Read(Phoenix.ShopData data, ProtoReader reader) {
        ShopItemType  itemType  = default;
        OfferItemType offerType = default;
        int           fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            string text;

            if (fieldNumber != 1) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null) {
                    data.DisplayNameId = text;
                }
                continue;
            }

            if (fieldNumber != 2) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null) {
                    data.ShortDescriptionId = text;
                }
                continue;
            }

            int intValue;
            if (fieldNumber != 3) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue = reader.ReadInt32();
                // Position 0 is Building and 1 is Gems. Any other number, such as 2, throws
                // instead of loading an undefined item type.
                switch (intValue) {
                         case 0: itemType = ShopItemType.Building; break;
                         case 1: itemType = ShopItemType.Gems; break;
                         default:
                             reader.ThrowEnumException(typeof (ShopItemType), intValue);
                             break;
                }
                data.Type = itemType;
                continue;
            }

            if (fieldNumber != 4) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null) {
                    data.Category = text;
                }
                continue;
            }

            if (fieldNumber != 5) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue  = reader.ReadInt32();
                data.Item = intValue;
                continue;
            }

            if (fieldNumber != 6) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue       = reader.ReadInt32();
                data.MenuOrder = intValue;
                continue;
            }

            if (fieldNumber != 7) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // Inverse of the writer's offer table. A number above 3 throws.
                intValue = reader.ReadInt32();
                switch (intValue) {
                         case 0: offerType = OfferItemType.None; break;
                         case 1: offerType = OfferItemType.BestOffer; break;
                         case 2: offerType = OfferItemType.MostPopular; break;
                         case 3:
                             offerType = OfferItemType.Free30; break;
                         default:
                             reader.ThrowEnumException(typeof (OfferItemType), intValue);
                             break;
                }
                data.OfferType = offerType;
                continue;
            }

            if (fieldNumber != 8) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue         = reader.ReadInt32();
                data.MaxQuantity = intValue;
                continue;
            }

            if (fieldNumber != 9) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue           = reader.ReadInt32();
                data.TownHallLevel = intValue;
                continue;
            }

            if (fieldNumber != 10) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue      = reader.ReadInt32();
                data.PlayerXP = intValue;
                continue;
            }

            if (fieldNumber != 11) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                intValue       = reader.ReadInt32();
                data.ProductID = intValue;
                continue;
            }

            if (fieldNumber != 12) {}
            else {
                if (data == null) {
                    ShopData created = new ShopData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                // As with the behavior tree path, the current icon is passed in to be filled, and
                // it is kept when the nested Read yields null.
                DalviVan.AssetPath<GameObject> currentIcon = data.IconPath;
                SubItemToken               token       = ProtoReader.StartSubItem(reader);
                DalviVan.AssetPath<GameObject> readIcon    = Read(currentIcon, reader);
                ProtoReader.EndSubItem(token, reader);
                DalviVan.AssetPath<GameObject> iconPath    = readIcon;
                if (iconPath != null) {
                    data.IconPath = iconPath;
                }
                continue;
            }

            if (data == null) {
                ShopData created = new ShopData();
                ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.SkipField();
        }
        if (data != null) return data;
        {
            ShopData created = new ShopData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }

        return data;
    }

    /// <summary>
    /// Writes the two string ids as fields 1 and 2, omitting either one when it is null. An object
    /// with both ids null serialises to zero bytes.
    /// </summary>
    private static void Write(Phoenix.SocialObjectsData data, ProtoWriter writer) {
        if (data.GetType() != typeof (SocialObjectsData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (SocialObjectsData), data.GetType());
        }
        string
            inviteObjectId = data.InviteObjectId;
        if (inviteObjectId == null) {}
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(inviteObjectId, writer);
        }
        string
            summonersDustGiftId = data.SummonersDustGiftId;
        if (summonersDustGiftId == null) {}
        else {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(summonersDustGiftId, writer);
        }
    }

    /// <summary>
    /// Reads the two ids. A null result from ReadString leaves the existing value, and any other
    /// field number is skipped.
    /// </summary>
    private static Phoenix.SocialObjectsData Read(Phoenix.SocialObjectsData data, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            string text;

            if (fieldNumber != 1) {}
            else {
                if (data == null) {
                    SocialObjectsData created = new SocialObjectsData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null) {
                    data.InviteObjectId = text;
                }
                continue;
            }

            if (fieldNumber != 2) {}
            else {
                if (data == null) {
                    SocialObjectsData created = new SocialObjectsData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                text = reader.ReadString();
                if (text != null) {
                    data.SummonersDustGiftId = text;
                }
                continue;
            }

            if (data == null) {
                SocialObjectsData created = new SocialObjectsData();
                ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.SkipField();
        }
        if (data != null) return data;
        {
            SocialObjectsData created = new SocialObjectsData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }

        return data;
    }

    /// <summary>
    /// Writes only field 1, the script path as a nested message. A null path produces no bytes, so
    /// reading them back yields a default instance.
    /// </summary>
    private static void Write(Phoenix.TutorialScriptData data, ProtoWriter writer) {
        if (data.GetType() != typeof (TutorialScriptData)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (TutorialScriptData), data.GetType());
        }
        DalviVan.AssetPath<TextAsset>
            scriptPath = data.ScriptPath;
        if (scriptPath == null) {}
        else {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(scriptPath, writer);
            Write(scriptPath, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads field 1 into the existing ScriptPath, if there is one, and keeps that path when the
    /// nested Read returns null. Any other field number is skipped.
    /// </summary>
    private static Phoenix.TutorialScriptData Read(Phoenix.TutorialScriptData data, ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) {}
            else {
                if (data == null) {
                    TutorialScriptData created = new TutorialScriptData();
                    ProtoReader.NoteObject(created, reader);
                    data = created;
                }
                DalviVan.AssetPath<TextAsset>
                    currentPath = data.ScriptPath;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                DalviVan.AssetPath<TextAsset>
                    readPath = Read(currentPath, reader);
                ProtoReader.EndSubItem(token, reader);
                DalviVan.AssetPath<TextAsset> scriptPath = readPath;
                if (scriptPath != null) {
                    data.ScriptPath = scriptPath;
                }
                continue;
            }

            if (data == null) {
                TutorialScriptData created = new TutorialScriptData();
                ProtoReader.NoteObject(created, reader);
                data = created;
            }
            reader.SkipField();
        }
        // Guarantees a non-null result even for an empty message when the caller passed null.
        if (data != null) return data;
        {
            TutorialScriptData created = new TutorialScriptData();
            ProtoReader.NoteObject(created, reader);
            data = created;
        }

        return data;
    }
}
