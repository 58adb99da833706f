/*
 * Defines the protobuf-net message contracts for a client/server exchange: a handshake, login
 * results, maintenance notices, account-merging codes, player data, resource totals, purchases and
 * commands. Each class is a plain holder of backing fields whose attributes fix the wire tag,
 * encoding and default of every property. Apart from CClient_Hello, every class puts a
 * CSessionInfo at tag 1. Classes share no state. Each keeps its own store for fields it does not
 * declare, so a message read from a peer with extra fields can be written out again with those
 * fields intact. Only tag numbers and encodings reach the wire; the Name strings serve schema
 * output.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Phoenix.NetProtocol
{
  /// <summary>
  /// The handshake contract is the only one whose tag 1 is not a session. Its first three members
  /// are required, so their values are written even when zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_Hello")]
  public class CClient_Hello : global::ProtoBuf.IExtensible
  {
    public CClient_Hello() {}

    private uint _MagicNumber;

    /// <summary>
    /// FixedSize maps this uint to protobuf fixed32: the value always takes 4 bytes, never a 1–5
    /// byte varint. Tag 1 with wire type 5 gives key byte 0x0D, so the field occupies 5 bytes
    /// whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MagicNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint MagicNumber
    {
      get { return _MagicNumber; }
      set { _MagicNumber = value; }
    }

    private CProtocolVersion _ProtocolVersion;

    /// <summary>
    /// A nested message, written as a length-prefixed block under key byte 0x12 (tag 2, wire type
    /// 2). Its own layout comes from the CProtocolVersion contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ProtocolVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CProtocolVersion ProtocolVersion
    {
      get { return _ProtocolVersion; }
      set { _ProtocolVersion = value; }
    }

    private uint _BuildNumber;

    /// <summary>
    /// Required fixed32, so a build number of 0 is still sent as 4 zero bytes after key byte 0x1D.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BuildNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint BuildNumber
    {
      get { return _BuildNumber; }
      set { _BuildNumber = value; }
    }

    private uint _InternalId;

    /// <summary>
    /// Optional with a default of 0: protobuf-net skips the field when it is 0. A message read
    /// without it keeps the field's initial value, which is also 0, so absent and zero cannot be
    /// told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"InternalId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint InternalId
    {
      get { return _InternalId; }
      set { _InternalId = value; }
    }

    /// <summary>
    /// Holds wire fields whose tags this class does not declare. It stays null until protobuf-net
    /// asks for the store to be created.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Explicit interface implementation, reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the backing store on demand when createIfMissing is
    /// true; with false it can return null if nothing unknown has been read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Carries nothing but the required session, so the wire form is a single length-prefixed nested
  /// message under key byte 0x0A.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_Hello")]
  public class CServer_Hello : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through this parameterless constructor before filling fields
    /// from the stream.
    /// </summary>
    public CServer_Hello() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Unlike the other contracts, this one marks its session as optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_WrongClient")]
  public class CServer_WrongClient : global::ProtoBuf.IExtensible
  {
    public CServer_WrongClient() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    /// <summary>
    /// The default is null, so a null session is left off the wire. A message read without tag 1
    /// yields a null SessionInfo, and readers of this type have to allow for that.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Phoenix.NetProtocol.CSessionInfo))]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// The richest request here: only the session is required. The remaining six members are skipped
  /// on the wire whenever they equal their declared defaults.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_TryLogin")]
  public class CClient_TryLogin : global::ProtoBuf.IExtensible
  {
    public CClient_TryLogin() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    /// <summary>
    /// Required nested session under key byte 0x0A, the same tag every contract except the
    /// handshake uses.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private global::Phoenix.NetProtocol.CAuthenticationInfo _AuthenticationInfo;

    /// <summary>
    /// Optional nested authentication data with a null default, so it is sent only when set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"AuthenticationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(global::Phoenix.NetProtocol.CAuthenticationInfo))]
    public global::Phoenix.NetProtocol.CAuthenticationInfo AuthenticationInfo
    {
      get { return _AuthenticationInfo; }
      set { _AuthenticationInfo = value; }
    }

    private uint _BuildNumber;

    /// <summary>
    /// Here the build number is optional, unlike in CClient_Hello where it is required. A zero
    /// value is dropped here but written there.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"BuildNumber", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint BuildNumber
    {
      get { return _BuildNumber; }
      set { _BuildNumber = value; }
    }

    private global::Phoenix.NetProtocol.ELoginContext _LoginContext;

    /// <summary>
    /// protobuf-net omits this field when it equals eConnecting. The backing field has no
    /// initializer, so a new or freshly read instance starts at the enum's zero value, not
    /// necessarily eConnecting.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LoginContext", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(global::Phoenix.NetProtocol.ELoginContext.eConnecting)]
    public global::Phoenix.NetProtocol.ELoginContext LoginContext
    {
      get { return _LoginContext; }
      set { _LoginContext = value; }
    }

    private global::Phoenix.NetProtocol.EClientPlatform _ClientPlatform;

    /// <summary>
    /// Same scheme as the login context: the value is left off the wire when it equals
    /// eUnknownPlatform, and an unread field holds the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ClientPlatform", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(global::Phoenix.NetProtocol.EClientPlatform.eUnknownPlatform)]
    public global::Phoenix.NetProtocol.EClientPlatform ClientPlatform
    {
      get { return _ClientPlatform; }
      set { _ClientPlatform = value; }
    }

    /// <summary>
    /// The initializer matches DefaultValue(""), so an empty email is not sent, and a message read
    /// without tag 6 still exposes "" rather than null.
    /// </summary>
    private string _Email = "";

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Email", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Email
    {
      get { return _Email; }
      set { _Email = value; }
    }

    /// <summary>
    /// Same empty-string pairing as Email. An empty name costs no bytes on the wire.
    /// </summary>
    private string _FullName = "";

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"FullName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string FullName
    {
      get { return _FullName; }
      set { _FullName = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Besides the required session, all members are optional. A failure reply can therefore be as
  /// small as the session alone, with player details added only when nonzero or non-empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_LoginFailed")]
  public class CServer_LoginFailed : global::ProtoBuf.IExtensible
  {
    public CServer_LoginFailed() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private global::Phoenix.NetProtocol.ELoginContext _LoginContext;

    /// <summary>
    /// Shares the tag-omission rule with the request's login context, but sits at tag 2 here. Tags
    /// are numbered per class, not across classes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"LoginContext", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(global::Phoenix.NetProtocol.ELoginContext.eConnecting)]
    public global::Phoenix.NetProtocol.ELoginContext LoginContext
    {
      get { return _LoginContext; }
      set { _LoginContext = value; }
    }

    private uint _PlayerId;

    /// <summary>
    /// Optional fixed32; a PlayerId of 0 is not written, and an absent one reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private string _Name = "";

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private int _CastleLevel;

    /// <summary>
    /// An int with FixedSize becomes sfixed32: always 4 bytes, including for negatives. Value -1
    /// takes 4 bytes here, against 10 as a plain varint. 0 is omitted because it equals the
    /// default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"CastleLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int CastleLevel
    {
      get { return _CastleLevel; }
      set { _CastleLevel = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// The successful login reply requires both the session and the authentication data. The matching
  /// request leaves authentication data optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_LoginSucceeded")]
  public class CServer_LoginSucceeded : global::ProtoBuf.IExtensible
  {
    public CServer_LoginSucceeded() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private global::Phoenix.NetProtocol.CAuthenticationInfo _AuthenticationInfo;

    /// <summary>
    /// Required nested message under key byte 0x12; it is part of every serialized success reply.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AuthenticationInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CAuthenticationInfo AuthenticationInfo
    {
      get { return _AuthenticationInfo; }
      set { _AuthenticationInfo = value; }
    }

    private uint _BundleVersion;

    /// <summary>
    /// Required fixed32 under key byte 0x1D, so 0 is still transmitted as four zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BundleVersion", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint BundleVersion
    {
      get { return _BundleVersion; }
      set { _BundleVersion = value; }
    }

    private global::Phoenix.NetProtocol.ELoginContext _LoginContext;

    /// <summary>
    /// Tag 4 here, with the same eConnecting omission rule and the same zero-value starting state
    /// as the other login-context fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"LoginContext", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(global::Phoenix.NetProtocol.ELoginContext.eConnecting)]
    public global::Phoenix.NetProtocol.ELoginContext LoginContext
    {
      get { return _LoginContext; }
      set { _LoginContext = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Both members are required, so the reply always carries the session followed by a 4-byte
  /// estimate.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_Maintenance")]
  public class CServer_Maintenance : global::ProtoBuf.IExtensible
  {
    public CServer_Maintenance() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _EstimatedTime;

    /// <summary>
    /// Fixed32 under key byte 0x15 (tag 2, wire type 5). The value is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EstimatedTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint EstimatedTime
    {
      get { return _EstimatedTime; }
      set { _EstimatedTime = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Pairs the session with a single required flag.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PreMaintenance")]
  public class CServer_PreMaintenance : global::ProtoBuf.IExtensible
  {
    public CServer_PreMaintenance() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private bool _IsPvPEnabled;

    /// <summary>
    /// A bool with the default format is a varint of 0 or 1. Since it is required, false is still
    /// written as key byte 0x10 then 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsPvPEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsPvPEnabled
    {
      get { return _IsPvPEnabled; }
      set { _IsPvPEnabled = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request pairing the session with a required fixed32 player id at tag 2.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_GenerateMergingCode")]
  public class CClient_GenerateMergingCode : global::ProtoBuf.IExtensible
  {
    public CClient_GenerateMergingCode() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// All three members are required, so a reader can expect the code string and the result enum
  /// alongside the session.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_MergingCode")]
  public class CServer_MergingCode : global::ProtoBuf.IExtensible
  {
    public CServer_MergingCode() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    /// <summary>
    /// No initializer, unlike the optional strings in this file, so a new instance holds null until
    /// assigned.
    /// </summary>
    private string _MergingCode;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MergingCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MergingCode
    {
      get { return _MergingCode; }
      set { _MergingCode = value; }
    }

    private global::Phoenix.NetProtocol.EMergingAccountResult _Result;

    /// <summary>
    /// The merge result enum is required, so it is written even when it holds the enum's zero
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::Phoenix.NetProtocol.EMergingAccountResult Result
    {
      get { return _Result; }
      set { _Result = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Same three tags and types as CClient_SendMergeCode: session, fixed32 player id, then code
  /// string. Only the contract name differs, and that never reaches the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_ApproveMerging")]
  public class CClient_ApproveMerging : global::ProtoBuf.IExtensible
  {
    public CClient_ApproveMerging() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    /// <summary>
    /// Required string, length-prefixed UTF-8 under key byte 0x1A (tag 3, wire type 2). It has no
    /// initializer and starts as null.
    /// </summary>
    private string _MergingCode;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MergingCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MergingCode
    {
      get { return _MergingCode; }
      set { _MergingCode = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Tags 1–3 are required: session, fixed32 player id and result enum.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_MergeAccountsResult")]
  public class CServer_MergeAccountsResult : global::ProtoBuf.IExtensible
  {
    public CServer_MergeAccountsResult() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private global::Phoenix.NetProtocol.EMergingAccountResult _Result;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::Phoenix.NetProtocol.EMergingAccountResult Result
    {
      get { return _Result; }
      set { _Result = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Its bytes are indistinguishable from those of CClient_ApproveMerging. The receiver must learn
  /// which of the two it holds from outside the message body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_SendMergeCode")]
  public class CClient_SendMergeCode : global::ProtoBuf.IExtensible
  {
    public CClient_SendMergeCode() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private string _MergingCode;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MergingCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string MergingCode
    {
      get { return _MergingCode; }
      set { _MergingCode = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Name and CastleLevel are required here. CServer_LoginFailed carries the same pair as optional
  /// fields under tags 4 and 5, not 3 and 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_MergeTryResult")]
  public class CServer_MergeTryResult : global::ProtoBuf.IExtensible
  {
    public CServer_MergeTryResult() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private global::Phoenix.NetProtocol.EMergingAccountResult _Result;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::Phoenix.NetProtocol.EMergingAccountResult Result
    {
      get { return _Result; }
      set { _Result = value; }
    }

    /// <summary>
    /// Required string with no initializer, so an instance that was never assigned or read holds
    /// null.
    /// </summary>
    private string _Name;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private int _CastleLevel;

    /// <summary>
    /// Required sfixed32: always written, 4 bytes after key byte 0x25 (tag 4, wire type 5), even
    /// for 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"CastleLevel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public int CastleLevel
    {
      get { return _CastleLevel; }
      set { _CastleLevel = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request with the session, a required fixed32 player id and a required flag.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_GetPlayerBlob")]
  public class CClient_GetPlayerBlob : global::ProtoBuf.IExtensible
  {
    public CClient_GetPlayerBlob() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private uint _PlayerId;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private bool _ServerNotifications;

    /// <summary>
    /// Required bool at tag 3, written as key byte 0x18 then 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ServerNotifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ServerNotifications
    {
      get { return _ServerNotifications; }
      set { _ServerNotifications = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Apart from the session, every member is optional. A reply may carry any subset, and readers
  /// get the listed defaults for fields that were skipped.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_PlayerBlob")]
  public class CServer_PlayerBlob : global::ProtoBuf.IExtensible
  {
    public CServer_PlayerBlob() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private long _Timestamp;

    /// <summary>
    /// A long with FixedSize becomes sfixed64: 8 bytes after key byte 0x11 (tag 2, wire type 1). A
    /// value of 0 is dropped and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Timestamp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long Timestamp
    {
      get { return _Timestamp; }
      set { _Timestamp = value; }
    }

    private string _Name = "";

    /// <summary>
    /// Optional string with the usual empty-string initializer and default, so an empty name is not
    /// transmitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private byte[] _Blob;

    /// <summary>
    /// Raw bytes, written length-prefixed under key byte 0x22. The default is null, so a null blob
    /// is left off the wire and an absent one reads as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(byte[]))]
    public byte[] Blob
    {
      get { return _Blob; }
      set { _Blob = value; }
    }

    private long _PvPProtectionEnd;

    /// <summary>
    /// Same sfixed64 encoding as Timestamp, at tag 5 with key byte 0x29. Zero is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"PvPProtectionEnd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long PvPProtectionEnd
    {
      get { return _PvPProtectionEnd; }
      set { _PvPProtectionEnd = value; }
    }

    private string _Language = "";

    /// <summary>
    /// Optional string at tag 6; empty means not sent, and absent reads as "".
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Language
    {
      get { return _Language; }
      set { _Language = value; }
    }

    /// <summary>
    /// default(bool) is false, the same value the field would hold without an initializer. It also
    /// matches the declared default, so false is never written.
    /// </summary>
    private bool _InitialBattleTrigger = default(bool);

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"InitialBattleTrigger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool InitialBattleTrigger
    {
      get { return _InitialBattleTrigger; }
      set { _InitialBattleTrigger = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Five optional sfixed32 totals after the session. Each is dropped when 0, so a reader cannot
  /// tell a zero total from one that was not sent; both read as 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_UpdateResources")]
  public class CServer_UpdateResources : global::ProtoBuf.IExtensible
  {
    public CServer_UpdateResources() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private int _SoftCurrency1;

    /// <summary>
    /// Tag 2, key byte 0x15, 4 bytes when nonzero. Tags 3–6 below follow the same pattern, each one
    /// higher.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SoftCurrency1", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SoftCurrency1
    {
      get { return _SoftCurrency1; }
      set { _SoftCurrency1 = value; }
    }

    private int _SoftCurrency2;

    /// <summary>
    /// Tag 3, key byte 0x1D; a negative value still takes exactly 4 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"SoftCurrency2", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SoftCurrency2
    {
      get { return _SoftCurrency2; }
      set { _SoftCurrency2 = value; }
    }

    private int _SoftCurrency3;

    /// <summary>
    /// Tag 4, key byte 0x25, omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SoftCurrency3", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SoftCurrency3
    {
      get { return _SoftCurrency3; }
      set { _SoftCurrency3 = value; }
    }

    private int _SoftCurrency4;

    /// <summary>
    /// Tag 5, key byte 0x2D, omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SoftCurrency4", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int SoftCurrency4
    {
      get { return _SoftCurrency4; }
      set { _SoftCurrency4 = value; }
    }

    private int _HardCurrency;

    /// <summary>
    /// Tag 6, key byte 0x35. Like the four totals before it, it is sent only when nonzero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"HardCurrency", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int HardCurrency
    {
      get { return _HardCurrency; }
      set { _HardCurrency = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Session plus one optional product identifier string.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CServer_ProductRecived")]
  public class CServer_ProductRecived : global::ProtoBuf.IExtensible
  {
    public CServer_ProductRecived() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private string _ProductId = "";

    /// <summary>
    /// Optional string with a "" initializer and default, so an empty id adds nothing to the
    /// message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ProductId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ProductId
    {
      get { return _ProductId; }
      set { _ProductId = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Request with three required members. Its tag order differs from the merge requests: the
  /// command string is tag 2 and the player id tag 3.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CClient_ExecCommand")]
  public class CClient_ExecCommand : global::ProtoBuf.IExtensible
  {
    public CClient_ExecCommand() {}

    private global::Phoenix.NetProtocol.CSessionInfo _SessionInfo;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"SessionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::Phoenix.NetProtocol.CSessionInfo SessionInfo
    {
      get { return _SessionInfo; }
      set { _SessionInfo = value; }
    }

    private string _Command;

    /// <summary>
    /// Required string with no initializer, so it is null until assigned. Key byte 0x12 precedes
    /// its length-prefixed UTF-8 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Command", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Command
    {
      get { return _Command; }
      set { _Command = value; }
    }

    private uint _PlayerId;

    /// <summary>
    /// Required fixed32 at tag 3, key byte 0x1D. The merge contracts put their player id at tag 2,
    /// so these encodings are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PlayerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint PlayerId
    {
      get { return _PlayerId; }
      set { _PlayerId = value; }
    }

    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// As in every contract here, the extension store keeps undeclared tags from an incoming
    /// command message so they are written back on reserialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
