/*
 * Serializes and deserializes PvPProgressStageData and RuneData in protocol buffer format with
 * protobuf-net's ProtoWriter and ProtoReader, inside the PhoenixLibSerializer type model. Each
 * Write checks the exact runtime type. It then emits a header and value for every property that
 * differs from its type default, in ascending field-number order. The matching Read loops over
 * field headers until the message ends, creates the target instance when first needed, assigns
 * each known field and skips any other. For each type, the field numbers and wire types used in
 * Write must match the cases in Read, or values are lost or misread.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
public sealed partial class PhoenixLibSerializer : TypeModel
{
    /// <summary>
    /// Writes the six integer properties as varint fields 1 through 6. A property equal to zero
    /// produces no bytes, so an instance with all six at zero writes nothing, and a reader then
    /// sees an empty message.
    /// </summary>
    private static void Write(global::Phoenix.PvPProgressStageData obj, ProtoWriter dest)
    {
        // Only the exact class is accepted. An instance whose runtime type is a subclass is passed
        // to ThrowUnexpectedSubtype instead of being written with just these six base properties.
        if (obj.GetType() != typeof(global::Phoenix.PvPProgressStageData)) ThrowUnexpectedSubtype(typeof(global::Phoenix.PvPProgressStageData), obj.GetType());
        // num is reused for every integer property. Each test assigns the property to it and
        // compares in one step, so each getter is read once.
        int num;
        // Zero is the protobuf default and is left out. For example, a StagePoints of 150 goes out
        // as the header byte 0x08 (field 1 shifted left three bits, wire type 0), followed by the
        // varint bytes 0x96 0x01.
        if ((num = obj.StagePoints) != default(int))
        {
            // Negative values still go through WriteInt32 as a varint, which in protobuf encoding
            // takes ten bytes for any value below zero, such as -1.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = obj.SilverKey) != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = obj.GoldKey) != default(int))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = obj.RuneId) != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = obj.ChestId) != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        // The order of these blocks sets the byte order in the output, but Read accepts the fields
        // in any order.
        if ((num = obj.GemAmount) != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
    }
    /// <summary>
    /// Fills obj from the current message, or builds a new PvPProgressStageData when obj is null.
    /// When an existing instance is passed, the stream is merged into it: properties absent from
    /// the stream keep their current values.
    /// </summary>
    private static global::Phoenix.PvPProgressStageData Read(global::Phoenix.PvPProgressStageData obj, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero or less when the message ends, which stops the loop. A
        // field number that appears twice is assigned twice, so the last value in the stream wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            int num;
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created when the first field is met and is handed to
                    // NoteObject so the reader knows about it. Every case repeats this check
                    // because any field may come first.
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    num = source.ReadInt32();
                    obj.StagePoints = num;
                    continue;
                case 2:
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    num = source.ReadInt32();
                    obj.SilverKey = num;
                    continue;
                case 3:
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    num = source.ReadInt32();
                    obj.GoldKey = num;
                    continue;
                case 4:
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    num = source.ReadInt32();
                    obj.RuneId = num;
                    continue;
                case 5:
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    num = source.ReadInt32();
                    obj.ChestId = num;
                    continue;
                case 6:
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    num = source.ReadInt32();
                    obj.GemAmount = num;
                    continue;
                default:
                    // Unknown field numbers still force creation of the instance. SkipField then
                    // consumes their bytes, so the next header is read from the right position
                    // rather than from the middle of the skipped value.
                    if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
                    source.SkipField();
                    continue;
            }
        }
        // Reached with a null obj when the message had no fields at all, for instance one written
        // from an all-zero instance. Creating the object here means a null obj never leads to a
        // null result.
        if (obj == default(global::Phoenix.PvPProgressStageData)) ProtoReader.NoteObject(obj = new global::Phoenix.PvPProgressStageData(), source);
        return obj;
    }

    /// <summary>
    /// Writes the 31 RuneData properties: the integers as varint fields 1, 12, 13, 14 and 30, the
    /// 25 floats as fixed 32-bit fields, and the string as length-delimited field 31. As with the
    /// stage data, a property equal to its default produces no bytes.
    /// </summary>
    private static void Write(global::Phoenix.RuneData obj, ProtoWriter dest)
    {
        // Same exact-type rule as for the stage data: a subclass instance goes to
        // ThrowUnexpectedSubtype instead of being written.
        if (obj.GetType() != typeof(global::Phoenix.RuneData)) ThrowUnexpectedSubtype(typeof(global::Phoenix.RuneData), obj.GetType());
        int num;
        if ((num = obj.MaxLevel) != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        // mod holds each float property in turn, separate from num, because floats use a different
        // wire type and writer call.
        float mod;
        // A float is skipped when it compares equal to 0f, and that includes negative zero because
        // -0f == 0f. NaN compares unequal to everything, so it is written. A written float always
        // takes its header plus exactly four bytes, whatever its value.
        if ((mod = obj.HpMod) != default(float))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.HpAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.DamageMod) != default(float))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.DamageAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.AttacksPerSecondMod) != default(float))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.AttacksPerSecondAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.ArmorMod) != default(float))
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.ArmorAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpeedMod) != default(float))
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpeedAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        // Field 12 switches back to an integer. Keep this varint pairing in step with the
        // ReadInt32 in case 12 of Read, since both sides must agree on the encoding.
        if ((num = obj.SacrificeXp) != default(int))
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = obj.MinXp) != default(int))
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = obj.BoostCost) != default(int))
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        if ((mod = obj.CriticalChanceMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        // Field 16 is the first whose header needs two bytes. Shifting 16 left three bits and
        // adding wire type 5 gives 133, past the 127 a single varint byte can hold; field 15 above
        // still fits in one byte as 125.
        if ((mod = obj.CriticalChanceAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.CriticalValueAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.CriticalValueMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.EvadeChanceAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.EvadeChanceMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.EvadeDamageFactorAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.EvadeDamageFactorMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpellCooldownMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(23, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpellCooldownAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(24, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpellLifetimeMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(25, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpellLifetimeAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(26, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpellManaCostMul) != default(float))
        {
            ProtoWriter.WriteFieldHeader(27, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpellManaCostAdd) != default(float))
        {
            ProtoWriter.WriteFieldHeader(28, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        if ((mod = obj.SpecialRechargeTime) != default(float))
        {
            ProtoWriter.WriteFieldHeader(29, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(mod, dest);
        }
        // SpecialBuff is the last integer field and is encoded as a varint like MaxLevel.
        if ((num = obj.SpecialBuff) != default(int))
        {
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num, dest);
        }
        string str;
        // The string is written only when it is not null; the cast to object makes the test a
        // plain reference comparison. Every non-null string is written, so this is the one field
        // here that is not filtered by a default value.
        if ((object)(str = obj.ValueStringId) != null)
        {
            // Wire type 2 is length-delimited. The header is 31 shifted left three bits plus 2,
            // which is 250 and takes two bytes; it is followed by the byte length and the UTF-8
            // text.
            ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
            ProtoWriter.WriteString(str, dest);
        }
    }
    /// <summary>
    /// Mirrors Write for RuneData: each case must read with ReadInt32, ReadSingle or ReadString,
    /// exactly as Write encoded that field number. Properties missing from the stream keep the
    /// values the target already holds, which for a fresh instance are whatever its constructor
    /// leaves.
    /// </summary>
    private static global::Phoenix.RuneData Read(global::Phoenix.RuneData obj, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // num and mod are declared inside the loop and serve only the case that uses them on
            // that pass.
            int num;
            float mod;
            switch (fieldNumber)
            {
                case 1:
                    // As in the stage-data reader, the instance is created and registered through
                    // NoteObject when the first field of any kind arrives.
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    num = source.ReadInt32();
                    obj.MaxLevel = num;
                    continue;
                case 2:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    // ReadSingle takes back the four bytes that WriteSingle wrote for field 2. The
                    // same pairing holds for every float case, 2 to 11 and 15 to 29.
                    mod = source.ReadSingle();
                    obj.HpMod = mod;
                    continue;
                case 3:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.HpAdd = mod;
                    continue;
                case 4:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.DamageMod = mod;
                    continue;
                case 5:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.DamageAdd = mod;
                    continue;
                case 6:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.AttacksPerSecondMod = mod;
                    continue;
                case 7:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.AttacksPerSecondAdd = mod;
                    continue;
                case 8:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.ArmorMod = mod;
                    continue;
                case 9:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.ArmorAdd = mod;
                    continue;
                case 10:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpeedMod = mod;
                    continue;
                case 11:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpeedAdd = mod;
                    continue;
                case 12:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    // Cases 1, 12, 13, 14 and 30 are the integer fields and read varints to match
                    // the writer.
                    num = source.ReadInt32();
                    obj.SacrificeXp = num;
                    continue;
                case 13:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    num = source.ReadInt32();
                    obj.MinXp = num;
                    continue;
                case 14:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    num = source.ReadInt32();
                    obj.BoostCost = num;
                    continue;
                case 15:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.CriticalChanceMul = mod;
                    continue;
                case 16:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.CriticalChanceAdd = mod;
                    continue;
                case 17:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.CriticalValueAdd = mod;
                    continue;
                case 18:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.CriticalValueMul = mod;
                    continue;
                case 19:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.EvadeChanceAdd = mod;
                    continue;
                case 20:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.EvadeChanceMul = mod;
                    continue;
                case 21:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.EvadeDamageFactorAdd = mod;
                    continue;
                case 22:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.EvadeDamageFactorMul = mod;
                    continue;
                case 23:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpellCooldownMul = mod;
                    continue;
                case 24:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpellCooldownAdd = mod;
                    continue;
                case 25:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpellLifetimeMul = mod;
                    continue;
                case 26:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpellLifetimeAdd = mod;
                    continue;
                case 27:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpellManaCostMul = mod;
                    continue;
                case 28:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpellManaCostAdd = mod;
                    continue;
                case 29:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    mod = source.ReadSingle();
                    obj.SpecialRechargeTime = mod;
                    continue;
                case 30:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    num = source.ReadInt32();
                    obj.SpecialBuff = num;
                    continue;
                case 31:
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    string str;
                    // A null result leaves ValueStringId unchanged, so a value already on a
                    // passed-in instance is not cleared. A string that arrives is assigned as
                    // read.
                    if ((str = source.ReadString()) != null)
                    {
                        obj.ValueStringId = str;
                    }
                    continue;
                default:
                    // Unknown fields are consumed by SkipField after the instance exists, so
                    // reading continues with the next header.
                    if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
                    source.SkipField();
                    continue;
            }
        }
        // Covers a message with no fields when obj was null, so that case never leads to a null
        // result.
        if (obj == default(global::Phoenix.RuneData)) ProtoReader.NoteObject(obj = new global::Phoenix.RuneData(), source);
        return obj;
    }
}
