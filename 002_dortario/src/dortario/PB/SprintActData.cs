/*
 * Defines SprintActInfo, a protobuf message of ten fields, with explicit copy, equality, hashing,
 * size, serialization and merge logic. Alongside it is the reflection holder for a file that also
 * describes SprintActData. Writing goes field by field in number order and skips scalars at their
 * default; CalculateSize mirrors WriteTo byte for byte, so a change to one must be repeated in the
 * other. Parsing reads tags until the input ends, dispatches on each full tag, and keeps unmatched
 * fields in _unknownFields so WriteTo emits them again. MergeFrom(SprintActInfo) overwrites
 * scalars only when the source value is non-default, appends list items and overwrites map keys.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class SprintActDataReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static SprintActDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChthcmNoaXZlL1NwcmludEFjdERhdGEucHJvdG8imAEKDVNwcmludEFjdERh",
          "dGESPgoQU3ByaW50QWN0RGF0YU1hcBgBIAMoCzIkLlNwcmludEFjdERhdGEu",
          "U3ByaW50QWN0RGF0YU1hcEVudHJ5GkcKFVNwcmludEFjdERhdGFNYXBFbnRy",
          "eRILCgNrZXkYASABKAUSHQoFdmFsdWUYAiABKAsyDi5TcHJpbnRBY3RJbmZv",
          "OgI4ASK5AwoNU3ByaW50QWN0SW5mbxIaChJIYXNTcHJpbnRBY3RSZXdhcmQY",
          "ASABKAgSPAoPZ2lmdEJ1eUNvdW50TWFwGAIgAygLMiMuU3ByaW50QWN0SW5m",
          "by5HaWZ0QnV5Q291bnRNYXBFbnRyeRIXCg9DdXJyZW50Q2lyY2xlSWQYAyAB",
          "KAUSEQoJUmFua1Njb3JlGAQgASgBEhcKD0N1cnJlbnRTZWFzb25JZBgFIAEo",
          "BRIaChJDdXJyZW50U3ByaW50QWN0SWQYBiABKAUSGAoQR2V0UmV3YXJkVGFz",
          "a0lkcxgHIAMoBRIYChBHZXRSZXdhcmRDaXJsZUlkGAggAygFEjIKCmNvbnZl",
          "cnRNYXAYCSADKAsyHi5TcHJpbnRBY3RJbmZvLkNvbnZlcnRNYXBFbnRyeRIa",
          "ChJHZXRSZXdhcmRUaXBzQ2FjaGUYCiADKAUaNgoUR2lmdEJ1eUNvdW50TWFw",
          "RW50cnkSCwoDa2V5GAEgASgFEg0KBXZhbHVlGAIgASgFOgI4ARoxCg9Db252",
          "ZXJ0TWFwRW50cnkSCwoDa2V5GAEgASgFEg0KBXZhbHVlGAIgASgFOgI4AUIQ",
          "WgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
    // Two message types are registered in order, SprintActData then SprintActInfo; that order
    // fixes the MessageTypes indexes that each Descriptor property reads. The null arrays stand
    // for map entry types: one for SprintActDataMap, and two for GiftBuyCountMap and ConvertMap.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SprintActData), global::Dortario.PB.SprintActData.Parser, new[]{ "SprintActDataMap" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SprintActInfo), global::Dortario.PB.SprintActInfo.Parser, new[]{ "HasSprintActReward", "GiftBuyCountMap", "CurrentCircleId", "RankScore", "CurrentSeasonId", "CurrentSprintActId", "GetRewardTaskIds", "GetRewardCirleId", "ConvertMap", "GetRewardTipsCache" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
        }));
  }
  #endregion

}
#region Messages
public sealed class SprintActInfo : pb::IMessage<SprintActInfo>
{
  /// <summary>
  /// One parser shared by all callers; its factory creates an empty instance, which parsing then
  /// fills through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<SprintActInfo> _parser = new pb::MessageParser<SprintActInfo>(() => new SprintActInfo());
  /// <summary>
  /// Holds fields whose tags the switch in MergeFrom does not match; it stays null until such a
  /// field is read or merged in, which is why each use checks for null or goes through
  /// UnknownFieldSet helpers.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  public static pb::MessageParser<SprintActInfo> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 1 because SprintActInfo is the second type passed to FromGeneratedCode in the
    // reflection class.
    get { return global::Dortario.PB.SprintActDataReflection.Descriptor.MessageTypes[1]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public SprintActInfo() {
  }

  /// <summary>
  /// Scalars are copied by value, while lists and maps are cloned rather than shared, so editing
  /// the copy's collections leaves the source untouched. Clone() below is built on this
  /// constructor.
  /// </summary>
  public SprintActInfo(SprintActInfo other) : this() {
    hasSprintActReward_ = other.hasSprintActReward_;
    giftBuyCountMap_ = other.giftBuyCountMap_.Clone();
    currentCircleId_ = other.currentCircleId_;
    rankScore_ = other.rankScore_;
    currentSeasonId_ = other.currentSeasonId_;
    currentSprintActId_ = other.currentSprintActId_;
    getRewardTaskIds_ = other.getRewardTaskIds_.Clone();
    getRewardCirleId_ = other.getRewardCirleId_.Clone();
    convertMap_ = other.convertMap_.Clone();
    getRewardTipsCache_ = other.getRewardTipsCache_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public SprintActInfo Clone() {
    return new SprintActInfo(this);
  }

  public const int HasSprintActRewardFieldNumber = 1;
  /// <summary>
  /// Field 1 is a bool sent as a varint under tag (1 &lt;&lt; 3) | 0 = 8.
  /// </summary>
  private bool hasSprintActReward_;
  /// <summary>
  ///是否有冲刺活动奖励
  /// </summary>
  public bool HasSprintActReward {
    get { return hasSprintActReward_; }
    set {
      hasSprintActReward_ = value;
    }
  }

  public const int GiftBuyCountMapFieldNumber = 2;
  /// <summary>
  /// Entries go under (2 &lt;&lt; 3) | 2 = 18, with key tag 8 and value tag 16; the same layout is
  /// used by ConvertMap under 74.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_giftBuyCountMap_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
  private readonly pbc::MapField<int, int> giftBuyCountMap_ = new pbc::MapField<int, int>();
  /// <summary>
  ///id-当前购买次数
  /// </summary>
  public pbc::MapField<int, int> GiftBuyCountMap {
    get { return giftBuyCountMap_; }
  }

  public const int CurrentCircleIdFieldNumber = 3;
  private int currentCircleId_;
  /// <summary>
  ///冲刺活动当前阶段圈ID
  /// </summary>
  public int CurrentCircleId {
    get { return currentCircleId_; }
    set {
      currentCircleId_ = value;
    }
  }

  public const int RankScoreFieldNumber = 4;
  /// <summary>
  /// A double is sent as fixed 64 bits: tag (4 &lt;&lt; 3) | 1 = 33, followed by exactly 8 payload
  /// bytes.
  /// </summary>
  private double rankScore_;
  /// <summary>
  ///冲刺活动排行分数
  /// </summary>
  public double RankScore {
    get { return rankScore_; }
    set {
      rankScore_ = value;
    }
  }

  public const int CurrentSeasonIdFieldNumber = 5;
  private int currentSeasonId_;
  /// <summary>
  ///冲刺活动当前赛季ID
  /// </summary>
  public int CurrentSeasonId {
    get { return currentSeasonId_; }
    set {
      currentSeasonId_ = value;
    }
  }

  public const int CurrentSprintActIdFieldNumber = 6;
  private int currentSprintActId_;
  /// <summary>
  ///当前冲榜活动id_arcSprintActData表中的id
  /// </summary>
  public int CurrentSprintActId {
    get { return currentSprintActId_; }
    set {
      currentSprintActId_ = value;
    }
  }

  public const int GetRewardTaskIdsFieldNumber = 7;
  /// <summary>
  /// (7 &lt;&lt; 3) | 2 = 58 is the packed form written here; the reader also accepts tag 56, the
  /// unpacked varint form.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_getRewardTaskIds_codec
      = pb::FieldCodec.ForInt32(58);
  private readonly pbc::RepeatedField<int> getRewardTaskIds_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///已经领取过排行榜任务奖励的任务ID
  /// </summary>
  public pbc::RepeatedField<int> GetRewardTaskIds {
    get { return getRewardTaskIds_; }
  }

  public const int GetRewardCirleIdFieldNumber = 8;
  private static readonly pb::FieldCodec<int> _repeated_getRewardCirleId_codec
      = pb::FieldCodec.ForInt32(66);
  /// <summary>
  /// Field 8 uses the same packed scheme: (8 &lt;&lt; 3) | 2 = 66 is written, and 64 is also read.
  /// </summary>
  private readonly pbc::RepeatedField<int> getRewardCirleId_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///已经领取过阶段奖励的圈ID
  /// </summary>
  public pbc::RepeatedField<int> GetRewardCirleId {
    get { return getRewardCirleId_; }
  }

  public const int ConvertMapFieldNumber = 9;
  /// <summary>
  /// Entries under (9 &lt;&lt; 3) | 2 = 74.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_convertMap_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 74);
  private readonly pbc::MapField<int, int> convertMap_ = new pbc::MapField<int, int>();
  /// <summary>
  ///折扣转化id-转化数量
  /// </summary>
  public pbc::MapField<int, int> ConvertMap {
    get { return convertMap_; }
  }

  public const int GetRewardTipsCacheFieldNumber = 10;
  /// <summary>
  /// Field 10 is packed under (10 &lt;&lt; 3) | 2 = 82, and its unpacked form 80 is also read.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_getRewardTipsCache_codec
      = pb::FieldCodec.ForInt32(82);
  private readonly pbc::RepeatedField<int> getRewardTipsCache_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///本次轮次结束后已经领取过排行榜任务奖励的任务ID
  /// </summary>
  public pbc::RepeatedField<int> GetRewardTipsCache {
    get { return getRewardTipsCache_; }
  }

  public override bool Equals(object other) {
    return Equals(other as SprintActInfo);
  }

  /// <summary>
  /// Compares field by field and returns at the first difference. RankScore uses a bitwise
  /// comparer, so two NaN values with the same bits are equal and 0.0 differs from -0.0. Lists
  /// compare in order, maps compare by keys and values, and unknown fields are compared last.
  /// </summary>
  public bool Equals(SprintActInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HasSprintActReward != other.HasSprintActReward) return false;
    if (!GiftBuyCountMap.Equals(other.GiftBuyCountMap)) return false;
    if (CurrentCircleId != other.CurrentCircleId) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(RankScore, other.RankScore)) return false;
    if (CurrentSeasonId != other.CurrentSeasonId) return false;
    if (CurrentSprintActId != other.CurrentSprintActId) return false;
    if(!getRewardTaskIds_.Equals(other.getRewardTaskIds_)) return false;
    if(!getRewardCirleId_.Equals(other.getRewardCirleId_)) return false;
    if (!ConvertMap.Equals(other.ConvertMap)) return false;
    if(!getRewardTipsCache_.Equals(other.getRewardTipsCache_)) return false;
    // The static object.Equals returns true when both sets are null, which is the common case.
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// XORs field hashes into a start value of 1. Scalars at their default are skipped, so equal
  /// messages hash alike however they were built.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (HasSprintActReward != false) hash ^= HasSprintActReward.GetHashCode();
    hash ^= GiftBuyCountMap.GetHashCode();
    if (CurrentCircleId != 0) hash ^= CurrentCircleId.GetHashCode();
    if (RankScore != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(RankScore);
    if (CurrentSeasonId != 0) hash ^= CurrentSeasonId.GetHashCode();
    if (CurrentSprintActId != 0) hash ^= CurrentSprintActId.GetHashCode();
    hash ^= getRewardTaskIds_.GetHashCode();
    hash ^= getRewardCirleId_.GetHashCode();
    hash ^= ConvertMap.GetHashCode();
    hash ^= getRewardTipsCache_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Writes in field-number order, each value after its raw tag. Scalars equal to their proto3
  /// default are left out entirely, and empty lists and maps write nothing.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (HasSprintActReward != false) {
      output.WriteRawTag(8);
      output.WriteBool(HasSprintActReward);
    }
    giftBuyCountMap_.WriteTo(output, _map_giftBuyCountMap_codec);
    if (CurrentCircleId != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(CurrentCircleId);
    }
    // NaN != 0D holds, so a NaN score is still written.
    if (RankScore != 0D) {
      output.WriteRawTag(33);
      output.WriteDouble(RankScore);
    }
    if (CurrentSeasonId != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(CurrentSeasonId);
    }
    if (CurrentSprintActId != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(CurrentSprintActId);
    }
    getRewardTaskIds_.WriteTo(output, _repeated_getRewardTaskIds_codec);
    getRewardCirleId_.WriteTo(output, _repeated_getRewardCirleId_codec);
    convertMap_.WriteTo(output, _map_convertMap_codec);
    getRewardTipsCache_.WriteTo(output, _repeated_getRewardTipsCache_codec);
    // Unknown fields are always written after the known ones, so the output is not in strict
    // field-number order when an unknown field has a smaller number.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// Must agree with WriteTo exactly, because the result is used to size the output. Every tag here
  /// fits in one byte, hence the leading 1. Example: CurrentCircleId = 300 needs a 2-byte varint,
  /// adding 1 + 2 = 3, while a negative int32 takes a 10-byte varint.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (HasSprintActReward != false) {
      // One tag byte plus one byte for the bool value.
      size += 1 + 1;
    }
    size += giftBuyCountMap_.CalculateSize(_map_giftBuyCountMap_codec);
    if (CurrentCircleId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentCircleId);
    }
    if (RankScore != 0D) {
      // One tag byte plus the fixed 8-byte double.
      size += 1 + 8;
    }
    if (CurrentSeasonId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentSeasonId);
    }
    if (CurrentSprintActId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentSprintActId);
    }
    size += getRewardTaskIds_.CalculateSize(_repeated_getRewardTaskIds_codec);
    size += getRewardCirleId_.CalculateSize(_repeated_getRewardCirleId_codec);
    size += convertMap_.CalculateSize(_map_convertMap_codec);
    size += getRewardTipsCache_.CalculateSize(_repeated_getRewardTipsCache_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// A null source is ignored. Scalars are copied only when non-default in other, so a merge never
  /// resets a field to 0 or false. Lists are appended with duplicates kept, and map entries from
  /// other replace entries with the same key.
  /// </summary>
  public void MergeFrom(SprintActInfo other) {
    if (other == null) {
      return;
    }
    if (other.HasSprintActReward != false) {
      HasSprintActReward = other.HasSprintActReward;
    }
    giftBuyCountMap_.MergeFrom(other.giftBuyCountMap_);
    if (other.CurrentCircleId != 0) {
      CurrentCircleId = other.CurrentCircleId;
    }
    if (other.RankScore != 0D) {
      RankScore = other.RankScore;
    }
    if (other.CurrentSeasonId != 0) {
      CurrentSeasonId = other.CurrentSeasonId;
    }
    if (other.CurrentSprintActId != 0) {
      CurrentSprintActId = other.CurrentSprintActId;
    }
    getRewardTaskIds_.Add(other.getRewardTaskIds_);
    getRewardCirleId_.Add(other.getRewardCirleId_);
    convertMap_.MergeFrom(other.convertMap_);
    getRewardTipsCache_.Add(other.getRewardTipsCache_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. A scalar seen twice keeps its last
  /// value, while lists and maps accumulate across occurrences.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not matched below, including a known field number arriving with an unexpected
          // wire type, is kept so that a later WriteTo emits it unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          HasSprintActReward = input.ReadBool();
          break;
        }
        case 18: {
          giftBuyCountMap_.AddEntriesFrom(input, _map_giftBuyCountMap_codec);
          break;
        }
        case 24: {
          CurrentCircleId = input.ReadInt32();
          break;
        }
        case 33: {
          RankScore = input.ReadDouble();
          break;
        }
        case 40: {
          CurrentSeasonId = input.ReadInt32();
          break;
        }
        case 48: {
          CurrentSprintActId = input.ReadInt32();
          break;
        }
        // 58 carries a packed block and 56 a single unpacked varint; AddEntriesFrom handles both,
        // so either encoding parses.
        case 58:
        case 56: {
          getRewardTaskIds_.AddEntriesFrom(input, _repeated_getRewardTaskIds_codec);
          break;
        }
        case 66:
        case 64: {
          getRewardCirleId_.AddEntriesFrom(input, _repeated_getRewardCirleId_codec);
          break;
        }
        // Each tag-74 occurrence is one map entry; a key that appears again overwrites the earlier
        // value.
        case 74: {
          convertMap_.AddEntriesFrom(input, _map_convertMap_codec);
          break;
        }
        case 82:
        case 80: {
          getRewardTipsCache_.AddEntriesFrom(input, _repeated_getRewardTipsCache_codec);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
