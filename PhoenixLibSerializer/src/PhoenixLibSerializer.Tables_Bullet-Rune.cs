/*
 * Turns each listed manager container, ObjectDataManagerData<T>, into protobuf wire data and back,
 * where the elements are held in the list m_data. Each Write checks that the manager is exactly
 * the closed generic type. It then writes every element of m_data as a length-delimited field 1,
 * framing each element as a sub-item and passing its contents to the ObjectDataBase overload of
 * Write. Each Read walks one message's fields, collects consecutive field-1 sub-items through the
 * ObjectDataBase overload of Read, and casts them back to the element type. It then stores that
 * list in m_data, while any other field is skipped. Read returns the manager it was given, or one
 * it created and registered with the reader, so it never returns null.
 */
using System.Collections.Generic;
using DalviVan;
using ProtoBuf;
using ProtoBuf.Meta;
using Phoenix;
using UnityEngine;


#pragma warning disable 1591, 0612, 3021
public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one BulletData manager as a plain run of field-1 entries, one per element of m_data,
    /// with no count or wrapper around them. data must be non-null because GetType is called on it
    /// first. The order of m_data is the order on the wire and the order Read rebuilds.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.BulletData> data, ProtoWriter writer)
    {
        // Only the closed generic type itself passes; any derived manager type is handed to
        // ThrowUnexpectedSubtype, which raises an exception before this method writes anything.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.BulletData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.BulletData>), data.GetType());
        List<global::Phoenix.BulletData> dataList = data.m_data;
        // A null list and an empty list both produce no fields, so after a round trip they cannot
        // be told apart: Read then leaves m_data as the manager's constructor set it.
        if(dataList == null)
            return;
        // The struct enumerator inside using is disposed when the loop ends; m_data must not be
        // changed while the loop runs, or MoveNext throws InvalidOperationException.
        using(List<global::Phoenix.BulletData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.BulletData item = enumerator.Current;
                // Field 1 with WireType.String marks each element as a length-delimited nested
                // message, the form Read expects under its case 1.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                BulletData bulletData = item;
                // StartSubItem opens the element's frame and EndSubItem closes it with the same
                // token; the pair must enclose exactly the element's own fields, or the length
                // prefix and the enclosing message fall out of step.
                SubItemToken token = ProtoWriter.StartSubItem(bulletData, writer);
                // The cast to ObjectDataBase selects the base-type overload of Write in this class
                // to write the element's fields, instead of this list overload.
                Write((ObjectDataBase)bulletData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads one BulletData manager message field by field. When data is supplied, that manager is
    /// filled and returned. Otherwise a manager is created when the first field arrives, or at the
    /// end if none arrives, so the result is never null.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.BulletData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.BulletData> data, ProtoReader reader)
    {
        int num;
        // Field numbers are positive, so the loop ends when ReadFieldHeader returns 0 at the end
        // of the current message or sub-item.
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                // Any field other than 1 is skipped, but the manager is created and noted first,
                // so an input holding only unknown fields still yields a registered instance.
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.BulletData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.BulletData>();
                        // NoteObject records the new manager with the reader as soon as it exists,
                        // before any nested element is read.
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.BulletData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.BulletData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // A new list is started each time a run of field-1 entries begins, so that run
                    // replaces m_data instead of appending to it. Any list the supplied manager
                    // already held is dropped.
                    List<global::Phoenix.BulletData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.BulletData>();
                    // Captures the current field number, 1 here, so the loop below keeps consuming
                    // entries only while the next header carries the same number.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.BulletData> objectDataList2 = objectDataList1;
                        // StartSubItem reads the element's length prefix and bounds the reader to
                        // those bytes; the nested Read stops at that bound, and EndSubItem returns
                        // the reader to the manager's message.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The ObjectDataBase reader is called with null so it builds a new
                        // element; the cast requires it to return a BulletData, or
                        // InvalidCastException is thrown.
                        BulletData bulletData = (BulletData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(bulletData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.BulletData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        // m_data takes the list built above itself, not a copy.
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // data is still null here only when the message had no fields at all, such as an empty
        // sub-item; a manager is still created and noted so callers never get null.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.BulletData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.BulletData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Same layout for PhoenixGameData: a list of three elements becomes three consecutive field-1
    /// entries, each a length-prefixed sub-message, with nothing written for the manager itself.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.PhoenixGameData> data, ProtoWriter writer)
    {
        // Rejects any manager whose runtime type is derived from the closed generic, through
        // ThrowUnexpectedSubtype, before any output.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.PhoenixGameData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.PhoenixGameData>), data.GetType());
        List<global::Phoenix.PhoenixGameData> dataList = data.m_data;
        // Returning early leaves the manager's message with no fields, which Read answers by
        // returning a manager without assigning m_data.
        if(dataList == null)
            return;
        using(List<global::Phoenix.PhoenixGameData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.PhoenixGameData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                PhoenixGameData phoenixGameData = item;
                SubItemToken token = ProtoWriter.StartSubItem(phoenixGameData, writer);
                // The ObjectDataBase overload writes the element's own fields; the header and
                // sub-item framing around it are all this method adds per element.
                Write((ObjectDataBase)phoenixGameData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Mirrors the PhoenixGameData writer: any number of field-1 runs may arrive, and the list
    /// built by the last run is the one m_data keeps.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.PhoenixGameData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.PhoenixGameData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                // Unknown fields do not stop the read: SkipField consumes the whole field whatever
                // its wire type, so the loop resumes at the next header.
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.PhoenixGameData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.PhoenixGameData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.PhoenixGameData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.PhoenixGameData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // One new list per run: a populated m_data on a supplied manager is replaced,
                    // not extended.
                    List<global::Phoenix.PhoenixGameData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.PhoenixGameData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.PhoenixGameData> objectDataList2 = objectDataList1;
                        // The token from StartSubItem must go back to EndSubItem after the element
                        // is read, so the reader leaves the sub-message exactly at its end.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        PhoenixGameData phoenixGameData = (PhoenixGameData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(phoenixGameData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.PhoenixGameData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Any field seen earlier would have created the manager, so this branch runs only for an
        // empty message.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.PhoenixGameData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.PhoenixGameData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes each DamageTypeData in m_data in list order; the element count is not stored and is
    /// implied only by how many field-1 entries follow.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.DamageTypeData> data, ProtoWriter writer)
    {
        // data must be non-null because GetType is called on it; a derived manager type goes to
        // ThrowUnexpectedSubtype.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.DamageTypeData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.DamageTypeData>), data.GetType());
        List<global::Phoenix.DamageTypeData> dataList = data.m_data;
        if(dataList == null)
            return;
        using(List<global::Phoenix.DamageTypeData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.DamageTypeData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                DamageTypeData damageTypeData = item;
                // StartSubItem receives the element being written, and the base overload then
                // writes that element's fields inside this frame.
                SubItemToken token = ProtoWriter.StartSubItem(damageTypeData, writer);
                Write((ObjectDataBase)damageTypeData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads DamageTypeData elements into a manager, reusing data when it is given and otherwise
    /// creating one the first time it is needed.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.DamageTypeData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.DamageTypeData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    // The manager is created when the first field of any number arrives, so it
                    // exists and is noted before an unknown field is skipped.
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.DamageTypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.DamageTypeData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.DamageTypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.DamageTypeData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.DamageTypeData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.DamageTypeData>();
                    // reader.FieldNumber is 1 in this case; it is kept so TryReadFieldHeader
                    // matches the same number for each further element.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.DamageTypeData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing null lets the base reader create the element, and the result is
                        // cast back to DamageTypeData.
                        DamageTypeData damageTypeData = (DamageTypeData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(damageTypeData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.DamageTypeData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Only an empty message reaches this point with data null.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.DamageTypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.DamageTypeData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes ArmorTypeData elements in m_data order, so Read rebuilds them in that same order.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.ArmorTypeData> data, ProtoWriter writer)
    {
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.ArmorTypeData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.ArmorTypeData>), data.GetType());
        List<global::Phoenix.ArmorTypeData> dataList = data.m_data;
        // Null m_data produces an empty message; after a round trip the manager's m_data is
        // whatever its constructor leaves.
        if(dataList == null)
            return;
        using(List<global::Phoenix.ArmorTypeData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.ArmorTypeData item = enumerator.Current;
                // The repeated field is written unpacked, one header per element, because each
                // element is a nested message and cannot share one packed block.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ArmorTypeData armorTypeData = item;
                SubItemToken token = ProtoWriter.StartSubItem(armorTypeData, writer);
                Write((ObjectDataBase)armorTypeData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Rebuilds an ArmorTypeData manager. When given an existing manager, fields are applied to it
    /// and the same instance is returned, so callers can read into an instance they already hold.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.ArmorTypeData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.ArmorTypeData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.ArmorTypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ArmorTypeData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // SkipField must run even after the manager is created; otherwise the reader
                    // would stay on the unknown field's payload and read it as the next header.
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.ArmorTypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ArmorTypeData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.ArmorTypeData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.ArmorTypeData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.ArmorTypeData> objectDataList2 = objectDataList1;
                        // Bounds the reader to one element's bytes; inside that bound, the base
                        // Read sees ReadFieldHeader return 0 at the element's end.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        ArmorTypeData armorTypeData = (ArmorTypeData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(armorTypeData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.ArmorTypeData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Fallback for a message without fields, so the caller still receives a noted manager.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.ArmorTypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ArmorTypeData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Serializes an ArchetypeData manager as repeated field 1, with each element's own fields
    /// written by the ObjectDataBase writer.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.ArchetypeData> data, ProtoWriter writer)
    {
        // The type check runs before any header is written, so a rejected subtype leaves no
        // partial output from this method.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.ArchetypeData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.ArchetypeData>), data.GetType());
        List<global::Phoenix.ArchetypeData> dataList = data.m_data;
        if(dataList == null)
            return;
        using(List<global::Phoenix.ArchetypeData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.ArchetypeData item = enumerator.Current;
                // The header comes first because StartSubItem uses the wire type just written,
                // String here, to frame the element as a length-prefixed block.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ArchetypeData archetypeData = item;
                SubItemToken token = ProtoWriter.StartSubItem(archetypeData, writer);
                Write((ObjectDataBase)archetypeData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads field-1 elements as ArchetypeData; fields with other numbers are skipped, so input
    /// that carries extra fields still reads.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.ArchetypeData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.ArchetypeData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.ArchetypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ArchetypeData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    // Same creation step as the default branch, so whichever field comes first,
                    // known or not, creates the manager.
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.ArchetypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ArchetypeData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.ArchetypeData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.ArchetypeData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.ArchetypeData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The base reader must return an ArchetypeData here, or the cast throws.
                        ArchetypeData archetypeData = (ArchetypeData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(archetypeData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    // The list is set on the manager only after its run ends, so m_data is not
                    // assigned part-way through a run of elements.
                    List<global::Phoenix.ArchetypeData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Covers the empty message; otherwise the manager created while reading fields is
        // returned.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.ArchetypeData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ArchetypeData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes SpellData elements as consecutive field-1 sub-messages. An element's position in
    /// m_data decides its position on the wire.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.SpellData> data, ProtoWriter writer)
    {
        // A non-null manager of exactly this closed generic type is required; GetType on null
        // throws, and a derived type is rejected.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.SpellData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.SpellData>), data.GetType());
        List<global::Phoenix.SpellData> dataList = data.m_data;
        if(dataList == null)
            return;
        using(List<global::Phoenix.SpellData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.SpellData item = enumerator.Current;
                // Each element gets its own field header, so a list of n elements writes n headers
                // and n length-prefixed bodies.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SpellData spellData = item;
                SubItemToken token = ProtoWriter.StartSubItem(spellData, writer);
                Write((ObjectDataBase)spellData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a SpellData manager; the result holds the elements of the last field-1 run seen, in
    /// wire order.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.SpellData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.SpellData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.SpellData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.SpellData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // Consumes the unknown field so the next ReadFieldHeader starts at a field
                    // boundary.
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.SpellData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.SpellData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.SpellData> objectDataList1 = null;
                    // Always starts empty, so a run contributes only the elements read in this
                    // do-while.
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.SpellData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.SpellData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // The ObjectDataBase overload builds the element from null, and the result
                        // is cast back to SpellData.
                        SpellData spellData = (SpellData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(spellData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.SpellData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Reached with data null only when the message contained no fields.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.SpellData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.SpellData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes BuffData elements with the same framing as the other managers: header, StartSubItem,
    /// base Write, EndSubItem.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.BuffData> data, ProtoWriter writer)
    {
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.BuffData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.BuffData>), data.GetType());
        List<global::Phoenix.BuffData> dataList = data.m_data;
        // Nothing is written for a null list, which reads back as a manager whose m_data was never
        // assigned by Read.
        if(dataList == null)
            return;
        using(List<global::Phoenix.BuffData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.BuffData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                BuffData buffData = item;
                // StartSubItem and EndSubItem must stay paired per element; an exception between
                // them leaves the writer inside an unfinished frame.
                SubItemToken token = ProtoWriter.StartSubItem(buffData, writer);
                Write((ObjectDataBase)buffData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a BuffData manager, filling data if it is supplied and otherwise creating and noting
    /// one.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.BuffData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.BuffData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.BuffData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.BuffData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // Unknown field numbers are consumed whole and otherwise ignored.
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.BuffData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.BuffData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.BuffData> objectDataList1 = null;
                    // A fresh list per run replaces m_data; nothing from an earlier run or a
                    // supplied manager survives.
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.BuffData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.BuffData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        BuffData buffData = (BuffData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(buffData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.BuffData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Empty input still yields a new, noted BuffData manager.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.BuffData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.BuffData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes ShopData elements from m_data, one length-delimited field-1 entry each, preserving
    /// list order.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.ShopData> data, ProtoWriter writer)
    {
        // Runtime type must equal the closed generic exactly; anything derived goes to
        // ThrowUnexpectedSubtype.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.ShopData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.ShopData>), data.GetType());
        List<global::Phoenix.ShopData> dataList = data.m_data;
        if(dataList == null)
            return;
        using(List<global::Phoenix.ShopData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.ShopData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ShopData shopData = item;
                SubItemToken token = ProtoWriter.StartSubItem(shopData, writer);
                // Delegates the element body to the ObjectDataBase overload; this method writes
                // only the framing.
                Write((ObjectDataBase)shopData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a ShopData manager; every field-1 run is read into a new list that becomes m_data.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.ShopData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.ShopData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    // Creates the manager before skipping, so it is registered even if no field 1
                    // ever appears.
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.ShopData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ShopData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.ShopData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ShopData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.ShopData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.ShopData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.ShopData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Casts the base reader's result to ShopData; a different runtime type
                        // throws InvalidCastException.
                        ShopData shopData = (ShopData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(shopData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.ShopData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // No fields means no manager yet, so one is made and noted here.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.ShopData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.ShopData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes UnitEntityData elements; with m_data of two items, the output is two field-1 headers,
    /// each followed by one sub-message.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.UnitEntityData> data, ProtoWriter writer)
    {
        // Non-null input is required, and derived manager types are rejected before any output.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.UnitEntityData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.UnitEntityData>), data.GetType());
        List<global::Phoenix.UnitEntityData> dataList = data.m_data;
        if(dataList == null)
            return;
        using(List<global::Phoenix.UnitEntityData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.UnitEntityData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                UnitEntityData unitEntityData = item;
                SubItemToken token = ProtoWriter.StartSubItem(unitEntityData, writer);
                // The element is written through its ObjectDataBase view inside the sub-item
                // opened just above.
                Write((ObjectDataBase)unitEntityData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a UnitEntityData manager; interleaved fields split field-1 entries into separate runs,
    /// and only the last run remains in m_data.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.UnitEntityData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.UnitEntityData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.UnitEntityData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.UnitEntityData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // SkipField moves past any field this reader does not handle.
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.UnitEntityData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.UnitEntityData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.UnitEntityData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.UnitEntityData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.UnitEntityData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Builds one element through the base reader and casts it back to
                        // UnitEntityData.
                        UnitEntityData unitEntityData = (UnitEntityData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(unitEntityData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.UnitEntityData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Only an empty message arrives here without a manager.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.UnitEntityData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.UnitEntityData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes RuneEntityData elements in m_data order as repeated field 1.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.RuneEntityData> data, ProtoWriter writer)
    {
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.RuneEntityData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.RuneEntityData>), data.GetType());
        List<global::Phoenix.RuneEntityData> dataList = data.m_data;
        // A null list yields an empty message, the same as an empty list.
        if(dataList == null)
            return;
        using(List<global::Phoenix.RuneEntityData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.RuneEntityData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                RuneEntityData runeEntityData = item;
                SubItemToken token = ProtoWriter.StartSubItem(runeEntityData, writer);
                // The base overload writes each element's fields between StartSubItem and
                // EndSubItem.
                Write((ObjectDataBase)runeEntityData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Reads a RuneEntityData manager, reusing data when it is given; the returned value is never
    /// null.
    /// </summary>
    private static global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneEntityData> Read(global::DalviVan.ObjectDataManagerData<global::Phoenix.RuneEntityData> data, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                default:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.RuneEntityData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.RuneEntityData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    // Unknown fields are skipped after the manager exists, so it is registered
                    // whatever fields arrive.
                    reader.SkipField();
                    continue;
                case 1:
                    if(data == null)
                    {
                        ObjectDataManagerData<global::Phoenix.RuneEntityData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.RuneEntityData>();
                        ProtoReader.NoteObject(objectDataManagerData, reader);
                        data = objectDataManagerData;
                    }
                    List<global::Phoenix.RuneEntityData> objectDataList1 = null;
                    if(objectDataList1 == null)
                        objectDataList1 = new List<global::Phoenix.RuneEntityData>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        List<global::Phoenix.RuneEntityData> objectDataList2 = objectDataList1;
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // New elements come from the base reader starting from null and are cast
                        // to RuneEntityData.
                        RuneEntityData runeEntityData = (RuneEntityData)Read((ObjectDataBase)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        objectDataList2.Add(runeEntityData);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    List<global::Phoenix.RuneEntityData> objectDataList3 = objectDataList1;
                    if(objectDataList3 != null)
                    {
                        data.m_data = objectDataList3;
                    }
                    continue;
            }
        }
        // Handles the no-field case with a newly created and noted manager.
        if(data == null)
        {
            ObjectDataManagerData<global::Phoenix.RuneEntityData> objectDataManagerData = new ObjectDataManagerData<global::Phoenix.RuneEntityData>();
            ProtoReader.NoteObject(objectDataManagerData, reader);
            return objectDataManagerData;
        }
        else
            return data;
    }

    /// <summary>
    /// Writes RuneData elements as length-delimited field-1 entries, one per element, in m_data
    /// order.
    /// </summary>
    private static void Write(ObjectDataManagerData<global::Phoenix.RuneData> data, ProtoWriter writer)
    {
        // Only a non-null manager of this exact closed generic type is written; a derived type
        // goes to ThrowUnexpectedSubtype.
        if(data.GetType() != typeof(ObjectDataManagerData<global::Phoenix.RuneData>))
            ThrowUnexpectedSubtype(typeof(ObjectDataManagerData<global::Phoenix.RuneData>), data.GetType());
        List<global::Phoenix.RuneData> dataList = data.m_data;
        // No elements means no output at all for this manager.
        if(dataList == null)
            return;
        using(List<global::Phoenix.RuneData>.Enumerator enumerator = dataList.GetEnumerator())
        {
            while(enumerator.MoveNext())
            {
                global::Phoenix.RuneData item = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                RuneData runeData = item;
                SubItemToken token = ProtoWriter.StartSubItem(runeData, writer);
                // Element fields are written by the ObjectDataBase overload inside the frame
                // opened for this element.
                Write((ObjectDataBase)runeData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
#pragma warning restore 1591
