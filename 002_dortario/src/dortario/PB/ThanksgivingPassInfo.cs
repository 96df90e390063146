/*
 * Holds one player's event pass state as a protobuf message: a VIP flag, a level, two experience
 * counters and three HashSetInt submessages recording what has been claimed. Data comes in through
 * Parser or MergeFrom(CodedInputStream), which dispatches on wire tags. Data goes out through
 * WriteTo, and CalculateSize must count the same bytes field for field. Scalars follow proto3
 * rules: false or zero is never written and never merged, so a zero cannot be told apart from an
 * unset field. The three sets start as empty instances. Descriptor reads entry 1 of
 * ThanksgivingDataReflection's message types.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>
  /// 感恩节多邀活动战令信息
  /// </summary>
  public sealed class ThanksgivingPassInfo : pb::IMessage<ThanksgivingPassInfo>
  {
    /// <summary>
    /// Each parse creates the message through the parameterless constructor before filling it, so
    /// all three sets start non-null.
    /// </summary>
    private static readonly pb::MessageParser<ThanksgivingPassInfo> _parser = new pb::MessageParser<ThanksgivingPassInfo>(() => new ThanksgivingPassInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ThanksgivingPassInfo> Parser { get { return _parser; } }

    /// <summary>
    /// 感恩节多邀活动战令信息
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 must match this message's position among the message types of that file
      // descriptor; otherwise reflection and JSON formatting would describe the wrong message.
      get { return global::Dortario.PB.ThanksgivingDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Holds fields whose tags this code does not recognize, so they survive a parse-and-serialize
    /// round trip. It stays null until such a field is read or merged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ThanksgivingPassInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ThanksgivingPassInfo(ThanksgivingPassInfo other) : this() {
      // Scalars are copied by value. Each set is copied through its own Clone, and a set that was
      // set to null stays null in the copy.
      isVip_ = other.isVip_;
      currentLevel_ = other.currentLevel_;
      currentLvExp_ = other.currentLvExp_;
      allExp_ = other.allExp_;
      getNormalRewardSet_ = other.getNormalRewardSet_ != null ? other.getNormalRewardSet_.Clone() : null;
      getVipRewardSet_ = other.getVipRewardSet_ != null ? other.getVipRewardSet_.Clone() : null;
      getTaskRewardSet_ = other.getTaskRewardSet_ != null ? other.getTaskRewardSet_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ThanksgivingPassInfo Clone() {
      return new ThanksgivingPassInfo(this);
    }

    /// <summary>Field number for the "IsVip" field.</summary>
    public const int IsVipFieldNumber = 1;
    /// <summary>
    /// The proto3 default false is never written, so a message with IsVip false carries no field 1
    /// at all.
    /// </summary>
    private bool isVip_;
    /// <summary>
    /// 是否是高级礼包
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsVip {
      get { return isVip_; }
      set {
        isVip_ = value;
      }
    }

    /// <summary>Field number for the "CurrentLevel" field.</summary>
    public const int CurrentLevelFieldNumber = 2;
    private int currentLevel_;
    /// <summary>
    /// 当前等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentLevel {
      get { return currentLevel_; }
      set {
        currentLevel_ = value;
      }
    }

    /// <summary>Field number for the "CurrentLvExp" field.</summary>
    public const int CurrentLvExpFieldNumber = 3;
    private int currentLvExp_;
    /// <summary>
    /// 当前等级经验
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentLvExp {
      get { return currentLvExp_; }
      set {
        currentLvExp_ = value;
      }
    }

    /// <summary>Field number for the "AllExp" field.</summary>
    public const int AllExpFieldNumber = 4;
    private int allExp_;
    /// <summary>
    /// 总经验值
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AllExp {
      get { return allExp_; }
      set {
        allExp_ = value;
      }
    }

    /// <summary>Field number for the "GetNormalRewardSet" field.</summary>
    public const int GetNormalRewardSetFieldNumber = 5;
    /// <summary>
    /// Because this starts as an empty instance, WriteTo emits tag 42 and a length-prefixed body
    /// even for an untouched set. The only way to skip it is to assign null through the setter.
    /// </summary>
    private global::Dortario.PB.HashSetInt getNormalRewardSet_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 已领取普通奖励等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt GetNormalRewardSet {
      get { return getNormalRewardSet_; }
      set {
        // Null is accepted here. WriteTo and CalculateSize then skip the field, and both MergeFrom
        // overloads recreate an empty set before using it.
        getNormalRewardSet_ = value;
      }
    }

    /// <summary>Field number for the "GetVipRewardSet" field.</summary>
    public const int GetVipRewardSetFieldNumber = 6;
    private global::Dortario.PB.HashSetInt getVipRewardSet_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 已领取高级礼包等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt GetVipRewardSet {
      get { return getVipRewardSet_; }
      set {
        getVipRewardSet_ = value;
      }
    }

    /// <summary>Field number for the "GetTaskRewardSet" field.</summary>
    public const int GetTaskRewardSetFieldNumber = 7;
    private global::Dortario.PB.HashSetInt getTaskRewardSet_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 已领取任务ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt GetTaskRewardSet {
      get { return getTaskRewardSet_; }
      set {
        getTaskRewardSet_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ThanksgivingPassInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ThanksgivingPassInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Scalars are compared directly. Each set goes through object.Equals, which is true for two
      // nulls and otherwise defers to HashSetInt's Equals. Unknown fields take part as well, so
      // two messages that differ only in unrecognized data are unequal.
      if (IsVip != other.IsVip) return false;
      if (CurrentLevel != other.CurrentLevel) return false;
      if (CurrentLvExp != other.CurrentLvExp) return false;
      if (AllExp != other.AllExp) return false;
      if (!object.Equals(GetNormalRewardSet, other.GetNormalRewardSet)) return false;
      if (!object.Equals(GetVipRewardSet, other.GetVipRewardSet)) return false;
      if (!object.Equals(GetTaskRewardSet, other.GetTaskRewardSet)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Defaults and null sets add nothing. Every other field is XORed into a seed of 1, so a
      // message with all defaults and no unknown fields hashes to 1.
      int hash = 1;
      if (IsVip != false) hash ^= IsVip.GetHashCode();
      if (CurrentLevel != 0) hash ^= CurrentLevel.GetHashCode();
      if (CurrentLvExp != 0) hash ^= CurrentLvExp.GetHashCode();
      if (AllExp != 0) hash ^= AllExp.GetHashCode();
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
      // Fields are written in field-number order. Each raw tag is the field number shifted left
      // three bits, ORed with the wire type. For example, IsVip is 1<<3|0 = 8 as a varint, and
      // GetNormalRewardSet is 5<<3|2 = 42 as a length-delimited field.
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
      // Each set is written as a tag, a length prefix and the set's own encoding. A null set
      // writes nothing.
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
      // Unknown fields always go after the known ones, whatever their original position in the
      // input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsVip != false) {
        // One tag byte, plus one byte for the varint 1 that encodes true.
        size += 1 + 1;
      }
      if (CurrentLevel != 0) {
        // ComputeInt32Size returns the varint length, e.g. 1 byte for a level of 100 and 2 bytes
        // for 300. A negative value is sign-extended and takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLevel);
      }
      if (CurrentLvExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLvExp);
      }
      if (AllExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AllExp);
      }
      if (getNormalRewardSet_ != null) {
        // Each set adds one tag byte plus ComputeMessageSize, which covers the length prefix and
        // the set's body exactly as WriteMessage writes them.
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
    public void MergeFrom(ThanksgivingPassInfo other) {
      // A null source is ignored. Non-default scalars overwrite the current values and defaults
      // leave them alone, so merging can never reset a level to 0 or IsVip to false.
      if (other == null) {
        return;
      }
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
        // A set that was set to null is rebuilt empty first. The source set is then merged into it
        // through HashSetInt.MergeFrom rather than replacing it.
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
      // Unknown fields from both messages are combined. The result stays null only if both sides
      // were null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // The loop reads until ReadTag returns 0 at the end of the input. A repeated scalar tag
      // overwrites the earlier value, so the last occurrence wins. A repeated set tag merges into
      // the existing set, so occurrences accumulate.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unmatched tag lands here, including a known field number sent with an unexpected
            // wire type, e.g. 13 for field 1.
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
            CurrentLvExp = input.ReadInt32();
            break;
          }
          case 32: {
            AllExp = input.ReadInt32();
            break;
          }
          case 42: {
            // Rebuilds a set that was set to null so ReadMessage has an instance to fill.
            if (getNormalRewardSet_ == null) {
              GetNormalRewardSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(GetNormalRewardSet);
            break;
          }
          case 50: {
            if (getVipRewardSet_ == null) {
              GetVipRewardSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(GetVipRewardSet);
            break;
          }
          case 58: {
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

}

#endregion Designer generated code
