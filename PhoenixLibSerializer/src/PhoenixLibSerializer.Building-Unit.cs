public sealed partial class PhoenixLibSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Serializes a BuildingData as protobuf fields numbered 1 to 32, in ascending order. Each field
  /// is skipped when it holds its default, so a value that is all defaults produces no bytes. The
  /// numbers and wire types must match the Read overload below, and data written earlier can only
  /// be read back while they stay the same.
  /// </summary>
  private static void Write(global::Phoenix.BuildingData data, global::ProtoBuf.ProtoWriter writer) {
    // Only the exact BuildingData type is accepted. A derived instance throws instead of silently
    // losing the extra members it would add.
    if (data.GetType() != typeof(global::Phoenix.BuildingData)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.BuildingData), data.GetType());
    }
    int sizeX = data.SizeX;
    if (sizeX != 0) {
      // The header packs the field number and wire type as (number << 3) | type. For example,
      // SizeX = 3 writes header byte 8 and then value byte 3. Under standard protobuf varint
      // encoding, a negative int here takes ten bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(sizeX, writer);
    }
    int sizeY = data.SizeY;
    if (sizeY != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(sizeY, writer);
    }
    // A bool is written only when true, so false is the default for this field and the reader
    // leaves it untouched when it is absent.
    bool applyScreenShake = data.ApplyScreenShakeOnDestroy;
    if (applyScreenShake) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(applyScreenShake, writer);
    }
    float collisionWeight = data.CollisionWeight;
    if (collisionWeight != 0) {
      // A float uses Fixed32 and always takes four bytes after the header. For field 4 the header
      // is (4 << 3) | 5 = 37. The test against 0 skips both 0.0 and -0.0.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(collisionWeight, writer);
    }
    bool rotatePrefab = data.RotatePrefab;
    // This field and field 6 are written only when false, the reverse of fields 3 and 7. A true
    // value leaves no bytes, and Read then keeps whatever value a new BuildingData starts with, so
    // a round trip depends on that starting value being true.
    if (!rotatePrefab) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(rotatePrefab, writer);
    }
    bool integrateWithTerrain = data.IntegrateWithTerrain;
    if (!integrateWithTerrain) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(integrateWithTerrain, writer);
    }
    bool unitSlot = data.UnitSlot;
    if (unitSlot) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(unitSlot, writer);
    }
    global::Phoenix.PlayerMapBuilding.BuildingAction defaultAction = data.DefaultAction;
    if (defaultAction != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      // Only the listed values reach the stream: 0 and the single-bit values 1 through 128. Any
      // combination of flags, such as 3, or any other number throws an enum exception instead of
      // being written.
      switch ((int)defaultAction) {
        case 0:
        case 1:
        case 2:
        case 4:
        case 8:
        case 16:
        case 32:
        case 64:
        case 128:
          global::ProtoBuf.ProtoWriter.WriteInt32((int)defaultAction, writer);
          break;
        default:
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, defaultAction);
          break;
      }
    }
    string actionHelper = data.ActionHelper;
    // Null strings are omitted. An empty string is still written as a zero-length field, so it
    // reads back as empty rather than null.
    if (actionHelper != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(actionHelper, writer);
    }
    int actionHelperYPos = data.ActionHelperYPos;
    if (actionHelperYPos != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(actionHelperYPos, writer);
    }
    int gold = data.Gold;
    if (gold != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
    }
    int elixir = data.Elixir;
    if (elixir != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(elixir, writer);
    }
    int resource2 = data.Resource2;
    if (resource2 != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(resource2, writer);
    }
    int resource3 = data.Resource3;
    if (resource3 != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(resource3, writer);
    }
    // The property names keep their spelling as declared. The field numbers here (15 to 18) are
    // what tie them to the reader.
    int productionGold = data.ProdutionGold;
    if (productionGold != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(productionGold, writer);
    }
    int productionElixir = data.ProdutionElixir;
    if (productionElixir != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(productionElixir, writer);
    }
    int productionRes2 = data.ProdutionRes2;
    if (productionRes2 != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(productionRes2, writer);
    }
    int productionRes3 = data.ProdutionRes3;
    if (productionRes3 != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(productionRes3, writer);
    }
    int maxGold = data.MaxGold;
    if (maxGold != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxGold, writer);
    }
    int maxElixir = data.MaxElixir;
    if (maxElixir != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxElixir, writer);
    }
    int maxRes2 = data.MaxRes2;
    if (maxRes2 != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxRes2, writer);
    }
    int maxRes3 = data.MaxRes3;
    if (maxRes3 != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxRes3, writer);
    }
    int maxQueueSlots = data.MaxQueueSlots;
    if (maxQueueSlots != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxQueueSlots, writer);
    }
    int storageCapacity = data.StorageCapacity;
    if (storageCapacity != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(storageCapacity, writer);
    }
    // Fields 25 and 26 use the same int rule as the resource fields: omitted when zero, varint
    // otherwise.
    int bunkerWaveCount = data.Bunker_WaveCount;
    if (bunkerWaveCount != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(bunkerWaveCount, writer);
    }
    int bunkerWaveTimer = data.Bunker_WaveTimer;
    if (bunkerWaveTimer != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(bunkerWaveTimer, writer);
    }
    float maxMana = data.MaxMana;
    if (maxMana != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(maxMana, writer);
    }
    float minMana = data.MinMana;
    if (minMana != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(minMana, writer);
    }
    float manaPerSecond = data.ManaPerSecond;
    if (manaPerSecond != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(manaPerSecond, writer);
    }
    float manaStartValue = data.ManaStartValue;
    if (manaStartValue != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(manaStartValue, writer);
    }
    string descriptionId = data.DescriptionId;
    if (descriptionId != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, writer);
      global::ProtoBuf.ProtoWriter.WriteString(descriptionId, writer);
    }
    // The asset path is written as a length-delimited nested message. Field 32 gives a two-byte
    // header, since (32 << 3) | 2 = 258 needs two varint bytes.
    global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = data.Icon3DPrefabPath;
    if (!ReferenceEquals(iconPath, null)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.String, writer);
      // StartSubItem and EndSubItem must pair around the nested write so that the length prefix
      // matches the bytes the AssetPath overload writes. Leaving one out would corrupt every field
      // after it.
      global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(iconPath, writer);
      PhoenixLibSerializer.Write(iconPath, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
  }
  /// <summary>
  /// Builds or fills a BuildingData from the stream. Fields may arrive in any order, and a field
  /// that repeats overwrites the earlier value. An existing instance passed in is updated in place,
  /// and fields absent from the stream keep their current values.
  /// </summary>
  private static global::Phoenix.BuildingData Read(global::Phoenix.BuildingData data, global::ProtoBuf.ProtoReader reader) {
    int field;
    // ReadFieldHeader returns zero or less at the end of the current message or sub-item, which
    // ends the loop.
    while ((field = reader.ReadFieldHeader()) > 0) {
      // The object is created only when the first field arrives. NoteObject registers it with the
      // reader so the library can track it as the instance being built.
      if (data == null) {
        data = new global::Phoenix.BuildingData();
        global::ProtoBuf.ProtoReader.NoteObject(data, reader);
      }
      string text;
      // The case numbers mirror the field numbers in Write. A number written there but missing
      // here would fall through to SkipField and be silently dropped.
      switch (field) {
        case 1:
          data.SizeX = reader.ReadInt32();
          break;
        case 2:
          data.SizeY = reader.ReadInt32();
          break;
        case 3:
          // A bool field overwrites the property only when present. Defaults for absent fields
          // come from the instance, not from this method.
          data.ApplyScreenShakeOnDestroy = reader.ReadBoolean();
          break;
        case 4:
          data.CollisionWeight = reader.ReadSingle();
          break;
        case 5:
          data.RotatePrefab = reader.ReadBoolean();
          break;
        case 6:
          data.IntegrateWithTerrain = reader.ReadBoolean();
          break;
        case 7:
          data.UnitSlot = reader.ReadBoolean();
          break;
        case 8:
          int actionValue = reader.ReadInt32();
          // The same set of values as the writer is accepted: 0 and the single bits 1 through 128.
          // Any other number, including a flag combination, throws instead of storing an undefined
          // enum value.
          switch (actionValue) {
            case 0:
            case 1:
            case 2:
            case 4:
            case 8:
            case 16:
            case 32:
            case 64:
            case 128:
              data.DefaultAction = (global::Phoenix.PlayerMapBuilding.BuildingAction)actionValue;
              break;
            default:
              reader.ThrowEnumException(typeof(global::Phoenix.PlayerMapBuilding.BuildingAction), actionValue);
              break;
          }
          break;
        case 9:
          text = reader.ReadString();
          // A null result does not clear the property, so an existing ActionHelper survives. A
          // present empty string does replace it.
          if (text != null) {
            data.ActionHelper = text;
          }
          break;
        case 10:
          data.ActionHelperYPos = reader.ReadInt32();
          break;
        case 11:
          data.Gold = reader.ReadInt32();
          break;
        case 12:
          data.Elixir = reader.ReadInt32();
          break;
        case 13:
          data.Resource2 = reader.ReadInt32();
          break;
        case 14:
          data.Resource3 = reader.ReadInt32();
          break;
        case 15:
          data.ProdutionGold = reader.ReadInt32();
          break;
        case 16:
          data.ProdutionElixir = reader.ReadInt32();
          break;
        case 17:
          data.ProdutionRes2 = reader.ReadInt32();
          break;
        case 18:
          data.ProdutionRes3 = reader.ReadInt32();
          break;
        case 19:
          data.MaxGold = reader.ReadInt32();
          break;
        case 20:
          data.MaxElixir = reader.ReadInt32();
          break;
        case 21:
          data.MaxRes2 = reader.ReadInt32();
          break;
        case 22:
          data.MaxRes3 = reader.ReadInt32();
          break;
        case 23:
          data.MaxQueueSlots = reader.ReadInt32();
          break;
        case 24:
          data.StorageCapacity = reader.ReadInt32();
          break;
        case 25:
          data.Bunker_WaveCount = reader.ReadInt32();
          break;
        case 26:
          data.Bunker_WaveTimer = reader.ReadInt32();
          break;
        case 27:
          data.MaxMana = reader.ReadSingle();
          break;
        case 28:
          data.MinMana = reader.ReadSingle();
          break;
        case 29:
          data.ManaPerSecond = reader.ReadSingle();
          break;
        case 30:
          data.ManaStartValue = reader.ReadSingle();
          break;
        case 31:
          // The text local is shared with case 9, and the same rule applies: only a non-null
          // result replaces the property.
          text = reader.ReadString();
          if (text != null) {
            data.DescriptionId = text;
          }
          break;
        case 32:
          // The current path is passed into the nested Read, so the sub-message can merge into an
          // existing AssetPath instead of always building a new one.
          global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = data.Icon3DPrefabPath;
          // The sub-item token bounds the nested read to the length-prefixed bytes. EndSubItem
          // then checks that the nested reader consumed exactly those bytes before the outer loop
          // continues.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          iconPath = PhoenixLibSerializer.Read(iconPath, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // A null result from the nested read leaves the existing Icon3DPrefabPath unchanged.
          if (!ReferenceEquals(iconPath, null)) {
            data.Icon3DPrefabPath = iconPath;
          }
          break;
        default:
          // Unknown field numbers are skipped according to their wire type, so a stream with extra
          // fields still reads.
          reader.SkipField();
          break;
      }
    }
    // An empty stream or message never enters the loop body. This step still yields a fresh,
    // registered BuildingData, so the method never returns null.
    if (data == null) {
      data = new global::Phoenix.BuildingData();
      global::ProtoBuf.ProtoReader.NoteObject(data, reader);
    }
    return data;
  }
  /// <summary>
  /// Serializes a UnitData as protobuf fields 1 to 15, using the same rule of skipping defaults as
  /// the BuildingData writer. Floats go out as Fixed32, while ints and enums go out as varints.
  /// </summary>
  private static void Write(global::Phoenix.UnitData data, global::ProtoBuf.ProtoWriter writer) {
    // As with BuildingData, only the exact type is accepted and a derived instance throws.
    if (data.GetType() != typeof(global::Phoenix.UnitData)) {
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.UnitData), data.GetType());
    }
    float attackerStartCooldown = data.AttackerStartCooldown;
    if (attackerStartCooldown != 0) {
      // Field 1 gets header (1 << 3) | 5 = 13, followed by the four little-endian bytes of the
      // float.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(attackerStartCooldown, writer);
    }
    float attackerNextCooldown = data.AttackerNextCooldown;
    if (attackerNextCooldown != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(attackerNextCooldown, writer);
    }
    float bunkerStartCooldown = data.BunkerStartCooldown;
    if (bunkerStartCooldown != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(bunkerStartCooldown, writer);
    }
    float bunkerNextCooldown = data.BunkerNextCooldown;
    if (bunkerNextCooldown != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(bunkerNextCooldown, writer);
    }
    int storageCost = data.StorageCost;
    if (storageCost != 0) {
      // Ints from here on use Variant. For example, StorageCost = 300 writes header 40 and then
      // varint bytes 0xAC 0x02.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(storageCost, writer);
    }
    int squadSize = data.SquadSize;
    if (squadSize != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(squadSize, writer);
    }
    float switchTroopsTime = data.SwitchTroopsTime;
    if (switchTroopsTime != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(switchTroopsTime, writer);
    }
    int recruitTime = data.RecruitTime;
    if (recruitTime != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(recruitTime, writer);
    }
    int recruitmentPrice = data.RecruitmentPrice;
    if (recruitmentPrice != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(recruitmentPrice, writer);
    }
    float collisionWeightModifier = data.CollisionWeightModifier;
    if (collisionWeightModifier != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, writer);
      global::ProtoBuf.ProtoWriter.WriteSingle(collisionWeightModifier, writer);
    }
    global::Phoenix.CollisionMasks weightCollisionMask = data.WeightCollisionMask;
    // The mask is written as its raw int with no check of the value. Unlike field 8 of
    // BuildingData, any combination of flags passes through.
    if (weightCollisionMask != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32((int)weightCollisionMask, writer);
    }
    global::Phoenix.CollisionMasks weightModifierCollisionMask = data.WeightModifierCollisionMask;
    if (weightModifierCollisionMask != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32((int)weightModifierCollisionMask, writer);
    }
    global::Phoenix.UnitUpgradeProperty upgradeProperty = data.UpgradeProperty;
    // The upgrade property is likewise cast to int and written without checking it against a set
    // of allowed values.
    if (upgradeProperty != 0) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32((int)upgradeProperty, writer);
    }
    global::DalviVan.AssetPath<global::UnityEngine.GameObject> showcaseIcon = data.ShowcaseIcon;
    // One token variable serves both nested paths. That works because each StartSubItem is closed
    // by its own EndSubItem before the next one opens.
    global::ProtoBuf.SubItemToken token;
    if (!ReferenceEquals(showcaseIcon, null)) {
      // A null ShowcaseIcon is omitted. Otherwise it becomes a length-delimited sub-message that
      // the AssetPath Write overload fills.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
      token = global::ProtoBuf.ProtoWriter.StartSubItem(showcaseIcon, writer);
      PhoenixLibSerializer.Write(showcaseIcon, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = data.Icon3DPrefabPath;
    if (!ReferenceEquals(iconPath, null)) {
      // This is field 15 here, although the same property is field 32 in BuildingData. Each type
      // keeps its own numbering, so the two messages are not interchangeable.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
      token = global::ProtoBuf.ProtoWriter.StartSubItem(iconPath, writer);
      PhoenixLibSerializer.Write(iconPath, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
  }
}
