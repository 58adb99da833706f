/*
 * Reads one protobuf message into a ___ObjectDataManagerData_ForceGenProtobufTypes, whose slots
 * each hold an ObjectDataManagerData of a different element type. The Read method loops over field
 * headers, and each field number from 1 through 46 maps to exactly one slot. The nested message
 * for that slot is bracketed by StartSubItem and EndSubItem, and the Read overload for that slot's
 * type parses it. The target object is created the first time any field arrives, or at the end if
 * none did, and is registered with the reader when created. Unrecognized field numbers are
 * skipped, so the returned object is never null.
 */
using DalviVan;
using Phoenix;

public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Takes an instance to fill, or null. When data is non-null it is updated in place and the
    /// same reference is returned, so a caller can hand in a partly filled object. Slots whose
    /// fields are absent from the stream keep the values they already had.
    /// </summary>
    private static ___ObjectDataManagerData_ForceGenProtobufTypes Read(___ObjectDataManagerData_ForceGenProtobufTypes data, ProtoBuf.ProtoReader reader) {
        // Field number of the current header. ReadFieldHeader returns 0 once the current message
        // or narrowed sub-message has no more fields, which ends the loop.
        int num;
        // Each pass handles one field. A matched branch reads its sub-message and continues;
        // anything else falls through to SkipField at the bottom. Field numbers are tested in
        // ascending order, so a header for field 46 is reached only after 45 failed comparisons.
        while ((num = reader.ReadFieldHeader()) > 0) {
            // Per-field holder for the overload's return value. It is declared outside the branch
            // but assigned only inside it, so it stays null on every pass that does not match
            // field 1.
            ObjectDataManagerData<Config> result0 = null;
            // Field 1 fills the Config slot. When written length-delimited, its header is the
            // single byte 0x0A, because 1 << 3 | 2 = 10.
            if (num == 1) {
                // A null data here means the caller supplied no instance and no earlier field has
                // created one yet. The same block appears in every branch and again after the
                // loop, so whichever path first needs the object creates it, and it is created
                // only once.
                if (data == null) {
                    // This needs an accessible parameterless constructor. Any slot values that
                    // constructor sets remain unless a later field overwrites them.
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    // NoteObject registers the new instance with the reader before any nested
                    // content is read. This lets reference-tracked content read afterwards resolve
                    // to this root object.
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                // The current slot value is passed to the overload as its starting point; it is
                // null on a fresh instance. If field 1 appears twice in one stream, the result of
                // the first occurrence is handed in again for the second.
                ObjectDataManagerData<Config>        value0 = data.m_iosAOTProtoHelper_Config;
                // StartSubItem reads the length prefix (or group start) of the nested message and
                // narrows the reader to it. The returned token must go back to EndSubItem on this
                // same reader, in nested order, so that the outer limit can be restored.
                ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(reader);
                // This resolves at compile time to the Read overload for
                // ObjectDataManagerData<Config>, not back to this method, because overloads are
                // chosen by the static type of value0. Inside that overload, the narrowed reader
                // reports the end of the sub-message as the end of its fields.
                ObjectDataManagerData<Config>        read0  = Read(value0, reader);
                // EndSubItem checks that the nested read stopped exactly at the sub-message
                // boundary and restores the enclosing limit. The loop's next ReadFieldHeader then
                // reads this outer message's next field instead of staying confined to the
                // finished sub-message.
                ProtoBuf.ProtoReader.EndSubItem(token0, reader);
                // result0 only relays read0 to the null check below. The value kept is the one the
                // overload returned, which need not be the same reference as value0.
                result0                                     = read0;
                // A null return leaves the slot as it was. A value the slot already holds is never
                // replaced with null by this path.
                if (result0 != null) {
                    // Stores the returned reference. Depending on the overload, it may be the
                    // object passed in as value0 or a new one.
                    data.m_iosAOTProtoHelper_Config = result0;
                }
                // Jumps straight to the next header, skipping the remaining comparisons and the
                // SkipField fallback. Without it, the code would reach SkipField for a field that
                // has already been read.
                continue;
            }
            // Field 2 fills the BuildingData slot, with header byte 0x12 (2 << 3 | 2 = 18). Its
            // locals use suffix 1, one less than the field number, and this offset holds through
            // field 46.
            ObjectDataManagerData<BuildingData> result1 = null;
            if (num == 2) {
                if (data == null) {
                    // Same creation step as in the field 1 branch. Only one such block runs per
                    // call, on whichever field arrives first, because after that data is non-null.
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    // Registration happens once per new instance. An instance supplied by the
                    // caller skips this block and is not noted here.
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                // Reading the slot here supplies only the starting value for the overload; it does
                // not move the reader.
                ObjectDataManagerData<BuildingData>  value1 = data.m_iosAOTProtoHelper_BuildingData;
                ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<BuildingData>  read1 = Read(value1, reader);
                // Each StartSubItem in this method is matched by one EndSubItem in the same
                // branch, with no return or continue between them, so the reader's nesting stays
                // balanced across all branches.
                ProtoBuf.ProtoReader.EndSubItem(token1, reader);
                result1                                     = read1;
                // The null check is per slot. A null result for BuildingData leaves that slot
                // alone and does not affect slots already filled by other fields.
                if (result1 != null) {
                    data.m_iosAOTProtoHelper_BuildingData = result1;
                }
                continue;
            }
            ObjectDataManagerData<UnitData> result2 = null;
            // Field 3 fills the UnitData slot, with header byte 0x1A (26). Fields may arrive in
            // any order; reaching this branch depends only on num, not on whether fields 1 or 2
            // were seen.
            if (num == 3) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                // The starting value comes from this same instance. A caller who passes a partly
                // filled object lets the UnitData overload start from that object's existing slot.
                ObjectDataManagerData<UnitData>      value2 = data.m_iosAOTProtoHelper_UnitData;
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The overload is picked by the static type ObjectDataManagerData<UnitData>.
                // Changing the declared type of value2 would send the read to a different
                // overload.
                ObjectDataManagerData<UnitData>      read2 = Read(value2, reader);
                ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                result2                                     = read2;
                if (result2 != null) {
                    data.m_iosAOTProtoHelper_UnitData = result2;
                }
                continue;
            }
            ObjectDataManagerData<BulletData> result3 = null;
            // Field 4 fills the BulletData slot, with header byte 0x22 (34). data can still be
            // null here if this is the first field in the message, which is why the creation block
            // follows.
            if (num == 4) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<BulletData>    value3 = data.m_iosAOTProtoHelper_BulletData;
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<BulletData>    read3 = Read(value3, reader);
                ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                result3                                     = read3;
                if (result3 != null) {
                    data.m_iosAOTProtoHelper_BulletData = result3;
                }
                continue;
            }
            ObjectDataManagerData<PhoenixGameData> result4 = null;
            // Field 5 fills the PhoenixGameData slot, with header byte 0x2A (42).
            if (num == 5) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                // The slot keeps its value across loop passes, so a repeated field 5 hands its
                // first result back to the overload instead of starting from null.
                ObjectDataManagerData<PhoenixGameData> value4 = data.m_iosAOTProtoHelper_PhoenixGameData;
                ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<PhoenixGameData> read4 = Read(value4, reader);
                ProtoBuf.ProtoReader.EndSubItem(token4, reader);
                result4                                     = read4;
                if (result4 != null) {
                    data.m_iosAOTProtoHelper_PhoenixGameData = result4;
                }
                continue;
            }
            ObjectDataManagerData<DamageTypeData> result5 = null;
            // Field 6 fills the DamageTypeData slot, with header byte 0x32 (50). It is separate
            // from field 43, which fills the DamageTypeModData slot.
            if (num == 6) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<DamageTypeData> value5 = data.m_iosAOTProtoHelper_DamageTypeData;
                ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<DamageTypeData> read5 = Read(value5, reader);
                ProtoBuf.ProtoReader.EndSubItem(token5, reader);
                result5                                     = read5;
                if (result5 != null) {
                    data.m_iosAOTProtoHelper_DamageTypeData = result5;
                }
                continue;
            }
            ObjectDataManagerData<ArmorTypeData> result6 = null;
            // Field 7 fills the ArmorTypeData slot, with header byte 0x3A (58).
            if (num == 7) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<ArmorTypeData> value6 = data.m_iosAOTProtoHelper_ArmorTypeData;
                ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<ArmorTypeData> read6 = Read(value6, reader);
                ProtoBuf.ProtoReader.EndSubItem(token6, reader);
                result6                                     = read6;
                if (result6 != null) {
                    data.m_iosAOTProtoHelper_ArmorTypeData = result6;
                }
                continue;
            }
            ObjectDataManagerData<ArchetypeData> result7 = null;
            // Field 8 fills the ArchetypeData slot, with header byte 0x42 (66).
            if (num == 8) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<ArchetypeData> value7 = data.m_iosAOTProtoHelper_ArchetypeData;
                ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<ArchetypeData> read7 = Read(value7, reader);
                ProtoBuf.ProtoReader.EndSubItem(token7, reader);
                result7                                     = read7;
                if (result7 != null) {
                    data.m_iosAOTProtoHelper_ArchetypeData = result7;
                }
                continue;
            }
            ObjectDataManagerData<SpellData> result8 = null;
            // Field 9 fills the SpellData slot, with header byte 0x4A (74). Field 15 fills
            // SpellEntityData, which is a separate element type and slot.
            if (num == 9) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<SpellData>     value8 = data.m_iosAOTProtoHelper_SpellData;
                ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<SpellData>     read8 = Read(value8, reader);
                ProtoBuf.ProtoReader.EndSubItem(token8, reader);
                result8 = read8;
                if (result8 != null) {
                    data.m_iosAOTProtoHelper_SpellData = result8;
                }
                continue;
            }
            ObjectDataManagerData<BuffData> result9 = null;
            // Field 10 fills the BuffData slot, with header byte 0x52 (82).
            if (num == 10) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<BuffData>      value9 = data.m_iosAOTProtoHelper_BuffData;
                ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<BuffData>      read9 = Read(value9, reader);
                ProtoBuf.ProtoReader.EndSubItem(token9, reader);
                result9                                     = read9;
                if (result9 != null) {
                    data.m_iosAOTProtoHelper_BuffData = result9;
                }
                continue;
            }
            ObjectDataManagerData<ShopData> result10 = null;
            // Field 11 fills the ShopData slot, with header byte 0x5A (90). ProtectionShopData is
            // read separately by field 31.
            if (num == 11) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<ShopData>      value10 = data.m_iosAOTProtoHelper_ShopData;
                ProtoBuf.SubItemToken token10 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<ShopData>      read10 = Read(value10, reader);
                ProtoBuf.ProtoReader.EndSubItem(token10, reader);
                result10                                    = read10;
                if (result10 != null) {
                    data.m_iosAOTProtoHelper_ShopData = result10;
                }
                continue;
            }
            ObjectDataManagerData<UnitEntityData> result11 = null;
            // Field 12 fills the UnitEntityData slot, with header byte 0x62 (98). It is reached
            // after 11 failed comparisons.
            if (num == 12) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<UnitEntityData> value11  = data.m_iosAOTProtoHelper_UnitEntityData;
                ProtoBuf.SubItemToken                 token11  = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<UnitEntityData> read11   = Read(value11, reader);
                ProtoBuf.ProtoReader.EndSubItem(token11, reader);
                result11                                       = read11;
                if (result11 != null) {
                    data.m_iosAOTProtoHelper_UnitEntityData = result11;
                }
                continue;
            }
            ObjectDataManagerData<RuneEntityData> result12 = null;
            // Field 13 fills the RuneEntityData slot, with header byte 0x6A (106).
            if (num == 13) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneEntityData> value12  = data.m_iosAOTProtoHelper_RuneEntityData;
                ProtoBuf.SubItemToken                 token12  = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RuneEntityData> read12   = Read(value12, reader);
                ProtoBuf.ProtoReader.EndSubItem(token12, reader);
                result12                                       = read12;
                if (result12 != null) {
                    data.m_iosAOTProtoHelper_RuneEntityData = result12;
                }
                continue;
            }
            ObjectDataManagerData<RuneData> result13 = null;
            // Field 14 fills the RuneData slot, with header byte 0x72 (114).
            if (num == 14) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneData>      value13 = data.m_iosAOTProtoHelper_RuneData;
                ProtoBuf.SubItemToken token13 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RuneData>      read13 = Read(value13, reader);
                ProtoBuf.ProtoReader.EndSubItem(token13, reader);
                result13                                    = read13;
                if (result13 != null) {
                    data.m_iosAOTProtoHelper_RuneData = result13;
                }
                continue;
            }
            ObjectDataManagerData<SpellEntityData> result14 = null;
            // Field 15 fills the SpellEntityData slot, with header byte 0x7A (122). It is the last
            // field here whose length-delimited header fits in one byte, since 15 << 3 | 2 = 122
            // is below 128.
            if (num == 15) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<SpellEntityData> value14  = data.m_iosAOTProtoHelper_SpellEntityData;
                ProtoBuf.SubItemToken                  token14  = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<SpellEntityData> read14   = Read(value14, reader);
                ProtoBuf.ProtoReader.EndSubItem(token14, reader);
                result14 = read14;
                if (result14 != null) {
                    data.m_iosAOTProtoHelper_SpellEntityData = result14;
                }
                continue;
            }
            ObjectDataManagerData<BuildingEntityData> result15 = null;
            // Field 16 fills the BuildingEntityData slot. From here on the header is a two-byte
            // varint: 16 << 3 | 2 = 130 is encoded as 0x82 0x01 (low seven bits 2 with the
            // continuation bit set, then 130 >> 7 = 1). ReadFieldHeader decodes this and returns
            // 16.
            if (num == 16) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<BuildingEntityData> value15 = data.m_iosAOTProtoHelper_BuildingEntityData;
                ProtoBuf.SubItemToken token15 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<BuildingEntityData> read15 = Read(value15, reader);
                ProtoBuf.ProtoReader.EndSubItem(token15, reader);
                result15                                    = read15;
                if (result15 != null) {
                    data.m_iosAOTProtoHelper_BuildingEntityData = result15;
                }
                continue;
            }
            ObjectDataManagerData<SoloMapData> result16 = null;
            // Field 17 fills the SoloMapData slot; header value 138, encoded as 0x8A 0x01.
            if (num == 17) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<SoloMapData>   value16 = data.m_iosAOTProtoHelper_SoloMapData;
                ProtoBuf.SubItemToken token16 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<SoloMapData>   read16 = Read(value16, reader);
                ProtoBuf.ProtoReader.EndSubItem(token16, reader);
                result16                                    = read16;
                if (result16 != null) {
                    data.m_iosAOTProtoHelper_SoloMapData = result16;
                }
                continue;
            }
            ObjectDataManagerData<SoloChapterData> result17 = null;
            // Field 18 fills the SoloChapterData slot; header value 146, encoded as 0x92 0x01.
            if (num == 18) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<SoloChapterData> value17 = data.m_iosAOTProtoHelper_SoloChapterData;
                ProtoBuf.SubItemToken token17 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<SoloChapterData> read17 = Read(value17, reader);
                ProtoBuf.ProtoReader.EndSubItem(token17, reader);
                result17                                    = read17;
                if (result17 != null) {
                    data.m_iosAOTProtoHelper_SoloChapterData = result17;
                }
                continue;
            }
            ObjectDataManagerData<SoloTaskData> result18 = null;
            // Field 19 fills the SoloTaskData slot; header value 154, encoded as 0x9A 0x01.
            if (num == 19) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<SoloTaskData>  value18 = data.m_iosAOTProtoHelper_SoloTaskData;
                ProtoBuf.SubItemToken token18 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<SoloTaskData>  read18 = Read(value18, reader);
                ProtoBuf.ProtoReader.EndSubItem(token18, reader);
                result18                                    = read18;
                if (result18 != null) {
                    data.m_iosAOTProtoHelper_SoloTaskData = result18;
                }
                continue;
            }
            ObjectDataManagerData<RunesGatchaMachineData> result19 = null;
            // Field 20 fills the RunesGatchaMachineData slot; header value 162, encoded as 0xA2
            // 0x01.
            if (num == 20) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RunesGatchaMachineData> value19 = data.m_iosAOTProtoHelper_RunesGatchaMachineData;
                // The order start, read, end must hold. Calling Read before StartSubItem would
                // leave the overload's reader unnarrowed, so it could consume fields that belong
                // to this outer message.
                ProtoBuf.SubItemToken token19 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RunesGatchaMachineData> read19 = Read(value19, reader);
                ProtoBuf.ProtoReader.EndSubItem(token19, reader);
                result19                                    = read19;
                if (result19 != null) {
                    data.m_iosAOTProtoHelper_RunesGatchaMachineData = result19;
                }
                continue;
            }
            ObjectDataManagerData<RunesGatchaMachineLootTableData> result20 = null;
            // Field 21 fills the RunesGatchaMachineLootTableData slot; header value 170, encoded
            // as 0xAA 0x01. Its element type and overload differ from those of field 20.
            if (num == 21) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RunesGatchaMachineLootTableData> value20 = data.m_iosAOTProtoHelper_RunesGatchaMachineLootTableData;
                ProtoBuf.SubItemToken token20 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RunesGatchaMachineLootTableData> read20 = Read(value20, reader);
                ProtoBuf.ProtoReader.EndSubItem(token20, reader);
                result20                                    = read20;
                if (result20 != null) {
                    data.m_iosAOTProtoHelper_RunesGatchaMachineLootTableData = result20;
                }
                continue;
            }
            ObjectDataManagerData<RuneIconData> result21 = null;
            // Field 22 fills the RuneIconData slot. Fields 22 through 25 all use
            // ObjectDataManagerData<RuneIconData> and so reach the same Read overload; only the
            // slot each result is stored in differs.
            if (num == 22) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneIconData> value21 = data.m_iosAOTProtoHelper_RuneIconData;
                ProtoBuf.SubItemToken token21 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RuneIconData> read21 = Read(value21, reader);
                ProtoBuf.ProtoReader.EndSubItem(token21, reader);
                result21                                    = read21;
                if (result21 != null) {
                    data.m_iosAOTProtoHelper_RuneIconData = result21;
                }
                continue;
            }
            ObjectDataManagerData<RuneIconData> result22 = null;
            // Field 23 reads with the RuneIconData element type but stores into the
            // RuneIconFrameData slot. Its header value is 186, encoded as 0xBA 0x01.
            if (num == 23) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneIconData> value22 = data.m_iosAOTProtoHelper_RuneIconFrameData;
                ProtoBuf.SubItemToken token22 = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Because the overload is chosen by element type, fields 22 to 25 run the same
                // parsing code. Any difference between them lies in the bytes read and the target
                // slot.
                ObjectDataManagerData<RuneIconData> read22 = Read(value22, reader);
                ProtoBuf.ProtoReader.EndSubItem(token22, reader);
                result22                                    = read22;
                if (result22 != null) {
                    // Writes the frame slot, not the RuneIconData slot, so a field 23 result never
                    // overwrites field 22's result.
                    data.m_iosAOTProtoHelper_RuneIconFrameData = result22;
                }
                continue;
            }
            ObjectDataManagerData<RuneIconData> result23 = null;
            // Field 24 stores into the RuneIconCenterData slot; header value 194, encoded as 0xC2
            // 0x01.
            if (num == 24) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneIconData> value23 = data.m_iosAOTProtoHelper_RuneIconCenterData;
                ProtoBuf.SubItemToken token23 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RuneIconData> read23 = Read(value23, reader);
                ProtoBuf.ProtoReader.EndSubItem(token23, reader);
                result23                                    = read23;
                if (result23 != null) {
                    // Writes the center slot, independently of fields 22, 23 and 25.
                    data.m_iosAOTProtoHelper_RuneIconCenterData = result23;
                }
                continue;
            }
            ObjectDataManagerData<RuneIconData> result24 = null;
            // Field 25 stores into the RuneIconGlowData slot; header value 202, encoded as 0xCA
            // 0x01. It is the last of the four fields that share the RuneIconData element type.
            if (num == 25) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneIconData> value24 = data.m_iosAOTProtoHelper_RuneIconGlowData;
                ProtoBuf.SubItemToken token24 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RuneIconData> read24 = Read(value24, reader);
                ProtoBuf.ProtoReader.EndSubItem(token24, reader);
                result24                                    = read24;
                if (result24 != null) {
                    // For the glow slot, a null result keeps whatever the instance already held
                    // there.
                    data.m_iosAOTProtoHelper_RuneIconGlowData = result24;
                }
                continue;
            }
            ObjectDataManagerData<RuneIconAtlasData> result25 = null;
            // Field 26 fills the RuneIconAtlasData slot; header value 210, encoded as 0xD2 0x01.
            // Unlike fields 22 to 25, it has its own element type and overload.
            if (num == 26) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<RuneIconAtlasData> value25 = data.m_iosAOTProtoHelper_RuneIconAtlasData;
                ProtoBuf.SubItemToken token25 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<RuneIconAtlasData> read25 = Read(value25, reader);
                ProtoBuf.ProtoReader.EndSubItem(token25, reader);
                result25 = read25;
                if (result25 != null) {
                    data.m_iosAOTProtoHelper_RuneIconAtlasData = result25;
                }
                continue;
            }
            ObjectDataManagerData<ChestData> result26 = null;
            // Field 27 fills the ChestData slot; header value 218, encoded as 0xDA 0x01.
            if (num == 27) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<ChestData>     value26 = data.m_iosAOTProtoHelper_ChestData;
                ProtoBuf.SubItemToken token26 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<ChestData>     read26 = Read(value26, reader);
                ProtoBuf.ProtoReader.EndSubItem(token26, reader);
                result26                                    = read26;
                if (result26 != null) {
                    data.m_iosAOTProtoHelper_ChestData = result26;
                }
                continue;
            }
            ObjectDataManagerData<ItemData> result27 = null;
            // Field 28 fills the ItemData slot; header value 226, encoded as 0xE2 0x01.
            if (num == 28) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<ItemData>      value27 = data.m_iosAOTProtoHelper_ItemData;
                ProtoBuf.SubItemToken token27 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<ItemData>      read27 = Read(value27, reader);
                ProtoBuf.ProtoReader.EndSubItem(token27, reader);
                result27                                    = read27;
                if (result27 != null) {
                    data.m_iosAOTProtoHelper_ItemData = result27;
                }
                continue;
            }
            ObjectDataManagerData<CharactersData> result28 = null;
            // Field 29 fills the CharactersData slot; header value 234, encoded as 0xEA 0x01.
            if (num == 29) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<CharactersData> value28 = data.m_iosAOTProtoHelper_CharactersData;
                ProtoBuf.SubItemToken token28 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<CharactersData> read28 = Read(value28, reader);
                ProtoBuf.ProtoReader.EndSubItem(token28, reader);
                result28                                    = read28;
                if (result28 != null) {
                    data.m_iosAOTProtoHelper_CharactersData = result28;
                }
                continue;
            }
            ObjectDataManagerData<TutorialScriptData> result29 = null;
            // Field 30 fills the TutorialScriptData slot; header value 242, encoded as 0xF2 0x01.
            if (num == 30) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<TutorialScriptData> value29 = data.m_iosAOTProtoHelper_TutorialScriptData;
                ProtoBuf.SubItemToken token29 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<TutorialScriptData> read29 = Read(value29, reader);
                ProtoBuf.ProtoReader.EndSubItem(token29, reader);
                result29                                    = read29;
                if (result29 != null) {
                    data.m_iosAOTProtoHelper_TutorialScriptData = result29;
                }
                continue;
            }
            ObjectDataManagerData<ProtectionShopData> result30 = null;
            // Field 31 fills the ProtectionShopData slot; header value 250, encoded as 0xFA 0x01.
            // It is the last two-byte header here whose second byte is 0x01.
            if (num == 31) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<ProtectionShopData> value30 = data.m_iosAOTProtoHelper_ProtectionShopData;
                ProtoBuf.SubItemToken token30 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<ProtectionShopData> read30 = Read(value30, reader);
                ProtoBuf.ProtoReader.EndSubItem(token30, reader);
                result30                                    = read30;
                if (result30 != null) {
                    data.m_iosAOTProtoHelper_ProtectionShopData = result30;
                }
                continue;
            }
            ObjectDataManagerData<PvPProgressData> result31 = null;
            // Field 32 fills the PvPProgressData slot. Its header is 32 << 3 | 2 = 258, so the
            // second varint byte becomes 258 >> 7 = 2 and the encoding is 0x82 0x02.
            if (num == 32) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<PvPProgressData> value31 = data.m_iosAOTProtoHelper_PvPProgressData;
                ProtoBuf.SubItemToken token31 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<PvPProgressData> read31 = Read(value31, reader);
                ProtoBuf.ProtoReader.EndSubItem(token31, reader);
                result31                                      = read31;
                if (result31 != null) {
                    data.m_iosAOTProtoHelper_PvPProgressData = result31;
                }
                continue;
            }
            ObjectDataManagerData<PvPProgressStageData> result32 = null;
            // Field 33 fills the PvPProgressStageData slot, separate from field 32's; header value
            // 266, encoded as 0x8A 0x02.
            if (num == 33) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<PvPProgressStageData> value32 = data.m_iosAOTProtoHelper_PvPProgressStageData;
                ProtoBuf.SubItemToken token32 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<PvPProgressStageData> read32 = Read(value32, reader);
                ProtoBuf.ProtoReader.EndSubItem(token32, reader);
                result32                                      = read32;
                if (result32 != null) {
                    data.m_iosAOTProtoHelper_PvPProgressStageData = result32;
                }
                continue;
            }
            ObjectDataManagerData<UIData> result33 = null;
            // Field 34 fills the UIData slot; header value 274, encoded as 0x92 0x02.
            if (num == 34) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<UIData>        value33 = data.m_iosAOTProtoHelper_UIData;
                ProtoBuf.SubItemToken token33 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<UIData>        read33 = Read(value33, reader);
                ProtoBuf.ProtoReader.EndSubItem(token33, reader);
                result33                                    = read33;
                if (result33 != null) {
                    data.m_iosAOTProtoHelper_UIData = result33;
                }
                continue;
            }
            ObjectDataManagerData<AchievementData> result34 = null;
            // Field 35 fills the AchievementData slot; header value 282, encoded as 0x9A 0x02.
            if (num == 35) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<AchievementData> value34 = data.m_iosAOTProtoHelper_AchievementData;
                ProtoBuf.SubItemToken token34 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<AchievementData> read34 = Read(value34, reader);
                ProtoBuf.ProtoReader.EndSubItem(token34, reader);
                result34                                    = read34;
                if (result34 != null) {
                    data.m_iosAOTProtoHelper_AchievementData = result34;
                }
                continue;
            }
            ObjectDataManagerData<EnvironmentData> result35 = null;
            // Field 36 fills the EnvironmentData slot; header value 290, encoded as 0xA2 0x02.
            if (num == 36) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<EnvironmentData> value35 = data.m_iosAOTProtoHelper_EnvironmentData;
                ProtoBuf.SubItemToken token35 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<EnvironmentData> read35 = Read(value35, reader);
                ProtoBuf.ProtoReader.EndSubItem(token35, reader);
                result35                                    = read35;
                if (result35 != null) {
                    data.m_iosAOTProtoHelper_EnvironmentData = result35;
                }
                continue;
            }
            ObjectDataManagerData<InAppProductData> result36 = null;
            // Field 37 fills the InAppProductData slot; header value 298, encoded as 0xAA 0x02.
            if (num == 37) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<InAppProductData> value36 = data.m_iosAOTProtoHelper_InAppProductData;
                ProtoBuf.SubItemToken token36 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<InAppProductData> read36 = Read(value36, reader);
                ProtoBuf.ProtoReader.EndSubItem(token36, reader);
                result36                                    = read36;
                if (result36 != null) {
                    data.m_iosAOTProtoHelper_InAppProductData = result36;
                }
                continue;
            }
            ObjectDataManagerData<PlayerProgressData> result37 = null;
            // Field 38 fills the PlayerProgressData slot; header value 306, encoded as 0xB2 0x02.
            if (num == 38) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<PlayerProgressData> value37 = data.m_iosAOTProtoHelper_PlayerProgressData;
                ProtoBuf.SubItemToken token37 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<PlayerProgressData> read37 = Read(value37, reader);
                ProtoBuf.ProtoReader.EndSubItem(token37, reader);
                result37                                      = read37;
                if (result37 != null) {
                    data.m_iosAOTProtoHelper_PlayerProgressData = result37;
                }
                continue;
            }
            ObjectDataManagerData<NewsData> result38 = null;
            // Field 39 fills the NewsData slot; header value 314, encoded as 0xBA 0x02.
            if (num == 39) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<NewsData>      value38 = data.m_iosAOTProtoHelper_NewsData;
                ProtoBuf.SubItemToken token38 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<NewsData>      read38 = Read(value38, reader);
                ProtoBuf.ProtoReader.EndSubItem(token38, reader);
                result38                                    = read38;
                if (result38 != null) {
                    data.m_iosAOTProtoHelper_NewsData = result38;
                }
                continue;
            }
            ObjectDataManagerData<LeaguesData> result39 = null;
            // Field 40 fills the LeaguesData slot; header value 322, encoded as 0xC2 0x02.
            if (num == 40) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<LeaguesData>   value39 = data.m_iosAOTProtoHelper_LeaguesData;
                ProtoBuf.SubItemToken token39 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<LeaguesData>   read39 = Read(value39, reader);
                ProtoBuf.ProtoReader.EndSubItem(token39, reader);
                result39                                    = read39;
                if (result39 != null) {
                    data.m_iosAOTProtoHelper_LeaguesData = result39;
                }
                continue;
            }
            ObjectDataManagerData<LeaguesRewardsData> result40 = null;
            // Field 41 fills the LeaguesRewardsData slot; header value 330, encoded as 0xCA 0x02.
            if (num == 41) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<LeaguesRewardsData> value40 = data.m_iosAOTProtoHelper_LeaguesRewardsData;
                ProtoBuf.SubItemToken token40 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<LeaguesRewardsData> read40 = Read(value40, reader);
                ProtoBuf.ProtoReader.EndSubItem(token40, reader);
                result40                                    = read40;
                if (result40 != null) {
                    data.m_iosAOTProtoHelper_LeaguesRewardsData = result40;
                }
                continue;
            }
            ObjectDataManagerData<LeaguesTHLevelsData> result41 = null;
            // Field 42 fills the LeaguesTHLevelsData slot; header value 338, encoded as 0xD2 0x02.
            if (num == 42) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<LeaguesTHLevelsData> value41 = data.m_iosAOTProtoHelper_LeaguesTHLevelsData;
                ProtoBuf.SubItemToken token41 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<LeaguesTHLevelsData> read41 = Read(value41, reader);
                ProtoBuf.ProtoReader.EndSubItem(token41, reader);
                result41                                    = read41;
                if (result41 != null) {
                    data.m_iosAOTProtoHelper_LeaguesTHLevelsData = result41;
                }
                continue;
            }
            ObjectDataManagerData<DamageTypeModData> result42 = null;
            // Field 43 fills the DamageTypeModData slot; header value 346, encoded as 0xDA 0x02.
            // It is separate from field 6's DamageTypeData.
            if (num == 43) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<DamageTypeModData> value42 = data.m_iosAOTProtoHelper_DamageTypeModData;
                ProtoBuf.SubItemToken token42 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<DamageTypeModData> read42 = Read(value42, reader);
                ProtoBuf.ProtoReader.EndSubItem(token42, reader);
                result42                                    = read42;
                if (result42 != null) {
                    data.m_iosAOTProtoHelper_DamageTypeModData = result42;
                }
                continue;
            }
            ObjectDataManagerData<SocialObjectsData> result43 = null;
            // Field 44 fills the SocialObjectsData slot; header value 354, encoded as 0xE2 0x02.
            if (num == 44) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<SocialObjectsData> value43 = data.m_iosAOTProtoHelper_SocialObjectsData;
                ProtoBuf.SubItemToken token43 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<SocialObjectsData> read43 = Read(value43, reader);
                ProtoBuf.ProtoReader.EndSubItem(token43, reader);
                result43                                    = read43;
                if (result43 != null) {
                    data.m_iosAOTProtoHelper_SocialObjectsData = result43;
                }
                continue;
            }
            ObjectDataManagerData<GuildChestRewardsData> result44 = null;
            // Field 45 fills the GuildChestRewardsData slot; header value 362, encoded as 0xEA
            // 0x02.
            if (num == 45) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<GuildChestRewardsData> value44    = data.m_iosAOTProtoHelper_GuildChestRewardsData;
                ProtoBuf.SubItemToken                        token44    = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<GuildChestRewardsData> read44     = Read(value44, reader);
                ProtoBuf.ProtoReader.EndSubItem(token44, reader);
                result44                                    = read44;
                if (result44 != null) {
                    data.m_iosAOTProtoHelper_GuildChestRewardsData = result44;
                }
                continue;
            }
            ObjectDataManagerData<GuildTaskData> result45 = null;
            // Field 46 fills the GuildTaskData slot; header value 370, encoded as 0xF2 0x02. It is
            // the highest field number handled, so any larger number falls through past this
            // branch.
            if (num == 46) {
                if (data == null) {
                    var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                    data = value;
                }
                ObjectDataManagerData<GuildTaskData> value45 = data.m_iosAOTProtoHelper_GuildTaskData;
                ProtoBuf.SubItemToken token45 = ProtoBuf.ProtoReader.StartSubItem(reader);
                ObjectDataManagerData<GuildTaskData> read45 = Read(value45, reader);
                ProtoBuf.ProtoReader.EndSubItem(token45, reader);
                result45 = read45;
                if (result45 != null) {
                    data.m_iosAOTProtoHelper_GuildTaskData = result45;
                }
                // This is the last continue; after it, only unmatched field numbers reach the code
                // below.
                continue;
            }
            // Reached only when num matched none of 1 to 46. The instance is still created here,
            // so a message made only of unknown fields yields an object rather than null.
            if (data == null) {
                var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
                data = value;
            }
            // SkipField discards the unknown field's payload according to the wire type in its
            // header, leaving the reader at the next header. The content is not stored; for
            // example, a field 47 header is passed over here and changes no slot.
            reader.SkipField();
        }
        // Covers the case where no header was read at all: an empty input or empty sub-message
        // with a null data argument returns a fresh instance whose slots are whatever its
        // constructor leaves. When data was passed in non-null, this block does nothing.
        if (data == null) {
            var value = new ___ObjectDataManagerData_ForceGenProtobufTypes();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
            data = value;
        }
        // Returns either the caller's instance, updated in place, or the one created above. The
        // result is never null.
        return data;
    }
}
