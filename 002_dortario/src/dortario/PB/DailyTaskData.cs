/*
 * Saves daily and weekly task progress as a protobuf message made of two int point counters and
 * three lists of ints. Serialization, size, equality and merging follow the same pattern as the
 * other data messages. The lists are written packed, with all of a list's values under one
 * length-delimited tag. Reading accepts each list either packed or as one varint per element, so
 * data written either way loads. Merging appends to the lists rather than replacing them, so
 * entries can repeat.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public sealed class DailyTaskData : global::Dortario.Framework.IBaseData, pb::IMessage<DailyTaskData>
      , pb::IMessage
       {
    private static readonly pb::MessageParser<DailyTaskData> _parser = new pb::MessageParser<DailyTaskData>(() => new DailyTaskData());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DailyTaskData> Parser { get { return _parser; } }


    /// <summary>
    /// Fixed save key, the class name as a string.
    /// </summary>
    public override string GetSaveKey()
    {
      return "DailyTaskData";
    }


    

    /// <summary>
    /// Sets nothing, so the counters start at 0 and the lists start empty.
    /// </summary>
    public override void OnCreate()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.DailyTaskDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyTaskData() {
    }

    /// <summary>
    /// Copies the counters and clones each list, so edits to the copy do not reach other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyTaskData(DailyTaskData other) : this() {
      dailyPointsCount_ = other.dailyPointsCount_;
      weeklyPointsCount_ = other.weeklyPointsCount_;
      dailyCompleteTasks_ = other.dailyCompleteTasks_.Clone();
      getDailyRewards_ = other.getDailyRewards_.Clone();
      getWeeklyRewards_ = other.getWeeklyRewards_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DailyTaskData Clone() {
      return new DailyTaskData(this);
    }

    /// <summary>Field number for the "dailyPointsCount" field.</summary>
    public const int DailyPointsCountFieldNumber = 1;
    /// <summary>
    /// Proto3 int32 field 1, tag 8. A value of 0 is not written and reads back as 0.
    /// </summary>
    private int dailyPointsCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DailyPointsCount {
      get { return dailyPointsCount_; }
      set {
        dailyPointsCount_ = value;
      }
    }

    /// <summary>Field number for the "weeklyPointsCount" field.</summary>
    public const int WeeklyPointsCountFieldNumber = 2;
    /// <summary>
    /// Proto3 int32 field 2, tag 16, with the same zero rule as the daily counter.
    /// </summary>
    private int weeklyPointsCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int WeeklyPointsCount {
      get { return weeklyPointsCount_; }
      set {
        weeklyPointsCount_ = value;
      }
    }

    /// <summary>Field number for the "dailyCompleteTasks" field.</summary>
    public const int DailyCompleteTasksFieldNumber = 3;
    /// <summary>
    /// The codec uses tag 26, field 3 with wire type 2, which makes the list packed: WriteTo emits
    /// tag 26, a byte length, then each int as a varint. Example: [1, 2, 300] becomes 26, 4, 1, 2
    /// and then two bytes for 300, six bytes in all. An empty list writes nothing.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_dailyCompleteTasks_codec
        = pb::FieldCodec.ForInt32(26);
    private readonly pbc::RepeatedField<int> dailyCompleteTasks_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> DailyCompleteTasks {
      get { return dailyCompleteTasks_; }
    }

    /// <summary>Field number for the "getDailyRewards" field.</summary>
    public const int GetDailyRewardsFieldNumber = 4;
    /// <summary>
    /// Packed under tag 34, field 4 with wire type 2, laid out like the completed-task list.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_getDailyRewards_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> getDailyRewards_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> GetDailyRewards {
      get { return getDailyRewards_; }
    }

    /// <summary>Field number for the "getWeeklyRewards" field.</summary>
    public const int GetWeeklyRewardsFieldNumber = 5;
    /// <summary>
    /// Packed under tag 42, field 5 with wire type 2, laid out like the completed-task list.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_getWeeklyRewards_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> getWeeklyRewards_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> GetWeeklyRewards {
      get { return getWeeklyRewards_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DailyTaskData);
    }

    /// <summary>
    /// Lists compare by count and by elements in order, so the same ids in a different order make
    /// the messages unequal. Unknown fields must match as well.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DailyTaskData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (DailyPointsCount != other.DailyPointsCount) return false;
      if (WeeklyPointsCount != other.WeeklyPointsCount) return false;
      if(!dailyCompleteTasks_.Equals(other.dailyCompleteTasks_)) return false;
      if(!getDailyRewards_.Equals(other.getDailyRewards_)) return false;
      if(!getWeeklyRewards_.Equals(other.getWeeklyRewards_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Counters are mixed in only when non-zero, while lists always are, with hashes that depend on
    /// element order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (DailyPointsCount != 0) hash ^= DailyPointsCount.GetHashCode();
      if (WeeklyPointsCount != 0) hash ^= WeeklyPointsCount.GetHashCode();
      hash ^= dailyCompleteTasks_.GetHashCode();
      hash ^= getDailyRewards_.GetHashCode();
      hash ^= getWeeklyRewards_.GetHashCode();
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
    /// Writes the counters only when non-zero, then each non-empty list as one packed block, then
    /// any unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (DailyPointsCount != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(DailyPointsCount);
      }
      if (WeeklyPointsCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(WeeklyPointsCount);
      }
      dailyCompleteTasks_.WriteTo(output, _repeated_dailyCompleteTasks_codec);
      getDailyRewards_.WriteTo(output, _repeated_getDailyRewards_codec);
      getWeeklyRewards_.WriteTo(output, _repeated_getWeeklyRewards_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// A list's size comes from its codec and covers the tag, the length prefix and the packed
    /// varints, matching what WriteTo produces.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (DailyPointsCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DailyPointsCount);
      }
      if (WeeklyPointsCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WeeklyPointsCount);
      }
      size += dailyCompleteTasks_.CalculateSize(_repeated_dailyCompleteTasks_codec);
      size += getDailyRewards_.CalculateSize(_repeated_getDailyRewards_codec);
      size += getWeeklyRewards_.CalculateSize(_repeated_getWeeklyRewards_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Non-zero counters from other replace ours, while lists are appended. Merging the same data
    /// twice therefore doubles each list: [1, 2] merged with [1, 2] gives [1, 2, 1, 2]. A null
    /// other is a no-op.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DailyTaskData other) {
      if (other == null) {
        return;
      }
      if (other.DailyPointsCount != 0) {
        DailyPointsCount = other.DailyPointsCount;
      }
      if (other.WeeklyPointsCount != 0) {
        WeeklyPointsCount = other.WeeklyPointsCount;
      }
      dailyCompleteTasks_.Add(other.dailyCompleteTasks_);
      getDailyRewards_.Add(other.getDailyRewards_);
      getWeeklyRewards_.Add(other.getWeeklyRewards_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads until ReadTag returns 0, and unknown tags are kept in _unknownFields. A repeated
    /// counter tag keeps the last value read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            DailyPointsCount = input.ReadInt32();
            break;
          }
          case 16: {
            WeeklyPointsCount = input.ReadInt32();
            break;
          }
          // 26 is the packed form and 24 (field 3, varint) the one-value-per-tag form.
          // AddEntriesFrom reads either and appends to the list, so several occurrences of the
          // field accumulate.
          case 26:
          case 24: {
            dailyCompleteTasks_.AddEntriesFrom(input, _repeated_dailyCompleteTasks_codec);
            break;
          }
          // 34 is the packed form and 32 (field 4, varint) the single-value form, both appended to
          // the daily reward list.
          case 34:
          case 32: {
            getDailyRewards_.AddEntriesFrom(input, _repeated_getDailyRewards_codec);
            break;
          }
          // 42 is the packed form and 40 (field 5, varint) the single-value form, both appended to
          // the weekly reward list.
          case 42:
          case 40: {
            getWeeklyRewards_.AddEntriesFrom(input, _repeated_getWeeklyRewards_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
