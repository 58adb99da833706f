/*
 * Converts six game-state types to and from the protobuf wire format using protobuf-net
 * ProtoReader and ProtoWriter calls: a resource bank, runes, single-player progress, tutorial
 * flags, unlock entries and unlock collections. Each Write rejects subclasses, emits fields under
 * fixed numbers, then appends stored unknown fields. Each Read loops over field headers until the
 * message ends, creates its object only when the first field arrives, and keeps unrecognised
 * fields as extension data. Nested messages go through the matching overload inside a
 * length-prefixed sub-item, so SoloMode calls into TutorialSequences and MissionLoot, and Unlocks
 * calls into UnlockEntity.
 */
using Phoenix;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// Decodes a ResourcesBank, filling the passed instance if one is given or a new one otherwise.
    /// Every known field is a varint int32: fields 1 to 4 set SoftCurrency1 to SoftCurrency4 and
    /// field 50 sets HardCurrency. Fields are applied in stream order, so a repeated field number
    /// overwrites the earlier value rather than adding to it.
    /// </summary>
    private static ResourcesBank Read(ResourcesBank instance, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Each branch must consume its whole field value so that the next call starts
        // exactly at a header.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool flag = num == 1;
            ResourcesBank bank;
            int num2;
            if (flag)
            {
                if (instance == null)
                {
                    // The object is created when the first field arrives and is registered with
                    // the reader through NoteObject straight away. The same step is repeated in
                    // every branch because any field number may come first.
                    bank = new ResourcesBank();
                    ProtoReader.NoteObject(bank, source);
                    instance = bank;
                }
                num2 = source.ReadInt32();
                instance.SoftCurrency1 = num2;
            }
            else if (num == 2)
            {
                if (instance == null)
                {
                    bank = new ResourcesBank();
                    ProtoReader.NoteObject(bank, source);
                    instance = bank;
                }
                num2 = source.ReadInt32();
                instance.SoftCurrency2 = num2;
            }
            else if (num == 3)
            {
                if (instance == null)
                {
                    bank = new ResourcesBank();
                    ProtoReader.NoteObject(bank, source);
                    instance = bank;
                }
                num2 = source.ReadInt32();
                instance.SoftCurrency3 = num2;
            }
            else if (num == 4)
            {
                if (instance == null)
                {
                    bank = new ResourcesBank();
                    ProtoReader.NoteObject(bank, source);
                    instance = bank;
                }
                num2 = source.ReadInt32();
                instance.SoftCurrency4 = num2;
            }
            else if (num == 50)
            {
                if (instance == null)
                {
                    bank = new ResourcesBank();
                    ProtoReader.NoteObject(bank, source);
                    instance = bank;
                }
                // Field 50's header is (50 << 3) | 0 = 400, which as a varint takes two bytes,
                // 0x90 0x03. Fields 1 to 4 need one byte each; for example, field 1 is 0x08.
                num2 = source.ReadInt32();
                instance.HardCurrency = num2;
            }
            else
            {
                if (instance == null)
                {
                    bank = new ResourcesBank();
                    ProtoReader.NoteObject(bank, source);
                    instance = bank;
                }
                // Any other field number, including 5 to 49, is kept as raw extension data on the
                // instance instead of being skipped. A later ProtoWriter.AppendExtensionData call
                // on the same object can therefore emit it again.
                source.AppendExtensionData(instance);
            }
        }
        // An empty message, such as a zero-length sub-item, never enters the loop. The method then
        // returns a new default ResourcesBank rather than null.
        if (instance == null)
        {
            ResourcesBank bank2 = new ResourcesBank();
            ProtoReader.NoteObject(bank2, source);
            instance = bank2;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a Rune. InventoryID, DatabaseID and Xp are always written as varint int32 under
    /// fields 1, 2 and 4, even when they are zero. Field 10 for New follows, then any stored
    /// extension data.
    /// </summary>
    private static void Write(Rune instance, ProtoWriter dest)
    {
        // Only an exact Rune is accepted, because this method writes Rune's own fields and nothing
        // else. ThrowUnexpectedSubtype raises an exception when the runtime type is a derived
        // class.
        bool flag = instance.GetType() != typeof(Rune);
        if (flag)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Rune), instance.GetType());
        }
        // Field 3 is not used in this numbering. A field 3 found by Read lands in extension data
        // and is re-emitted at the end by AppendExtensionData.
        int inventoryID = instance.InventoryID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(inventoryID, dest);
        int databaseID = instance.DatabaseID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(databaseID, dest);
        int xp = instance.Xp;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(xp, dest);
        // Field 10 is emitted only when New is false. A Rune whose New is true produces no field
        // 10, and Read then leaves New at the value the object had after construction.
        bool flag2 = instance.New;
        bool flag3 = !flag2;
        if (flag3)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(flag2, dest);
        }
        // Unknown fields collected by Read are written last, after all known fields. Their
        // position in the output can therefore differ from their position in the original input.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a Rune from fields 1, 2, 4 and 10, filling the given instance or a newly created
    /// one. A missing field leaves its property untouched, so passing an existing Rune merges the
    /// stream into it.
    /// </summary>
    private static Rune Read(Rune instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool flag = num == 1;
            Rune rune;
            int num2;
            if (flag)
            {
                if (instance == null)
                {
                    rune = new Rune();
                    ProtoReader.NoteObject(rune, source);
                    instance = rune;
                }
                num2 = source.ReadInt32();
                instance.InventoryID = num2;
            }
            else if (num == 2)
            {
                if (instance == null)
                {
                    rune = new Rune();
                    ProtoReader.NoteObject(rune, source);
                    instance = rune;
                }
                num2 = source.ReadInt32();
                instance.DatabaseID = num2;
            }
            else if (num == 4)
            {
                if (instance == null)
                {
                    rune = new Rune();
                    ProtoReader.NoteObject(rune, source);
                    instance = rune;
                }
                num2 = source.ReadInt32();
                instance.Xp = num2;
            }
            else if (num == 10)
            {
                if (instance == null)
                {
                    rune = new Rune();
                    ProtoReader.NoteObject(rune, source);
                    instance = rune;
                }
                // Field 10 is a varint bool, where 0 reads as false and 1 as true.
                bool flag2 = source.ReadBoolean();
                instance.New = flag2;
            }
            else
            {
                if (instance == null)
                {
                    rune = new Rune();
                    ProtoReader.NoteObject(rune, source);
                    instance = rune;
                }
                source.AppendExtensionData(instance);
            }
        }
        // As in the other Read overloads, an empty message yields a fresh Rune instead of null.
        if (instance == null)
        {
            Rune rune2 = new Rune();
            ProtoReader.NoteObject(rune2, source);
            instance = rune2;
        }
        return instance;
    }

    /// <summary>
    /// Encodes SoloMode in field order 2 to 12. Eight lists are written element by element, each
    /// element with its own header (the unpacked form). These are followed by the tutorial progress
    /// number, the tutorial sequence string, the nested TutorialSequences message and finally
    /// extension data. Null and empty lists both write nothing, so Read sees no difference between
    /// them.
    /// </summary>
    private static void Write(SoloMode instance, ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(SoloMode);
        if (flag)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SoloMode), instance.GetType());
        }
        SecurityCheckList<ulong> missionProgress = instance.MissionProgress;
        bool flag2 = missionProgress != null;
        if (flag2)
        {
            SecurityCheckList<ulong> securityCheckList = missionProgress;
            // The list is enumerated as List<ulong>, one header per value. For example,
            // MissionProgress holding 5 and 300 writes 0x10 0x05 then 0x10 0xAC 0x02, because 300
            // needs two varint bytes.
            foreach (ulong current in (List<ulong>)securityCheckList)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteUInt64(current, dest);
            }
        }
        SecurityCheckList<ulong> rewardsCollected = instance.RewardsCollected;
        bool flag4 = rewardsCollected != null;
        if (flag4)
        {
            SecurityCheckList<ulong> securityCheckList2 = rewardsCollected;
            foreach (ulong current2 in (List<ulong>)securityCheckList2)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteUInt64(current2, dest);
            }
        }
        // CurrentTask and TaskRewardsQueue are int lists written as plain varints. A negative
        // value is sign-extended to 64 bits and takes ten bytes on the wire.
        SecurityCheckList<int> currentTask = instance.CurrentTask;
        bool flag6 = currentTask != null;
        if (flag6)
        {
            SecurityCheckList<int> securityCheckList3 = currentTask;
            foreach (int current3 in (List<int>)securityCheckList3)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt32(current3, dest);
            }
        }
        SecurityCheckList<int> taskRewardsQueue = instance.TaskRewardsQueue;
        bool flag8 = taskRewardsQueue != null;
        if (flag8)
        {
            SecurityCheckList<int> securityCheckList4 = taskRewardsQueue;
            foreach (int current4 in (List<int>)securityCheckList4)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(current4, dest);
            }
        }
        SecurityCheckList<ulong> taskProgress = instance.TaskProgress;
        bool flag10 = taskProgress != null;
        if (flag10)
        {
            SecurityCheckList<ulong> securityCheckList5 = taskProgress;
            foreach (ulong current5 in (List<ulong>)securityCheckList5)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteUInt64(current5, dest);
            }
        }
        SecurityCheckList<ulong> starsCollected = instance.StarsCollected;
        bool flag12 = starsCollected != null;
        if (flag12)
        {
            SecurityCheckList<ulong> securityCheckList6 = starsCollected;
            foreach (ulong current6 in (List<ulong>)securityCheckList6)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteUInt64(current6, dest);
            }
        }
        // Each bool becomes its own varint under field 8. Three flags therefore cost six bytes: a
        // 0x40 header and a 0 or 1 byte for each flag.
        SecurityCheckList<bool> chestsCollected = instance.ChestsCollected;
        bool flag14 = chestsCollected != null;
        if (flag14)
        {
            SecurityCheckList<bool> securityCheckList7 = chestsCollected;
            foreach (bool current7 in (List<bool>)securityCheckList7)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                ProtoWriter.WriteBoolean(current7, dest);
            }
        }
        SecurityCheckList<MissionLoot> missionLootData = instance.MissionLootData;
        bool flag16 = missionLootData != null;
        if (flag16)
        {
            SecurityCheckList<MissionLoot> securityCheckList8 = missionLootData;
            foreach (MissionLoot current8 in (List<MissionLoot>)securityCheckList8)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                // StartSubItem opens a length-delimited field and EndSubItem fixes its length once
                // the nested Write is done. Each MissionLoot thus becomes a separate field 9
                // entry, and the three calls must stay paired in this order.
                SubItemToken lengthToken = ProtoWriter.StartSubItem(current8, dest);
                PhoenixSerializer.Write(current8, dest);
                ProtoWriter.EndSubItem(lengthToken, dest);
            }
        }
        // Field 10 is left out when TutorialProgress is 0, the protobuf default. Read then does
        // not touch the property.
        ulong tutorialProgress = instance.TutorialProgress;
        bool flag18 = tutorialProgress != 0uL;
        if (flag18)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteUInt64(tutorialProgress, dest);
        }
        // Both null and the empty string are skipped. Either one reads back as whatever
        // TutorialSequence held before Read ran.
        string tutorialSequence = instance.TutorialSequence;
        bool flag19 = tutorialSequence != null && !(tutorialSequence == string.Empty);
        if (flag19)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(tutorialSequence, dest);
        }
        // The nested TutorialSequences is written as field 12 only when it is non-null. An object
        // whose four flags are all false and which has no extension data still produces a field 12
        // entry of length 0.
        Phoenix.TutorialSequences startedSequences = instance.StartedSequences;
        bool flag20 = startedSequences != null;
        if (flag20)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            SubItemToken lengthToken2 = ProtoWriter.StartSubItem(startedSequences, dest);
            PhoenixSerializer.Write(startedSequences, dest);
            ProtoWriter.EndSubItem(lengthToken2, dest);
        }
        // Extension data goes after field 12, so fields this method does not know about always
        // follow the known ones in the output.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes SoloMode. Scalar list fields 2 to 8 accept both encodings: repeated single entries,
    /// or one packed length-delimited block of varints. The MissionLoot list in field 9 accepts
    /// only repeated message entries. Fields 10 to 12 are handled once per occurrence, and field 1
    /// or anything above 12 becomes extension data.
    /// </summary>
    private static SoloMode Read(SoloMode instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool flag = num == 2;
            if (flag)
            {
                bool flag2 = instance == null;
                if (flag2)
                {
                    SoloMode soloMode = new SoloMode();
                    ProtoReader.NoteObject(soloMode, source);
                    instance = soloMode;
                }
                SecurityCheckList<ulong> missionProgress = instance.MissionProgress;
                bool flag3 = missionProgress == null;
                if (flag3)
                {
                    missionProgress = new SecurityCheckList<ulong>();
                }
                // A wire type other than String means the values arrive unpacked, one per header.
                // The String wire type means one length-delimited block holding several varints
                // back to back.
                bool flag4 = source.WireType != WireType.String;
                if (flag4)
                {
                    // The first value belongs to the header the outer loop already read.
                    // TryReadFieldHeader then consumes the next header only if it has the same
                    // field number, so a run of consecutive field 2 entries is read here and the
                    // outer loop resumes at the first different field.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<ulong> securityCheckList = missionProgress;
                        ProtoReader reader = source;
                        securityCheckList.Add(reader.ReadUInt64());
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    // Packed example: field 2 with length 3 and bytes 0x01 0x02 0x03 yields the
                    // values 1, 2 and 3. HasSubValue turns false once the block's length is used
                    // up, and EndSubItem then returns the reader to the enclosing message.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<ulong> securityCheckList2 = missionProgress;
                        ProtoReader reader2 = source;
                        securityCheckList2.Add(reader2.ReadUInt64());
                    }
                    ProtoReader.EndSubItem(token, source);
                }
            }
            else if (num == 3)
            {
                bool flag5 = instance == null;
                if (flag5)
                {
                    SoloMode soloMode2 = new SoloMode();
                    ProtoReader.NoteObject(soloMode2, source);
                    instance = soloMode2;
                }
                SecurityCheckList<ulong> rewardsCollected = instance.RewardsCollected;
                bool flag6 = rewardsCollected == null;
                if (flag6)
                {
                    rewardsCollected = new SecurityCheckList<ulong>();
                }
                bool flag7 = source.WireType != WireType.String;
                if (flag7)
                {
                    int fieldNumber2 = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<ulong> securityCheckList3 = rewardsCollected;
                        ProtoReader reader3 = source;
                        securityCheckList3.Add(reader3.ReadUInt64());
                    }
                    while (source.TryReadFieldHeader(fieldNumber2));
                }
                else
                {
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<ulong> securityCheckList4 = rewardsCollected;
                        ProtoReader reader4 = source;
                        securityCheckList4.Add(reader4.ReadUInt64());
                    }
                    ProtoReader.EndSubItem(token2, source);
                }
            }
            else if (num == 4)
            {
                bool flag8 = instance == null;
                if (flag8)
                {
                    SoloMode soloMode3 = new SoloMode();
                    ProtoReader.NoteObject(soloMode3, source);
                    instance = soloMode3;
                }
                SecurityCheckList<int> currentTask = instance.CurrentTask;
                bool flag9 = currentTask == null;
                if (flag9)
                {
                    currentTask = new SecurityCheckList<int>();
                }
                bool flag10 = source.WireType != WireType.String;
                if (flag10)
                {
                    int fieldNumber3 = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<int> securityCheckList5 = currentTask;
                        ProtoReader reader5 = source;
                        // ReadInt32 takes a varint and narrows it to int, so the ten-byte form
                        // written for a negative value reads back as that negative number.
                        securityCheckList5.Add(reader5.ReadInt32());
                    }
                    while (source.TryReadFieldHeader(fieldNumber3));
                }
                else
                {
                    SubItemToken token3 = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<int> securityCheckList6 = currentTask;
                        ProtoReader reader6 = source;
                        securityCheckList6.Add(reader6.ReadInt32());
                    }
                    ProtoReader.EndSubItem(token3, source);
                }
            }
            else if (num == 5)
            {
                bool flag11 = instance == null;
                if (flag11)
                {
                    SoloMode soloMode4 = new SoloMode();
                    ProtoReader.NoteObject(soloMode4, source);
                    instance = soloMode4;
                }
                SecurityCheckList<int> taskRewardsQueue = instance.TaskRewardsQueue;
                bool flag12 = taskRewardsQueue == null;
                if (flag12)
                {
                    taskRewardsQueue = new SecurityCheckList<int>();
                }
                bool flag13 = source.WireType != WireType.String;
                if (flag13)
                {
                    int fieldNumber4 = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<int> securityCheckList7 = taskRewardsQueue;
                        ProtoReader reader7 = source;
                        securityCheckList7.Add(reader7.ReadInt32());
                    }
                    while (source.TryReadFieldHeader(fieldNumber4));
                }
                else
                {
                    SubItemToken token4 = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<int> securityCheckList8 = taskRewardsQueue;
                        ProtoReader reader8 = source;
                        securityCheckList8.Add(reader8.ReadInt32());
                    }
                    ProtoReader.EndSubItem(token4, source);
                }
            }
            else if (num == 6)
            {
                bool flag14 = instance == null;
                if (flag14)
                {
                    SoloMode soloMode5 = new SoloMode();
                    ProtoReader.NoteObject(soloMode5, source);
                    instance = soloMode5;
                }
                SecurityCheckList<ulong> taskProgress = instance.TaskProgress;
                bool flag15 = taskProgress == null;
                if (flag15)
                {
                    taskProgress = new SecurityCheckList<ulong>();
                }
                bool flag16 = source.WireType != WireType.String;
                if (flag16)
                {
                    int fieldNumber5 = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<ulong> securityCheckList9 = taskProgress;
                        ProtoReader reader9 = source;
                        securityCheckList9.Add(reader9.ReadUInt64());
                    }
                    while (source.TryReadFieldHeader(fieldNumber5));
                }
                else
                {
                    SubItemToken token5 = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<ulong> securityCheckList10 = taskProgress;
                        ProtoReader reader10 = source;
                        securityCheckList10.Add(reader10.ReadUInt64());
                    }
                    ProtoReader.EndSubItem(token5, source);
                }
            }
            else if (num == 7)
            {
                bool flag17 = instance == null;
                if (flag17)
                {
                    SoloMode soloMode6 = new SoloMode();
                    ProtoReader.NoteObject(soloMode6, source);
                    instance = soloMode6;
                }
                SecurityCheckList<ulong> starsCollected = instance.StarsCollected;
                bool flag18 = starsCollected == null;
                if (flag18)
                {
                    starsCollected = new SecurityCheckList<ulong>();
                }
                bool flag19 = source.WireType != WireType.String;
                if (flag19)
                {
                    int fieldNumber6 = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<ulong> securityCheckList11 = starsCollected;
                        ProtoReader reader11 = source;
                        securityCheckList11.Add(reader11.ReadUInt64());
                    }
                    while (source.TryReadFieldHeader(fieldNumber6));
                }
                else
                {
                    SubItemToken token6 = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<ulong> securityCheckList12 = starsCollected;
                        ProtoReader reader12 = source;
                        securityCheckList12.Add(reader12.ReadUInt64());
                    }
                    ProtoReader.EndSubItem(token6, source);
                }
            }
            else if (num == 8)
            {
                bool flag20 = instance == null;
                if (flag20)
                {
                    SoloMode soloMode7 = new SoloMode();
                    ProtoReader.NoteObject(soloMode7, source);
                    instance = soloMode7;
                }
                SecurityCheckList<bool> chestsCollected = instance.ChestsCollected;
                bool flag21 = chestsCollected == null;
                if (flag21)
                {
                    chestsCollected = new SecurityCheckList<bool>();
                }
                bool flag22 = source.WireType != WireType.String;
                if (flag22)
                {
                    int fieldNumber7 = source.FieldNumber;
                    do
                    {
                        SecurityCheckList<bool> securityCheckList13 = chestsCollected;
                        ProtoReader reader13 = source;
                        securityCheckList13.Add(reader13.ReadBoolean());
                    }
                    while (source.TryReadFieldHeader(fieldNumber7));
                }
                else
                {
                    // In the packed form each flag is one byte inside the block. Three flags cost
                    // a 0x42 header, a length byte of 0x03 and three value bytes.
                    SubItemToken token7 = ProtoReader.StartSubItem(source);
                    while (ProtoReader.HasSubValue(WireType.Variant, source))
                    {
                        SecurityCheckList<bool> securityCheckList14 = chestsCollected;
                        ProtoReader reader14 = source;
                        securityCheckList14.Add(reader14.ReadBoolean());
                    }
                    ProtoReader.EndSubItem(token7, source);
                }
            }
            else if (num == 9)
            {
                bool flag23 = instance == null;
                if (flag23)
                {
                    SoloMode soloMode8 = new SoloMode();
                    ProtoReader.NoteObject(soloMode8, source);
                    instance = soloMode8;
                }
                SecurityCheckList<MissionLoot> missionLootData = instance.MissionLootData;
                bool flag24 = missionLootData == null;
                if (flag24)
                {
                    missionLootData = new SecurityCheckList<MissionLoot>();
                }
                // MissionLoot entries are always length-delimited messages, so there is no packed
                // branch. Consecutive field 9 entries are consumed together by the
                // TryReadFieldHeader loop.
                int fieldNumber8 = source.FieldNumber;
                do
                {
                    SecurityCheckList<MissionLoot> securityCheckList15 = missionLootData;
                    SubItemToken token8 = ProtoReader.StartSubItem(source);
                    // Passing null makes the MissionLoot overload of Read build a new object for
                    // each entry instead of merging into an earlier one. The surrounding sub-item
                    // limits that call to the entry's own bytes.
                    MissionLoot item = PhoenixSerializer.Read((MissionLoot)null, source);
                    ProtoReader.EndSubItem(token8, source);
                    securityCheckList15.Add(item);
                }
                while (source.TryReadFieldHeader(fieldNumber8));
            }
            else if (num == 10)
            {
                bool flag25 = instance == null;
                if (flag25)
                {
                    SoloMode soloMode9 = new SoloMode();
                    ProtoReader.NoteObject(soloMode9, source);
                    instance = soloMode9;
                }
                // A later field 10 overwrites an earlier one, so the last occurrence in the stream
                // wins.
                ulong num2 = source.ReadUInt64();
                instance.TutorialProgress = num2;
            }
            else if (num == 11)
            {
                bool flag26 = instance == null;
                if (flag26)
                {
                    SoloMode soloMode10 = new SoloMode();
                    ProtoReader.NoteObject(soloMode10, source);
                    instance = soloMode10;
                }
                // Only a non-null string is assigned; otherwise TutorialSequence keeps the value
                // it had before Read.
                string value = source.ReadString();
                bool flag27 = value != null;
                if (flag27)
                {
                    instance.TutorialSequence = value;
                }
            }
            else if (num == 12)
            {
                bool flag28 = instance == null;
                if (flag28)
                {
                    SoloMode soloMode11 = new SoloMode();
                    ProtoReader.NoteObject(soloMode11, source);
                    instance = soloMode11;
                }
                // The current StartedSequences, possibly null, is handed to Read so that field 12
                // merges into it. When several field 12 entries appear, their true flags build up
                // in the same object after the first one is assigned back.
                Phoenix.TutorialSequences startedSequences = instance.StartedSequences;
                SubItemToken token9 = ProtoReader.StartSubItem(source);
                Phoenix.TutorialSequences value2 = PhoenixSerializer.Read(startedSequences, source);
                ProtoReader.EndSubItem(token9, source);
                Phoenix.TutorialSequences tutorialSequences = value2;
                // Assigning the result back matters when StartedSequences was null, because Read
                // then returns a newly created object that SoloMode does not yet hold.
                bool flag29 = tutorialSequences != null;
                if (flag29)
                {
                    instance.StartedSequences = tutorialSequences;
                }
            }
            else
            {
                bool flag30 = instance == null;
                if (flag30)
                {
                    SoloMode soloMode12 = new SoloMode();
                    ProtoReader.NoteObject(soloMode12, source);
                    instance = soloMode12;
                }
                // Field 1 and any field above 12 end up here as extension data.
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null)
        {
            SoloMode soloMode13 = new SoloMode();
            ProtoReader.NoteObject(soloMode13, source);
            instance = soloMode13;
        }
        return instance;
    }

    /// <summary>
    /// Encodes the four tutorial flags as optional varint bools under fields 1 to 4. A flag is
    /// written only when true, so a false flag never appears on the wire.
    /// </summary>
    private static void Write(Phoenix.TutorialSequences instance, ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(Phoenix.TutorialSequences);
        if (flag)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.TutorialSequences), instance.GetType());
        }
        // Example: with BattleTutorial and BunkerTutorial true and the others false, the output is
        // four bytes: 0x08 0x01 0x20 0x01.
        bool battleTutorial = instance.BattleTutorial;
        bool flag2 = battleTutorial;
        if (flag2)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(battleTutorial, dest);
        }
        bool runeLab = instance.RuneLab;
        bool flag3 = runeLab;
        if (flag3)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(runeLab, dest);
        }
        bool runeEnhance = instance.RuneEnhance;
        bool flag4 = runeEnhance;
        if (flag4)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(runeEnhance, dest);
        }
        bool bunkerTutorial = instance.BunkerTutorial;
        bool flag5 = bunkerTutorial;
        if (flag5)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(bunkerTutorial, dest);
        }
        // Stored unknown fields follow the flags, so an object with all flags false can still
        // produce a non-empty message.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes the tutorial flags into the given instance or a newly created one. False flags are
    /// never written by Write, so merging into an object that already has a flag set to true leaves
    /// that flag true.
    /// </summary>
    private static Phoenix.TutorialSequences Read(Phoenix.TutorialSequences instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool flag = num == 1;
            Phoenix.TutorialSequences tutorialSequences;
            bool flag2;
            if (flag)
            {
                if (instance == null)
                {
                    tutorialSequences = new Phoenix.TutorialSequences();
                    ProtoReader.NoteObject(tutorialSequences, source);
                    instance = tutorialSequences;
                }
                // An explicit false is applied as read, which clears a flag during a merge. This
                // happens only with input from a writer that emits false values.
                flag2 = source.ReadBoolean();
                instance.BattleTutorial = flag2;
            }
            else if (num == 2)
            {
                if (instance == null)
                {
                    tutorialSequences = new Phoenix.TutorialSequences();
                    ProtoReader.NoteObject(tutorialSequences, source);
                    instance = tutorialSequences;
                }
                flag2 = source.ReadBoolean();
                instance.RuneLab = flag2;
            }
            else if (num == 3)
            {
                if (instance == null)
                {
                    tutorialSequences = new Phoenix.TutorialSequences();
                    ProtoReader.NoteObject(tutorialSequences, source);
                    instance = tutorialSequences;
                }
                flag2 = source.ReadBoolean();
                instance.RuneEnhance = flag2;
            }
            else if (num == 4)
            {
                if (instance == null)
                {
                    tutorialSequences = new Phoenix.TutorialSequences();
                    ProtoReader.NoteObject(tutorialSequences, source);
                    instance = tutorialSequences;
                }
                flag2 = source.ReadBoolean();
                instance.BunkerTutorial = flag2;
            }
            else
            {
                if (instance == null)
                {
                    tutorialSequences = new Phoenix.TutorialSequences();
                    ProtoReader.NoteObject(tutorialSequences, source);
                    instance = tutorialSequences;
                }
                // Unknown fields, including any numbered 5 or higher, are kept as extension data.
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null)
        {
            Phoenix.TutorialSequences tutorialSequences2 = new Phoenix.TutorialSequences();
            ProtoReader.NoteObject(tutorialSequences2, source);
            instance = tutorialSequences2;
        }
        return instance;
    }

    /// <summary>
    /// Encodes an UnlockEntity as three always-present varint int32 fields: DatabaseID, Level and
    /// Rune under fields 1, 2 and 3. An all-zero entity with no extension data takes six bytes:
    /// 0x08 0x00 0x10 0x00 0x18 0x00.
    /// </summary>
    private static void Write(UnlockEntity instance, ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(UnlockEntity);
        if (flag)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(UnlockEntity), instance.GetType());
        }
        int databaseID = instance.DatabaseID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(databaseID, dest);
        int level = instance.Level;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(level, dest);
        // Rune here is an int property of UnlockEntity, written as a plain number and not as the
        // Rune message handled above.
        int rune = instance.Rune;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(rune, dest);
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes UnlockEntity fields 1 to 3. Unlocks calls this with null for every list entry, so
    /// each entry becomes its own object.
    /// </summary>
    private static UnlockEntity Read(UnlockEntity instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool flag = num == 1;
            UnlockEntity unlockEntity;
            int num2;
            if (flag)
            {
                if (instance == null)
                {
                    unlockEntity = new UnlockEntity();
                    ProtoReader.NoteObject(unlockEntity, source);
                    instance = unlockEntity;
                }
                num2 = source.ReadInt32();
                instance.DatabaseID = num2;
            }
            else if (num == 2)
            {
                if (instance == null)
                {
                    unlockEntity = new UnlockEntity();
                    ProtoReader.NoteObject(unlockEntity, source);
                    instance = unlockEntity;
                }
                num2 = source.ReadInt32();
                instance.Level = num2;
            }
            else if (num == 3)
            {
                if (instance == null)
                {
                    unlockEntity = new UnlockEntity();
                    ProtoReader.NoteObject(unlockEntity, source);
                    instance = unlockEntity;
                }
                num2 = source.ReadInt32();
                instance.Rune = num2;
            }
            else
            {
                if (instance == null)
                {
                    unlockEntity = new UnlockEntity();
                    ProtoReader.NoteObject(unlockEntity, source);
                    instance = unlockEntity;
                }
                // Field numbers other than 1 to 3 are held as extension data.
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null)
        {
            UnlockEntity unlockEntity2 = new UnlockEntity();
            ProtoReader.NoteObject(unlockEntity2, source);
            instance = unlockEntity2;
        }
        return instance;
    }

    /// <summary>
    /// Encodes the two unlock lists as repeated length-delimited messages, Units under field 10 and
    /// Spells under field 11. A null or empty list writes no entries. All Units entries come before
    /// all Spells entries, so a reader sees two consecutive runs.
    /// </summary>
    private static void Write(Unlocks instance, ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(Unlocks);
        if (flag)
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Unlocks), instance.GetType());
        }
        SecurityCheckList<UnlockEntity> units = instance.Units;
        bool flag2 = units != null;
        if (flag2)
        {
            SecurityCheckList<UnlockEntity> securityCheckList = units;
            foreach (UnlockEntity current in (List<UnlockEntity>)securityCheckList)
            {
                // Each entry is a separate sub-item whose length prefix is settled only after the
                // nested Write finishes. The nested call must therefore stay between StartSubItem
                // and EndSubItem.
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                SubItemToken lengthToken = ProtoWriter.StartSubItem(current, dest);
                PhoenixSerializer.Write(current, dest);
                ProtoWriter.EndSubItem(lengthToken, dest);
            }
        }
        SecurityCheckList<UnlockEntity> spells = instance.Spells;
        bool flag4 = spells != null;
        if (flag4)
        {
            SecurityCheckList<UnlockEntity> securityCheckList2 = spells;
            foreach (UnlockEntity current2 in (List<UnlockEntity>)securityCheckList2)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                SubItemToken lengthToken2 = ProtoWriter.StartSubItem(current2, dest);
                PhoenixSerializer.Write(current2, dest);
                ProtoWriter.EndSubItem(lengthToken2, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes Unlocks. Fields 10 and 11 each collect UnlockEntity entries, and fields 1 to 9 or
    /// above 11 become extension data.
    /// </summary>
    private static Unlocks Read(Unlocks instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            bool flag = num == 10;
            if (flag)
            {
                bool flag2 = instance == null;
                if (flag2)
                {
                    Unlocks unlocks = new Unlocks();
                    ProtoReader.NoteObject(unlocks, source);
                    instance = unlocks;
                }
                SecurityCheckList<UnlockEntity> units = instance.Units;
                bool flag3 = units == null;
                if (flag3)
                {
                    units = new SecurityCheckList<UnlockEntity>();
                }
                // The do/while first reads the entry whose header the outer loop already consumed.
                // It keeps going while the next header is also field 10; a field 11 header stops
                // it and is handled on the next outer pass.
                int fieldNumber = source.FieldNumber;
                do
                {
                    SecurityCheckList<UnlockEntity> securityCheckList = units;
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // StartSubItem restricts the nested Read to this entry's length. Its loop
                    // therefore ends at the entry boundary rather than running on into the next
                    // field 10 or 11.
                    UnlockEntity item = PhoenixSerializer.Read((UnlockEntity)null, source);
                    ProtoReader.EndSubItem(token, source);
                    securityCheckList.Add(item);
                }
                while (source.TryReadFieldHeader(fieldNumber));
            }
            else if (num == 11)
            {
                bool flag4 = instance == null;
                if (flag4)
                {
                    Unlocks unlocks2 = new Unlocks();
                    ProtoReader.NoteObject(unlocks2, source);
                    instance = unlocks2;
                }
                SecurityCheckList<UnlockEntity> spells = instance.Spells;
                bool flag5 = spells == null;
                if (flag5)
                {
                    spells = new SecurityCheckList<UnlockEntity>();
                }
                int fieldNumber2 = source.FieldNumber;
                do
                {
                    SecurityCheckList<UnlockEntity> securityCheckList2 = spells;
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    UnlockEntity item2 = PhoenixSerializer.Read((UnlockEntity)null, source);
                    ProtoReader.EndSubItem(token2, source);
                    securityCheckList2.Add(item2);
                }
                while (source.TryReadFieldHeader(fieldNumber2));
            }
            else
            {
                bool flag6 = instance == null;
                if (flag6)
                {
                    Unlocks unlocks3 = new Unlocks();
                    ProtoReader.NoteObject(unlocks3, source);
                    instance = unlocks3;
                }
                source.AppendExtensionData(instance);
            }
        }
        // An empty Unlocks message still returns a new object rather than null.
        if (instance == null)
        {
            Unlocks unlocks4 = new Unlocks();
            ProtoReader.NoteObject(unlocks4, source);
            instance = unlocks4;
        }
        return instance;
    }

    /// <summary>
    /// Maps a CLR type to the integer key this serializer uses for it, through the knownTypes
    /// table. A type missing from that table gets -1.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int result;
        // TryGetValue avoids an exception for an unknown type. For example, a type never added to
        // knownTypes falls to the -1 branch, and a negative key is how the model reports a type it
        // does not handle.
        return knownTypes.TryGetValue(type, out result) ? result : -1;
    }
}
