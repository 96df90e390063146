/*
 * Holds two pass records, ActivityPassData and ActivityPassActData, as protobuf messages that also
 * join the IBaseData save system through a fixed save key. Each class keeps its values in private
 * backing fields, exposes maps as get-only MapField collections and scalars through plain setters,
 * and round-trips them through the protobuf wire format. WriteTo and CalculateSize emit only
 * non-default fields in field-number order, MergeFrom(CodedInputStream) routes tags back into the
 * same fields, and MergeFrom(other) overlays one instance on another. Unrecognised data is kept in
 * _unknownFields so it survives a read-then-write cycle. Copying, equality, hashing, sizing,
 * writing and merging each walk the same field list, so they stay in step only if a new field is
 * added to every one of them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Dortario.Framework;
namespace Dortario.PB {

  /// <summary>
  /// 通行证
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ActivityPassData : IBaseData, pb::IMessage<ActivityPassData>
      , pb::IMessage
  {
    /// <summary>
    /// Starts null and is created only when a tag with no matching case is read or another
    /// instance's unknown fields are merged in; WriteTo, CalculateSize and GetHashCode skip it
    /// while null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string GetSaveKey()
    {
        // A constant, so every instance of this class shares one save key, and it differs from the
        // key returned by ActivityPassActData.
        return "ActivityPassData";
    }

    /// <summary>
    /// Empty override: creating an instance does no setup beyond the field initialisers.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override void OnCreate()
    {
    }

    /// <summary>Field number for the "collection_map" field.</summary>
    public const int CollectionMapFieldNumber = 1;
    /// <summary>
    /// Codec for map field 1. Each entry is written as a nested message whose key uses tag 8 (field
    /// 1, varint) and value uses tag 16 (field 2, varint), and the whole entry is framed under tag
    /// 10, which is field 1 times 8 plus wire type 2 (length-delimited).
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_collectionMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 10);
    /// <summary>
    /// Readonly and exposed get-only, so callers change entries in place; only the copy constructor
    /// replaces the map object.
    /// </summary>
    private readonly pbc::MapField<int, int> collectionMap_ = new pbc::MapField<int, int>();

    /// <summary>Field number for the "pass_info" field.</summary>
    public const int PassInfoFieldNumber = 2;
    /// <summary>
    /// Starts as an empty instance, so a fresh object writes tag 18 for field 2 before anything is
    /// stored in it. It can still become null through the setter or by copying an object whose
    /// PassInfo was null.
    /// </summary>
    private ActivitPassInfo passInfo_ = new ActivitPassInfo();

    /// <summary>Field number for the "activity_endReward_map" field.</summary>
    public const int ActivityEndRewardMapFieldNumber = 3;
    /// <summary>
    /// Same entry layout as the collection map, but framed under tag 26, which is field 3 with wire
    /// type 2.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_activityEndRewardMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 26);
    private readonly pbc::MapField<int, int> activityEndRewardMap_ = new pbc::MapField<int, int>();

    /// <summary>Field number for the "today_collection_count" field.</summary>
    public const int TodayCollectionCountFieldNumber = 4;
    /// <summary>
    /// Zero is the protobuf default: a zero count is not written, and MergeFrom(other) never copies
    /// a zero over an existing value.
    /// </summary>
    private int todayCollectionCount_;

    /// <summary>Field number for the "cur_season_id" field.</summary>
    public const int CurSeasonIdFieldNumber = 5;
    private int curSeasonId_;

    /// <summary>Field number for the "cur_pass_id" field.</summary>
    public const int CurPassIdFieldNumber = 6;
    private int curPassId_;

    /// <summary>Field number for the "has_displayed_fingerTip" field.</summary>
    public const int HasDisplayedFingerTipFieldNumber = 7;
    /// <summary>
    /// False is the default and is neither written nor merged. Once true, the flag can be cleared
    /// only through the setter, not by merging.
    /// </summary>
    private bool hasDisplayedFingerTip_;

    /// <summary>Field number for the "has_clicked_fingerTip" field.</summary>
    public const int HasClickedFingerTipFieldNumber = 8;
    private bool hasClickedFingerTip_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassData() {
    }

    /// <summary>
    /// Clones both maps and PassInfo and copies the scalars by value. If other's PassInfo is null,
    /// the result's PassInfo is null too, replacing the empty instance from the field initialiser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassData(ActivityPassData other) : this() {
      collectionMap_ = other.collectionMap_.Clone();
      passInfo_ = other.passInfo_ != null ? other.passInfo_.Clone() : null;
      activityEndRewardMap_ = other.activityEndRewardMap_.Clone();
      todayCollectionCount_ = other.todayCollectionCount_;
      curSeasonId_ = other.curSeasonId_;
      curPassId_ = other.curPassId_;
      hasDisplayedFingerTip_ = other.hasDisplayedFingerTip_;
      hasClickedFingerTip_ = other.hasClickedFingerTip_;
      // UnknownFieldSet.Clone returns null for a null set, so a copy with no unknown data stays
      // null.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassData Clone() {
      return new ActivityPassData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> CollectionMap {
      get { return collectionMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivitPassInfo PassInfo {
      get { return passInfo_; }
      set {
        passInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> ActivityEndRewardMap {
      get { return activityEndRewardMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayCollectionCount {
      get { return todayCollectionCount_; }
      set {
        todayCollectionCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurSeasonId {
      get { return curSeasonId_; }
      set {
        curSeasonId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurPassId {
      get { return curPassId_; }
      set {
        curPassId_ = value;
      }
    }

    /// <summary>
    /// 防止重置到行的时候再次出现
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDisplayedFingerTip {
      get { return hasDisplayedFingerTip_; }
      set {
        hasDisplayedFingerTip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasClickedFingerTip {
      get { return hasClickedFingerTip_; }
      set {
        hasClickedFingerTip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload treats null as not
      // equal.
      return Equals(other as ActivityPassData);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference. Maps compare by entries, and
    /// object.Equals lets two null PassInfo values count as equal. Unknown fields take part as
    /// well, so matching known fields alone do not make two objects equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ActivityPassData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!CollectionMap.Equals(other.CollectionMap)) return false;
      if (!object.Equals(PassInfo, other.PassInfo)) return false;
      if (!ActivityEndRewardMap.Equals(other.ActivityEndRewardMap)) return false;
      if (TodayCollectionCount != other.TodayCollectionCount) return false;
      if (CurSeasonId != other.CurSeasonId) return false;
      if (CurPassId != other.CurPassId) return false;
      if (HasDisplayedFingerTip != other.HasDisplayedFingerTip) return false;
      if (HasClickedFingerTip != other.HasClickedFingerTip) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in each field's hash, skipping scalars at 0 or false so that they
      // add nothing, just as WriteTo omits them. XOR is order-free and self-cancelling:
      // CurSeasonId 5 and CurPassId 5 together leave the hash as if both were 0.
      int hash = 1;
      hash ^= CollectionMap.GetHashCode();
      if (passInfo_ != null) hash ^= PassInfo.GetHashCode();
      hash ^= ActivityEndRewardMap.GetHashCode();
      if (TodayCollectionCount != 0) hash ^= TodayCollectionCount.GetHashCode();
      if (CurSeasonId != 0) hash ^= CurSeasonId.GetHashCode();
      if (CurPassId != 0) hash ^= CurPassId.GetHashCode();
      if (HasDisplayedFingerTip != false) hash ^= HasDisplayedFingerTip.GetHashCode();
      if (HasClickedFingerTip != false) hash ^= HasClickedFingerTip.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Formats the message as JSON text for display, which is also what the DebuggerDisplay
      // attribute shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes fields in field-number order, each after a one-byte tag equal to field number times 8
    /// plus wire type. For example, 32 is field 4 with wire type 0 (varint), and 18 is field 2 (16)
    /// plus wire type 2 for a length-delimited message. Default scalars and a null PassInfo are
    /// left out, and unknown fields are appended last.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each entry is written under tag 10 as its own key/value message; an empty map writes
      // nothing.
      collectionMap_.WriteTo(output, _map_collectionMap_codec);
      if (passInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(PassInfo);
      }
      activityEndRewardMap_.WriteTo(output, _map_activityEndRewardMap_codec);
      if (TodayCollectionCount != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TodayCollectionCount);
      }
      if (CurSeasonId != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CurSeasonId);
      }
      if (CurPassId != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(CurPassId);
      }
      if (HasDisplayedFingerTip != false) {
        output.WriteRawTag(56);
        output.WriteBool(HasDisplayedFingerTip);
      }
      if (HasClickedFingerTip != false) {
        output.WriteRawTag(64);
        output.WriteBool(HasClickedFingerTip);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += collectionMap_.CalculateSize(_map_collectionMap_codec);
      if (passInfo_ != null) {
        // One byte for tag 18, plus ComputeMessageSize, which counts the nested message's length
        // prefix and body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PassInfo);
      }
      size += activityEndRewardMap_.CalculateSize(_map_activityEndRewardMap_codec);
      if (TodayCollectionCount != 0) {
        // One tag byte plus the varint length. A count of 300 needs 2 bytes, giving 3 in total,
        // while a negative value is sign-extended to 10 bytes, giving 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayCollectionCount);
      }
      if (CurSeasonId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurSeasonId);
      }
      if (CurPassId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurPassId);
      }
      if (HasDisplayedFingerTip != false) {
        // One tag byte and one byte for the bool; only true reaches here.
        size += 1 + 1;
      }
      if (HasClickedFingerTip != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays other onto this instance. Map entries from other are added, with other's value
    /// winning on a shared key, and PassInfo is merged into the existing one. Scalars are copied
    /// only when other holds a non-default value. A null other changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ActivityPassData other) {
      if (other == null) {
        return;
      }
      collectionMap_.MergeFrom(other.collectionMap_);
      if (other.passInfo_ != null) {
        // A fresh PassInfo is created and merged into, instead of assigning other.PassInfo, so the
        // two instances do not share one object.
        if (passInfo_ == null) {
          PassInfo = new global::Dortario.PB.ActivitPassInfo();
        }
        PassInfo.MergeFrom(other.PassInfo);
      }
      activityEndRewardMap_.MergeFrom(other.activityEndRewardMap_);
      // Example: with 3 here and 0 in other, the result stays 3, because 0 cannot be told apart
      // from unset.
      if (other.TodayCollectionCount != 0) {
        TodayCollectionCount = other.TodayCollectionCount;
      }
      if (other.CurSeasonId != 0) {
        CurSeasonId = other.CurSeasonId;
      }
      if (other.CurPassId != 0) {
        CurPassId = other.CurPassId;
      }
      if (other.HasDisplayedFingerTip != false) {
        HasDisplayedFingerTip = other.HasDisplayedFingerTip;
      }
      if (other.HasClickedFingerTip != false) {
        HasClickedFingerTip = other.HasClickedFingerTip;
      }
      // Adds other's unknown fields to this set; when other has none, this set is returned
      // unchanged.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Adds each entry as it is read; a later entry whose key is already present replaces
            // the earlier value.
            collectionMap_.AddEntriesFrom(input, _map_collectionMap_codec);
            break;
          }
          case 18: {
            // ReadMessage merges into the existing PassInfo rather than replacing it, so an
            // instance is created only when none exists.
            if (passInfo_ == null) {
              PassInfo = new global::Dortario.PB.ActivitPassInfo();
            }
            input.ReadMessage(PassInfo);
            break;
          }
          case 26: {
            activityEndRewardMap_.AddEntriesFrom(input, _map_activityEndRewardMap_codec);
            break;
          }
          case 32: {
            TodayCollectionCount = input.ReadInt32();
            break;
          }
          case 40: {
            CurSeasonId = input.ReadInt32();
            break;
          }
          case 48: {
            CurPassId = input.ReadInt32();
            break;
          }
          case 56: {
            HasDisplayedFingerTip = input.ReadBool();
            break;
          }
          case 64: {
            HasClickedFingerTip = input.ReadBool();
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type of the descriptor held by
      // ActivityPassDataReflection.
      get { return global::Dortario.PB.ActivityPassDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The parser builds each result by calling this factory for an empty instance and then merging
    /// the input into it.
    /// </summary>
    static readonly pb::MessageParser<ActivityPassData> _parser = new pb::MessageParser<ActivityPassData>(() => new ActivityPassData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    /// <summary>Parser for this message.</summary>
    public static pb::MessageParser<ActivityPassData> Parser { get { return _parser; } }
  }

  /// <summary>
  /// 通行证
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class ActivityPassActData : IBaseData, pb::IMessage<ActivityPassActData>
      , pb::IMessage
  {
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string GetSaveKey()
    {
        // A constant key distinct from ActivityPassData's, so the two classes save under separate
        // keys.
        return "ActivityPassActData";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override void OnCreate()
    {
    }

    /// <summary>Field number for the "collection_map" field.</summary>
    public const int CollectionMapFieldNumber = 1;
    /// <summary>
    /// Values are CollectionInfo messages rather than ints. Each entry uses tag 8 for the int key
    /// and tag 18 (field 2, length-delimited) for the value, read with CollectionInfo.Parser, and
    /// the whole entry is framed under tag 10.
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.CollectionInfo>.Codec _map_collectionMap_codec
        = new pbc::MapField<int, global::Dortario.PB.CollectionInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.CollectionInfo.Parser), 10);
    private readonly pbc::MapField<int, global::Dortario.PB.CollectionInfo> collectionMap_ = new pbc::MapField<int, global::Dortario.PB.CollectionInfo>();

    /// <summary>Field number for the "pass_info" field.</summary>
    public const int PassInfoFieldNumber = 2;
    /// <summary>
    /// Starts as an empty ActivitPassActInfo, so field 2 is written even for a fresh object unless
    /// it is set to null.
    /// </summary>
    private global::Dortario.PB.ActivitPassActInfo passInfo_ = new global::Dortario.PB.ActivitPassActInfo();

    /// <summary>Field number for the "today_collection_count" field.</summary>
    public const int TodayCollectionCountFieldNumber = 3;
    /// <summary>
    /// This is field 3 here, so its tag is 24 rather than the 32 used in ActivityPassData, where
    /// field 3 is the reward map. The same bytes therefore fill different fields in the two
    /// classes.
    /// </summary>
    private int todayCollectionCount_;

    /// <summary>Field number for the "has_displayed_fingerTip" field.</summary>
    public const int HasDisplayedFingerTipFieldNumber = 4;
    private bool hasDisplayedFingerTip_;

    /// <summary>Field number for the "has_clicked_fingerTip" field.</summary>
    public const int HasClickedFingerTipFieldNumber = 5;
    private bool hasClickedFingerTip_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassActData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassActData(ActivityPassActData other) : this() {
      collectionMap_ = other.collectionMap_.Clone();
      passInfo_ = other.passInfo_ != null ? other.passInfo_.Clone() : null;
      todayCollectionCount_ = other.todayCollectionCount_;
      hasDisplayedFingerTip_ = other.hasDisplayedFingerTip_;
      hasClickedFingerTip_ = other.hasClickedFingerTip_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ActivityPassActData Clone() {
      return new ActivityPassActData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.CollectionInfo> CollectionMap {
      get { return collectionMap_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.ActivitPassActInfo PassInfo {
      get { return passInfo_; }
      set {
        passInfo_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayCollectionCount {
      get { return todayCollectionCount_; }
      set {
        todayCollectionCount_ = value;
      }
    }

    /// <summary>
    /// 防止重置到行的时候再次出现
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasDisplayedFingerTip {
      get { return hasDisplayedFingerTip_; }
      set {
        hasDisplayedFingerTip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasClickedFingerTip {
      get { return hasClickedFingerTip_; }
      set {
        hasClickedFingerTip_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ActivityPassActData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ActivityPassActData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!CollectionMap.Equals(other.CollectionMap)) return false;
      if (!object.Equals(PassInfo, other.PassInfo)) return false;
      if (TodayCollectionCount != other.TodayCollectionCount) return false;
      if (HasDisplayedFingerTip != other.HasDisplayedFingerTip) return false;
      if (HasClickedFingerTip != other.HasClickedFingerTip) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Same scheme as ActivityPassData: XOR from a start of 1, skipping scalars at their default.
      int hash = 1;
      hash ^= CollectionMap.GetHashCode();
      if (passInfo_ != null) hash ^= PassInfo.GetHashCode();
      if (TodayCollectionCount != 0) hash ^= TodayCollectionCount.GetHashCode();
      if (HasDisplayedFingerTip != false) hash ^= HasDisplayedFingerTip.GetHashCode();
      if (HasClickedFingerTip != false) hash ^= HasClickedFingerTip.GetHashCode();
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
      collectionMap_.WriteTo(output, _map_collectionMap_codec);
      if (passInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(PassInfo);
      }
      if (TodayCollectionCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(TodayCollectionCount);
      }
      if (HasDisplayedFingerTip != false) {
        output.WriteRawTag(32);
        output.WriteBool(HasDisplayedFingerTip);
      }
      if (HasClickedFingerTip != false) {
        output.WriteRawTag(40);
        output.WriteBool(HasClickedFingerTip);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += collectionMap_.CalculateSize(_map_collectionMap_codec);
      if (passInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PassInfo);
      }
      if (TodayCollectionCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayCollectionCount);
      }
      if (HasDisplayedFingerTip != false) {
        size += 1 + 1;
      }
      if (HasClickedFingerTip != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ActivityPassActData other) {
      if (other == null) {
        return;
      }
      collectionMap_.MergeFrom(other.collectionMap_);
      if (other.passInfo_ != null) {
        if (passInfo_ == null) {
          PassInfo = new global::Dortario.PB.ActivitPassActInfo();
        }
        PassInfo.MergeFrom(other.PassInfo);
      }
      if (other.TodayCollectionCount != 0) {
        TodayCollectionCount = other.TodayCollectionCount;
      }
      if (other.HasDisplayedFingerTip != false) {
        HasDisplayedFingerTip = other.HasDisplayedFingerTip;
      }
      if (other.HasClickedFingerTip != false) {
        HasClickedFingerTip = other.HasClickedFingerTip;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            collectionMap_.AddEntriesFrom(input, _map_collectionMap_codec);
            break;
          }
          case 18: {
            // Created only when missing, because ReadMessage merges into the object it is given.
            if (passInfo_ == null) {
              PassInfo = new global::Dortario.PB.ActivitPassActInfo();
            }
            input.ReadMessage(PassInfo);
            break;
          }
          case 24: {
            TodayCollectionCount = input.ReadInt32();
            break;
          }
          case 32: {
            HasDisplayedFingerTip = input.ReadBool();
            break;
          }
          case 40: {
            HasClickedFingerTip = input.ReadBool();
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Also index 0, but taken from the descriptor held by ActivityPassActDataReflection.
      get { return global::Dortario.PB.ActivityPassActDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Each parse calls this factory for an empty instance and then merges the input into it.
    /// </summary>
    static readonly pb::MessageParser<ActivityPassActData> _parser = new pb::MessageParser<ActivityPassActData>(() => new ActivityPassActData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    /// <summary>Parser for this message.</summary>
    public static pb::MessageParser<ActivityPassActData> Parser { get { return _parser; } }
  }

}

#endregion Designer generated code
