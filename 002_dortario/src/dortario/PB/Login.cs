/*
 * Defines the wire format of a login request: LoginReflection builds a protobuf file descriptor
 * once, and LoginReq holds the request's ten fields and copies, compares, hashes, sizes, writes
 * and parses them through the Google.Protobuf runtime. The static constructor decodes base64
 * descriptor bytes and ties each of six message classes to its parser and property names;
 * LoginReq.Descriptor then takes entry 0 of that descriptor. CalculateSize must skip exactly the
 * fields WriteTo skips, or a length prefix computed from it won't match the written bytes. Parsing
 * feeds a fresh instance from the parser through MergeFrom(CodedInputStream).
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from login.proto</summary>
  public static class LoginReflection {

    #region Descriptor
    /// <summary>
    /// Set only by the static constructor, so any read of Descriptor sees a fully built value.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// The first access to this getter triggers the static constructor, which fills descriptor
    /// before it is returned.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once per application domain, before the first use of any static member; a failure here
    /// surfaces as a TypeInitializationException on every later access.
    /// </summary>
    static LoginReflection() {
      // The concatenated text is base64 for the serialized descriptor; Convert.FromBase64String
      // throws FormatException if a chunk is edited into invalid base64.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cgtsb2dpbi5wcm90bxoPc2lnbmF0dXJlLnByb3RvIrgBCghMb2dpblJlcRIK",
            "CgJpZBgBIAEoCRIQCghwbGF0Zm9ybRgCIAEoDRIMCgRpZGZhGAMgASgJEgwK",
            "BGlkZnYYBCABKAkSDwoHY2hhbm5lbBgFIAEoCRISCgp6b25lT2Zmc2V0GAYg",
            "ASgFEhIKCmNsaWVudFRpbWUYByABKAkSDAoEaW1laRgIIAEoCRIKCgJ1YRgJ",
            "IAEoCRIfCgp2ZXJpZnlJbmZvGAogASgLMgsuVmVyaWZ5SW5mbyJQCghMb2dp",
            "blJlcxIMCgRjb2RlGAEgASgFEgsKA21zZxgCIAEoCRIbCgRkYXRhGAMgASgL",
            "Mg0uTG9naW5SZXNEYXRhEgwKBHRpbWUYBCABKAMi9wEKDExvZ2luUmVzRGF0",
            "YRINCgV0b2tlbhgBIAEoCRINCgVpc05ldxgCIAEoBRISCgppbnZpdGVDb2Rl",
            "GAMgASgEEg0KBWJhbklEGAQgASgEEgwKBGlzVDMYBSABKAgSEAoIc2VydmVy",
            "SUQYBiABKAUSFQoNc2VydmVyVmVyc2lvbhgHIAEoCRIRCglzZXJ2ZXJVcmwY",
            "CCABKAkSDAoETmFtZRgJIAEoCRIVCg1pc0FycmFpZ25tZW50GAogASgIEhIK",
            "CmlzUGF5V2hpdGUYCyABKAgSEwoLaXNJT1NQYXlCYW4YDCABKAgSDgoGaXNC",
            "aW5kGA0gASgFImcKClA4TG9naW5SZXESGgoHYmFzZVJlcRgBIAEoCzIJLkxv",
            "Z2luUmVxEgsKA3VpZBgCIAEoCRIRCglzZXNzaW9uaWQYAyABKAkSDAoEZGF0",
            "YRgEIAEoCRIPCgd2ZXJzaW9uGAcgASgJIiAKDFNldFVzZXJUM1JlcRIQCghk",
            "ZXZpY2VJZBgBIAEoCSJMCgxTZXRVc2VyVDNSZXMSDAoEY29kZRgBIAEoBRIL",
            "CgNtc2cYAiABKAkSDQoFdG9rZW4YAyABKAkSEgoKaW52aXRlQ29kZRgEIAEo",
            "BEIQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
      // The dependency array passes the descriptor this file imports, so types referenced across
      // files resolve; reading SignatureReflection.Descriptor here also runs that class's
      // initializer first. The order of the GeneratedClrTypeInfo entries sets the MessageTypes
      // indexes, and each property-name array must match the fields of its class.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.SignatureReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.LoginReq), global::Dortario.PB.LoginReq.Parser, new[]{ "Id", "Platform", "Idfa", "Idfv", "Channel", "ZoneOffset", "ClientTime", "Imei", "Ua", "VerifyInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.LoginRes), global::Dortario.PB.LoginRes.Parser, new[]{ "Code", "Msg", "Data", "Time" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.LoginResData), global::Dortario.PB.LoginResData.Parser, new[]{ "Token", "IsNew", "InviteCode", "BanID", "IsT3", "ServerID", "ServerVersion", "ServerUrl", "Name", "IsArraignment", "IsPayWhite", "IsIOSPayBan", "IsBind" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.P8LoginReq), global::Dortario.PB.P8LoginReq.Parser, new[]{ "BaseReq", "Uid", "Sessionid", "Data", "Version" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SetUserT3Req), global::Dortario.PB.SetUserT3Req.Parser, new[]{ "DeviceId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SetUserT3Res), global::Dortario.PB.SetUserT3Res.Parser, new[]{ "Code", "Msg", "Token", "InviteCode" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Message class for the first entry of the file descriptor; all string fields default to "" and
  /// VerifyInfo to null, and default values are treated as absent when writing, sizing, merging and
  /// hashing.
  /// </summary>
  public sealed class LoginReq : pb::IMessage<LoginReq>
  {
    /// <summary>
    /// The factory lambda gives each parse its own empty LoginReq to merge input into.
    /// </summary>
    private static readonly pb::MessageParser<LoginReq> _parser = new pb::MessageParser<LoginReq>(() => new LoginReq());
    /// <summary>
    /// Holds fields whose tags the parse switch doesn't recognize; WriteTo re-emits them after the
    /// known fields, so a parse and write round trip keeps them. Stays null until one is met.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<LoginReq> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches LoginReq's place as the first GeneratedClrTypeInfo entry in the static
      // constructor.
      get { return global::Dortario.PB.LoginReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginReq() {
    }

    /// <summary>
    /// Strings are immutable and numbers are values, so plain assignment is enough for them; only
    /// the nested message needs a copy of its own.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginReq(LoginReq other) : this() {
      id_ = other.id_;
      platform_ = other.platform_;
      idfa_ = other.idfa_;
      idfv_ = other.idfv_;
      channel_ = other.channel_;
      zoneOffset_ = other.zoneOffset_;
      clientTime_ = other.clientTime_;
      imei_ = other.imei_;
      ua_ = other.ua_;
      // Cloned so edits to the copy's VerifyInfo don't reach the source; null stays null, meaning
      // the field is absent.
      verifyInfo_ = other.verifyInfo_ != null ? other.verifyInfo_.Clone() : null;
      // UnknownFieldSet.Clone is the static helper, so a null set in other yields null here
      // without a null check.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public LoginReq Clone() {
      return new LoginReq(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as "" and the setter rejects null, so every string field is non-null and the Length
    /// checks below need no null guard.
    /// </summary>
    private string id_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Id {
      get { return id_; }
      set {
        // Throws ArgumentNullException on null; an empty string is the way to clear the field.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "platform" field.</summary>
    public const int PlatformFieldNumber = 2;
    private uint platform_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Platform {
      get { return platform_; }
      set {
        platform_ = value;
      }
    }

    /// <summary>Field number for the "idfa" field.</summary>
    public const int IdfaFieldNumber = 3;
    private string idfa_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Idfa {
      get { return idfa_; }
      set {
        idfa_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "idfv" field.</summary>
    public const int IdfvFieldNumber = 4;
    private string idfv_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Idfv {
      get { return idfv_; }
      set {
        idfv_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "channel" field.</summary>
    public const int ChannelFieldNumber = 5;
    private string channel_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Channel {
      get { return channel_; }
      set {
        channel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "zoneOffset" field.</summary>
    public const int ZoneOffsetFieldNumber = 6;
    private int zoneOffset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ZoneOffset {
      get { return zoneOffset_; }
      set {
        zoneOffset_ = value;
      }
    }

    /// <summary>Field number for the "clientTime" field.</summary>
    public const int ClientTimeFieldNumber = 7;
    private string clientTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ClientTime {
      get { return clientTime_; }
      set {
        clientTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "imei" field.</summary>
    public const int ImeiFieldNumber = 8;
    private string imei_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Imei {
      get { return imei_; }
      set {
        imei_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ua" field.</summary>
    public const int UaFieldNumber = 9;
    private string ua_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Ua {
      get { return ua_; }
      set {
        ua_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "verifyInfo" field.</summary>
    public const int VerifyInfoFieldNumber = 10;
    /// <summary>
    /// Null means absent; unlike the string fields, the setter accepts null.
    /// </summary>
    private global::Dortario.PB.VerifyInfo verifyInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.VerifyInfo VerifyInfo {
      get { return verifyInfo_; }
      set {
        verifyInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as LoginReq);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(LoginReq other) {
      // Equals(object) routes through the as cast, so an object of any other type arrives here as
      // null and compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      if (Platform != other.Platform) return false;
      if (Idfa != other.Idfa) return false;
      if (Idfv != other.Idfv) return false;
      if (Channel != other.Channel) return false;
      if (ZoneOffset != other.ZoneOffset) return false;
      if (ClientTime != other.ClientTime) return false;
      if (Imei != other.Imei) return false;
      if (Ua != other.Ua) return false;
      // object.Equals handles one or both sides being null before calling VerifyInfo's own Equals.
      if (!object.Equals(VerifyInfo, other.VerifyInfo)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each non-default field XORs its hash into the seed 1, so default fields add nothing;
      // messages that Equals calls equal get equal hashes. Example: with only Platform = 3 set,
      // hash = 1 ^ 3 = 2.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (Platform != 0) hash ^= Platform.GetHashCode();
      if (Idfa.Length != 0) hash ^= Idfa.GetHashCode();
      if (Idfv.Length != 0) hash ^= Idfv.GetHashCode();
      if (Channel.Length != 0) hash ^= Channel.GetHashCode();
      if (ZoneOffset != 0) hash ^= ZoneOffset.GetHashCode();
      if (ClientTime.Length != 0) hash ^= ClientTime.GetHashCode();
      if (Imei.Length != 0) hash ^= Imei.GetHashCode();
      if (Ua.Length != 0) hash ^= Ua.GetHashCode();
      // Tested on the field so an absent nested message adds nothing.
      if (verifyInfo_ != null) hash ^= VerifyInfo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Fields go out in field-number order; proto3 defaults (empty string, zero, null message) are
    /// left out entirely, and a reader treats them as defaults.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id.Length != 0) {
        // Tag = field number << 3 | wire type; 10 = 1 << 3 | 2, a length-delimited string for
        // field 1.
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (Platform != 0) {
        // 16 = 2 << 3 | 0: field 2 as a varint.
        output.WriteRawTag(16);
        output.WriteUInt32(Platform);
      }
      if (Idfa.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Idfa);
      }
      if (Idfv.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Idfv);
      }
      if (Channel.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Channel);
      }
      if (ZoneOffset != 0) {
        // 48 = 6 << 3 | 0. A negative int32 is written as a sign-extended 10-byte varint, so -1
        // costs 11 bytes with its tag.
        output.WriteRawTag(48);
        output.WriteInt32(ZoneOffset);
      }
      if (ClientTime.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(ClientTime);
      }
      if (Imei.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Imei);
      }
      if (Ua.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(Ua);
      }
      if (verifyInfo_ != null) {
        // 82 = 10 << 3 | 2: the nested message is written with a length prefix, then its own
        // fields.
        output.WriteRawTag(82);
        output.WriteMessage(VerifyInfo);
      }
      // Unknown fields are appended last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo branch by branch; each "1 +" is the one-byte tag, which suffices because
      // every field number here is below 16.
      int size = 0;
      if (Id.Length != 0) {
        // ComputeStringSize counts the UTF-8 bytes plus their length varint, so an Id of "abc"
        // adds 1 + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (Platform != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Platform);
      }
      if (Idfa.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Idfa);
      }
      if (Idfv.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Idfv);
      }
      if (Channel.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Channel);
      }
      if (ZoneOffset != 0) {
        // For negative values ComputeInt32Size returns 10, matching the sign-extended encoding
        // WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ZoneOffset);
      }
      if (ClientTime.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientTime);
      }
      if (Imei.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Imei);
      }
      if (Ua.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Ua);
      }
      if (verifyInfo_ != null) {
        // ComputeMessageSize includes the nested message's length prefix as well as its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VerifyInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(LoginReq other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can't reset a field back to "" or 0; assign
      // the property directly for that.
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.Platform != 0) {
        Platform = other.Platform;
      }
      if (other.Idfa.Length != 0) {
        Idfa = other.Idfa;
      }
      if (other.Idfv.Length != 0) {
        Idfv = other.Idfv;
      }
      if (other.Channel.Length != 0) {
        Channel = other.Channel;
      }
      if (other.ZoneOffset != 0) {
        ZoneOffset = other.ZoneOffset;
      }
      if (other.ClientTime.Length != 0) {
        ClientTime = other.ClientTime;
      }
      if (other.Imei.Length != 0) {
        Imei = other.Imei;
      }
      if (other.Ua.Length != 0) {
        Ua = other.Ua;
      }
      // A present nested message is merged field by field into the existing one instead of
      // replacing it, creating an empty one first if this side has none.
      if (other.verifyInfo_ != null) {
        if (verifyInfo_ == null) {
          VerifyInfo = new global::Dortario.PB.VerifyInfo();
        }
        VerifyInfo.MergeFrom(other.VerifyInfo);
      }
      // The static helper handles a null on either side, returning the combined set or null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop; repeated tags just overwrite, so
      // the last value read for a field wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed below, including a known field number sent with a different wire
          // type, is kept as an unknown field rather than rejected.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Each case value is the same field-number-and-wire-type tag that WriteTo writes, e.g.
          // 10 for Id.
          case 10: {
            Id = input.ReadString();
            break;
          }
          case 16: {
            Platform = input.ReadUInt32();
            break;
          }
          case 26: {
            Idfa = input.ReadString();
            break;
          }
          case 34: {
            Idfv = input.ReadString();
            break;
          }
          case 42: {
            Channel = input.ReadString();
            break;
          }
          case 48: {
            ZoneOffset = input.ReadInt32();
            break;
          }
          case 58: {
            ClientTime = input.ReadString();
            break;
          }
          case 66: {
            Imei = input.ReadString();
            break;
          }
          case 74: {
            Ua = input.ReadString();
            break;
          }
          case 82: {
            // A repeated VerifyInfo occurrence merges into the instance already read instead of
            // replacing it.
            if (verifyInfo_ == null) {
              VerifyInfo = new global::Dortario.PB.VerifyInfo();
            }
            input.ReadMessage(VerifyInfo);
            break;
          }
        }
      }
    }

  }
  #endregion
}
#endregion Designer generated code
