/*
 * Converts six game data types to and from the protobuf wire format: InAppProductData, ItemData,
 * LeaguesData, LeaguesRewardsData, LeaguesTHLevelsData and NewsData, each through a static
 * Write/Read pair on the partial TypeModel. Each Write first rejects any subclass, then emits
 * fields in ascending field-number order, skipping null strings and zero numbers. Each Read loops
 * over field headers until the end of the message. It creates the target object on the first field
 * and registers it with NoteObject, or merges into an instance it was given, and skips unknown
 * fields. LeaguesData also nests an AssetPath sub-message through another Write/Read overload and
 * carries a packed list of ints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class PhoenixLibSerializer : TypeModel {
    /// <summary>
    /// Serializes one InAppProductData as protobuf fields 1-7; null strings and zero or Gems
    /// values are left out, so the reader sees them as absent and keeps the object's defaults.
    /// </summary>
    static void Write(Phoenix.InAppProductData obj, ProtoWriter writer) {
        // Only the exact type is accepted, so a subclass instance throws here instead of being
        // written with just the base fields.
        if ((object)obj.GetType() != typeof(Phoenix.InAppProductData)) TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.InAppProductData), obj.GetType());
        global::System.String googleProductId = obj.GoogleProductID;
        if(googleProductId != null) {
            // Field 1 with wire type String gives header byte (1<<3)|2 = 0x0A, then the UTF-8 byte
            // length and the bytes; an empty string is still written, only null is skipped.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(googleProductId, writer);
        }
        global::System.String iosProductId = obj.iOSProductID;
        if(iosProductId != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(iosProductId, writer);
        }
        global::System.String facebookId = obj.FacebookID;
        if(facebookId != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(facebookId, writer);
        }
        global::System.String price = obj.Price;
        if(price != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(price, writer);
        }
        global::System.String tag = obj.Tag;
        if(tag != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(tag, writer);
        }
#region RewardType
        Phoenix.InAppReward rewardType = obj.RewardType;
        // Gems is the default and is never written, so an empty product costs no bytes for this
        // field.
        if(rewardType != Phoenix.InAppReward.Gems) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            // Gems is the only value mapped to a wire number, so any other value that gets past
            // the check throws instead of being written.
            switch(rewardType) {
            case Phoenix.InAppReward.Gems:ProtoWriter.WriteInt32(0, writer); break;
            default:ProtoWriter.ThrowEnumException(writer, rewardType); break;
            }
        }
#endregion
        global::System.Int32 rewardAmount = obj.RewardAmount;
        // RewardAmount 0 is omitted, but a negative amount is still written as a sign-extended
        // varint, so -1 takes ten bytes.
        if ((global::System.Int32)rewardAmount != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rewardAmount, writer);
        }
    }
    static Phoenix.InAppProductData Read(Phoenix.InAppProductData obj, ProtoReader reader) {
        // ReadFieldHeader returns 0 at the end of this message or sub-item, which ends the loop;
        // fields may arrive in any order or repeat, and for scalar fields the last occurrence
        // wins.
        for(int field; (field = reader.ReadFieldHeader()) > 0;) switch(field) {
        case 1:
            // The object is created on the first field seen and registered through NoteObject
            // before any member is set; when the caller passes an existing instance, fields are
            // merged into it instead.
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            global::System.String googleProductId = reader.ReadString();
            // A null result leaves the current GoogleProductID untouched, so merging into an
            // existing object keeps its value; the other string fields below follow the same rule.
            if(googleProductId != null) obj.GoogleProductID = googleProductId;
            break;
        case 2:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            global::System.String iosProductId = reader.ReadString();
            if(iosProductId != null) obj.iOSProductID = iosProductId;
            break;
        case 3:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            global::System.String facebookId = reader.ReadString();
            if(facebookId != null) obj.FacebookID = facebookId;
            break;
        case 4:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            global::System.String price = reader.ReadString();
            if(price != null) obj.Price = price;
            break;
        case 5:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            global::System.String tag = reader.ReadString();
            if(tag != null) obj.Tag = tag;
            break;
#region RewardType (6)
        case 6:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            // Only wire value 0 is mapped; a stream carrying, for example, 1 in field 6 throws
            // through ThrowEnumException instead of storing an unmapped reward type.
            int rewardValue = reader.ReadInt32();
            switch(rewardValue) {
            case ((int)0): Phoenix.InAppReward rewardType = Phoenix.InAppReward.Gems; obj.RewardType = rewardType; break;
            default: reader.ThrowEnumException(typeof(Phoenix.InAppReward), rewardValue); break;
            }
            break;
#endregion
        case 7:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            global::System.Int32 rewardAmount = reader.ReadInt32();
            // Unlike the strings, the integer is assigned whatever it holds, so a field that
            // explicitly carries 0 overwrites an amount already on a merge target.
            obj.RewardAmount = rewardAmount;
            break;
        default:
            // Unknown field numbers are skipped according to their wire type, so a stream with
            // extra fields still reads; the object is created first so that a message holding only
            // unknown fields still returns an instance.
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
            reader.SkipField();
            break;
        }
        // For an empty message the loop body never runs, and this line yields a new
        // InAppProductData with its constructor defaults, or returns the passed-in object
        // unchanged.
        if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.InAppProductData(), reader);
        return obj;
    }
    static void Write(Phoenix.ItemData obj, ProtoWriter writer) {
        // ItemData writes no fields, so after the exact-type check its serialized body is empty.
        if ((object)obj.GetType() != typeof(Phoenix.ItemData)) TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.ItemData), obj.GetType());
    }
    static Phoenix.ItemData Read(Phoenix.ItemData obj, ProtoReader reader) {
        // Every incoming field is skipped, so the result is either a new default ItemData or the
        // instance that was passed in, unchanged.
        for(int field; (field = reader.ReadFieldHeader()) > 0;) switch(field) {
        default:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.ItemData(), reader);
            reader.SkipField();
            break;
        }
        if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.ItemData(), reader);
        return obj;
    }
    static void Write(Phoenix.LeaguesData obj, ProtoWriter writer) {
        if ((object)obj.GetType() != typeof(Phoenix.LeaguesData)) TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.LeaguesData), obj.GetType());
        global::System.String titleId = obj.TitleId;
        if(titleId != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(titleId, writer);
        }
        global::System.Int32 order = obj.Order;
        // Order and MinAmountOfLPToAdvance are omitted at 0; on read an absent field leaves
        // whatever default the object already holds.
        if ((global::System.Int32)order != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(order, writer);
        }
        global::System.Int32 minAmountOfLP = obj.MinAmountOfLPToAdvance;
        if ((global::System.Int32)minAmountOfLP != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minAmountOfLP, writer);
        }
        global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = obj.IconPath;
        // IconPath is written as a length-delimited nested message: StartSubItem opens the body,
        // the AssetPath overload of Write fills it, and EndSubItem closes it with the same token,
        // so the three calls must stay paired in this order.
        if((object)iconPath != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(iconPath, writer);
            Write(iconPath, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
#region Rewards
        global::System.Collections.Generic.List<global::System.Int32> rewards = obj.Rewards;
        // Only a null list is skipped; an empty list still writes header 5 and a zero-length
        // packed block, which reads back as an empty list rather than leaving Rewards at its
        // default.
        if(rewards != null) {
            global::System.Collections.Generic.List<global::System.Int32> list = rewards;
            // Wire type String is used because the whole list travels as one length-delimited
            // block.
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(list, writer);
            // SetPackedField makes the following WriteFieldHeader(5, Variant) calls emit no
            // header, so the values go out back to back inside the block; for example, Rewards [3,
            // 300] becomes 0x2A, length 3, then 0x03 0xAC 0x02.
            ProtoWriter.SetPackedField(5, writer);
            foreach(global::System.Int32 reward in list) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(reward, writer);
            }
            ProtoWriter.EndSubItem(token, writer);
        }
#endregion
    }
    static Phoenix.LeaguesData Read(Phoenix.LeaguesData obj, ProtoReader reader) {
        for(int field; (field = reader.ReadFieldHeader()) > 0;) switch(field) {
        case 1:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
            global::System.String titleId = reader.ReadString();
            if(titleId != null) obj.TitleId = titleId;
            break;
        case 2:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
            global::System.Int32 order = reader.ReadInt32();
            obj.Order = order;
            break;
        case 3:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
            global::System.Int32 minAmountOfLP = reader.ReadInt32();
            obj.MinAmountOfLPToAdvance = minAmountOfLP;
            break;
        case 4:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
            // The current IconPath is handed to the AssetPath Read overload as the merge target;
            // the nested read is bracketed by StartSubItem and EndSubItem so it stops at the
            // sub-message's length.
            global::DalviVan.AssetPath<global::UnityEngine.GameObject> oldIconPath = obj.IconPath;
            SubItemToken iconToken = ProtoReader.StartSubItem(reader);
            global::DalviVan.AssetPath<global::UnityEngine.GameObject> iconPath = Read(oldIconPath, reader);
            ProtoReader.EndSubItem(iconToken, reader);
            // A null result keeps obj.IconPath as it was.
            if((object)iconPath != null) obj.IconPath = iconPath;
            break;
#region Rewards (5)
        case 5:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
            // A fresh list is built for each occurrence of field 5 and then replaces obj.Rewards,
            // so values from an earlier occurrence are not carried over.
            global::System.Collections.Generic.List<global::System.Int32> rewards = null;
            if(rewards==null) rewards = new List<global::System.Int32>();
            // Both encodings are accepted: wire type Variant means unpacked values each with their
            // own header, while String means one packed block such as the one Write produces.
            if (reader.WireType != WireType.String) {
                int fieldNumber = reader.FieldNumber;
                // TryReadFieldHeader(fieldNumber) consumes the next header only when it is field 5
                // again, so a run of consecutive unpacked values lands in one list and the first
                // header for another field ends the loop without being lost.
                do {
                    rewards.Add(reader.ReadInt32());
                } while (reader.TryReadFieldHeader(fieldNumber));
            } else {
                SubItemToken packedToken = ProtoReader.StartSubItem(reader);
                // HasSubValue reports another varint until the block's declared length is used up;
                // for example, the bytes 03 AC 02 yield 3 and then 300, and a zero-length block
                // yields an empty list.
                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                    rewards.Add(reader.ReadInt32());
                ProtoReader.EndSubItem(packedToken, reader);
            }
            // rewards is always non-null at this point, so whenever field 5 is present obj.Rewards
            // is replaced.
            if(rewards != null) obj.Rewards = rewards;
            break;
#endregion
        default:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
            reader.SkipField();
            break;
        }
        if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesData(), reader);
        return obj;
    }
    static void Write(Phoenix.LeaguesRewardsData obj, ProtoWriter writer) {
        if ((object)obj.GetType() != typeof(Phoenix.LeaguesRewardsData)) TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.LeaguesRewardsData), obj.GetType());
        global::System.Int32 gold = obj.Gold;
        // LeaguesRewardsData writes eight int fields numbered 1 to 8, each omitted at 0; a reward
        // holding only Gems = 50 serializes to just 0x18 0x32, since (3<<3)|0 = 0x18.
        if ((global::System.Int32)gold != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gold, writer);
        }
        global::System.Int32 elixir = obj.Elixir;
        if ((global::System.Int32)elixir != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(elixir, writer);
        }
        global::System.Int32 gems = obj.Gems;
        if ((global::System.Int32)gems != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(gems, writer);
        }
        global::System.Int32 runeDust = obj.RuneDust;
        if ((global::System.Int32)runeDust != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(runeDust, writer);
        }
        global::System.Int32 silverKey = obj.SilverKey;
        if ((global::System.Int32)silverKey != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(silverKey, writer);
        }
        global::System.Int32 goldKey = obj.GoldKey;
        if ((global::System.Int32)goldKey != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(goldKey, writer);
        }
        global::System.Int32 runeId = obj.RuneId;
        if ((global::System.Int32)runeId != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(runeId, writer);
        }
        global::System.Int32 chestId = obj.ChestId;
        if ((global::System.Int32)chestId != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(chestId, writer);
        }
    }
    static Phoenix.LeaguesRewardsData Read(Phoenix.LeaguesRewardsData obj, ProtoReader reader) {
        // Every value is assigned as read, including 0 and negatives, and a repeated field number
        // overwrites the earlier value.
        for(int field; (field = reader.ReadFieldHeader()) > 0;) switch(field) {
        case 1:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 gold = reader.ReadInt32();
            obj.Gold = gold;
            break;
        case 2:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 elixir = reader.ReadInt32();
            obj.Elixir = elixir;
            break;
        case 3:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 gems = reader.ReadInt32();
            obj.Gems = gems;
            break;
        case 4:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 runeDust = reader.ReadInt32();
            obj.RuneDust = runeDust;
            break;
        case 5:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 silverKey = reader.ReadInt32();
            obj.SilverKey = silverKey;
            break;
        case 6:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 goldKey = reader.ReadInt32();
            obj.GoldKey = goldKey;
            break;
        case 7:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 runeId = reader.ReadInt32();
            obj.RuneId = runeId;
            break;
        case 8:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            global::System.Int32 chestId = reader.ReadInt32();
            obj.ChestId = chestId;
            break;
        default:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
            reader.SkipField();
            break;
        }
        if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesRewardsData(), reader);
        return obj;
    }
    static void Write(Phoenix.LeaguesTHLevelsData obj, ProtoWriter writer) {
        if ((object)obj.GetType() != typeof(Phoenix.LeaguesTHLevelsData)) TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.LeaguesTHLevelsData), obj.GetType());
        global::System.Int32 thLevel = obj.THLevel;
        // Each of the four fields follows the same rule, where 0 is never written, so an absent
        // field on read leaves the default from the constructor or from the merge target.
        if ((global::System.Int32)thLevel != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(thLevel, writer);
        }
        global::System.Int32 minLeagueId = obj.MinLeagueId;
        if ((global::System.Int32)minLeagueId != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minLeagueId, writer);
        }
        global::System.Int32 midLeagueId = obj.MidLeagueId;
        if ((global::System.Int32)midLeagueId != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(midLeagueId, writer);
        }
        global::System.Int32 maxLeagueId = obj.MaxLeagueId;
        if ((global::System.Int32)maxLeagueId != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxLeagueId, writer);
        }
    }
    static Phoenix.LeaguesTHLevelsData Read(Phoenix.LeaguesTHLevelsData obj, ProtoReader reader) {
        // Field numbers 1 to 4 match the Write above; any other number is skipped.
        for(int field; (field = reader.ReadFieldHeader()) > 0;) switch(field) {
        case 1:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesTHLevelsData(), reader);
            global::System.Int32 thLevel = reader.ReadInt32();
            obj.THLevel = thLevel;
            break;
        case 2:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesTHLevelsData(), reader);
            global::System.Int32 minLeagueId = reader.ReadInt32();
            obj.MinLeagueId = minLeagueId;
            break;
        case 3:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesTHLevelsData(), reader);
            global::System.Int32 midLeagueId = reader.ReadInt32();
            obj.MidLeagueId = midLeagueId;
            break;
        case 4:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesTHLevelsData(), reader);
            global::System.Int32 maxLeagueId = reader.ReadInt32();
            obj.MaxLeagueId = maxLeagueId;
            break;
        default:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesTHLevelsData(), reader);
            reader.SkipField();
            break;
        }
        if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.LeaguesTHLevelsData(), reader);
        return obj;
    }
    static void Write(Phoenix.NewsData obj, ProtoWriter writer) {
        if ((object)obj.GetType() != typeof(Phoenix.NewsData)) TypeModel.ThrowUnexpectedSubtype(typeof(Phoenix.NewsData), obj.GetType());
        global::System.Int32 cooldown = obj.Cooldown;
        // Cooldown and NewsOrder are 32-bit fields, while StartDate and EndDate below use the
        // 64-bit calls on both sides, so values beyond the int range still round-trip.
        if ((global::System.Int32)cooldown != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cooldown, writer);
        }
        long startDate = obj.StartDate;
        // A StartDate of 0 is not written, and on read the object keeps its default for it;
        // EndDate is handled the same way.
        if ((long)startDate != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(startDate, writer);
        }
        long endDate = obj.EndDate;
        if ((long)endDate != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(endDate, writer);
        }
        global::System.Int32 newsOrder = obj.NewsOrder;
        if ((global::System.Int32)newsOrder != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(newsOrder, writer);
        }
        global::System.String bundleName = obj.BundleName;
        // BundleName and AssetName follow the same string rule as the other types: null is skipped
        // on write, and a missing field on read keeps the existing value.
        if(bundleName != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(bundleName, writer);
        }
        global::System.String assetName = obj.AssetName;
        if(assetName != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(assetName, writer);
        }
    }
    static Phoenix.NewsData Read(Phoenix.NewsData obj, ProtoReader reader) {
        for(int field; (field = reader.ReadFieldHeader()) > 0;) switch(field) {
        case 1:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            global::System.Int32 cooldown = reader.ReadInt32();
            obj.Cooldown = cooldown;
            break;
        case 2:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            // ReadInt64 matches the WriteInt64 used for field 2; reading it with a 32-bit call
            // would fail for values outside the int range.
            long startDate = reader.ReadInt64();
            obj.StartDate = startDate;
            break;
        case 3:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            long endDate = reader.ReadInt64();
            obj.EndDate = endDate;
            break;
        case 4:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            global::System.Int32 newsOrder = reader.ReadInt32();
            obj.NewsOrder = newsOrder;
            break;
        case 5:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            global::System.String bundleName = reader.ReadString();
            if(bundleName != null) obj.BundleName = bundleName;
            break;
        case 6:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            global::System.String assetName = reader.ReadString();
            if(assetName != null) obj.AssetName = assetName;
            break;
        default:
            if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
            reader.SkipField();
            break;
        }
        // As in the other Read methods, an empty message still returns a new NewsData, or the
        // passed-in object unchanged.
        if ((object)obj == null) ProtoReader.NoteObject(obj = new Phoenix.NewsData(), reader);
        return obj;
    }
}
