/*
 * Holds the saved Christmas activity state as a protobuf message. It has an int state, an end
 * timestamp, three int-keyed maps, nested pass-info and tree-info messages, a draw counter and a
 * season id. GetSaveKey and OnCreate override hooks of the IBaseData base class. The rest converts
 * the message to and from the protobuf wire format. WriteTo and CalculateSize walk the fields in
 * the same order with the same skip rules, so the computed size matches the bytes written.
 * MergeFrom(CodedInputStream) reads what WriteTo writes, and any tag it does not know is kept in
 * _unknownFields and written back out, so a round trip keeps fields it cannot read.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Google.Protobuf.WellKnownTypes;
namespace Dortario.PB {

  /// <summary>
  /// 圣诞数据
  /// </summary>
  public sealed class ChristmasData : global::Dortario.Framework.IBaseData, pb::IMessage<ChristmasData>
      , pb::IMessage
       {
    /// <summary>
    /// Shared parser. Its factory uses the parameterless constructor, so every parsed message
    /// starts with the non-null EndTimestamp, PassInfo and TreeInfo made by the field initializers
    /// before any bytes are read.
    /// </summary>
    private static readonly pb::MessageParser<ChristmasData> _parser = new pb::MessageParser<ChristmasData>(() => new ChristmasData());
    /// <summary>
    /// Holds wire fields whose tags match no case in MergeFrom(CodedInputStream). It stays null
    /// until such a field is met, and each method here checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ChristmasData> Parser { get { return _parser; } }


    /// <summary>
    /// Fixed string returned as the save key for this data type; CoachData and DailyTaskData
    /// likewise return their own class name.
    /// </summary>
    public override string GetSaveKey()
    {
      return "ChristmasData";
    }


    

    /// <summary>
    /// Starts a new record at pass level 1. It writes through PassInfo, which the field initializer
    /// makes non-null; if PassInfo has been set to null before this runs, the assignment throws.
    /// </summary>
    public override void OnCreate()
    {
      PassInfo.CurrentLevel = 1;
    }

    /// <summary>
    /// Index 0 selects the first message type described in ChristmasDataReflection's file
    /// descriptor; the static and the interface Descriptor properties return the same object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.ChristmasDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasData() {
    }

    /// <summary>
    /// Copy constructor behind Clone. Ints are copied, while nested messages and maps are cloned so
    /// the copy shares no mutable collections or messages with other. A null message field stays
    /// null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasData(ChristmasData other) : this() {
      currentState_ = other.currentState_;
      endTimestamp_ = other.endTimestamp_ != null ? other.endTimestamp_.Clone() : null;
      giftBuyCountMap_ = other.giftBuyCountMap_.Clone();
      passInfo_ = other.passInfo_ != null ? other.passInfo_.Clone() : null;
      totalDrawTimes_ = other.totalDrawTimes_;
      totalRewardReceivedMap_ = other.totalRewardReceivedMap_.Clone();
      activityEndRewardMap_ = other.activityEndRewardMap_.Clone();
      treeInfo_ = other.treeInfo_ != null ? other.treeInfo_.Clone() : null;
      curSeasonId_ = other.curSeasonId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ChristmasData Clone() {
      return new ChristmasData(this);
    }

    /// <summary>Field number for the "currentState" field.</summary>
    public const int CurrentStateFieldNumber = 1;
    /// <summary>
    /// Proto3 int32 field 1. Zero is the default and is never written, so after a round trip 0 and
    /// unset cannot be told apart.
    /// </summary>
    private int currentState_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentState {
      get { return currentState_; }
      set {
        currentState_ = value;
      }
    }

    /// <summary>Field number for the "endTimestamp" field.</summary>
    public const int EndTimestampFieldNumber = 2;
    /// <summary>
    /// Starts as an empty Timestamp rather than null, so a fresh message writes this field as a tag
    /// plus a zero length. Assigning null through the setter drops the field from WriteTo,
    /// CalculateSize and GetHashCode.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp endTimestamp_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndTimestamp {
      get { return endTimestamp_; }
      set {
        endTimestamp_ = value;
      }
    }

    /// <summary>Field number for the "giftBuyCountMap" field.</summary>
    public const int GiftBuyCountMapFieldNumber = 3;
    /// <summary>
    /// The key uses tag 8 (field 1, varint) and the value tag 16 (field 2, varint). Each pair is
    /// written as its own length-delimited entry under tag 26, which is field 3 times 8 plus wire
    /// type 2.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_giftBuyCountMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 26);
    private readonly pbc::MapField<int, int> giftBuyCountMap_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> GiftBuyCountMap {
      get { return giftBuyCountMap_; }
    }

    /// <summary>Field number for the "passInfo" field.</summary>
    public const int PassInfoFieldNumber = 4;
    /// <summary>
    /// Created up front, which OnCreate relies on when it sets CurrentLevel.
    /// </summary>
    private global::Dortario.PB.ChristmasPassInfo passInfo_ = new global::Dortario.PB.ChristmasPassInfo();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.ChristmasPassInfo PassInfo {
      get { return passInfo_; }
      set {
        passInfo_ = value;
      }
    }

    /// <summary>Field number for the "totalDrawTimes" field.</summary>
    public const int TotalDrawTimesFieldNumber = 5;
    private int totalDrawTimes_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TotalDrawTimes {
      get { return totalDrawTimes_; }
      set {
        totalDrawTimes_ = value;
      }
    }

    /// <summary>Field number for the "totalRewardReceivedMap" field.</summary>
    public const int TotalRewardReceivedMapFieldNumber = 6;
    /// <summary>
    /// Same entry layout as the gift map, but the value is a bool and entries go under tag 50
    /// (field 6, wire type 2).
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_totalRewardReceivedMap_codec
        = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16), 50);
    private readonly pbc::MapField<int, bool> totalRewardReceivedMap_ = new pbc::MapField<int, bool>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, bool> TotalRewardReceivedMap {
      get { return totalRewardReceivedMap_; }
    }

    /// <summary>Field number for the "activityEndRewardMap" field.</summary>
    public const int ActivityEndRewardMapFieldNumber = 7;
    /// <summary>
    /// Same int-to-int entry layout as the gift map, with entries under tag 58 (field 7, wire type
    /// 2).
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_activityEndRewardMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 58);
    private readonly pbc::MapField<int, int> activityEndRewardMap_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> ActivityEndRewardMap {
      get { return activityEndRewardMap_; }
    }

    /// <summary>Field number for the "treeInfo" field.</summary>
    public const int TreeInfoFieldNumber = 8;
    /// <summary>
    /// Like EndTimestamp and PassInfo, this starts as an instance rather than null, so it is
    /// written unless the setter has assigned null.
    /// </summary>
    private global::Dortario.PB.ChristmasTreeInfo treeInfo_ = new global::Dortario.PB.ChristmasTreeInfo();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.ChristmasTreeInfo TreeInfo {
      get { return treeInfo_; }
      set {
        treeInfo_ = value;
      }
    }

    /// <summary>Field number for the "curSeasonId" field.</summary>
    public const int CurSeasonIdFieldNumber = 9;
    private int curSeasonId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurSeasonId {
      get { return curSeasonId_; }
      set {
        curSeasonId_ = value;
      }
    }

    /// <summary>
    /// An argument that is not a ChristmasData becomes null through the as cast and so compares
    /// unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ChristmasData);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference. Nested messages go through
    /// object.Equals, so a null field equals only another null, and maps compare by contents.
    /// Unknown fields count too, so two messages read from bytes with different unrecognized fields
    /// are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ChristmasData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CurrentState != other.CurrentState) return false;
      if (!object.Equals(EndTimestamp, other.EndTimestamp)) return false;
      if (!GiftBuyCountMap.Equals(other.GiftBuyCountMap)) return false;
      if (!object.Equals(PassInfo, other.PassInfo)) return false;
      if (TotalDrawTimes != other.TotalDrawTimes) return false;
      if (!TotalRewardReceivedMap.Equals(other.TotalRewardReceivedMap)) return false;
      if (!ActivityEndRewardMap.Equals(other.ActivityEndRewardMap)) return false;
      if (!object.Equals(TreeInfo, other.TreeInfo)) return false;
      if (CurSeasonId != other.CurSeasonId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs each field's hash into a seed of 1, skipping zero ints and null messages just as
    /// WriteTo skips them. Maps are always mixed in, even when empty. Messages that Equals calls
    /// equal therefore get the same hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (CurrentState != 0) hash ^= CurrentState.GetHashCode();
      if (endTimestamp_ != null) hash ^= EndTimestamp.GetHashCode();
      hash ^= GiftBuyCountMap.GetHashCode();
      if (passInfo_ != null) hash ^= PassInfo.GetHashCode();
      if (TotalDrawTimes != 0) hash ^= TotalDrawTimes.GetHashCode();
      hash ^= TotalRewardReceivedMap.GetHashCode();
      hash ^= ActivityEndRewardMap.GetHashCode();
      if (treeInfo_ != null) hash ^= TreeInfo.GetHashCode();
      if (CurSeasonId != 0) hash ^= CurSeasonId.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text through JsonFormatter.ToDiagnosticString, for logs and
      // debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits fields in field-number order, each tag byte being field number times 8 plus wire type:
    /// 8, 40 and 72 are varint fields 1, 5 and 9, while 18, 34 and 66 are length-delimited fields
    /// 2, 4 and 8. Zero ints and null messages are left out, and a map writes nothing when empty.
    /// Example: CurrentState 3 alone writes the two bytes 8, 3.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (CurrentState != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CurrentState);
      }
      if (endTimestamp_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(EndTimestamp);
      }
      // Writes one tag-26 entry per pair, so the maps' pairs land between fields 2 and 4 as their
      // field numbers require.
      giftBuyCountMap_.WriteTo(output, _map_giftBuyCountMap_codec);
      if (passInfo_ != null) {
        output.WriteRawTag(34);
        output.WriteMessage(PassInfo);
      }
      if (TotalDrawTimes != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TotalDrawTimes);
      }
      totalRewardReceivedMap_.WriteTo(output, _map_totalRewardReceivedMap_codec);
      activityEndRewardMap_.WriteTo(output, _map_activityEndRewardMap_codec);
      if (treeInfo_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(TreeInfo);
      }
      if (CurSeasonId != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(CurSeasonId);
      }
      // Unknown fields go last, after every known field, so bytes read earlier are passed through
      // unchanged.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Mirrors WriteTo. Every tag here fits in one byte, hence the 1 added for each present field.
    /// Example: CurrentState 3 adds 1 + 1 = 2, and CurSeasonId 200 adds 1 + 2 = 3 since 200 needs
    /// two varint bytes. A negative int32 costs 1 + 10, because it is sign-extended to ten bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (CurrentState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentState);
      }
      if (endTimestamp_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndTimestamp);
      }
      size += giftBuyCountMap_.CalculateSize(_map_giftBuyCountMap_codec);
      if (passInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PassInfo);
      }
      if (TotalDrawTimes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalDrawTimes);
      }
      size += totalRewardReceivedMap_.CalculateSize(_map_totalRewardReceivedMap_codec);
      size += activityEndRewardMap_.CalculateSize(_map_activityEndRewardMap_codec);
      if (treeInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TreeInfo);
      }
      if (CurSeasonId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurSeasonId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this. Non-zero ints replace ours, so merging can never reset a value to
    /// 0. Nested messages merge recursively, and one is created first if ours is null. Map entries
    /// from other are added and replace ours on equal keys. A null other is a no-op.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ChristmasData other) {
      if (other == null) {
        return;
      }
      if (other.CurrentState != 0) {
        CurrentState = other.CurrentState;
      }
      if (other.endTimestamp_ != null) {
        if (endTimestamp_ == null) {
          EndTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndTimestamp.MergeFrom(other.EndTimestamp);
      }
      giftBuyCountMap_.MergeFrom(other.giftBuyCountMap_);
      if (other.passInfo_ != null) {
        if (passInfo_ == null) {
          PassInfo = new global::Dortario.PB.ChristmasPassInfo();
        }
        PassInfo.MergeFrom(other.PassInfo);
      }
      if (other.TotalDrawTimes != 0) {
        TotalDrawTimes = other.TotalDrawTimes;
      }
      totalRewardReceivedMap_.MergeFrom(other.totalRewardReceivedMap_);
      activityEndRewardMap_.MergeFrom(other.activityEndRewardMap_);
      if (other.treeInfo_ != null) {
        if (treeInfo_ == null) {
          TreeInfo = new global::Dortario.PB.ChristmasTreeInfo();
        }
        TreeInfo.MergeFrom(other.TreeInfo);
      }
      if (other.CurSeasonId != 0) {
        CurSeasonId = other.CurSeasonId;
      }
      // Combines both sets of unknown fields so neither message's unrecognized data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of the input, dispatching on the tag values
    /// WriteTo emits. Ints overwrite, so a repeated tag keeps the last value. A repeated message
    /// tag merges into the existing object, and each map tag adds one entry.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Keeps the unrecognized field's raw bytes so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            CurrentState = input.ReadInt32();
            break;
          }
          case 18: {
            // The field is non-null unless the setter assigned null; in that case a new Timestamp
            // is made to read into.
            if (endTimestamp_ == null) {
              EndTimestamp = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EndTimestamp);
            break;
          }
          case 26: {
            // Each tag-26 record holds one key/value pair; a later pair with the same key replaces
            // the earlier one.
            giftBuyCountMap_.AddEntriesFrom(input, _map_giftBuyCountMap_codec);
            break;
          }
          case 34: {
            // Same null guard as EndTimestamp, so a nested message can always be read into.
            if (passInfo_ == null) {
              PassInfo = new global::Dortario.PB.ChristmasPassInfo();
            }
            input.ReadMessage(PassInfo);
            break;
          }
          case 40: {
            TotalDrawTimes = input.ReadInt32();
            break;
          }
          case 50: {
            totalRewardReceivedMap_.AddEntriesFrom(input, _map_totalRewardReceivedMap_codec);
            break;
          }
          case 58: {
            activityEndRewardMap_.AddEntriesFrom(input, _map_activityEndRewardMap_codec);
            break;
          }
          case 66: {
            // Same null guard for TreeInfo before the nested bytes are merged in.
            if (treeInfo_ == null) {
              TreeInfo = new global::Dortario.PB.ChristmasTreeInfo();
            }
            input.ReadMessage(TreeInfo);
            break;
          }
          case 72: {
            CurSeasonId = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
