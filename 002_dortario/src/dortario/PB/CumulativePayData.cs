/*
 * Holds one player's cumulative-pay record as a Google.Protobuf message with seven fields: three
 * ints, a double, two booleans and a repeated list of int IDs. Callers set the properties and
 * serialize with WriteTo, and CalculateSize predicts how many bytes that will write. Reading goes
 * through Parser or MergeFrom(CodedInputStream), which switches on each wire tag and fills the
 * same backing fields the properties use. Fields left at zero or false are not written and do not
 * overwrite anything on merge, so a zero value and a missing one look the same. Tags the reader
 * has no case for are kept in _unknownFields and written back out, so reading and then writing a
 * message keeps them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

#region Messages
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class CumulativePayData : pb::IMessage<CumulativePayData>
{
  /// <summary>
  /// Shared parser whose factory makes a new empty instance for each parse, so parsed messages
  /// never share state.
  /// </summary>
  private static readonly pb::MessageParser<CumulativePayData> _parser = new pb::MessageParser<CumulativePayData>(() => new CumulativePayData());
  /// <summary>
  /// Holds wire fields whose tag has no case in MergeFrom. It stays null until the first such tag
  /// arrives, which is why each use checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<CumulativePayData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Takes message index 0 of the file descriptor held by CumulativePayDataReflection, so this
    // index has to match the order of messages in that descriptor.
    get { return global::Dortario.PB.CumulativePayDataReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CumulativePayData() {
  }

  /// <summary>
  /// Copy constructor: the scalar fields copy by value, while the ID list and the unknown fields
  /// are cloned, so changing the copy leaves the source untouched.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CumulativePayData(CumulativePayData other) : this() {
    state_ = other.state_;
    curSeasonId_ = other.curSeasonId_;
    curActivityId_ = other.curActivityId_;
    cumulativePay_ = other.cumulativePay_;
    isClaimedTodayDiamond_ = other.isClaimedTodayDiamond_;
    rewardClaimedIDs_ = other.rewardClaimedIDs_.Clone();
    isAnyRewardCanGetAfterActivity_ = other.isAnyRewardCanGetAfterActivity_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public CumulativePayData Clone() {
    return new CumulativePayData(this);
  }

  /// <summary>Field number for the "state" field.</summary>
  public const int StateFieldNumber = 1;
  private int state_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int State {
    get { return state_; }
    set {
      state_ = value;
    }
  }

  /// <summary>Field number for the "curSeasonId" field.</summary>
  public const int CurSeasonIdFieldNumber = 2;
  private int curSeasonId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurSeasonId {
    get { return curSeasonId_; }
    set {
      curSeasonId_ = value;
    }
  }

  /// <summary>Field number for the "curActivityId" field.</summary>
  public const int CurActivityIdFieldNumber = 3;
  private int curActivityId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurActivityId {
    get { return curActivityId_; }
    set {
      curActivityId_ = value;
    }
  }

  /// <summary>Field number for the "cumulativePay" field.</summary>
  public const int CumulativePayFieldNumber = 4;
  private double cumulativePay_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public double CumulativePay {
    get { return cumulativePay_; }
    set {
      cumulativePay_ = value;
    }
  }

  /// <summary>Field number for the "isClaimedTodayDiamond" field.</summary>
  public const int IsClaimedTodayDiamondFieldNumber = 5;
  private bool isClaimedTodayDiamond_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsClaimedTodayDiamond {
    get { return isClaimedTodayDiamond_; }
    set {
      isClaimedTodayDiamond_ = value;
    }
  }

  /// <summary>Field number for the "rewardClaimedIDs" field.</summary>
  public const int RewardClaimedIDsFieldNumber = 6;
  /// <summary>
  /// Codec built with tag 50, which is field 6 with the length-delimited wire type. The list is
  /// therefore written packed: one tag, one length, then the values as varints.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_rewardClaimedIDs_codec
      = pb::FieldCodec.ForInt32(50);
  /// <summary>
  /// Read-only and never null. Callers change the list through the getter instead of replacing it,
  /// and MergeFrom appends to it.
  /// </summary>
  private readonly pbc::RepeatedField<int> rewardClaimedIDs_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> RewardClaimedIDs {
    get { return rewardClaimedIDs_; }
  }

  /// <summary>Field number for the "isAnyRewardCanGetAfterActivity" field.</summary>
  public const int IsAnyRewardCanGetAfterActivityFieldNumber = 7;
  private bool isAnyRewardCanGetAfterActivity_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsAnyRewardCanGetAfterActivity {
    get { return isAnyRewardCanGetAfterActivity_; }
    set {
      isAnyRewardCanGetAfterActivity_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as CumulativePayData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(CumulativePayData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (State != other.State) return false;
    if (CurSeasonId != other.CurSeasonId) return false;
    if (CurActivityId != other.CurActivityId) return false;
    // Compares the raw bits of the doubles, so two NaNs with the same bits count as equal, while
    // 0.0 and -0.0 do not.
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(CumulativePay, other.CumulativePay)) return false;
    if (IsClaimedTodayDiamond != other.IsClaimedTodayDiamond) return false;
    if(!rewardClaimedIDs_.Equals(other.rewardClaimedIDs_)) return false;
    if (IsAnyRewardCanGetAfterActivity != other.IsAnyRewardCanGetAfterActivity) return false;
    // Unknown fields are compared too, so two messages with equal known fields but different kept
    // extra bytes are not equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Zero and false fields are skipped, matching how WriteTo treats them as absent. The list
    // always adds its hash, even when it is empty.
    int hash = 1;
    if (State != 0) hash ^= State.GetHashCode();
    if (CurSeasonId != 0) hash ^= CurSeasonId.GetHashCode();
    if (CurActivityId != 0) hash ^= CurActivityId.GetHashCode();
    if (CumulativePay != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(CumulativePay);
    if (IsClaimedTodayDiamond != false) hash ^= IsClaimedTodayDiamond.GetHashCode();
    hash ^= rewardClaimedIDs_.GetHashCode();
    if (IsAnyRewardCanGetAfterActivity != false) hash ^= IsAnyRewardCanGetAfterActivity.GetHashCode();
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
    // Each scalar is written only when it is not its default, after its tag, which is (field
    // number << 3) | wire type. State is field 1 with the varint type (0), giving 8.
    if (State != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(State);
    }
    if (CurSeasonId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(CurSeasonId);
    }
    if (CurActivityId != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(CurActivityId);
    }
    if (CumulativePay != 0D) {
      // 33 is field 4 with wire type 1, a fixed 8-byte value. Because -0.0 == 0D, a negative zero
      // is not written and reads back as 0.
      output.WriteRawTag(33);
      output.WriteDouble(CumulativePay);
    }
    if (IsClaimedTodayDiamond != false) {
      output.WriteRawTag(40);
      output.WriteBool(IsClaimedTodayDiamond);
    }
    // The repeated field writes itself, and an empty list writes nothing.
    rewardClaimedIDs_.WriteTo(output, _repeated_rewardClaimedIDs_codec);
    if (IsAnyRewardCanGetAfterActivity != false) {
      output.WriteRawTag(56);
      output.WriteBool(IsAnyRewardCanGetAfterActivity);
    }
    // Unknown fields are written last, after every known field.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must add up to exactly what WriteTo writes. Each field number here is below 16, so its tag
    // takes one byte, hence the 1 + in each term; a negative int32 costs 10 bytes as a
    // sign-extended varint.
    int size = 0;
    if (State != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(State);
    }
    if (CurSeasonId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurSeasonId);
    }
    if (CurActivityId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurActivityId);
    }
    if (CumulativePay != 0D) {
      // One tag byte plus a fixed 8-byte double. The booleans below each take one tag byte plus
      // one value byte.
      size += 1 + 8;
    }
    if (IsClaimedTodayDiamond != false) {
      size += 1 + 1;
    }
    size += rewardClaimedIDs_.CalculateSize(_repeated_rewardClaimedIDs_codec);
    if (IsAnyRewardCanGetAfterActivity != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(CumulativePayData other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite, so a merge can never reset a field to 0 or false; to
    // clear a field, set the property directly.
    if (other.State != 0) {
      State = other.State;
    }
    if (other.CurSeasonId != 0) {
      CurSeasonId = other.CurSeasonId;
    }
    if (other.CurActivityId != 0) {
      CurActivityId = other.CurActivityId;
    }
    if (other.CumulativePay != 0D) {
      CumulativePay = other.CumulativePay;
    }
    if (other.IsClaimedTodayDiamond != false) {
      IsClaimedTodayDiamond = other.IsClaimedTodayDiamond;
    }
    // IDs are appended, not replaced, and duplicates are kept: merging [3] into [1,3] gives
    // [1,3,3].
    rewardClaimedIDs_.Add(other.rewardClaimedIDs_);
    if (other.IsAnyRewardCanGetAfterActivity != false) {
      IsAnyRewardCanGetAfterActivity = other.IsAnyRewardCanGetAfterActivity;
    }
    // Combines the kept unknown fields of both messages instead of replacing this one's.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. If the same scalar tag
    // appears twice, the later value wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag without a case below is stored, not dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          State = input.ReadInt32();
          break;
        }
        case 16: {
          CurSeasonId = input.ReadInt32();
          break;
        }
        case 24: {
          CurActivityId = input.ReadInt32();
          break;
        }
        case 33: {
          CumulativePay = input.ReadDouble();
          break;
        }
        case 40: {
          IsClaimedTodayDiamond = input.ReadBool();
          break;
        }
        // Accepts the list either packed (tag 50) or as one varint per tag (tag 48, field 6 with
        // wire type 0), so data written either way reads correctly.
        case 50:
        case 48: {
          rewardClaimedIDs_.AddEntriesFrom(input, _repeated_rewardClaimedIDs_codec);
          break;
        }
        case 56: {
          IsAnyRewardCanGetAfterActivity = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
