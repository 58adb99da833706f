/*
 * Serializes and deserializes several network messages with protobuf-net's ProtoWriter and
 * ProtoReader, as members of a partial TypeModel subclass. Each Write overload accepts only the
 * exact message type. It emits known fields in ascending field-number order with fixed wire types,
 * nests CSessionInfo as a length-delimited sub-item, and finishes by re-emitting stored extension
 * data. Each Read overload loops over field headers until the reader reports none left. It creates
 * and registers the target object the first time it is needed, routes known fields into properties
 * and unknown ones into extension data, and never returns null. Nested messages go through the
 * CSessionInfo and LootedFactory overloads, bracketed by paired StartSubItem and EndSubItem calls.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using Phoenix.NetProtocol;
#pragma warning disable CS1591, CS0612, CS3021
    public sealed partial class PhoenixSerializer : TypeModel {
        
        /// <summary>
        /// Merges one CClient_BattleResult message from the reader into obj, or into a fresh
        /// instance when obj is null, and returns the object holding the result. Each pass of the
        /// loop handles one field. A scalar field that appears twice simply overwrites its earlier
        /// value, so the last occurrence in the stream wins. Fields 15 and 16 are repeated nested
        /// messages read into lists.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_BattleResult Read(global::Phoenix.NetProtocol.CClient_BattleResult obj, ProtoReader reader) {
            int num;
            // ReadFieldHeader consumes the tag and returns its field number. For example, the byte
            // 0x10 yields field 2 with varint wire type. A result of zero means the current
            // message or sub-item has no bytes left, which ends the loop.
            while ((num = reader.ReadFieldHeader()) > 0) {
                global::ProtoBuf.SubItemToken token;
                global::Phoenix.NetProtocol.CSessionInfo tmp23;
                switch (num) {
                    case 1:
                        // Every case creates the target lazily, so a null obj is replaced only
                        // once a field actually arrives. NoteObject registers the new instance
                        // with the reader before any nested read starts, keeping the reader's
                        // object bookkeeping in step with what is being built.
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The current SessionInfo is passed in so that a second field 1 in the
                        // stream is merged into the same nested object rather than starting from
                        // nothing. When it is null, the CSessionInfo overload receives null and
                        // decides what to build.
                        global::Phoenix.NetProtocol.CSessionInfo oldTmp23 = obj.SessionInfo;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read stops at the sub-item's end. EndSubItem must
                        // follow to restore the outer limit; without it, the outer loop would keep
                        // reading within the nested bounds.
                        token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CSessionInfo newTmp23 = Read(oldTmp23, reader);
                        ProtoReader.EndSubItem(token, reader);
                        tmp23 = newTmp23;
                        // A null result from the nested read leaves the existing SessionInfo in
                        // place instead of clearing it.
                        if ((object)tmp23 != null) {
                            obj.SessionInfo = tmp23;
                        }
                        continue;
                    case 2:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Field 2 is an unsigned varint. For example, the bytes 0xAC 0x02 decode
                        // to 300, since 0x2C plus 2 times 128 is 300. The local num2 is reused
                        // later for field 6.
                        uint num2 = reader.ReadUInt32();
                        obj.AttackerId = num2;
                        continue;
                    case 3:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        ulong num3 = reader.ReadUInt64();
                        obj.BattleId = num3;
                        continue;
                    case 4:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Booleans arrive as varints, 0 for false and 1 for true. The same local
                        // flag is reused for AttackerWon in field 5.
                        bool flag = reader.ReadBoolean();
                        obj.IsGhost = flag;
                        continue;
                    case 5:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        flag = reader.ReadBoolean();
                        obj.AttackerWon = flag;
                        continue;
                    case 6:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num2 = reader.ReadUInt32();
                        obj.DefenderId = num2;
                        continue;
                    case 7:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Fields 7 to 14, 17 and 18 are signed 32-bit values read into the shared
                        // local num5. Cases 15 and 16 also use num5 to hold the current field
                        // number.
                        int num5 = reader.ReadInt32();
                        obj.AttackerContainerGoldLoot = num5;
                        continue;
                    case 8:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.AttackerContainerElixirLoot = num5;
                        continue;
                    case 9:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.AttackerFactoriesGoldLoot = num5;
                        continue;
                    case 10:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.AttackerFactoriesElixirLoot = num5;
                        continue;
                    case 11:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.DefenderContainerGoldLoot = num5;
                        continue;
                    case 12:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.DefenderContainerElixirLoot = num5;
                        continue;
                    case 13:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.DefenderFactoriesGoldLoot = num5;
                        continue;
                    case 14:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.DefenderFactoriesElixirLoot = num5;
                        continue;
                    case 15:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Field 15 is a repeated LootedFactory. The list is taken from the
                        // AttackerFactories property, and a new list is created only when the
                        // property returns null.
                        List<global::Phoenix.NetProtocol.LootedFactory> list = obj.AttackerFactories;
                        if (list == null) {
                            list = new List<global::Phoenix.NetProtocol.LootedFactory>();
                        }
                        // The current field number is saved so the do-while can consume
                        // consecutive entries carrying the same tag. For example, three
                        // back-to-back field-15 entries are read in one pass. A following field 16
                        // makes TryReadFieldHeader return false without consuming it, so the outer
                        // loop reads that header next and dispatches it normally.
                        num5 = reader.FieldNumber;
                        do {
                            List<global::Phoenix.NetProtocol.LootedFactory> obj2 = list;
                            token = ProtoReader.StartSubItem(reader);
                            // Each element is read with a null target, so the LootedFactory
                            // overload builds a separate object per entry inside its own
                            // length-delimited sub-item.
                            global::Phoenix.NetProtocol.LootedFactory lootedFactory = Read((global::Phoenix.NetProtocol.LootedFactory)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            obj2.Add(lootedFactory);
                        } while (reader.TryReadFieldHeader(num5));
                        continue;
                    case 16:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Field 16 follows the same pattern as field 15, for DefenderFactories,
                        // reusing the locals list, num5 and token.
                        list = obj.DefenderFactories;
                        if (list == null) {
                            list = new List<global::Phoenix.NetProtocol.LootedFactory>();
                        }
                        // As with field 15, consecutive field-16 entries are read in one pass, and
                        // a different tag ends the inner loop.
                        num5 = reader.FieldNumber;
                        do {
                            List<global::Phoenix.NetProtocol.LootedFactory> obj3 = list;
                            token = ProtoReader.StartSubItem(reader);
                            global::Phoenix.NetProtocol.LootedFactory lootedFactory = Read((global::Phoenix.NetProtocol.LootedFactory)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            obj3.Add(lootedFactory);
                        } while (reader.TryReadFieldHeader(num5));
                        continue;
                    case 17:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        // AttackerPercentage and DefenderPercentage are taken as read, with no
                        // range check here, so any signed 32-bit value is accepted.
                        obj.AttackerPercentage = num5;
                        continue;
                    case 18:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num5 = reader.ReadInt32();
                        obj.DefenderPercentage = num5;
                        continue;
                    default:
                        // Any field number not listed above is stored raw by AppendExtensionData,
                        // which needs obj to exist first. The matching Write can then append these
                        // bytes back, so unrecognised fields survive a read-write round trip.
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // Reached when the input held no fields at all, for example a zero-length sub-item.
            // The method still returns a new, registered instance, so callers never get null back.
            if ((object)obj == null) {
                global::Phoenix.NetProtocol.CClient_BattleResult newObj = new global::Phoenix.NetProtocol.CClient_BattleResult();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes a CClient_CreateGuild as fields 1 to 9 in ascending order, followed by any stored
        /// extension data. Fields 2, 4, 5, 6 and 8 are written even when zero or false. Name and
        /// Message are written only when non-null, and field 9 only when Open is true.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_CreateGuild obj, ProtoWriter writer) {
            // Only the exact type is accepted. For a derived runtime type, ThrowUnexpectedSubtype
            // throws before anything is written, because this writer emits only this class's
            // fields.
            if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_CreateGuild)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_CreateGuild), obj.GetType());
            }
            // SessionInfo is field 1 with wire type String, meaning length-delimited, which gives
            // header byte 0x0A. When SessionInfo is null, the field is skipped entirely and a
            // reader leaves its own SessionInfo as it was.
            global::Phoenix.NetProtocol.CSessionInfo tmp23 = obj.SessionInfo;
            if (tmp23 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem prepares the length prefix, the nested Write produces the body, and
                // EndSubItem completes the prefix once the body size is known. The three calls
                // must stay paired and in this order.
                SubItemToken token = ProtoWriter.StartSubItem(tmp23, writer);
                Write(tmp23, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            uint num = obj.PlayerId;
            // The header for field 2 as a varint is the byte 0x10. For example, PlayerId 300
            // follows as 0xAC 0x02, and a PlayerId of 0 still costs the two bytes 0x10 0x00.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(num, writer);
            string str = obj.Name;
            // A null Name produces no field 3 at all, so the reader's Name keeps its prior value.
            if (str != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(str, writer);
            }
            // The local num is reused for MinPlayerRank and MinCastleLevel, fields 4 and 5. Both
            // are always written as unsigned varints.
            num = obj.MinPlayerRank;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(num, writer);
            num = obj.MinCastleLevel;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(num, writer);
            // Banner is an unsigned 64-bit varint, so large values can take up to ten bytes.
            ulong num2 = obj.Banner;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteUInt64(num2, writer);
            str = obj.Message;
            if (str != null) {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(str, writer);
            }
            // Private is written unconditionally. False becomes the two bytes 0x40 0x00, since
            // field 8 shifted left by three is 64.
            bool flag = obj.Private;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(flag, writer);
            // Open is emitted only when true, as 0x48 0x01. When Open is false, field 9 is absent
            // and a reader keeps whatever value its instance already had.
            if (obj.Open) {
                flag = obj.Open;
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(flag, writer);
            }
            // Extension data captured by the reader's default case is appended after the known
            // fields. Unknown fields therefore go out last, whatever their numbers.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads fields 1 to 9 into a CClient_CreateGuild, merging into obj when one is supplied
        /// and creating one otherwise. As in the other readers, the returned object is never null.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_CreateGuild Read(global::Phoenix.NetProtocol.CClient_CreateGuild obj, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                global::ProtoBuf.SubItemToken token;
                global::Phoenix.NetProtocol.CSessionInfo tmp23;
                switch (num) {
                    case 1:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Passing the existing SessionInfo lets repeated field-1 entries merge
                        // into one nested object, and a null result keeps the current value.
                        global::Phoenix.NetProtocol.CSessionInfo oldTmp23 = obj.SessionInfo;
                        token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CSessionInfo newTmp23 = Read(oldTmp23, reader);
                        ProtoReader.EndSubItem(token, reader);
                        tmp23 = newTmp23;
                        if ((object)tmp23 != null) {
                            obj.SessionInfo = tmp23;
                        }
                        continue;
                    case 2:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        uint num2 = reader.ReadUInt32();
                        obj.PlayerId = num2;
                        continue;
                    case 3:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Name is overwritten only when ReadString returns non-null, so this path
                        // never sets the property to null.
                        string str = reader.ReadString();
                        if (str != null) {
                            obj.Name = str;
                        }
                        continue;
                    case 4:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num2 = reader.ReadUInt32();
                        obj.MinPlayerRank = num2;
                        continue;
                    case 5:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num2 = reader.ReadUInt32();
                        obj.MinCastleLevel = num2;
                        continue;
                    case 6:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Banner needs its own ulong local because num2 is a uint.
                        ulong num5 = reader.ReadUInt64();
                        obj.Banner = num5;
                        continue;
                    case 7:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Message follows the same rule as Name: a null string from the reader
                        // leaves the property unchanged.
                        str = reader.ReadString();
                        if (str != null) {
                            obj.Message = str;
                        }
                        continue;
                    case 8:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        bool flag = reader.ReadBoolean();
                        obj.Private = flag;
                        continue;
                    case 9:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // An incoming field 9 sets Open to whatever it carries, including false,
                        // even though Write only emits it when true.
                        flag = reader.ReadBoolean();
                        obj.Open = flag;
                        continue;
                    default:
                        // Unknown field numbers are kept as extension data so the matching Write
                        // can emit them again.
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // Empty input still yields a fresh, registered instance rather than null.
            if ((object)obj == null) {
                global::Phoenix.NetProtocol.CClient_CreateGuild newObj = new global::Phoenix.NetProtocol.CClient_CreateGuild();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes SessionInfo as sub-item field 1, then GuildMasterId and GuildId as varint fields
        /// 2 and 3 through one reused local, then extension data. Both ids are written even when
        /// zero.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_DisbandGuild obj, ProtoWriter writer) {
            // This is the same exact-type check used by every writer here; a derived instance
            // throws before any bytes are written.
            if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_DisbandGuild)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_DisbandGuild), obj.GetType());
            }
            global::Phoenix.NetProtocol.CSessionInfo tmp23 = obj.SessionInfo;
            if (tmp23 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(tmp23, writer);
                Write(tmp23, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // For example, GuildMasterId 5 is written as 0x10 0x05, and GuildId 5 as 0x18 0x05.
            uint value = obj.GuildMasterId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(value, writer);
            value = obj.GuildId;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(value, writer);
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads the three DisbandGuild fields into obj or a new instance. Fields 2 and 3 share
        /// num2, anything else goes to extension data, and the result is never null.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_DisbandGuild Read(global::Phoenix.NetProtocol.CClient_DisbandGuild obj, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                global::ProtoBuf.SubItemToken token;
                global::Phoenix.NetProtocol.CSessionInfo tmp23;
                switch (num) {
                    case 1:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_DisbandGuild newObj = new global::Phoenix.NetProtocol.CClient_DisbandGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The current SessionInfo is passed in so a repeated field 1 merges into
                        // it, and a null result from the nested read keeps the old value.
                        global::Phoenix.NetProtocol.CSessionInfo oldTmp23 = obj.SessionInfo;
                        token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CSessionInfo newTmp23 = Read(oldTmp23, reader);
                        ProtoReader.EndSubItem(token, reader);
                        tmp23 = newTmp23;
                        if ((object)tmp23 != null) {
                            obj.SessionInfo = tmp23;
                        }
                        continue;
                    case 2:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_DisbandGuild newObj = new global::Phoenix.NetProtocol.CClient_DisbandGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // A repeated field 2 overwrites GuildMasterId, so the last value in the
                        // stream wins; the same holds for GuildId in field 3.
                        uint num2 = reader.ReadUInt32();
                        obj.GuildMasterId = num2;
                        continue;
                    case 3:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_DisbandGuild newObj = new global::Phoenix.NetProtocol.CClient_DisbandGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        num2 = reader.ReadUInt32();
                        obj.GuildId = num2;
                        continue;
                    default:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_DisbandGuild newObj = new global::Phoenix.NetProtocol.CClient_DisbandGuild();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Field numbers other than 1 to 3 are preserved for re-emission rather
                        // than dropped.
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if ((object)obj == null) {
                global::Phoenix.NetProtocol.CClient_DisbandGuild newObj = new global::Phoenix.NetProtocol.CClient_DisbandGuild();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes SessionInfo, then Command as length-delimited field 2 only when non-null, then
        /// PlayerId as varint field 3, then extension data. For example, Command "ab" becomes 0x12
        /// 0x02 0x61 0x62: the tag, the byte length, then the UTF-8 bytes.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_ExecCommand obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_ExecCommand)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_ExecCommand), obj.GetType());
            }
            global::Phoenix.NetProtocol.CSessionInfo tmp23 = obj.SessionInfo;
            if (tmp23 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(tmp23, writer);
                Write(tmp23, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            string value = obj.Command;
            // A null Command produces no field 2, which a reader cannot tell apart from a message
            // that never had a Command.
            if (value != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(value, writer);
            }
            // PlayerId is always written, so even 0 costs the two bytes 0x18 0x00.
            uint num = obj.PlayerId;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(num, writer);
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads SessionInfo, Command and PlayerId into obj or a new instance, and the result is
        /// never null. Here token and tmp23 are declared inside case 1, because only that case uses
        /// them.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_ExecCommand Read(global::Phoenix.NetProtocol.CClient_ExecCommand obj, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_ExecCommand newObj = new global::Phoenix.NetProtocol.CClient_ExecCommand();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The existing SessionInfo is handed to the nested read so repeated
                        // field-1 entries merge, and a null result keeps the current value.
                        global::Phoenix.NetProtocol.CSessionInfo oldTmp23 = obj.SessionInfo;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CSessionInfo newTmp23 = Read(oldTmp23, reader);
                        ProtoReader.EndSubItem(token, reader);
                        global::Phoenix.NetProtocol.CSessionInfo tmp23 = newTmp23;
                        if ((object)tmp23 != null) {
                            obj.SessionInfo = tmp23;
                        }
                        continue;
                    case 2:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_ExecCommand newObj = new global::Phoenix.NetProtocol.CClient_ExecCommand();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Command keeps its previous value when ReadString returns null.
                        string str = reader.ReadString();
                        if (str != null) {
                            obj.Command = str;
                        }
                        continue;
                    case 3:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_ExecCommand newObj = new global::Phoenix.NetProtocol.CClient_ExecCommand();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        uint num2 = reader.ReadUInt32();
                        obj.PlayerId = num2;
                        continue;
                    default:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_ExecCommand newObj = new global::Phoenix.NetProtocol.CClient_ExecCommand();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Unrecognised fields are stored on the instance for the matching Write to
                        // append after the known ones.
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if ((object)obj == null) {
                global::Phoenix.NetProtocol.CClient_ExecCommand newObj = new global::Phoenix.NetProtocol.CClient_ExecCommand();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes only SessionInfo and PlayerId as field 2 before extension data. A PlayerId of 0
        /// is still sent as 0x10 0x00.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_GenerateMergingCode obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GenerateMergingCode)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GenerateMergingCode), obj.GetType());
            }
            global::Phoenix.NetProtocol.CSessionInfo tmp23 = obj.SessionInfo;
            if (tmp23 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(tmp23, writer);
                Write(tmp23, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            uint num = obj.PlayerId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(num, writer);
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads SessionInfo and PlayerId. Every other field number is preserved as extension data,
        /// and an empty message returns a new registered instance.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_GenerateMergingCode Read(global::Phoenix.NetProtocol.CClient_GenerateMergingCode obj, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_GenerateMergingCode newObj = new global::Phoenix.NetProtocol.CClient_GenerateMergingCode();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // Passing the current SessionInfo lets a second field 1 merge into the
                        // same object instead of replacing it.
                        global::Phoenix.NetProtocol.CSessionInfo oldTmp23 = obj.SessionInfo;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CSessionInfo newTmp23 = Read(oldTmp23, reader);
                        ProtoReader.EndSubItem(token, reader);
                        global::Phoenix.NetProtocol.CSessionInfo tmp23 = newTmp23;
                        if ((object)tmp23 != null) {
                            obj.SessionInfo = tmp23;
                        }
                        continue;
                    case 2:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_GenerateMergingCode newObj = new global::Phoenix.NetProtocol.CClient_GenerateMergingCode();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // A repeated field 2 overwrites PlayerId, so the last value in the stream
                        // wins.
                        uint num2 = reader.ReadUInt32();
                        obj.PlayerId = num2;
                        continue;
                    default:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_GenerateMergingCode newObj = new global::Phoenix.NetProtocol.CClient_GenerateMergingCode();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            if ((object)obj == null) {
                global::Phoenix.NetProtocol.CClient_GenerateMergingCode newObj = new global::Phoenix.NetProtocol.CClient_GenerateMergingCode();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            return obj;
        }
        
        /// <summary>
        /// Uses the same two-field layout as the GenerateMergingCode writer: an optional session
        /// sub-item at field 1, PlayerId always at field 2, then any stored extensions.
        /// </summary>
        private static void Write(global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus obj, ProtoWriter writer) {
            if (obj.GetType() != typeof(global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus)) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus), obj.GetType());
            }
            // When SessionInfo is null, field 1 is omitted and no sub-item bracket is opened.
            global::Phoenix.NetProtocol.CSessionInfo tmp23 = obj.SessionInfo;
            if (tmp23 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(tmp23, writer);
                Write(tmp23, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            uint num = obj.PlayerId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(num, writer);
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        
        /// <summary>
        /// Reads SessionInfo and PlayerId back into obj or a new instance. Unknown fields go to
        /// extension data, and the returned object is never null.
        /// </summary>
        private static global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus Read(global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus obj, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus newObj = new global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The current SessionInfo is passed in so repeated field-1 entries merge,
                        // and a null result from the nested read keeps the old value.
                        global::Phoenix.NetProtocol.CSessionInfo oldTmp23 = obj.SessionInfo;
                        global::ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                        global::Phoenix.NetProtocol.CSessionInfo newTmp23 = Read(oldTmp23, reader);
                        ProtoReader.EndSubItem(token, reader);
                        global::Phoenix.NetProtocol.CSessionInfo tmp23 = newTmp23;
                        if ((object)tmp23 != null) {
                            obj.SessionInfo = tmp23;
                        }
                        continue;
                    case 2:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus newObj = new global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // PlayerId takes the last field-2 value seen, since each occurrence
                        // overwrites the previous one.
                        uint num2 = reader.ReadUInt32();
                        obj.PlayerId = num2;
                        continue;
                    default:
                        if ((object)obj == null) {
                            global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus newObj = new global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        reader.AppendExtensionData(obj);
                        continue;
                }
            }
            // An input with no fields still returns a fresh instance, registered with the reader
            // like every lazily created target above.
            if ((object)obj == null) {
                global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus newObj = new global::Phoenix.NetProtocol.CClient_GetCallToArmsStatus();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            return obj;
        }
    }
    
#pragma warning restore CS1591, CS0612, CS3021
