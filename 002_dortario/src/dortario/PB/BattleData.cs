/*
 * Declares a protobuf message with four optional sub-messages (a HashSetInt, two IntIntPair values
 * and a Timestamp) and one bool flag. Null means a sub-message is not set. The copy constructor,
 * Equals, GetHashCode, InternalWriteTo, CalculateSize and both merge paths check for null before
 * touching one. Reading goes through ReadRawMessage into InternalMergeFrom, which creates each
 * sub-message when it is first seen and merges later occurrences into it.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BattleDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BattleDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhhcmNoaXZlL0JhdHRsZURhdGEucHJvdG8aFGFyY2hpdmUvQ29tbW9uLnBy",
            "b3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIvMBCgpCYXR0",
            "bGVEYXRhEiQKD2RlZmVhdGVkQm9zc0lkcxgBIAEoCzILLkhhc2hTZXRJbnQS",
            "LgoZQ2hhbGxlbmdpbmdDaGFwdGVySWRBbmRMdhgCIAEoCzILLkludEludFBh",
            "aXISMAobTGFzdENoYWxsZW5nZUNoYXB0ZXJJZEFuZEx2GAMgASgLMgsuSW50",
            "SW50UGFpchIyCg5MYXN0QmF0dGxlVGltZRgEIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXASKQohSXNDaGFwdGVyQ2hhbGxlbmdlQ2hlc3ROb3RS",
            "ZWNlaXZlGAUgASgIQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      // Two dependency descriptors are listed, and reading each one forces its reflection class to
      // initialize before this descriptor is built.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattleData), global::Dortario.PB.BattleData.Parser, new[]{ "DefeatedBossIds", "ChallengingChapterIdAndLv", "LastChallengeChapterIdAndLv", "LastBattleTime", "IsChapterChallengeChestNotReceive" }, null, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///	存档-战斗挂机
/// </summary>
public sealed partial class BattleData : pb::IMessage<BattleData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "defeatedBossIds" field.</summary>
  public const int DefeatedBossIdsFieldNumber = 1;
  /// <summary>
  /// Assigning null clears the sub-message, and InternalWriteTo then leaves it out of the output.
  /// </summary>
  private global::Dortario.PB.HashSetInt defeatedBossIds_;
  public global::Dortario.PB.HashSetInt DefeatedBossIds {
    get { return defeatedBossIds_; }
    set {
      defeatedBossIds_ = value;
    }
  }

  /// <summary>Field number for the "ChallengingChapterIdAndLv" field.</summary>
  public const int ChallengingChapterIdAndLvFieldNumber = 2;
  private global::Dortario.PB.IntIntPair challengingChapterIdAndLv_;
  /// <summary>
  /// 当前章节Id和等级
  /// </summary>
  public global::Dortario.PB.IntIntPair ChallengingChapterIdAndLv {
    get { return challengingChapterIdAndLv_; }
    set {
      challengingChapterIdAndLv_ = value;
    }
  }

  /// <summary>Field number for the "LastChallengeChapterIdAndLv" field.</summary>
  public const int LastChallengeChapterIdAndLvFieldNumber = 3;
  private global::Dortario.PB.IntIntPair lastChallengeChapterIdAndLv_;
  public global::Dortario.PB.IntIntPair LastChallengeChapterIdAndLv {
    get { return lastChallengeChapterIdAndLv_; }
    set {
      lastChallengeChapterIdAndLv_ = value;
    }
  }

  /// <summary>Field number for the "LastBattleTime" field.</summary>
  public const int LastBattleTimeFieldNumber = 4;
  private global::Google.Protobuf.WellKnownTypes.Timestamp lastBattleTime_;
  /// <summary>
  /// 最后战斗时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastBattleTime {
    get { return lastBattleTime_; }
    set {
      lastBattleTime_ = value;
    }
  }

  /// <summary>Field number for the "IsChapterChallengeChestNotReceive" field.</summary>
  public const int IsChapterChallengeChestNotReceiveFieldNumber = 5;
  private bool isChapterChallengeChestNotReceive_;
  /// <summary>
  /// 历史最大章节宝箱未领取
  /// </summary>
  public bool IsChapterChallengeChestNotReceive {
    get { return isChapterChallengeChestNotReceive_; }
    set {
      isChapterChallengeChestNotReceive_ = value;
    }
  }


  private static readonly pb::MessageParser<BattleData> _parser = new pb::MessageParser<BattleData>(() => new BattleData());
  public static pb::MessageParser<BattleData> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Dortario.PB.BattleDataReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public BattleData() {
  }

  public BattleData(BattleData other) : this() {
    // Each sub-message is cloned when present and left null when absent, so the copy shares no
    // sub-message object with other.
    defeatedBossIds_ = other.defeatedBossIds_ != null ? other.defeatedBossIds_.Clone() : null;
    challengingChapterIdAndLv_ = other.challengingChapterIdAndLv_ != null ? other.challengingChapterIdAndLv_.Clone() : null;
    lastChallengeChapterIdAndLv_ = other.lastChallengeChapterIdAndLv_ != null ? other.lastChallengeChapterIdAndLv_.Clone() : null;
    lastBattleTime_ = other.lastBattleTime_ != null ? other.lastBattleTime_.Clone() : null;
    isChapterChallengeChestNotReceive_ = other.isChapterChallengeChestNotReceive_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  public BattleData Clone() {
    return new BattleData(this);
  }

  public override bool Equals(object other) {
    return Equals(other as BattleData);
  }

  public bool Equals(BattleData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals is used because either side may be null. Two nulls count as equal, one null
    // does not, and two non-null values are compared by their own Equals.
    if (!object.Equals(DefeatedBossIds, other.DefeatedBossIds)) return false;
    if (!object.Equals(ChallengingChapterIdAndLv, other.ChallengingChapterIdAndLv)) return false;
    if (!object.Equals(LastChallengeChapterIdAndLv, other.LastChallengeChapterIdAndLv)) return false;
    if (!object.Equals(LastBattleTime, other.LastBattleTime)) return false;
    if (IsChapterChallengeChestNotReceive != other.IsChapterChallengeChestNotReceive) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  public override int GetHashCode() {
    int hash = 1;
    // Absent sub-messages and a false flag add nothing, so an empty message with no unknown fields
    // hashes to 1.
    if (defeatedBossIds_ != null) hash ^= DefeatedBossIds.GetHashCode();
    if (challengingChapterIdAndLv_ != null) hash ^= ChallengingChapterIdAndLv.GetHashCode();
    if (lastChallengeChapterIdAndLv_ != null) hash ^= LastChallengeChapterIdAndLv.GetHashCode();
    if (lastBattleTime_ != null) hash ^= LastBattleTime.GetHashCode();
    if (IsChapterChallengeChestNotReceive != false) hash ^= IsChapterChallengeChestNotReceive.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  /// <summary>
  /// Tags are computed as field &lt;&lt; 3 | wire type. Fields 1 to 4 are length-delimited messages
  /// (10, 18, 26, 34), and field 5 is a varint bool (40). Fields go out in field-number order, and
  /// each sub-message is prefixed with its length.
  /// </summary>
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (defeatedBossIds_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(DefeatedBossIds);
    }
    if (challengingChapterIdAndLv_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(ChallengingChapterIdAndLv);
    }
    if (lastChallengeChapterIdAndLv_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(LastChallengeChapterIdAndLv);
    }
    if (lastBattleTime_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(LastBattleTime);
    }
    // A false flag is omitted, so false and absent read back the same.
    if (IsChapterChallengeChestNotReceive != false) {
      output.WriteRawTag(40);
      output.WriteBool(IsChapterChallengeChestNotReceive);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  /// <summary>
  /// Each present sub-message costs 1 tag byte plus its length prefix and body, as counted by
  /// ComputeMessageSize. A 5-byte body adds 1 + 1 + 5 = 7.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (defeatedBossIds_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(DefeatedBossIds);
    }
    if (challengingChapterIdAndLv_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(ChallengingChapterIdAndLv);
    }
    if (lastChallengeChapterIdAndLv_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastChallengeChapterIdAndLv);
    }
    if (lastBattleTime_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastBattleTime);
    }
    if (IsChapterChallengeChestNotReceive != false) {
      // One tag byte plus one value byte for the bool.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Each sub-message present in other is merged into this message's own instance, which is first
  /// created empty if missing; other's reference is never stored here. Sub-messages absent in other
  /// leave this side untouched.
  /// </summary>
  public void MergeFrom(BattleData other) {
    if (other == null) {
      return;
    }
    if (other.defeatedBossIds_ != null) {
      if (defeatedBossIds_ == null) {
        DefeatedBossIds = new global::Dortario.PB.HashSetInt();
      }
      DefeatedBossIds.MergeFrom(other.DefeatedBossIds);
    }
    if (other.challengingChapterIdAndLv_ != null) {
      if (challengingChapterIdAndLv_ == null) {
        ChallengingChapterIdAndLv = new global::Dortario.PB.IntIntPair();
      }
      ChallengingChapterIdAndLv.MergeFrom(other.ChallengingChapterIdAndLv);
    }
    if (other.lastChallengeChapterIdAndLv_ != null) {
      if (lastChallengeChapterIdAndLv_ == null) {
        LastChallengeChapterIdAndLv = new global::Dortario.PB.IntIntPair();
      }
      LastChallengeChapterIdAndLv.MergeFrom(other.LastChallengeChapterIdAndLv);
    }
    if (other.lastBattleTime_ != null) {
      if (lastBattleTime_ == null) {
        LastBattleTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
      }
      LastBattleTime.MergeFrom(other.LastBattleTime);
    }
    // Only true is copied, so a merge cannot turn a true flag back to false.
    if (other.IsChapterChallengeChestNotReceive != false) {
      IsChapterChallengeChestNotReceive = other.IsChapterChallengeChestNotReceive;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  /// <summary>
  /// Loops until ReadTag returns 0. A tag with low bits 4 (end group) ends this message early, and
  /// unrecognized tags go into _unknownFields.
  /// </summary>
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // If a sub-message tag appears twice, the second record is merged into the instance built
        // by the first rather than replacing it. This follows protobuf's rule for repeated
        // embedded messages.
        case 10: {
          if (defeatedBossIds_ == null) {
            DefeatedBossIds = new global::Dortario.PB.HashSetInt();
          }
          input.ReadMessage(DefeatedBossIds);
          break;
        }
        case 18: {
          if (challengingChapterIdAndLv_ == null) {
            ChallengingChapterIdAndLv = new global::Dortario.PB.IntIntPair();
          }
          input.ReadMessage(ChallengingChapterIdAndLv);
          break;
        }
        case 26: {
          if (lastChallengeChapterIdAndLv_ == null) {
            LastChallengeChapterIdAndLv = new global::Dortario.PB.IntIntPair();
          }
          input.ReadMessage(LastChallengeChapterIdAndLv);
          break;
        }
        case 34: {
          if (lastBattleTime_ == null) {
            LastBattleTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
          }
          input.ReadMessage(LastBattleTime);
          break;
        }
        case 40: {
          // ReadBool treats any non-zero varint as true.
          IsChapterChallengeChestNotReceive = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
