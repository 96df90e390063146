/*
 * Holds a seasonal record of counters, a flag, two int-to-int maps and four nested set messages,
 * and converts it to and from the protobuf binary format. The whole record is stored under one
 * fixed save key. WriteTo and CalculateSize walk the fields in ascending field number and use the
 * same skip rules, so the size they report matches the bytes written. MergeFrom(CodedInputStream)
 * reads tags one by one into the same fields, and any tag it does not recognise is kept in
 * _unknownFields so it is written back out. The copy constructor, Clone,
 * MergeFrom(MothersDayData), Equals and GetHashCode all cover the same eleven fields plus the
 * unknown set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>
  ///数据主体
  /// </summary>
  public sealed class MothersDayData : Dortario.Framework.IBaseData, pb::IMessage<MothersDayData> {
    /// <summary>
    /// Returns the same constant for every instance rather than a key derived from any field value.
    /// </summary>
    public override string GetSaveKey()
    {
      return "MothersDayData";
    }

    public override void OnCreate()
    {

    }

    /// <summary>
    /// A single shared parser whose factory makes an empty instance, which parsing then fills
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<MothersDayData> _parser = new pb::MessageParser<MothersDayData>(() => new MothersDayData());
    /// <summary>
    /// Stays null until a tag with no case below is read; it is then written back by WriteTo, so
    /// such data survives a read-then-write round trip.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MothersDayData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::Reflection.MessageDescriptor Descriptor {
      // Index 0 selects the first message type declared in the reflection class's file descriptor.
      get { return global::Dortario.PB.MothersDayDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pb::Reflection.MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MothersDayData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MothersDayData(MothersDayData other) : this() {
      currentSeasonId_ = other.currentSeasonId_;
      totalRewardMap_ = other.totalRewardMap_.Clone();
      isVip_ = other.isVip_;
      allExp_ = other.allExp_;
      currentLevel_ = other.currentLevel_;
      claimedCommonRewardIdList_ = other.claimedCommonRewardIdList_ != null ? other.claimedCommonRewardIdList_.Clone() : null;
      claimedVipRewardIdSet_ = other.claimedVipRewardIdSet_ != null ? other.claimedVipRewardIdSet_.Clone() : null;
      claimedTaskIdSet_ = other.claimedTaskIdSet_ != null ? other.claimedTaskIdSet_.Clone() : null;
      drawCount_ = other.drawCount_;
      claimedDrawRewardIdSet_ = other.claimedDrawRewardIdSet_ != null ? other.claimedDrawRewardIdSet_.Clone() : null;
      packBuyCountMap_ = other.packBuyCountMap_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MothersDayData Clone() {
      return new MothersDayData(this);
    }

    /// <summary>Field number for the "current_season_id" field.</summary>
    public const int CurrentSeasonIdFieldNumber = 1;
    private int currentSeasonId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentSeasonId {
      get { return currentSeasonId_; }
      set {
        currentSeasonId_ = value;
      }
    }

    /// <summary>Field number for the "total_reward_map" field.</summary>
    public const int TotalRewardMapFieldNumber = 2;
    /// <summary>
    /// Inside each map entry, the key uses tag 8 and the value uses tag 16 (fields 1 and 2,
    /// varint). The outer tag 18 is field 2 times eight plus wire type 2, which marks a
    /// length-delimited entry.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_totalRewardMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
    /// <summary>
    /// Readonly with no setter, so the map can be edited but never replaced or set to null, unlike
    /// the set fields below.
    /// </summary>
    private readonly pbc::MapField<int, int> totalRewardMap_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> TotalRewardMap {
      get { return totalRewardMap_; }
    }

    /// <summary>Field number for the "is_vip" field.</summary>
    public const int IsVipFieldNumber = 3;
    private bool isVip_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsVip {
      get { return isVip_; }
      set {
        isVip_ = value;
      }
    }

    /// <summary>Field number for the "all_exp" field.</summary>
    public const int AllExpFieldNumber = 4;
    private int allExp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AllExp {
      get { return allExp_; }
      set {
        allExp_ = value;
      }
    }

    /// <summary>Field number for the "current_level" field.</summary>
    public const int CurrentLevelFieldNumber = 5;
    private int currentLevel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentLevel {
      get { return currentLevel_; }
      set {
        currentLevel_ = value;
      }
    }

    /// <summary>Field number for the "claimed_common_reward_id_list" field.</summary>
    public const int ClaimedCommonRewardIdListFieldNumber = 6;
    /// <summary>
    /// Starts as an empty instance, but the setter accepts null. A null set counts as absent:
    /// WriteTo, CalculateSize and GetHashCode skip it, and the readers recreate it before use. The
    /// same holds for the other three sets.
    /// </summary>
    private global::Dortario.PB.HashSetInt claimedCommonRewardIdList_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedCommonRewardIdList {
      get { return claimedCommonRewardIdList_; }
      set {
        claimedCommonRewardIdList_ = value;
      }
    }

    /// <summary>Field number for the "claimed_vip_reward_id_set" field.</summary>
    public const int ClaimedVipRewardIdSetFieldNumber = 7;
    private global::Dortario.PB.HashSetInt claimedVipRewardIdSet_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedVipRewardIdSet {
      get { return claimedVipRewardIdSet_; }
      set {
        claimedVipRewardIdSet_ = value;
      }
    }

    /// <summary>Field number for the "claimed_task_id_set" field.</summary>
    public const int ClaimedTaskIdSetFieldNumber = 8;
    private global::Dortario.PB.HashSetInt claimedTaskIdSet_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedTaskIdSet {
      get { return claimedTaskIdSet_; }
      set {
        claimedTaskIdSet_ = value;
      }
    }

    /// <summary>Field number for the "draw_count" field.</summary>
    public const int DrawCountFieldNumber = 9;
    private int drawCount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DrawCount {
      get { return drawCount_; }
      set {
        drawCount_ = value;
      }
    }

    /// <summary>Field number for the "claimed_draw_reward_id_set" field.</summary>
    public const int ClaimedDrawRewardIdSetFieldNumber = 10;
    private global::Dortario.PB.HashSetInt claimedDrawRewardIdSet_ = new global::Dortario.PB.HashSetInt();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedDrawRewardIdSet {
      get { return claimedDrawRewardIdSet_; }
      set {
        claimedDrawRewardIdSet_ = value;
      }
    }

    /// <summary>Field number for the "pack_buy_count_map" field.</summary>
    public const int PackBuyCountMapFieldNumber = 11;
    /// <summary>
    /// The outer tag 90 is field 11 times eight plus 2, the length-delimited wire type; the entry
    /// tags match those of the other map.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_packBuyCountMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 90);
    private readonly pbc::MapField<int, int> packBuyCountMap_ = new pbc::MapField<int, int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> PackBuyCountMap {
      get { return packBuyCountMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MothersDayData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MothersDayData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Maps are compared by content. The sets go through object.Equals, which treats two nulls as
      // equal and a null against a non-null as different before it calls the set's own Equals.
      if (CurrentSeasonId != other.CurrentSeasonId) return false;
      if (!TotalRewardMap.Equals(other.TotalRewardMap)) return false;
      if (IsVip != other.IsVip) return false;
      if (AllExp != other.AllExp) return false;
      if (CurrentLevel != other.CurrentLevel) return false;
      if (!object.Equals(ClaimedCommonRewardIdList, other.ClaimedCommonRewardIdList)) return false;
      if (!object.Equals(ClaimedVipRewardIdSet, other.ClaimedVipRewardIdSet)) return false;
      if (!object.Equals(ClaimedTaskIdSet, other.ClaimedTaskIdSet)) return false;
      if (DrawCount != other.DrawCount) return false;
      if (!object.Equals(ClaimedDrawRewardIdSet, other.ClaimedDrawRewardIdSet)) return false;
      if (!PackBuyCountMap.Equals(other.PackBuyCountMap)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Default scalars are left out, and values are combined by XOR, so equal values in two
      // fields cancel. For example, AllExp 5 and CurrentLevel 5 give 1 ^ 5 ^ 5 = 1, the same hash
      // as when both are zero.
      int hash = 1;
      if (CurrentSeasonId != 0) hash ^= CurrentSeasonId.GetHashCode();
      hash ^= TotalRewardMap.GetHashCode();
      if (IsVip != false) hash ^= IsVip.GetHashCode();
      if (AllExp != 0) hash ^= AllExp.GetHashCode();
      if (CurrentLevel != 0) hash ^= CurrentLevel.GetHashCode();
      if (claimedCommonRewardIdList_ != null) hash ^= ClaimedCommonRewardIdList.GetHashCode();
      if (claimedVipRewardIdSet_ != null) hash ^= ClaimedVipRewardIdSet.GetHashCode();
      if (claimedTaskIdSet_ != null) hash ^= ClaimedTaskIdSet.GetHashCode();
      if (DrawCount != 0) hash ^= DrawCount.GetHashCode();
      if (claimedDrawRewardIdSet_ != null) hash ^= ClaimedDrawRewardIdSet.GetHashCode();
      hash ^= PackBuyCountMap.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for diagnostics.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Follows proto3 presence rules: a zero or false scalar writes nothing, so a default value
      // costs no bytes. Each tag goes out as one raw byte, field number times eight plus wire
      // type, before its value.
      if (CurrentSeasonId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CurrentSeasonId);
      }
      // Writes one length-delimited entry per key; an empty map writes nothing.
      totalRewardMap_.WriteTo(output, _map_totalRewardMap_codec);
      if (IsVip != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsVip);
      }
      if (AllExp != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(AllExp);
      }
      if (CurrentLevel != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CurrentLevel);
      }
      if (claimedCommonRewardIdList_ != null) {
        // Tag 50 is field 6 with wire type 2; WriteMessage puts the set's byte length before its
        // content.
        output.WriteRawTag(50);
        output.WriteMessage(ClaimedCommonRewardIdList);
      }
      if (claimedVipRewardIdSet_ != null) {
        output.WriteRawTag(58);
        output.WriteMessage(ClaimedVipRewardIdSet);
      }
      if (claimedTaskIdSet_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(ClaimedTaskIdSet);
      }
      if (DrawCount != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(DrawCount);
      }
      if (claimedDrawRewardIdSet_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(ClaimedDrawRewardIdSet);
      }
      packBuyCountMap_.WriteTo(output, _map_packBuyCountMap_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo field for field, because callers rely on this count to size the
      // output. Every tag here is below 128, so each tag adds one byte.
      int size = 0;
      if (CurrentSeasonId != 0) {
        // For example, a CurrentSeasonId of 300 needs two varint bytes, so the field adds 3. A
        // negative int32 is encoded in ten bytes and adds 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentSeasonId);
      }
      size += totalRewardMap_.CalculateSize(_map_totalRewardMap_codec);
      if (IsVip != false) {
        // One tag byte plus one byte for the true value.
        size += 1 + 1;
      }
      if (AllExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AllExp);
      }
      if (CurrentLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrentLevel);
      }
      if (claimedCommonRewardIdList_ != null) {
        // ComputeMessageSize includes the length prefix, so an empty set still adds 1 + 1 = 2
        // bytes. Whether a set is sent depends on it being non-null, not on it being non-empty.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClaimedCommonRewardIdList);
      }
      if (claimedVipRewardIdSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClaimedVipRewardIdSet);
      }
      if (claimedTaskIdSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClaimedTaskIdSet);
      }
      if (DrawCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DrawCount);
      }
      if (claimedDrawRewardIdSet_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClaimedDrawRewardIdSet);
      }
      size += packBuyCountMap_.CalculateSize(_map_packBuyCountMap_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MothersDayData other) {
      if (other == null) {
        return;
      }
      if (other.CurrentSeasonId != 0) {
        CurrentSeasonId = other.CurrentSeasonId;
      }
      // Adds the source's entries; a key present in both maps takes the source's value.
      totalRewardMap_.MergeFrom(other.totalRewardMap_);
      if (other.IsVip != false) {
        IsVip = other.IsVip;
      }
      if (other.AllExp != 0) {
        AllExp = other.AllExp;
      }
      if (other.CurrentLevel != 0) {
        CurrentLevel = other.CurrentLevel;
      }
      if (other.claimedCommonRewardIdList_ != null) {
        // Creates the local set first if it is missing, then merges the source's contents into it,
        // so the two instances never share one set object.
        if (claimedCommonRewardIdList_ == null) {
          ClaimedCommonRewardIdList = new global::Dortario.PB.HashSetInt();
        }
        ClaimedCommonRewardIdList.MergeFrom(other.ClaimedCommonRewardIdList);
      }
      if (other.claimedVipRewardIdSet_ != null) {
        if (claimedVipRewardIdSet_ == null) {
          ClaimedVipRewardIdSet = new global::Dortario.PB.HashSetInt();
        }
        ClaimedVipRewardIdSet.MergeFrom(other.ClaimedVipRewardIdSet);
      }
      if (other.claimedTaskIdSet_ != null) {
        if (claimedTaskIdSet_ == null) {
          ClaimedTaskIdSet = new global::Dortario.PB.HashSetInt();
        }
        ClaimedTaskIdSet.MergeFrom(other.ClaimedTaskIdSet);
      }
      if (other.DrawCount != 0) {
        DrawCount = other.DrawCount;
      }
      if (other.claimedDrawRewardIdSet_ != null) {
        if (claimedDrawRewardIdSet_ == null) {
          ClaimedDrawRewardIdSet = new global::Dortario.PB.HashSetInt();
        }
        ClaimedDrawRewardIdSet.MergeFrom(other.ClaimedDrawRewardIdSet);
      }
      packBuyCountMap_.MergeFrom(other.packBuyCountMap_);
      // Combines the unknown fields of both instances.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0, which marks the end of the input. The cases below must
      // match the tags that WriteTo emits.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag without a case lands here and is stored in _unknownFields. This includes a
            // known field number sent with a different wire type, because that changes the tag
            // value.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // If the same scalar field appears more than once, the last value read wins.
            CurrentSeasonId = input.ReadInt32();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 carries one entry; a key that repeats overwrites the
            // earlier value.
            totalRewardMap_.AddEntriesFrom(input, _map_totalRewardMap_codec);
            break;
          }
          case 24: {
            IsVip = input.ReadBool();
            break;
          }
          case 32: {
            AllExp = input.ReadInt32();
            break;
          }
          case 40: {
            CurrentLevel = input.ReadInt32();
            break;
          }
          case 50: {
            // Creates the set when it is null. ReadMessage then merges into the existing instance,
            // so a set field that appears twice in the input adds to one object instead of
            // replacing it.
            if (claimedCommonRewardIdList_ == null) {
              ClaimedCommonRewardIdList = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(ClaimedCommonRewardIdList);
            break;
          }
          case 58: {
            if (claimedVipRewardIdSet_ == null) {
              ClaimedVipRewardIdSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(ClaimedVipRewardIdSet);
            break;
          }
          case 66: {
            if (claimedTaskIdSet_ == null) {
              ClaimedTaskIdSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(ClaimedTaskIdSet);
            break;
          }
          case 72: {
            DrawCount = input.ReadInt32();
            break;
          }
          case 82: {
            if (claimedDrawRewardIdSet_ == null) {
              ClaimedDrawRewardIdSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(ClaimedDrawRewardIdSet);
            break;
          }
          case 90: {
            // The maps are readonly and always exist, so unlike the sets they need no null check
            // before entries are added.
            packBuyCountMap_.AddEntriesFrom(input, _map_packBuyCountMap_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
