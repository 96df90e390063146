/*
 * Defines the protobuf message VersionInfo and the static class that builds the file descriptor
 * its reflection uses. The VersionReflection static constructor decodes embedded bytes into a
 * FileDescriptor and registers thirteen message types, each with its parser and property names.
 * VersionInfo.Descriptor reads entry 0 of that registered list. VersionInfo holds eleven fields
 * (two ints and nine strings) and writes only the fields that differ from their default of 0 or
 * empty, in field-number order, followed by any unknown fields kept from parsing.
 * MergeFrom(CodedInputStream) reads fields back by tag and routes unrecognized tags into the
 * unknown field set, so they survive a parse and re-serialize cycle.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>
/// Holds the descriptor shared by every message in this schema. Each message's static Descriptor
/// property reads from it, so the static constructor runs before any reflection lookup on those
/// messages.
/// </summary>
public static class VersionReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned exactly once, by the static constructor. The property above only returns it.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static VersionReflection() {
    // The concatenated pieces form one base64 text, which decodes into the serialized descriptor
    // bytes. Editing any single piece corrupts the whole descriptor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "Cg12ZXJzaW9uLnByb3RvItkBCgtWZXJzaW9uSW5mbxIQCghwbGF0Zm9ybRgB",
            "IAEoBRIPCgdjaGFubmVsGAIgASgJEg8KB3BhY2thZ2UYAyABKAkSDAoEc2hh",
            "MRgEIAEoCRIOCgZzaGEyNTYYBSABKAkSEwoLaG90X3ZlcnNpb24YBiABKAkS",
            "DwoHaG90X3VybBgHIAEoCRIWCg5zdHJvbmdfdmVyc2lvbhgIIAEoCRISCgpz",
            "dHJvbmdfdXJsGAkgASgJEhEKCWdyYXlMZXZlbBgKIAEoBRITCgtlZmZlY3Rf",
            "dGltZRgLIAEoCSJhCg1HZXRWZXJzaW9uUmVxEhAKCFBsYXRmb3JtGAEgASgF",
            "Eg8KB0NoYW5uZWwYAiABKAkSDwoHUGFja2FnZRgDIAEoCRIQCghEZXZpY2VJ",
            "ZBgEIAEoCRIKCgJJcBgFIAEoCSKaAQoSR2V0VmVyc2lvbkluZm9SZXNwEgwK",
            "BGNvZGUYASABKAUSCwoDTXNnGAIgASgJEhoKBERhdGEYAyABKAsyDC5WZXJz",
            "aW9uSW5mbxIbCgZTZXJ2ZXIYBCABKAsyCy5TZXJ2ZXJTdG9wEhMKC3NlcnZl",
            "cl90aW1lGAUgASgDEhsKE2FycmFpZ25tZW50X3ZlcnNpb24YBiABKAkiTgoV",
            "R2V0QWxsVmVyc2lvbkluZm9SZXNwEgwKBGNvZGUYASABKAUSCwoDTXNnGAIg",
            "ASgJEhoKBERhdGEYAyADKAsyDC5WZXJzaW9uSW5mbyI3ChFTZXJ2ZXJTdG9w",
            "TWFuYWdlchIQCghzdG9wVGltZRgBIAEoCRIQCghvcGVuVGltZRgCIAEoCSJF",
            "CgpTZXJ2ZXJTdG9wEhAKCHN0b3BUaW1lGAEgASgDEhAKCG9wZW5UaW1lGAIg",
            "ASgDEhMKC3NlcnZlcl90aW1lGAMgASgDIkMKDEhlYXJ0QmVhdFJlcRIQCghQ",
            "bGF0Zm9ybRgBIAEoBRIPCgdDaGFubmVsGAIgASgJEhAKCERldmljZUlkGAQg",
            "ASgJIjUKDEFjdGl2aXR5QmVhdBISCgpjaGFuZ2VUaW1lGAEgASgDEhEKCWNo",
            "YW5nZUlkcxgCIAMoBSKEAQoNSGVhcnRCZWF0UmVzcBIMCgRjb2RlGAEgASgF",
            "EgsKA01zZxgCIAEoCRIbCgZTZXJ2ZXIYAyABKAsyCy5TZXJ2ZXJTdG9wEhoK",
            "BERhdGEYBSABKAsyDC5WZXJzaW9uSW5mbxIfCghhY3Rpdml0eRgGIAEoCzIN",
            "LkFjdGl2aXR5QmVhdCJXChJTZXRVc2VyU2VydmVySURSZXESEAoIcGxhdGZv",
            "cm0YASABKAUSDwoHY2hhbm5lbBgCIAEoCRIQCghzZXJ2ZXJJZBgDIAEoBRIM",
            "CgRjb2RlGAQgASgDIiwKD1NldFNlcnZlclZpcFJlcRIMCgR0eXBlGAEgASgF",
            "EgsKA2RheRgCIAEoBSJSCgpHZXRTaWduUmVxEhAKCFBsYXRmb3JtGAEgASgF",
            "Eg8KB0NoYW5uZWwYAiABKAkSDwoHUGFja2FnZRgDIAEoCRIQCghEZXZpY2VJ",
            "ZBgEIAEoCSJXCgtHZXRTaWduUmVzcBIMCgRjb2RlGAEgASgFEgsKA01zZxgC",
            "IAEoCRIMCgRzaGExGAMgASgJEg4KBnNoYTI1NhgEIAEoCRIPCgdwYWNrYWdl",
            "GAUgASgJQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
    // No dependency descriptors are passed, so the schema stands alone. The order of the
    // GeneratedClrTypeInfo entries gives each message its index in MessageTypes, and VersionInfo
    // relies on being entry 0. Each entry's property-name array must line up with that message's
    // fields.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.VersionInfo), global::Dortario.PB.VersionInfo.Parser, new[]{ "Platform", "Channel", "Package", "Sha1", "Sha256", "HotVersion", "HotUrl", "StrongVersion", "StrongUrl", "GrayLevel", "EffectTime" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetVersionReq), global::Dortario.PB.GetVersionReq.Parser, new[]{ "Platform", "Channel", "Package", "DeviceId", "Ip" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetVersionInfoResp), global::Dortario.PB.GetVersionInfoResp.Parser, new[]{ "Code", "Msg", "Data", "Server", "ServerTime", "ArraignmentVersion" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetAllVersionInfoResp), global::Dortario.PB.GetAllVersionInfoResp.Parser, new[]{ "Code", "Msg", "Data" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ServerStopManager), global::Dortario.PB.ServerStopManager.Parser, new[]{ "StopTime", "OpenTime" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ServerStop), global::Dortario.PB.ServerStop.Parser, new[]{ "StopTime", "OpenTime", "ServerTime" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.HeartBeatReq), global::Dortario.PB.HeartBeatReq.Parser, new[]{ "Platform", "Channel", "DeviceId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ActivityBeat), global::Dortario.PB.ActivityBeat.Parser, new[]{ "ChangeTime", "ChangeIds" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.HeartBeatResp), global::Dortario.PB.HeartBeatResp.Parser, new[]{ "Code", "Msg", "Server", "Data", "Activity" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SetUserServerIDReq), global::Dortario.PB.SetUserServerIDReq.Parser, new[]{ "Platform", "Channel", "ServerId", "Code" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SetServerVipReq), global::Dortario.PB.SetServerVipReq.Parser, new[]{ "Type", "Day" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetSignReq), global::Dortario.PB.GetSignReq.Parser, new[]{ "Platform", "Channel", "Package", "DeviceId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.GetSignResp), global::Dortario.PB.GetSignResp.Parser, new[]{ "Code", "Msg", "Sha1", "Sha256", "Package" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
/// <summary>
/// The debugger shows the JSON diagnostic text from ToString instead of the type name.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class VersionInfo : pb::IMessage<VersionInfo> {
  /// <summary>
  /// The factory creates a fresh VersionInfo for every parse, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<VersionInfo> _parser = new pb::MessageParser<VersionInfo>(() => new VersionInfo());
  /// <summary>
  /// Stays null until a parse or merge meets a tag this class does not handle. Every use below
  /// checks for null or goes through UnknownFieldSet helpers that accept null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<VersionInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 matches the position of VersionInfo in the list registered by VersionReflection.
    get { return global::Dortario.PB.VersionReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public VersionInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public VersionInfo(VersionInfo other) : this() {
    // Strings are immutable, so copying references gives an independent copy. Only the unknown
    // field set needs an explicit clone, so that later changes to the copy leave the original
    // untouched.
    platform_ = other.platform_;
    channel_ = other.channel_;
    package_ = other.package_;
    sha1_ = other.sha1_;
    sha256_ = other.sha256_;
    hotVersion_ = other.hotVersion_;
    hotUrl_ = other.hotUrl_;
    strongVersion_ = other.strongVersion_;
    strongUrl_ = other.strongUrl_;
    grayLevel_ = other.grayLevel_;
    effectTime_ = other.effectTime_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public VersionInfo Clone() {
    // Builds a deep copy through the copy constructor above.
    return new VersionInfo(this);
  }

  /// <summary>
  /// The field number together with the wire type forms the tag used in WriteTo and MergeFrom. For
  /// example, field 1 as a varint gives (1 &lt;&lt; 3) | 0 = 8.
  /// </summary>
  public const int PlatformFieldNumber = 1;
  private int platform_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Platform {
    get { return platform_; }
    set {
      platform_ = value;
    }
  }

  public const int ChannelFieldNumber = 2;
  /// <summary>
  /// String fields start as "" rather than null, and every setter rejects null through
  /// CheckNotNull. The Length checks in the methods below therefore never meet a null.
  /// </summary>
  private string channel_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Channel {
    get { return channel_; }
    set {
      channel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int PackageFieldNumber = 3;
  private string package_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Package {
    get { return package_; }
    set {
      package_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int Sha1FieldNumber = 4;
  private string sha1_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Sha1 {
    get { return sha1_; }
    set {
      sha1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int Sha256FieldNumber = 5;
  private string sha256_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Sha256 {
    get { return sha256_; }
    set {
      sha256_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int HotVersionFieldNumber = 6;
  private string hotVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string HotVersion {
    get { return hotVersion_; }
    set {
      hotVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int HotUrlFieldNumber = 7;
  private string hotUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string HotUrl {
    get { return hotUrl_; }
    set {
      hotUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int StrongVersionFieldNumber = 8;
  private string strongVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string StrongVersion {
    get { return strongVersion_; }
    set {
      strongVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int StrongUrlFieldNumber = 9;
  private string strongUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string StrongUrl {
    get { return strongUrl_; }
    set {
      strongUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int GrayLevelFieldNumber = 10;
  /// <summary>
  /// An int field whose value 0 counts as unset: it is not written, and it does not overwrite
  /// anything in MergeFrom.
  /// </summary>
  private int grayLevel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int GrayLevel {
    get { return grayLevel_; }
    set {
      grayLevel_ = value;
    }
  }

  public const int EffectTimeFieldNumber = 11;
  private string effectTime_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string EffectTime {
    get { return effectTime_; }
    set {
      effectTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as-cast yields null for a non-VersionInfo argument, and the typed overload then returns
    // false.
    return Equals(other as VersionInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(VersionInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field in field-number order and stops at the first difference. Strings are
    // compared by value.
    if (Platform != other.Platform) return false;
    if (Channel != other.Channel) return false;
    if (Package != other.Package) return false;
    if (Sha1 != other.Sha1) return false;
    if (Sha256 != other.Sha256) return false;
    if (HotVersion != other.HotVersion) return false;
    if (HotUrl != other.HotUrl) return false;
    if (StrongVersion != other.StrongVersion) return false;
    if (StrongUrl != other.StrongUrl) return false;
    if (GrayLevel != other.GrayLevel) return false;
    if (EffectTime != other.EffectTime) return false;
    // The static object.Equals treats two null unknown sets as equal. One null and one non-null
    // set count as different.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that is not at its default. A message with
    // every field at default therefore hashes to 1. This matches Equals, which also looks at every
    // field plus the unknown set.
    int hash = 1;
    if (Platform != 0) hash ^= Platform.GetHashCode();
    if (Channel.Length != 0) hash ^= Channel.GetHashCode();
    if (Package.Length != 0) hash ^= Package.GetHashCode();
    if (Sha1.Length != 0) hash ^= Sha1.GetHashCode();
    if (Sha256.Length != 0) hash ^= Sha256.GetHashCode();
    if (HotVersion.Length != 0) hash ^= HotVersion.GetHashCode();
    if (HotUrl.Length != 0) hash ^= HotUrl.GetHashCode();
    if (StrongVersion.Length != 0) hash ^= StrongVersion.GetHashCode();
    if (StrongUrl.Length != 0) hash ^= StrongUrl.GetHashCode();
    if (GrayLevel != 0) hash ^= GrayLevel.GetHashCode();
    if (EffectTime.Length != 0) hash ^= EffectTime.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces the JSON diagnostic form, which the DebuggerDisplay attribute on this class also
    // uses.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each field is written as its tag followed by its value, and only when the value is
    // non-default. Tags follow (field number << 3) | wire type. Int fields use wire type 0, so
    // Platform gets 8 and GrayLevel gets 80. Strings use length-delimited type 2, so Channel gets
    // (2 << 3) | 2 = 18 and EffectTime gets 90.
    if (Platform != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Platform);
    }
    if (Channel.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(Channel);
    }
    if (Package.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Package);
    }
    if (Sha1.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Sha1);
    }
    if (Sha256.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Sha256);
    }
    if (HotVersion.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(HotVersion);
    }
    if (HotUrl.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(HotUrl);
    }
    if (StrongVersion.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(StrongVersion);
    }
    if (StrongUrl.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(StrongUrl);
    }
    if (GrayLevel != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(GrayLevel);
    }
    if (EffectTime.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(EffectTime);
    }
    // Unknown fields captured during parsing are written after the known ones, so data this class
    // cannot interpret is passed on unchanged.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must give exactly the byte count WriteTo produces, with the same default checks. Every field
    // number here is at most 15, so each tag takes one byte, which is the 1 added per field. For
    // example, Platform = 300 needs a two-byte varint, so it adds 3 bytes in total.
    int size = 0;
    if (Platform != 0) {
      // ComputeInt32Size follows the protobuf varint rule for int32. A negative value is
      // sign-extended to 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Platform);
    }
    if (Channel.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Channel);
    }
    if (Package.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Package);
    }
    if (Sha1.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Sha1);
    }
    if (Sha256.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Sha256);
    }
    if (HotVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HotVersion);
    }
    if (HotUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HotUrl);
    }
    if (StrongVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(StrongVersion);
    }
    if (StrongUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(StrongUrl);
    }
    if (GrayLevel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(GrayLevel);
    }
    if (EffectTime.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EffectTime);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(VersionInfo other) {
    // Merging from null leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values in other overwrite this message. If other.Platform is 0 and
    // this.Platform is 5, the result stays 5, so a merge can never reset a field to its default.
    if (other.Platform != 0) {
      Platform = other.Platform;
    }
    if (other.Channel.Length != 0) {
      Channel = other.Channel;
    }
    if (other.Package.Length != 0) {
      Package = other.Package;
    }
    if (other.Sha1.Length != 0) {
      Sha1 = other.Sha1;
    }
    if (other.Sha256.Length != 0) {
      Sha256 = other.Sha256;
    }
    if (other.HotVersion.Length != 0) {
      HotVersion = other.HotVersion;
    }
    if (other.HotUrl.Length != 0) {
      HotUrl = other.HotUrl;
    }
    if (other.StrongVersion.Length != 0) {
      StrongVersion = other.StrongVersion;
    }
    if (other.StrongUrl.Length != 0) {
      StrongUrl = other.StrongUrl;
    }
    if (other.GrayLevel != 0) {
      GrayLevel = other.GrayLevel;
    }
    if (other.EffectTime.Length != 0) {
      EffectTime = other.EffectTime;
    }
    // Adds other's unknown fields to this message's set. It creates a set when this one is null
    // and the other's is not.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag without a case, including a known field number with an unexpected wire type,
          // is kept as an unknown field instead of being dropped. For example, tag 10 is field 1
          // with wire type 2, so it lands here and not in case 8.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a field appears more than once in the input, each occurrence overwrites the last,
          // so the final value wins.
          Platform = input.ReadInt32();
          break;
        }
        case 18: {
          Channel = input.ReadString();
          break;
        }
        case 26: {
          Package = input.ReadString();
          break;
        }
        case 34: {
          Sha1 = input.ReadString();
          break;
        }
        case 42: {
          Sha256 = input.ReadString();
          break;
        }
        case 50: {
          HotVersion = input.ReadString();
          break;
        }
        case 58: {
          HotUrl = input.ReadString();
          break;
        }
        case 66: {
          StrongVersion = input.ReadString();
          break;
        }
        case 74: {
          StrongUrl = input.ReadString();
          break;
        }
        case 80: {
          GrayLevel = input.ReadInt32();
          break;
        }
        case 90: {
          EffectTime = input.ReadString();
          break;
        }
      }
    }
  }

}
#endregion

}

#endregion Designer generated code
