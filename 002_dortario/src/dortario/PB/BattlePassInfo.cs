/*
 * Holds one pass record as a protobuf message: identifiers and flags, level figures, a status,
 * three Timestamps, experience counters, three int-keyed reward maps and three lists of claimed
 * reward ids. It also converts the record to and from the protobuf wire format. Parsing enters
 * through the static Parser, which creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). Output goes through CalculateSize and WriteTo, which test the same
 * conditions in the same field order so that the computed size matches the bytes written. Scalars
 * are left out of output, hashing and merging when they hold their default (0, false or None),
 * while the Timestamps are tested for null instead. Tags the class does not recognise are kept in
 * _unknownFields and written back, so a parse-and-write round trip keeps them.
 */
#pragma warning disable 1591, 0612, 0618, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  /// <summary>
  /// 战令
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class BattlePassInfo : pb::IMessage<BattlePassInfo>
  {
    /// <summary>
    /// One parser instance serves every parse. Its factory supplies a fresh empty instance for each
    /// call, so a parsed message starts from the same defaults as one made with new.
    /// </summary>
    private static readonly pb::MessageParser<BattlePassInfo> _parser = new pb::MessageParser<BattlePassInfo>(() => new BattlePassInfo());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in. WriteTo, CalculateSize and
    /// GetHashCode check for null before using it, and Equals compares it with object-level Equals,
    /// so two nulls count as equal.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BattlePassInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type declared in the descriptor held by
      // BattlePassDataReflection, so the position has to match the declaration order there.
      get { return global::Dortario.PB.BattlePassDataReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattlePassInfo() {
    }

    /// <summary>
    /// Value-type fields are copied directly. Each Timestamp is cloned only when it is set, so a
    /// null stays null. The maps, lists and unknown fields each get their own Clone, so adding to
    /// or removing from the copy's collections leaves this instance unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattlePassInfo(BattlePassInfo other) : this() {
      passId_ = other.passId_;
      isLowVIP_ = other.isLowVIP_;
      isHighVIP_ = other.isHighVIP_;
      level_ = other.level_;
      maxLevel_ = other.maxLevel_;
      status_ = other.status_;
      startTime_ = other.startTime_ != null ? other.startTime_.Clone() : null;
      expiredTime_ = other.expiredTime_ != null ? other.expiredTime_.Clone() : null;
      cdOverTime_ = other.cdOverTime_ != null ? other.cdOverTime_.Clone() : null;
      curExp_ = other.curExp_;
      thisLvExp_ = other.thisLvExp_;
      allExp_ = other.allExp_;
      normalRewardDic_ = other.normalRewardDic_.Clone();
      lowVipRewardDic_ = other.lowVipRewardDic_.Clone();
      highVipRewardDic_ = other.highVipRewardDic_.Clone();
      alreadyGetNormalReward_ = other.alreadyGetNormalReward_.Clone();
      alreadyGetLowVipReward_ = other.alreadyGetLowVipReward_.Clone();
      alreadyGetHighVipReward_ = other.alreadyGetHighVipReward_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BattlePassInfo Clone() {
      return new BattlePassInfo(this);
    }

    /// <summary>Field number for the "passId" field.</summary>
    public const int PassIdFieldNumber = 1;
    private int passId_;
    /// <summary>
    /// The setters in this class store values with no range check. A negative int is still written,
    /// and under protobuf int32 encoding it takes ten bytes as a varint.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PassId {
      get { return passId_; }
      set {
        passId_ = value;
      }
    }

    /// <summary>Field number for the "isLowVIP" field.</summary>
    public const int IsLowVIPFieldNumber = 2;
    private bool isLowVIP_;
    /// <summary>
    /// 是否是VIP
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsLowVIP {
      get { return isLowVIP_; }
      set {
        isLowVIP_ = value;
      }
    }

    /// <summary>Field number for the "isHighVIP" field.</summary>
    public const int IsHighVIPFieldNumber = 3;
    private bool isHighVIP_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsHighVIP {
      get { return isHighVIP_; }
      set {
        isHighVIP_ = value;
      }
    }

    /// <summary>Field number for the "level" field.</summary>
    public const int LevelFieldNumber = 4;
    private int level_;
    /// <summary>
    /// 当前等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>Field number for the "maxLevel" field.</summary>
    public const int MaxLevelFieldNumber = 5;
    private int maxLevel_;
    /// <summary>
    /// 最大等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int MaxLevel {
      get { return maxLevel_; }
      set {
        maxLevel_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 6;
    /// <summary>
    /// None is the default value that WriteTo, CalculateSize and MergeFrom skip. A number read from
    /// the wire is cast to the enum without checking, so values outside the declared members are
    /// kept and written back.
    /// </summary>
    private global::Dortario.PB.BattlePassStatus status_ = global::Dortario.PB.BattlePassStatus.None;
    /// <summary>
    /// 战令状态
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.BattlePassStatus Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "startTime" field.</summary>
    public const int StartTimeFieldNumber = 7;
    /// <summary>
    /// Starts as an empty Timestamp rather than null. Unless a caller assigns null, field 7 is
    /// written even when no time was set, as a tag followed by a zero length: CalculateSize counts
    /// 1 + 1 = 2 bytes.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp startTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    /// <summary>
    /// 开始时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp StartTime {
      get { return startTime_; }
      // Null is accepted here. It makes WriteTo and CalculateSize skip field 7, and both MergeFrom
      // overloads create a new Timestamp when they next need one.
      set {
        startTime_ = value;
      }
    }

    /// <summary>Field number for the "expiredTime" field.</summary>
    public const int ExpiredTimeFieldNumber = 8;
    /// <summary>
    /// Follows the same pattern as startTime_: non-null from the start, written as field 8, and
    /// skipped only after a caller assigns null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp expiredTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    /// <summary>
    /// 过期时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ExpiredTime {
      get { return expiredTime_; }
      set {
        expiredTime_ = value;
      }
    }

    /// <summary>Field number for the "cdOverTime" field.</summary>
    public const int CdOverTimeFieldNumber = 9;
    /// <summary>
    /// Follows the same pattern as startTime_, written as field 9.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp cdOverTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();
    /// <summary>
    /// 锁定时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp CdOverTime {
      get { return cdOverTime_; }
      set {
        cdOverTime_ = value;
      }
    }

    /// <summary>Field number for the "curExp" field.</summary>
    public const int CurExpFieldNumber = 10;
    /// <summary>
    /// No relation among CurExp, ThisLvExp and AllExp is checked here. Each counter is stored,
    /// merged and sent on its own.
    /// </summary>
    private int curExp_;
    /// <summary>
    /// 获得的经验总数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurExp {
      get { return curExp_; }
      set {
        curExp_ = value;
      }
    }

    /// <summary>Field number for the "thisLvExp" field.</summary>
    public const int ThisLvExpFieldNumber = 11;
    private int thisLvExp_;
    /// <summary>
    /// 当前等级获得的经验
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ThisLvExp {
      get { return thisLvExp_; }
      set {
        thisLvExp_ = value;
      }
    }

    /// <summary>Field number for the "allExp" field.</summary>
    public const int AllExpFieldNumber = 12;
    private int allExp_;
    /// <summary>
    /// 区升级到下一级需要的总经验
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AllExp {
      get { return allExp_; }
      set {
        allExp_ = value;
      }
    }

    /// <summary>Field number for the "normalRewardDic" field.</summary>
    public const int NormalRewardDicFieldNumber = 13;
    /// <summary>
    /// Each map entry is written as its own length-delimited record under tag 106 (field 13, wire
    /// type 2: 13 &lt;&lt; 3 | 2 = 106). Inside the record, the key uses tag 8 (field 1, varint)
    /// and the BattlePassRewardInfo value uses tag 18 (field 2, length-delimited).
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec _map_normalRewardDic_codec
        = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.BattlePassRewardInfo.Parser), 106);
    /// <summary>
    /// Readonly with a getter only, so it is never null and cannot be replaced. Callers change its
    /// contents in place, and the copy constructor and MergeFrom work on its entries.
    /// </summary>
    private readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> normalRewardDic_ = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>();
    /// <summary>
    /// 普通奖励
    /// 
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> NormalRewardDic {
      get { return normalRewardDic_; }
    }

    /// <summary>Field number for the "lowVipRewardDic" field.</summary>
    public const int LowVipRewardDicFieldNumber = 14;
    /// <summary>
    /// Uses the same entry layout as the normal map, with entry tag 114 = 14 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec _map_lowVipRewardDic_codec
        = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.BattlePassRewardInfo.Parser), 114);
    private readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> lowVipRewardDic_ = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>();
    /// <summary>
    /// vip奖励
    /// 
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> LowVipRewardDic {
      get { return lowVipRewardDic_; }
    }

    /// <summary>Field number for the "highVipRewardDic" field.</summary>
    public const int HighVipRewardDicFieldNumber = 15;
    /// <summary>
    /// Uses the same entry layout, with entry tag 122 = 15 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec _map_highVipRewardDic_codec
        = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.BattlePassRewardInfo.Parser), 122);
    private readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> highVipRewardDic_ = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>();
    /// <summary>
    /// 大vip奖励
    /// 
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> HighVipRewardDic {
      get { return highVipRewardDic_; }
    }

    /// <summary>Field number for the "alreadyGetNormalReward" field.</summary>
    public const int AlreadyGetNormalRewardFieldNumber = 16;
    /// <summary>
    /// Tag 130 is field 16 with wire type 2 (16 &lt;&lt; 3 | 2), the packed form, so WriteTo sends
    /// all ids in one length-delimited block. Field numbers of 16 and above need a two-byte tag,
    /// unlike the one-byte tags of fields 1 to 15.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_alreadyGetNormalReward_codec
        = pb::FieldCodec.ForInt32(130);
    /// <summary>
    /// Keeps insertion order and allows duplicate ids. Nothing here checks that an id is also a key
    /// in NormalRewardDic.
    /// </summary>
    private readonly pbc::RepeatedField<int> alreadyGetNormalReward_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 已领取的普通奖励id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> AlreadyGetNormalReward {
      get { return alreadyGetNormalReward_; }
    }

    /// <summary>Field number for the "alreadyGetLowVipReward" field.</summary>
    public const int AlreadyGetLowVipRewardFieldNumber = 17;
    /// <summary>
    /// Packed tag 138 = 17 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_alreadyGetLowVipReward_codec
        = pb::FieldCodec.ForInt32(138);
    private readonly pbc::RepeatedField<int> alreadyGetLowVipReward_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 已领取的vip奖励id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> AlreadyGetLowVipReward {
      get { return alreadyGetLowVipReward_; }
    }

    /// <summary>Field number for the "alreadyGetHighVipReward" field.</summary>
    public const int AlreadyGetHighVipRewardFieldNumber = 18;
    /// <summary>
    /// Packed tag 146 = 18 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_alreadyGetHighVipReward_codec
        = pb::FieldCodec.ForInt32(146);
    private readonly pbc::RepeatedField<int> alreadyGetHighVipReward_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 已领取的大vip奖励id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> AlreadyGetHighVipReward {
      get { return alreadyGetHighVipReward_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as BattlePassInfo);
    }

    /// <summary>
    /// Compares field by field and returns at the first difference. Timestamps go through
    /// object.Equals, so two nulls match. The maps compare by keys and values whatever their order.
    /// The lists compare element by element in order, so [1, 2] and [2, 1] are not equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BattlePassInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PassId != other.PassId) return false;
      if (IsLowVIP != other.IsLowVIP) return false;
      if (IsHighVIP != other.IsHighVIP) return false;
      if (Level != other.Level) return false;
      if (MaxLevel != other.MaxLevel) return false;
      if (Status != other.Status) return false;
      if (!object.Equals(StartTime, other.StartTime)) return false;
      if (!object.Equals(ExpiredTime, other.ExpiredTime)) return false;
      if (!object.Equals(CdOverTime, other.CdOverTime)) return false;
      if (CurExp != other.CurExp) return false;
      if (ThisLvExp != other.ThisLvExp) return false;
      if (AllExp != other.AllExp) return false;
      if (!NormalRewardDic.Equals(other.NormalRewardDic)) return false;
      if (!LowVipRewardDic.Equals(other.LowVipRewardDic)) return false;
      if (!HighVipRewardDic.Equals(other.HighVipRewardDic)) return false;
      if(!alreadyGetNormalReward_.Equals(other.alreadyGetNormalReward_)) return false;
      if(!alreadyGetLowVipReward_.Equals(other.alreadyGetLowVipReward_)) return false;
      if(!alreadyGetHighVipReward_.Equals(other.alreadyGetHighVipReward_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field. Scalars holding their default are skipped,
      // matching the defaults that WriteTo leaves out, and the six collections always contribute,
      // even when empty.
      int hash = 1;
      if (PassId != 0) hash ^= PassId.GetHashCode();
      if (IsLowVIP != false) hash ^= IsLowVIP.GetHashCode();
      if (IsHighVIP != false) hash ^= IsHighVIP.GetHashCode();
      if (Level != 0) hash ^= Level.GetHashCode();
      if (MaxLevel != 0) hash ^= MaxLevel.GetHashCode();
      if (Status != global::Dortario.PB.BattlePassStatus.None) hash ^= Status.GetHashCode();
      if (startTime_ != null) hash ^= StartTime.GetHashCode();
      if (expiredTime_ != null) hash ^= ExpiredTime.GetHashCode();
      if (cdOverTime_ != null) hash ^= CdOverTime.GetHashCode();
      if (CurExp != 0) hash ^= CurExp.GetHashCode();
      if (ThisLvExp != 0) hash ^= ThisLvExp.GetHashCode();
      if (AllExp != 0) hash ^= AllExp.GetHashCode();
      hash ^= NormalRewardDic.GetHashCode();
      hash ^= LowVipRewardDic.GetHashCode();
      hash ^= HighVipRewardDic.GetHashCode();
      hash ^= alreadyGetNormalReward_.GetHashCode();
      hash ^= alreadyGetLowVipReward_.GetHashCode();
      hash ^= alreadyGetHighVipReward_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Uses the library's JSON formatter to give a readable rendering for logs and debugging. It
      // is not meant as the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order. Each tag is the field number shifted left by 3
      // and ORed with the wire type; for example, PassId's 8 = 1 << 3 | 0 (varint).
      if (PassId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(PassId);
      }
      if (IsLowVIP != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsLowVIP);
      }
      if (IsHighVIP != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsHighVIP);
      }
      if (Level != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Level);
      }
      if (MaxLevel != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(MaxLevel);
      }
      if (Status != global::Dortario.PB.BattlePassStatus.None) {
        output.WriteRawTag(48);
        // The enum goes out as its int value in varint form, under tag 48 = 6 << 3 | 0.
        output.WriteEnum((int) Status);
      }
      if (startTime_ != null) {
        // Tag 58 = 7 << 3 | 2. WriteMessage puts the nested Timestamp's length in front of its
        // bytes.
        output.WriteRawTag(58);
        output.WriteMessage(StartTime);
      }
      if (expiredTime_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(ExpiredTime);
      }
      if (cdOverTime_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(CdOverTime);
      }
      if (CurExp != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(CurExp);
      }
      if (ThisLvExp != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(ThisLvExp);
      }
      if (AllExp != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(AllExp);
      }
      // The map and list writers emit nothing for an empty collection and add their own tags
      // through the codecs declared with the fields.
      normalRewardDic_.WriteTo(output, _map_normalRewardDic_codec);
      lowVipRewardDic_.WriteTo(output, _map_lowVipRewardDic_codec);
      highVipRewardDic_.WriteTo(output, _map_highVipRewardDic_codec);
      alreadyGetNormalReward_.WriteTo(output, _repeated_alreadyGetNormalReward_codec);
      alreadyGetLowVipReward_.WriteTo(output, _repeated_alreadyGetLowVipReward_codec);
      alreadyGetHighVipReward_.WriteTo(output, _repeated_alreadyGetHighVipReward_codec);
      // Unknown fields are written last, after all known fields, as the raw bytes kept from
      // parsing or merging.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Each condition here must match the one in WriteTo, or the reported size will differ from
      // the bytes written. The leading 1 in each term is the one-byte tag used by fields 1 to 15.
      int size = 0;
      if (PassId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PassId);
      }
      if (IsLowVIP != false) {
        // A true bool takes one tag byte plus a single varint byte.
        size += 1 + 1;
      }
      if (IsHighVIP != false) {
        size += 1 + 1;
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (MaxLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxLevel);
      }
      if (Status != global::Dortario.PB.BattlePassStatus.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (startTime_ != null) {
        // ComputeMessageSize includes the length prefix. An empty Timestamp therefore gives 1 + 1
        // = 2.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StartTime);
      }
      if (expiredTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ExpiredTime);
      }
      if (cdOverTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CdOverTime);
      }
      if (CurExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurExp);
      }
      if (ThisLvExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ThisLvExp);
      }
      if (AllExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AllExp);
      }
      // The collections count their own tag bytes, including the two-byte tags of fields 16 to 18
      // and the length prefix of each packed block.
      size += normalRewardDic_.CalculateSize(_map_normalRewardDic_codec);
      size += lowVipRewardDic_.CalculateSize(_map_lowVipRewardDic_codec);
      size += highVipRewardDic_.CalculateSize(_map_highVipRewardDic_codec);
      size += alreadyGetNormalReward_.CalculateSize(_repeated_alreadyGetNormalReward_codec);
      size += alreadyGetLowVipReward_.CalculateSize(_repeated_alreadyGetLowVipReward_codec);
      size += alreadyGetHighVipReward_.CalculateSize(_repeated_alreadyGetHighVipReward_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BattlePassInfo other) {
      // Merging from null leaves this instance unchanged.
      if (other == null) {
        return;
      }
      // A scalar is taken from other only when it is non-default, so a merge can never reset a
      // value to 0, false or None. For example, a Level of 5 merged with other.Level 0 stays 5.
      if (other.PassId != 0) {
        PassId = other.PassId;
      }
      if (other.IsLowVIP != false) {
        IsLowVIP = other.IsLowVIP;
      }
      if (other.IsHighVIP != false) {
        IsHighVIP = other.IsHighVIP;
      }
      if (other.Level != 0) {
        Level = other.Level;
      }
      if (other.MaxLevel != 0) {
        MaxLevel = other.MaxLevel;
      }
      if (other.Status != global::Dortario.PB.BattlePassStatus.None) {
        Status = other.Status;
      }
      // The incoming Timestamp is merged into this instance's own object, creating one first if it
      // is null, rather than storing other's reference.
      if (other.startTime_ != null) {
        if (startTime_ == null) {
          StartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        StartTime.MergeFrom(other.StartTime);
      }
      if (other.expiredTime_ != null) {
        if (expiredTime_ == null) {
          ExpiredTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ExpiredTime.MergeFrom(other.ExpiredTime);
      }
      if (other.cdOverTime_ != null) {
        if (cdOverTime_ == null) {
          CdOverTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        CdOverTime.MergeFrom(other.CdOverTime);
      }
      if (other.CurExp != 0) {
        CurExp = other.CurExp;
      }
      if (other.ThisLvExp != 0) {
        ThisLvExp = other.ThisLvExp;
      }
      if (other.AllExp != 0) {
        AllExp = other.AllExp;
      }
      // Keys present in other replace the same keys here. Keys found only on this side are kept.
      normalRewardDic_.MergeFrom(other.normalRewardDic_);
      lowVipRewardDic_.MergeFrom(other.lowVipRewardDic_);
      highVipRewardDic_.MergeFrom(other.highVipRewardDic_);
      // The lists are appended rather than replaced, and duplicates are kept: [1, 2] merged with
      // [2, 3] gives [1, 2, 2, 3].
      alreadyGetNormalReward_.Add(other.alreadyGetNormalReward_);
      alreadyGetLowVipReward_.Add(other.alreadyGetLowVipReward_);
      alreadyGetHighVipReward_.Add(other.alreadyGetHighVipReward_);
      // Unknown fields from both sides are combined, creating the set if this side had none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Each other tag is matched on
      // its full value, so the field number and the wire type must both fit a case.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // An unrecognised field, or a known field number arriving with an unlisted wire type,
            // is stored in _unknownFields rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // A repeated occurrence of a scalar tag overwrites the earlier value, so the last one
            // read wins.
            PassId = input.ReadInt32();
            break;
          }
          case 16: {
            IsLowVIP = input.ReadBool();
            break;
          }
          case 24: {
            IsHighVIP = input.ReadBool();
            break;
          }
          case 32: {
            Level = input.ReadInt32();
            break;
          }
          case 40: {
            MaxLevel = input.ReadInt32();
            break;
          }
          case 48: {
            // The cast from ReadEnum's int is unchecked, which is why values unknown to
            // BattlePassStatus are kept.
            Status = (global::Dortario.PB.BattlePassStatus) input.ReadEnum();
            break;
          }
          case 58: {
            // If tag 58 occurs more than once, each occurrence is merged into the same Timestamp
            // instead of replacing it.
            if (startTime_ == null) {
              StartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(StartTime);
            break;
          }
          case 66: {
            if (expiredTime_ == null) {
              ExpiredTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(ExpiredTime);
            break;
          }
          case 74: {
            if (cdOverTime_ == null) {
              CdOverTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(CdOverTime);
            break;
          }
          case 80: {
            CurExp = input.ReadInt32();
            break;
          }
          case 88: {
            ThisLvExp = input.ReadInt32();
            break;
          }
          case 96: {
            AllExp = input.ReadInt32();
            break;
          }
          case 106: {
            // Each occurrence of tag 106 carries one map entry, decoded with the key and value
            // codecs declared at the field.
            normalRewardDic_.AddEntriesFrom(input, _map_normalRewardDic_codec);
            break;
          }
          case 114: {
            lowVipRewardDic_.AddEntriesFrom(input, _map_lowVipRewardDic_codec);
            break;
          }
          case 122: {
            highVipRewardDic_.AddEntriesFrom(input, _map_highVipRewardDic_codec);
            break;
          }
          // Both encodings are accepted: 130 is the packed form and 128 = 16 << 3 | 0 is one id
          // per tag. AddEntriesFrom reads by the tag it actually saw, so input in either form
          // parses.
          case 130:
          case 128: {
            alreadyGetNormalReward_.AddEntriesFrom(input, _repeated_alreadyGetNormalReward_codec);
            break;
          }
          // Same dual handling: packed 138 or single-value 136 = 17 << 3 | 0.
          case 138:
          case 136: {
            alreadyGetLowVipReward_.AddEntriesFrom(input, _repeated_alreadyGetLowVipReward_codec);
            break;
          }
          // Same dual handling: packed 146 or single-value 144 = 18 << 3 | 0.
          case 146:
          case 144: {
            alreadyGetHighVipReward_.AddEntriesFrom(input, _repeated_alreadyGetHighVipReward_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
