/*
 * Converts several network-protocol enums to and from their protobuf varint numbers inside a
 * partial protobuf-net TypeModel. Each Write emits a field header numbered 1 with the Variant wire
 * type, then writes the member's underlying integer. Each Write accepts only the members its
 * switch lists and sends any other value to ThrowEnumException. Each Read consumes one Int32 and
 * maps it through an explicit switch, so the accepted numbers are fixed by the switch and not by
 * the enum definition. The methods are static and share no state.
 */
using Phoenix.NetProtocol;
using ProtoBuf;

public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// The Write for EClientPlatform stands in PhoenixSerializer.CServer_PvPPlayerBlob-EClientPlatform.cs; only the decode direction is handled
    /// here; the accepted numbers run 0 through 5 and anything else is rejected.
    /// </summary>
    private static EClientPlatform Read(EClientPlatform value, ProtoReader reader)
    {
        // The number is read before any checking, so an unaccepted value is consumed from the
        // stream before ThrowEnumException reports it.
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return EClientPlatform.eUnknownPlatform;
            case 1: return EClientPlatform.eStandalone;
            case 2: return EClientPlatform.eAndroid;
            case 3: return EClientPlatform.eiOS;
            case 4: return EClientPlatform.eWebGL;
            case 5: return EClientPlatform.eWebPlayer;
        }
        // ThrowEnumException is expected to throw, and the default return after it exists only so
        // the method compiles; callers should never receive eUnknownPlatform from this path, only from an
        // explicit 0.
        reader.ThrowEnumException(typeof(EClientPlatform), number);
        return default(EClientPlatform);
    }

    /// <summary>
    /// The field header is written before the value is checked, so an unlisted value throws after
    /// the header is already in the writer's output.
    /// </summary>
    private static void Write(EDisconnectReason value, ProtoWriter writer)
    {
        // Field number 1 with Variant matches what the Read overloads consume, a single varint
        // read with ReadInt32.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case EDisconnectReason.eUnknown:
            case EDisconnectReason.eInactive:
            case EDisconnectReason.eCommandFailed:
                // The three listed members share one write: the cast emits the underlying value,
                // which Read maps back only if eInactive is 1 and eCommandFailed is 2.
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                // This branch catches any value outside the named members, such as
                // (EDisconnectReason)7 produced by an integer cast.
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EDisconnectReason Read(EDisconnectReason value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            // Zero decodes to the first member in each of these readers, so a stream carrying 0
            // yields eUnknown rather than being treated as missing.
            case 0: return EDisconnectReason.eUnknown;
            case 1: return EDisconnectReason.eInactive;
            case 2: return EDisconnectReason.eCommandFailed;
        }
        // Any number other than 0, 1 or 2 reaches this call, for example 3 or -1.
        reader.ThrowEnumException(typeof(EDisconnectReason), number);
        return default(EDisconnectReason);
    }

    private static void Write(EGuildChestState value, ProtoWriter writer)
    {
        // Same framing as the other writers: field 1, Variant, then the member's number.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case EGuildChestState.eChestLocked:
            case EGuildChestState.eChestUnlocked:
            case EGuildChestState.eChestCollected:
                // Read decodes 0, 1 and 2 as locked, unlocked and collected, so each member's
                // underlying value must match that order to round-trip.
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EGuildChestState Read(EGuildChestState value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return EGuildChestState.eChestLocked;
            case 1: return EGuildChestState.eChestUnlocked;
            case 2: return EGuildChestState.eChestCollected;
        }
        // A chest state of 3 or more is rejected here instead of being coerced to a known state.
        reader.ThrowEnumException(typeof(EGuildChestState), number);
        return default(EGuildChestState);
    }

    private static void Write(EGuildSearchRequestOrder value, ProtoWriter writer)
    {
        // The four sort orders are written as their underlying integers, which Read expects to be
        // 0 through 3.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case EGuildSearchRequestOrder.eOrderByName:
            case EGuildSearchRequestOrder.eOrderByMembers:
            case EGuildSearchRequestOrder.eOrderByRankReq:
            case EGuildSearchRequestOrder.eOrderByCastleReq:
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EGuildSearchRequestOrder Read(EGuildSearchRequestOrder value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return EGuildSearchRequestOrder.eOrderByName;
            case 1: return EGuildSearchRequestOrder.eOrderByMembers;
            case 2: return EGuildSearchRequestOrder.eOrderByRankReq;
            case 3: return EGuildSearchRequestOrder.eOrderByCastleReq;
        }
        // For example, 4 has no case, so decoding stops here instead of falling back to
        // eOrderByName.
        reader.ThrowEnumException(typeof(EGuildSearchRequestOrder), number);
        return default(EGuildSearchRequestOrder);
    }

    private static void Write(ELoginContext value, ProtoWriter writer)
    {
        // The login contexts use the same framing as the other writers.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case ELoginContext.eConnecting:
            case ELoginContext.eConnectingPlatform:
            case ELoginContext.eDisconnectingPlatform:
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static ELoginContext Read(ELoginContext value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return ELoginContext.eConnecting;
            case 1: return ELoginContext.eConnectingPlatform;
            case 2: return ELoginContext.eDisconnectingPlatform;
        }
        // Only 0, 1 and 2 are valid login contexts, and any other number is rejected.
        reader.ThrowEnumException(typeof(ELoginContext), number);
        return default(ELoginContext);
    }

    private static void Write(EMailType value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case EMailType.eLeagueReward:
            case EMailType.eSocialReward:
            case EMailType.eFreeGift:
            case EMailType.eGuildChestReward:
                // Each of the four mail types is written as its underlying integer, and Read
                // accepts 0 through 3.
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EMailType Read(EMailType value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return EMailType.eLeagueReward;
            case 1: return EMailType.eSocialReward;
            case 2: return EMailType.eFreeGift;
            case 3: return EMailType.eGuildChestReward;
        }
        // A fifth mail type number such as 4 has no case and is rejected here.
        reader.ThrowEnumException(typeof(EMailType), number);
        return default(EMailType);
    }

    private static void Write(EMergingAccountResult value, ProtoWriter writer)
    {
        // The merge results are framed like the other enums: header 1, then the numeric result.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case EMergingAccountResult.eSuccess:
            case EMergingAccountResult.eCodeUnableToGenerate:
            case EMergingAccountResult.eCodeInvalid:
            case EMergingAccountResult.eUnableToMerge:
                // eUnableToMerge is a normal wire value (3) here, distinct from the exception raised for
                // unlisted numbers.
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EMergingAccountResult Read(EMergingAccountResult value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return EMergingAccountResult.eSuccess;
            case 1: return EMergingAccountResult.eCodeUnableToGenerate;
            case 2: return EMergingAccountResult.eCodeInvalid;
            case 3: return EMergingAccountResult.eUnableToMerge;
        }
        // Numbers above 3 or below 0 are not accepted as merge results.
        reader.ThrowEnumException(typeof(EMergingAccountResult), number);
        return default(EMergingAccountResult);
    }

    private static void Write(EMessageChannel value, ProtoWriter writer)
    {
        // This writer emits one header and value, framed the same way as the other writers.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case EMessageChannel.eDefault:
            case EMessageChannel.eLogin:
            case EMessageChannel.eGame:
            case EMessageChannel.ePvP:
            case EMessageChannel.eInternal:
            case EMessageChannel.eAdminTool:
            case EMessageChannel.eMisc:
                // The enum value is cast straight to its wire number, so reads only round-trip if
                // each member's underlying value matches the case number in Read below (for
                // example eMisc must be 255).
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EMessageChannel Read(EMessageChannel value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        // The accepted numbers are sparse: 0 to 3, then 16, 32 and 255, so values such as 4, 17 or
        // 254 fall through to the exception below.
        switch (number)
        {
            case 0: return EMessageChannel.eDefault;
            case 1: return EMessageChannel.eLogin;
            case 2: return EMessageChannel.eGame;
            case 3: return EMessageChannel.ePvP;
            case 16: return EMessageChannel.eInternal;
            case 32: return EMessageChannel.eAdminTool;
            // 255 still fits the Int32 read, and its varint takes two bytes, unlike the
            // single-byte numbers below 128.
            case 255: return EMessageChannel.eMisc;
        }
        reader.ThrowEnumException(typeof(EMessageChannel), number);
        return default(EMessageChannel);
    }
}
