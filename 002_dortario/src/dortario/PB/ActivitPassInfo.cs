/*
 * Holds one pass record as a protobuf message with three scalars (IsVip, CurrentLevel, AllExp) and
 * two nested HashSetInt messages. The static Parser creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). WriteTo and CalculateSize walk the same five fields in the same
 * order with the same skip rules, so the reported size matches the bytes written. Scalars at 0 or
 * false are left out of the wire form. The two set fields are written whenever they are non-null,
 * even if empty, and unrecognised tags are kept and written back.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
#region Messages
public sealed class ActivitPassInfo : pb::IMessage<ActivitPassInfo> {
  /// <summary>
  /// One parser is shared by all callers; the lambda gives each parse a fresh empty instance.
  /// </summary>
  private static readonly pb::MessageParser<ActivitPassInfo> _parser = new pb::MessageParser<ActivitPassInfo>(() => new ActivitPassInfo());
  /// <summary>
  /// Stays null until an unrecognised tag is read or merged in, which is why every member below
  /// checks it for null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<ActivitPassInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 selects the second message in the descriptor held by ActivityPassDataReflection, so
    // it must track the order of messages registered there.
    get { return global::Dortario.PB.ActivityPassDataReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ActivitPassInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ActivitPassInfo(ActivitPassInfo other) : this() {
    isVip_ = other.isVip_;
    currentLevel_ = other.currentLevel_;
    allExp_ = other.allExp_;
    // Each set goes through its own Clone() instead of sharing the reference with other; a null
    // set stays null.
    getNormalRewardSet_ = other.getNormalRewardSet_ != null ? other.getNormalRewardSet_.Clone() : null;
    getVipRewardSet_ = other.getVipRewardSet_ != null ? other.getVipRewardSet_.Clone() : null;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public ActivitPassInfo Clone() {
    return new ActivitPassInfo(this);
  }

  /// <summary>Field number for the "isVip" field.</summary>
  public const int IsVipFieldNumber = 1;
  private bool isVip_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsVip {
    get { return isVip_; }
    set {
      isVip_ = value;
    }
  }

  /// <summary>Field number for the "currentLevel" field.</summary>
  public const int CurrentLevelFieldNumber = 2;
  private int currentLevel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurrentLevel {
    get { return currentLevel_; }
    set {
      currentLevel_ = value;
    }
  }

  /// <summary>Field number for the "allExp" field.</summary>
  public const int AllExpFieldNumber = 3;
  private int allExp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int AllExp {
    get { return allExp_; }
    set {
      allExp_ = value;
    }
  }

  /// <summary>Field number for the "getNormalRewardSet" field.</summary>
  public const int GetNormalRewardSetFieldNumber = 4;
  /// <summary>
  /// Starts as an empty instance, but the setter accepts null, so every later member tests this
  /// field for null before touching it.
  /// </summary>
  private HashSetInt getNormalRewardSet_ = new HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HashSetInt GetNormalRewardSet {
    get { return getNormalRewardSet_; }
    set {
      getNormalRewardSet_ = value;
    }
  }

  /// <summary>Field number for the "getVipRewardSet" field.</summary>
  public const int GetVipRewardSetFieldNumber = 5;
  private HashSetInt getVipRewardSet_ = new HashSetInt();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HashSetInt GetVipRewardSet {
    get { return getVipRewardSet_; }
    set {
      getVipRewardSet_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as ActivitPassInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(ActivitPassInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (IsVip != other.IsVip) return false;
    if (CurrentLevel != other.CurrentLevel) return false;
    if (AllExp != other.AllExp) return false;
    // object.Equals returns true for two nulls, false when only one side is null, and otherwise
    // defers to HashSetInt's own Equals.
    if (!object.Equals(GetNormalRewardSet, other.GetNormalRewardSet)) return false;
    if (!object.Equals(GetVipRewardSet, other.GetVipRewardSet)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only fields that differ from their defaults. A fresh instance still
    // mixes in the hashes of its two non-null sets.
    int hash = 1;
    if (IsVip != false) hash ^= IsVip.GetHashCode();
    if (CurrentLevel != 0) hash ^= CurrentLevel.GetHashCode();
    if (AllExp != 0) hash ^= AllExp.GetHashCode();
    if (getNormalRewardSet_ != null) hash ^= GetNormalRewardSet.GetHashCode();
    if (getVipRewardSet_ != null) hash ^= GetVipRewardSet.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Uses JsonFormatter's diagnostic output, which is meant for logs and debugging rather than
    // for parsing back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (IsVip != false) {
      // Each tag is (field number << 3) | wire type. Field 1 as a varint gives 1<<3|0 = 8, field 2
      // gives 16, and field 3 gives 24.
      output.WriteRawTag(8);
      output.WriteBool(IsVip);
    }
    if (CurrentLevel != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(CurrentLevel);
    }
    if (AllExp != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(AllExp);
    }
    if (getNormalRewardSet_ != null) {
      // Field 4 with wire type 2 (length-delimited) gives 4<<3|2 = 34, and field 5 gives 42.
      // WriteMessage writes the length before the nested bytes.
      output.WriteRawTag(34);
      output.WriteMessage(GetNormalRewardSet);
    }
    if (getVipRewardSet_ != null) {
      output.WriteRawTag(42);
      output.WriteMessage(GetVipRewardSet);
    }
    if (_unknownFields != null) {
      // Unknown fields go out after the known ones, so tags this class does not recognise survive
      // a read-write round trip.
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (IsVip != false) {
      // One tag byte plus one byte for the bool value.
      size += 1 + 1;
    }
    if (CurrentLevel != 0) {
      // ComputeInt32Size counts varint bytes: 5 takes 1, 300 takes 2, and any negative value takes
      // 10 because it is sign-extended to 64 bits.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLevel);
    }
    if (AllExp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(AllExp);
    }
    if (getNormalRewardSet_ != null) {
      // ComputeMessageSize counts the length prefix as well as the nested message's own bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetNormalRewardSet);
    }
    if (getVipRewardSet_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetVipRewardSet);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(ActivitPassInfo other) {
    if (other == null) {
      return;
    }
    // Only non-default values overwrite. A merge therefore cannot reset IsVip to false or
    // CurrentLevel and AllExp to 0.
    if (other.IsVip != false) {
      IsVip = other.IsVip;
    }
    if (other.CurrentLevel != 0) {
      CurrentLevel = other.CurrentLevel;
    }
    if (other.AllExp != 0) {
      AllExp = other.AllExp;
    }
    if (other.getNormalRewardSet_ != null) {
      // A null target set is replaced by an empty one first, so other's set is merged into an
      // instance instead of being skipped.
      if (getNormalRewardSet_ == null) {
        GetNormalRewardSet = new global::Dortario.PB.HashSetInt();
      }
      GetNormalRewardSet.MergeFrom(other.GetNormalRewardSet);
    }
    if (other.getVipRewardSet_ != null) {
      if (getVipRewardSet_ == null) {
        GetVipRewardSet = new global::Dortario.PB.HashSetInt();
      }
      GetVipRewardSet.MergeFrom(other.GetVipRewardSet);
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. A scalar field that appears
    // twice keeps the last value read.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below, including a known field number with an unexpected wire type,
          // is stored so WriteTo can emit it again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          IsVip = input.ReadBool();
          break;
        }
        case 16: {
          CurrentLevel = input.ReadInt32();
          break;
        }
        case 24: {
          AllExp = input.ReadInt32();
          break;
        }
        case 34: {
          // A repeated field 4 merges into the existing set rather than replacing it, following
          // protobuf's rule for message fields. Field 5 is handled the same way.
          if (getNormalRewardSet_ == null) {
            GetNormalRewardSet = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(GetNormalRewardSet);
          break;
        }
        case 42: {
          if (getVipRewardSet_ == null) {
            GetVipRewardSet = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(GetVipRewardSet);
          break;
        }
      }
    }
  }
}
#endregion
}
