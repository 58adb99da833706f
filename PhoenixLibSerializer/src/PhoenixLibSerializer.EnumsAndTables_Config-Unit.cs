/*
 * Serialization routines for a protobuf-net type model: they turn configuration enums, asset paths
 * and data-manager lists into wire data and back. Most enums are written as field 1, a varint,
 * using a fixed number per named member, and are read back through the same table; any other value
 * throws on either side. TerritoryOwnership, SpellStats and UpgradeProperty instead pass the raw
 * numeric value straight through, and UnitUpgradeProperty is read the same way. The message-like
 * types loop over field headers, create their object on first use, record it with NoteObject and
 * skip unknown fields. The data-manager lists store each element as a repeated field-1 sub-item
 * and hand each element to that element's own overload in this class.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Reads the varint and casts it to the enum without checking it, so any number is accepted.
	/// The gen0 argument is ignored because enums are values and there is nothing to merge into.
	/// </summary>
	private static Phoenix.UnitUpgradeProperty Read(Phoenix.UnitUpgradeProperty gen0, ProtoReader reader)
	{
		// An out-of-range number such as 99 does not throw here; it becomes an enum value that has
		// no named member.
		return (Phoenix.UnitUpgradeProperty)reader.ReadInt32();
	}
	/// <summary>
	/// The field header goes out before the value is checked, so when an unknown value throws, the
	/// header is already in the writer's output.
	/// </summary>
	private static void Write(Phoenix.SoloMapData.MissionType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Enum members are mapped by name to fixed wire numbers (SoloMap=0, SoloTask=1), not by their
		// numeric value. Reordering the C# enum therefore keeps old data readable, but a new
		// member must get a new number in both Write and Read, or writing it throws.
		if (gen0 == Phoenix.SoloMapData.MissionType.SoloMap)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.SoloMapData.MissionType.SoloTask)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Reverses the table used by Write: 0 gives SoloMap and 1 gives SoloTask. gen0 is only there
	/// to pick the overload and is never read.
	/// </summary>
	private static Phoenix.SoloMapData.MissionType Read(Phoenix.SoloMapData.MissionType gen0, ProtoReader reader)
	{
		Phoenix.SoloMapData.MissionType result = default(Phoenix.SoloMapData.MissionType);
		int num = reader.ReadInt32();
		// The checks are nested from the lowest number up. For example, reading 1 fails the test
		// against 0, matches the test against 1 and returns SoloTask.
		if (num != 0)
		{
			if (num == 1)
			{
				result = Phoenix.SoloMapData.MissionType.SoloTask;
			}
			else
			{
				// Any other number, for example 2 or -1, reaches this call, and
				// ProtoReader.ThrowEnumException throws, so return is never reached with the
				// default value.
				reader.ThrowEnumException(typeof(Phoenix.SoloMapData.MissionType), num);
			}
		}
		else
		{
			result = Phoenix.SoloMapData.MissionType.SoloMap;
		}
		return result;
	}
	/// <summary>
	/// This overload handles the top-level Phoenix.MissionType. The nested SoloMapData.MissionType
	/// has its own pair above, and the compiler picks between them by parameter type, so the two
	/// tables can differ without clashing.
	/// </summary>
	private static void Write(Phoenix.MissionType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers are Adventure=0, Economy=1, Magic=2, Units=3 and Defense=4. Read must map
		// them back the same way; for example, 3 read back gives Units.
		if (gen0 == Phoenix.MissionType.Adventure)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.MissionType.Economy)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.MissionType.Magic)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else if (gen0 == Phoenix.MissionType.Units)
		{
			ProtoWriter.WriteInt32(3, writer);
		}
		else if (gen0 == Phoenix.MissionType.Defense)
		{
			ProtoWriter.WriteInt32(4, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Maps the five wire numbers back through nested tests. For example, 2 fails the tests against
	/// 0 and 1, matches 2 and yields Magic.
	/// </summary>
	private static Phoenix.MissionType Read(Phoenix.MissionType gen0, ProtoReader reader)
	{
		Phoenix.MissionType result = default(Phoenix.MissionType);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num == 4)
						{
							result = Phoenix.MissionType.Defense;
						}
						else
						{
							// Numbers outside 0 to 4, such as 5, throw here instead of producing
							// an unnamed enum value.
							reader.ThrowEnumException(typeof(Phoenix.MissionType), num);
						}
					}
					else
					{
						result = Phoenix.MissionType.Units;
					}
				}
				else
				{
					result = Phoenix.MissionType.Magic;
				}
			}
			else
			{
				result = Phoenix.MissionType.Economy;
			}
		}
		else
		{
			result = Phoenix.MissionType.Adventure;
		}
		return result;
	}
	/// <summary>
	/// Spell types are stored as Attack=0, Defense=1 and Support=2, matched by member name. If a
	/// member's numeric value changes, the wire data does not; an unlisted member throws.
	/// </summary>
	private static void Write(Phoenix.SpellEntityData.SpellType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (gen0 == Phoenix.SpellEntityData.SpellType.Attack)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.SpellEntityData.SpellType.Defense)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.SpellEntityData.SpellType.Support)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Reverses the spell-type table: 0 gives Attack, 1 gives Defense, 2 gives Support, and
	/// anything else throws.
	/// </summary>
	private static Phoenix.SpellEntityData.SpellType Read(Phoenix.SpellEntityData.SpellType gen0, ProtoReader reader)
	{
		Phoenix.SpellEntityData.SpellType result = default(Phoenix.SpellEntityData.SpellType);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					result = Phoenix.SpellEntityData.SpellType.Support;
				}
				else
				{
					reader.ThrowEnumException(typeof(Phoenix.SpellEntityData.SpellType), num);
				}
			}
			else
			{
				result = Phoenix.SpellEntityData.SpellType.Defense;
			}
		}
		else
		{
			result = Phoenix.SpellEntityData.SpellType.Attack;
		}
		return result;
	}
	/// <summary>
	/// Unlike the table-based enums, this writes the enum's own numeric value. Changing the numbers
	/// in the enum definition therefore changes what stored data means, and no value is rejected.
	/// </summary>
	private static void Write(Phoenix.TerritoryOwnership gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The value is written as a 32-bit varint. A negative value would take the full ten-byte
		// varint form, but it is still accepted.
		ProtoWriter.WriteInt32((int)gen0, writer);
	}
	/// <summary>
	/// The direct cast matches Write, so whatever number was stored comes back unchanged, including
	/// numbers with no named member.
	/// </summary>
	private static Phoenix.TerritoryOwnership Read(Phoenix.TerritoryOwnership gen0, ProtoReader reader)
	{
		return (Phoenix.TerritoryOwnership)reader.ReadInt32();
	}
	/// <summary>
	/// Like TerritoryOwnership, this relies on the enum's numeric values being stable, because they
	/// are the wire values.
	/// </summary>
	private static void Write(Phoenix.SpellStats gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)gen0, writer);
	}
	/// <summary>
	/// Accepts any stored integer without checking it, mirroring the unchecked Write above.
	/// </summary>
	private static Phoenix.SpellStats Read(Phoenix.SpellStats gen0, ProtoReader reader)
	{
		return (Phoenix.SpellStats)reader.ReadInt32();
	}
	/// <summary>
	/// Also passes the raw numeric value through, with no per-member table.
	/// </summary>
	private static void Write(Phoenix.UpgradeProperty gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32((int)gen0, writer);
	}
	/// <summary>
	/// Returns whatever number was stored, cast back to the enum.
	/// </summary>
	private static Phoenix.UpgradeProperty Read(Phoenix.UpgradeProperty gen0, ProtoReader reader)
	{
		return (Phoenix.UpgradeProperty)reader.ReadInt32();
	}
	private static void Write(Phoenix.UnitEntityData.WeakStrongAgainstType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers run from None=0 through Towers=6, in the order listed. Any other
		// value, including combined flags, throws.
		if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.None)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.Infantry)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.Mounted)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.Machines)
		{
			ProtoWriter.WriteInt32(3, writer);
		}
		else if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.Resources)
		{
			ProtoWriter.WriteInt32(4, writer);
		}
		else if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.Bunkers)
		{
			ProtoWriter.WriteInt32(5, writer);
		}
		else if (gen0 == Phoenix.UnitEntityData.WeakStrongAgainstType.Towers)
		{
			ProtoWriter.WriteInt32(6, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Decodes 0 to 6 back to the seven members. For example, 5 fails every test up to the one
	/// against 5 and becomes Bunkers. Because every value must match one number exactly, combined
	/// flag values cannot be read back.
	/// </summary>
	private static Phoenix.UnitEntityData.WeakStrongAgainstType Read(Phoenix.UnitEntityData.WeakStrongAgainstType gen0, ProtoReader reader)
	{
		Phoenix.UnitEntityData.WeakStrongAgainstType result = default(Phoenix.UnitEntityData.WeakStrongAgainstType);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num == 6)
								{
									result = Phoenix.UnitEntityData.WeakStrongAgainstType.Towers;
								}
								else
								{
									// Any number above 6 or below 0 throws.
									reader.ThrowEnumException(typeof(Phoenix.UnitEntityData.WeakStrongAgainstType), num);
								}
							}
							else
							{
								result = Phoenix.UnitEntityData.WeakStrongAgainstType.Bunkers;
							}
						}
						else
						{
							result = Phoenix.UnitEntityData.WeakStrongAgainstType.Resources;
						}
					}
					else
					{
						result = Phoenix.UnitEntityData.WeakStrongAgainstType.Machines;
					}
				}
				else
				{
					result = Phoenix.UnitEntityData.WeakStrongAgainstType.Mounted;
				}
			}
			else
			{
				result = Phoenix.UnitEntityData.WeakStrongAgainstType.Infantry;
			}
		}
		else
		{
			result = Phoenix.UnitEntityData.WeakStrongAgainstType.None;
		}
		return result;
	}
	private static void Write(Phoenix.RuneRarity gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Rarity is stored as Common=0, Rare=1, Legendary=2 and Count=3.
		if (gen0 == Phoenix.RuneRarity.Common)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.RuneRarity.Rare)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.RuneRarity.Legendary)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else if (gen0 == Phoenix.RuneRarity.Count)
		{
			ProtoWriter.WriteInt32(3, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Count is treated like any other member, so reading 3 gives Count and does not throw.
	/// </summary>
	private static Phoenix.RuneRarity Read(Phoenix.RuneRarity gen0, ProtoReader reader)
	{
		Phoenix.RuneRarity result = default(Phoenix.RuneRarity);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						result = Phoenix.RuneRarity.Count;
					}
					else
					{
						// Numbers outside 0 to 3 throw.
						reader.ThrowEnumException(typeof(Phoenix.RuneRarity), num);
					}
				}
				else
				{
					result = Phoenix.RuneRarity.Legendary;
				}
			}
			else
			{
				result = Phoenix.RuneRarity.Rare;
			}
		}
		else
		{
			result = Phoenix.RuneRarity.Common;
		}
		return result;
	}
	private static void Write(Phoenix.RuneEntityData.Applyability gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers are Both=0, Units=1 and Spells=2.
		if (gen0 == Phoenix.RuneEntityData.Applyability.Both)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.RuneEntityData.Applyability.Units)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.RuneEntityData.Applyability.Spells)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Decodes Both=0, Units=1 and Spells=2. For example, 1 yields Units.
	/// </summary>
	private static Phoenix.RuneEntityData.Applyability Read(Phoenix.RuneEntityData.Applyability gen0, ProtoReader reader)
	{
		Phoenix.RuneEntityData.Applyability result = default(Phoenix.RuneEntityData.Applyability);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					result = Phoenix.RuneEntityData.Applyability.Spells;
				}
				else
				{
					reader.ThrowEnumException(typeof(Phoenix.RuneEntityData.Applyability), num);
				}
			}
			else
			{
				result = Phoenix.RuneEntityData.Applyability.Units;
			}
		}
		else
		{
			result = Phoenix.RuneEntityData.Applyability.Both;
		}
		return result;
	}
	/// <summary>
	/// Writes the two strings as fields 1 and 2, each length-delimited. The exact-type check makes
	/// a subclass instance throw instead of being written with only its base fields.
	/// </summary>
	private static void Write(DalviVan.AssetPath<UnityEngine.Texture2D> gen0, ProtoWriter writer)
	{
		if (gen0.GetType() != typeof(DalviVan.AssetPath<UnityEngine.Texture2D>))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.AssetPath<UnityEngine.Texture2D>), gen0.GetType());
		}
		string value = gen0.____BundleNameProtoWrapper;
		// A null string writes no field at all, so on reading, that property keeps whatever value
		// the constructor gave it.
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(value, writer);
		}
		string value2 = gen0.____PathProtoWrapper;
		if (value2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(value2, writer);
		}
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0, which marks the end of the sub-message or
	/// stream. When a non-null gen0 is passed in, fields are merged into it; otherwise an instance
	/// is created on the first field.
	/// </summary>
	private static DalviVan.AssetPath<UnityEngine.Texture2D> Read(DalviVan.AssetPath<UnityEngine.Texture2D> gen0, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				// The object is created lazily and registered with NoteObject straight away, so
				// the reader's object tracking knows about it before any of its content is read.
				// The same pattern repeats in each branch.
				if (gen0 == null)
				{
					DalviVan.AssetPath<UnityEngine.Texture2D> obj = new DalviVan.AssetPath<UnityEngine.Texture2D>();
					ProtoReader.NoteObject(obj, reader);
					gen0 = obj;
				}
				string ____BundleNameProtoWrapper = reader.ReadString();
				// A null result leaves the existing value in place instead of clearing it.
				if (____BundleNameProtoWrapper != null)
				{
					gen0.____BundleNameProtoWrapper = ____BundleNameProtoWrapper;
				}
			}
			else if (field == 2)
			{
				if (gen0 == null)
				{
					DalviVan.AssetPath<UnityEngine.Texture2D> obj2 = new DalviVan.AssetPath<UnityEngine.Texture2D>();
					ProtoReader.NoteObject(obj2, reader);
					gen0 = obj2;
				}
				string ____PathProtoWrapper = reader.ReadString();
				if (____PathProtoWrapper != null)
				{
					gen0.____PathProtoWrapper = ____PathProtoWrapper;
				}
			}
			else
			{
				if (gen0 == null)
				{
					DalviVan.AssetPath<UnityEngine.Texture2D> obj3 = new DalviVan.AssetPath<UnityEngine.Texture2D>();
					ProtoReader.NoteObject(obj3, reader);
					gen0 = obj3;
				}
				// Unknown field numbers are skipped, so data holding extra fields can still be
				// read.
				reader.SkipField();
			}
		}
		// An empty message, with no fields at all, still produces a new instance, so this method
		// never returns null.
		if (gen0 == null)
		{
			DalviVan.AssetPath<UnityEngine.Texture2D> obj4 = new DalviVan.AssetPath<UnityEngine.Texture2D>();
			ProtoReader.NoteObject(obj4, reader);
			gen0 = obj4;
		}
		return gen0;
	}
	private static void Write(Phoenix.RunesGatchaMachineData.RewardChestType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers are Common=0, Unique=1 and Rare=2.
		if (gen0 == Phoenix.RunesGatchaMachineData.RewardChestType.Common)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.RunesGatchaMachineData.RewardChestType.Unique)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.RunesGatchaMachineData.RewardChestType.Rare)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// The wire order is Common=0, Unique=1, Rare=2, so 2 means Rare, not Unique. Any other number
	/// throws.
	/// </summary>
	private static Phoenix.RunesGatchaMachineData.RewardChestType Read(Phoenix.RunesGatchaMachineData.RewardChestType gen0, ProtoReader reader)
	{
		Phoenix.RunesGatchaMachineData.RewardChestType result = default(Phoenix.RunesGatchaMachineData.RewardChestType);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num == 2)
				{
					result = Phoenix.RunesGatchaMachineData.RewardChestType.Rare;
				}
				else
				{
					reader.ThrowEnumException(typeof(Phoenix.RunesGatchaMachineData.RewardChestType), num);
				}
			}
			else
			{
				result = Phoenix.RunesGatchaMachineData.RewardChestType.Unique;
			}
		}
		else
		{
			result = Phoenix.RunesGatchaMachineData.RewardChestType.Common;
		}
		return result;
	}
	private static void Write(Phoenix.RunesGatchaMachineLootTableData.LootMode gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers are ChancePerRarity=0, SpecificRune=1, ProbabilityTable=2 and
		// ProbabilityPerUnit=3.
		if (gen0 == Phoenix.RunesGatchaMachineLootTableData.LootMode.ChancePerRarity)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.RunesGatchaMachineLootTableData.LootMode.SpecificRune)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.RunesGatchaMachineLootTableData.LootMode.ProbabilityTable)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else if (gen0 == Phoenix.RunesGatchaMachineLootTableData.LootMode.ProbabilityPerUnit)
		{
			ProtoWriter.WriteInt32(3, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Decodes the four loot modes. For example, reading 3 falls through the tests against 0, 1 and
	/// 2 and yields ProbabilityPerUnit.
	/// </summary>
	private static Phoenix.RunesGatchaMachineLootTableData.LootMode Read(Phoenix.RunesGatchaMachineLootTableData.LootMode gen0, ProtoReader reader)
	{
		Phoenix.RunesGatchaMachineLootTableData.LootMode result = default(Phoenix.RunesGatchaMachineLootTableData.LootMode);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						result = Phoenix.RunesGatchaMachineLootTableData.LootMode.ProbabilityPerUnit;
					}
					else
					{
						reader.ThrowEnumException(typeof(Phoenix.RunesGatchaMachineLootTableData.LootMode), num);
					}
				}
				else
				{
					result = Phoenix.RunesGatchaMachineLootTableData.LootMode.ProbabilityTable;
				}
			}
			else
			{
				result = Phoenix.RunesGatchaMachineLootTableData.LootMode.SpecificRune;
			}
		}
		else
		{
			result = Phoenix.RunesGatchaMachineLootTableData.LootMode.ChancePerRarity;
		}
		return result;
	}
	private static void Write(Phoenix.ShopItemType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers are Building=0 and Gems=1.
		if (gen0 == Phoenix.ShopItemType.Building)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.ShopItemType.Gems)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Decodes 0 to Building and 1 to Gems; any other number throws.
	/// </summary>
	private static Phoenix.ShopItemType Read(Phoenix.ShopItemType gen0, ProtoReader reader)
	{
		Phoenix.ShopItemType result = default(Phoenix.ShopItemType);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num == 1)
			{
				result = Phoenix.ShopItemType.Gems;
			}
			else
			{
				reader.ThrowEnumException(typeof(Phoenix.ShopItemType), num);
			}
		}
		else
		{
			result = Phoenix.ShopItemType.Building;
		}
		return result;
	}
	private static void Write(Phoenix.OfferItemType gen0, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// The wire numbers are None=0, BestOffer=1, MostPopular=2 and Free30=3.
		if (gen0 == Phoenix.OfferItemType.None)
		{
			ProtoWriter.WriteInt32(0, writer);
		}
		else if (gen0 == Phoenix.OfferItemType.BestOffer)
		{
			ProtoWriter.WriteInt32(1, writer);
		}
		else if (gen0 == Phoenix.OfferItemType.MostPopular)
		{
			ProtoWriter.WriteInt32(2, writer);
		}
		else if (gen0 == Phoenix.OfferItemType.Free30)
		{
			ProtoWriter.WriteInt32(3, writer);
		}
		else
		{
			ProtoWriter.ThrowEnumException(writer, gen0);
		}
	}
	/// <summary>
	/// Decodes 0 to 3 back to the offer types. For example, reading 2 gives MostPopular.
	/// </summary>
	private static Phoenix.OfferItemType Read(Phoenix.OfferItemType gen0, ProtoReader reader)
	{
		Phoenix.OfferItemType result = default(Phoenix.OfferItemType);
		int num = reader.ReadInt32();
		if (num != 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						result = Phoenix.OfferItemType.Free30;
					}
					else
					{
						reader.ThrowEnumException(typeof(Phoenix.OfferItemType), num);
					}
				}
				else
				{
					result = Phoenix.OfferItemType.MostPopular;
				}
			}
			else
			{
				result = Phoenix.OfferItemType.BestOffer;
			}
		}
		else
		{
			result = Phoenix.OfferItemType.None;
		}
		return result;
	}
	/// <summary>
	/// Writes each list element as its own field-1 sub-item, one header per element, in list order.
	/// A null list and an empty list both write nothing, so the two cannot be told apart on
	/// reading.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.Config> gen0, ProtoWriter writer)
	{
		if (gen0.GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.Config>))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.Config>), gen0.GetType());
		}
		List<Phoenix.Config> m_data = gen0.m_data;
		if (m_data != null)
		{
			List<Phoenix.Config>.Enumerator enumerator = m_data.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Phoenix.Config current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem reserves the length prefix and EndSubItem fills it in. Every
				// started token has to be ended with the same writer, in nested order, before the
				// next element starts.
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				// The element goes to the Config overload of Write in this class, which writes its
				// fields inside the sub-item.
				PhoenixLibSerializer.Write(current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Rebuilds the manager object and its list. Consecutive field-1 entries are gathered into one
	/// list, and unknown fields are skipped. An input with no field 1 leaves m_data as the
	/// constructor set it.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.Config> Read(DalviVan.ObjectDataManagerData<Phoenix.Config> gen0, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (gen0 == null)
				{
					DalviVan.ObjectDataManagerData<Phoenix.Config> obj = new DalviVan.ObjectDataManagerData<Phoenix.Config>();
					ProtoReader.NoteObject(obj, reader);
					gen0 = obj;
				}
				List<Phoenix.Config> list = null;
				if (list == null)
				{
					list = new List<Phoenix.Config>();
				}
				// The field number is saved so that TryReadFieldHeader keeps taking entries only
				// while the next header has that same number.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes the Config reader create a fresh instance for each
					// element instead of merging into an existing one.
					Phoenix.Config item = PhoenixLibSerializer.Read((Phoenix.Config)null, reader);
					ProtoReader.EndSubItem(token, reader);
					// Elements are appended in wire order, so the list keeps the order in which
					// Write emitted them.
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The gathered list replaces m_data completely. Each run of field-1 entries builds
				// a new list, so the assignment does not add to a list that was already there.
				if (list != null)
				{
					gen0.m_data = list;
				}
			}
			else
			{
				if (gen0 == null)
				{
					DalviVan.ObjectDataManagerData<Phoenix.Config> obj2 = new DalviVan.ObjectDataManagerData<Phoenix.Config>();
					ProtoReader.NoteObject(obj2, reader);
					gen0 = obj2;
				}
				// Other fields are skipped after making sure the object exists, so the method can
				// still return an instance.
				reader.SkipField();
			}
		}
		// An empty input still yields a new, registered manager object.
		if (gen0 == null)
		{
			DalviVan.ObjectDataManagerData<Phoenix.Config> obj3 = new DalviVan.ObjectDataManagerData<Phoenix.Config>();
			ProtoReader.NoteObject(obj3, reader);
			gen0 = obj3;
		}
		return gen0;
	}
	/// <summary>
	/// Same layout as the Config list: one field-1 sub-item per building, nothing for a null or
	/// empty list, and a subclass of the manager type throws.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.BuildingData> gen0, ProtoWriter writer)
	{
		if (gen0.GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.BuildingData>))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.BuildingData>), gen0.GetType());
		}
		List<Phoenix.BuildingData> m_data = gen0.m_data;
		if (m_data != null)
		{
			List<Phoenix.BuildingData>.Enumerator enumerator = m_data.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Phoenix.BuildingData current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				// Cast to the base type so the overload for DalviVan.ObjectDataBase is chosen, the
				// same one the reader uses for these items.
				PhoenixLibSerializer.Write((DalviVan.ObjectDataBase)current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Collects consecutive field-1 entries into a new list and assigns it to m_data, skipping any
	/// other field. As in the other readers, the manager object exists even when the input is
	/// empty.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.BuildingData> Read(DalviVan.ObjectDataManagerData<Phoenix.BuildingData> gen0, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (gen0 == null)
				{
					DalviVan.ObjectDataManagerData<Phoenix.BuildingData> obj = new DalviVan.ObjectDataManagerData<Phoenix.BuildingData>();
					ProtoReader.NoteObject(obj, reader);
					gen0 = obj;
				}
				List<Phoenix.BuildingData> list = null;
				if (list == null)
				{
					list = new List<Phoenix.BuildingData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Buildings are written and read through the DalviVan.ObjectDataBase overloads,
					// so the cast back to Phoenix.BuildingData relies on that base reader
					// returning the right derived object. If it does not, the cast throws
					// InvalidCastException.
					Phoenix.BuildingData item = (Phoenix.BuildingData)PhoenixLibSerializer.Read((DalviVan.ObjectDataBase)null, reader);
					// The token from StartSubItem has to be closed here before the next header is
					// read, or the reader's position inside the nested message is off.
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The new list replaces any list m_data already held.
				if (list != null)
				{
					gen0.m_data = list;
				}
			}
			else
			{
				if (gen0 == null)
				{
					DalviVan.ObjectDataManagerData<Phoenix.BuildingData> obj2 = new DalviVan.ObjectDataManagerData<Phoenix.BuildingData>();
					ProtoReader.NoteObject(obj2, reader);
					gen0 = obj2;
				}
				reader.SkipField();
			}
		}
		if (gen0 == null)
		{
			DalviVan.ObjectDataManagerData<Phoenix.BuildingData> obj3 = new DalviVan.ObjectDataManagerData<Phoenix.BuildingData>();
			ProtoReader.NoteObject(obj3, reader);
			gen0 = obj3;
		}
		return gen0;
	}
	/// <summary>
	/// Units are written the same way as buildings: each one is a field-1 sub-item written through
	/// the DalviVan.ObjectDataBase overload, so that its reader can rebuild it.
	/// </summary>
	private static void Write(DalviVan.ObjectDataManagerData<Phoenix.UnitData> gen0, ProtoWriter writer)
	{
		if (gen0.GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.UnitData>))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.UnitData>), gen0.GetType());
		}
		List<Phoenix.UnitData> m_data = gen0.m_data;
		if (m_data != null)
		{
			List<Phoenix.UnitData>.Enumerator enumerator = m_data.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Phoenix.UnitData current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(current, writer);
				PhoenixLibSerializer.Write((DalviVan.ObjectDataBase)current, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}
	/// <summary>
	/// Reads unit lists in the same way as building lists: consecutive field-1 entries go into a
	/// new list that replaces m_data.
	/// </summary>
	private static DalviVan.ObjectDataManagerData<Phoenix.UnitData> Read(DalviVan.ObjectDataManagerData<Phoenix.UnitData> gen0, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (gen0 == null)
				{
					DalviVan.ObjectDataManagerData<Phoenix.UnitData> obj = new DalviVan.ObjectDataManagerData<Phoenix.UnitData>();
					ProtoReader.NoteObject(obj, reader);
					gen0 = obj;
				}
				List<Phoenix.UnitData> list = null;
				if (list == null)
				{
					list = new List<Phoenix.UnitData>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// As with buildings, this cast relies on the base reader returning a
					// Phoenix.UnitData, and it throws InvalidCastException when it does not.
					Phoenix.UnitData item = (Phoenix.UnitData)PhoenixLibSerializer.Read((DalviVan.ObjectDataBase)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				if (list != null)
				{
					// Assigning the list only after the whole run has been read means m_data is
					// never left holding a partly filled list from this run.
					gen0.m_data = list;
				}
			}
			else
			{
				if (gen0 == null)
				{
					DalviVan.ObjectDataManagerData<Phoenix.UnitData> obj2 = new DalviVan.ObjectDataManagerData<Phoenix.UnitData>();
					ProtoReader.NoteObject(obj2, reader);
					gen0 = obj2;
				}
				reader.SkipField();
			}
		}
		// An input with no fields still yields a new manager object registered through NoteObject,
		// never null.
		if (gen0 == null)
		{
			DalviVan.ObjectDataManagerData<Phoenix.UnitData> obj3 = new DalviVan.ObjectDataManagerData<Phoenix.UnitData>();
			ProtoReader.NoteObject(obj3, reader);
			gen0 = obj3;
		}
		return gen0;
	}
}
