#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using prototype = global::ProtoBuf;
namespace Phoenix.NetProtocol {
  /// <summary>
  /// Carries one required field, so a serialized CSessionInfo always contains tag 1, even when the
  /// token is still 0.
  /// </summary>
  [prototype::ProtoContract(Name = @"CSessionInfo")]
  public class CSessionInfo : pb::IExtensible { 
    #region Fields
    private ulong _sessionToken;
    #endregion

    #region Properties

    /// <summary>
    /// IsRequired = true makes protobuf-net write the value even when it equals the default, so a
    /// token of 0 is still emitted as a varint.
    /// </summary>
    [prototype::ProtoMemberAttribute(1, IsRequired = true, Name=@"sessionToken", DataFormat = prototype::DataFormat.TwosComplement)]
    public ulong sessionToken {
      get { return _sessionToken; }
      set { _sessionToken = value; }
    }
    #endregion
    /// <summary>
    /// Unrecognized fields met while reading, such as tags a newer peer added, are kept here by
    /// protobuf-net's Extensible helper, so they survive a read-then-write round trip; the same
    /// pattern closes every class in this file.
    /// </summary>
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Every member is optional, so a default instance serializes to zero bytes, and a reader cannot
  /// tell an unset id from one deliberately set to 0 or "".
  /// </summary>
  [prototype::ProtoContract(Name = @"CAuthenticationInfo")]
  public class CAuthenticationInfo : pb::IExtensible { 
    #region Fields
    /// <summary>
    /// Field declaration order differs from tag order (GoogleId is declared second but is tag 4);
    /// only the tag numbers in the attributes below matter on the wire.
    /// </summary>
    private uint _AccountId = default(uint);
    /// <summary>
    /// The "" initializers match the DefaultValue("") attributes below, so an absent string field
    /// reads back as "" rather than null; changing one without the other would make a missing field
    /// and a sent default read differently.
    /// </summary>
    private string _GoogleId = "";
    private string _AppleId = "";
    private ulong _AnonymousId = default(ulong);
    private ulong _FacebookId = default(ulong);
    private ulong _SteamId = default(ulong);
    /// <summary>
    /// With DefaultValue(false), Multiplatform is written only when true.
    /// </summary>
    private bool _Multiplatform = default(bool);
    #endregion

    #region Properties

    [prototype::ProtoMemberAttribute(1, IsRequired = false, Name=@"AccountId", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint AccountId {
      get { return _AccountId; }
      set { _AccountId = value; }
    }

    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"AnonymousId", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong AnonymousId {
      get { return _AnonymousId; }
      set { _AnonymousId = value; }
    }

    [prototype::ProtoMemberAttribute(3, IsRequired = false, Name=@"FacebookId", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong FacebookId {
      get { return _FacebookId; }
      set { _FacebookId = value; }
    }

    [prototype::ProtoMemberAttribute(4, IsRequired = false, Name=@"GoogleId", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string GoogleId {
      get { return _GoogleId; }
      set { _GoogleId = value; }
    }

    [prototype::ProtoMemberAttribute(5, IsRequired = false, Name=@"AppleId", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string AppleId {
      get { return _AppleId; }
      set { _AppleId = value; }
    }

    [prototype::ProtoMemberAttribute(6, IsRequired = false, Name=@"SteamId", DataFormat = prototype::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong SteamId {
      get { return _SteamId; }
      set { _SteamId = value; }
    }

    [prototype::ProtoMemberAttribute(7, IsRequired = false, Name=@"Multiplatform", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Multiplatform {
      get { return _Multiplatform; }
      set { _Multiplatform = value; }
    }
    #endregion
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a required numeric type with optional text, so a message with only messageType set is
  /// still valid.
  /// </summary>
  [prototype::ProtoContract(Name = @"CServer_ChannelDisabled")]
  public class CServer_ChannelDisabled : pb::IExtensible {
    private uint _messageType;
    private string _messageText = "";

    #region Properties

    /// <summary>
    /// Always written, even as 0, because it is required.
    /// </summary>
    [prototype::ProtoMemberAttribute(1, IsRequired = true, Name=@"messageType", DataFormat = prototype::DataFormat.TwosComplement)]
    public uint messageType {
      get { return _messageType; }
      set { _messageType = value; }
    }

    [prototype::ProtoMemberAttribute(2, IsRequired = false, Name=@"messageText", DataFormat = prototype::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string messageText {
      get { return _messageText; }
      set { _messageText = value; }
    }
    #endregion
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Both parts are required, so a version of 0.0 still produces two fields on the wire.
  /// </summary>
  [prototype::ProtoContract(Name = @"CProtocolVersion")]
  public class CProtocolVersion : pb::IExtensible {
        
    private uint _Major;
    /// <summary>
    /// Major and Minor carry no initializers; a fresh instance holds 0 for each until set.
    /// </summary>
    [prototype::ProtoMemberAttribute(1, IsRequired = true, Name=@"Major", DataFormat = prototype::DataFormat.TwosComplement)]
    public uint Major {
      get { return _Major; }
      set { _Major = value; }
    }
    private uint _Minor;
    [prototype::ProtoMemberAttribute(2, IsRequired = true, Name=@"Minor", DataFormat = prototype::DataFormat.TwosComplement)]
    public uint Minor {
      get { return _Minor; }
      set { _Minor = value; }
    }
    private prototype::IExtension extensionObject;
    prototype::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return prototype::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#pragma warning restore 1591, 0612, 3021
#endregion
