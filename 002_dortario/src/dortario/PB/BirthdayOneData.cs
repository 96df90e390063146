/*
 * Stores twenty-one numbered fields and serializes them in the protocol buffers binary format:
 * eight ints, three bools, one long, three int-to-int maps, two int lists and four nested
 * HashSetInt messages. It also overrides a fixed save key and a creation hook from its base data
 * class. WriteTo and CalculateSize walk the fields in the same order and skip the same default
 * values, so the size computed for a length prefix matches the bytes written.
 * MergeFrom(CodedInputStream) reverses WriteTo by dispatching on each tag. Clone, Equals,
 * GetHashCode and both MergeFrom methods also visit every field, so a new field must be added to
 * each of them. Tags not recognized while reading are kept in _unknownFields and written back out,
 * so a round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Dortario.PB {

  /// <summary>
  ///生日2数据，用于ui界面的显示
  /// </summary>
  public sealed class BirthdayOneData : Dortario.Framework.IBaseData, pb::IMessage<BirthdayOneData>
  {
    /// <summary>
    /// Shared parser whose factory makes a fresh empty instance for each parse, so parsed data
    /// never lands in a reused object; Parser exposes it to callers.
    /// </summary>
    private static readonly pb::MessageParser<BirthdayOneData> _parser = new pb::MessageParser<BirthdayOneData>(() => new BirthdayOneData());
    /// <summary>
    /// Holds tags read by MergeFrom(CodedInputStream) that match no known field. It stays null
    /// until such a tag is seen, and the copy constructor, Equals, GetHashCode, WriteTo,
    /// CalculateSize and MergeFrom(BirthdayOneData) all carry it along.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// The debugger attribute on these members makes the debugger step over them instead of
    /// stopping inside.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<BirthdayOneData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the entry at index 0 of the reflection class's message list on each access;
      // reflection-based tools such as the JSON formatter used by ToString rely on it.
      get { return global::Dortario.PB.BirthdayOneDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit IMessage implementation forwarding to the static property, so code holding only
      // an IMessage reaches the same descriptor.
      get { return Descriptor; }
    }

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BirthdayOneData() {
    }

    /// <summary>
    /// Builds an independent copy: scalars are copied by value, the three maps and two lists get
    /// new collections through Clone, and the four HashSetInt fields are cloned with ?. so a null
    /// set in the source stays null instead of throwing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BirthdayOneData(BirthdayOneData other) : this() {
      currentSeasonId_ = other.currentSeasonId_;
      // No ?. is needed here because map and list fields are readonly and initialized, so they are
      // never null.
      totalRewardMap_ = other.totalRewardMap_.Clone();
      isVip_ = other.isVip_;
      allExp_ = other.allExp_;
      currentLevel_ = other.currentLevel_;
      claimedCommonRewardIdList_ = other.claimedCommonRewardIdList_?.Clone();
      claimedVipRewardIdSet_ = other.claimedVipRewardIdSet_?.Clone();
      claimedTaskIdSet_ = other.claimedTaskIdSet_?.Clone();
      drawCount_ = other.drawCount_;
      claimedDrawRewardIdSet_ = other.claimedDrawRewardIdSet_?.Clone();
      packBuyCountMap_ = other.packBuyCountMap_.Clone();
      personalRoseCount_ = other.personalRoseCount_;
      globalRoseCount_ = other.globalRoseCount_;
      globalGrowthType_ = other.globalGrowthType_;
      isAllLeftRewardClaimed_ = other.isAllLeftRewardClaimed_;
      // The cloned list is a new RepeatedField, so appending to the copy leaves the source list
      // unchanged.
      personalRewardGetList_ = other.personalRewardGetList_.Clone();
      globalRewardGetList_ = other.globalRewardGetList_.Clone();
      signInDays_ = other.signInDays_;
      todayIsSignIn_ = other.todayIsSignIn_;
      lastLoginTime_ = other.lastLoginTime_;
      tokenPackBuyCountMap_ = other.tokenPackBuyCountMap_.Clone();
      // Unknown fields are cloned as well, so the copy keeps tags this type does not recognize.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public BirthdayOneData Clone() {
      // Goes through the copy constructor, so every rule stated there applies.
      return new BirthdayOneData(this);
    }
    #endregion


    /// <summary>
    /// Returns a constant, so every instance reports the same key whatever its contents, for
    /// example regardless of CurrentSeasonId.
    /// </summary>
    public override string GetSaveKey()
    {
        return "BirthdayOneData";
    }

    /// <summary>
    /// Resets only the three sign-in fields; season, experience, claimed sets, maps and lists keep
    /// whatever they held. These values are the defaults, so WriteTo then omits all three fields.
    /// </summary>
    public override void OnCreate()
    {
        this.SignInDays = 0;
        this.TodayIsSignIn = false;
        this.LastLoginTime = 0L;
    }

    
    #region Properties
    /// <summary>Field number for the "currentSeasonId" field.</summary>
    public const int CurrentSeasonIdFieldNumber = 1;
    /// <summary>
    /// As with every scalar field here, zero is the default: WriteTo skips it and
    /// MergeFrom(BirthdayOneData) does not copy it, so zero cannot be told apart from unset.
    /// </summary>
    private int currentSeasonId_;
    /// <summary>
    /// 当前活动的期数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentSeasonId {
      get { return currentSeasonId_; }
      set {
        currentSeasonId_ = value;
      }
    }

    /// <summary>Field number for the "totalRewardMap" field.</summary>
    public const int TotalRewardMapFieldNumber = 2;
    /// <summary>
    /// Entry codec: the key is field 1 varint (tag 8), the value is field 2 varint (tag 16), and
    /// each entry is wrapped under tag 18, which is field 2 length-delimited. For example, entry
    /// 3→5 is written as 18, 4, 8, 3, 16, 5.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_totalRewardMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 18);
    /// <summary>
    /// Readonly and get-only, so callers change entries in place and the map never becomes null;
    /// cloning and merging work on this same object.
    /// </summary>
    private readonly pbc::MapField<int, int> totalRewardMap_ = new pbc::MapField<int, int>();
    /// <summary>
    /// 本赛季总共的所有可穿领取奖励
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> TotalRewardMap {
      get { return totalRewardMap_; }
    }

    /// <summary>Field number for the "isVip" field.</summary>
    public const int IsVipFieldNumber = 3;
    /// <summary>
    /// WriteTo emits this only when true, so false and missing look the same on the wire.
    /// </summary>
    private bool isVip_;
    /// <summary>
    /// 是否买通行证
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsVip {
      get { return isVip_; }
      set {
        isVip_ = value;
      }
    }

    /// <summary>Field number for the "allExp" field.</summary>
    public const int AllExpFieldNumber = 4;
    private int allExp_;
    /// <summary>
    /// 总通行证经验
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AllExp {
      get { return allExp_; }
      set {
        allExp_ = value;
      }
    }

    /// <summary>Field number for the "currentLevel" field.</summary>
    public const int CurrentLevelFieldNumber = 5;
    private int currentLevel_;
    /// <summary>
    /// 当前的通行证等级
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentLevel {
      get { return currentLevel_; }
      set {
        currentLevel_ = value;
      }
    }

    /// <summary>Field number for the "claimedCommonRewardIdList" field.</summary>
    public const int ClaimedCommonRewardIdListFieldNumber = 6;
    /// <summary>
    /// Starts as an empty instance, but the setter accepts null. A null set is omitted by WriteTo
    /// and CalculateSize, while an empty set is still written as tag 50 plus its nested message.
    /// </summary>
    private global::Dortario.PB.HashSetInt claimedCommonRewardIdList_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 已经领取的普通奖励Id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedCommonRewardIdList {
      get { return claimedCommonRewardIdList_; }
      // Assigning stores the given reference, so the object passed in is shared with the caller
      // rather than copied.
      set {
        claimedCommonRewardIdList_ = value;
      }
    }

    /// <summary>Field number for the "claimedVipRewardIdSet" field.</summary>
    public const int ClaimedVipRewardIdSetFieldNumber = 7;
    /// <summary>
    /// Same null and sharing rules as ClaimedCommonRewardIdList; written under tag 58, which is
    /// field 7 length-delimited.
    /// </summary>
    private global::Dortario.PB.HashSetInt claimedVipRewardIdSet_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 已经领取的可穿奖励Id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedVipRewardIdSet {
      get { return claimedVipRewardIdSet_; }
      set {
        claimedVipRewardIdSet_ = value;
      }
    }

    /// <summary>Field number for the "claimedTaskIdSet" field.</summary>
    public const int ClaimedTaskIdSetFieldNumber = 8;
    /// <summary>
    /// Same rules again; tag 66 is field 8 length-delimited.
    /// </summary>
    private global::Dortario.PB.HashSetInt claimedTaskIdSet_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 已经领取的任务Id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedTaskIdSet {
      get { return claimedTaskIdSet_; }
      set {
        claimedTaskIdSet_ = value;
      }
    }

    /// <summary>Field number for the "drawCount" field.</summary>
    public const int DrawCountFieldNumber = 9;
    private int drawCount_;
    /// <summary>
    /// 抽卡次数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DrawCount {
      get { return drawCount_; }
      set {
        drawCount_ = value;
      }
    }

    /// <summary>Field number for the "claimedDrawRewardIdSet" field.</summary>
    public const int ClaimedDrawRewardIdSetFieldNumber = 10;
    /// <summary>
    /// Same rules again; tag 82 is field 10 length-delimited.
    /// </summary>
    private global::Dortario.PB.HashSetInt claimedDrawRewardIdSet_ = new global::Dortario.PB.HashSetInt();
    /// <summary>
    /// 抽奖已经领取的奖励id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.HashSetInt ClaimedDrawRewardIdSet {
      get { return claimedDrawRewardIdSet_; }
      set {
        claimedDrawRewardIdSet_ = value;
      }
    }

    /// <summary>Field number for the "packBuyCountMap" field.</summary>
    public const int PackBuyCountMapFieldNumber = 11;
    /// <summary>
    /// Same entry layout as TotalRewardMap, but each entry goes under tag 90, which is field 11
    /// length-delimited.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_packBuyCountMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 90);
    private readonly pbc::MapField<int, int> packBuyCountMap_ = new pbc::MapField<int, int>();
    /// <summary>
    /// packId -> count
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> PackBuyCountMap {
      get { return packBuyCountMap_; }
    }

    /// <summary>Field number for the "personalRoseCount" field.</summary>
    public const int PersonalRoseCountFieldNumber = 12;
    private int personalRoseCount_;
    /// <summary>
    /// 个人的玫瑰精华值
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PersonalRoseCount {
      get { return personalRoseCount_; }
      set {
        personalRoseCount_ = value;
      }
    }

    /// <summary>Field number for the "globalRoseCount" field.</summary>
    public const int GlobalRoseCountFieldNumber = 13;
    private int globalRoseCount_;
    /// <summary>
    /// 全球的玫瑰花精华值
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GlobalRoseCount {
      get { return globalRoseCount_; }
      set {
        globalRoseCount_ = value;
      }
    }

    /// <summary>Field number for the "globalGrowthType" field.</summary>
    public const int GlobalGrowthTypeFieldNumber = 14;
    /// <summary>
    /// Held as a plain int with no range check, so any value is stored and written.
    /// </summary>
    private int globalGrowthType_;
    /// <summary>
    /// GlobalGrowthType
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GlobalGrowthType {
      get { return globalGrowthType_; }
      set {
        globalGrowthType_ = value;
      }
    }

    /// <summary>Field number for the "isAllLeftRewardClaimed" field.</summary>
    public const int IsAllLeftRewardClaimedFieldNumber = 15;
    private bool isAllLeftRewardClaimed_;
    /// <summary>
    /// 是否领取了通行证右侧所有奖励
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsAllLeftRewardClaimed {
      get { return isAllLeftRewardClaimed_; }
      set {
        isAllLeftRewardClaimed_ = value;
      }
    }

    /// <summary>Field number for the "personalRewardGetList" field.</summary>
    public const int PersonalRewardGetListFieldNumber = 16;
    /// <summary>
    /// Packed codec: tag 130 is field 16 with wire type 2, so the whole list is written as one
    /// length-prefixed block. 130 exceeds 127, so its varint tag takes two bytes; the list [1, 2]
    /// is written as 130, 1, 2, 1, 2.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_personalRewardGetList_codec
        = pb::FieldCodec.ForInt32(130);
    /// <summary>
    /// A plain list, unlike the HashSetInt fields: order is kept, duplicates are kept, and
    /// MergeFrom appends to it.
    /// </summary>
    private readonly pbc::RepeatedField<int> personalRewardGetList_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 已领取的通行人物奖励label
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> PersonalRewardGetList {
      get { return personalRewardGetList_; }
    }

    /// <summary>Field number for the "globalRewardGetList" field.</summary>
    public const int GlobalRewardGetListFieldNumber = 17;
    /// <summary>
    /// Field 17 is packed under tag 138, whose varint also takes two bytes.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_globalRewardGetList_codec
        = pb::FieldCodec.ForInt32(138);
    private readonly pbc::RepeatedField<int> globalRewardGetList_ = new pbc::RepeatedField<int>();
    /// <summary>
    /// 已领取的全球榜单奖励label
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> GlobalRewardGetList {
      get { return globalRewardGetList_; }
    }

    /// <summary>Field number for the "signInDays" field.</summary>
    public const int SignInDaysFieldNumber = 18;
    private int signInDays_;
    /// <summary>
    /// 每天登录，需求：本活动期间，玩家从客户端成功连接服务器后签到一次，签到时间保持与服务器当日活动时间统一，并且签到有奖励
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SignInDays {
      get { return signInDays_; }
      set {
        signInDays_ = value;
      }
    }

    /// <summary>Field number for the "todayIsSignIn" field.</summary>
    public const int TodayIsSignInFieldNumber = 19;
    private bool todayIsSignIn_;
    /// <summary>
    /// 今天是否签到
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool TodayIsSignIn {
      get { return todayIsSignIn_; }
      set {
        todayIsSignIn_ = value;
      }
    }

    /// <summary>Field number for the "lastLoginTime" field.</summary>
    public const int LastLoginTimeFieldNumber = 20;
    /// <summary>
    /// Written with WriteInt64; a negative value takes ten bytes on the wire.
    /// </summary>
    private long lastLoginTime_;
    /// <summary>
    /// 上次的登录时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastLoginTime {
      get { return lastLoginTime_; }
      set {
        lastLoginTime_ = value;
      }
    }

    /// <summary>Field number for the "tokenPackBuyCountMap" field.</summary>
    public const int TokenPackBuyCountMapFieldNumber = 21;
    /// <summary>
    /// Entries go under tag 170, field 21 length-delimited; that tag is two varint bytes, and
    /// MapField.CalculateSize counts them itself.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_tokenPackBuyCountMap_codec
        = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8, 0), pb::FieldCodec.ForInt32(16, 0), 170);
    private readonly pbc::MapField<int, int> tokenPackBuyCountMap_ = new pbc::MapField<int, int>();
    /// <summary>
    /// token礼包的购买数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> TokenPackBuyCountMap {
      get { return tokenPackBuyCountMap_; }
    }

    #endregion


    #region Equals
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns null or any other type into null, which the typed overload then rejects.
      return Equals(other as BirthdayOneData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(BirthdayOneData other) {
      // A null argument is never equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same reference returns true before any of the twenty-one fields is compared.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (CurrentSeasonId != other.CurrentSeasonId) return false;
      // MapField.Equals compares entries by key and value, not by reference or insertion order.
      if (!TotalRewardMap.Equals(other.TotalRewardMap)) return false;
      if (IsVip != other.IsVip) return false;
      if (AllExp != other.AllExp) return false;
      if (CurrentLevel != other.CurrentLevel) return false;
      // Static object.Equals returns true when both sets are null and false when only one is;
      // otherwise it defers to HashSetInt.Equals. A null set therefore differs from an empty one.
      if (!object.Equals(ClaimedCommonRewardIdList, other.ClaimedCommonRewardIdList)) return false;
      if (!object.Equals(ClaimedVipRewardIdSet, other.ClaimedVipRewardIdSet)) return false;
      if (!object.Equals(ClaimedTaskIdSet, other.ClaimedTaskIdSet)) return false;
      if (DrawCount != other.DrawCount) return false;
      if (!object.Equals(ClaimedDrawRewardIdSet, other.ClaimedDrawRewardIdSet)) return false;
      if (!PackBuyCountMap.Equals(other.PackBuyCountMap)) return false;
      if (PersonalRoseCount != other.PersonalRoseCount) return false;
      if (GlobalRoseCount != other.GlobalRoseCount) return false;
      if (GlobalGrowthType != other.GlobalGrowthType) return false;
      if (IsAllLeftRewardClaimed != other.IsAllLeftRewardClaimed) return false;
      // RepeatedField.Equals compares element by element in order, so [1, 2] and [2, 1] are
      // unequal.
      if(!personalRewardGetList_.Equals(other.personalRewardGetList_)) return false;
      if(!globalRewardGetList_.Equals(other.globalRewardGetList_)) return false;
      if (SignInDays != other.SignInDays) return false;
      if (TodayIsSignIn != other.TodayIsSignIn) return false;
      if (LastLoginTime != other.LastLoginTime) return false;
      if (!TokenPackBuyCountMap.Equals(other.TokenPackBuyCountMap)) return false;
      // Unknown fields count too, so two messages with the same known values differ if only one
      // carried extra tags.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default scalar, each non-null set and every
      // collection. A default value adds nothing, so zero and unset hash alike, as Equals also
      // treats them. For example, with only CurrentSeasonId = 7 set, the result is 1 ^ 7 combined
      // with the collections' hashes.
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
      if (PersonalRoseCount != 0) hash ^= PersonalRoseCount.GetHashCode();
      if (GlobalRoseCount != 0) hash ^= GlobalRoseCount.GetHashCode();
      if (GlobalGrowthType != 0) hash ^= GlobalGrowthType.GetHashCode();
      if (IsAllLeftRewardClaimed != false) hash ^= IsAllLeftRewardClaimed.GetHashCode();
      hash ^= personalRewardGetList_.GetHashCode();
      hash ^= globalRewardGetList_.GetHashCode();
      if (SignInDays != 0) hash ^= SignInDays.GetHashCode();
      if (TodayIsSignIn != false) hash ^= TodayIsSignIn.GetHashCode();
      if (LastLoginTime != 0L) hash ^= LastLoginTime.GetHashCode();
      hash ^= TokenPackBuyCountMap.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces the message's JSON text through Google.Protobuf's diagnostic formatter, meant for
      // logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits fields in ascending field-number order as a raw tag followed by the value. Scalars at
    /// their default and null sets are skipped, and empty maps and lists write nothing. Any change
    /// here must be mirrored in CalculateSize, whose result becomes the length prefix when this
    /// message is nested.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (CurrentSeasonId != 0) {
        // Tag 8 is field 1 shifted left three bits, with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(CurrentSeasonId);
      }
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
        // Tag 50 is field 6 with wire type 2; WriteMessage writes the set's length and then its
        // bytes.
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
      // Each entry becomes its own tag-90 record; an empty map writes nothing.
      packBuyCountMap_.WriteTo(output, _map_packBuyCountMap_codec);
      if (PersonalRoseCount != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(PersonalRoseCount);
      }
      if (GlobalRoseCount != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(GlobalRoseCount);
      }
      if (GlobalGrowthType != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(GlobalGrowthType);
      }
      if (IsAllLeftRewardClaimed != false) {
        output.WriteRawTag(120);
        output.WriteBool(IsAllLeftRewardClaimed);
      }
      // An empty list writes nothing, not even its tag.
      personalRewardGetList_.WriteTo(output, _repeated_personalRewardGetList_codec);
      globalRewardGetList_.WriteTo(output, _repeated_globalRewardGetList_codec);
      if (SignInDays != 0) {
        // Field 18's tag value 144 exceeds 127, so its varint is the two bytes 144, 1. The pairs
        // 152, 1 and 160, 1 below follow the same rule for fields 19 and 20.
        output.WriteRawTag(144, 1);
        output.WriteInt32(SignInDays);
      }
      if (TodayIsSignIn != false) {
        output.WriteRawTag(152, 1);
        output.WriteBool(TodayIsSignIn);
      }
      if (LastLoginTime != 0L) {
        output.WriteRawTag(160, 1);
        output.WriteInt64(LastLoginTime);
      }
      tokenPackBuyCountMap_.WriteTo(output, _map_tokenPackBuyCountMap_codec);
      // Unknown tags are appended last, after every known field.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must equal the byte count WriteTo produces, counting tag bytes plus payload for each field
      // present. Fields 1–15 have one-byte tags and fields 16–21 have two-byte tags.
      int size = 0;
      if (CurrentSeasonId != 0) {
        // ComputeInt32Size gives the varint length: 5 takes 1 byte, 300 takes 2, and any negative
        // value takes 10 because it is sign-extended to 64 bits. So CurrentSeasonId = 300 adds 3.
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
        // ComputeMessageSize includes the nested set's length prefix and its own CalculateSize.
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
      if (PersonalRoseCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PersonalRoseCount);
      }
      if (GlobalRoseCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GlobalRoseCount);
      }
      if (GlobalGrowthType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GlobalGrowthType);
      }
      if (IsAllLeftRewardClaimed != false) {
        size += 1 + 1;
      }
      size += personalRewardGetList_.CalculateSize(_repeated_personalRewardGetList_codec);
      size += globalRewardGetList_.CalculateSize(_repeated_globalRewardGetList_codec);
      if (SignInDays != 0) {
        // Two tag bytes plus the varint, so SignInDays = 5 adds 3 bytes.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SignInDays);
      }
      if (TodayIsSignIn != false) {
        size += 2 + 1;
      }
      if (LastLoginTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastLoginTime);
      }
      size += tokenPackBuyCountMap_.CalculateSize(_map_tokenPackBuyCountMap_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }
    #endregion


    #region MergeFrom
    /// <summary>
    /// Overlays other onto this object. Scalars are copied only when other holds a non-default
    /// value, so merging can set a value but never clear it. Maps overwrite matching keys and add
    /// new ones, lists append, and sets are merged into, created first if this side is null. A null
    /// other is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(BirthdayOneData other) {
      if (other == null) {
        return;
      }
      if (other.CurrentSeasonId != 0) {
        // If this holds 3 and other holds 0, the value stays 3; if other holds 4, it becomes 4.
        CurrentSeasonId = other.CurrentSeasonId;
      }
      // For a key present in both maps, other's value wins; keys found only here stay.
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
        // Allocates through the setter when this side was set to null, so the merge has a target.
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
      if (other.PersonalRoseCount != 0) {
        PersonalRoseCount = other.PersonalRoseCount;
      }
      if (other.GlobalRoseCount != 0) {
        GlobalRoseCount = other.GlobalRoseCount;
      }
      if (other.GlobalGrowthType != 0) {
        GlobalGrowthType = other.GlobalGrowthType;
      }
      if (other.IsAllLeftRewardClaimed != false) {
        IsAllLeftRewardClaimed = other.IsAllLeftRewardClaimed;
      }
      // Appends instead of replacing: [1, 2] merged with [2] gives [1, 2, 2].
      personalRewardGetList_.Add(other.personalRewardGetList_);
      globalRewardGetList_.Add(other.globalRewardGetList_);
      if (other.SignInDays != 0) {
        SignInDays = other.SignInDays;
      }
      if (other.TodayIsSignIn != false) {
        TodayIsSignIn = other.TodayIsSignIn;
      }
      if (other.LastLoginTime != 0L) {
        LastLoginTime = other.LastLoginTime;
      }
      tokenPackBuyCountMap_.MergeFrom(other.tokenPackBuyCountMap_);
      // Combines both unknown sets; the result stays null only if both were null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at end of input and dispatches each to its field. A field
    /// seen twice keeps its last scalar value, while maps, lists and sets accumulate. Reading into
    /// an already filled instance therefore merges instead of replacing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // The value of an unrecognized tag is consumed and stored, so parsing continues and
            // WriteTo can emit it again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Unlike MergeFrom(BirthdayOneData), an explicit zero on the wire is assigned here.
            CurrentSeasonId = input.ReadInt32();
            break;
          }
          case 18: {
            // Each tag-18 record holds one entry, which AddEntriesFrom stores under its key.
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
            // Creates the set only if the setter left it null; otherwise ReadMessage merges into
            // the existing instance.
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
            packBuyCountMap_.AddEntriesFrom(input, _map_packBuyCountMap_codec);
            break;
          }
          case 96: {
            PersonalRoseCount = input.ReadInt32();
            break;
          }
          case 104: {
            GlobalRoseCount = input.ReadInt32();
            break;
          }
          case 112: {
            GlobalGrowthType = input.ReadInt32();
            break;
          }
          case 120: {
            IsAllLeftRewardClaimed = input.ReadBool();
            break;
          }
          // Accepts field 16 both packed (130, wire type 2) and as single varints (128, wire type
          // 0), so either encoding parses to the same list.
          case 130:
          case 128: {
            personalRewardGetList_.AddEntriesFrom(input, _repeated_personalRewardGetList_codec);
            break;
          }
          case 138:
          case 136: {
            globalRewardGetList_.AddEntriesFrom(input, _repeated_globalRewardGetList_codec);
            break;
          }
          // ReadTag returns the full tag value, so field 18's two-byte tag is matched as 144.
          case 144: {
            SignInDays = input.ReadInt32();
            break;
          }
          case 152: {
            TodayIsSignIn = input.ReadBool();
            break;
          }
          case 160: {
            LastLoginTime = input.ReadInt64();
            break;
          }
          case 170: {
            tokenPackBuyCountMap_.AddEntriesFrom(input, _map_tokenPackBuyCountMap_codec);
            break;
          }
        }
      }
    }
    #endregion
  }
}

#endregion Designer generated code
