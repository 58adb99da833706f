/*
 * Reads a protobuf-encoded UnitData message into a new or existing instance using a protobuf-net
 * ProtoReader. Read walks the field headers in a loop and switches on each field number. Each
 * known field sets one property, numeric values are read directly and the two asset-path fields
 * are read as nested sub-messages through another Read overload. The UnitData instance is created
 * lazily through CreateUnitData the first time it is needed, so a caller can pass null and still
 * get an object back.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Phoenix;

public sealed partial class @PhoenixLibSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds an empty UnitData and registers it with the reader through NoteObject before any
    /// field is set, so every lazily created instance in Read goes through the same path.
    /// </summary>
    private static global::Phoenix.UnitData CreateUnitData(global::ProtoBuf.ProtoReader source)
    {
        global::Phoenix.UnitData created = new global::Phoenix.UnitData();
        global::ProtoBuf.ProtoReader.NoteObject(created, source);
        return created;
    }

    /// <summary>
    /// Merges the fields in the stream into instance and returns it; when instance is passed in,
    /// fields missing from the stream keep their current values, and when it is null a fresh
    /// UnitData is created.
    /// </summary>
    private static  global::Phoenix.UnitData Read(global::Phoenix.UnitData instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; the field numbers matched below are the wire tags, so renumbering them would break
        // reading of data already written.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            {
                switch (num)
                {
                    case 1:
                        {
                            // This null check repeats in every case so that the object exists
                            // before its first property is assigned, whichever field arrives
                            // first.
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            // Fields 1 to 4, 7 and 10 are read with ReadSingle as floats, while 5,
                            // 6, 8 and 9 use ReadInt32.
                            float @AttackerStartCooldown = source.ReadSingle();
                            instance.AttackerStartCooldown = @AttackerStartCooldown;
                            break;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            float @AttackerNextCooldown = source.ReadSingle();
                            instance.AttackerNextCooldown = @AttackerNextCooldown;
                            break;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            float @BunkerStartCooldown = source.ReadSingle();
                            instance.BunkerStartCooldown = @BunkerStartCooldown;
                            break;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            float @BunkerNextCooldown = source.ReadSingle();
                            instance.BunkerNextCooldown = @BunkerNextCooldown;
                            break;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            int @StorageCost = source.ReadInt32();
                            instance.StorageCost = @StorageCost;
                            break;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            int @SquadSize = source.ReadInt32();
                            instance.SquadSize = @SquadSize;
                            break;
                        }
                    case 7:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            float @SwitchTroopsTime = source.ReadSingle();
                            instance.SwitchTroopsTime = @SwitchTroopsTime;
                            break;
                        }
                    case 8:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            int @RecruitTime = source.ReadInt32();
                            instance.RecruitTime = @RecruitTime;
                            break;
                        }
                    case 9:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            int @RecruitmentPrice = source.ReadInt32();
                            instance.RecruitmentPrice = @RecruitmentPrice;
                            break;
                        }
                    case 10:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            float @CollisionWeightModifier = source.ReadSingle();
                            instance.CollisionWeightModifier = @CollisionWeightModifier;
                            break;
                        }
                    case 11:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            // The int is cast straight to the CollisionMasks enum with no range
                            // check, so a number with no named member is stored as it is.
                            global::Phoenix.CollisionMasks @WeightCollisionMask = (global::Phoenix.CollisionMasks)source.ReadInt32();
                            instance.WeightCollisionMask = @WeightCollisionMask;
                            break;
                        }
                    case 12:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            global::Phoenix.CollisionMasks @WeightModifierCollisionMask = (global::Phoenix.CollisionMasks)source.ReadInt32();
                            instance.WeightModifierCollisionMask = @WeightModifierCollisionMask;
                            break;
                        }
                    case 13:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            // As with the collision masks, any integer from the stream becomes an
                            // UnitUpgradeProperty value without validation.
                            global::Phoenix.UnitUpgradeProperty @UpgradeProperty = (global::Phoenix.UnitUpgradeProperty)source.ReadInt32();
                            instance.UpgradeProperty = @UpgradeProperty;
                            break;
                        }
                    case 14:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            // The current ShowcaseIcon is passed to the nested Read so the
                            // sub-message can merge into the existing value instead of always
                            // replacing it.
                            global::DalviVan.AssetPath<UnityEngine.GameObject> currentShowcaseIcon = instance.ShowcaseIcon;
                            // StartSubItem limits the reader to the nested message's bytes, and
                            // the token it returns must be handed to EndSubItem after the nested
                            // Read finishes so reading resumes in the outer message.
                            var tmp52 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::DalviVan.AssetPath<UnityEngine.GameObject> @ShowcaseIcon = global::PhoenixLibSerializer.Read(currentShowcaseIcon, source); global::ProtoBuf.ProtoReader.EndSubItem(tmp52, source);
                            // A null result leaves the existing ShowcaseIcon untouched rather than
                            // clearing it.
                            if (@ShowcaseIcon != null)
                            {
                                instance.ShowcaseIcon = @ShowcaseIcon;
                            }
                            break;
                        }
                    case 15:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            // Field 15 follows the same sub-item pattern as field 14: it reads
                            // into the current Icon3DPrefabPath and keeps it if the nested Read
                            // returns null.
                            global::DalviVan.AssetPath<UnityEngine.GameObject> currentIcon3DPrefabPath = instance.Icon3DPrefabPath;
                            var tmp53 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::DalviVan.AssetPath<UnityEngine.GameObject> @Icon3DPrefabPath = global::PhoenixLibSerializer.Read(currentIcon3DPrefabPath, source); global::ProtoBuf.ProtoReader.EndSubItem(tmp53, source);
                            if (@Icon3DPrefabPath != null)
                            {
                                instance.Icon3DPrefabPath = @Icon3DPrefabPath;
                            }
                            break;
                        }
                    // Any field number from 16 upward, or an unknown one, is skipped with
                    // SkipField, so the rest of the message still parses; for example a stream
                    // holding field 6 = 12 and field 99 yields a UnitData with SquadSize 12 and
                    // field 99 discarded.
                    default:
                        {
                            if (instance == null)
                            {
                                instance = CreateUnitData(source);
                            }
                            source.SkipField();
                            break;
                        }
                }
            }
        }
        {
            // An empty message never enters the switch, so this check still creates an instance; a
            // null argument with no fields therefore returns a default UnitData, never null.
            if (instance == null)
            {
                instance = CreateUnitData(source);
            }
            return instance;
        }
    }

}
