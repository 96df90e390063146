/*
 * Defines two protobuf save-data messages, ReturnRewardData and SavingPotData, each with
 * Dortario.Framework.IBaseData as its base and implementing pb::IMessage so it can be cloned,
 * compared, serialized and parsed. Each class keeps its values in private fields behind
 * properties. WriteTo and CalculateSize walk those fields in field-number order and skip scalar
 * values still at their default. MergeFrom(CodedInputStream) reads tags back into the same fields
 * and keeps any tag it does not recognize in _unknownFields, so that data is written out again
 * later. GetSaveKey gives each class a fixed string key, and the static Parser builds empty
 * instances that parsing then fills.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>
  /// 回归活动
  /// </summary>
  public sealed class ReturnRewardData : Dortario.Framework.IBaseData, pb::IMessage<ReturnRewardData> {
    /// <summary>
    /// Holds fields read by MergeFrom(CodedInputStream) whose tags this class does not handle; it
    /// stays null until one is seen, and WriteTo, CalculateSize, Equals and GetHashCode all take it
    /// into account.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "CurrentState" field.</summary>
    public const int CurrentStateFieldNumber = 1;
    private int currentState_;

    /// <summary>Field number for the "EndTimestamp" field.</summary>
    public const int EndTimestampFieldNumber = 2;
    /// <summary>
    /// Starts as an empty Timestamp, not null, so a new instance serializes this field even before
    /// any time is set: tag 18 followed by length 0, two bytes. Only assigning null through the
    /// property makes WriteTo and CalculateSize skip it.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp endTimestamp_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    /// <summary>Field number for the "CurrentTaskDay" field.</summary>
    public const int CurrentTaskDayFieldNumber = 3;
    private int currentTaskDay_;

    /// <summary>Field number for the "TaskPointsCount" field.</summary>
    public const int TaskPointsCountFieldNumber = 4;
    private int taskPointsCount_;

    /// <summary>Field number for the "LastLoginTimestamp" field.</summary>
    public const int LastLoginTimestampFieldNumber = 5;
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastLoginTimestamp_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    /// <summary>Field number for the "CompleteTaskIds" field.</summary>
    public const int CompleteTaskIdsFieldNumber = 6;
    /// <summary>
    /// HashSetInt is handled as a nested message: written with WriteMessage under tag 50 and read
    /// with ReadMessage. Because it starts non-null, it is present on the wire by default, like the
    /// timestamps.
    /// </summary>
    private HashSetInt completeTaskIds_ = new HashSetInt();

    /// <summary>Field number for the "GetTaskPointRewardIds" field.</summary>
    public const int GetTaskPointRewardIdsFieldNumber = 7;
    private HashSetInt getTaskPointRewardIds_ = new HashSetInt();

    /// <summary>Field number for the "GiftBuyCountMap" field.</summary>
    public const int GiftBuyCountMapFieldNumber = 8;
    /// <summary>
    /// Map fields are readonly and have no setter, so callers change their contents in place; the
    /// copy constructor is the one place that replaces the instance, which a readonly field allows
    /// inside a constructor.
    /// </summary>
    private readonly pbc::MapField<int, int> giftBuyCountMap_ = new pbc::MapField<int, int>();

    /// <summary>Field number for the "SignInDaysCount" field.</summary>
    public const int SignInDaysCountFieldNumber = 9;
    private int signInDaysCount_;

    /// <summary>Field number for the "ReceivedMap" field.</summary>
    public const int ReceivedMapFieldNumber = 10;
    private readonly pbc::MapField<int, bool> receivedMap_ = new pbc::MapField<int, bool>();

    /// <summary>
    /// Returns the same constant string for every instance of this type.
    /// </summary>
    public override string GetSaveKey()
    {
      return "ReturnRewardData";
    }
    /// <summary>
    /// Empty override: creating an instance does no setup beyond the field initializers.
    /// </summary>
    public override void OnCreate()
    {
    }

    /// <summary>
    /// Shared parser whose factory makes an empty ReturnRewardData that parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReturnRewardData> Parser { get { return _parser; } }

    /// <summary>
    /// Takes the first message type from the descriptor held by ReturnRewardDataReflection; the
    /// explicit IMessage.Descriptor below just forwards to it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.ReturnRewardDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReturnRewardData() {
    }

    /// <summary>
    /// Runs this() first so the field initializers have run, then overwrites every field from
    /// other. A null message field in other stays null here rather than being replaced by a fresh
    /// instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReturnRewardData(ReturnRewardData other) : this() {
      currentState_ = other.currentState_;
      // Timestamp.Clone gives an independent copy, so later changes to the copy's seconds or nanos
      // do not reach other.
      EndTimestamp = other.endTimestamp_ != null ? other.EndTimestamp.Clone() : null;
      currentTaskDay_ = other.currentTaskDay_;
      taskPointsCount_ = other.taskPointsCount_;
      LastLoginTimestamp = other.lastLoginTimestamp_ != null ? other.LastLoginTimestamp.Clone() : null;
      // The HashSetInt fields are copied through their own Clone, and a null in other is carried
      // over as null.
      CompleteTaskIds = other.completeTaskIds_ != null ? other.CompleteTaskIds.Clone() : null;
      GetTaskPointRewardIds = other.getTaskPointRewardIds_ != null ? other.GetTaskPointRewardIds.Clone() : null;
      giftBuyCountMap_ = other.giftBuyCountMap_.Clone();
      signInDaysCount_ = other.signInDaysCount_;
      receivedMap_ = other.receivedMap_.Clone();
      // Unknown fields are copied too, so a copy writes out the same unrecognized data as the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReturnRewardData Clone() {
      // Just calls the copy constructor, so it copies exactly what that constructor copies.
      return new ReturnRewardData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentState {
      get { return currentState_; }
      set {
        currentState_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndTimestamp {
      get { return endTimestamp_; }
      set {
        endTimestamp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentTaskDay {
      get { return currentTaskDay_; }
      set {
        currentTaskDay_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskPointsCount {
      get { return taskPointsCount_; }
      set {
        taskPointsCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp LastLoginTimestamp {
      get { return lastLoginTimestamp_; }
      set {
        lastLoginTimestamp_ = value;
      }
    }

    /// <summary>
    /// 当前完成的任务ID集合
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt CompleteTaskIds {
      get { return completeTaskIds_; }
      set {
        completeTaskIds_ = value;
      }
    }

    /// <summary>
    /// 已领取的任务积分ID集合
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt GetTaskPointRewardIds {
      get { return getTaskPointRewardIds_; }
      set {
        getTaskPointRewardIds_ = value;
      }
    }

    /// <summary>
    /// Key: 商品ID, Value: 已购买次数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> GiftBuyCountMap {
      get { return giftBuyCountMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SignInDaysCount {
      get { return signInDaysCount_; }
      set {
        signInDaysCount_ = value;
      }
    }

    /// <summary>
    /// Key: 档位ID, Value: 是否已领取
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, bool> ReceivedMap {
      get { return receivedMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns null or any object of another type into null, which the typed overload
      // answers with false.
      return Equals(other as ReturnRewardData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReturnRewardData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order and the first difference returns false;
      // object.Equals treats two null message fields as equal, but a null field and an empty
      // instance as different.
      if (CurrentState != other.CurrentState) return false;
      if (!object.Equals(EndTimestamp, other.EndTimestamp)) return false;
      if (CurrentTaskDay != other.CurrentTaskDay) return false;
      if (TaskPointsCount != other.TaskPointsCount) return false;
      if (!object.Equals(LastLoginTimestamp, other.LastLoginTimestamp)) return false;
      if (!object.Equals(CompleteTaskIds, other.CompleteTaskIds)) return false;
      if (!object.Equals(GetTaskPointRewardIds, other.GetTaskPointRewardIds)) return false;
      // MapField.Equals compares entries by key and value, not by reference.
      if (!GiftBuyCountMap.Equals(other.GiftBuyCountMap)) return false;
      if (SignInDaysCount != other.SignInDaysCount) return false;
      if (!ReceivedMap.Equals(other.ReceivedMap)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field's hash; scalar fields at 0 add nothing, the same values
      // WriteTo leaves out. Because int.GetHashCode is the value itself, equal scalars cancel:
      // CurrentState 5 and CurrentTaskDay 5 give 1 ^ 5 ^ 5 = 1.
      int hash = 1;
      if (CurrentState != 0) hash ^= CurrentState.GetHashCode();
      if (endTimestamp_ != null) hash ^= EndTimestamp.GetHashCode();
      if (CurrentTaskDay != 0) hash ^= CurrentTaskDay.GetHashCode();
      if (TaskPointsCount != 0) hash ^= TaskPointsCount.GetHashCode();
      if (lastLoginTimestamp_ != null) hash ^= LastLoginTimestamp.GetHashCode();
      if (completeTaskIds_ != null) hash ^= CompleteTaskIds.GetHashCode();
      if (getTaskPointRewardIds_ != null) hash ^= GetTaskPointRewardIds.GetHashCode();
      // Maps are always mixed in, even when empty.
      hash ^= GiftBuyCountMap.GetHashCode();
      if (SignInDaysCount != 0) hash ^= SignInDaysCount.GetHashCode();
      hash ^= ReceivedMap.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text of the current field values through JsonFormatter.ToDiagnosticString.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag is (field number << 3) | wire type, so 8 is field 1 as a varint; any field number
      // below 16 fits in one tag byte, which is why CalculateSize adds 1 per field.
      if (CurrentState != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CurrentState);
      }
      if (endTimestamp_ != null) {
        // 18 = (2 << 3) | 2, where wire type 2 means length-delimited, used for nested messages
        // such as Timestamp and HashSetInt; 42, 50 and 58 are fields 5, 6 and 7 built the same
        // way.
        output.WriteRawTag(18);
        output.WriteMessage(EndTimestamp);
      }
      if (CurrentTaskDay != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(CurrentTaskDay);
      }
      if (TaskPointsCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TaskPointsCount);
      }
      if (lastLoginTimestamp_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(LastLoginTimestamp);
      }
      if (completeTaskIds_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(CompleteTaskIds);
      }
      if (getTaskPointRewardIds_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(GetTaskPointRewardIds);
      }
      // Each map entry is written as its own length-delimited record under tag 66, with key tag 8
      // and value tag 16 inside, as set by the codec; an empty map writes nothing.
      giftBuyCountMap_.WriteTo(output, _map_giftBuyCountMap_codec);
      if (SignInDaysCount != 0) {
        // 72 = 9 << 3. Field 9 comes after the map, so the output stays in field-number order.
        output.WriteRawTag(72);
        output.WriteInt32(SignInDaysCount);
      }
      receivedMap_.WriteTo(output, _map_receivedMap_codec);
      // Unknown fields are written last, after all known ones.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must add up to exactly what WriteTo writes: one tag byte plus the encoded value for each
      // field present. Example: CurrentState 150 is a two-byte varint, so it adds 1 + 2 = 3; a
      // negative int32 value takes ten bytes.
      int size = 0;
      if (CurrentState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentState);
      }
      if (endTimestamp_ != null) {
        // ComputeMessageSize includes the length prefix, so an empty Timestamp adds 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndTimestamp);
      }
      if (CurrentTaskDay != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentTaskDay);
      }
      if (TaskPointsCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskPointsCount);
      }
      if (lastLoginTimestamp_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastLoginTimestamp);
      }
      if (completeTaskIds_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CompleteTaskIds);
      }
      if (getTaskPointRewardIds_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GetTaskPointRewardIds);
      }
      // The codec counts each entry's outer tag, its length and its key and value bytes.
      size += giftBuyCountMap_.CalculateSize(_map_giftBuyCountMap_codec);
      if (SignInDaysCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SignInDaysCount);
      }
      size += receivedMap_.CalculateSize(_map_receivedMap_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReturnRewardData other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Scalars are copied only when non-zero in other, so a merge can never set a value back to
      // 0: merging CurrentState 0 into CurrentState 3 leaves 3.
      if (other.CurrentState != 0) {
        CurrentState = other.CurrentState;
      }
      // Message fields merge into the existing instance instead of replacing it, creating one
      // first if this side is null; a Timestamp takes each non-zero part from other.
      if (other.endTimestamp_ != null) {
        if (endTimestamp_ == null) {
          EndTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndTimestamp.MergeFrom(other.EndTimestamp);
      }
      if (other.CurrentTaskDay != 0) {
        CurrentTaskDay = other.CurrentTaskDay;
      }
      if (other.TaskPointsCount != 0) {
        TaskPointsCount = other.TaskPointsCount;
      }
      if (other.lastLoginTimestamp_ != null) {
        if (lastLoginTimestamp_ == null) {
          LastLoginTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastLoginTimestamp.MergeFrom(other.LastLoginTimestamp);
      }
      if (other.completeTaskIds_ != null) {
        if (completeTaskIds_ == null) {
          CompleteTaskIds = new global::Dortario.PB.HashSetInt();
        }
        CompleteTaskIds.MergeFrom(other.CompleteTaskIds);
      }
      if (other.getTaskPointRewardIds_ != null) {
        if (getTaskPointRewardIds_ == null) {
          GetTaskPointRewardIds = new global::Dortario.PB.HashSetInt();
        }
        GetTaskPointRewardIds.MergeFrom(other.GetTaskPointRewardIds);
      }
      // Copies each entry from other, replacing the value for any key already present here.
      giftBuyCountMap_.MergeFrom(other.giftBuyCountMap_);
      if (other.SignInDaysCount != 0) {
        SignInDaysCount = other.SignInDaysCount;
      }
      receivedMap_.MergeFrom(other.receivedMap_);
      // Unknown fields from both sides are combined.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Any tag not listed below
      // goes to the default branch and is kept in _unknownFields, including a known field number
      // with an unexpected wire type.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // If a scalar tag appears more than once, each read overwrites the previous value, so
          // the last one wins.
          case 8: {
            CurrentState = input.ReadInt32();
            break;
          }
          // A repeated Timestamp record is merged into the same instance, not swapped for a new
          // one.
          case 18: {
            if (endTimestamp_ == null) {
              EndTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EndTimestamp);
            break;
          }
          case 24: {
            CurrentTaskDay = input.ReadInt32();
            break;
          }
          case 32: {
            TaskPointsCount = input.ReadInt32();
            break;
          }
          case 42: {
            if (lastLoginTimestamp_ == null) {
              LastLoginTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastLoginTimestamp);
            break;
          }
          case 50: {
            if (completeTaskIds_ == null) {
              CompleteTaskIds = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(CompleteTaskIds);
            break;
          }
          case 58: {
            if (getTaskPointRewardIds_ == null) {
              GetTaskPointRewardIds = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(GetTaskPointRewardIds);
            break;
          }
          // Each tag 66 record holds one entry; AddEntriesFrom adds it, and a later entry with the
          // same key replaces the earlier one.
          case 66: {
            giftBuyCountMap_.AddEntriesFrom(input, _map_giftBuyCountMap_codec);
            break;
          }
          case 72: {
            SignInDaysCount = input.ReadInt32();
            break;
          }
          case 82: {
            receivedMap_.AddEntriesFrom(input, _map_receivedMap_codec);
            break;
          }
        }
      }
    }

    private static readonly pb::MessageParser<ReturnRewardData> _parser = new pb::MessageParser<ReturnRewardData>(() => new ReturnRewardData());
    /// <summary>
    /// Arguments are the key codec (tag 8), the value codec (tag 16) and the outer entry tag 66 =
    /// (8 &lt;&lt; 3) | 2; WriteTo, CalculateSize and MergeFrom share this codec, so they agree on
    /// the layout.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_giftBuyCountMap_codec = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 66);
    /// <summary>
    /// Same layout for ReceivedMap, with bool values and outer tag 82 = (10 &lt;&lt; 3) | 2.
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_receivedMap_codec = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16), 82);
  }

  /// <summary>
  /// 存钱罐活动数据
  /// </summary>
  public sealed class SavingPotData : Dortario.Framework.IBaseData, pb::IMessage<SavingPotData> {
    /// <summary>
    /// Plays the same role as in ReturnRewardData: unrecognized fields from parsing are kept so a
    /// later write includes them.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "OpenTime" field.</summary>
    public const int OpenTimeFieldNumber = 1;
    /// <summary>
    /// OpenTime is 64-bit, so its read, write and size calls use the Int64 variants; the other
    /// fields use int32 or bool.
    /// </summary>
    private long openTime_;

    /// <summary>Field number for the "AccumulateDiamondCount" field.</summary>
    public const int AccumulateDiamondCountFieldNumber = 2;
    private int accumulateDiamondCount_;

    /// <summary>Field number for the "ThisRoundIsPurchase" field.</summary>
    public const int ThisRoundIsPurchaseFieldNumber = 3;
    private bool thisRoundIsPurchase_;

    /// <summary>Field number for the "ActAccumulateCount" field.</summary>
    public const int ActAccumulateCountFieldNumber = 4;
    private int actAccumulateCount_;

    /// <summary>Field number for the "ActCurLevel" field.</summary>
    public const int ActCurLevelFieldNumber = 5;
    private int actCurLevel_;

    /// <summary>
    /// Returns the same constant string for every instance of this type.
    /// </summary>
    public override string GetSaveKey()
    {
      return "SavingPotData";
    }
    /// <summary>
    /// Empty override: a new instance starts with every field at 0 or false.
    /// </summary>
    public override void OnCreate()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SavingPotData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Also takes MessageTypes[0], here from SavingPotDataReflection.
      get { return global::Dortario.PB.SavingPotDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SavingPotData() {
    }

    /// <summary>
    /// Every known field is a value type, so plain assignment makes an independent copy; only the
    /// unknown-field set needs Clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SavingPotData(SavingPotData other) : this() {
      openTime_ = other.openTime_;
      accumulateDiamondCount_ = other.accumulateDiamondCount_;
      thisRoundIsPurchase_ = other.thisRoundIsPurchase_;
      actAccumulateCount_ = other.actAccumulateCount_;
      actCurLevel_ = other.actCurLevel_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SavingPotData Clone() {
      return new SavingPotData(this);
    }

    /// <summary>
    /// 活动开始时间 (秒)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long OpenTime {
      get { return openTime_; }
      set {
        openTime_ = value;
      }
    }

    /// <summary>
    /// 累计获得钻石（所有周期累加）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AccumulateDiamondCount {
      get { return accumulateDiamondCount_; }
      set {
        accumulateDiamondCount_ = value;
      }
    }

    /// <summary>
    /// 本轮是否 IAP
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ThisRoundIsPurchase {
      get { return thisRoundIsPurchase_; }
      set {
        thisRoundIsPurchase_ = value;
      }
    }

    /// <summary>
    /// 活动期间累计钻石 (用于判断自动领取逻辑)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ActAccumulateCount {
      get { return actAccumulateCount_; }
      set {
        actAccumulateCount_ = value;
      }
    }

    /// <summary>
    /// 当前购买档位下标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ActCurLevel {
      get { return actCurLevel_; }
      set {
        actCurLevel_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SavingPotData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SavingPotData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares each scalar in turn, then the unknown fields.
      if (OpenTime != other.OpenTime) return false;
      if (AccumulateDiamondCount != other.AccumulateDiamondCount) return false;
      if (ThisRoundIsPurchase != other.ThisRoundIsPurchase) return false;
      if (ActAccumulateCount != other.ActAccumulateCount) return false;
      if (ActCurLevel != other.ActCurLevel) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Values at 0 or false add nothing to the hash, the same values WriteTo leaves out.
      if (OpenTime != 0L) hash ^= OpenTime.GetHashCode();
      if (AccumulateDiamondCount != 0) hash ^= AccumulateDiamondCount.GetHashCode();
      if (ThisRoundIsPurchase != false) hash ^= ThisRoundIsPurchase.GetHashCode();
      if (ActAccumulateCount != 0) hash ^= ActAccumulateCount.GetHashCode();
      if (ActCurLevel != 0) hash ^= ActCurLevel.GetHashCode();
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
      // A field is written only when it differs from its default, so an all-default instance with
      // no unknown fields serializes to zero bytes. Tags 8, 16, 24, 32 and 40 are fields 1 to 5,
      // all as varints.
      if (OpenTime != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(OpenTime);
      }
      if (AccumulateDiamondCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(AccumulateDiamondCount);
      }
      if (ThisRoundIsPurchase != false) {
        output.WriteRawTag(24);
        // true is written as the varint 1.
        output.WriteBool(ThisRoundIsPurchase);
      }
      if (ActAccumulateCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(ActAccumulateCount);
      }
      if (ActCurLevel != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(ActCurLevel);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (OpenTime != 0L) {
        // Example: an OpenTime of 300 is a two-byte varint, so it adds 1 + 2 = 3.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(OpenTime);
      }
      if (AccumulateDiamondCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AccumulateDiamondCount);
      }
      if (ThisRoundIsPurchase != false) {
        // A bool always encodes as one byte, so this adds the tag byte plus one without calling a
        // size helper.
        size += 1 + 1;
      }
      if (ActAccumulateCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ActAccumulateCount);
      }
      if (ActCurLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ActCurLevel);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SavingPotData other) {
      // A null source is ignored.
      if (other == null) {
        return;
      }
      // As in ReturnRewardData, only non-default values overwrite, so a merge cannot turn
      // ThisRoundIsPurchase from true back to false or reset a count to 0.
      if (other.OpenTime != 0L) {
        OpenTime = other.OpenTime;
      }
      if (other.AccumulateDiamondCount != 0) {
        AccumulateDiamondCount = other.AccumulateDiamondCount;
      }
      if (other.ThisRoundIsPurchase != false) {
        ThisRoundIsPurchase = other.ThisRoundIsPurchase;
      }
      if (other.ActAccumulateCount != 0) {
        ActAccumulateCount = other.ActAccumulateCount;
      }
      if (other.ActCurLevel != 0) {
        ActCurLevel = other.ActCurLevel;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Stops when ReadTag returns 0 and keeps unknown tags in _unknownFields; if a tag appears
      // again, the later value overwrites the earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            OpenTime = input.ReadInt64();
            break;
          }
          case 16: {
            AccumulateDiamondCount = input.ReadInt32();
            break;
          }
          case 24: {
            ThisRoundIsPurchase = input.ReadBool();
            break;
          }
          case 32: {
            ActAccumulateCount = input.ReadInt32();
            break;
          }
          case 40: {
            ActCurLevel = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory makes an empty SavingPotData that parsing then fills.
    /// </summary>
    private static readonly pb::MessageParser<SavingPotData> _parser = new pb::MessageParser<SavingPotData>(() => new SavingPotData());
  }

}

#endregion Designer generated code
