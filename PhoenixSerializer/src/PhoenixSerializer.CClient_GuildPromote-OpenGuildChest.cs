public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Decodes a CClient_GuildPromoteMember by reading field headers until ReadFieldHeader returns
    /// 0 or less, which ends the current message or sub-item. object_ may arrive null, and each
    /// branch creates it lazily, so fields merge into a caller-supplied instance when one is given.
    /// Fields 1 to 3 map to SessionInfo, PlayerId and MemberId, and any other number is kept as
    /// extension data.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildPromoteMember Read(Phoenix.NetProtocol.CClient_GuildPromoteMember object_, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                // The creation check is repeated in every branch because the first field on the
                // wire may be any of them. NoteObject registers the new instance with the reader
                // right after construction, before any of its fields are filled.
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildPromoteMember(), reader);
                // The current SessionInfo, possibly null, is handed to the CSessionInfo overload.
                // A second field 1 in the same stream is therefore read on top of the first
                // instead of starting from an empty value.
                Phoenix.NetProtocol.CSessionInfo value_ = object_.SessionInfo;
                // StartSubItem and EndSubItem must bracket the nested read so it stops at the
                // length-delimited boundary of field 1. The token returned here is the one
                // EndSubItem expects.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Phoenix.NetProtocol.CSessionInfo value = Read(value_, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                Phoenix.NetProtocol.CSessionInfo value__ = value;
                // A null result leaves the existing SessionInfo as it was rather than clearing it.
                if (value__ != null)
                    object_.SessionInfo = value__;
            }
            else if (field == 2) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildPromoteMember(), reader);
                // Scalar fields overwrite, so if field 2 occurs twice in one message the later
                // value wins.
                uint value = reader.ReadUInt32();
                object_.PlayerId = value;
            }
            else if (field == 3) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildPromoteMember(), reader);
                uint value = reader.ReadUInt32();
                object_.MemberId = value;
            }
            else {
                // Unknown field numbers, for example 4, go to AppendExtensionData so they are kept
                // on the object and can be emitted again by a Write overload.
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildPromoteMember(), reader);
                reader.AppendExtensionData(object_);
            }
        }
        // An empty message, where the loop body never runs, still yields a new default instance
        // instead of null.
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildPromoteMember(), reader);
        return object_;
    }

    /// <summary>
    /// Encodes a CClient_GuildRejectRequest as field 1 SessionInfo, field 2 PlayerId and field 3
    /// MemberId, followed by any stored extension data.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_GuildRejectRequest object_, ProtoBuf.ProtoWriter writer) {
        // The check compares exact runtime types, so an instance of a derived class reaches
        // ThrowUnexpectedSubtype instead of being encoded with this layout.
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_GuildRejectRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GuildRejectRequest), object_.GetType());
        Phoenix.NetProtocol.CSessionInfo value__ = object_.SessionInfo;
        // SessionInfo is optional on the wire, so null writes nothing for field 1. When present,
        // the header uses wire type String, the length-delimited type, so the tag byte for field 1
        // is (1 << 3) | 2 = 0x0A.
        if (value__ != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // The token from StartSubItem must be passed to EndSubItem after the nested Write so
            // the writer can complete the length-prefixed block for the sub-message.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value__, writer);
            Write(value__, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // PlayerId and MemberId are written with no zero check, so a value of 0 still costs a tag
        // and a one-byte varint. For field 2 the tag is (2 << 3) | 0 = 0x10.
        uint value_ = object_.PlayerId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value_, writer);
        uint value___ = object_.MemberId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value___, writer);
        // Extension data captured by an earlier Read is appended after the known fields, so
        // unknown fields survive a read-then-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }

    /// <summary>
    /// Mirrors the GuildPromoteMember reader with the same field numbers and types: lazy creation
    /// per branch, merging into an existing SessionInfo, last value wins for the two uint fields,
    /// and extension data for everything else.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildRejectRequest Read(Phoenix.NetProtocol.CClient_GuildRejectRequest object_, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRejectRequest(), reader);
                Phoenix.NetProtocol.CSessionInfo value_ = object_.SessionInfo;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Phoenix.NetProtocol.CSessionInfo value = Read(value_, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                Phoenix.NetProtocol.CSessionInfo value__ = value;
                if (value__ != null)
                    object_.SessionInfo = value__;
            }
            else if (field == 2) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRejectRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.PlayerId = value;
            }
            else if (field == 3) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRejectRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.MemberId = value;
            }
            else {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRejectRequest(), reader);
                reader.AppendExtensionData(object_);
            }
        }
        // Guarantees a non-null result even when the message carried no fields.
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRejectRequest(), reader);
        return object_;
    }

    /// <summary>
    /// Uses the same layout as the reject-request writer: SessionInfo only when non-null, PlayerId
    /// and MemberId always, then extension data.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_GuildRemoveMember object_, ProtoBuf.ProtoWriter writer) {
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_GuildRemoveMember))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GuildRemoveMember), object_.GetType());
        Phoenix.NetProtocol.CSessionInfo value__ = object_.SessionInfo;
        if (value__ != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value__, writer);
            // Binds at compile time to the CSessionInfo overload because value__ is statically
            // typed as CSessionInfo.
            Write(value__, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        uint value_ = object_.PlayerId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value_, writer);
        uint value___ = object_.MemberId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value___, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }

    /// <summary>
    /// Reads fields 1 to 3 into SessionInfo, PlayerId and MemberId. It pairs with the Write above,
    /// so a change to a field number must be made in both.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildRemoveMember Read(Phoenix.NetProtocol.CClient_GuildRemoveMember object_, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRemoveMember(), reader);
                Phoenix.NetProtocol.CSessionInfo value_ = object_.SessionInfo;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Phoenix.NetProtocol.CSessionInfo value = Read(value_, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                Phoenix.NetProtocol.CSessionInfo value__ = value;
                if (value__ != null)
                    object_.SessionInfo = value__;
            }
            else if (field == 2) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRemoveMember(), reader);
                uint value = reader.ReadUInt32();
                object_.PlayerId = value;
            }
            else if (field == 3) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRemoveMember(), reader);
                uint value = reader.ReadUInt32();
                object_.MemberId = value;
            }
            else {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRemoveMember(), reader);
                // Everything outside 1 to 3 goes to extension data, including any field number
                // this reader does not handle.
                reader.AppendExtensionData(object_);
            }
        }
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildRemoveMember(), reader);
        return object_;
    }

    /// <summary>
    /// Unlike the member-action writers, every scalar field here is skipped when it holds its
    /// default. A request with all defaults and no SessionInfo therefore encodes to nothing beyond
    /// its extension data.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_GuildSearchRequest object_, ProtoBuf.ProtoWriter writer) {
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_GuildSearchRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GuildSearchRequest), object_.GetType());
        Phoenix.NetProtocol.CSessionInfo value____ = object_.SessionInfo;
        if (value____ != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value____, writer);
            Write(value____, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        uint value___ = object_.RangeFrom;
        // RangeFrom = 0 writes nothing, and the Read below then leaves the property at whatever
        // the new or supplied instance already holds.
        if (value___ != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(value___, writer);
        }
        uint value__ = object_.Num;
        if (value__ != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(value__, writer);
        }
        Phoenix.NetProtocol.EGuildSearchRequestOrder value_ = object_.Order;
        // Only non-default enum values are written, and they are range-checked to 0..3 before
        // encoding. Order cast from 2 writes varint 2, while a value cast from 5 or -1 goes to
        // ThrowEnumException after the field 4 header has been written.
        if (value_ != default(Phoenix.NetProtocol.EGuildSearchRequestOrder)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            int order = (int)value_;
            if (order >= 0 && order <= 3)
                ProtoBuf.ProtoWriter.WriteInt32(order, writer);
            else
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, value_);
        }
        uint rank = object_.PlayerRank;
        // PlayerRank is field 5 and follows the same zero-skip rule as RangeFrom and Num.
        if (rank != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(rank, writer);
        }
        string value = object_.Filter;
        // Both null and the empty string count as absent, so Filter = "" is sent exactly like an
        // unset filter.
        if (value != null && value != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(value, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }

    /// <summary>
    /// Decodes six fields, and field 4 is validated against the range 0..3 before it is stored in
    /// Order.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildSearchRequest Read(Phoenix.NetProtocol.CClient_GuildSearchRequest object_, ProtoBuf.ProtoReader reader) {
        // The local starts at the enum default and is assigned only when the wire value is in
        // range. The out-of-range path calls ThrowEnumException instead of casting.
        Phoenix.NetProtocol.EGuildSearchRequestOrder order = default(Phoenix.NetProtocol.EGuildSearchRequestOrder);
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                Phoenix.NetProtocol.CSessionInfo value_ = object_.SessionInfo;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Phoenix.NetProtocol.CSessionInfo value = Read(value_, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                Phoenix.NetProtocol.CSessionInfo value__ = value;
                if (value__ != null)
                    object_.SessionInfo = value__;
            }
            else if (field == 2) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.RangeFrom = value;
            }
            else if (field == 3) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.Num = value;
            }
            else if (field == 4) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                // The enum is read as a signed Int32, so a negative wire value such as -1 fails
                // the lower bound instead of appearing as a large unsigned number.
                int enumValue = reader.ReadInt32();
                if (enumValue >= 0 && enumValue <= 3)
                    order = (Phoenix.NetProtocol.EGuildSearchRequestOrder)enumValue;
                else
                    reader.ThrowEnumException(typeof (Phoenix.NetProtocol.EGuildSearchRequestOrder), enumValue);
                object_.Order = order;
            }
            else if (field == 5) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.PlayerRank = value;
            }
            else if (field == 6) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                // A null string from ReadString leaves Filter unchanged, while an empty string is
                // stored as it is.
                string value = reader.ReadString();
                string value__ = value;
                if (value__ != null)
                    object_.Filter = value__;
            }
            else {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
                reader.AppendExtensionData(object_);
            }
        }
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSearchRequest(), reader);
        return object_;
    }

    /// <summary>
    /// Writes SessionInfo when it is non-null, PlayerId and GuildId unconditionally even when they
    /// are zero, and Message whenever it is non-null.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_GuildSendRequest object_, ProtoBuf.ProtoWriter writer) {
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_GuildSendRequest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_GuildSendRequest), object_.GetType());
        Phoenix.NetProtocol.CSessionInfo value___ = object_.SessionInfo;
        if (value___ != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value___, writer);
            Write(value___, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        uint value__ = object_.PlayerId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value__, writer);
        // GuildId is emitted even when it is 0. The OpenGuildChest writer below instead omits a
        // zero GuildId and uses field 2 for it.
        uint value_ = object_.GuildId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value_, writer);
        string value = object_.Message;
        // Unlike Filter in the search request, an empty Message is still written, as tag 0x22 ((4
        // << 3) | 2) followed by a zero length byte, so "" is sent rather than omitted.
        if (value != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(value, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }

    /// <summary>
    /// Reads fields 1 to 4 into SessionInfo, PlayerId, GuildId and Message, merging into object_
    /// when the caller supplies one.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_GuildSendRequest Read(Phoenix.NetProtocol.CClient_GuildSendRequest object_, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSendRequest(), reader);
                Phoenix.NetProtocol.CSessionInfo value_ = object_.SessionInfo;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Phoenix.NetProtocol.CSessionInfo value = Read(value_, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                Phoenix.NetProtocol.CSessionInfo value__ = value;
                if (value__ != null)
                    object_.SessionInfo = value__;
            }
            else if (field == 2) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSendRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.PlayerId = value;
            }
            else if (field == 3) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSendRequest(), reader);
                uint value = reader.ReadUInt32();
                object_.GuildId = value;
            }
            else if (field == 4) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSendRequest(), reader);
                string value = reader.ReadString();
                string value__ = value;
                // Message is replaced only by a non-null string, so a null from ReadString keeps
                // the previous value.
                if (value__ != null)
                    object_.Message = value__;
            }
            else {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSendRequest(), reader);
                reader.AppendExtensionData(object_);
            }
        }
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_GuildSendRequest(), reader);
        return object_;
    }

    /// <summary>
    /// Encodes CClient_Hello. MagicNumber (field 1) and BuildNumber (field 3) are written
    /// unconditionally, ProtocolVersion (field 2) is written as a nested message when non-null, and
    /// InternalId (field 4) is written only when non-zero.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_Hello object_, ProtoBuf.ProtoWriter writer) {
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_Hello))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_Hello), object_.GetType());
        // MagicNumber is written first with no default check, so even 0 is emitted. Fields go out
        // in ascending number order: 1, 2, 3, 4.
        uint value = object_.MagicNumber;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
        Phoenix.NetProtocol.CProtocolVersion value___ = object_.ProtocolVersion;
        if (value___ != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value___, writer);
            // Calls the CProtocolVersion overload, bracketed by a sub-item token in the same way
            // SessionInfo is elsewhere.
            Write(value___, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        uint value__ = object_.BuildNumber;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(value__, writer);
        uint value_ = object_.InternalId;
        if (value_ != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(value_, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }

    /// <summary>
    /// Fields are matched by number, so they may arrive in any order. Here field 1 is a plain uint
    /// and the nested CProtocolVersion is field 2, unlike the guild messages where field 1 is the
    /// nested SessionInfo.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_Hello Read(Phoenix.NetProtocol.CClient_Hello object_, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_Hello(), reader);
                uint value = reader.ReadUInt32();
                object_.MagicNumber = value;
            }
            else if (field == 2) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_Hello(), reader);
                // The current ProtocolVersion is passed in so a repeated field 2 is read on top of
                // it, and a null result keeps the old value.
                Phoenix.NetProtocol.CProtocolVersion value_ = object_.ProtocolVersion;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Phoenix.NetProtocol.CProtocolVersion value = Read(value_, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                Phoenix.NetProtocol.CProtocolVersion value__ = value;
                if (value__ != null)
                    object_.ProtocolVersion = value__;
            }
            else if (field == 3) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_Hello(), reader);
                uint value = reader.ReadUInt32();
                object_.BuildNumber = value;
            }
            else if (field == 4) {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_Hello(), reader);
                uint value = reader.ReadUInt32();
                object_.InternalId = value;
            }
            else {
                if (object_ == null)
                    ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_Hello(), reader);
                reader.AppendExtensionData(object_);
            }
        }
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_Hello(), reader);
        return object_;
    }

    /// <summary>
    /// CClient_KeepAlive has no known fields, so its encoding consists solely of the extension data
    /// the instance holds.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_KeepAlive object_, ProtoBuf.ProtoWriter writer) {
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_KeepAlive))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_KeepAlive), object_.GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }

    /// <summary>
    /// Every field header read here is unknown, so each one goes to extension data. An empty body
    /// still produces a new instance through the check after the loop.
    /// </summary>
    private static Phoenix.NetProtocol.CClient_KeepAlive Read(Phoenix.NetProtocol.CClient_KeepAlive object_, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The instance is created before the first extension field is stored because
            // AppendExtensionData needs a target object.
            if (object_ == null)
                ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_KeepAlive(), reader);
            reader.AppendExtensionData(object_);
        }
        if (object_ == null)
            ProtoBuf.ProtoReader.NoteObject(object_ = new Phoenix.NetProtocol.CClient_KeepAlive(), reader);
        return object_;
    }

    /// <summary>
    /// Encodes CClient_OpenGuildChest with SessionInfo as field 1 and GuildId and PlayerId as
    /// fields 2 and 3, skipping each uint when it is 0. The numbering differs from
    /// GuildSendRequest, where PlayerId is field 2 and GuildId is field 3.
    /// </summary>
    private static void Write(Phoenix.NetProtocol.CClient_OpenGuildChest object_, ProtoBuf.ProtoWriter writer) {
        if (object_.GetType() != typeof(Phoenix.NetProtocol.CClient_OpenGuildChest))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CClient_OpenGuildChest), object_.GetType());
        Phoenix.NetProtocol.CSessionInfo value___ = object_.SessionInfo;
        if (value___ != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value___, writer);
            Write(value___, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        uint value__ = object_.GuildId;
        // GuildId = 0 produces no bytes. GuildId = 300 produces tag 0x10 followed by the two-byte
        // varint 0xAC 0x02, low seven bits first.
        if (value__ != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(value__, writer);
        }
        uint value_ = object_.PlayerId;
        if (value_ != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(value_, writer);
        }
        // Extension data is written last, after fields 1 to 3, in the same way as in the other
        // writers.
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, writer);
    }
}
