using Phoenix.NetProtocol;
using ProtoBuf;

public sealed partial class PhoenixSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// There is no Write for EClientPlatform in this class, so only the decode direction is handled
    /// here; the accepted numbers run 0 through 5 and anything else is rejected.
    /// </summary>
    private static EClientPlatform Read(EClientPlatform value, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        switch (number)
        {
            case 0: return EClientPlatform.Unknown;
            case 1: return EClientPlatform.Windows;
            case 2: return EClientPlatform.Android;
            case 3: return EClientPlatform.IOS;
            case 4: return EClientPlatform.MacOS;
            case 5: return EClientPlatform.WebGL;
        }
        // ThrowEnumException is expected to throw, and the default return after it exists only so
        // the method compiles; callers should never receive Unknown from this path, only from an
        // explicit 0.
        reader.ThrowEnumException(typeof(EClientPlatform), number);
        return default(EClientPlatform);
    }

    private static void Write(EDisconnectReason value, ProtoWriter writer)
    {
        // The header is always field 1 as a varint, written before the value is checked, so an
        // invalid value fails after the header is already in the output stream.
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case EDisconnectReason.Normal:
            case EDisconnectReason.Kicked:
            case EDisconnectReason.Timeout:
                // Writing goes through the enum's numeric value, so renumbering a member here
                // changes what goes on the wire and breaks peers that still use the old numbers.
                ProtoWriter.WriteInt32((int)value, writer);
                break;
            // Any value outside the listed members, including numbers made by casting an int to
            // the enum, is refused instead of being sent as a raw number.
            default:
                ProtoWriter.ThrowEnumException(writer, value);
                break;
        }
    }

    private static EDisconnectReason Read(EDisconnectReason value, ProtoReader reader)
    {
        // Read ignores the incoming value argument; the result depends only on the number read
        // from the stream.
        int number = reader.ReadInt32();
        switch (number)
        {
            // Zero decodes to the first member in each of these readers, so a stream carrying 0
            // yields Normal rather than being treated as missing.
            case 0: return EDisconnectReason.Normal;
            case 1: return EDisconnectReason.Kicked;
            case 2: return EDisconnectReason.Timeout;
        }
        reader.ThrowEnumException(typeof(EDisconnectReason), number);
        return default(EDisconnectReason);
    }

    private static void Write(EGuildChestState value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case EGuildChestState.Locked:
            case EGuildChestState.Available:
            case EGuildChestState.Claimed:
                // Write and Read must list the same members; adding a state to only one side makes
                // values that can be sent but not received, or the reverse.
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
            case 0: return EGuildChestState.Locked;
            case 1: return EGuildChestState.Available;
            case 2: return EGuildChestState.Claimed;
        }
        reader.ThrowEnumException(typeof(EGuildChestState), number);
        return default(EGuildChestState);
    }

    private static void Write(EGuildSearchRequestOrder value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case EGuildSearchRequestOrder.Default:
            case EGuildSearchRequestOrder.Level:
            case EGuildSearchRequestOrder.MemberCount:
            case EGuildSearchRequestOrder.Activity:
                // The four orders map to 0 through 3 on read, so this cast is only correct while
                // the enum keeps those underlying values.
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
            case 0: return EGuildSearchRequestOrder.Default;
            case 1: return EGuildSearchRequestOrder.Level;
            case 2: return EGuildSearchRequestOrder.MemberCount;
            case 3: return EGuildSearchRequestOrder.Activity;
        }
        reader.ThrowEnumException(typeof(EGuildSearchRequestOrder), number);
        return default(EGuildSearchRequestOrder);
    }

    private static void Write(ELoginContext value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case ELoginContext.Normal:
            case ELoginContext.Reconnect:
            case ELoginContext.SwitchAccount:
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
            case 0: return ELoginContext.Normal;
            case 1: return ELoginContext.Reconnect;
            case 2: return ELoginContext.SwitchAccount;
        }
        reader.ThrowEnumException(typeof(ELoginContext), number);
        return default(ELoginContext);
    }

    private static void Write(EMailType value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case EMailType.System:
            case EMailType.Player:
            case EMailType.Guild:
            case EMailType.Reward:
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
            case 0: return EMailType.System;
            case 1: return EMailType.Player;
            case 2: return EMailType.Guild;
            case 3: return EMailType.Reward;
        }
        reader.ThrowEnumException(typeof(EMailType), number);
        return default(EMailType);
    }

    private static void Write(EMergingAccountResult value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case EMergingAccountResult.Success:
            case EMergingAccountResult.AlreadyMerged:
            case EMergingAccountResult.NotFound:
            case EMergingAccountResult.Failed:
                // Failed is a normal wire value (3) here, distinct from the exception raised for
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
            case 0: return EMergingAccountResult.Success;
            case 1: return EMergingAccountResult.AlreadyMerged;
            case 2: return EMergingAccountResult.NotFound;
            case 3: return EMergingAccountResult.Failed;
        }
        reader.ThrowEnumException(typeof(EMergingAccountResult), number);
        return default(EMergingAccountResult);
    }

    private static void Write(EMessageChannel value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Varint, writer);
        switch (value)
        {
            case EMessageChannel.World:
            case EMessageChannel.Guild:
            case EMessageChannel.Private:
            case EMessageChannel.Team:
            case EMessageChannel.System:
            case EMessageChannel.Announcement:
            case EMessageChannel.All:
                // The enum value is cast straight to its wire number, so reads only round-trip if
                // each member's underlying value matches the case number in Read below (for
                // example All must be 255).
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
        switch (number)
        {
            case 0: return EMessageChannel.World;
            case 1: return EMessageChannel.Guild;
            case 2: return EMessageChannel.Private;
            case 3: return EMessageChannel.Team;
            // Channel numbers jump from 3 to 16, 32 and 255, so a new channel cannot simply take
            // the next number after an existing one; the reader accepts only these exact numbers,
            // and any value in between is rejected as unknown.
            case 16: return EMessageChannel.System;
            case 32: return EMessageChannel.Announcement;
            case 255: return EMessageChannel.All;
        }
        reader.ThrowEnumException(typeof(EMessageChannel), number);
        return default(EMessageChannel);
    }
}
