/*
 * Holds one player's pass state as a protocol buffer message and converts it to and from the
 * binary wire format. The state is a VIP flag, three integer counters and three HashSetInt reward
 * sets. WriteTo and CalculateSize walk the fields in field-number order and skip any scalar at its
 * default and any null set, so the two must stay in step for a length prefix to match the bytes
 * written. MergeFrom(CodedInputStream) reads tags until end of input and routes each one to its
 * field. It keeps unrecognised tags in _unknownFields so WriteTo can write them back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  #region Messages
  public sealed class HallowmasPassInfo : pb::IMessage<HallowmasPassInfo>
    {
    /// <summary>
    /// Tags read from input that match no case in the parsing switch. They are re-emitted by
    /// WriteTo and counted by Equals and GetHashCode, and the field stays null until such a tag
    /// arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    #region Constructors
    public HallowmasPassInfo() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Scalars are copied by value, and each non-null reward set is
    /// replaced by its Clone() result instead of being shared by reference. A null set stays null.
    /// </summary>
    public HallowmasPassInfo(HallowmasPassInfo other) : this() {
      isVip_ = other.isVip_;
      currentLevel_ = other.currentLevel_;
      currentLvExp_ = other.currentLvExp_;
      allExp_ = other.allExp_;
      GetNormalRewardSet = other.getNormalRewardSet_ != null ? other.GetNormalRewardSet.Clone() : null;
      getVipRewardSet_ = other.getVipRewardSet_ != null ? other.GetVipRewardSet.Clone() : null;
      getTaskRewardSet_ = other.getTaskRewardSet_ != null ? other.GetTaskRewardSet.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    public HallowmasPassInfo Clone() {
      return new HallowmasPassInfo(this);
    }
    #endregion

    #region Properties
    /// <summary>Field number for the "isVip" field.</summary>
    public const int IsVipFieldNumber = 1;
    private bool isVip_;
    public bool IsVip {
      get { return isVip_; }
      set {
        isVip_ = value;
      }
    }

    /// <summary>Field number for the "currentLevel" field.</summary>
    public const int CurrentLevelFieldNumber = 2;
    private int currentLevel_;
    public int CurrentLevel {
      get { return currentLevel_; }
      set {
        currentLevel_ = value;
      }
    }

    /// <summary>Field number for the "currentLvExp" field.</summary>
    public const int CurrentLvExpFieldNumber = 3;
    private int currentLvExp_;
    public int CurrentLvExp {
      get { return currentLvExp_; }
      set {
        currentLvExp_ = value;
      }
    }

    /// <summary>Field number for the "allExp" field.</summary>
    public const int AllExpFieldNumber = 4;
    private int allExp_;
    public int AllExp {
      get { return allExp_; }
      set {
        allExp_ = value;
      }
    }

    /// <summary>Field number for the "getNormalRewardSet" field.</summary>
    public const int GetNormalRewardSetFieldNumber = 5;
    /// <summary>
    /// Starts as an empty set, not null, so a fresh message writes this field instead of skipping
    /// it, and parsing can merge straight into it. The setter accepts null, and WriteTo,
    /// CalculateSize and GetHashCode then leave the field out.
    /// </summary>
    private HashSetInt getNormalRewardSet_ = new HashSetInt();
    public HashSetInt GetNormalRewardSet {
      get { return getNormalRewardSet_; }
      set {
        getNormalRewardSet_ = value;
      }
    }

    /// <summary>Field number for the "getVipRewardSet" field.</summary>
    public const int GetVipRewardSetFieldNumber = 6;
    private HashSetInt getVipRewardSet_ = new HashSetInt();
    public HashSetInt GetVipRewardSet {
      get { return getVipRewardSet_; }
      set {
        getVipRewardSet_ = value;
      }
    }

    /// <summary>Field number for the "getTaskRewardSet" field.</summary>
    public const int GetTaskRewardSetFieldNumber = 7;
    private HashSetInt getTaskRewardSet_ = new HashSetInt();
    public HashSetInt GetTaskRewardSet {
      get { return getTaskRewardSet_; }
      set {
        getTaskRewardSet_ = value;
      }
    }
    #endregion

    #region Static fields
    /// <summary>
    /// One shared parser whose factory hands each parse a new empty instance.
    /// </summary>
    private static readonly pb::MessageParser<HallowmasPassInfo> _parser = new pb::MessageParser<HallowmasPassInfo>(() => new HallowmasPassInfo());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<HallowmasPassInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes entry 1 of HallowmasDataReflection's file descriptor, so this type has to stay at
      // that index there.
      get { return global::Dortario.PB.HallowmasDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }


    #endregion

    #region Equality
    /// <summary>
    /// Checks the four scalars first, then the three sets through object.Equals, which treats two
    /// null sets as equal, and finally the unknown fields. A null argument is never equal, and the
    /// same instance always is.
    /// </summary>
    public bool Equals(HallowmasPassInfo other) {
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
      if (!object.Equals(GetNormalRewardSet, other.GetNormalRewardSet)) return false;
      if (!object.Equals(GetVipRewardSet, other.GetVipRewardSet)) return false;
      if (!object.Equals(GetTaskRewardSet, other.GetTaskRewardSet)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    public override bool Equals(object other) {
      return Equals(other as HallowmasPassInfo);
    }

    /// <summary>
    /// Starts from 1 and XORs in the hash of each field that is neither default nor null. For
    /// example, with only CurrentLevel = 5 and all three sets null the result is 1 ^ 5 = 4, since
    /// Int32.GetHashCode returns the value itself.
    /// </summary>
    public override int GetHashCode() {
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

    /// <summary>
    /// Each field is written as a tag followed by its value, where the tag is the field number
    /// shifted left three bits plus the wire type. Field 3 as a varint gives 3 &lt;&lt; 3 | 0 = 24,
    /// and field 5 as a length-delimited message gives 5 &lt;&lt; 3 | 2 = 42. False and zero are
    /// left out, and a reader sees them as defaults.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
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

    /// <summary>
    /// Must add up exactly what WriteTo emits. Every tag here fits in one byte, which is the
    /// leading 1, and a bool takes one more byte. An Int32 is a varint: CurrentLevel = 5 adds 1 + 1
    /// = 2, 300 adds 1 + 2 = 3, and any negative value takes ten bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsVip != false) {
        size += 1 + 1;
      }
      if (CurrentLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLevel);
      }
      if (CurrentLvExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLvExp);
      }
      if (AllExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AllExp);
      }
      if (getNormalRewardSet_ != null) {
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

    /// <summary>
    /// A scalar is copied only when the other side's value is non-default. So this.CurrentLevel = 3
    /// stays 3 if other's is 0 but becomes 7 if other's is 7, and a false IsVip in other never
    /// clears a true one. Each non-null set in other is merged into this side's set, which is
    /// created first if null, and a null other changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(HallowmasPassInfo other) {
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
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Loops until ReadTag returns 0 at end of input. A repeated scalar tag overwrites the earlier
    /// value, so the last one wins. A repeated set tag merges into the set already held, and a new
    /// set is made only if that field was null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Any tag not listed, including a known field number arriving with another wire type, is
          // stored instead of dropped.
          default:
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
    #endregion

  }

  #endregion

}

#endregion Designer generated code
