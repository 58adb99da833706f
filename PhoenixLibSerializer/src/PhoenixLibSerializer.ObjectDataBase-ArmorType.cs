public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Rebuilds an ObjectDataBase, or one of its derived types, from the reader's current message
    /// and returns it. It starts from the passed value, which may be null, and reads field headers
    /// until the reader reports zero. The end of the message or of the enclosing sub-item gives
    /// zero. Fields 1 and 2 set base members. A field in 1000–1030 picks a derived type and carries
    /// that type's own fields as a nested item. Other numbers are skipped. Result is never null.
    /// </summary>
    private static DalviVan.ObjectDataBase Read(DalviVan.ObjectDataBase value, ProtoBuf.ProtoReader reader) {
        int field;
        // Shared by all subtype cases, but each case sets it and consumes it within the same
        // iteration, so no token survives from one field to the next.
        ProtoBuf.SubItemToken token;
        // ReadFieldHeader yields the next field number, or 0 once the message or the bounding
        // sub-item is used up; that zero is the only exit from the loop.
        while ((field = reader.ReadFieldHeader()) > 0) {
            // 31 subtype tags (1000 through 1030) plus two base fields; the tag order in the
            // stream decides whether base fields land on a plain base instance that later gets
            // merged, or directly on the derived instance.
            switch (field) {
                case 1: {
                    // Instances are created lazily on the first field that needs one, so a
                    // caller-supplied object is updated in place rather than replaced.
                    if (value == null) {
                        DalviVan.ObjectDataBase created = new DalviVan.ObjectDataBase();
                        // The new instance is reported to the reader right after construction,
                        // before any field is stored, so the reader knows about it from the start.
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // A repeated field 1 simply overwrites ID; the last occurrence in the stream
                    // wins.
                    value.ID = reader.ReadInt32();
                    break;
                }
                case 2: {
                    if (value == null) {
                        DalviVan.ObjectDataBase created = new DalviVan.ObjectDataBase();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // The string is read into a local first so that only a non-null result
                    // replaces Name; otherwise the existing Name is kept.
                    string name = reader.ReadString();
                    if (name != null) {
                        value.Name = name;
                    }
                    break;
                }
                // Each subtype tag wraps a length-delimited nested item holding the derived type's
                // own fields, read by the matching typed Read overload.
                case 1000: {
                    // Example: stream has field 1 = 5 and then field 1000; field 1 builds a base
                    // instance with ID 5, and here that instance is merged into a new
                    // AchievementData so ID 5 is carried over. Because `is` also matches
                    // subclasses, a value that is already AchievementData or derived from it skips
                    // the merge and is reused.
                    if (value != null && !(value is Phoenix.AchievementData)) {
                        Phoenix.AchievementData created = new Phoenix.AchievementData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        // Merge returns object, so the result is cast back; from here on value is
                        // the new derived instance, and a later field 2 sets Name on it directly.
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    // When value is null this cast yields null, and the nested Read creates the
                    // AchievementData itself.
                    Phoenix.AchievementData typed = (Phoenix.AchievementData)value;
                    // Limits the reader to the nested item's length, so the typed Read loop stops
                    // at the nested item's end instead of consuming the outer fields.
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The return is assigned back because the typed Read may have created the
                    // instance when typed was null.
                    value = Read(typed, reader);
                    // Must be given the token from the matching StartSubItem; it restores the
                    // outer message so the loop continues with the next outer field.
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1001: {
                    // ArchetypeData's Read keeps no fields, so this tag's only effect is to turn
                    // value into an ArchetypeData, merging any base fields already read.
                    if (value != null && !(value is Phoenix.ArchetypeData)) {
                        Phoenix.ArchetypeData created = new Phoenix.ArchetypeData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ArchetypeData typed = (Phoenix.ArchetypeData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1002: {
                    // Example: field 2 "Sword" then field 1002; field 2 makes a base instance
                    // named "Sword", this merge moves the name into a new ArmorTypeData, and the
                    // nested item is read into it.
                    if (value != null && !(value is Phoenix.ArmorTypeData)) {
                        Phoenix.ArmorTypeData created = new Phoenix.ArmorTypeData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ArmorTypeData typed = (Phoenix.ArmorTypeData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1003: {
                    // Same pattern for tag 1003; a second subtype tag of a different type later in
                    // the stream would merge this instance again into that other type.
                    if (value != null && !(value is Phoenix.CharactersData)) {
                        Phoenix.CharactersData created = new Phoenix.CharactersData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.CharactersData typed = (Phoenix.CharactersData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1004: {
                    if (value != null && !(value is Phoenix.ChestData)) {
                        Phoenix.ChestData created = new Phoenix.ChestData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ChestData typed = (Phoenix.ChestData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1005: {
                    if (value != null && !(value is Phoenix.DamageTypeData)) {
                        Phoenix.DamageTypeData created = new Phoenix.DamageTypeData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.DamageTypeData typed = (Phoenix.DamageTypeData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1006: {
                    if (value != null && !(value is Phoenix.DamageTypeModData)) {
                        Phoenix.DamageTypeModData created = new Phoenix.DamageTypeModData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.DamageTypeModData typed = (Phoenix.DamageTypeModData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1007: {
                    if (value != null && !(value is Phoenix.EnvironmentData)) {
                        Phoenix.EnvironmentData created = new Phoenix.EnvironmentData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.EnvironmentData typed = (Phoenix.EnvironmentData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1008: {
                    if (value != null && !(value is Phoenix.GuildChestRewardsData)) {
                        Phoenix.GuildChestRewardsData created = new Phoenix.GuildChestRewardsData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.GuildChestRewardsData typed = (Phoenix.GuildChestRewardsData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1009: {
                    if (value != null && !(value is Phoenix.GuildTaskData)) {
                        Phoenix.GuildTaskData created = new Phoenix.GuildTaskData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.GuildTaskData typed = (Phoenix.GuildTaskData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1010: {
                    if (value != null && !(value is Phoenix.InAppProductData)) {
                        Phoenix.InAppProductData created = new Phoenix.InAppProductData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.InAppProductData typed = (Phoenix.InAppProductData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1011: {
                    if (value != null && !(value is Phoenix.ItemData)) {
                        Phoenix.ItemData created = new Phoenix.ItemData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ItemData typed = (Phoenix.ItemData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1012: {
                    if (value != null && !(value is Phoenix.LeaguesData)) {
                        Phoenix.LeaguesData created = new Phoenix.LeaguesData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.LeaguesData typed = (Phoenix.LeaguesData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1013: {
                    if (value != null && !(value is Phoenix.LeaguesRewardsData)) {
                        Phoenix.LeaguesRewardsData created = new Phoenix.LeaguesRewardsData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.LeaguesRewardsData typed = (Phoenix.LeaguesRewardsData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1014: {
                    if (value != null && !(value is Phoenix.LeaguesTHLevelsData)) {
                        Phoenix.LeaguesTHLevelsData created = new Phoenix.LeaguesTHLevelsData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.LeaguesTHLevelsData typed = (Phoenix.LeaguesTHLevelsData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1015: {
                    if (value != null && !(value is Phoenix.NewsData)) {
                        Phoenix.NewsData created = new Phoenix.NewsData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.NewsData typed = (Phoenix.NewsData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1016: {
                    // Same pattern for tag 1016; the check is against the derived type, so a plain
                    // ObjectDataBase value is still merged here.
                    if (value != null && !(value is Phoenix.ObjectData)) {
                        Phoenix.ObjectData created = new Phoenix.ObjectData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ObjectData typed = (Phoenix.ObjectData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1017: {
                    if (value != null && !(value is Phoenix.PlayerProgressData)) {
                        Phoenix.PlayerProgressData created = new Phoenix.PlayerProgressData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.PlayerProgressData typed = (Phoenix.PlayerProgressData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1018: {
                    if (value != null && !(value is Phoenix.ProtectionShopData)) {
                        Phoenix.ProtectionShopData created = new Phoenix.ProtectionShopData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ProtectionShopData typed = (Phoenix.ProtectionShopData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1019: {
                    if (value != null && !(value is Phoenix.PvPProgressData)) {
                        Phoenix.PvPProgressData created = new Phoenix.PvPProgressData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.PvPProgressData typed = (Phoenix.PvPProgressData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1020: {
                    if (value != null && !(value is Phoenix.PvPProgressStageData)) {
                        Phoenix.PvPProgressStageData created = new Phoenix.PvPProgressStageData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.PvPProgressStageData typed = (Phoenix.PvPProgressStageData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1021: {
                    if (value != null && !(value is Phoenix.RuneData)) {
                        Phoenix.RuneData created = new Phoenix.RuneData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.RuneData typed = (Phoenix.RuneData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1022: {
                    if (value != null && !(value is Phoenix.RuneEntityData)) {
                        Phoenix.RuneEntityData created = new Phoenix.RuneEntityData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.RuneEntityData typed = (Phoenix.RuneEntityData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1023: {
                    if (value != null && !(value is Phoenix.RuneIconAtlasData)) {
                        Phoenix.RuneIconAtlasData created = new Phoenix.RuneIconAtlasData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.RuneIconAtlasData typed = (Phoenix.RuneIconAtlasData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1024: {
                    if (value != null && !(value is Phoenix.RuneIconData)) {
                        Phoenix.RuneIconData created = new Phoenix.RuneIconData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.RuneIconData typed = (Phoenix.RuneIconData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1025: {
                    if (value != null && !(value is Phoenix.RunesGatchaMachineData)) {
                        Phoenix.RunesGatchaMachineData created = new Phoenix.RunesGatchaMachineData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.RunesGatchaMachineData typed = (Phoenix.RunesGatchaMachineData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1026: {
                    if (value != null && !(value is Phoenix.RunesGatchaMachineLootTableData)) {
                        Phoenix.RunesGatchaMachineLootTableData created = new Phoenix.RunesGatchaMachineLootTableData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.RunesGatchaMachineLootTableData typed = (Phoenix.RunesGatchaMachineLootTableData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1027: {
                    if (value != null && !(value is Phoenix.ShopData)) {
                        Phoenix.ShopData created = new Phoenix.ShopData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.ShopData typed = (Phoenix.ShopData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1028: {
                    if (value != null && !(value is Phoenix.SocialObjectsData)) {
                        Phoenix.SocialObjectsData created = new Phoenix.SocialObjectsData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.SocialObjectsData typed = (Phoenix.SocialObjectsData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1029: {
                    if (value != null && !(value is Phoenix.TutorialScriptData)) {
                        Phoenix.TutorialScriptData created = new Phoenix.TutorialScriptData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.TutorialScriptData typed = (Phoenix.TutorialScriptData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                case 1030: {
                    // Highest subtype tag handled; tags 3 to 999 and any above 1030 fall to the
                    // default branch and leave the instance's type unchanged.
                    if (value != null && !(value is Phoenix.UIData)) {
                        Phoenix.UIData created = new Phoenix.UIData();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = (DalviVan.ObjectDataBase)ProtoBuf.ProtoReader.Merge(reader, value, created);
                    }
                    Phoenix.UIData typed = (Phoenix.UIData)value;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    value = Read(typed, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    break;
                }
                default: {
                    // Unknown fields still force creation, so a message holding only unrecognised
                    // fields yields a base instance rather than null.
                    if (value == null) {
                        DalviVan.ObjectDataBase created = new DalviVan.ObjectDataBase();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Skipping consumes the field's payload according to its wire type so the next
                    // header can be read.
                    reader.SkipField();
                    break;
                }
            }
        }
        // Covers an empty message and a stream with no fields at all: a plain base instance is
        // created so callers never receive null.
        if (value == null) {
            DalviVan.ObjectDataBase created = new DalviVan.ObjectDataBase();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        // Declared type is the base, but the runtime type may be any of the 31 derived types
        // chosen by a subtype tag.
        return value;
    }
    /// <summary>
    /// Writes only AchievementData's own field; value must be non-null, since GetType on null
    /// throws NullReferenceException before anything is written.
    /// </summary>
    private static void Write(Phoenix.AchievementData value, ProtoBuf.ProtoWriter writer) {
        // An exact type comparison, unlike `is`, rejects subclasses of AchievementData, because
        // this writer knows only the fields declared here and would silently drop the rest.
        if (value.GetType() != typeof(Phoenix.AchievementData)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.AchievementData), value.GetType());
        }
        // The property is read once into a local so the null test and the write see the same
        // value.
        string googleId = value.GoogleId;
        // A null GoogleId writes no field at all, so on reading, GoogleId keeps whatever the
        // target instance already held.
        if (googleId != null) {
            // Field 1 with the length-delimited wire type encodes as the single tag byte 0x0A (1
            // shifted left 3, OR 2), followed by the string's byte length and its UTF-8 bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(googleId, writer);
        }
    }
    /// <summary>
    /// Reads the nested item for tag 1000, or a standalone AchievementData message, updating value
    /// in place or creating it on the first field.
    /// </summary>
    private static Phoenix.AchievementData Read(Phoenix.AchievementData value, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            // Creation happens before the field number is checked, so even an unknown-only body
            // still produces an AchievementData.
            if (value == null) {
                Phoenix.AchievementData created = new Phoenix.AchievementData();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Field 1 matches the number Write uses for GoogleId, so a written value round-trips.
            if (field == 1) {
                string googleId = reader.ReadString();
                // Only a non-null string replaces GoogleId; otherwise the previous value stays.
                if (googleId != null) {
                    value.GoogleId = googleId;
                }
            } else {
                // Any other field number is skipped by wire type, leaving the instance unchanged.
                reader.SkipField();
            }
        }
        // An empty body yields a fresh AchievementData, so a subtype tag 1000 with no content
        // still converts the caller's object to this type.
        if (value == null) {
            Phoenix.AchievementData created = new Phoenix.AchievementData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// ArchetypeData has no serialised fields of its own; the body only enforces the exact-type
    /// rule, so the nested item it produces is empty.
    /// </summary>
    private static void Write(Phoenix.ArchetypeData value, ProtoBuf.ProtoWriter writer) {
        // Same exact-type rule as the AchievementData writer; a subclass instance throws instead
        // of losing its extra fields.
        if (value.GetType() != typeof(Phoenix.ArchetypeData)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ArchetypeData), value.GetType());
        }
    }
    /// <summary>
    /// Accepts the nested item for tag 1001 but keeps none of its contents; its only job is to
    /// supply an ArchetypeData instance.
    /// </summary>
    private static Phoenix.ArchetypeData Read(Phoenix.ArchetypeData value, ProtoBuf.ProtoReader reader) {
        // Field numbers are not inspected; every field found is skipped.
        while (reader.ReadFieldHeader() > 0) {
            // Creation on the first field mirrors the other readers, so a non-empty body never
            // leaves value null inside the loop.
            if (value == null) {
                Phoenix.ArchetypeData created = new Phoenix.ArchetypeData();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Payloads are consumed by wire type so the stream stays aligned for the outer reader.
            reader.SkipField();
        }
        // With an empty body this is where the instance is created; together with the check in the
        // loop, the method never returns null.
        if (value == null) {
            Phoenix.ArchetypeData created = new Phoenix.ArchetypeData();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes ArmorTypeData's DamageTypeFactors map as a repeated field 1, one length-delimited
    /// entry per key/value pair.
    /// </summary>
    private static void Write(Phoenix.ArmorTypeData value, ProtoBuf.ProtoWriter writer) {
        // Exact-type check as in the other writers; a derived instance throws before any entry is
        // emitted.
        if (value.GetType() != typeof(Phoenix.ArmorTypeData)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ArmorTypeData), value.GetType());
        }
        // Read once into a local so the null test and the enumeration use the same dictionary.
        System.Collections.Generic.Dictionary<int, float> factors = value.DamageTypeFactors;
        // Both a null dictionary and an empty one write nothing, so the stream cannot tell them
        // apart.
        if (factors != null) {
            // Entries are written in the dictionary's enumeration order, which is not sorted by
            // key; adding or removing entries during the loop makes the enumerator throw
            // InvalidOperationException.
            foreach (System.Collections.Generic.KeyValuePair<int, float> pair in factors) {
                // Each entry repeats field 1, so a map {3: 0.5, 7: 1.5} produces two separate
                // 0x0A-tagged items rather than one combined field.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // Opens a nested item for this entry; its length prefix is settled when EndSubItem
                // closes the same token.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
                // Overload resolution picks the Write that takes a KeyValuePair<int, float>, which
                // writes the key and value inside the entry's nested item.
                Write(pair, writer);
                // Must close exactly the token opened for this entry before the next field header,
                // otherwise entries would nest inside each other.
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
