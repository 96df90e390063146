/*
 * Builds the shared descriptor for two protobuf messages, ActivityTerrainData and
 * ZombieTDTerrainData, and defines ZombieTDTerrainData, which holds two int32 counters and one
 * bool. ActivityTerrainDataReflection's static constructor builds the file descriptor once, on top
 * of CommonReflection's descriptor. ZombieTDTerrainData.Descriptor reads entry 1 of that
 * descriptor, so it relies on that constructor having run. Reading goes Parser, then
 * MergeFrom(CodedInputStream). Writing uses CalculateSize and WriteTo, which share the rule that
 * fields at 0 or false are left out. Unknown tags are kept and written back after the known
 * fields.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
public static class ActivityTerrainDataReflection {

  #region Descriptor
  /// <summary>
  /// Set once by the static constructor below and only read through Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor
  {
    get { return descriptor; }
  }
  static ActivityTerrainDataReflection() {
    // The base64 pieces are joined and decoded into the serialized descriptor. They must stay in
    // order and unchanged for FromGeneratedCode to accept them.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "CiFhcmNoaXZlL0FjdGl2aXR5VGVycmFpbkRhdGEucHJvdG8aFGFyY2hpdmUv",
            "Q29tbW9uLnByb3RvIr8DChNBY3Rpdml0eVRlcnJhaW5EYXRhEhgKEEhhdmVT",
            "ZWFzb25SZXdhcmQYASABKAgSEwoLQ3VyU2Vhc29uSWQYAiABKAUSFAoMQ3Vy",
            "VGVycmFpbklkGAMgASgFEkYKEURldmljZVJlbm92YXRlTHZzGAQgAygLMisu",
            "QWN0aXZpdHlUZXJyYWluRGF0YS5EZXZpY2VSZW5vdmF0ZUx2c0VudHJ5EhYK",
            "Dk1pbGVzdG9uZVNjb3JlGAUgASgBEiUKEEhhdmVOZXdEZXZpY2VJZHMYBiAB",
            "KAsyCy5IYXNoU2V0SW50EikKFFNob3duZWROZXdEZXZpY2VkSWRzGAcgASgL",
            "MgsuSGFzaFNldEludBIxChNab21iaWVURFRlcnJhaW5EYXRhGAggASgLMhQu",
            "Wm9tYmllVERUZXJyYWluRGF0YRIZChFIYXZlQnV5R3Jvd3RoUGFjaxhkIAEo",
            "CBIpChRDbGFpbWVkR3Jvd3RoUGFja0lEcxhlIAEoCzILLkhhc2hTZXRJbnQa",
            "OAoWRGV2aWNlUmVub3ZhdGVMdnNFbnRyeRILCgNrZXkYASABKAUSDQoFdmFs",
            "dWUYAiABKAU6AjgBIl4KE1pvbWJpZVREVGVycmFpbkRhdGESEAoIQ3VyTGV2",
            "ZWwYASABKAUSFwoPS2lsbFpvbWJpZUNvdW50GAIgASgFEhwKFENhbkF1dG9D",
            "aGFsbGVuZ2VCb3NzGAMgASgIQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
    // Registers two messages in order: index 0 maps to ActivityTerrainData with ten property
    // names, and index 1 to ZombieTDTerrainData with three. Names follow field order for
    // reflection. ActivityTerrainData's single null nested entry marks a nested descriptor without
    // a generated class. Reading CommonReflection.Descriptor here makes its static constructor run
    // first.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ActivityTerrainData), global::Dortario.PB.ActivityTerrainData.Parser, new[]{ "HaveSeasonReward", "CurSeasonId", "CurTerrainId", "DeviceRenovateLvs", "MilestoneScore", "HaveNewDeviceIds", "ShownedNewDevicedIds", "ZombieTDTerrainData", "HaveBuyGrowthPack", "ClaimedGrowthPackIDs" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ZombieTDTerrainData), global::Dortario.PB.ZombieTDTerrainData.Parser, new[]{ "CurLevel", "KillZombieCount", "CanAutoChallengeBoss" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed class ZombieTDTerrainData : pb::IMessage<ZombieTDTerrainData> {
  /// <summary>
  /// One parser is shared; the lambda gives every parse a new empty instance.
  /// </summary>
  private static readonly pb::MessageParser<ZombieTDTerrainData> _parser = new pb::MessageParser<ZombieTDTerrainData>(() => new ZombieTDTerrainData());
  /// <summary>
  /// Null until an unknown tag is read or merged. WriteTo, CalculateSize and GetHashCode all check
  /// for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ZombieTDTerrainData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Entry 1 matches the second GeneratedClrTypeInfo registered above; reordering those entries
    // would point this at the wrong message.
    get { return global::Dortario.PB.ActivityTerrainDataReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ZombieTDTerrainData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ZombieTDTerrainData(ZombieTDTerrainData other) : this() {
    // All three fields are value types, so plain assignment gives an independent copy; only the
    // unknown-field set goes through Clone.
    curLevel_ = other.curLevel_;
    killZombieCount_ = other.killZombieCount_;
    canAutoChallengeBoss_ = other.canAutoChallengeBoss_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ZombieTDTerrainData Clone() {
    return new ZombieTDTerrainData(this);
  }

  /// <summary>Field number for the "CurLevel" field.</summary>
  public const int CurLevelFieldNumber = 1;
  private int curLevel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurLevel {
    get { return curLevel_; }
    set {
      curLevel_ = value;
    }
  }

  /// <summary>Field number for the "KillZombieCount" field.</summary>
  public const int KillZombieCountFieldNumber = 2;
  private int killZombieCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int KillZombieCount {
    get { return killZombieCount_; }
    set {
      killZombieCount_ = value;
    }
  }

  /// <summary>Field number for the "CanAutoChallengeBoss" field.</summary>
  public const int CanAutoChallengeBossFieldNumber = 3;
  private bool canAutoChallengeBoss_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool CanAutoChallengeBoss {
    get { return canAutoChallengeBoss_; }
    set {
      canAutoChallengeBoss_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ZombieTDTerrainData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ZombieTDTerrainData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Known fields are compared one by one, then stored unknown fields also take part. Two
    // instances with equal known values but different unknown tags are not equal.
    if (CurLevel != other.CurLevel) return false;
    if (KillZombieCount != other.KillZombieCount) return false;
    if (CanAutoChallengeBoss != other.CanAutoChallengeBoss) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-default fields, so a fresh instance with no unknown fields
    // hashes to exactly 1.
    int hash = 1;
    if (CurLevel != 0) hash ^= CurLevel.GetHashCode();
    if (KillZombieCount != 0) hash ^= KillZombieCount.GetHashCode();
    if (CanAutoChallengeBoss != false) hash ^= CanAutoChallengeBoss.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (CurLevel != 0) {
      // Tag = (field number << 3) | wire type 0: field 1 gives 8, field 2 gives 16, and field 3
      // gives 24. Values 0 and false are skipped, as proto3 omits defaults.
      output.WriteRawTag(8);
      output.WriteInt32(CurLevel);
    }
    if (KillZombieCount != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(KillZombieCount);
    }
    if (CanAutoChallengeBoss != false) {
      output.WriteRawTag(24);
      output.WriteBool(CanAutoChallengeBoss);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CurLevel != 0) {
      // One tag byte plus the varint length: a CurLevel of 5 adds 1 + 1 = 2 bytes, 300 adds 1 + 2
      // = 3, and a negative value adds 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurLevel);
    }
    if (KillZombieCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(KillZombieCount);
    }
    if (CanAutoChallengeBoss != false) {
      // One tag byte plus one byte for the bool.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ZombieTDTerrainData other) {
    if (other == null) {
      return;
    }
    // Only non-default values in other overwrite this instance. A merge never clears CurLevel or
    // KillZombieCount to 0, or CanAutoChallengeBoss to false.
    if (other.CurLevel != 0) {
      CurLevel = other.CurLevel;
    }
    if (other.KillZombieCount != 0) {
      KillZombieCount = other.KillZombieCount;
    }
    if (other.CanAutoChallengeBoss != false) {
      CanAutoChallengeBoss = other.CanAutoChallengeBoss;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag gives 0 once input is exhausted. If a field appears more than once, the last value
    // read wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags other than 8, 16 and 24 are kept in _unknownFields, including these field numbers
          // sent with another wire type.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          CurLevel = input.ReadInt32();
          break;
        }
        case 16: {
          KillZombieCount = input.ReadInt32();
          break;
        }
        case 24: {
          CanAutoChallengeBoss = input.ReadBool();
          break;
        }
      }
    }
  }
}
#endregion
}
