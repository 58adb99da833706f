/*
 * Serializes a set of game data types and two admin-tool messages to and from protocol buffers
 * through protobuf-net's ProtoWriter and ProtoReader. Each type has a Write that emits its members
 * as numbered fields and a Read that fills or creates an instance from those fields. Container
 * types nest their elements as length-delimited sub-messages, so their Write and Read call the
 * element type's Write and Read between StartSubItem and EndSubItem. Every Write ends with
 * AppendExtensionData, and every Read hands unrecognised field numbers to AppendExtensionData, so
 * unknown fields stay on the object and are written back out. The field number and wire type used
 * for a member in Write must match the case that reads it in the matching Read.
 */
using System;
using System.Collections.Generic;
public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Static, so one dictionary is shared by the whole class; readonly fixes only the reference,
	/// and entries can still be added or removed.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes;
	/// <summary>
	/// Writes an ArmyData as field 1 (UnitEntityID) and field 2 (Amount), both varint Int32,
	/// skipping any member equal to zero.
	/// </summary>
	private static void Write(Phoenix.ArmyData obj, ProtoBuf.ProtoWriter dest)
	{
		// Exact type comparison rather than an is-check, so any subclass instance is refused
		// through ThrowUnexpectedSubtype instead of being written with only the base members.
		if ((object)obj.GetType() != typeof(Phoenix.ArmyData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ArmyData), obj.GetType());
		}
		int unitEntityID = obj.UnitEntityID;
		// Zero is omitted, and Read leaves that member as the new object's initial value. For
		// example, UnitEntityID 150 becomes header byte 8 ((1 << 3) | Variant 0) followed by the
		// varint bytes 150, 1.
		if (unitEntityID != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(unitEntityID, dest);
		}
		int amount = obj.Amount;
		if (amount != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(amount, dest);
		}
		// Re-emits any fields that Read stored because it had no case for them, so they survive a
		// read-then-write round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads fields until the end of the current message or sub-item, filling obj if one is passed.
	/// When obj is null, an instance is created on the first field, or at the end if there are
	/// none. The result is never null.
	/// </summary>
	private static Phoenix.ArmyData Read(Phoenix.ArmyData obj, ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, which
		// ends the loop. Fields may arrive in any order, and a repeated field number overwrites
		// the earlier value.
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				// The object is created lazily and registered with NoteObject before any member is
				// assigned, so the reader knows about it while its fields are still being read.
				if (obj == null)
				{
					Phoenix.ArmyData created = new Phoenix.ArmyData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int value = source.ReadInt32();
				obj.UnitEntityID = value;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.ArmyData created = new Phoenix.ArmyData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int value = source.ReadInt32();
				obj.Amount = value;
				break;
			}
			// Field numbers with no case here are kept as extension data on the object rather than
			// dropped.
			default:
			{
				if (obj == null)
				{
					Phoenix.ArmyData created = new Phoenix.ArmyData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		// An empty message (no fields at all) still produces a registered, fresh instance.
		if (obj == null)
		{
			Phoenix.ArmyData created = new Phoenix.ArmyData();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes each Queue entry as a separate field 1 sub-message. The list is enumerated through a
	/// List cast, and the entries keep their list order.
	/// </summary>
	private static void Write(Phoenix.ArmyFactory obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.ArmyFactory))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ArmyFactory), obj.GetType());
		}
		SecurityCheckList<Phoenix.Queue> queue = obj.Queue;
		// A null list writes nothing. Each entry gets its own header, field 1 with wire type
		// String: (1 << 3) | 2 = 10.
		if (queue != null)
		{
			foreach (Phoenix.Queue current in (List<Phoenix.Queue>)queue)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem must pair around the nested Write so the entry is
				// framed as one length-delimited sub-message.
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(value, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Collects consecutive field 1 entries as Queue sub-messages. Any other field number becomes
	/// extension data.
	/// </summary>
	private static Phoenix.ArmyFactory Read(Phoenix.ArmyFactory obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (obj == null)
				{
					Phoenix.ArmyFactory created = new Phoenix.ArmyFactory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<Phoenix.Queue> list = obj.Queue;
				if (list == null)
				{
					list = new SecurityCheckList<Phoenix.Queue>();
				}
				// The current field number is saved so that TryReadFieldHeader keeps consuming the
				// entries of this field that immediately follow, without returning to the outer
				// loop.
				int fieldNumber = source.FieldNumber;
				do
				{
					SecurityCheckList<Phoenix.Queue> target = list;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Passing null makes the element Read create and register a new Queue for each
					// entry.
					Phoenix.Queue value = Read((Phoenix.Queue)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(value);
				}
				while (source.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				if (obj == null)
				{
					Phoenix.ArmyFactory created = new Phoenix.ArmyFactory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			Phoenix.ArmyFactory created = new Phoenix.ArmyFactory();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes Factory entries as field 1 sub-messages and Army entries as field 2 sub-messages,
	/// then each UnitDeck int as field 4. Field 3 is not used here.
	/// </summary>
	private static void Write(Phoenix.ArmyManagerData obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.ArmyManagerData))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ArmyManagerData), obj.GetType());
		}
		SecurityCheckList<Phoenix.ArmyFactory> factory = obj.Factory;
		if (factory != null)
		{
			foreach (Phoenix.ArmyFactory current in (List<Phoenix.ArmyFactory>)factory)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(value, dest);
			}
		}
		// Army entries use header (2 << 3) | 2 = 18 and are framed the same way as the factories
		// above.
		SecurityCheckList<Phoenix.ArmyData> army = obj.Army;
		if (army != null)
		{
			foreach (Phoenix.ArmyData current2 in (List<Phoenix.ArmyData>)army)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken value2 = ProtoBuf.ProtoWriter.StartSubItem(current2, dest);
				Write(current2, dest);
				ProtoBuf.ProtoWriter.EndSubItem(value2, dest);
			}
		}
		// UnitDeck is written unpacked, with one header per value. For example, [3, 5] becomes 32,
		// 3, 32, 5, where 32 = (4 << 3) | Variant 0.
		SecurityCheckList<int> unitDeck = obj.UnitDeck;
		if (unitDeck != null)
		{
			foreach (int current3 in (List<int>)unitDeck)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(current3, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Mirrors the Write above for fields 1, 2 and 4. Field 4 is accepted in either protobuf
	/// encoding for repeated ints.
	/// </summary>
	private static Phoenix.ArmyManagerData Read(Phoenix.ArmyManagerData obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					Phoenix.ArmyManagerData created = new Phoenix.ArmyManagerData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<Phoenix.ArmyFactory> list = obj.Factory;
				if (list == null)
				{
					list = new SecurityCheckList<Phoenix.ArmyFactory>();
				}
				// Consecutive field 1 entries are read in one pass. The same field appearing again
				// later in the message re-enters this case.
				int fieldNumber = source.FieldNumber;
				do
				{
					SecurityCheckList<Phoenix.ArmyFactory> target = list;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					Phoenix.ArmyFactory value = Read((Phoenix.ArmyFactory)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(value);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.ArmyManagerData created = new Phoenix.ArmyManagerData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<Phoenix.ArmyData> list2 = obj.Army;
				if (list2 == null)
				{
					list2 = new SecurityCheckList<Phoenix.ArmyData>();
				}
				// Same pattern as field 1, with ArmyData as the element type.
				int fieldNumber2 = source.FieldNumber;
				do
				{
					SecurityCheckList<Phoenix.ArmyData> target = list2;
					ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
					Phoenix.ArmyData value2 = Read((Phoenix.ArmyData)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token2, source);
					target.Add(value2);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			case 4:
			{
				if (obj == null)
				{
					Phoenix.ArmyManagerData created = new Phoenix.ArmyManagerData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<int> list3 = obj.UnitDeck;
				if (list3 == null)
				{
					list3 = new SecurityCheckList<int>();
				}
				// A Variant wire type means one value per header (the form Write emits). The
				// String wire type means a packed block.
				if (source.WireType != ProtoBuf.WireType.String)
				{
					// Unpacked example: 32, 3, 32, 5 runs this loop twice and adds 3, then 5.
					int fieldNumber3 = source.FieldNumber;
					do
					{
						list3.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(fieldNumber3));
				}
				else
				{
					// Packed example: [3, 5] arrives as 34, 2, 3, 5, with header (4 << 3) | 2,
					// then a length of 2 and the two varints inside one sub-item.
					ProtoBuf.SubItemToken packedToken = ProtoBuf.ProtoReader.StartSubItem(source);
					// HasSubValue keeps returning true until the packed block's length is used up,
					// so one header can yield any number of ints, including none.
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
					{
						list3.Add(source.ReadInt32());
					}
					ProtoBuf.ProtoReader.EndSubItem(packedToken, source);
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					Phoenix.ArmyManagerData created = new Phoenix.ArmyManagerData();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			Phoenix.ArmyManagerData created = new Phoenix.ArmyManagerData();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes a Chest as field 1 DatabaseID (Int32) and field 2 Timestamp (Int64), skipping zero
	/// values.
	/// </summary>
	private static void Write(Phoenix.Chest obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.Chest))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.Chest), obj.GetType());
		}
		int databaseID = obj.DatabaseID;
		if (databaseID != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(databaseID, dest);
		}
		long timestamp = obj.Timestamp;
		// Timestamp is a 64-bit varint, so values beyond the Int32 range are kept intact. The
		// field header is 16 = (2 << 3) | 0.
		if (timestamp != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(timestamp, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads DatabaseID from field 1 and Timestamp from field 2. The matching Int32 and Int64 reads
	/// must agree with what Write used.
	/// </summary>
	private static Phoenix.Chest Read(Phoenix.Chest obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					Phoenix.Chest created = new Phoenix.Chest();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int databaseID = source.ReadInt32();
				obj.DatabaseID = databaseID;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.Chest created = new Phoenix.Chest();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				long timestamp = source.ReadInt64();
				obj.Timestamp = timestamp;
				break;
			}
			default:
			{
				if (obj == null)
				{
					Phoenix.Chest created = new Phoenix.Chest();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			Phoenix.Chest created = new Phoenix.Chest();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes each Chest in Chests as its own field 1 sub-message, calling the Chest Write above
	/// inside the sub-item.
	/// </summary>
	private static void Write(Phoenix.ChestManager obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.ChestManager))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ChestManager), obj.GetType());
		}
		SecurityCheckList<Phoenix.Chest> chests = obj.Chests;
		if (chests != null)
		{
			foreach (Phoenix.Chest current in (List<Phoenix.Chest>)chests)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(value, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads runs of field 1 sub-messages as Chest entries through the Chest Read, passing null so
	/// each entry is a new object.
	/// </summary>
	private static Phoenix.ChestManager Read(Phoenix.ChestManager obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (obj == null)
				{
					Phoenix.ChestManager created = new Phoenix.ChestManager();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<Phoenix.Chest> list = obj.Chests;
				if (list == null)
				{
					list = new SecurityCheckList<Phoenix.Chest>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					SecurityCheckList<Phoenix.Chest> target = list;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					Phoenix.Chest value = Read((Phoenix.Chest)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(value);
				}
				while (source.TryReadFieldHeader(fieldNumber));
			}
			else
			{
				if (obj == null)
				{
					Phoenix.ChestManager created = new Phoenix.ChestManager();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			Phoenix.ChestManager created = new Phoenix.ChestManager();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes Runes as field 1 sub-messages, then Items as field 2 sub-messages. Both lists are
	/// independently optional.
	/// </summary>
	private static void Write(Phoenix.Inventory obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.Inventory))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.Inventory), obj.GetType());
		}
		SecurityCheckList<Phoenix.Rune> runes = obj.Runes;
		if (runes != null)
		{
			foreach (Phoenix.Rune current in (List<Phoenix.Rune>)runes)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken value = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
				Write(current, dest);
				ProtoBuf.ProtoWriter.EndSubItem(value, dest);
			}
		}
		SecurityCheckList<Phoenix.Item> items = obj.Items;
		if (items != null)
		{
			foreach (Phoenix.Item current2 in (List<Phoenix.Item>)items)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken value2 = ProtoBuf.ProtoWriter.StartSubItem(current2, dest);
				Write(current2, dest);
				ProtoBuf.ProtoWriter.EndSubItem(value2, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads Rune entries from field 1 and Item entries from field 2, each as length-delimited
	/// sub-messages parsed by the element type's Read.
	/// </summary>
	private static Phoenix.Inventory Read(Phoenix.Inventory obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					Phoenix.Inventory created = new Phoenix.Inventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<Phoenix.Rune> list = obj.Runes;
				if (list == null)
				{
					list = new SecurityCheckList<Phoenix.Rune>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					SecurityCheckList<Phoenix.Rune> target = list;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					Phoenix.Rune value = Read((Phoenix.Rune)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					target.Add(value);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.Inventory created = new Phoenix.Inventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				SecurityCheckList<Phoenix.Item> list2 = obj.Items;
				if (list2 == null)
				{
					list2 = new SecurityCheckList<Phoenix.Item>();
				}
				int fieldNumber2 = source.FieldNumber;
				do
				{
					SecurityCheckList<Phoenix.Item> target = list2;
					ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
					Phoenix.Item value2 = Read((Phoenix.Item)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token2, source);
					target.Add(value2);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			default:
			{
				if (obj == null)
				{
					Phoenix.Inventory created = new Phoenix.Inventory();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			Phoenix.Inventory created = new Phoenix.Inventory();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes an Item with InventoryID as field 1 and DatabaseID as field 2, then the New flag as
	/// field 10, plus extension data.
	/// </summary>
	private static void Write(Phoenix.Item obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.Item))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.Item), obj.GetType());
		}
		int inventoryID = obj.InventoryID;
		// Unlike most members in this class, InventoryID and DatabaseID are written even when
		// zero. A zero InventoryID becomes the bytes 8, 0.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(inventoryID, dest);
		int databaseID = obj.DatabaseID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(databaseID, dest);
		bool @new = obj.New;
		if (!@new)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(@new, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads field 1 into InventoryID, field 2 into DatabaseID and field 10 into New. Other fields
	/// go to extension data.
	/// </summary>
	private static Phoenix.Item Read(Phoenix.Item obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					Phoenix.Item created = new Phoenix.Item();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int inventoryID = source.ReadInt32();
				obj.InventoryID = inventoryID;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.Item created = new Phoenix.Item();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int databaseID = source.ReadInt32();
				obj.DatabaseID = databaseID;
				break;
			}
			case 10:
			{
				if (obj == null)
				{
					Phoenix.Item created = new Phoenix.Item();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				// Field 10 uses header byte 80 = (10 << 3) | 0, followed by the boolean as a
				// varint.
				bool @new = source.ReadBoolean();
				obj.New = @new;
				break;
			}
			default:
			{
				if (obj == null)
				{
					Phoenix.Item created = new Phoenix.Item();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			Phoenix.Item created = new Phoenix.Item();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes SoloMissionId as field 1 on every call, then Resource1 and Resource2 as fields 2 and
	/// 3 only when they are non-zero.
	/// </summary>
	private static void Write(Phoenix.MissionLoot obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.MissionLoot))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.MissionLoot), obj.GetType());
		}
		int soloMissionId = obj.SoloMissionId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(soloMissionId, dest);
		int resource = obj.Resource1;
		if (resource != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(resource, dest);
		}
		int resource2 = obj.Resource2;
		if (resource2 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(resource2, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads SoloMissionId, Resource1 and Resource2 from fields 1 to 3. Resources absent from the
	/// stream keep the new object's initial values.
	/// </summary>
	private static Phoenix.MissionLoot Read(Phoenix.MissionLoot obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					Phoenix.MissionLoot created = new Phoenix.MissionLoot();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int soloMissionId = source.ReadInt32();
				obj.SoloMissionId = soloMissionId;
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.MissionLoot created = new Phoenix.MissionLoot();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int resource = source.ReadInt32();
				obj.Resource1 = resource;
				break;
			}
			case 3:
			{
				if (obj == null)
				{
					Phoenix.MissionLoot created = new Phoenix.MissionLoot();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				int resource2 = source.ReadInt32();
				obj.Resource2 = resource2;
				break;
			}
			default:
			{
				if (obj == null)
				{
					Phoenix.MissionLoot created = new Phoenix.MissionLoot();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			Phoenix.MissionLoot created = new Phoenix.MissionLoot();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes User as field 1 and Password as field 2, both as length-prefixed strings.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CAdminTool_Authorize obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_Authorize))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_Authorize), obj.GetType());
		}
		string user;
		// Null and empty strings are both omitted, so after a round trip the reader cannot tell
		// them apart. Each leaves the property at its initial value.
		if ((user = obj.User) != null && user.Length != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(user, dest);
		}
		string password;
		if ((password = obj.Password) != null && password.Length != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(password, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads User from field 1 and Password from field 2. A null result from ReadString leaves the
	/// existing property value in place.
	/// </summary>
	private static Phoenix.NetProtocol.CAdminTool_Authorize Read(Phoenix.NetProtocol.CAdminTool_Authorize obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1:
			{
				if (obj == null)
				{
					Phoenix.NetProtocol.CAdminTool_Authorize created = new Phoenix.NetProtocol.CAdminTool_Authorize();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				// The null check means a decoded string only ever replaces the property, never
				// clears it to null.
				string text = source.ReadString();
				if (text != null)
				{
					obj.User = text;
				}
				break;
			}
			case 2:
			{
				if (obj == null)
				{
					Phoenix.NetProtocol.CAdminTool_Authorize created = new Phoenix.NetProtocol.CAdminTool_Authorize();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.Password = text;
				}
				break;
			}
			default:
			{
				if (obj == null)
				{
					Phoenix.NetProtocol.CAdminTool_Authorize created = new Phoenix.NetProtocol.CAdminTool_Authorize();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
				break;
			}
			}
		}
		if (obj == null)
		{
			Phoenix.NetProtocol.CAdminTool_Authorize created = new Phoenix.NetProtocol.CAdminTool_Authorize();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes IsAuthorized as field 1 only when it is true, so a false result is encoded as an
	/// empty message.
	/// </summary>
	private static void Write(Phoenix.NetProtocol.CAdminTool_AuthorizeResult obj, ProtoBuf.ProtoWriter dest)
	{
		if ((object)obj.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_AuthorizeResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_AuthorizeResult), obj.GetType());
		}
		bool isAuthorized = obj.IsAuthorized;
		// A true value becomes the two bytes 8, 1.
		if (isAuthorized)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(isAuthorized, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads field 1 into IsAuthorized. With an empty message, the returned object keeps its
	/// initial IsAuthorized value.
	/// </summary>
	private static Phoenix.NetProtocol.CAdminTool_AuthorizeResult Read(Phoenix.NetProtocol.CAdminTool_AuthorizeResult obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (obj == null)
				{
					Phoenix.NetProtocol.CAdminTool_AuthorizeResult created = new Phoenix.NetProtocol.CAdminTool_AuthorizeResult();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				bool isAuthorized = source.ReadBoolean();
				obj.IsAuthorized = isAuthorized;
			}
			else
			{
				if (obj == null)
				{
					Phoenix.NetProtocol.CAdminTool_AuthorizeResult created = new Phoenix.NetProtocol.CAdminTool_AuthorizeResult();
					ProtoBuf.ProtoReader.NoteObject(created, source);
					obj = created;
				}
				source.AppendExtensionData(obj);
			}
		}
		if (obj == null)
		{
			Phoenix.NetProtocol.CAdminTool_AuthorizeResult created = new Phoenix.NetProtocol.CAdminTool_AuthorizeResult();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			obj = created;
		}
		return obj;
	}
}
