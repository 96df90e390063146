/*
 * Holds a dungeon ticket record (a timestamp, four int32 counters, two flags and an int-to-bool
 * map) as a protobuf message and moves it to and from the protobuf wire format. Parser creates a
 * fresh instance and feeds bytes through MergeFrom(CodedInputStream), which sends each tag to its
 * field or keeps it in _unknownFields. WriteTo emits the same fields in field-number order,
 * followed by those kept bytes, and CalculateSize must count exactly what WriteTo writes. Fields
 * at zero or false are skipped when writing, sizing, hashing and merging. Equals, GetHashCode, the
 * copy constructor and both MergeFrom overloads each cover the full field set, so a new field must
 * be added to all of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  #region Messages
  public sealed class DungeonTicketData : pb::IMessage<DungeonTicketData>
  {
    /// <summary>
    /// One shared parser whose factory gives every parse a new, default-valued instance, so parsed
    /// values do not carry over between calls.
    /// </summary>
    private static readonly pb::MessageParser<DungeonTicketData> _parser = new pb::MessageParser<DungeonTicketData>(() => new DungeonTicketData());
    /// <summary>
    /// Holds tags that MergeFrom(CodedInputStream) does not recognise, so WriteTo can emit them
    /// again. It stays null until such a tag arrives, which is why each use checks for null or goes
    /// through UnknownFieldSet's static helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DungeonTicketData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Takes the entry at index 1, the second message type, of DungeonDataReflection's file
      // descriptor, so this index must follow the message order in that descriptor.
      get { return global::Dortario.PB.DungeonDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DungeonTicketData() {
    }

    /// <summary>
    /// Copies another instance. The Timestamp, the map and the unknown fields are cloned, so a
    /// later edit to either object leaves the other alone, while ints and bools are plain value
    /// copies. other must not be null, since its fields are read directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DungeonTicketData(DungeonTicketData other) : this() {
      // A null timestamp stays null instead of becoming an empty one, so the copy matches the
      // source under both WriteTo's presence check and Equals.
      lastModifyTime_ = other.lastModifyTime_ != null ? other.lastModifyTime_.Clone() : null;
      todayWatchAdTimes_ = other.todayWatchAdTimes_;
      todayRecoverTimes_ = other.todayRecoverTimes_;
      dailyTicketNums_ = other.dailyTicketNums_;
      hasOpenedDungeon_ = other.hasOpenedDungeon_;
      levelCount_ = other.levelCount_;
      hasReceivedRewardMap_ = other.hasReceivedRewardMap_.Clone();
      hasOpenedInstruction_ = other.hasOpenedInstruction_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DungeonTicketData Clone() {
      return new DungeonTicketData(this);
    }

    /// <summary>Field number for the "lastModifyTime" field.</summary>
    public const int LastModifyTimeFieldNumber = 1;
    /// <summary>
    /// Starts as an empty Timestamp, not null, so a fresh instance already writes field 1: tag 10
    /// plus a zero length byte, 2 bytes in all. Only setting it to null drops the field from
    /// output.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp lastModifyTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp LastModifyTime {
      get { return lastModifyTime_; }
      // Accepts null, and that is the only way to make LastModifyTime absent from WriteTo,
      // CalculateSize and GetHashCode.
      set {
        lastModifyTime_ = value;
      }
    }

    /// <summary>Field number for the "todayWatchAdTimes" field.</summary>
    public const int TodayWatchAdTimesFieldNumber = 2;
    private int todayWatchAdTimes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayWatchAdTimes {
      get { return todayWatchAdTimes_; }
      set {
        todayWatchAdTimes_ = value;
      }
    }

    /// <summary>Field number for the "todayRecoverTimes" field.</summary>
    public const int TodayRecoverTimesFieldNumber = 3;
    private int todayRecoverTimes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayRecoverTimes {
      get { return todayRecoverTimes_; }
      set {
        todayRecoverTimes_ = value;
      }
    }

    /// <summary>Field number for the "dailyTicketNums" field.</summary>
    public const int DailyTicketNumsFieldNumber = 4;
    private int dailyTicketNums_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DailyTicketNums {
      get { return dailyTicketNums_; }
      set {
        dailyTicketNums_ = value;
      }
    }

    /// <summary>Field number for the "hasOpenedDungeon" field.</summary>
    public const int HasOpenedDungeonFieldNumber = 6;
    private bool hasOpenedDungeon_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasOpenedDungeon {
      get { return hasOpenedDungeon_; }
      set {
        hasOpenedDungeon_ = value;
      }
    }

    /// <summary>Field number for the "levelCount" field.</summary>
    public const int LevelCountFieldNumber = 7;
    private int levelCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LevelCount {
      get { return levelCount_; }
      set {
        levelCount_ = value;
      }
    }

    /// <summary>Field number for the "hasReceivedRewardMap" field.</summary>
    public const int HasReceivedRewardMapFieldNumber = 8;
    /// <summary>
    /// Each map entry is written length-delimited under tag 66 (field 8 &lt;&lt; 3 | wire type 2).
    /// Inside an entry, the key uses tag 8 (field 1, varint) and the value uses tag 16 (field 2,
    /// varint), with false as the value's default.
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_hasReceivedRewardMap_codec
        = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16, false), 66);
    /// <summary>
    /// Readonly with a getter only, so callers change the map in place. The copy constructor clones
    /// it rather than sharing the instance.
    /// </summary>
    private readonly pbc::MapField<int, bool> hasReceivedRewardMap_ = new pbc::MapField<int, bool>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, bool> HasReceivedRewardMap {
      get { return hasReceivedRewardMap_; }
    }

    /// <summary>Field number for the "hasOpenedInstruction" field.</summary>
    public const int HasOpenedInstructionFieldNumber = 9;
    private bool hasOpenedInstruction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasOpenedInstruction {
      get { return hasOpenedInstruction_; }
      set {
        hasOpenedInstruction_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast turns an object of any other type into null, which the typed overload answers
      // with false.
      return Equals(other as DungeonTicketData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DungeonTicketData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null timestamps as equal, but a null timestamp as different from
      // an empty one.
      if (!object.Equals(LastModifyTime, other.LastModifyTime)) return false;
      if (TodayWatchAdTimes != other.TodayWatchAdTimes) return false;
      if (TodayRecoverTimes != other.TodayRecoverTimes) return false;
      if (DailyTicketNums != other.DailyTicketNums) return false;
      if (HasOpenedDungeon != other.HasOpenedDungeon) return false;
      if (LevelCount != other.LevelCount) return false;
      if (!HasReceivedRewardMap.Equals(other.HasReceivedRewardMap)) return false;
      if (HasOpenedInstruction != other.HasOpenedInstruction) return false;
      // Unrecognised data also counts, so two messages with the same known fields but different
      // unknown tags are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Fields at their default value add nothing. For example, with only TodayWatchAdTimes = 5
      // set, the running hash is 1 ^ 5 = 4 before the map's share is XORed in.
      int hash = 1;
      if (lastModifyTime_ != null) hash ^= LastModifyTime.GetHashCode();
      if (TodayWatchAdTimes != 0) hash ^= TodayWatchAdTimes.GetHashCode();
      if (TodayRecoverTimes != 0) hash ^= TodayRecoverTimes.GetHashCode();
      if (DailyTicketNums != 0) hash ^= DailyTicketNums.GetHashCode();
      if (HasOpenedDungeon != false) hash ^= HasOpenedDungeon.GetHashCode();
      if (LevelCount != 0) hash ^= LevelCount.GetHashCode();
      // The map is always mixed in, empty or not, so equal maps give equal contributions.
      hash ^= HasReceivedRewardMap.GetHashCode();
      if (HasOpenedInstruction != false) hash ^= HasOpenedInstruction.GetHashCode();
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
    /// Writes each present field as its raw tag (field number &lt;&lt; 3 | wire type) followed by
    /// the value. For example, TodayRecoverTimes is field 3, a varint, so its tag is 3 &lt;&lt; 3 |
    /// 0 = 24.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (lastModifyTime_ != null) {
        // Tag 10 is field 1 with wire type 2, so WriteMessage puts a length prefix in front of the
        // Timestamp's bytes.
        output.WriteRawTag(10);
        output.WriteMessage(LastModifyTime);
      }
      if (TodayWatchAdTimes != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TodayWatchAdTimes);
      }
      if (TodayRecoverTimes != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TodayRecoverTimes);
      }
      if (DailyTicketNums != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(DailyTicketNums);
      }
      if (HasOpenedDungeon != false) {
        output.WriteRawTag(48);
        output.WriteBool(HasOpenedDungeon);
      }
      if (LevelCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(LevelCount);
      }
      // The map writes nothing when it is empty, and otherwise one tag-66 entry per key.
      hasReceivedRewardMap_.WriteTo(output, _map_hasReceivedRewardMap_codec);
      if (HasOpenedInstruction != false) {
        output.WriteRawTag(72);
        output.WriteBool(HasOpenedInstruction);
      }
      // Unknown fields go last, after all known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Must total exactly the bytes WriteTo produces, because callers size buffers and length
    /// prefixes from it. Every tag here fits in one byte, hence each 1 +. For example,
    /// TodayWatchAdTimes = 300 needs a two-byte varint, giving 1 + 2 = 3, while any negative int32
    /// takes 1 + 10 = 11.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (lastModifyTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LastModifyTime);
      }
      if (TodayWatchAdTimes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayWatchAdTimes);
      }
      if (TodayRecoverTimes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayRecoverTimes);
      }
      if (DailyTicketNums != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DailyTicketNums);
      }
      if (HasOpenedDungeon != false) {
        // A bool is a one-byte varint, so tag plus value is a fixed 2 bytes.
        size += 1 + 1;
      }
      if (LevelCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LevelCount);
      }
      size += hasReceivedRewardMap_.CalculateSize(_map_hasReceivedRewardMap_codec);
      if (HasOpenedInstruction != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges another instance into this one. A nonzero or true value in other overwrites, but a
    /// zero or false one leaves this side as it is, so a merge cannot reset a counter to 0 or a
    /// flag to false. A null other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DungeonTicketData other) {
      if (other == null) {
        return;
      }
      if (other.lastModifyTime_ != null) {
        // Merges into the existing timestamp instead of replacing it, creating one only when this
        // side is null, so other's Timestamp object is not shared.
        if (lastModifyTime_ == null) {
          LastModifyTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        LastModifyTime.MergeFrom(other.LastModifyTime);
      }
      if (other.TodayWatchAdTimes != 0) {
        TodayWatchAdTimes = other.TodayWatchAdTimes;
      }
      if (other.TodayRecoverTimes != 0) {
        TodayRecoverTimes = other.TodayRecoverTimes;
      }
      if (other.DailyTicketNums != 0) {
        DailyTicketNums = other.DailyTicketNums;
      }
      if (other.HasOpenedDungeon != false) {
        HasOpenedDungeon = other.HasOpenedDungeon;
      }
      if (other.LevelCount != 0) {
        LevelCount = other.LevelCount;
      }
      // Adds other's entries, replacing the value under any key already present; keys found only
      // on this side stay.
      hasReceivedRewardMap_.MergeFrom(other.hasReceivedRewardMap_);
      if (other.HasOpenedInstruction != false) {
        HasOpenedInstruction = other.HasOpenedInstruction;
      }
      // Combines both sides' unrecognised data, so neither side's unknown tags are lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input. A scalar seen twice keeps its
    /// last value, while the timestamp and the map build up across repeats. Nothing is cleared
    /// first, so parsing into a used instance merges into it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag goes into _unknownFields, to be written back later. This
            // includes a known field number arriving with a different wire type, since its tag
            // value then differs.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Reuses an existing timestamp, so repeated tag-10 data merges into one object.
            if (lastModifyTime_ == null) {
              LastModifyTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(LastModifyTime);
            break;
          }
          case 16: {
            TodayWatchAdTimes = input.ReadInt32();
            break;
          }
          case 24: {
            TodayRecoverTimes = input.ReadInt32();
            break;
          }
          case 32: {
            DailyTicketNums = input.ReadInt32();
            break;
          }
          case 48: {
            HasOpenedDungeon = input.ReadBool();
            break;
          }
          case 56: {
            LevelCount = input.ReadInt32();
            break;
          }
          case 66: {
            // Each tag-66 occurrence carries one key/value entry, which AddEntriesFrom decodes
            // with the shared codec and adds to the map.
            hasReceivedRewardMap_.AddEntriesFrom(input, _map_hasReceivedRewardMap_codec);
            break;
          }
          case 72: {
            HasOpenedInstruction = input.ReadBool();
            break;
          }
        }
      }
    }
  }

  #endregion
}

#endregion Designer generated code
