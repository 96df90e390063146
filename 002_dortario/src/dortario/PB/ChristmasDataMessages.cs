/*
 * Builds the protobuf file descriptor for three message types from embedded serialized bytes, and
 * defines ChristmasPassInfo: a VIP flag, three int counters and three HashSetInt sub-messages.
 * ChristmasDataReflection's static constructor runs once, before Descriptor is first read, and
 * needs the Common and Timestamp descriptors. ChristmasPassInfo.Descriptor takes index 1 of the
 * resulting message list. WriteTo and CalculateSize walk fields 1 to 7 in the same order and skip
 * the same defaults. MergeFrom copies only non-default values, and the stream reader dispatches on
 * wire tags, merging repeated sub-message records into the existing ones.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>Holder for reflection information generated from archive/ChristmasData.proto</summary>
  public static class ChristmasDataReflection {

    #region Descriptor

    /// <summary>
    /// Filled by the static constructor, which the runtime runs before this getter can return.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static ChristmasDataReflection() {
      // The bytes are the serialized description of the whole file; field numbers, names and types
      // seen through reflection all come from them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChthcmNoaXZlL0NocmlzdG1hc0RhdGEucHJvdG8aFGFyY2hpdmUvQ29tbW9u",
            "LnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvItYECg1D",
            "aHJpc3RtYXNEYXRhEhQKDGN1cnJlbnRTdGF0ZRgBIAEoBRIwCgxlbmRUaW1l",
            "c3RhbXAYAiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEjwKD2dp",
            "ZnRCdXlDb3VudE1hcBgDIAMoCzIjLkNocmlzdG1hc0RhdGEuR2lmdEJ1eUNv",
            "dW50TWFwRW50cnkSJAoIcGFzc0luZm8YBCABKAsyEi5DaHJpc3RtYXNQYXNz",
            "SW5mbxIWCg50b3RhbERyYXdUaW1lcxgFIAEoBRJKChZ0b3RhbFJld2FyZFJl",
            "Y2VpdmVkTWFwGAYgAygLMiouQ2hyaXN0bWFzRGF0YS5Ub3RhbFJld2FyZFJl",
            "Y2VpdmVkTWFwRW50cnkSRgoUYWN0aXZpdHlFbmRSZXdhcmRNYXAYByADKAsy",
            "KC5DaHJpc3RtYXNEYXRhLkFjdGl2aXR5RW5kUmV3YXJkTWFwRW50cnkSJAoI",
            "dHJlZUluZm8YCCABKAsyEi5DaHJpc3RtYXNUcmVlSW5mbxITCgtDdXJTZWFz",
            "b25JZBgJIAEoBRo2ChRHaWZ0QnV5Q291bnRNYXBFbnRyeRILCgNrZXkYASAB",
            "KAUSDQoFdmFsdWUYAiABKAU6AjgBGj0KG1RvdGFsUmV3YXJkUmVjZWl2ZWRN",
            "YXBFbnRyeRILCgNrZXkYASABKAUSDQoFdmFsdWUYAiABKAg6AjgBGjsKGUFj",
            "dGl2aXR5RW5kUmV3YXJkTWFwRW50cnkSCwoDa2V5GAEgASgFEg0KBXZhbHVl",
            "GAIgASgFOgI4ASLUAQoRQ2hyaXN0bWFzUGFzc0luZm8SDQoFaXNWaXAYASAB",
            "KAgSFAoMY3VycmVudExldmVsGAIgASgFEhQKDGN1cnJlbnRMdkV4cBgDIAEo",
            "BRIOCgZhbGxFeHAYBCABKAUSJwoSZ2V0Tm9ybWFsUmV3YXJkU2V0GAUgASgL",
            "MgsuSGFzaFNldEludBIkCg9nZXRWaXBSZXdhcmRTZXQYBiABKAsyCy5IYXNo",
            "U2V0SW50EiUKEGdldFRhc2tSZXdhcmRTZXQYByABKAsyCy5IYXNoU2V0SW50",
            "IsIDChFDaHJpc3RtYXNUcmVlSW5mbxIUCgxpc0JveENsYWltZWQYASABKAgS",
            "GgoScGVyc29uYWxDYW5kaWVzTnVtGAIgASgBEh0KFXBlcnNvbmFsUmV3YXJk",
            "R2V0TGlzdBgDIAMoBRIgChhpc1NlcnZlclBhc3NBd2FyZENsYWltZWQYBCAB",
            "KAgSGAoQc2VydmVyQ2FuZGllc051bRgFIAEoARIbChNzZXJ2ZXJSZXdhcmRH",
            "ZXRMaXN0GAYgAygFEhUKDWludml0ZWROZXdOdW0YByABKAUSHgoWaW52aXRl",
            "TmV3UmV3YXJkR2V0TGlzdBgIIAMoBRJQChdpbnZpdGVDb2RlUmV3YXJkR2V0",
            "TGlzdBgJIAMoCzIvLkNocmlzdG1hc1RyZWVJbmZvLkludml0ZUNvZGVSZXdh",
            "cmRHZXRMaXN0RW50cnkSGgoSc2VydmVyUHJvZ3Jlc3NUeXBlGAogASgFEh4K",
            "FmlzQWxsTGVmdFJld2FyZENsYWltZWQYCyABKAgaPgocSW52aXRlQ29kZVJl",
            "d2FyZEdldExpc3RFbnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAU6",
            "AjgBQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      // Dependency descriptors are passed so type references inside the bytes resolve, and the
      // three type infos must follow the message order in the bytes because Descriptor getters
      // index into that list.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ChristmasData), global::Dortario.PB.ChristmasData.Parser, new[]{ "CurrentState", "EndTimestamp", "GiftBuyCountMap", "PassInfo", "TotalDrawTimes", "TotalRewardReceivedMap", "ActivityEndRewardMap", "TreeInfo", "CurSeasonId" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ChristmasPassInfo), global::Dortario.PB.ChristmasPassInfo.Parser, new[]{ "IsVip", "CurrentLevel", "CurrentLvExp", "AllExp", "GetNormalRewardSet", "GetVipRewardSet", "GetTaskRewardSet" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ChristmasTreeInfo), global::Dortario.PB.ChristmasTreeInfo.Parser, new[]{ "IsBoxClaimed", "PersonalCandiesNum", "PersonalRewardGetList", "IsServerPassAwardClaimed", "ServerCandiesNum", "ServerRewardGetList", "InvitedNewNum", "InviteNewRewardGetList", "InviteCodeRewardGetList", "ServerProgressType", "IsAllLeftRewardClaimed" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion

  }
  #region Messages
  public sealed class ChristmasPassInfo : pb::IMessage<ChristmasPassInfo>
  {
    /// <summary>
    /// The factory returns a fresh instance whose three sub-messages start as empty HashSetInt
    /// objects, not null.
    /// </summary>
    private static readonly pb::MessageParser<ChristmasPassInfo> _parser = new pb::MessageParser<ChristmasPassInfo>(() => new ChristmasPassInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChristmasPassInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 matches the second GeneratedClrTypeInfo in ChristmasDataReflection, this message's
      // position in the file.
      get { return global::Dortario.PB.ChristmasDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasPassInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasPassInfo(ChristmasPassInfo other) : this() {
      isVip_ = other.isVip_;
      currentLevel_ = other.currentLevel_;
      currentLvExp_ = other.currentLvExp_;
      allExp_ = other.allExp_;
      // Each sub-message is cloned, not shared, so editing the copy's set leaves the source
      // untouched; a null in the source stays null.
      getNormalRewardSet_ = other.getNormalRewardSet_ != null ? other.getNormalRewardSet_.Clone() : null;
      getVipRewardSet_ = other.getVipRewardSet_ != null ? other.getVipRewardSet_.Clone() : null;
      getTaskRewardSet_ = other.getTaskRewardSet_ != null ? other.getTaskRewardSet_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasPassInfo Clone() {
      return new ChristmasPassInfo(this);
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

    /// <summary>Field number for the "currentLvExp" field.</summary>
    public const int CurrentLvExpFieldNumber = 3;
    private int currentLvExp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentLvExp {
      get { return currentLvExp_; }
      set {
        currentLvExp_ = value;
      }
    }

    /// <summary>Field number for the "allExp" field.</summary>
    public const int AllExpFieldNumber = 4;
    private int allExp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AllExp {
      get { return allExp_; }
      set {
        allExp_ = value;
      }
    }

    /// <summary>Field number for the "getNormalRewardSet" field.</summary>
    public const int GetNormalRewardSetFieldNumber = 5;
    /// <summary>
    /// Starts as an empty instance, but the setter accepts null; every method below checks for
    /// null, and a null set is left off the wire.
    /// </summary>
    private global::Dortario.PB.HashSetInt getNormalRewardSet_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt GetNormalRewardSet {
      get { return getNormalRewardSet_; }
      set {
        getNormalRewardSet_ = value;
      }
    }

    /// <summary>Field number for the "getVipRewardSet" field.</summary>
    public const int GetVipRewardSetFieldNumber = 6;
    /// <summary>
    /// Same rules as the normal set, under field 6.
    /// </summary>
    private global::Dortario.PB.HashSetInt getVipRewardSet_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt GetVipRewardSet {
      get { return getVipRewardSet_; }
      set {
        getVipRewardSet_ = value;
      }
    }

    /// <summary>Field number for the "getTaskRewardSet" field.</summary>
    public const int GetTaskRewardSetFieldNumber = 7;
    /// <summary>
    /// Same rules again, under field 7.
    /// </summary>
    private global::Dortario.PB.HashSetInt getTaskRewardSet_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt GetTaskRewardSet {
      get { return getTaskRewardSet_; }
      set {
        getTaskRewardSet_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChristmasPassInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChristmasPassInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IsVip != other.IsVip) return false;
      if (CurrentLevel != other.CurrentLevel) return false;
      if (CurrentLvExp != other.CurrentLvExp) return false;
      if (AllExp != other.AllExp) return false;
      // object.Equals matches two nulls, rejects one null, and otherwise defers to the
      // sub-message's own Equals.
      if (!object.Equals(GetNormalRewardSet, other.GetNormalRewardSet)) return false;
      if (!object.Equals(GetVipRewardSet, other.GetVipRewardSet)) return false;
      if (!object.Equals(GetTaskRewardSet, other.GetTaskRewardSet)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (IsVip != false) hash ^= IsVip.GetHashCode();
      if (CurrentLevel != 0) hash ^= CurrentLevel.GetHashCode();
      if (CurrentLvExp != 0) hash ^= CurrentLvExp.GetHashCode();
      if (AllExp != 0) hash ^= AllExp.GetHashCode();
      // An empty but non-null set still adds its hash, so an empty set and a null set differ here
      // just as they do in Equals.
      if (getNormalRewardSet_ != null) hash ^= GetNormalRewardSet.GetHashCode();
      if (getVipRewardSet_ != null) hash ^= GetVipRewardSet.GetHashCode();
      if (getTaskRewardSet_ != null) hash ^= GetTaskRewardSet.GetHashCode();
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
      // Each tag is the field number shifted left 3 bits plus the wire type: 8 = 1<<3 | 0 for
      // IsVip as a varint, and 16, 24, 32 follow for fields 2 to 4.
      if (IsVip != false) {
        output.WriteRawTag(8);
        output.WriteBool(IsVip);
      }
      if (CurrentLevel != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(CurrentLevel);
      }
      if (CurrentLvExp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CurrentLvExp);
      }
      if (AllExp != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(AllExp);
      }
      // 42 = 5<<3 | 2, length-delimited; an empty non-null set is still written as tag 42 with a
      // zero length, costing 2 bytes.
      if (getNormalRewardSet_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(GetNormalRewardSet);
      }
      if (getVipRewardSet_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(GetVipRewardSet);
      }
      if (getTaskRewardSet_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(GetTaskRewardSet);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsVip != false) {
        // A true bool is one tag byte plus one value byte, so IsVip costs 2 bytes when set and
        // nothing when false.
        size += 1 + 1;
      }
      if (CurrentLevel != 0) {
        // Varints carry 7 bits per byte: level 5 adds 1 + 1 = 2, level 200 adds 1 + 2 = 3, and a
        // negative level adds 1 + 10.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLevel);
      }
      if (CurrentLvExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLvExp);
      }
      if (AllExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AllExp);
      }
      if (getNormalRewardSet_ != null) {
        // ComputeMessageSize counts the length prefix as well as the body; the 1 is tag 42.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetNormalRewardSet);
      }
      if (getVipRewardSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetVipRewardSet);
      }
      if (getTaskRewardSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetTaskRewardSet);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChristmasPassInfo other) {
      if (other == null) {
        return;
      }
      // false and 0 in other count as unset, so a merge can set non-default values but cannot
      // reset any of these fields to their default.
      if (other.IsVip != false) {
        IsVip = other.IsVip;
      }
      if (other.CurrentLevel != 0) {
        CurrentLevel = other.CurrentLevel;
      }
      if (other.CurrentLvExp != 0) {
        CurrentLvExp = other.CurrentLvExp;
      }
      if (other.AllExp != 0) {
        AllExp = other.AllExp;
      }
      if (other.getNormalRewardSet_ != null) {
        // Recreates the set only if this side's was nulled, then merges other's set into it
        // through HashSetInt.MergeFrom rather than taking other's reference.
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
      if (other.getTaskRewardSet_ != null) {
        if (getTaskRewardSet_ == null) {
          GetTaskRewardSet = new global::Dortario.PB.HashSetInt();
        }
        GetTaskRewardSet.MergeFrom(other.GetTaskRewardSet);
      }
      // Adds other's unknown fields to this instance's own.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at end of input; existing contents are not cleared, so this
      // merges onto current values.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unlisted tags, including a known field number with an unexpected wire type, go into
            // _unknownFields instead of being lost.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Scalars overwrite, so a repeated tag leaves the last value read.
            IsVip = input.ReadBool();
            break;
          }
          case 16: {
            CurrentLevel = input.ReadInt32();
            break;
          }
          case 24: {
            CurrentLvExp = input.ReadInt32();
            break;
          }
          case 32: {
            AllExp = input.ReadInt32();
            break;
          }
          case 42: {
            // The set is created only if it was nulled; ReadMessage then merges the
            // length-delimited bytes into it, so a second tag-42 record merges into the first
            // rather than replacing it.
            if (getNormalRewardSet_ == null) {
              GetNormalRewardSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(GetNormalRewardSet);
            break;
          }
          case 50: {
            // Same pattern for field 6 under tag 50 (6<<3 | 2).
            if (getVipRewardSet_ == null) {
              GetVipRewardSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(GetVipRewardSet);
            break;
          }
          case 58: {
            // Same pattern for field 7 under tag 58 (7<<3 | 2).
            if (getTaskRewardSet_ == null) {
              GetTaskRewardSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(GetTaskRewardSet);
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
