public sealed partial class PhoenixLibSerializer : ProtoBuf.Meta.TypeModel
{
#pragma warning disable CS0612

    /// <summary>
    /// Serializes a ColorWrapper as four optional float fields, r, g, b and a, under field numbers
    /// 1 to 4, each with its own header. The matching Read overload below must use the same
    /// numbers, or a value written for one channel is read into another.
    /// </summary>
    private static void Write(DalviVan.Proto.ColorWrapper _write_object_ref, ProtoBuf.ProtoWriter dest)
    {
        // The check compares exact runtime types, so an instance of a class derived from
        // ColorWrapper is rejected rather than written with only its base fields. A null argument
        // fails here at GetType, before anything is written.
        if (_write_object_ref.GetType() != typeof(DalviVan.Proto.ColorWrapper))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.Proto.ColorWrapper), _write_object_ref.GetType());
        }
        // Each channel is written only when it compares unequal to 0f. Because -0f == 0f, negative
        // zero is skipped too, while NaN compares unequal and is written. A color with r = 1, g =
        // 0, b = 0, a = 1 therefore produces only fields 1 and 4.
        float r = _write_object_ref.r;
        if (r != 0f)
        {
            // Fixed32 puts the float in exactly four bytes after the header, whatever its value.
            // ReadSingle expects this encoding on the way back.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(r, dest);
        }
        float g = _write_object_ref.g;
        if (g != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(g, dest);
        }
        float b = _write_object_ref.b;
        if (b != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(b, dest);
        }
        // Alpha follows the same rule, so a fully transparent color sends no alpha field. The
        // reader then keeps whatever alpha its target already holds.
        float a = _write_object_ref.a;
        if (a != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(a, dest);
        }
    }

    /// <summary>
    /// Deserializes fields into from_obj_ref, which may be an existing instance to merge into or
    /// null. Fields absent from the stream leave the target untouched, and a field number that
    /// appears twice ends with its last value.
    /// </summary>
    private static DalviVan.Proto.ColorWrapper Read(DalviVan.Proto.ColorWrapper from_obj_ref, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, and a value of zero or less once the
        // current message ends, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            // Unknown field numbers still create the object, and SkipField then consumes their
            // payload so the reader stays aligned on the next header. Without the skip, the unread
            // bytes would be taken as the next header.
            default:
                // The instance is created lazily so a caller-supplied object is reused. NoteObject
                // registers a newly made instance with the reader right after construction, before
                // any of its fields are read.
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.ColorWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                source.SkipField();
                break;
            case 1:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.ColorWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                // Assigns r directly with no clamping, so values outside 0 to 1, or NaN, come back
                // exactly as they were written.
                from_obj_ref.r = source.ReadSingle();
                break;
            case 2:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.ColorWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.g = source.ReadSingle();
                break;
            case 3:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.ColorWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.b = source.ReadSingle();
                break;
            case 4:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.ColorWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.a = source.ReadSingle();
                break;
            }
        }
        // An empty message, such as the one written when every channel is 0, reaches here with no
        // fields read. The object is still created and registered, so a caller that passed null
        // never receives null.
        if (from_obj_ref == null)
        {
            from_obj_ref = new DalviVan.Proto.ColorWrapper();
            ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
        }
        return from_obj_ref;
    }

    /// <summary>
    /// Writes the four edges as floats under fields 1 to 4 in the order xmin, ymin, xmax, ymax.
    /// Values go out as stored, and neither side enforces any ordering between minimum and maximum.
    /// </summary>
    private static void Write(DalviVan.Proto.RectWrapper _write_object_ref, ProtoBuf.ProtoWriter dest)
    {
        // Uses the same exact-type check as for colors: derived types are rejected, and a null
        // argument fails at GetType.
        if (_write_object_ref.GetType() != typeof(DalviVan.Proto.RectWrapper))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.Proto.RectWrapper), _write_object_ref.GetType());
        }
        // As with colors, each edge equal to 0f or -0f is left out. A rect with corners at (0, 0)
        // and (4, 3) writes only fields 3 and 4: eight bytes of payload plus two one-byte headers.
        float xmin = _write_object_ref.xmin;
        if (xmin != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(xmin, dest);
        }
        float ymin = _write_object_ref.ymin;
        if (ymin != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(ymin, dest);
        }
        float xmax = _write_object_ref.xmax;
        if (xmax != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(xmax, dest);
        }
        float ymax = _write_object_ref.ymax;
        if (ymax != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(ymax, dest);
        }
    }

    /// <summary>
    /// Merges into from_obj_ref or builds a new RectWrapper. Absent edges keep the target's
    /// existing values, so on a reused instance an edge the sender had at zero keeps its old value.
    /// </summary>
    private static DalviVan.Proto.RectWrapper Read(DalviVan.Proto.RectWrapper from_obj_ref, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            // Skipping unknown fields keeps this four-edge reader working with streams that carry
            // extra field numbers.
            default:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.RectWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                source.SkipField();
                break;
            case 1:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.RectWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                // Edges are assigned one at a time as fields arrive, so xmax may be set before
                // xmin if the stream order differs from the write order.
                from_obj_ref.xmin = source.ReadSingle();
                break;
            case 2:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.RectWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.ymin = source.ReadSingle();
                break;
            case 3:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.RectWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.xmax = source.ReadSingle();
                break;
            case 4:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.RectWrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.ymax = source.ReadSingle();
                break;
            }
        }
        // Guarantees a non-null result for a zero-length message, such as the one an all-zero rect
        // produces.
        if (from_obj_ref == null)
        {
            from_obj_ref = new DalviVan.Proto.RectWrapper();
            ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
        }
        return from_obj_ref;
    }

    /// <summary>
    /// Writes the two integer components as varints under fields 1 and 2. Zero components are
    /// omitted, the same way as the float fields above.
    /// </summary>
    private static void Write(DalviVan.Proto.Vector2int32Wrapper _write_object_ref, ProtoBuf.ProtoWriter dest)
    {
        if (_write_object_ref.GetType() != typeof(DalviVan.Proto.Vector2int32Wrapper))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.Proto.Vector2int32Wrapper), _write_object_ref.GetType());
        }
        // With Variant, small non-negative values are short: x = 5 takes one byte after the header
        // and x = 300 takes two. Any negative int32 is sign-extended to 64 bits and takes ten
        // bytes, so y = -1 costs eleven bytes including its header.
        int x = _write_object_ref.x;
        if (x != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(x, dest);
        }
        int y = _write_object_ref.y;
        if (y != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(y, dest);
        }
    }

    /// <summary>
    /// Reads components with ReadInt32, which matches the Variant encoding used by Write, so
    /// negative values written as ten-byte varints come back with their sign.
    /// </summary>
    private static DalviVan.Proto.Vector2int32Wrapper Read(DalviVan.Proto.Vector2int32Wrapper from_obj_ref, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            // Unknown fields are skipped after the object is created, as in the float readers.
            default:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector2int32Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                source.SkipField();
                break;
            case 1:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector2int32Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                // A repeated field 1 replaces x, so the last occurrence in the stream wins.
                from_obj_ref.x = source.ReadInt32();
                break;
            case 2:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector2int32Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.y = source.ReadInt32();
                break;
            }
        }
        // A vector at (0, 0) arrives as an empty message and is still returned as a new,
        // registered instance.
        if (from_obj_ref == null)
        {
            from_obj_ref = new DalviVan.Proto.Vector2int32Wrapper();
            ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
        }
        return from_obj_ref;
    }

    /// <summary>
    /// Writes x and y as Fixed32 floats under fields 1 and 2. Unlike the integer vector above, each
    /// nonzero component always takes four bytes regardless of its size.
    /// </summary>
    private static void Write(DalviVan.Proto.Vector2Wrapper _write_object_ref, ProtoBuf.ProtoWriter dest)
    {
        if (_write_object_ref.GetType() != typeof(DalviVan.Proto.Vector2Wrapper))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.Proto.Vector2Wrapper), _write_object_ref.GetType());
        }
        // A vector (0, 2.5) writes only field 2, and the reader then leaves x at the target's
        // current value.
        float x = _write_object_ref.x;
        if (x != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(x, dest);
        }
        float y = _write_object_ref.y;
        if (y != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(y, dest);
        }
    }

    /// <summary>
    /// Follows the same lazy-create, merge and skip pattern as the other readers, for two float
    /// fields.
    /// </summary>
    private static DalviVan.Proto.Vector2Wrapper Read(DalviVan.Proto.Vector2Wrapper from_obj_ref, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            default:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector2Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                source.SkipField();
                break;
            case 1:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector2Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.x = source.ReadSingle();
                break;
            case 2:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector2Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.y = source.ReadSingle();
                break;
            }
        }
        // Ensures the zero vector, which writes nothing, still reads back as an object.
        if (from_obj_ref == null)
        {
            from_obj_ref = new DalviVan.Proto.Vector2Wrapper();
            ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
        }
        return from_obj_ref;
    }

    /// <summary>
    /// Adds z as field 3 to the two-component layout. A stream written from a Vector2Wrapper and
    /// read by this overload yields x and y with z left unchanged; in the reverse direction, field
    /// 3 is skipped as unknown.
    /// </summary>
    private static void Write(DalviVan.Proto.Vector3Wrapper _write_object_ref, ProtoBuf.ProtoWriter dest)
    {
        if (_write_object_ref.GetType() != typeof(DalviVan.Proto.Vector3Wrapper))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.Proto.Vector3Wrapper), _write_object_ref.GetType());
        }
        float x = _write_object_ref.x;
        if (x != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(x, dest);
        }
        float y = _write_object_ref.y;
        if (y != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(y, dest);
        }
        // z follows the same zero-omission rule: -0f and 0f are both left out, while NaN and
        // infinities are written.
        float z = _write_object_ref.z;
        if (z != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(z, dest);
        }
    }

    /// <summary>
    /// Reads up to three float fields into from_obj_ref, creating and registering it when first
    /// needed.
    /// </summary>
    private static DalviVan.Proto.Vector3Wrapper Read(DalviVan.Proto.Vector3Wrapper from_obj_ref, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            default:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector3Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                // Skipping keeps the reader aligned when the stream carries a field number above
                // 3, such as the w field a four-component writer emits.
                source.SkipField();
                break;
            case 1:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector3Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.x = source.ReadSingle();
                break;
            case 2:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector3Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.y = source.ReadSingle();
                break;
            case 3:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector3Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.z = source.ReadSingle();
                break;
            }
        }
        // Covers the zero-length message produced by writing (0, 0, 0).
        if (from_obj_ref == null)
        {
            from_obj_ref = new DalviVan.Proto.Vector3Wrapper();
            ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
        }
        return from_obj_ref;
    }

    /// <summary>
    /// Writes x, y, z and w under fields 1 to 4, the same numbering Vector3Wrapper uses for its
    /// first three, so the two layouts share their leading fields.
    /// </summary>
    private static void Write(DalviVan.Proto.Vector4Wrapper _write_object_ref, ProtoBuf.ProtoWriter dest)
    {
        if (_write_object_ref.GetType() != typeof(DalviVan.Proto.Vector4Wrapper))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(DalviVan.Proto.Vector4Wrapper), _write_object_ref.GetType());
        }
        float x = _write_object_ref.x;
        if (x != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(x, dest);
        }
        float y = _write_object_ref.y;
        if (y != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(y, dest);
        }
        float z = _write_object_ref.z;
        if (z != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(z, dest);
        }
        // w is omitted when zero, so the reader cannot tell a stored w of 0 from a missing w.
        float w = _write_object_ref.w;
        if (w != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(w, dest);
        }
    }

    /// <summary>
    /// Reads up to four float fields, merging into an existing instance when one is given.
    /// </summary>
    private static DalviVan.Proto.Vector4Wrapper Read(DalviVan.Proto.Vector4Wrapper from_obj_ref, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            default:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector4Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                source.SkipField();
                break;
            case 1:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector4Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.x = source.ReadSingle();
                break;
            case 2:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector4Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.y = source.ReadSingle();
                break;
            case 3:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector4Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                from_obj_ref.z = source.ReadSingle();
                break;
            case 4:
                if (from_obj_ref == null)
                {
                    from_obj_ref = new DalviVan.Proto.Vector4Wrapper();
                    ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
                }
                // Assigns w from the four-byte float and, like the other components, stores it
                // unchanged.
                from_obj_ref.w = source.ReadSingle();
                break;
            }
        }
        // Returns a registered instance even when no field arrived, so callers need no null check
        // on the result.
        if (from_obj_ref == null)
        {
            from_obj_ref = new DalviVan.Proto.Vector4Wrapper();
            ProtoBuf.ProtoReader.NoteObject(from_obj_ref, source);
        }
        return from_obj_ref;
    }

#pragma warning restore CS0612
}
