/*
 * Defines three protobuf message classes for login traffic, which the Google.Protobuf runtime
 * reads, writes, compares and copies: LoginResData holds thirteen scalar and string fields,
 * P8LoginReq wraps a nested LoginReq plus four strings, and SetUserT3Req holds one string. Each
 * class follows the same cycle. CalculateSize reports the encoded length, WriteTo emits each
 * non-default field in field-number order and then any preserved unknown fields, and
 * MergeFrom(CodedInputStream) reads tags until the input ends. Values equal to their type's
 * default (empty string, zero, false, null submessage) are never written, hashed or merged, so a
 * default value and an absent field cannot be told apart.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  #region Messages
  /// <summary>
  /// Response body with thirteen fields numbered 1 to 13; every field number fits in a one-byte
  /// tag, which is why each size term below starts with 1.
  /// </summary>
  public sealed class LoginResData : pb::IMessage<LoginResData> {
    /// <summary>
    /// Shared parser whose factory yields a fresh empty instance per parse, so parsed messages
    /// never share state through it.
    /// </summary>
    private static readonly pb::MessageParser<LoginResData> _parser = new pb::MessageParser<LoginResData>(() => new LoginResData());
    /// <summary>
    /// Holds tags this class does not recognise, so a decode followed by an encode keeps them; it
    /// stays null until the first unknown tag arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<LoginResData> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 2 picks this message from LoginReflection's descriptor list; P8LoginReq and
      // SetUserT3Req use 3 and 4, so the indices must follow the message order in that descriptor.
      get { return global::Dortario.PB.LoginReflection.Descriptor.MessageTypes[2]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public LoginResData() {
    }

    /// <summary>
    /// Field-by-field copy; sharing string references is harmless because strings are immutable,
    /// and the remaining fields are value types.
    /// </summary>
    public LoginResData(LoginResData other) : this() {
      token_ = other.token_;
      isNew_ = other.isNew_;
      inviteCode_ = other.inviteCode_;
      banID_ = other.banID_;
      isT3_ = other.isT3_;
      serverID_ = other.serverID_;
      serverVersion_ = other.serverVersion_;
      serverUrl_ = other.serverUrl_;
      name_ = other.name_;
      isArraignment_ = other.isArraignment_;
      isPayWhite_ = other.isPayWhite_;
      isIOSPayBan_ = other.isIOSPayBan_;
      isBind_ = other.isBind_;
      // Unknown fields are cloned rather than shared, so merging into the copy later cannot alter
      // the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public LoginResData Clone() {
      return new LoginResData(this);
    }

    public const int TokenFieldNumber = 1;
    private string token_ = "";

    public const int IsNewFieldNumber = 2;
    private int isNew_;

    public const int InviteCodeFieldNumber = 3;
    private ulong inviteCode_;

    public const int BanIDFieldNumber = 4;
    private ulong banID_;

    public const int IsT3FieldNumber = 5;
    private bool isT3_;

    public const int ServerIDFieldNumber = 6;
    private int serverID_;

    public const int ServerVersionFieldNumber = 7;
    private string serverVersion_ = "";

    public const int ServerUrlFieldNumber = 8;
    private string serverUrl_ = "";

    public const int NameFieldNumber = 9;
    private string name_ = "";

    public const int IsArraignmentFieldNumber = 10;
    private bool isArraignment_;

    public const int IsPayWhiteFieldNumber = 11;
    private bool isPayWhite_;

    public const int IsIOSPayBanFieldNumber = 12;
    private bool isIOSPayBan_;

    public const int IsBindFieldNumber = 13;
    private int isBind_;

    public string Token {
      get { return token_; }
      set {
        // String setters reject null with CheckNotNull, which keeps the invariant that every
        // string field is non-null and lets WriteTo and GetHashCode read Length without a null
        // check.
        token_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public int IsNew {
      get { return isNew_; }
      set {
        isNew_ = value;
      }
    }
    public ulong InviteCode {
      get { return inviteCode_; }
      set {
        inviteCode_ = value;
      }
    }
    public ulong BanID {
      get { return banID_; }
      set {
        banID_ = value;
      }
    }
    public bool IsT3 {
      get { return isT3_; }
      set {
        isT3_ = value;
      }
    }
    public int ServerID {
      get { return serverID_; }
      set {
        serverID_ = value;
      }
    }
    public string ServerVersion {
      get { return serverVersion_; }
      set {
        serverVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public string ServerUrl {
      get { return serverUrl_; }
      set {
        serverUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public bool IsArraignment {
      get { return isArraignment_; }
      set {
        isArraignment_ = value;
      }
    }
    public bool IsPayWhite {
      get { return isPayWhite_; }
      set {
        isPayWhite_ = value;
      }
    }
    public bool IsIOSPayBan {
      get { return isIOSPayBan_; }
      set {
        isIOSPayBan_ = value;
      }
    }
    public int IsBind {
      get { return isBind_; }
      set {
        isBind_ = value;
      }
    }

    /// <summary>
    /// Casting with as turns a non-LoginResData argument into null, which the typed overload
    /// answers with false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as LoginResData);
    }
    public bool Equals(LoginResData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != is an ordinal value comparison, so two separately parsed messages with equal
      // text compare equal.
      if (Token != other.Token) return false;
      if (IsNew != other.IsNew) return false;
      if (InviteCode != other.InviteCode) return false;
      if (BanID != other.BanID) return false;
      if (IsT3 != other.IsT3) return false;
      if (ServerID != other.ServerID) return false;
      if (ServerVersion != other.ServerVersion) return false;
      if (ServerUrl != other.ServerUrl) return false;
      if (Name != other.Name) return false;
      if (IsArraignment != other.IsArraignment) return false;
      if (IsPayWhite != other.IsPayWhite) return false;
      if (IsIOSPayBan != other.IsIOSPayBan) return false;
      if (IsBind != other.IsBind) return false;
      // Unknown fields take part in equality, so two messages that match on every known field
      // still differ if one carried an extra tag.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Default values are skipped so that an instance with a field left unset hashes the same as
    /// one set explicitly to the default, matching Equals.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (Token.Length != 0) hash ^= Token.GetHashCode();
      if (IsNew != 0) hash ^= IsNew.GetHashCode();
      if (InviteCode != 0UL) hash ^= InviteCode.GetHashCode();
      if (BanID != 0UL) hash ^= BanID.GetHashCode();
      if (IsT3 != false) hash ^= IsT3.GetHashCode();
      if (ServerID != 0) hash ^= ServerID.GetHashCode();
      if (ServerVersion.Length != 0) hash ^= ServerVersion.GetHashCode();
      if (ServerUrl.Length != 0) hash ^= ServerUrl.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (IsArraignment != false) hash ^= IsArraignment.GetHashCode();
      if (IsPayWhite != false) hash ^= IsPayWhite.GetHashCode();
      if (IsIOSPayBan != false) hash ^= IsIOSPayBan.GetHashCode();
      if (IsBind != 0) hash ^= IsBind.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Field order is fixed by field number; unknown fields are appended last, whatever their
    /// position in the original input.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Token.Length != 0) {
        // Each raw tag is the field number shifted left by three, OR-ed with the wire type: 10 is
        // field 1 with wire type 2 (length-delimited string).
        output.WriteRawTag(10);
        output.WriteString(Token);
      }
      if (IsNew != 0) {
        // Tag 16 is field 2 with wire type 0 (varint); a negative IsNew is sign-extended to ten
        // varint bytes.
        output.WriteRawTag(16);
        output.WriteInt32(IsNew);
      }
      if (InviteCode != 0UL) {
        output.WriteRawTag(24);
        output.WriteUInt64(InviteCode);
      }
      if (BanID != 0UL) {
        output.WriteRawTag(32);
        output.WriteUInt64(BanID);
      }
      if (IsT3 != false) {
        output.WriteRawTag(40);
        output.WriteBool(IsT3);
      }
      if (ServerID != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(ServerID);
      }
      if (ServerVersion.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(ServerVersion);
      }
      if (ServerUrl.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ServerUrl);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Name);
      }
      if (IsArraignment != false) {
        output.WriteRawTag(80);
        output.WriteBool(IsArraignment);
      }
      if (IsPayWhite != false) {
        output.WriteRawTag(88);
        output.WriteBool(IsPayWhite);
      }
      if (IsIOSPayBan != false) {
        output.WriteRawTag(96);
        output.WriteBool(IsIOSPayBan);
      }
      if (IsBind != 0) {
        // Tag 104 is field 13, varint: 13 times 8 is 104, plus wire type 0.
        output.WriteRawTag(104);
        output.WriteInt32(IsBind);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must add up exactly what WriteTo emits, because the runtime uses it to size buffers and
    /// length prefixes for nested messages.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Token.Length != 0) {
        // Worked example: Token "abc" costs 1 tag byte plus 1 length byte plus 3 UTF-8 bytes, so 5
        // bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Token);
      }
      if (IsNew != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsNew);
      }
      if (InviteCode != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(InviteCode);
      }
      if (BanID != 0UL) {
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(BanID);
      }
      if (IsT3 != false) {
        // A bool is one tag byte plus a one-byte varint holding 0 or 1; only true reaches here,
        // because false is skipped.
        size += 1 + 1;
      }
      if (ServerID != 0) {
        // Example: ServerID 300 needs a two-byte varint, so the term is 3; a negative ServerID
        // takes 10 varint bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServerID);
      }
      if (ServerVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerVersion);
      }
      if (ServerUrl.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ServerUrl);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (IsArraignment != false) {
        size += 1 + 1;
      }
      if (IsPayWhite != false) {
        size += 1 + 1;
      }
      if (IsIOSPayBan != false) {
        size += 1 + 1;
      }
      if (IsBind != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsBind);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays another message onto this one: only non-default values in other overwrite, so a
    /// merge can never reset a field back to zero, false or empty.
    /// </summary>
    public void MergeFrom(LoginResData other) {
      if (other == null) {
        return;
      }
      if (other.Token.Length != 0) {
        Token = other.Token;
      }
      if (other.IsNew != 0) {
        IsNew = other.IsNew;
      }
      if (other.InviteCode != 0UL) {
        InviteCode = other.InviteCode;
      }
      if (other.BanID != 0UL) {
        BanID = other.BanID;
      }
      if (other.IsT3 != false) {
        IsT3 = other.IsT3;
      }
      if (other.ServerID != 0) {
        ServerID = other.ServerID;
      }
      if (other.ServerVersion.Length != 0) {
        ServerVersion = other.ServerVersion;
      }
      if (other.ServerUrl.Length != 0) {
        ServerUrl = other.ServerUrl;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.IsArraignment != false) {
        IsArraignment = other.IsArraignment;
      }
      if (other.IsPayWhite != false) {
        IsPayWhite = other.IsPayWhite;
      }
      if (other.IsIOSPayBan != false) {
        IsIOSPayBan = other.IsIOSPayBan;
      }
      if (other.IsBind != 0) {
        IsBind = other.IsBind;
      }
      // Unknown fields from both sides are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until ReadTag returns 0, which marks the end of the input or of the current length
    /// limit for a nested message.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // If a field number repeats in the input, each read overwrites the previous one, so the last
      // value wins for scalars and strings.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case, including a known field number arriving with an unexpected
            // wire type, is stored in _unknownFields instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            Token = input.ReadString();
            break;
          }
          case 16: {
            IsNew = input.ReadInt32();
            break;
          }
          case 24: {
            InviteCode = input.ReadUInt64();
            break;
          }
          case 32: {
            BanID = input.ReadUInt64();
            break;
          }
          case 40: {
            IsT3 = input.ReadBool();
            break;
          }
          case 48: {
            ServerID = input.ReadInt32();
            break;
          }
          case 58: {
            ServerVersion = input.ReadString();
            break;
          }
          case 66: {
            ServerUrl = input.ReadString();
            break;
          }
          case 74: {
            Name = input.ReadString();
            break;
          }
          case 80: {
            IsArraignment = input.ReadBool();
            break;
          }
          case 88: {
            IsPayWhite = input.ReadBool();
            break;
          }
          case 96: {
            IsIOSPayBan = input.ReadBool();
            break;
          }
          case 104: {
            IsBind = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request that nests a LoginReq as field 1 and carries four strings; its fields are numbered 1,
  /// 2, 3, 4 and 7, and numbers 5 and 6 are not used.
  /// </summary>
  public sealed class P8LoginReq : pb::IMessage<P8LoginReq> {
    private static readonly pb::MessageParser<P8LoginReq> _parser = new pb::MessageParser<P8LoginReq>(() => new P8LoginReq());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<P8LoginReq> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.LoginReflection.Descriptor.MessageTypes[3]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public P8LoginReq() {
    }

    public P8LoginReq(P8LoginReq other) : this() {
      // The nested message is deep-cloned, so changing the copy's BaseReq leaves the original
      // untouched.
      baseReq_ = other.baseReq_ != null ? other.baseReq_.Clone() : null;
      uid_ = other.uid_;
      sessionid_ = other.sessionid_;
      data_ = other.data_;
      version_ = other.version_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public P8LoginReq Clone() {
      return new P8LoginReq(this);
    }

    public const int BaseReqFieldNumber = 1;
    private global::Dortario.PB.LoginReq baseReq_;

    public const int UidFieldNumber = 2;
    private string uid_ = "";

    public const int SessionidFieldNumber = 3;
    private string sessionid_ = "";

    public const int DataFieldNumber = 4;
    private string data_ = "";

    /// <summary>
    /// Field number 7 gives Version the tag 58 in WriteTo and MergeFrom, the same tag that
    /// LoginResData uses for ServerVersion.
    /// </summary>
    public const int VersionFieldNumber = 7;
    private string version_ = "";

    /// <summary>
    /// Unlike the string properties, this setter accepts null, which clears the submessage so
    /// WriteTo omits field 1.
    /// </summary>
    public global::Dortario.PB.LoginReq BaseReq {
      get { return baseReq_; }
      set {
        baseReq_ = value;
      }
    }
    public string Uid {
      get { return uid_; }
      set {
        uid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public string Sessionid {
      get { return sessionid_; }
      set {
        sessionid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public string Data {
      get { return data_; }
      set {
        data_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public string Version {
      get { return version_; }
      set {
        version_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as P8LoginReq);
    }
    public bool Equals(P8LoginReq other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null submessages as equal and otherwise delegates to LoginReq's
      // own Equals.
      if (!object.Equals(BaseReq, other.BaseReq)) return false;
      if (Uid != other.Uid) return false;
      if (Sessionid != other.Sessionid) return false;
      if (Data != other.Data) return false;
      if (Version != other.Version) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only a present submessage contributes to the hash, so a null BaseReq and an unset one hash
      // alike.
      if (baseReq_ != null) hash ^= BaseReq.GetHashCode();
      if (Uid.Length != 0) hash ^= Uid.GetHashCode();
      if (Sessionid.Length != 0) hash ^= Sessionid.GetHashCode();
      if (Data.Length != 0) hash ^= Data.GetHashCode();
      if (Version.Length != 0) hash ^= Version.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (baseReq_ != null) {
        output.WriteRawTag(10);
        // WriteMessage writes the submessage's length prefix before its body, using that message's
        // CalculateSize.
        output.WriteMessage(BaseReq);
      }
      if (Uid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Uid);
      }
      if (Sessionid.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Sessionid);
      }
      if (Data.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Data);
      }
      if (Version.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Version);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// A present but empty BaseReq still costs 2 bytes: one tag byte and a zero length prefix.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (baseReq_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseReq);
      }
      if (Uid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Uid);
      }
      if (Sessionid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Sessionid);
      }
      if (Data.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Data);
      }
      if (Version.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    public void MergeFrom(P8LoginReq other) {
      if (other == null) {
        return;
      }
      // A present submessage in other is merged into this one's BaseReq field by field, creating
      // it first if absent, instead of replacing it.
      if (other.baseReq_ != null) {
        if (baseReq_ == null) {
          BaseReq = new global::Dortario.PB.LoginReq();
        }
        BaseReq.MergeFrom(other.BaseReq);
      }
      if (other.Uid.Length != 0) {
        Uid = other.Uid;
      }
      if (other.Sessionid.Length != 0) {
        Sessionid = other.Sessionid;
      }
      if (other.Data.Length != 0) {
        Data = other.Data;
      }
      if (other.Version.Length != 0) {
        Version = other.Version;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // An absent BaseReq is created on first sight; a second field-1 record is merged into
            // the existing instance, so its fields combine instead of the last record replacing
            // it.
            if (baseReq_ == null) {
              BaseReq = new global::Dortario.PB.LoginReq();
            }
            // ReadMessage limits reading to the submessage's length prefix, so the nested
            // MergeFrom stops at its own end rather than at the end of the outer input.
            input.ReadMessage(BaseReq);
            break;
          }
          case 18: {
            Uid = input.ReadString();
            break;
          }
          case 26: {
            Sessionid = input.ReadString();
            break;
          }
          case 34: {
            Data = input.ReadString();
            break;
          }
          case 58: {
            Version = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Single-field message whose one string, DeviceId, is field 1, length-delimited, tag 10.
  /// </summary>
  public sealed class SetUserT3Req : pb::IMessage<SetUserT3Req> {
    private static readonly pb::MessageParser<SetUserT3Req> _parser = new pb::MessageParser<SetUserT3Req>(() => new SetUserT3Req());
    private pb::UnknownFieldSet _unknownFields;
    public static pb::MessageParser<SetUserT3Req> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.LoginReflection.Descriptor.MessageTypes[4]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public SetUserT3Req() {
    }

    /// <summary>
    /// Copies DeviceId and clones unknown fields; there is no nested message here to deep-copy.
    /// </summary>
    public SetUserT3Req(SetUserT3Req other) : this() {
      deviceId_ = other.deviceId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public SetUserT3Req Clone() {
      return new SetUserT3Req(this);
    }

    public const int DeviceIdFieldNumber = 1;
    private string deviceId_ = "";

    public string DeviceId {
      get { return deviceId_; }
      set {
        deviceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as SetUserT3Req);
    }
    public bool Equals(SetUserT3Req other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DeviceId != other.DeviceId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode() {
      int hash = 1;
      if (DeviceId.Length != 0) hash ^= DeviceId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// An empty DeviceId writes nothing, so an instance with no unknown fields encodes to zero
    /// bytes.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (DeviceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(DeviceId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (DeviceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// As in the other classes, an empty DeviceId in other leaves this DeviceId unchanged.
    /// </summary>
    public void MergeFrom(SetUserT3Req other) {
      if (other == null) {
        return;
      }
      if (other.DeviceId.Length != 0) {
        DeviceId = other.DeviceId;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Only tag 10 is recognised; everything else goes to _unknownFields and is written back after
    /// DeviceId.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            DeviceId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
