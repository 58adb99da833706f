/*
 * Serializes and deserializes a set of configuration types, key/value pairs and enums with
 * protobuf-net's low-level ProtoWriter and ProtoReader, using one static Write and Read overload
 * per type. Objects and pairs are written as numbered fields: field 1 holds the key or bundle
 * name, and field 2 holds the value or path. Readers loop over field headers until none remain,
 * skipping field numbers they do not know. Enum writers emit field header 1 followed by a varint.
 * Some enums map each listed member to a fixed wire number and reject anything else, while others
 * are cast straight to and from int. Readers that build reference types create the instance
 * lazily, register it with the reader through NoteObject, and never return null.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;
using global::ProtoBuf.Meta;

public sealed partial class PhoenixLibSerializer : TypeModel {
	/// <summary>
	/// Writes no fields at all, so a Config becomes an empty message. The only work is an exact
	/// runtime type check: an instance of any subclass is sent to ThrowUnexpectedSubtype instead of
	/// being written.
	/// </summary>
	private static void Write(Phoenix.Config value, ProtoWriter writer) {
		if ((object)value.GetType() != (object)typeof(Phoenix.Config)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.Config), value.GetType());
		}
	}
	/// <summary>
	/// Every incoming field is skipped, so the result carries only what the constructor or the
	/// passed-in instance already holds. A non-null value passed in is returned as it is, and
	/// nothing from the stream is applied to it.
	/// </summary>
	private static Phoenix.Config Read(Phoenix.Config value, ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			// The instance is created on the first field header seen, before that field is
			// skipped, so it exists and is registered with the reader before the stream is
			// consumed further.
			if ((object)value == null) {
				Phoenix.Config created = new Phoenix.Config();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			reader.SkipField();
		}
		// Covers a stream with no fields: an empty message still yields a fresh, registered
		// instance rather than null.
		if ((object)value == null) {
			Phoenix.Config created = new Phoenix.Config();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
	/// <summary>
	/// The key goes in field 1 only when it is non-null. The value always goes in field 2, even
	/// when it is false. For example, ("a", false) writes field 1 "a" and then field 2 with varint
	/// 0, while (null, true) writes only field 2.
	/// </summary>
	private static void Write(KeyValuePair<string, bool> value, ProtoWriter writer) {
		string key = value.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		bool item = value.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(item, writer);
	}
	/// <summary>
	/// Starts from the passed-in pair's key and value, so any field missing from the stream keeps
	/// its incoming value. The pair is rebuilt at the end because KeyValuePair cannot be changed in
	/// place. For example, a stream holding only field 2 = true, applied to ("x", false), returns
	/// ("x", true).
	/// </summary>
	private static KeyValuePair<string, bool> Read(KeyValuePair<string, bool> value, ProtoReader reader) {
		string key = value.Key;
		bool item = value.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				string text = reader.ReadString();
				// A null from ReadString leaves the previous key in place rather than clearing it.
				if (text != null) {
					key = text;
				}
				break;
			case 2:
				item = reader.ReadBoolean();
				break;
			// Field numbers other than 1 and 2 are skipped rather than rejected, so extra fields
			// in the stream do not stop the pair from being read.
			default:
				reader.SkipField();
				break;
			}
		}
		value = new KeyValuePair<string, bool>(key, item);
		return value;
	}
	/// <summary>
	/// Same layout as the bool pair, with the int value written as a plain varint in field 2.
	/// WriteInt32 does not zigzag-encode, so a negative value such as -1 takes ten bytes on the
	/// wire.
	/// </summary>
	private static void Write(KeyValuePair<string, int> value, ProtoWriter writer) {
		string key = value.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		int item = value.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(item, writer);
	}
	/// <summary>
	/// Mirrors the int writer. Absent fields keep the incoming pair's key and value, and unknown
	/// field numbers are skipped.
	/// </summary>
	private static KeyValuePair<string, int> Read(KeyValuePair<string, int> value, ProtoReader reader) {
		string key = value.Key;
		int item = value.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				string text = reader.ReadString();
				if (text != null) {
					key = text;
				}
				break;
			case 2:
				item = reader.ReadInt32();
				break;
			default:
				reader.SkipField();
				break;
			}
		}
		value = new KeyValuePair<string, int>(key, item);
		return value;
	}
	/// <summary>
	/// The float value goes in field 2 with the Fixed32 wire type, so it always takes four bytes
	/// whatever its magnitude. Both 0f and 1.5f cost the same.
	/// </summary>
	private static void Write(KeyValuePair<string, float> value, ProtoWriter writer) {
		string key = value.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		float item = value.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
		ProtoWriter.WriteSingle(item, writer);
	}
	/// <summary>
	/// Reads field 2 as a fixed 32-bit float, matching the wire type the writer uses. Any other
	/// encoding under field 2 would not match the writer's output.
	/// </summary>
	private static KeyValuePair<string, float> Read(KeyValuePair<string, float> value, ProtoReader reader) {
		string key = value.Key;
		float item = value.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				string text = reader.ReadString();
				if (text != null) {
					key = text;
				}
				break;
			case 2:
				item = reader.ReadSingle();
				break;
			default:
				reader.SkipField();
				break;
			}
		}
		value = new KeyValuePair<string, float>(key, item);
		return value;
	}
	/// <summary>
	/// The int key is written unconditionally because an int cannot be null. A key of 0 is
	/// therefore still emitted as field 1 with varint 0.
	/// </summary>
	private static void Write(KeyValuePair<int, float> value, ProtoWriter writer) {
		int key = value.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(key, writer);
		float item = value.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
		ProtoWriter.WriteSingle(item, writer);
	}
	/// <summary>
	/// Both key and value default to the incoming pair. The result is always a new pair, built once
	/// the field loop has ended.
	/// </summary>
	private static KeyValuePair<int, float> Read(KeyValuePair<int, float> value, ProtoReader reader) {
		int key = value.Key;
		float item = value.Value;
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1:
				key = reader.ReadInt32();
				break;
			case 2:
				item = reader.ReadSingle();
				break;
			default:
				reader.SkipField();
				break;
			}
		}
		value = new KeyValuePair<int, float>(key, item);
		return value;
	}
	/// <summary>
	/// Rejects subclasses by exact type comparison before writing anything. Bundle name and path
	/// are each written only when non-null, so an instance with both properties null produces an
	/// empty message.
	/// </summary>
	private static void Write(DalviVan.AssetPath<UnityEngine.GameObject> value, ProtoWriter writer) {
		if ((object)value.GetType() != (object)typeof(DalviVan.AssetPath<UnityEngine.GameObject>)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.AssetPath<UnityEngine.GameObject>), value.GetType());
		}
		string bundleName = value.____BundleNameProtoWrapper;
		if (bundleName != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(bundleName, writer);
		}
		string path = value.____PathProtoWrapper;
		if (path != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(path, writer);
		}
	}
	/// <summary>
	/// A passed-in instance is updated in place and returned. When the passed-in value is null,
	/// each branch creates and registers the instance before reading its field, so the first header
	/// of any number triggers creation.
	/// </summary>
	private static DalviVan.AssetPath<UnityEngine.GameObject> Read(DalviVan.AssetPath<UnityEngine.GameObject> value, ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			string text;
			switch (field) {
			case 1:
				if ((object)value == null) {
					DalviVan.AssetPath<UnityEngine.GameObject> created = new DalviVan.AssetPath<UnityEngine.GameObject>();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				text = reader.ReadString();
				// A null string from the reader leaves the current property untouched.
				if (text != null) {
					value.____BundleNameProtoWrapper = text;
				}
				break;
			case 2:
				if ((object)value == null) {
					DalviVan.AssetPath<UnityEngine.GameObject> created = new DalviVan.AssetPath<UnityEngine.GameObject>();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				text = reader.ReadString();
				if (text != null) {
					value.____PathProtoWrapper = text;
				}
				break;
			default:
				if ((object)value == null) {
					DalviVan.AssetPath<UnityEngine.GameObject> created = new DalviVan.AssetPath<UnityEngine.GameObject>();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		// With no fields in the stream, a new instance is still created and registered, so callers
		// never receive null.
		if ((object)value == null) {
			DalviVan.AssetPath<UnityEngine.GameObject> created = new DalviVan.AssetPath<UnityEngine.GameObject>();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
	/// <summary>
	/// Each listed member maps to a wire number from 1 to 21 in the order shown; for example,
	/// DonateRuneDust is written as 5. No member maps to 0. The field header is written before the
	/// switch, so it is already out when an unlisted value reaches the exception path.
	/// </summary>
	private static void Write(Phoenix.GuildTaskType value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.GuildTaskType.Badges:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case Phoenix.GuildTaskType.DonateGold:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case Phoenix.GuildTaskType.DonateElixir:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case Phoenix.GuildTaskType.PvP3StarFights:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case Phoenix.GuildTaskType.DonateRuneDust:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case Phoenix.GuildTaskType.CollectRuneDust:
			ProtoWriter.WriteInt32(6, writer);
			break;
		case Phoenix.GuildTaskType.UseRuneDustToEnhance:
			ProtoWriter.WriteInt32(7, writer);
			break;
		case Phoenix.GuildTaskType.ReachGuildChestLevel3:
			ProtoWriter.WriteInt32(8, writer);
			break;
		case Phoenix.GuildTaskType.ReachGuildChestLevel4:
			ProtoWriter.WriteInt32(9, writer);
			break;
		case Phoenix.GuildTaskType.ReachGuildChestLevel5:
			ProtoWriter.WriteInt32(10, writer);
			break;
		case Phoenix.GuildTaskType.OpenTimeChest:
			ProtoWriter.WriteInt32(11, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Gunner:
			ProtoWriter.WriteInt32(12, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Warrior:
			ProtoWriter.WriteInt32(13, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Healer:
			ProtoWriter.WriteInt32(14, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Bat:
			ProtoWriter.WriteInt32(15, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Dragon:
			ProtoWriter.WriteInt32(16, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Boar:
			ProtoWriter.WriteInt32(17, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Catapult:
			ProtoWriter.WriteInt32(18, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Walker:
			ProtoWriter.WriteInt32(19, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Tank:
			ProtoWriter.WriteInt32(20, writer);
			break;
		case Phoenix.GuildTaskType.UseUnit_Shaman:
			ProtoWriter.WriteInt32(21, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// The incoming value is ignored. The varint is read directly with no header read, so the
	/// reader must already be positioned past field header 1. Wire number 0 is not listed and goes
	/// to ThrowEnumException rather than mapping to the default member.
	/// </summary>
	private static Phoenix.GuildTaskType Read(Phoenix.GuildTaskType value, ProtoReader reader) {
		Phoenix.GuildTaskType result = default(Phoenix.GuildTaskType);
		int number = reader.ReadInt32();
		switch (number) {
		case 1:
			result = Phoenix.GuildTaskType.Badges;
			break;
		case 2:
			result = Phoenix.GuildTaskType.DonateGold;
			break;
		case 3:
			result = Phoenix.GuildTaskType.DonateElixir;
			break;
		case 4:
			result = Phoenix.GuildTaskType.PvP3StarFights;
			break;
		case 5:
			result = Phoenix.GuildTaskType.DonateRuneDust;
			break;
		case 6:
			result = Phoenix.GuildTaskType.CollectRuneDust;
			break;
		case 7:
			result = Phoenix.GuildTaskType.UseRuneDustToEnhance;
			break;
		case 8:
			result = Phoenix.GuildTaskType.ReachGuildChestLevel3;
			break;
		case 9:
			result = Phoenix.GuildTaskType.ReachGuildChestLevel4;
			break;
		case 10:
			result = Phoenix.GuildTaskType.ReachGuildChestLevel5;
			break;
		case 11:
			result = Phoenix.GuildTaskType.OpenTimeChest;
			break;
		case 12:
			result = Phoenix.GuildTaskType.UseUnit_Gunner;
			break;
		case 13:
			result = Phoenix.GuildTaskType.UseUnit_Warrior;
			break;
		case 14:
			result = Phoenix.GuildTaskType.UseUnit_Healer;
			break;
		case 15:
			result = Phoenix.GuildTaskType.UseUnit_Bat;
			break;
		case 16:
			result = Phoenix.GuildTaskType.UseUnit_Dragon;
			break;
		case 17:
			result = Phoenix.GuildTaskType.UseUnit_Boar;
			break;
		case 18:
			result = Phoenix.GuildTaskType.UseUnit_Catapult;
			break;
		case 19:
			result = Phoenix.GuildTaskType.UseUnit_Walker;
			break;
		case 20:
			result = Phoenix.GuildTaskType.UseUnit_Tank;
			break;
		case 21:
			result = Phoenix.GuildTaskType.UseUnit_Shaman;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.GuildTaskType), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Gems is the only member that can be written, as 0. Any other value throws.
	/// </summary>
	private static void Write(Phoenix.InAppReward value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.InAppReward.Gems:
			ProtoWriter.WriteInt32(0, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Only wire number 0 is accepted. Any other number, such as 1, goes to ThrowEnumException.
	/// </summary>
	private static Phoenix.InAppReward Read(Phoenix.InAppReward value, ProtoReader reader) {
		Phoenix.InAppReward result = default(Phoenix.InAppReward);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.InAppReward.Gems;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.InAppReward), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Uses the same exact-type check and the same field numbers as the GameObject asset path
	/// writer, so both variants have an identical wire layout.
	/// </summary>
	private static void Write(DalviVan.AssetPath<UnityEngine.TextAsset> value, ProtoWriter writer) {
		if ((object)value.GetType() != (object)typeof(DalviVan.AssetPath<UnityEngine.TextAsset>)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.AssetPath<UnityEngine.TextAsset>), value.GetType());
		}
		string bundleName = value.____BundleNameProtoWrapper;
		if (bundleName != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(bundleName, writer);
		}
		string path = value.____PathProtoWrapper;
		if (path != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(path, writer);
		}
	}
	/// <summary>
	/// Same lazy create-then-register pattern as the GameObject variant. An empty stream still
	/// returns a new instance.
	/// </summary>
	private static DalviVan.AssetPath<UnityEngine.TextAsset> Read(DalviVan.AssetPath<UnityEngine.TextAsset> value, ProtoReader reader) {
		int field;
		while ((field = reader.ReadFieldHeader()) > 0) {
			string text;
			switch (field) {
			case 1:
				if ((object)value == null) {
					DalviVan.AssetPath<UnityEngine.TextAsset> created = new DalviVan.AssetPath<UnityEngine.TextAsset>();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				text = reader.ReadString();
				if (text != null) {
					value.____BundleNameProtoWrapper = text;
				}
				break;
			case 2:
				if ((object)value == null) {
					DalviVan.AssetPath<UnityEngine.TextAsset> created = new DalviVan.AssetPath<UnityEngine.TextAsset>();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				text = reader.ReadString();
				if (text != null) {
					value.____PathProtoWrapper = text;
				}
				break;
			default:
				if ((object)value == null) {
					DalviVan.AssetPath<UnityEngine.TextAsset> created = new DalviVan.AssetPath<UnityEngine.TextAsset>();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
				break;
			}
		}
		if ((object)value == null) {
			DalviVan.AssetPath<UnityEngine.TextAsset> created = new DalviVan.AssetPath<UnityEngine.TextAsset>();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
	/// <summary>
	/// Pernament maps to 0 and Temporary to 1. Any other value of the enum goes to
	/// ThrowEnumException.
	/// </summary>
	private static void Write(Phoenix.BuffType value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.BuffType.Pernament:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case Phoenix.BuffType.Temporary:
			ProtoWriter.WriteInt32(1, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Accepts only 0 and 1. The incoming value plays no part in the result.
	/// </summary>
	private static Phoenix.BuffType Read(Phoenix.BuffType value, ProtoReader reader) {
		Phoenix.BuffType result = default(Phoenix.BuffType);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.BuffType.Pernament;
			break;
		case 1:
			result = Phoenix.BuffType.Temporary;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.BuffType), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// CurrentState maps to 0 and OriginalState to 1. Anything else is rejected.
	/// </summary>
	private static void Write(Phoenix.BuffAffectedStateType value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.BuffAffectedStateType.CurrentState:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case Phoenix.BuffAffectedStateType.OriginalState:
			ProtoWriter.WriteInt32(1, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Reads the bare varint, with no header, and maps 0 and 1 back. Other numbers go to
	/// ThrowEnumException.
	/// </summary>
	private static Phoenix.BuffAffectedStateType Read(Phoenix.BuffAffectedStateType value, ProtoReader reader) {
		Phoenix.BuffAffectedStateType result = default(Phoenix.BuffAffectedStateType);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.BuffAffectedStateType.CurrentState;
			break;
		case 1:
			result = Phoenix.BuffAffectedStateType.OriginalState;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.BuffAffectedStateType), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Attachment maps to 0 and Aura to 1. Unlisted values are rejected after the header has been
	/// written.
	/// </summary>
	private static void Write(Phoenix.BuffData.AttachmentPoint value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.BuffData.AttachmentPoint.Attachment:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case Phoenix.BuffData.AttachmentPoint.Aura:
			ProtoWriter.WriteInt32(1, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Only 0 and 1 are accepted. Any other number goes to ThrowEnumException.
	/// </summary>
	private static Phoenix.BuffData.AttachmentPoint Read(Phoenix.BuffData.AttachmentPoint value, ProtoReader reader) {
		Phoenix.BuffData.AttachmentPoint result = default(Phoenix.BuffData.AttachmentPoint);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.BuffData.AttachmentPoint.Attachment;
			break;
		case 1:
			result = Phoenix.BuffData.AttachmentPoint.Aura;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.BuffData.AttachmentPoint), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Single maps to 0 and Multiple to 1.
	/// </summary>
	private static void Write(Phoenix.ShoppingMode value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.ShoppingMode.Single:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case Phoenix.ShoppingMode.Multiple:
			ProtoWriter.WriteInt32(1, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Reverses the mapping above. A number such as 2 is rejected.
	/// </summary>
	private static Phoenix.ShoppingMode Read(Phoenix.ShoppingMode value, ProtoReader reader) {
		Phoenix.ShoppingMode result = default(Phoenix.ShoppingMode);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.ShoppingMode.Single;
			break;
		case 1:
			result = Phoenix.ShoppingMode.Multiple;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.ShoppingMode), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Casts straight to int with no member check, so any bit combination is written as it stands;
	/// for example, a value of 5 goes out as varint 5.
	/// </summary>
	private static void Write(Phoenix.BuildingEntityData.EditFlags value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}
	/// <summary>
	/// Casts any int back without validation. An unknown number gives an unnamed enum value instead
	/// of an exception.
	/// </summary>
	private static Phoenix.BuildingEntityData.EditFlags Read(Phoenix.BuildingEntityData.EditFlags value, ProtoReader reader) {
		return (Phoenix.BuildingEntityData.EditFlags)reader.ReadInt32();
	}
	/// <summary>
	/// Written as a raw int cast, like the other unchecked enums here.
	/// </summary>
	private static void Write(Phoenix.BuildingEntityData.StatsToDisplay value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}
	/// <summary>
	/// No validation is done: whatever int is on the wire becomes the enum value.
	/// </summary>
	private static Phoenix.BuildingEntityData.StatsToDisplay Read(Phoenix.BuildingEntityData.StatsToDisplay value, ProtoReader reader) {
		return (Phoenix.BuildingEntityData.StatsToDisplay)reader.ReadInt32();
	}
	/// <summary>
	/// None through Summons map to 0 through 4 in the order shown. Anything else is rejected.
	/// </summary>
	private static void Write(Phoenix.UnitEntityData.UnitType value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.UnitEntityData.UnitType.None:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case Phoenix.UnitEntityData.UnitType.Infantry:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case Phoenix.UnitEntityData.UnitType.Mounted:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case Phoenix.UnitEntityData.UnitType.Machines:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case Phoenix.UnitEntityData.UnitType.Summons:
			ProtoWriter.WriteInt32(4, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Accepts 0 through 4 only. For example, 3 returns Machines and 5 goes to ThrowEnumException.
	/// </summary>
	private static Phoenix.UnitEntityData.UnitType Read(Phoenix.UnitEntityData.UnitType value, ProtoReader reader) {
		Phoenix.UnitEntityData.UnitType result = default(Phoenix.UnitEntityData.UnitType);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.UnitEntityData.UnitType.None;
			break;
		case 1:
			result = Phoenix.UnitEntityData.UnitType.Infantry;
			break;
		case 2:
			result = Phoenix.UnitEntityData.UnitType.Mounted;
			break;
		case 3:
			result = Phoenix.UnitEntityData.UnitType.Machines;
			break;
		case 4:
			result = Phoenix.UnitEntityData.UnitType.Summons;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.UnitEntityData.UnitType), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Written as a raw int, so combined values pass through unchanged.
	/// </summary>
	private static void Write(Phoenix.BuildingEntityData.AvailableOnPlatforms value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}
	/// <summary>
	/// Casts back without a check, so unknown numbers survive as unnamed values.
	/// </summary>
	private static Phoenix.BuildingEntityData.AvailableOnPlatforms Read(Phoenix.BuildingEntityData.AvailableOnPlatforms value, ProtoReader reader) {
		return (Phoenix.BuildingEntityData.AvailableOnPlatforms)reader.ReadInt32();
	}
	/// <summary>
	/// Raw int cast, so any combination of bits round-trips.
	/// </summary>
	private static void Write(Phoenix.CollisionFlags value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}
	/// <summary>
	/// No validation is done on read.
	/// </summary>
	private static Phoenix.CollisionFlags Read(Phoenix.CollisionFlags value, ProtoReader reader) {
		return (Phoenix.CollisionFlags)reader.ReadInt32();
	}
	/// <summary>
	/// Raw int cast, like CollisionFlags.
	/// </summary>
	private static void Write(Phoenix.CollisionMasks value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}
	/// <summary>
	/// Any int from the stream is accepted as a CollisionMasks value.
	/// </summary>
	private static Phoenix.CollisionMasks Read(Phoenix.CollisionMasks value, ProtoReader reader) {
		return (Phoenix.CollisionMasks)reader.ReadInt32();
	}
	/// <summary>
	/// The wire numbers are 0 followed by powers of two up to 128, but only the single listed
	/// members are accepted. A combined value such as 3 or 6 matches no case and goes to
	/// ThrowEnumException instead of being written as its bits.
	/// </summary>
	private static void Write(Phoenix.PlayerMapBuilding.BuildingAction value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value) {
		case Phoenix.PlayerMapBuilding.BuildingAction.NONE:
			ProtoWriter.WriteInt32(0, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.PRODUCTION:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_TROOP:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.REFUEL:
			ProtoWriter.WriteInt32(8, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.SWITCHING:
			ProtoWriter.WriteInt32(16, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_SPELL:
			ProtoWriter.WriteInt32(32, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.BUILDING:
			ProtoWriter.WriteInt32(64, writer);
			break;
		case Phoenix.PlayerMapBuilding.BuildingAction.REMOVING:
			ProtoWriter.WriteInt32(128, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}
	/// <summary>
	/// Mirrors the writer's table. Numbers that are not one of the nine listed, such as 3 or 256,
	/// go to ThrowEnumException.
	/// </summary>
	private static Phoenix.PlayerMapBuilding.BuildingAction Read(Phoenix.PlayerMapBuilding.BuildingAction value, ProtoReader reader) {
		Phoenix.PlayerMapBuilding.BuildingAction result = default(Phoenix.PlayerMapBuilding.BuildingAction);
		int number = reader.ReadInt32();
		switch (number) {
		case 0:
			result = Phoenix.PlayerMapBuilding.BuildingAction.NONE;
			break;
		case 1:
			result = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE;
			break;
		case 2:
			result = Phoenix.PlayerMapBuilding.BuildingAction.PRODUCTION;
			break;
		case 4:
			result = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_TROOP;
			break;
		case 8:
			result = Phoenix.PlayerMapBuilding.BuildingAction.REFUEL;
			break;
		case 16:
			result = Phoenix.PlayerMapBuilding.BuildingAction.SWITCHING;
			break;
		case 32:
			result = Phoenix.PlayerMapBuilding.BuildingAction.UPGRADE_SPELL;
			break;
		case 64:
			result = Phoenix.PlayerMapBuilding.BuildingAction.BUILDING;
			break;
		case 128:
			result = Phoenix.PlayerMapBuilding.BuildingAction.REMOVING;
			break;
		default:
			reader.ThrowEnumException(typeof(Phoenix.PlayerMapBuilding.BuildingAction), number);
			break;
		}
		return result;
	}
	/// <summary>
	/// Cast straight to int with no member check, so any value, including one outside the named
	/// members, is written as it stands.
	/// </summary>
	private static void Write(Phoenix.UnitUpgradeProperty value, ProtoWriter writer) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)value, writer);
	}
}
