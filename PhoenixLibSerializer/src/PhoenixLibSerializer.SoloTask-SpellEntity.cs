/*
 * Serializes three Phoenix data types for protobuf-net's ProtoReader and ProtoWriter, as part of a
 * TypeModel. Each Write first rejects any object whose runtime type is not exactly the declared
 * type. It then emits every member that differs from its default, under a fixed field number and
 * wire type. Each Read loops over field headers until the reader reports none left, creating the
 * target on the first field (or at the end if there were none) and registering it through
 * NoteObject, then assigns members and skips unknown fields. A Write and the Read for the same
 * type must agree on every field number, wire type and enum encoding, or round trips lose or
 * misread data.
 */
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

using Phoenix;

using Type = System.Type;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006

public sealed partial class PhoenixLibSerializer : TypeModel {

    /// <summary>
    /// Reads a SoloTaskData message and merges it into obj: fields absent from the stream leave
    /// obj's current values untouched, and a later occurrence of the same field number overwrites
    /// an earlier one. When obj is null an instance is created on the first header, so an input
    /// holding only field 1 = 7 yields a new object with ParentMission 7 and every other member at
    /// its constructor value.
    /// </summary>
    private static global::Phoenix.SoloTaskData Read(global::Phoenix.SoloTaskData obj, ProtoReader source) {
        // Declared outside the loop as the slot for the MissionType decode in case 13; it changes
        // only when another field 13 arrives, never between other fields.
        global::Phoenix.SoloMapData.MissionType tmp12 = default;
        // ReadFieldHeader returns 0 at the end of the message or enclosing sub-item, which ends
        // the loop; every positive field number goes to one of the cases below.
        int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
            case 1:
                // NoteObject registers the new instance with the reader before any value is read
                // into it, so reference tracking sees the same object that is finally returned.
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp1 = source.ReadInt32();
                obj.ParentMission = tmp1;
                break;
            case 2:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp2 = source.ReadInt32();
                obj.Chapter = tmp2;
                break;
            case 3:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp3 = source.ReadInt32();
                obj.ShowMeScript = tmp3;
                break;
            case 4:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp4 = source.ReadInt32();
                obj.AchievementId = tmp4;
                break;
            case 5:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                string tmp5 = source.ReadString();
                // A null string from the reader is not assigned, so DisplayNameId keeps its prior
                // value in that case.
                if (tmp5 != null) obj.DisplayNameId = tmp5;
                break;
            case 6:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                string tmp6 = source.ReadString();
                if (tmp6 != null) obj.DescriptionDisplayId = tmp6;
                break;
            case 7:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                string tmp7 = source.ReadString();
                if (tmp7 != null) obj.ObjectiveDisplayId = tmp7;
                break;
            case 8:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp8 = source.ReadInt32();
                obj.Priority = tmp8;
                break;
            case 9:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp9 = source.ReadInt32();
                obj.SoftReward1 = tmp9;
                break;
            case 10:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp10 = source.ReadInt32();
                obj.SoftReward2 = tmp10;
                break;
            case 11:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp11 = source.ReadInt32();
                obj.SoftReward3 = tmp11;
                break;
            case 12:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                // Field 12 is read into tmp13 because tmp12 already names the MissionType slot;
                // the value still goes to HardReward1.
                int tmp13 = source.ReadInt32();
                obj.HardReward1 = tmp13;
                break;
            case 13:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                int tmp14 = source.ReadInt32();
                // Only 0 and 1 are accepted. Any other number throws, so data written with a newer
                // MissionType member cannot be read until a case is added here.
                switch (tmp14) {
                    case 0:
                        tmp12 = global::Phoenix.SoloMapData.MissionType.SoloMap;
                        break;
                    case 1:
                        tmp12 = global::Phoenix.SoloMapData.MissionType.SoloTask;
                        break;
                    default:
                        source.ThrowEnumException(typeof(global::Phoenix.SoloMapData.MissionType), tmp14);
                        break;
                }
                obj.MissionType = tmp12;
                break;
            default:
                // Unknown field numbers are skipped whatever their wire type, so a message with
                // extra fields still reads; the object is created here too, so an input holding
                // only unknown fields returns an instance rather than null.
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
                source.SkipField();
                break;
        }
        // Covers an empty message: with no headers the loop body never runs, and a fresh default
        // instance is returned instead of null.
        if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SoloTaskData(), source);
        return obj;
    }
    /// <summary>
    /// Writes a SpellData as twelve optional fields, numbered 1 to 12 in ascending order; the
    /// SpellData Read below reads the same numbers and wire types back.
    /// </summary>
    private static void Write(global::Phoenix.SpellData obj, ProtoWriter dest) {
        // A subclass instance throws here, so only objects whose type is exactly SpellData are
        // serialized.
        if (obj.GetType() != typeof(global::Phoenix.SpellData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.SpellData), obj.GetType());

        int tmp1 = obj.UpgradeTime;
        // Zero is the default and is not written, so reading the output into a fresh instance
        // leaves UpgradeTime at whatever the constructor gives it. Under protobuf varint rules a
        // negative int such as -1 still takes ten bytes on the wire.
        if (tmp1 != default(int)) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp1, dest);
        }
        int tmp2 = obj.BulletID;
        if (tmp2 != default(int)) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp2, dest);
        }
        int tmp3 = obj.SecondBullet;
        if (tmp3 != default(int)) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp3, dest);
        }
        int tmp4 = obj.UnitID;
        if (tmp4 != default(int)) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp4, dest);
        }
        int tmp5 = obj.Buff;
        if (tmp5 != default(int)) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp5, dest);
        }
        // Archetype is a 64-bit value sent as a varint; WriteInt64 here pairs with ReadInt64 in
        // case 6 of the reader.
        long tmp6 = obj.Archetype;
        if (tmp6 != default(long)) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt64(tmp6, dest);
        }
        float tmp7 = obj.Cooldown;
        // Floats go out as Fixed32, four bytes each. The comparison with 0f treats -0f as equal,
        // so negative zero is omitted as well, while NaN compares unequal and is written.
        if (tmp7 != default(float)) {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tmp7, dest);
        }
        float tmp8 = obj.StartupCooldown;
        if (tmp8 != default(float)) {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tmp8, dest);
        }
        float tmp9 = obj.ManaCost;
        if (tmp9 != default(float)) {
            ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tmp9, dest);
        }
        float tmp10 = obj.Range;
        if (tmp10 != default(float)) {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(tmp10, dest);
        }
        int tmp11 = obj.GoldPrice;
        if (tmp11 != default(int)) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp11, dest);
        }
        int tmp12 = obj.Power;
        if (tmp12 != default(int)) {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp12, dest);
        }
    }

    /// <summary>
    /// Mirrors Write for SpellData field by field; like the SoloTaskData reader it merges into a
    /// non-null obj and creates one lazily otherwise.
    /// </summary>
    private static global::Phoenix.SpellData Read(global::Phoenix.SpellData obj, ProtoReader source) {
        int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
            case 1:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp1 = source.ReadInt32();
                obj.UpgradeTime = tmp1;
                break;
            case 2:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp2 = source.ReadInt32();
                obj.BulletID = tmp2;
                break;
            case 3:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp3 = source.ReadInt32();
                obj.SecondBullet = tmp3;
                break;
            case 4:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp4 = source.ReadInt32();
                obj.UnitID = tmp4;
                break;
            case 5:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp5 = source.ReadInt32();
                obj.Buff = tmp5;
                break;
            case 6:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                long tmp6 = source.ReadInt64();
                obj.Archetype = tmp6;
                break;
            case 7:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                // ReadSingle expects the four-byte Fixed32 layout that the writer uses for fields
                // 7 to 10.
                float tmp7 = source.ReadSingle();
                obj.Cooldown = tmp7;
                break;
            case 8:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                float tmp8 = source.ReadSingle();
                obj.StartupCooldown = tmp8;
                break;
            case 9:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                float tmp9 = source.ReadSingle();
                obj.ManaCost = tmp9;
                break;
            case 10:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                float tmp10 = source.ReadSingle();
                obj.Range = tmp10;
                break;
            case 11:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp11 = source.ReadInt32();
                obj.GoldPrice = tmp11;
                break;
            case 12:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                int tmp12 = source.ReadInt32();
                obj.Power = tmp12;
                break;
            default:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
                source.SkipField();
                break;
        }
        // Same empty-message rule as above: no fields gives a new SpellData rather than null.
        if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellData(), source);
        return obj;
    }
    /// <summary>
    /// Writes SpellEntityData as fields 1 to 10: an enum checked against its three known members, a
    /// packed int list, ints, strings, and three enums sent as their raw numbers.
    /// </summary>
    private static void Write(global::Phoenix.SpellEntityData obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Phoenix.SpellEntityData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.SpellEntityData), obj.GetType());

        global::Phoenix.SpellEntityData.SpellType tmp1 = obj.SpellCategory;
        // The default SpellType is skipped, so it never reaches the wire. The reader maps 0 to
        // Attack.
        if (tmp1 != default(global::Phoenix.SpellEntityData.SpellType)) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // Maps each known SpellType to its underlying number; any other value, such as an int
            // cast to SpellType, throws instead of being sent.
            switch (tmp1) {
                case global::Phoenix.SpellEntityData.SpellType.Attack:
                    ProtoWriter.WriteInt32((int)global::Phoenix.SpellEntityData.SpellType.Attack, dest);
                    break;
                case global::Phoenix.SpellEntityData.SpellType.Defense:
                    ProtoWriter.WriteInt32((int)global::Phoenix.SpellEntityData.SpellType.Defense, dest);
                    break;
                case global::Phoenix.SpellEntityData.SpellType.Support:
                    ProtoWriter.WriteInt32((int)global::Phoenix.SpellEntityData.SpellType.Support, dest);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(dest, tmp1);
                    break;
            }
        }
        // A null Levels writes nothing, while an empty list still writes field 2 with a
        // zero-length body, which the reader turns back into an empty list.
        List<int> tmp2 = obj.Levels;
        if (tmp2 != null)
        {
            List<int> tmp3 = tmp2;
            // The packed list is one length-delimited block: StartSubItem reserves the length
            // prefix and EndSubItem fills it in once the values are written.
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken tmp4 = ProtoWriter.StartSubItem(tmp3, dest);
            // After SetPackedField, the per-value WriteFieldHeader(2, Variant) calls in the loop
            // emit no header, so values sit back to back; for Levels [3, 300] the body is the
            // varints 03 AC 02, three bytes long.
            ProtoWriter.SetPackedField(2, dest);
            foreach (int i in tmp3) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(i, dest);
            }
            ProtoWriter.EndSubItem(tmp4, dest);
        }
        int tmp5 = obj.MenuOrderX;
        if (tmp5 != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp5, dest);
        }
        int tmp6 = obj.MenuOrderY;
        if (tmp6 != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp6, dest);
        }
        int tmp7 = obj.MinParentLevel;
        if (tmp7 != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp7, dest);
        }
        // Null strings are skipped; an empty string is written as a zero-length field and reads
        // back as empty.
        string tmp8 = obj.DisplayNameId;
        if (tmp8 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(tmp8, dest);
        }
        string tmp9 = obj.DescriptionId;
        if (tmp9 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(tmp9, dest);
        }
        global::Phoenix.TerritoryOwnership tmp10 = obj.TerritoryAvailability;
        // These three enums are cast straight to int with no member check, so any number is
        // written as it is; only zero is dropped.
        if (tmp10 != default(global::Phoenix.TerritoryOwnership)) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)tmp10, dest);
        }
        global::Phoenix.SpellStats tmp11 = obj.StatsToShow;
        if (tmp11 != default(global::Phoenix.SpellStats)) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)tmp11, dest);
        }
        global::Phoenix.UpgradeProperty tmp12 = obj.UpgradeProperty;
        if (tmp12 != default(global::Phoenix.UpgradeProperty)) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)tmp12, dest);
        }
    }

    /// <summary>
    /// Reads SpellEntityData, accepting field 2 both packed and as repeated single varints, so
    /// input written in either form loads.
    /// </summary>
    private static global::Phoenix.SpellEntityData Read(global::Phoenix.SpellEntityData obj, ProtoReader source) {
        // Holds the decoded SpellType; field 1 values other than 0, 1 and 2 throw through
        // ThrowEnumException.
        global::Phoenix.SpellEntityData.SpellType tmp13 = default;
        int fieldNumber; while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
            case 1:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                int tmp26 = source.ReadInt32();
                switch (tmp26) {
                    case 0:
                        tmp13 = global::Phoenix.SpellEntityData.SpellType.Attack;
                        break;
                    case 1:
                        tmp13 = global::Phoenix.SpellEntityData.SpellType.Defense;
                        break;
                    case 2:
                        tmp13 = global::Phoenix.SpellEntityData.SpellType.Support;
                        break;
                    default:
                        source.ThrowEnumException(typeof(global::Phoenix.SpellEntityData.SpellType), tmp26);
                        break;
                }
                obj.SpellCategory = tmp13;
                break;
            case 2:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                // Each field-2 occurrence starts a new list and replaces obj.Levels, so two
                // separate Levels blocks in one message keep only the later one rather than
                // appending.
                List<int> tmp14 = new List<int>();
                // A wire type other than String means the unpacked form, with one varint per
                // header.
                if (source.WireType != WireType.String)
                {
                    // TryReadFieldHeader consumes the next header only if it carries this same
                    // field number, so consecutive entries 2:5 and 2:6 collect into one list [5,
                    // 6]; the first different header stops the loop and is left for the outer
                    // switch.
                    int i = source.FieldNumber;
                    do {
                        int tmp15 = source.ReadInt32();
                        tmp14.Add(tmp15);
                    } while (source.TryReadFieldHeader(i));
                }
                else {
                    SubItemToken i;
                    i = ProtoReader.StartSubItem(source);
                    // HasSubValue returns false at the end of the length-delimited block, so a
                    // zero-length body gives an empty list.
                    while (ProtoReader.HasSubValue(WireType.Variant, source)) {
                        int tmp16 = source.ReadInt32();
                        tmp14.Add(tmp16);
                    }
                    ProtoReader.EndSubItem(i, source);
                }
                List<int> tmp17 = tmp14;
                if (tmp17 != null) obj.Levels = tmp17;
                break;
            case 3:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                int tmp18 = source.ReadInt32();
                obj.MenuOrderX = tmp18;
                break;
            case 4:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                int tmp19 = source.ReadInt32();
                obj.MenuOrderY = tmp19;
                break;
            case 5:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                int tmp20 = source.ReadInt32();
                obj.MinParentLevel = tmp20;
                break;
            case 6:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                string tmp21 = source.ReadString();
                if (tmp21 != null) obj.DisplayNameId = tmp21;
                break;
            case 7:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                string tmp22 = source.ReadString();
                if (tmp22 != null) obj.DescriptionId = tmp22;
                break;
            case 8:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                // Unlike SpellType in case 1, the number is cast without a range check, so unknown
                // values are stored unchanged.
                global::Phoenix.TerritoryOwnership tmp23 = (global::Phoenix.TerritoryOwnership)source.ReadInt32();
                obj.TerritoryAvailability = tmp23;
                break;
            case 9:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                global::Phoenix.SpellStats tmp24 = (global::Phoenix.SpellStats)source.ReadInt32();
                obj.StatsToShow = tmp24;
                break;
            case 10:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                global::Phoenix.UpgradeProperty tmp25 = (global::Phoenix.UpgradeProperty)source.ReadInt32();
                obj.UpgradeProperty = tmp25;
                break;
            default:
                if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
                source.SkipField();
                break;
        }
        // No fields at all gives a new SpellEntityData with constructor defaults, Levels included.
        if (obj == null) ProtoReader.NoteObject(obj = new global::Phoenix.SpellEntityData(), source);
        return obj;
    }
}
