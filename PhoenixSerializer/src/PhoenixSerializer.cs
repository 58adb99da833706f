/*
 * Decodes and encodes a set of admin-tool protocol messages with protobuf-net's ProtoReader and
 * ProtoWriter, one overload per message type. Each Read overload loops over field headers, assigns
 * the fields it knows and stores the rest as extension data. Most cases create the target when the
 * caller passed null, and a final check supplies an instance when no field arrived. Each Write
 * overload rejects derived types, emits non-default fields in ascending field order, and then
 * appends the stored extension data so unknown fields survive a read-then-write round trip.
 * FindGuildResult embeds FindGuildRecord entries, which both directions handle between
 * StartSubItem and EndSubItem calls.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixSerializer : TypeModel
{
    /// <summary>
    /// Fills a, or a fresh instance when a is null, from the reader's current message and returns
    /// it. When an instance is passed in, incoming fields are merged into it, and fields absent
    /// from the wire keep their current values.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_ClientConnected Read(
        Phoenix.NetProtocol.CAdminTool_ClientConnected a, ProtoReader b)
    {
        int field;
        // ReadFieldHeader yields the next field number and returns 0 at the end of the message or
        // current sub-item, which ends the loop. Fields may arrive in any order, and a scalar
        // field that appears twice simply overwrites its earlier value.
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
                            // The new instance is registered with the reader through NoteObject
                            // before any field is assigned, so the object the reader tracks is the
                            // same one this method returns.
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        var playerId = b.ReadUInt32();
                        a.PlayerID = playerId;
                        break;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        var ip = b.ReadUInt32();
                        a.IP = ip;
                        break;
                    }
                case 3:
                    {
                        if (a == null)
                        {
                            var obj3 = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
                            ProtoReader.NoteObject(obj3, b);
                            a = obj3;
                        }

                        // Field 3 arrives as a varint. For Port 8080 the bytes are 18 90 3F:
                        // header 0x18 is field 3 with wire type 0, and the payload is 0x10 +
                        // 0x3F*128 = 16 + 8064 = 8080.
                        var port = b.ReadUInt32();
                        a.Port = port;
                        break;
                    }
                case 4:
                    {
                        if (a == null)
                        {
                            var obj4 = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
                            ProtoReader.NoteObject(obj4, b);
                            a = obj4;
                        }

                        // Stored as the raw uint from the wire; no unit conversion happens here.
                        var timestamp = b.ReadUInt32();
                        a.Timestamp = timestamp;
                        break;
                    }
                case 5:
                    {
                        if (a == null)
                        {
                            var obj5 = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
                            ProtoReader.NoteObject(obj5, b);
                            a = obj5;
                        }

                        // The enum travels as its wire integer and is translated by an explicit
                        // switch instead of a cast, so only the six listed numbers map to members;
                        // for example 2 becomes eAndroid and 5 becomes eWebPlayer.
                        int num = b.ReadInt32();
                        var clientPlatform = default(Phoenix.NetProtocol.EClientPlatform);
                        switch (num)
                        {
                            case 0:
                                clientPlatform = Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform;
                                break;
                            case 1:
                                clientPlatform = Phoenix.NetProtocol.EClientPlatform.eStandalone;
                                break;
                            case 2:
                                clientPlatform = Phoenix.NetProtocol.EClientPlatform.eAndroid;
                                break;
                            case 3:
                                clientPlatform = Phoenix.NetProtocol.EClientPlatform.eiOS;
                                break;
                            case 4:
                                clientPlatform = Phoenix.NetProtocol.EClientPlatform.eWebGL;
                                break;
                            case 5:
                                clientPlatform = Phoenix.NetProtocol.EClientPlatform.eWebPlayer;
                                break;
                            default:
                                // Any other number, such as 6 or -1, is handed to
                                // ThrowEnumException together with the enum type so the unmapped
                                // value is reported.
                                b.ThrowEnumException(typeof(Phoenix.NetProtocol.EClientPlatform), num);
                                break;
                        }

                        a.ClientPlatform = clientPlatform;
                        break;
                    }
                // An unrecognised field number, such as 9, is kept in the object's extension store
                // by AppendExtensionData, which is what lets the matching Write emit it again.
                default:
                    {
                        if (a == null)
                        {
                            var obj6 = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
                            ProtoReader.NoteObject(obj6, b);
                            a = obj6;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        // When the stream holds no fields at all, for example a zero-length sub-item, and the
        // caller passed null, the instance is created here so the method still returns an object.
        if (a == null)
        {
            var obj7 = new Phoenix.NetProtocol.CAdminTool_ClientConnected();
            ProtoReader.NoteObject(obj7, b);
            a = obj7;
        }

        return a;
    }

    /// <summary>
    /// Same read pattern with one known field: field 1 sets PlayerID, and every other field goes to
    /// extension data.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_ClientDisconnected Read(
        Phoenix.NetProtocol.CAdminTool_ClientDisconnected a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_ClientDisconnected();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        var playerId = b.ReadUInt32();
                        a.PlayerID = playerId;
                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_ClientDisconnected();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        if (a == null)
        {
            var obj3 = new Phoenix.NetProtocol.CAdminTool_ClientDisconnected();
            ProtoReader.NoteObject(obj3, b);
            a = obj3;
        }

        return a;
    }

    /// <summary>
    /// Reads four fields of mixed wire types: a varint PlayerID, an EMailType enum in field 2, a
    /// string title id in field 3 and a byte payload in field 4.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage Read(
        Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        var playerId = b.ReadUInt32();
                        a.PlayerID = playerId;
                        break;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        // Wire values 0 to 3 map to the four EMailType members in order. Value 0
                        // is eLeagueReward, which the writer leaves off the wire as the default.
                        int num = b.ReadInt32();
                        var type = default(Phoenix.NetProtocol.EMailType);
                        switch (num)
                        {
                            case 0:
                                type = Phoenix.NetProtocol.EMailType.eLeagueReward;
                                break;
                            case 1:
                                type = Phoenix.NetProtocol.EMailType.eSocialReward;
                                break;
                            case 2:
                                type = Phoenix.NetProtocol.EMailType.eFreeGift;
                                break;
                            case 3:
                                type = Phoenix.NetProtocol.EMailType.eGuildChestReward;
                                break;
                            default:
                                b.ThrowEnumException(typeof(Phoenix.NetProtocol.EMailType), num);
                                break;
                        }

                        a.Type = type;
                        break;
                    }
                case 3:
                    {
                        if (a == null)
                        {
                            var obj3 = new Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage();
                            ProtoReader.NoteObject(obj3, b);
                            a = obj3;
                        }

                        // A null from ReadString leaves the current TitleId in place instead of
                        // overwriting it.
                        string text = b.ReadString();
                        if (text != null)
                        {
                            a.TitleId = text;
                        }

                        break;
                    }
                case 4:
                    {
                        if (a == null)
                        {
                            var obj4 = new Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage();
                            ProtoReader.NoteObject(obj4, b);
                            a = obj4;
                        }

                        // AppendBytes concatenates the incoming bytes onto the existing Blob
                        // instead of replacing it. If field 4 arrives twice, first with 3 bytes
                        // and then with 2, Blob ends up 5 bytes long, and on a caller-supplied
                        // instance that already holds a Blob the new bytes follow the old ones.
                        var array = ProtoReader.AppendBytes(a.Blob, b);
                        if (array != null)
                        {
                            a.Blob = array;
                        }

                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj5 = new Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage();
                            ProtoReader.NoteObject(obj5, b);
                            a = obj5;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        if (a == null)
        {
            var obj6 = new Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage();
            ProtoReader.NoteObject(obj6, b);
            a = obj6;
        }

        return a;
    }

    /// <summary>
    /// Same single-field read as the disconnected notice, with field 1 as PlayerID.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_DisconnectClient Read(
        Phoenix.NetProtocol.CAdminTool_DisconnectClient a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_DisconnectClient();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        var playerId = b.ReadUInt32();
                        a.PlayerID = playerId;
                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_DisconnectClient();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        if (a == null)
        {
            var obj3 = new Phoenix.NetProtocol.CAdminTool_DisconnectClient();
            ProtoReader.NoteObject(obj3, b);
            a = obj3;
        }

        return a;
    }

    /// <summary>
    /// Reads the guild lookup request, whose field 1 is the numeric GuildID as a varint.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_FindGuildById Read(
        Phoenix.NetProtocol.CAdminTool_FindGuildById a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_FindGuildById();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        var guildId = b.ReadUInt32();
                        a.GuildID = guildId;
                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_FindGuildById();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        if (a == null)
        {
            var obj3 = new Phoenix.NetProtocol.CAdminTool_FindGuildById();
            ProtoReader.NoteObject(obj3, b);
            a = obj3;
        }

        return a;
    }

    /// <summary>
    /// Reads the lookup-by-name request, whose field 1 is the GuildName as a length-delimited UTF-8
    /// string; a null from ReadString keeps the previous name.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_FindGuildByName Read(
        Phoenix.NetProtocol.CAdminTool_FindGuildByName a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_FindGuildByName();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        string text = b.ReadString();
                        if (text != null)
                        {
                            a.GuildName = text;
                        }

                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_FindGuildByName();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        if (a == null)
        {
            var obj3 = new Phoenix.NetProtocol.CAdminTool_FindGuildByName();
            ProtoReader.NoteObject(obj3, b);
            a = obj3;
        }

        return a;
    }

    /// <summary>
    /// Reads the lookup reply, whose field 1 is a repeated embedded FindGuildRecord message. Each
    /// occurrence is decoded by the FindGuildRecord overload inside its own sub-item scope.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_FindGuildResult Read(
        Phoenix.NetProtocol.CAdminTool_FindGuildResult a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_FindGuildResult();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        // Records are added to Result when it already holds a list; when Result is
                        // null, a new list is started here.
                        var list = a.Result ?? new List<Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord>();
                        // The current field number is captured so that TryReadFieldHeader below
                        // consumes a following header only when it has the same number. Any other
                        // header is left for the outer loop.
                        var fieldNumber = b.FieldNumber;
                        do
                        {
                            List<Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord> list2 = list;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, so the nested Read stops at the record's end when
                            // ReadFieldHeader returns 0. EndSubItem then restores the outer
                            // message's bounds. The token must be passed back unchanged, and the
                            // two calls must always pair.
                            var subItemToken = ProtoReader.StartSubItem(b);
                            // The typed null selects the FindGuildRecord overload and makes it
                            // build a fresh record for each entry. An empty record, bytes 0A 00,
                            // still adds one default record to the list.
                            var item = Read((Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord)null, b);
                            ProtoReader.EndSubItem(subItemToken, b);
                            // Adjacent repeats are gathered in one pass: headers 1,1,1 give three
                            // records in a single visit to this case. Headers 1,7,1 enter this
                            // case twice, and field 7 goes to extension data in between.
                            list2.Add(item);
                        } while (b.TryReadFieldHeader(fieldNumber));

                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        if (a == null)
        {
            var obj3 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult();
            ProtoReader.NoteObject(obj3, b);
            a = obj3;
        }

        return a;
    }

    /// <summary>
    /// Reads one guild row, with five uint varints in fields 1, 2, 4, 5 and 6 and the Name string
    /// in field 3.
    /// </summary>
    private static Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord Read(
        Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if (a == null)
                        {
                            var obj = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj, b);
                            a = obj;
                        }

                        var id = b.ReadUInt32();
                        a.ID = id;
                        break;
                    }
                case 2:
                    {
                        if (a == null)
                        {
                            var obj2 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj2, b);
                            a = obj2;
                        }

                        var createTimestamp = b.ReadUInt32();
                        a.CreateTimestamp = createTimestamp;
                        break;
                    }
                case 3:
                    {
                        if (a == null)
                        {
                            var obj3 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj3, b);
                            a = obj3;
                        }

                        string text = b.ReadString();
                        if (text != null)
                        {
                            a.Name = text;
                        }

                        break;
                    }
                case 4:
                    {
                        if (a == null)
                        {
                            var obj4 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj4, b);
                            a = obj4;
                        }

                        var membersCount = b.ReadUInt32();
                        a.MembersCount = membersCount;
                        break;
                    }
                case 5:
                    {
                        if (a == null)
                        {
                            var obj5 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj5, b);
                            a = obj5;
                        }

                        var level = b.ReadUInt32();
                        a.Level = level;
                        break;
                    }
                case 6:
                    {
                        if (a == null)
                        {
                            var obj6 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj6, b);
                            a = obj6;
                        }

                        var fame = b.ReadUInt32();
                        a.Fame = fame;
                        break;
                    }
                default:
                    {
                        if (a == null)
                        {
                            var obj7 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
                            ProtoReader.NoteObject(obj7, b);
                            a = obj7;
                        }

                        b.AppendExtensionData(a);
                        break;
                    }
            }
        }

        // After the loop stops at the sub-item boundary, an empty record still becomes a default
        // instance here, so the list case adds one entry for each occurrence.
        if (a == null)
        {
            var obj8 = new Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord();
            ProtoReader.NoteObject(obj8, b);
            a = obj8;
        }

        return a;
    }

    /// <summary>
    /// Writes fields in ascending number order, each as a header followed by a varint, and omits
    /// any uint equal to 0. For example, Port 8080 with every other field at its default produces
    /// only 18 90 3F, and reading those bytes back leaves PlayerID, IP and Timestamp as the
    /// constructor set them.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_ClientConnected a, ProtoWriter b)
    {
        // Only the exact type is accepted; a derived instance goes to ThrowUnexpectedSubtype,
        // because this method writes only the base layout and would drop any members the subtype
        // adds.
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_ClientConnected))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_ClientConnected), a.GetType());
        }

        // Zero is the protobuf default for uint32 and is skipped, so on the wire a PlayerID of 0
        // is indistinguishable from a missing one.
        uint playerId = a.PlayerID;
        if (playerId != 0U)
        {
            // WireType.Variant with WriteUInt32 produces the base-128 varint that ReadUInt32
            // expects. PlayerID 300 encodes as 08 AC 02: header 08, then 300 - 256 = 44 with the
            // continuation bit set (AC), then 300 >> 7 = 2.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(playerId, b);
        }

        uint ip = a.IP;
        if (ip != 0U)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteUInt32(ip, b);
        }

        uint port = a.Port;
        if (port != 0U)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteUInt32(port, b);
        }

        uint timestamp = a.Timestamp;
        if (timestamp != 0U)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteUInt32(timestamp, b);
        }

        Phoenix.NetProtocol.EClientPlatform clientPlatform = a.ClientPlatform;
        // eUnknownPlatform maps to wire value 0, the protobuf default, and is not written. On read, an
        // absent field 5 leaves ClientPlatform as the constructor set it. eUnknownPlatform and "absent"
        // only agree while eUnknownPlatform stays mapped to 0.
        if (clientPlatform != Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            switch (clientPlatform)
            {
                case Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform:
                    ProtoWriter.WriteInt32(0, b);
                    break;
                case Phoenix.NetProtocol.EClientPlatform.eStandalone:
                    ProtoWriter.WriteInt32(1, b);
                    break;
                case Phoenix.NetProtocol.EClientPlatform.eAndroid:
                    ProtoWriter.WriteInt32(2, b);
                    break;
                case Phoenix.NetProtocol.EClientPlatform.eiOS:
                    ProtoWriter.WriteInt32(3, b);
                    break;
                case Phoenix.NetProtocol.EClientPlatform.eWebGL:
                    ProtoWriter.WriteInt32(4, b);
                    break;
                case Phoenix.NetProtocol.EClientPlatform.eWebPlayer:
                    ProtoWriter.WriteInt32(5, b);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(b, clientPlatform);
                    break;
            }
        }

        // Extension fields kept by Read are written last, after every known field. A message read
        // and written again therefore keeps fields this code does not handle, though they may move
        // behind the known ones.
        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Writes the single PlayerID field, skipped when it is 0; with PlayerID 0 and no extension
    /// data, the message body is empty.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_ClientDisconnected a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_ClientDisconnected))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_ClientDisconnected), a.GetType());
        }

        uint playerId = a.PlayerID;
        if (playerId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(playerId, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Writes the mail request: two varints, then the title string and the byte blob as
    /// length-delimited fields.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_CreatePlayerMessage), a.GetType());
        }

        uint playerId = a.PlayerID;
        if (playerId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(playerId, b);
        }

        Phoenix.NetProtocol.EMailType type = a.Type;
        // eLeagueReward is the member at wire value 0, so it is left off the wire and a reader
        // sees only the constructor's value for Type.
        if (type != Phoenix.NetProtocol.EMailType.eLeagueReward)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            // Members map to wire integers explicitly, with 1 to 3 for eSocialReward, eFreeGift
            // and eGuildChestReward. A value outside the named members, such as (EMailType)7, goes
            // to ThrowEnumException.
            switch (type)
            {
                case Phoenix.NetProtocol.EMailType.eLeagueReward:
                    ProtoWriter.WriteInt32(0, b);
                    break;
                case Phoenix.NetProtocol.EMailType.eSocialReward:
                    ProtoWriter.WriteInt32(1, b);
                    break;
                case Phoenix.NetProtocol.EMailType.eFreeGift:
                    ProtoWriter.WriteInt32(2, b);
                    break;
                case Phoenix.NetProtocol.EMailType.eGuildChestReward:
                    ProtoWriter.WriteInt32(3, b);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(b, type);
                    break;
            }
        }

        string titleId = a.TitleId;
        // Both null and empty strings are skipped, so after a round trip a TitleId of "" comes
        // back as whatever the constructor assigns.
        if (titleId != null && titleId != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(titleId, b);
        }

        byte[] blob = a.Blob;
        // Unlike the strings, only null is skipped here: an empty array is still written as 22 00,
        // which is field 4 with wire type 2 ((4 << 3) | 2 = 0x22) and length 0.
        if (blob != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, b);
            ProtoWriter.WriteBytes(blob, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Same body as the disconnected notice: field 1 PlayerID, skipped at 0.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_DisconnectClient a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_DisconnectClient))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_DisconnectClient), a.GetType());
        }

        uint playerId = a.PlayerID;
        if (playerId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(playerId, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// GuildID 0 is not written, so a lookup for id 0 sends an empty body apart from any extension
    /// data.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_FindGuildById a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_FindGuildById))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildById), a.GetType());
        }

        uint guildId = a.GuildID;
        if (guildId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(guildId, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    private static void Write(
        Phoenix.NetProtocol.CAdminTool_FindGuildByName a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_FindGuildByName))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildByName), a.GetType());
        }

        string guildName = a.GuildName;
        // GuildName goes out as header 0A, then the UTF-8 byte length, then the bytes. "Abc"
        // becomes 0A 03 41 62 63, and null or "" writes nothing.
        if (guildName != null && guildName != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            ProtoWriter.WriteString(guildName, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Writes each record of Result as its own field-1 entry, which is the protobuf encoding of a
    /// repeated embedded message; list order is wire order.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_FindGuildResult a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_FindGuildResult))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildResult), a.GetType());
        }

        var result = a.Result;
        // A null Result and an empty list both write no field 1, so the reader cannot tell them
        // apart.
        if (result != null)
        {
            foreach (var findGuildRecord in result)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                // StartSubItem reserves the length prefix and EndSubItem fills it in after the
                // nested Write finishes. A record with only ID 5 has the body 08 05, so its entry
                // is 0A 02 08 05.
                var subItemToken = ProtoWriter.StartSubItem(findGuildRecord, b);
                Write(findGuildRecord, b);
                ProtoWriter.EndSubItem(subItemToken, b);
            }
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Mirrors the record reader: fields 1 to 6 are written in order, uints are skipped at 0, and
    /// Name is skipped when null or empty.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_FindGuildResult.FindGuildRecord),
                a.GetType());
        }

        uint id = a.ID;
        if (id != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(id, b);
        }

        uint createTimestamp = a.CreateTimestamp;
        if (createTimestamp != 0U)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteUInt32(createTimestamp, b);
        }

        string name = a.Name;
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(name, b);
        }

        uint membersCount = a.MembersCount;
        if (membersCount != 0U)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteUInt32(membersCount, b);
        }

        uint level = a.Level;
        if (level != 0U)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteUInt32(level, b);
        }

        uint fame = a.Fame;
        if (fame != 0U)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteUInt32(fame, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Writes the player lookup request: PlayerID as a field-1 varint when it is non-zero, then any
    /// extension data.
    /// </summary>
    private static void Write(
        Phoenix.NetProtocol.CAdminTool_FindPlayerById a, ProtoWriter b)
    {
        if (a.GetType() != typeof(Phoenix.NetProtocol.CAdminTool_FindPlayerById))
        {
            ThrowUnexpectedSubtype(typeof(Phoenix.NetProtocol.CAdminTool_FindPlayerById), a.GetType());
        }

        uint playerId = a.PlayerID;
        if (playerId != 0U)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteUInt32(playerId, b);
        }

        ProtoWriter.AppendExtensionData(a, b);
    }
}
