/*
 * Two message classes, SlotMachineData and SprintActData, are stored through the framework's base
 * data class under fixed save keys and are encoded with Google.Protobuf. SlotMachineData holds
 * discount ids and the current discount, an unlock list, a first-extract flag, rank-related NPC
 * maps, counters, three timestamps and a rank status. SprintActData holds one map from int keys to
 * SprintActInfo messages. In each class, the static Parser builds an empty instance and fills it
 * through MergeFrom(CodedInputStream), while output goes through CalculateSize and WriteTo. These
 * two must match field for field. Tags the class does not handle are kept in _unknownFields, so
 * they survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>
  /// 转盘数据
  /// </summary>
  public sealed class SlotMachineData : Dortario.Framework.IBaseData, pb::IMessage<SlotMachineData>
  {
    #region 数据操作
    /// <summary>
    /// 获取存储的key（可选） 如果不重写，则使用 文件名（无后缀名）+ 包名 进行存储
    /// </summary>
    /// <returns></returns>
    public override string GetSaveKey()
    {
      // The key is a fixed literal, so it does not change if the class or its namespace is
      // renamed.
      return "SlotMachineData";
    }
    /// <summary>
    /// 创建时调用（可选）
    /// </summary>
    public override void OnCreate() { }
    #endregion
    /// <summary>
    /// Shared by all callers. Its factory returns a fresh empty instance, which parsing then fills
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<SlotMachineData> _parser = new pb::MessageParser<SlotMachineData>(() => new SlotMachineData());
    /// <summary>
    /// Stays null until a tag outside the handled cases is read. After that it is written, sized,
    /// compared, hashed, merged and copied along with the known fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SlotMachineData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type listed in the reflection class's file descriptor, so it
      // relies on SlotMachineData being declared first there.
      get { return global::Dortario.PB.SlotMachineDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "is_discount_ids" field.</summary>
    public const int IsDiscountIdsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), so the ids are written packed as one
    /// length-delimited block of varints. Reading also accepts the unpacked tag 8.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_isDiscountIds_codec
        = pb::FieldCodec.ForInt32(10);
    private readonly pbc::RepeatedField<int> isDiscountIds_ = new pbc::RepeatedField<int>();

    /// <summary>Field number for the "discount_end_time" field.</summary>
    public const int DiscountEndTimeFieldNumber = 2;
    /// <summary>
    /// Starts as an empty Timestamp rather than null. A fresh instance therefore writes this field
    /// as 2 bytes (tag 18 and a zero length) unless the property is set to null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp discountEndTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    /// <summary>Field number for the "cur_discount_id" field.</summary>
    public const int CurDiscountIdFieldNumber = 3;
    /// <summary>
    /// As with the other scalars below, 0 is the unset value: it is skipped on write, in hashing,
    /// and as a merge source.
    /// </summary>
    private int curDiscountId_;

    /// <summary>Field number for the "unlock_multiple_list" field.</summary>
    public const int UnlockMultipleListFieldNumber = 4;
    private static readonly pb::FieldCodec<int> _repeated_unlockMultipleList_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> unlockMultipleList_ = new pbc::RepeatedField<int>();

    /// <summary>Field number for the "is_get_first_extract" field.</summary>
    public const int IsGetFirstExtractFieldNumber = 5;
    private bool isGetFirstExtract_;

    /// <summary>Field number for the "rank_npc_name_dic" field.</summary>
    public const int RankNpcNameDicFieldNumber = 6;
    /// <summary>
    /// Each map entry is a nested message: key with tag 8 (field 1, varint), string value with tag
    /// 18 (field 2, length-delimited). The whole entry goes under tag 50, which is field 6,
    /// length-delimited.
    /// </summary>
    private static readonly pbc::MapField<int, string>.Codec _map_rankNpcNameDic_codec
        = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 50);
    private readonly pbc::MapField<int, string> rankNpcNameDic_ = new pbc::MapField<int, string>();

    /// <summary>Field number for the "circle_num" field.</summary>
    public const int CircleNumFieldNumber = 7;
    private int circleNum_;

    /// <summary>Field number for the "player_rank_num" field.</summary>
    public const int PlayerRankNumFieldNumber = 8;
    private int playerRankNum_;

    /// <summary>Field number for the "rank_end_time" field.</summary>
    public const int RankEndTimeFieldNumber = 9;
    /// <summary>
    /// Also non-null from construction, so it is serialized by default just like discountEndTime_.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp rankEndTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    /// <summary>Field number for the "is_rank_ids" field.</summary>
    public const int IsRankIdsFieldNumber = 10;
    private static readonly pb::FieldCodec<int> _repeated_isRankIds_codec
        = pb::FieldCodec.ForInt32(82);
    private readonly pbc::RepeatedField<int> isRankIds_ = new pbc::RepeatedField<int>();

    /// <summary>Field number for the "cur_rank_id" field.</summary>
    public const int CurRankIdFieldNumber = 11;
    private int curRankId_;

    /// <summary>Field number for the "rank_npc_head_icon_dic" field.</summary>
    public const int RankNpcHeadIconDicFieldNumber = 12;
    /// <summary>
    /// Entry value uses tag 16 (field 2, varint) because the values are ints. The entry tag 98 is
    /// field 12 (12 &lt;&lt; 3 | 2).
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_rankNpcHeadIconDic_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 98);
    private readonly pbc::MapField<int, int> rankNpcHeadIconDic_ = new pbc::MapField<int, int>();

    /// <summary>Field number for the "rank_c_d_time" field.</summary>
    public const int RankCDTimeFieldNumber = 13;
    /// <summary>
    /// Non-null from construction, so WriteTo emits it under tag 106 unless the property is set to
    /// null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp rankCDTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    /// <summary>Field number for the "rank_status" field.</summary>
    public const int RankStatusFieldNumber = 14;
    /// <summary>
    /// Stored as the enum, but written and compared as its number. 0 counts as unset.
    /// </summary>
    private global::Dortario.PB.SlotMachineRankStatus rankStatus_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SlotMachineData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SlotMachineData(SlotMachineData other) : this() {
      // Lists and maps get their own instances through Clone, so editing the copy's collections
      // leaves the source untouched. Timestamps are cloned too, and a null stays null.
      isDiscountIds_ = other.isDiscountIds_.Clone();
      discountEndTime_ = other.discountEndTime_ != null ? other.discountEndTime_.Clone() : null;
      curDiscountId_ = other.curDiscountId_;
      unlockMultipleList_ = other.unlockMultipleList_.Clone();
      isGetFirstExtract_ = other.isGetFirstExtract_;
      rankNpcNameDic_ = other.rankNpcNameDic_.Clone();
      circleNum_ = other.circleNum_;
      playerRankNum_ = other.playerRankNum_;
      rankEndTime_ = other.rankEndTime_ != null ? other.rankEndTime_.Clone() : null;
      isRankIds_ = other.isRankIds_.Clone();
      curRankId_ = other.curRankId_;
      rankNpcHeadIconDic_ = other.rankNpcHeadIconDic_.Clone();
      rankCDTime_ = other.rankCDTime_ != null ? other.rankCDTime_.Clone() : null;
      rankStatus_ = other.rankStatus_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SlotMachineData Clone() {
      return new SlotMachineData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> IsDiscountIds {
      // There is no setter and the field is readonly, so callers change the list in place (Add,
      // Clear) instead of replacing it.
      get { return isDiscountIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp DiscountEndTime {
      // The setter accepts null. A null timestamp is left out of WriteTo, CalculateSize and
      // GetHashCode.
      get { return discountEndTime_; }
      set {
        discountEndTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurDiscountId {
      get { return curDiscountId_; }
      set {
        curDiscountId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> UnlockMultipleList {
      get { return unlockMultipleList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsGetFirstExtract {
      get { return isGetFirstExtract_; }
      set {
        isGetFirstExtract_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, string> RankNpcNameDic {
      get { return rankNpcNameDic_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CircleNum {
      get { return circleNum_; }
      set {
        circleNum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PlayerRankNum {
      get { return playerRankNum_; }
      set {
        playerRankNum_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp RankEndTime {
      get { return rankEndTime_; }
      set {
        rankEndTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> IsRankIds {
      get { return isRankIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurRankId {
      get { return curRankId_; }
      set {
        curRankId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> RankNpcHeadIconDic {
      get { return rankNpcHeadIconDic_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp RankCDTime {
      get { return rankCDTime_; }
      set {
        rankCDTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.SlotMachineRankStatus RankStatus {
      get { return rankStatus_; }
      set {
        rankStatus_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast yields null for any other type, and the typed overload returns false for null.
      return Equals(other as SlotMachineData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SlotMachineData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares element by element in order, so the same ids in a
      // different order make two messages unequal.
      if(!isDiscountIds_.Equals(other.isDiscountIds_)) return false;
      // object.Equals treats two nulls as equal and null against a value as unequal.
      if (!object.Equals(DiscountEndTime, other.DiscountEndTime)) return false;
      if (CurDiscountId != other.CurDiscountId) return false;
      if(!unlockMultipleList_.Equals(other.unlockMultipleList_)) return false;
      if (IsGetFirstExtract != other.IsGetFirstExtract) return false;
      // Map equality compares entries by key and value, not by insertion order.
      if (!RankNpcNameDic.Equals(other.RankNpcNameDic)) return false;
      if (CircleNum != other.CircleNum) return false;
      if (PlayerRankNum != other.PlayerRankNum) return false;
      if (!object.Equals(RankEndTime, other.RankEndTime)) return false;
      if(!isRankIds_.Equals(other.isRankIds_)) return false;
      if (CurRankId != other.CurRankId) return false;
      if (!RankNpcHeadIconDic.Equals(other.RankNpcHeadIconDic)) return false;
      if (!object.Equals(RankCDTime, other.RankCDTime)) return false;
      if (RankStatus != other.RankStatus) return false;
      // Unknown fields count as well, so two messages with the same known fields but different
      // leftover data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each part is XORed into a seed of 1, and default scalars are skipped. Equal values can
      // cancel out: with CircleNum 5 and PlayerRankNum 5, both XOR in 5, leaving those two
      // contributions as 1 ^ 5 ^ 5 = 1.
      int hash = 1;
      hash ^= isDiscountIds_.GetHashCode();
      if (discountEndTime_ != null) hash ^= DiscountEndTime.GetHashCode();
      if (CurDiscountId != 0) hash ^= CurDiscountId.GetHashCode();
      hash ^= unlockMultipleList_.GetHashCode();
      if (IsGetFirstExtract != false) hash ^= IsGetFirstExtract.GetHashCode();
      hash ^= RankNpcNameDic.GetHashCode();
      if (CircleNum != 0) hash ^= CircleNum.GetHashCode();
      if (PlayerRankNum != 0) hash ^= PlayerRankNum.GetHashCode();
      if (rankEndTime_ != null) hash ^= RankEndTime.GetHashCode();
      hash ^= isRankIds_.GetHashCode();
      if (CurRankId != 0) hash ^= CurRankId.GetHashCode();
      hash ^= RankNpcHeadIconDic.GetHashCode();
      if (rankCDTime_ != null) hash ^= RankCDTime.GetHashCode();
      if (RankStatus != 0) hash ^= RankStatus.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text meant for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order from 1 to 14, and each one is omitted when at its
      // default. Any change here needs the matching change in CalculateSize.
      isDiscountIds_.WriteTo(output, _repeated_isDiscountIds_codec);
      if (discountEndTime_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(DiscountEndTime);
      }
      if (CurDiscountId != 0) {
        // Tag 24 is field 3, varint. For example, CurDiscountId 300 is written as byte 24 followed
        // by the two varint bytes of 300.
        output.WriteRawTag(24);
        output.WriteInt32(CurDiscountId);
      }
      unlockMultipleList_.WriteTo(output, _repeated_unlockMultipleList_codec);
      if (IsGetFirstExtract != false) {
        // Tag 40 is field 5, varint. Only true is written, as a single byte after the tag.
        output.WriteRawTag(40);
        output.WriteBool(IsGetFirstExtract);
      }
      // Writes one tag-50 entry per key. An empty map writes nothing.
      rankNpcNameDic_.WriteTo(output, _map_rankNpcNameDic_codec);
      if (CircleNum != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(CircleNum);
      }
      if (PlayerRankNum != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(PlayerRankNum);
      }
      if (rankEndTime_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(RankEndTime);
      }
      isRankIds_.WriteTo(output, _repeated_isRankIds_codec);
      if (CurRankId != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(CurRankId);
      }
      rankNpcHeadIconDic_.WriteTo(output, _map_rankNpcHeadIconDic_codec);
      if (rankCDTime_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(RankCDTime);
      }
      if (RankStatus != 0) {
        output.WriteRawTag(112);
        // Enums go on the wire as their int value, so numbers not named in SlotMachineRankStatus
        // are still written if they were stored.
        output.WriteEnum((int) RankStatus);
      }
      if (_unknownFields != null) {
        // Leftover fields are appended after all known fields, keeping data this class could not
        // interpret.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly the bytes WriteTo emits, because buffer sizes and nested length
      // prefixes are taken from it. Each "1 +" is the one-byte tag, which is enough because every
      // field number here is at most 15.
      int size = 0;
      size += isDiscountIds_.CalculateSize(_repeated_isDiscountIds_codec);
      if (discountEndTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(DiscountEndTime);
      }
      if (CurDiscountId != 0) {
        // For example, CurDiscountId 5 adds 1 + 1 = 2 bytes. A negative value adds 1 + 10 = 11,
        // since a negative int32 is encoded as a 10-byte varint.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurDiscountId);
      }
      size += unlockMultipleList_.CalculateSize(_repeated_unlockMultipleList_codec);
      if (IsGetFirstExtract != false) {
        // One tag byte plus one byte for the bool.
        size += 1 + 1;
      }
      size += rankNpcNameDic_.CalculateSize(_map_rankNpcNameDic_codec);
      if (CircleNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CircleNum);
      }
      if (PlayerRankNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PlayerRankNum);
      }
      if (rankEndTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RankEndTime);
      }
      size += isRankIds_.CalculateSize(_repeated_isRankIds_codec);
      if (CurRankId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurRankId);
      }
      size += rankNpcHeadIconDic_.CalculateSize(_map_rankNpcHeadIconDic_codec);
      if (rankCDTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RankCDTime);
      }
      if (RankStatus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RankStatus);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SlotMachineData other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // Repeated fields are appended, not replaced. For example, ids [1, 2] merged with [2, 3]
      // become [1, 2, 2, 3], because duplicates are kept.
      isDiscountIds_.Add(other.isDiscountIds_);
      if (other.discountEndTime_ != null) {
        // Creates a timestamp only when this side has none, then merges the other's fields into it
        // instead of replacing the instance.
        if (discountEndTime_ == null) {
          DiscountEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        DiscountEndTime.MergeFrom(other.DiscountEndTime);
      }
      // Only non-default values overwrite, so a merge can never reset a field to 0 or false. For
      // example, CurDiscountId 7 merged with 0 stays 7.
      if (other.CurDiscountId != 0) {
        CurDiscountId = other.CurDiscountId;
      }
      unlockMultipleList_.Add(other.unlockMultipleList_);
      if (other.IsGetFirstExtract != false) {
        IsGetFirstExtract = other.IsGetFirstExtract;
      }
      // Keys present in other overwrite the same keys here. Keys found only on this side are kept.
      rankNpcNameDic_.MergeFrom(other.rankNpcNameDic_);
      if (other.CircleNum != 0) {
        CircleNum = other.CircleNum;
      }
      if (other.PlayerRankNum != 0) {
        PlayerRankNum = other.PlayerRankNum;
      }
      if (other.rankEndTime_ != null) {
        if (rankEndTime_ == null) {
          RankEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        RankEndTime.MergeFrom(other.RankEndTime);
      }
      isRankIds_.Add(other.isRankIds_);
      if (other.CurRankId != 0) {
        CurRankId = other.CurRankId;
      }
      rankNpcHeadIconDic_.MergeFrom(other.rankNpcHeadIconDic_);
      if (other.rankCDTime_ != null) {
        if (rankCDTime_ == null) {
          RankCDTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        RankCDTime.MergeFrom(other.RankCDTime);
      }
      if (other.RankStatus != 0) {
        RankStatus = other.RankStatus;
      }
      // Leftover fields from both sides are combined, so neither side's unknown data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears again
      // overwrites or extends what was read before.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags not listed below are stored instead of dropped, so unrecognized data is written
            // back later by WriteTo.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Both the packed (10) and unpacked (8) forms of field 1 are accepted, and either way
          // the values are appended to the existing list.
          case 10:
          case 8: {
            isDiscountIds_.AddEntriesFrom(input, _repeated_isDiscountIds_codec);
            break;
          }
          case 18: {
            if (discountEndTime_ == null) {
              DiscountEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            // Reads into the existing Timestamp, so a second tag-18 occurrence merges into the
            // first one rather than starting over.
            input.ReadMessage(DiscountEndTime);
            break;
          }
          case 24: {
            // Plain scalars take the last value read, so a repeated tag 24 overwrites the earlier
            // one.
            CurDiscountId = input.ReadInt32();
            break;
          }
          case 34:
          case 32: {
            unlockMultipleList_.AddEntriesFrom(input, _repeated_unlockMultipleList_codec);
            break;
          }
          case 40: {
            IsGetFirstExtract = input.ReadBool();
            break;
          }
          case 50: {
            // Adds one map entry per tag-50 record. A later entry with the same key replaces the
            // earlier value.
            rankNpcNameDic_.AddEntriesFrom(input, _map_rankNpcNameDic_codec);
            break;
          }
          case 56: {
            CircleNum = input.ReadInt32();
            break;
          }
          case 64: {
            PlayerRankNum = input.ReadInt32();
            break;
          }
          case 74: {
            if (rankEndTime_ == null) {
              RankEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(RankEndTime);
            break;
          }
          case 82:
          case 80: {
            // Packed (82) and unpacked (80) forms of field 10 both append to the rank ids.
            isRankIds_.AddEntriesFrom(input, _repeated_isRankIds_codec);
            break;
          }
          case 88: {
            CurRankId = input.ReadInt32();
            break;
          }
          case 98: {
            // Entries arrive one per tag-98 record, and a repeated key keeps the last value.
            rankNpcHeadIconDic_.AddEntriesFrom(input, _map_rankNpcHeadIconDic_codec);
            break;
          }
          case 106: {
            if (rankCDTime_ == null) {
              RankCDTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(RankCDTime);
            break;
          }
          case 112: {
            // The int from the stream is cast directly, so numbers with no matching named value
            // are stored unchanged.
            RankStatus = (global::Dortario.PB.SlotMachineRankStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }


  /// <summary>
  /// 9.15 := 冲刺活动数据
  /// </summary>
  public sealed class SprintActData : Dortario.Framework.IBaseData, pb::IMessage<SprintActData>
  {
    #region 数据操作
    /// <summary>
    /// 获取存储的key（可选） 如果不重写，则使用 文件名（无后缀名）+ 包名 进行存储
    /// </summary>
    /// <returns></returns>
    public override string GetSaveKey()
    {
      // The fixed key is independent of the class and namespace names, the same as for
      // SlotMachineData.
      return "SprintActData";
    }
    /// <summary>
    /// 创建时调用（可选）
    /// </summary>
    public override void OnCreate() { }
    #endregion
    /// <summary>
    /// The parser's factory returns a fresh empty instance, which parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<SprintActData> _parser = new pb::MessageParser<SprintActData>(() => new SprintActData());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SprintActData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves to the first message type of its own reflection class's descriptor.
      get { return global::Dortario.PB.SprintActDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Field number for the "sprintActDataMap" field.</summary>
    public const int SprintActDataMapFieldNumber = 1;
    /// <summary>
    /// Map field 1 has entry tag 10 (1 &lt;&lt; 3 | 2). Each entry's int key uses tag 8, and its
    /// SprintActInfo value is a nested message under tag 18, read with SprintActInfo.Parser.
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.SprintActInfo>.Codec _map_sprintActDataMap_codec
        = new pbc::MapField<int, global::Dortario.PB.SprintActInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.SprintActInfo.Parser), 10);
    private readonly pbc::MapField<int, global::Dortario.PB.SprintActInfo> sprintActDataMap_ = new pbc::MapField<int, global::Dortario.PB.SprintActInfo>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SprintActData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SprintActData(SprintActData other) : this() {
      // The map is copied through MapField.Clone, so adding or removing keys on the copy does not
      // affect the source map.
      sprintActDataMap_ = other.sprintActDataMap_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SprintActData Clone() {
      return new SprintActData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.SprintActInfo> SprintActDataMap {
      // Read-only reference: entries are changed through the returned map, never by replacing it.
      get { return sprintActDataMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SprintActData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SprintActData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The maps match when they hold the same keys with equal SprintActInfo values, whatever the
      // insertion order.
      if (!SprintActDataMap.Equals(other.SprintActDataMap)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The hash combines the map's hash with that of any unknown fields, starting from a seed of
      // 1.
      hash ^= SprintActDataMap.GetHashCode();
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
      // An empty map writes no bytes, so an empty SprintActData with no unknown fields serializes
      // to zero bytes.
      sprintActDataMap_.WriteTo(output, _map_sprintActDataMap_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Has to match WriteTo exactly: the map's entry sizes plus any leftover fields.
      size += sprintActDataMap_.CalculateSize(_map_sprintActDataMap_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SprintActData other) {
      if (other == null) {
        return;
      }
      // A key that already exists takes other's value whole. The two SprintActInfo values are not
      // merged field by field.
      sprintActDataMap_.MergeFrom(other.sprintActDataMap_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 10 is kept as an unknown field and written back unchanged later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Each tag-10 record adds one entry, and a repeated key keeps the last value read.
            sprintActDataMap_.AddEntriesFrom(input, _map_sprintActDataMap_codec);
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
