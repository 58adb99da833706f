/*
 * Reads and writes generic ObjectDataManagerData containers in the protobuf wire format, one Read
 * overload per element type and matching Write overloads, plus a lookup from type to model key.
 * Each container has the same wire shape: its list m_data is written as repeated length-delimited
 * field 1, one sub-item per element, and on read any other field is skipped. Element bodies are
 * not handled here. Each Write and Read passes the element to the overloads that take
 * ObjectDataBase, inside a StartSubItem/EndSubItem pair that frames the item's length. A Read and
 * its Write must keep the same field number and sub-item framing, or stored data can no longer be
 * read back.
 */
using System;
using System.Collections.Generic;
using DalviVan;
using ProtoBuf;
using Phoenix;
using UnityEngine;
public sealed partial class PhoenixLibSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a container whose only known member is the repeated field 1 (m_data). If obj__local is
    /// passed in, it is filled in place; otherwise a new instance is created.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.InAppProductData> Read(DalviVan.ObjectDataManagerData<Phoenix.InAppProductData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        // The field number is kept in a local because the while condition both assigns and tests
        // it, and the switch then routes on it.
        int fieldNumber__local;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; any positive value is a field number.
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            // Field 1 is the only number this container gives meaning to; every other number goes
            // to default, including any number the writer never emits.
            switch (fieldNumber__local)
            {
                // Worked trace: for a body with headers 1,1,1 and then its end, this case is
                // entered once. The while condition took the first header and TryReadFieldHeader
                // takes the other two, so the list ends with three items.
                case 1:
                    {
                        // Casting to object makes this a plain reference test, so no user-defined
                        // == operator on the container type can change the outcome.
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.InAppProductData>();
                            // NoteObject registers the instance with the reader as soon as it is
                            // created, before any contents are read, so reference tracking sees
                            // the same object that is returned.
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        // A new list is made every time field 1 is met and then assigned to
                        // m_data. If field 1 appears again after some other field, the items read
                        // earlier are replaced, not appended. Contiguous repeats are collected
                        // into one list by the loop below.
                        List<Phoenix.InAppProductData> list__local = null;
                        // list__local was set to null just above, so this branch always runs and
                        // each run of field 1 starts from a fresh, empty list.
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.InAppProductData>();
                        }
                        // This holds the field number (1), not a wire type. TryReadFieldHeader
                        // uses it to take the next header only if it is the same field, so a run
                        // of items such as 1,1,1 is read in one pass.
                        int wireType_new__local = reader__local.FieldNumber;
                        // This is a do/while because the header for the first item has already
                        // been read, so at least one item is always added.
                        do
                        {
                            // list__local_new refers to the same list object as list__local, so
                            // each Add lands in the list that is later stored in m_data.
                            List<Phoenix.InAppProductData> list__local_new = list__local;
                            // StartSubItem and EndSubItem must stay paired around the item read.
                            // EndSubItem checks that the length-prefixed item was consumed
                            // exactly, so the reader stays aligned for the next header.
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            // The item is read through the base ObjectDataBase reader and then
                            // cast. If the data yields an object of another type, the cast throws
                            // InvalidCastException; a null result is added to the list as null.
                            Phoenix.InAppProductData newItem__local = (Phoenix.InAppProductData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            // Items are added in stream order, which is the order the Write
                            // methods emit them from m_data, so a round trip keeps element order.
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        // list__local is never null at this point, so this test always passes and
                        // m_data always receives the list just built.
                        if ((object)list__local != null)
                        {
                            // This is an assignment, not a merge. When a filled obj__local is
                            // passed in, the list it held before is dropped and only the items of
                            // this run remain.
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        // A body holding only unknown fields still gets its container here, on the
                        // first such field, so the instance exists before any bytes are skipped.
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.InAppProductData>();
                            // Noting the object before SkipField keeps the same order as case 1:
                            // the instance is registered first and its contents are consumed
                            // after.
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        // Unknown field numbers are skipped, not rejected, so data written with
                        // more fields can still be read. The container is still created so the
                        // method never returns null.
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        // On empty input, or input with no fields, a new empty container is returned and m_data is
        // left at whatever the constructor gives it. No field 1 is present in that case, and none
        // is ever written for a null or an empty list.
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.InAppProductData>();
            // NoteObject runs on this path as well, so every return from Read hands back a
            // container the reader has recorded.
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        // When the caller passed a non-null obj__local, this is that same reference, filled in
        // place; callers should use the returned value either way.
        return obj__local;
    }
    /// <summary>
    /// Writes a container as a sequence of field-1 sub-items, one per element of m_data, in list
    /// order. The matching Read rebuilds the list in the same order.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        // Only this exact closed generic type is accepted; a derived type throws here instead of
        // being written without its extra members.
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData>), ((object)obj__local).GetType());
        }
        // m_data is read once into a local, and the loop below walks that list object.
        List<Phoenix.PlayerProgressData> list__local = obj__local.m_data;
        // A null list and an empty list both write nothing. Both read back the same way, with
        // m_data left as constructed, so the difference between them does not survive a round
        // trip.
        if ((object)list__local == null)
        {
        }
        else
        {
            // Enumerating a List<T> throws InvalidOperationException if the list changes during
            // the loop, so m_data must not be modified while this Write runs.
            List<Phoenix.PlayerProgressData> list__local_iter = list__local;
            // Worked example: an m_data of three items writes three field-1 records, each a
            // header, a length and a body. The matching Read rebuilds a three-item list in the
            // same order.
            foreach (Phoenix.PlayerProgressData item__local in list__local_iter)
            {
                // Each item is written as its own length-delimited field 1, not packed. This
                // matches the reader, which expects one header per item.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                // The item is passed to StartSubItem so the writer can track it while its body is
                // written. The matching EndSubItem writes the length for this item.
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                // The item is written through the base ObjectDataBase writer, so the body format
                // is chosen there, not by the element type of this list.
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Same reading rules as the other containers: field 1 items form m_data, other fields are
    /// skipped, and a non-null container is always returned.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData> Read(DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            // Worked trace: headers 1,1,7,1 give a first run of two items, then field 7 is
            // skipped, then a second run of one item replaces the first, so m_data ends with one
            // item.
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.PlayerProgressData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.PlayerProgressData>();
                        }
                        // Only case 1 reaches this line, so the value captured is always 1. It is
                        // taken before the loop because the reader's FieldNumber moves on with
                        // each header read.
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.PlayerProgressData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            // No existing element is passed in, so each list entry is whatever the
                            // ObjectDataBase reader builds from this sub-item's bytes.
                            Phoenix.PlayerProgressData newItem__local = (Phoenix.PlayerProgressData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        // The same rules hold here: a later, separate run of field 1 replaces this
                        // list.
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        // SkipField relies on the wire type of the header just read to know how
                        // much to pass over, so nothing may be read between ReadFieldHeader and
                        // this call.
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        // This branch is reached when the loop ran zero times, for example on a body of length 0
        // written from a null or empty m_data.
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.PlayerProgressData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per NewsData item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.NewsData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        // GetType is called on obj__local, so a null container throws NullReferenceException here;
        // callers must pass a non-null instance.
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.NewsData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.NewsData>), ((object)obj__local).GetType());
        }
        // A null m_data takes the empty branch below, so the container's body is written with no
        // fields at all.
        List<Phoenix.NewsData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.NewsData> list__local_iter = list__local;
            foreach (Phoenix.NewsData item__local in list__local_iter)
            {
                // WireType.String is the length-delimited wire type. It lets the reader open each
                // item with StartSubItem and step over it as one unit.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                // StartSubItem and EndSubItem must bracket exactly the one element body, or the
                // length recorded for it will not match the bytes written.
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the NewsData container with the same steps as the readers above: runs of field 1
    /// become m_data, other fields are skipped, and a registered, non-null container is returned.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.NewsData> Read(DalviVan.ObjectDataManagerData<Phoenix.NewsData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.NewsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.NewsData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.NewsData>();
                        }
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.NewsData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            // The element comes back typed as ObjectDataBase and is cast to
                            // NewsData; the base reader decides which concrete object is built.
                            Phoenix.NewsData newItem__local = (Phoenix.NewsData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.NewsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        // Skipping lets a body written with extra fields still be read, but those
                        // fields' values are not kept, because the Write methods here emit field 1
                        // only.
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.NewsData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per LeaguesData item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.LeaguesData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.LeaguesData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.LeaguesData>), ((object)obj__local).GetType());
        }
        List<Phoenix.LeaguesData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.LeaguesData> list__local_iter = list__local;
            foreach (Phoenix.LeaguesData item__local in list__local_iter)
            {
                // Each element gets its own header. There is no count prefix, so the number of
                // items is known only from the number of field-1 headers.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                // Element bodies are written by the ObjectDataBase overload, so a change to
                // element layout belongs there, not in this container writer.
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the LeaguesData container under the same rules as the other readers, including
    /// replacement of m_data by each separate run of field 1.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.LeaguesData> Read(DalviVan.ObjectDataManagerData<Phoenix.LeaguesData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.LeaguesData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.LeaguesData>();
                        }
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.LeaguesData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            Phoenix.LeaguesData newItem__local = (Phoenix.LeaguesData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            // Each pass of the do/while adds exactly one element, so the list
                            // length equals the number of consecutive field-1 headers in this run.
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per LeaguesRewardsData
    /// item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData>), ((object)obj__local).GetType());
        }
        List<Phoenix.LeaguesRewardsData> list__local = obj__local.m_data;
        // The empty branch leaves the writer untouched; an empty list reaches the same result by
        // running the foreach zero times.
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.LeaguesRewardsData> list__local_iter = list__local;
            foreach (Phoenix.LeaguesRewardsData item__local in list__local_iter)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the LeaguesRewardsData container in the same way: field 1 items in stream order, other
    /// fields skipped, and a non-null container returned.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData> Read(DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.LeaguesRewardsData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.LeaguesRewardsData>();
                        }
                        // Example: with headers 1,1 followed by 3, TryReadFieldHeader takes the
                        // second 1, then sees 3 and leaves it unread. The outer while then reads 3
                        // next and sends it to default.
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.LeaguesRewardsData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            Phoenix.LeaguesRewardsData newItem__local = (Phoenix.LeaguesRewardsData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesRewardsData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per LeaguesTHLevelsData
    /// item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData>), ((object)obj__local).GetType());
        }
        // Only m_data is written; any other state on the container is not part of this format and
        // does not survive a round trip.
        List<Phoenix.LeaguesTHLevelsData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.LeaguesTHLevelsData> list__local_iter = list__local;
            foreach (Phoenix.LeaguesTHLevelsData item__local in list__local_iter)
            {
                // The field number 1 here must stay equal to case 1 in the matching Read; changing
                // either one alone makes stored items be skipped as unknown fields.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the LeaguesTHLevelsData container with the shared rules; the element type matters only
    /// in the cast after each base read.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData> Read(DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.LeaguesTHLevelsData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.LeaguesTHLevelsData>();
                        }
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.LeaguesTHLevelsData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            Phoenix.LeaguesTHLevelsData newItem__local = (Phoenix.LeaguesTHLevelsData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.LeaguesTHLevelsData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per DamageTypeModData
    /// item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        // Because this check comes before anything is written, a rejected subtype leaves no
        // partial field-1 records behind.
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData>), ((object)obj__local).GetType());
        }
        List<Phoenix.DamageTypeModData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.DamageTypeModData> list__local_iter = list__local;
            // Elements are written in list index order, from 0 up to Count minus 1.
            foreach (Phoenix.DamageTypeModData item__local in list__local_iter)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the DamageTypeModData container with the shared rules.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData> Read(DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.DamageTypeModData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.DamageTypeModData>();
                        }
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.DamageTypeModData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            Phoenix.DamageTypeModData newItem__local = (Phoenix.DamageTypeModData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            // A run of field 1 replaces m_data, but an absent field 1 leaves a
                            // passed-in container's m_data untouched, so these two cases give
                            // different results.
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.DamageTypeModData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per SocialObjectsData
    /// item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData>), ((object)obj__local).GetType());
        }
        // m_data is the only member read from the container, so the list it references at call
        // time is exactly what gets written.
        List<Phoenix.SocialObjectsData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.SocialObjectsData> list__local_iter = list__local;
            foreach (Phoenix.SocialObjectsData item__local in list__local_iter)
            {
                // Worked example: two SocialObjectsData items give two field-1 records back to
                // back. The reader collects them into one run and one two-item list.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                // The cast to ObjectDataBase selects the base overload at compile time; the
                // element bodies of every container writer in this class go through that same
                // method.
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the SocialObjectsData container with the shared rules; items from separate runs of
    /// field 1 are not combined.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData> Read(DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.SocialObjectsData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.SocialObjectsData>();
                        }
                        // TryReadFieldHeader is given 1 here, so only a header for field 1
                        // continues the loop; any other number ends this run.
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.SocialObjectsData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            Phoenix.SocialObjectsData newItem__local = (Phoenix.SocialObjectsData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            // The element is added only after EndSubItem, so it is stored only
                            // once its sub-item has been closed and checked.
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.SocialObjectsData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per GuildChestRewardsData
    /// item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData>), ((object)obj__local).GetType());
        }
        List<Phoenix.GuildChestRewardsData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.GuildChestRewardsData> list__local_iter = list__local;
            foreach (Phoenix.GuildChestRewardsData item__local in list__local_iter)
            {
                // Each element costs one header, one length and its body, so an empty m_data
                // writes zero bytes for the container's fields.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the GuildChestRewardsData container; its steps match the other container readers in
    /// this class and differ only in element type.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData> Read(DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.GuildChestRewardsData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.GuildChestRewardsData>();
                        }
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.GuildChestRewardsData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            // Each element comes from its own fresh read with null, so no element
                            // object is reused between list entries or between runs.
                            Phoenix.GuildChestRewardsData newItem__local = (Phoenix.GuildChestRewardsData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.GuildChestRewardsData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        return obj__local;
    }
    /// <summary>
    /// Same layout as the other containers: one length-delimited field 1 per GuildTaskData item.
    /// </summary>
    private static void Write(DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData> obj__local, global::ProtoBuf.ProtoWriter writer__local)
    {
        // The exact-type test uses GetType, so obj__local must not be null when this Write is
        // called.
        if (((object)obj__local).GetType() != typeof(DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData>))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData>), ((object)obj__local).GetType());
        }
        List<Phoenix.GuildTaskData> list__local = obj__local.m_data;
        if ((object)list__local == null)
        {
        }
        else
        {
            List<Phoenix.GuildTaskData> list__local_iter = list__local;
            foreach (Phoenix.GuildTaskData item__local in list__local_iter)
            {
                // The header, StartSubItem, body write and EndSubItem must happen in this order
                // for each element. The length the reader checks is the one EndSubItem records.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer__local);
                SubItemToken token__local = ProtoWriter.StartSubItem(item__local, writer__local);
                Write((global::DalviVan.ObjectDataBase)item__local, writer__local);
                ProtoWriter.EndSubItem(token__local, writer__local);
            }
        }
    }
    /// <summary>
    /// Reads the GuildTaskData container. The list is filled by the base element reader and stored
    /// on m_data once each run of field 1 ends.
    /// </summary>
    private static DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData> Read(DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData> obj__local, global::ProtoBuf.ProtoReader reader__local)
    {
        int fieldNumber__local;
        while ((fieldNumber__local = reader__local.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber__local)
            {
                case 1:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        List<Phoenix.GuildTaskData> list__local = null;
                        if ((object)list__local == null)
                        {
                            list__local = new List<Phoenix.GuildTaskData>();
                        }
                        int wireType_new__local = reader__local.FieldNumber;
                        do
                        {
                            List<Phoenix.GuildTaskData> list__local_new = list__local;
                            SubItemToken token__local = ProtoReader.StartSubItem(reader__local);
                            Phoenix.GuildTaskData newItem__local = (Phoenix.GuildTaskData)(object)Read((global::DalviVan.ObjectDataBase)null, reader__local);
                            ProtoReader.EndSubItem(token__local, reader__local);
                            // Worked trace: headers 1,1 and then the end add two elements here.
                            // TryReadFieldHeader finds no further field-1 header, the run closes
                            // and m_data gets the two-item list.
                            list__local_new.Add(newItem__local);
                        } while (reader__local.TryReadFieldHeader(wireType_new__local));
                        list__local = list__local;
                        if ((object)list__local != null)
                        {
                            obj__local.m_data = list__local;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj__local == null)
                        {
                            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData>();
                            ProtoReader.NoteObject(obj__local, reader__local);
                        }
                        // Unknown fields are passed over one header at a time, so each one takes
                        // one pass of the outer loop.
                        reader__local.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj__local == null)
        {
            obj__local = new DalviVan.ObjectDataManagerData<Phoenix.GuildTaskData>();
            ProtoReader.NoteObject(obj__local, reader__local);
        }
        // The return value is never null: each path through the loop, or the check above, creates
        // and notes a container when none was given.
        return obj__local;
    }

    /// <summary>
    /// Maps a type to its key in knownTypes. Types not in the table give -1, so callers must treat
    /// -1 as an unknown type, not as a valid key.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        // The lookup uses only the Type passed in and tries no base type or interface, so a type
        // absent from knownTypes yields -1 even when a related type is listed.
        int result;
        if (knownTypes.TryGetValue(type, out result)) return result;
        // -1 is returned only when the lookup fails; any value stored in knownTypes is returned
        // unchanged.
        return -1;
    }

}
