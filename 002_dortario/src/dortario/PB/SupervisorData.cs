/*
 * Stores a save record of forty-three fields (int-keyed maps, int and long counters, bool flags
 * and HashSetInt sets) and converts it to and from the protobuf wire format, while also serving as
 * a Framework.IBaseData through GetSaveKey and OnCreate. Data enters either through OnCreate,
 * which resets fields in place to starting values, or through Parser and
 * MergeFrom(CodedInputStream), which decode tags into the same backing fields. It leaves through
 * CalculateSize and WriteTo, which must agree byte for byte. Scalars are written only when
 * non-zero or true, maps one tagged entry per key, and sets as nested messages whenever the
 * reference is non-null. The copy constructor, Equals, GetHashCode and MergeFrom(SupervisorData)
 * each walk the same field list, so a new field must be added to all of them and to the tag
 * switch.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Dortario.PB {
  
  ///<summary> 督导员数据</summary>
  public sealed class SupervisorData : Framework.IBaseData, pb::IMessage<SupervisorData> {
    /// <summary>
    /// Holds tags the switch in MergeFrom(CodedInputStream) does not recognise; WriteTo re-emits
    /// them after all known fields and CalculateSize counts them, so data carrying extra fields
    /// survives a read-then-write cycle. Stays null until an unknown tag is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Returns the same constant for every instance and depends on no field, so all SupervisorData
    /// records share one key in the base class's save-key hook.
    /// </summary>
    public override string GetSaveKey()
    {
      return "SupervisorData";
    }
    /// <summary>
    /// Resets the record in place rather than replacing collections: the readonly maps can only be
    /// cleared, and the HashSetInt sets are cleared through their current references, which
    /// therefore must be non-null here. Level, id and loop values start at 1 while counts,
    /// timestamps and flags start at 0 or false. PiecePropPackPiecePropId,
    /// LastHasBoughtDrawPackLoop, CurrentGrowthPackRound, CurrentGrowthPackState,
    /// CurrentGrowthPackPayTag, PiecePropPackLoop and TodayAdDrawCount are not assigned, so they
    /// keep whatever value the instance already had.
    /// </summary>
    public override void OnCreate()
    {
      IsFreeDrawToday = false;
      HasSupervisor.Clear();
      SupervisorLevelData.Clear();
      SupervisorStarData.Clear();
      SupervisorIsWorking.Clear();
      NormalDrawCount = 0;
      PremiumDrawCount = 0;
      // Starting at 1 rather than 0 makes this value non-zero, so WriteTo emits it under tag 64
      // even for a fresh record; an instance from the parameterless constructor, or one parsed
      // without this tag, holds 0 instead.
      NormalDrawLevel = 1;
      PremiumNoLegendaryCount = 0;
      HasInitializedUnlockedDeviceIdSet = false;
      UnlockedDeviceIdSet.Clear();
      HasParticipatedDraw = false;
      NewSupervisors.Clear();
      LastWatchedVideoTime = 0L;
      DrawPackLevel = 1;
      LastOpenDrawPackTime = 0L;
      LastOpenPiecePropPackTime = 0L;
      PiecePropPackLevel = 1;
      HasPurchasedGrowthPack = false;
      ClaimedGrowthPackIdSet.Clear();
      ClaimableRewardMap.Clear();
      PassLevel = 1;
      PassId = 1;
      HasClaimedNormalLevel.Clear();
      HasClaimedVipLevel.Clear();
      IsVipAble = false;
      AllPassExp = 0;
      HasClaimedPassTaskReward.Clear();
      LastUnClaimedPassNormalRewards.Clear();
      LastUnClaimedPassVipRewards.Clear();
      LastVipAvailable = false;
      LastPassId = 1;
      HasParticipatedPass = false;
      SupervisorUpgradePropDict.Clear();
      DrawPackLoop = 1;
      // Cleared last; the map keeps its identity, so any code holding the PiecePropPackBuyingData
      // reference sees it empty afterwards.
      PiecePropPackBuyingData.Clear();
    }
    /// <summary>
    /// Shared parser whose factory builds each instance with the parameterless constructor, so
    /// parsed records start from zero, false and empty values, not from OnCreate's values, and only
    /// tags present in the input change them.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SupervisorData> Parser {
      get { return _parser; }
    }

    /// <summary>
    /// Looks up the first message type in SupervisorDataReflection's file descriptor;
    /// reflection-based tools such as the JsonFormatter used by ToString read field names and
    /// numbers from it rather than from this class.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Dortario.PB.SupervisorDataReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation that forwards to the static Descriptor, so code holding the
    /// message through the interface sees the same descriptor as code using the type directly.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every scalar at 0 or false, every map empty and every HashSetInt field pointing at
    /// the fresh empty set from its initializer; none of OnCreate's starting values are applied.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SupervisorData() {
    }
    /// <summary>
    /// Copies field by field: scalars by value, maps through MapField.Clone so the copy's maps are
    /// separate instances holding the same entries, and HashSetInt fields through HashSetInt's own
    /// Clone. Unknown fields are cloned as well, so the copy keeps any unrecognised data the source
    /// had read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SupervisorData(SupervisorData other) : this() {
      isFreeDrawToday_ = other.isFreeDrawToday_;
      hasSupervisor_ = other.hasSupervisor_.Clone();
      supervisorLevelData_ = other.supervisorLevelData_.Clone();
      supervisorStarData_ = other.supervisorStarData_.Clone();
      supervisorIsWorking_ = other.supervisorIsWorking_.Clone();
      normalDrawCount_ = other.normalDrawCount_;
      premiumDrawCount_ = other.premiumDrawCount_;
      normalDrawLevel_ = other.normalDrawLevel_;
      premiumNoLegendaryCount_ = other.premiumNoLegendaryCount_;
      hasInitializedUnlockedDeviceIdSet_ = other.hasInitializedUnlockedDeviceIdSet_;
      // A null set in the source stays null in the copy rather than becoming an empty set; the
      // difference matters because WriteTo omits a null set but still writes tag 90 for an empty
      // one.
      unlockedDeviceIdSet_ = other.unlockedDeviceIdSet_ != null ? other.unlockedDeviceIdSet_.Clone() : null;
      hasParticipatedDraw_ = other.hasParticipatedDraw_;
      newSupervisors_ = other.newSupervisors_ != null ? other.newSupervisors_.Clone() : null;
      lastWatchedVideoTime_ = other.lastWatchedVideoTime_;
      drawPackLevel_ = other.drawPackLevel_;
      lastOpenDrawPackTime_ = other.lastOpenDrawPackTime_;
      lastOpenPiecePropPackTime_ = other.lastOpenPiecePropPackTime_;
      piecePropPackPiecePropId_ = other.piecePropPackPiecePropId_;
      piecePropPackLevel_ = other.piecePropPackLevel_;
      passLevel_ = other.passLevel_;
      passId_ = other.passId_;
      hasClaimedNormalLevel_ = other.hasClaimedNormalLevel_ != null ? other.hasClaimedNormalLevel_.Clone() : null;
      hasClaimedVipLevel_ = other.hasClaimedVipLevel_ != null ? other.hasClaimedVipLevel_.Clone() : null;
      isVipAble_ = other.isVipAble_;
      allPassExp_ = other.allPassExp_;
      hasClaimedPassTaskReward_ = other.hasClaimedPassTaskReward_ != null ? other.hasClaimedPassTaskReward_.Clone() : null;
      lastUnClaimedPassNormalRewards_ = other.lastUnClaimedPassNormalRewards_ != null ? other.lastUnClaimedPassNormalRewards_.Clone() : null;
      lastUnClaimedPassVipRewards_ = other.lastUnClaimedPassVipRewards_ != null ? other.lastUnClaimedPassVipRewards_.Clone() : null;
      lastVipAvailable_ = other.lastVipAvailable_;
      lastPassId_ = other.lastPassId_;
      hasParticipatedPass_ = other.hasParticipatedPass_;
      // The double-valued map clones the same way; its keys and values are value types, so the
      // copy's map shares no mutable entries with the source.
      supervisorUpgradePropDict_ = other.supervisorUpgradePropDict_.Clone();
      lastHasBoughtDrawPackLoop_ = other.lastHasBoughtDrawPackLoop_;
      drawPackLoop_ = other.drawPackLoop_;
      currentGrowthPackRound_ = other.currentGrowthPackRound_;
      currentGrowthPackState_ = other.currentGrowthPackState_;
      currentGrowthPackPayTag_ = other.currentGrowthPackPayTag_;
      hasPurchasedGrowthPack_ = other.hasPurchasedGrowthPack_;
      claimedGrowthPackIdSet_ = other.claimedGrowthPackIdSet_ != null ? other.claimedGrowthPackIdSet_.Clone() : null;
      claimableRewardMap_ = other.claimableRewardMap_.Clone();
      piecePropPackBuyingData_ = other.piecePropPackBuyingData_.Clone();
      piecePropPackLoop_ = other.piecePropPackLoop_;
      todayAdDrawCount_ = other.todayAdDrawCount_;
      // UnknownFieldSet.Clone accepts null, covering the usual case where nothing unrecognised was
      // ever read.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Entry point for IDeepCloneable and simply delegates to the copy constructor, so a field
    /// missing there is missing from every clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SupervisorData Clone() {
      return new SupervisorData(this);
    }

    /// <summary>Field number for the "isFreeDrawToday" field.</summary>
    public const int IsFreeDrawTodayFieldNumber = 1;
    /// <summary>
    /// Field 1, written under raw tag 8 (1 &lt;&lt; 3 | 0, a varint) only when true, so false and
    /// absent decode identically.
    /// </summary>
    private bool isFreeDrawToday_;
    ///<summary> 今天是否已经免费抽取过</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsFreeDrawToday {
      get { return isFreeDrawToday_; }
      set {
        isFreeDrawToday_ = value;
      }
    }

    /// <summary>Field number for the "hasSupervisor" field.</summary>
    public const int HasSupervisorFieldNumber = 2;
    /// <summary>
    /// Readonly, so the property has no setter and every reset, merge or parse mutates this one
    /// instance. On the wire it is field 2: each entry is a nested message tagged 18 (2 &lt;&lt; 3
    /// | 2) holding an int key as field 1 and a bool value as field 2, as set up in
    /// _map_hasSupervisor_codec.
    /// </summary>
    private readonly pbc::MapField<int, bool> hasSupervisor_ = new pbc::MapField<int, bool>();
    ///<summary> 当前拥有的督导员
    /// Key: 督导员Id Value:是否拥有 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, bool> HasSupervisor {
      get { return hasSupervisor_; }
    }

    /// <summary>Field number for the "supervisorLevelData" field.</summary>
    public const int SupervisorLevelDataFieldNumber = 3;
    /// <summary>
    /// Field 3 map of int to int, one entry per key under tag 26 (3 &lt;&lt; 3 | 2); merging
    /// another record overwrites values for keys both share and adds the rest.
    /// </summary>
    private readonly pbc::MapField<int, int> supervisorLevelData_ = new pbc::MapField<int, int>();
    ///<summary> 督导员等级数据
    /// Key: 督导员Id Value:督导员等级 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> SupervisorLevelData {
      get { return supervisorLevelData_; }
    }

    /// <summary>Field number for the "supervisorStarData" field.</summary>
    public const int SupervisorStarDataFieldNumber = 4;
    /// <summary>
    /// Field 4, entries under tag 34; laid out like the level map, and nothing in this type ties
    /// the two together, so a key can exist in one without the other.
    /// </summary>
    private readonly pbc::MapField<int, int> supervisorStarData_ = new pbc::MapField<int, int>();
    ///<summary> 督导员升星数据
    /// Key: 督导员Id Value:督导员升星数量 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> SupervisorStarData {
      get { return supervisorStarData_; }
    }

    /// <summary>Field number for the "supervisorIsWorking" field.</summary>
    public const int SupervisorIsWorkingFieldNumber = 5;
    /// <summary>
    /// Field 5 map of int to bool, entries under tag 42, using the same codec shape as
    /// HasSupervisor.
    /// </summary>
    private readonly pbc::MapField<int, bool> supervisorIsWorking_ = new pbc::MapField<int, bool>();
    ///<summary>/ 督导员状态
    /// Key: 督导员Id Value:督导员状态 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, bool> SupervisorIsWorking {
      get { return supervisorIsWorking_; }
    }

    /// <summary>Field number for the "normalDrawCount" field.</summary>
    public const int NormalDrawCountFieldNumber = 6;
    /// <summary>
    /// Field 6, tag 48, written with WriteInt32: 0 costs nothing, 300 costs 1 tag byte plus 2
    /// varint bytes, and any negative value costs 10 varint bytes.
    /// </summary>
    private int normalDrawCount_;
    ///<summary> 普通抽奖次数
    /// 用于计算下一次的抽奖概率 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NormalDrawCount {
      get { return normalDrawCount_; }
      set {
        normalDrawCount_ = value;
      }
    }

    /// <summary>Field number for the "premiumDrawCount" field.</summary>
    public const int PremiumDrawCountFieldNumber = 7;
    /// <summary>
    /// Field 7, tag 56. Like every int scalar here, merging from a record where it is 0 leaves the
    /// current value alone, so a merge can change it but never set it to 0.
    /// </summary>
    private int premiumDrawCount_;
    ///<summary> 高级抽奖次数
    /// 用于计算下一次的抽奖概率 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PremiumDrawCount {
      get { return premiumDrawCount_; }
      set {
        premiumDrawCount_ = value;
      }
    }

    /// <summary>Field number for the "normalDrawLevel" field.</summary>
    public const int NormalDrawLevelFieldNumber = 8;
    /// <summary>
    /// Field 8, tag 64; OnCreate starts it at 1, but a freshly constructed instance holds 0.
    /// </summary>
    private int normalDrawLevel_;
    ///<summary> 普通抽取的等级 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int NormalDrawLevel {
      get { return normalDrawLevel_; }
      set {
        normalDrawLevel_ = value;
      }
    }

    /// <summary>Field number for the "premiumNoLegendaryCount" field.</summary>
    public const int PremiumNoLegendaryCountFieldNumber = 9;
    /// <summary>
    /// Field 9, tag 72 (9 × 8 + 0). Fields 1 to 15 take a one-byte tag, which is why CalculateSize
    /// adds 1 for them and 2 from field 16 onward.
    /// </summary>
    private int premiumNoLegendaryCount_;
    ///<summary> 高级抽取，连续不出橙卡的次数 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PremiumNoLegendaryCount {
      get { return premiumNoLegendaryCount_; }
      set {
        premiumNoLegendaryCount_ = value;
      }
    }

    /// <summary>Field number for the "hasInitializedUnlockedDeviceIdSet" field.</summary>
    public const int HasInitializedUnlockedDeviceIdSetFieldNumber = 10;
    /// <summary>
    /// Field 10, tag 80; a bool kept apart from UnlockedDeviceIdSet, so it can be true while the
    /// set is empty or the reverse, and OnCreate resets both together.
    /// </summary>
    private bool hasInitializedUnlockedDeviceIdSet_;
    ///<summary> 有没有初始化已解锁的设备Id </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasInitializedUnlockedDeviceIdSet {
      get { return hasInitializedUnlockedDeviceIdSet_; }
      set {
        hasInitializedUnlockedDeviceIdSet_ = value;
      }
    }

    /// <summary>Field number for the "unlockedDeviceIdSet" field.</summary>
    public const int UnlockedDeviceIdSetFieldNumber = 11;
    /// <summary>
    /// Field 11, a nested HashSetInt under tag 90 (11 &lt;&lt; 3 | 2). Unlike the maps this
    /// reference is replaceable, including with null; null suppresses the tag entirely, while the
    /// default empty set is still written with its tag and length.
    /// </summary>
    private HashSetInt unlockedDeviceIdSet_ = new HashSetInt();
    ///<summary> 已解锁的设备Id集合 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt UnlockedDeviceIdSet {
      get { return unlockedDeviceIdSet_; }
      set {
        unlockedDeviceIdSet_ = value;
      }
    }

    /// <summary>Field number for the "hasParticipatedDraw" field.</summary>
    public const int HasParticipatedDrawFieldNumber = 12;
    /// <summary>
    /// Field 12, tag 96; read back with ReadBool, so any non-zero varint in the input becomes true.
    /// </summary>
    private bool hasParticipatedDraw_;
    ///<summary> 是否参加了抽奖
    /// 用于引导第三步 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasParticipatedDraw {
      get { return hasParticipatedDraw_; }
      set {
        hasParticipatedDraw_ = value;
      }
    }

    /// <summary>Field number for the "newSupervisors" field.</summary>
    public const int NewSupervisorsFieldNumber = 13;
    /// <summary>
    /// Field 13, nested set under tag 106; parsing into an instance that already holds a set merges
    /// the incoming elements into it through ReadMessage instead of replacing it.
    /// </summary>
    private HashSetInt newSupervisors_ = new HashSetInt();
    ///<summary> 获取的新楼层督导员Id集合 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt NewSupervisors {
      get { return newSupervisors_; }
      set {
        newSupervisors_ = value;
      }
    }

    /// <summary>Field number for the "lastWatchedVideoTime" field.</summary>
    public const int LastWatchedVideoTimeFieldNumber = 14;
    /// <summary>
    /// Field 14, tag 112, a signed 64-bit varint stored only when non-zero, so a time of 0 and no
    /// time at all are the same after a round trip.
    /// </summary>
    private long lastWatchedVideoTime_;
    ///<summary> 上次观看视频的时间戳 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastWatchedVideoTime {
      get { return lastWatchedVideoTime_; }
      set {
        lastWatchedVideoTime_ = value;
      }
    }

    /// <summary>Field number for the "drawPackLevel" field.</summary>
    public const int DrawPackLevelFieldNumber = 15;
    /// <summary>
    /// Field 15, tag 120, the last field whose tag fits in one byte; OnCreate starts it at 1.
    /// </summary>
    private int drawPackLevel_;
    ///<summary> 当前督导员卡包等级 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DrawPackLevel {
      get { return drawPackLevel_; }
      set {
        drawPackLevel_ = value;
      }
    }

    /// <summary>Field number for the "lastOpenDrawPackTime" field.</summary>
    public const int LastOpenDrawPackTimeFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first needing a two-byte tag: 16 &lt;&lt; 3 = 128, whose varint bytes are
    /// 128, 1, matching WriteRawTag(128, 1) and the single case 128 in the read switch.
    /// </summary>
    private long lastOpenDrawPackTime_;
    ///<summary> 上次打开督导员卡包的时间 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastOpenDrawPackTime {
      get { return lastOpenDrawPackTime_; }
      set {
        lastOpenDrawPackTime_ = value;
      }
    }

    /// <summary>Field number for the "lastOpenPiecePropPackTime" field.</summary>
    public const int LastOpenPiecePropPackTimeFieldNumber = 17;
    /// <summary>
    /// Field 17, an int64 under tag 136, written as bytes 136, 1.
    /// </summary>
    private long lastOpenPiecePropPackTime_;
    ///<summary> 上次打开碎片道具礼包的时间 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastOpenPiecePropPackTime {
      get { return lastOpenPiecePropPackTime_; }
      set {
        lastOpenPiecePropPackTime_ = value;
      }
    }

    /// <summary>Field number for the "piecePropPackPiecePropId" field.</summary>
    public const int PiecePropPackPiecePropIdFieldNumber = 18;
    /// <summary>
    /// Field 18, tag 144; OnCreate does not reset it, so its value survives a reset of the rest of
    /// the record.
    /// </summary>
    private int piecePropPackPiecePropId_;
    ///<summary> 碎片道具礼包的ProductPropId </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PiecePropPackPiecePropId {
      get { return piecePropPackPiecePropId_; }
      set {
        piecePropPackPiecePropId_ = value;
      }
    }

    /// <summary>Field number for the "piecePropPackLevel" field.</summary>
    public const int PiecePropPackLevelFieldNumber = 19;
    /// <summary>
    /// Field 19, tag 152; OnCreate starts it at 1.
    /// </summary>
    private int piecePropPackLevel_;
    ///<summary> 碎片道具礼包等级 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PiecePropPackLevel {
      get { return piecePropPackLevel_; }
      set {
        piecePropPackLevel_ = value;
      }
    }

    /// <summary>Field number for the "passLevel" field.</summary>
    public const int PassLevelFieldNumber = 20;
    /// <summary>
    /// Field 20, tag 160; OnCreate starts it at 1, and nothing in this type derives it from
    /// AllPassExp or the reverse.
    /// </summary>
    private int passLevel_;
    ///<summary> 当前合成奖励进度
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PassLevel {
      get { return passLevel_; }
      set {
        passLevel_ = value;
      }
    }

    /// <summary>Field number for the "passId" field.</summary>
    public const int PassIdFieldNumber = 21;
    /// <summary>
    /// Field 21, tag 168; LastPassId is a separate value also reset to 1, so right after OnCreate
    /// both ids are equal.
    /// </summary>
    private int passId_;
    ///<summary> 当前通行证Id </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PassId {
      get { return passId_; }
      set {
        passId_ = value;
      }
    }

    /// <summary>Field number for the "hasClaimedNormalLevel" field.</summary>
    public const int HasClaimedNormalLevelFieldNumber = 22;
    /// <summary>
    /// Field 22, nested set under tag 178 = 22 &lt;&lt; 3 | 2, written as bytes 178, 1.
    /// </summary>
    private HashSetInt hasClaimedNormalLevel_ = new HashSetInt();
    ///<summary> 合成进度的普通奖励已领取的集合 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt HasClaimedNormalLevel {
      get { return hasClaimedNormalLevel_; }
      set {
        hasClaimedNormalLevel_ = value;
      }
    }

    /// <summary>Field number for the "hasClaimedVipLevel" field.</summary>
    public const int HasClaimedVipLevelFieldNumber = 23;
    /// <summary>
    /// Field 23, nested set under tag 186, written as bytes 186, 1.
    /// </summary>
    private HashSetInt hasClaimedVipLevel_ = new HashSetInt();
    ///<summary> 合成进度的高级奖励已领取的集合 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt HasClaimedVipLevel {
      get { return hasClaimedVipLevel_; }
      set {
        hasClaimedVipLevel_ = value;
      }
    }

    /// <summary>Field number for the "isVipAble" field.</summary>
    public const int IsVipAbleFieldNumber = 24;
    /// <summary>
    /// Field 24, tag 192; a true value costs 3 bytes, two tag bytes plus one for the bool, as
    /// CalculateSize adds 2 + 1.
    /// </summary>
    private bool isVipAble_;
    ///<summary> 是否激活成就高级通行证 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsVipAble {
      get { return isVipAble_; }
      set {
        isVipAble_ = value;
      }
    }

    /// <summary>Field number for the "allPassExp" field.</summary>
    public const int AllPassExpFieldNumber = 25;
    /// <summary>
    /// Field 25, an int32 under tag 200.
    /// </summary>
    private int allPassExp_;
    ///<summary> 所有纸牌到达合成阶段所累计任务的合成奖励进度经验值
    /// 用于快速计算升级后的Level进度差 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int AllPassExp {
      get { return allPassExp_; }
      set {
        allPassExp_ = value;
      }
    }

    /// <summary>Field number for the "hasClaimedPassTaskReward" field.</summary>
    public const int HasClaimedPassTaskRewardFieldNumber = 26;
    /// <summary>
    /// Field 26, nested set under tag 210.
    /// </summary>
    private HashSetInt hasClaimedPassTaskReward_ = new HashSetInt();
    ///<summary> 已领取纸牌合成阶段进度奖励的的珍藏纸牌任务Id集合 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt HasClaimedPassTaskReward {
      get { return hasClaimedPassTaskReward_; }
      set {
        hasClaimedPassTaskReward_ = value;
      }
    }

    /// <summary>Field number for the "lastUnClaimedPassNormalRewards" field.</summary>
    public const int LastUnClaimedPassNormalRewardsFieldNumber = 27;
    /// <summary>
    /// Field 27, nested set under tag 218; OnCreate clears it through its current reference, so it
    /// must not be null at that point.
    /// </summary>
    private HashSetInt lastUnClaimedPassNormalRewards_ = new HashSetInt();
    ///<summary> (上个通行证)储存还没领取普通奖励的level </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt LastUnClaimedPassNormalRewards {
      get { return lastUnClaimedPassNormalRewards_; }
      set {
        lastUnClaimedPassNormalRewards_ = value;
      }
    }

    /// <summary>Field number for the "lastUnClaimedPassVipRewards" field.</summary>
    public const int LastUnClaimedPassVipRewardsFieldNumber = 28;
    /// <summary>
    /// Field 28, nested set under tag 226.
    /// </summary>
    private HashSetInt lastUnClaimedPassVipRewards_ = new HashSetInt();
    ///<summary> (上个通行证)储存还没领取的vip奖励的level </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt LastUnClaimedPassVipRewards {
      get { return lastUnClaimedPassVipRewards_; }
      set {
        lastUnClaimedPassVipRewards_ = value;
      }
    }

    /// <summary>Field number for the "lastVipAvailable" field.</summary>
    public const int LastVipAvailableFieldNumber = 29;
    /// <summary>
    /// Field 29, bool under tag 232.
    /// </summary>
    private bool lastVipAvailable_;
    ///<summary> 上次通行证是否可以激活VIP通行证 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool LastVipAvailable {
      get { return lastVipAvailable_; }
      set {
        lastVipAvailable_ = value;
      }
    }

    /// <summary>Field number for the "lastPassId" field.</summary>
    public const int LastPassIdFieldNumber = 30;
    /// <summary>
    /// Field 30, int32 under tag 240; OnCreate starts it at 1.
    /// </summary>
    private int lastPassId_;
    ///<summary> 上个通行证的Id </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastPassId {
      get { return lastPassId_; }
      set {
        lastPassId_ = value;
      }
    }

    /// <summary>Field number for the "hasParticipatedPass" field.</summary>
    public const int HasParticipatedPassFieldNumber = 31;
    /// <summary>
    /// Field 31, tag 248, the last field whose raw tag is written as the pair (x, 1).
    /// </summary>
    private bool hasParticipatedPass_;
    ///<summary> 是否参与了通行证,用于引导
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasParticipatedPass {
      get { return hasParticipatedPass_; }
      set {
        hasParticipatedPass_ = value;
      }
    }

    /// <summary>Field number for the "supervisorUpgradePropDict" field.</summary>
    public const int SupervisorUpgradePropDictFieldNumber = 32;
    /// <summary>
    /// Field 32 map of int to double under tag 258 (32 &lt;&lt; 3 | 2, bytes 130, 2). ForDouble(17)
    /// makes each value field 2 with wire type 1, so every value occupies a fixed 8 bytes
    /// regardless of magnitude.
    /// </summary>
    private readonly pbc::MapField<int, double> supervisorUpgradePropDict_ = new pbc::MapField<int, double>();
    ///<summary> 督导员升级道具字典
    /// Key:督导员Id Value:进度 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, double> SupervisorUpgradePropDict {
      get { return supervisorUpgradePropDict_; }
    }

    /// <summary>Field number for the "lastHasBoughtDrawPackLoop" field.</summary>
    public const int LastHasBoughtDrawPackLoopFieldNumber = 33;
    /// <summary>
    /// Field 33, tag 264 written as bytes 136, 2 (8 + 2 × 128). Copied, compared and merged like
    /// the other ints but not reset by OnCreate.
    /// </summary>
    private int lastHasBoughtDrawPackLoop_;
    /// <summary>
    /// 上一次购买卡包的轮回
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int LastHasBoughtDrawPackLoop {
      get { return lastHasBoughtDrawPackLoop_; }
      set {
        lastHasBoughtDrawPackLoop_ = value;
      }
    }

    /// <summary>Field number for the "drawPackLoop" field.</summary>
    public const int DrawPackLoopFieldNumber = 34;
    /// <summary>
    /// Field 34, tag 272 (bytes 144, 2); OnCreate starts it at 1.
    /// </summary>
    private int drawPackLoop_;
    /// <summary>
    /// 督导员卡包轮数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int DrawPackLoop {
      get { return drawPackLoop_; }
      set {
        drawPackLoop_ = value;
      }
    }

    /// <summary>Field number for the "currentGrowthPackRound" field.</summary>
    public const int CurrentGrowthPackRoundFieldNumber = 35;
    /// <summary>
    /// Field 35, tag 280; not reset by OnCreate.
    /// </summary>
    private int currentGrowthPackRound_;
    ///<summary> 当前成长礼包轮次
    /// 在成长礼包Id中第几个 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentGrowthPackRound {
      get { return currentGrowthPackRound_; }
      set {
        currentGrowthPackRound_ = value;
      }
    }

    /// <summary>Field number for the "currentGrowthPackState" field.</summary>
    public const int CurrentGrowthPackStateFieldNumber = 36;
    /// <summary>
    /// Field 36, tag 288; stored as a plain int with no range check in this type, so any int
    /// round-trips unchanged.
    /// </summary>
    private int currentGrowthPackState_;
    ///<summary> 当前成长礼包状态值
    /// 未开启，已开启-未购买(bool1==false)，已开启-已购买 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentGrowthPackState {
      get { return currentGrowthPackState_; }
      set {
        currentGrowthPackState_ = value;
      }
    }

    /// <summary>Field number for the "currentGrowthPackPayTag" field.</summary>
    public const int CurrentGrowthPackPayTagFieldNumber = 37;
    /// <summary>
    /// Field 37, tag 296; not reset by OnCreate.
    /// </summary>
    private int currentGrowthPackPayTag_;
    ///<summary> 已拥有的成长礼包属性tag
    /// 激活hit时读取属性 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CurrentGrowthPackPayTag {
      get { return currentGrowthPackPayTag_; }
      set {
        currentGrowthPackPayTag_ = value;
      }
    }

    /// <summary>Field number for the "hasPurchasedGrowthPack" field.</summary>
    public const int HasPurchasedGrowthPackFieldNumber = 38;
    /// <summary>
    /// Field 38, bool under tag 304.
    /// </summary>
    private bool hasPurchasedGrowthPack_;
    ///<summary> 是否已经购买过成长礼包
    /// 纸牌对局界面纸牌购买成长礼包 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasPurchasedGrowthPack {
      get { return hasPurchasedGrowthPack_; }
      set {
        hasPurchasedGrowthPack_ = value;
      }
    }

    /// <summary>Field number for the "claimedGrowthPackIdSet" field.</summary>
    public const int ClaimedGrowthPackIdSetFieldNumber = 39;
    /// <summary>
    /// Field 39, nested set under tag 314, written as bytes 186, 2.
    /// </summary>
    private HashSetInt claimedGrowthPackIdSet_ = new HashSetInt();
    ///<summary> 当前成长礼包已领取的礼包Id集合 </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public HashSetInt ClaimedGrowthPackIdSet {
      get { return claimedGrowthPackIdSet_; }
      set {
        claimedGrowthPackIdSet_ = value;
      }
    }

    /// <summary>Field number for the "claimableRewardMap" field.</summary>
    public const int ClaimableRewardMapFieldNumber = 40;
    /// <summary>
    /// Field 40 map of int to double under tag 322, encoded like SupervisorUpgradePropDict with
    /// fixed 8-byte values.
    /// </summary>
    private readonly pbc::MapField<int, double> claimableRewardMap_ = new pbc::MapField<int, double>();
    ///<summary> 等级 联系奖励ID </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, double> ClaimableRewardMap {
      get { return claimableRewardMap_; }
    }

    /// <summary>Field number for the "piecePropPackBuyingData" field.</summary>
    public const int PiecePropPackBuyingDataFieldNumber = 41;
    /// <summary>
    /// Field 41 map of int to int under tag 330; OnCreate clears it along with the other maps.
    /// </summary>
    private readonly pbc::MapField<int, int> piecePropPackBuyingData_ = new pbc::MapField<int, int>();
    ///<summary> 卡牌碎片包时间段购买的数量
    /// PropId，Quantity 数量
    /// 首次进来的时候，服务器主动推送24小时可充值的金额。每0点 之后重置数量
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, int> PiecePropPackBuyingData {
      get { return piecePropPackBuyingData_; }
    }

    /// <summary>Field number for the "piecePropPackLoop" field.</summary>
    public const int PiecePropPackLoopFieldNumber = 42;
    /// <summary>
    /// Field 42, tag 336 (bytes 208, 2); not reset by OnCreate.
    /// </summary>
    private int piecePropPackLoop_;
    /// <summary>
    /// / 卡牌碎片包pack轮数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int PiecePropPackLoop {
      get { return piecePropPackLoop_; }
      set {
        piecePropPackLoop_ = value;
      }
    }

    /// <summary>Field number for the "TodayAdDrawCount" field.</summary>
    public const int TodayAdDrawCountFieldNumber = 43;
    /// <summary>
    /// Field 43, tag 344 (bytes 216, 2 = 88 + 2 × 128), the highest field number in the record; not
    /// reset by OnCreate, so it keeps its value across a reset.
    /// </summary>
    private int todayAdDrawCount_;
    /// <summary>
    /// 当日广告抽奖
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayAdDrawCount {
      get { return todayAdDrawCount_; }
      set {
        todayAdDrawCount_ = value;
      }
    }

    /// <summary>
    /// Routes object comparisons to the typed overload; an argument of any other type becomes null
    /// through the as cast and so compares unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SupervisorData);
    }

    /// <summary>
    /// Compares every field in declaration order and returns at the first difference. Scalars
    /// compare by value, maps by content, and HashSetInt fields through object.Equals; unknown
    /// fields take part too, so two records with identical known fields but different unrecognised
    /// data are unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SupervisorData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IsFreeDrawToday != other.IsFreeDrawToday) return false;
      // MapField.Equals checks the count and then looks up each key, so two maps filled in
      // different orders are equal.
      if (!HasSupervisor.Equals(other.HasSupervisor)) return false;
      if (!SupervisorLevelData.Equals(other.SupervisorLevelData)) return false;
      if (!SupervisorStarData.Equals(other.SupervisorStarData)) return false;
      if (!SupervisorIsWorking.Equals(other.SupervisorIsWorking)) return false;
      if (NormalDrawCount != other.NormalDrawCount) return false;
      if (PremiumDrawCount != other.PremiumDrawCount) return false;
      if (NormalDrawLevel != other.NormalDrawLevel) return false;
      if (PremiumNoLegendaryCount != other.PremiumNoLegendaryCount) return false;
      if (HasInitializedUnlockedDeviceIdSet != other.HasInitializedUnlockedDeviceIdSet) return false;
      // object.Equals returns true for two nulls, false when only one side is null, and otherwise
      // defers to HashSetInt's own Equals.
      if (!object.Equals(UnlockedDeviceIdSet, other.UnlockedDeviceIdSet)) return false;
      if (HasParticipatedDraw != other.HasParticipatedDraw) return false;
      if (!object.Equals(NewSupervisors, other.NewSupervisors)) return false;
      if (LastWatchedVideoTime != other.LastWatchedVideoTime) return false;
      if (DrawPackLevel != other.DrawPackLevel) return false;
      if (LastOpenDrawPackTime != other.LastOpenDrawPackTime) return false;
      if (LastOpenPiecePropPackTime != other.LastOpenPiecePropPackTime) return false;
      if (PiecePropPackPiecePropId != other.PiecePropPackPiecePropId) return false;
      if (PiecePropPackLevel != other.PiecePropPackLevel) return false;
      if (PassLevel != other.PassLevel) return false;
      if (PassId != other.PassId) return false;
      if (!object.Equals(HasClaimedNormalLevel, other.HasClaimedNormalLevel)) return false;
      if (!object.Equals(HasClaimedVipLevel, other.HasClaimedVipLevel)) return false;
      if (IsVipAble != other.IsVipAble) return false;
      if (AllPassExp != other.AllPassExp) return false;
      if (!object.Equals(HasClaimedPassTaskReward, other.HasClaimedPassTaskReward)) return false;
      if (!object.Equals(LastUnClaimedPassNormalRewards, other.LastUnClaimedPassNormalRewards)) return false;
      if (!object.Equals(LastUnClaimedPassVipRewards, other.LastUnClaimedPassVipRewards)) return false;
      if (LastVipAvailable != other.LastVipAvailable) return false;
      if (LastPassId != other.LastPassId) return false;
      if (HasParticipatedPass != other.HasParticipatedPass) return false;
      if (!SupervisorUpgradePropDict.Equals(other.SupervisorUpgradePropDict)) return false;
      if (LastHasBoughtDrawPackLoop != other.LastHasBoughtDrawPackLoop) return false;
      if (DrawPackLoop != other.DrawPackLoop) return false;
      if (CurrentGrowthPackRound != other.CurrentGrowthPackRound) return false;
      if (CurrentGrowthPackState != other.CurrentGrowthPackState) return false;
      if (CurrentGrowthPackPayTag != other.CurrentGrowthPackPayTag) return false;
      if (HasPurchasedGrowthPack != other.HasPurchasedGrowthPack) return false;
      if (!object.Equals(ClaimedGrowthPackIdSet, other.ClaimedGrowthPackIdSet)) return false;
      if (!ClaimableRewardMap.Equals(other.ClaimableRewardMap)) return false;
      if (!PiecePropPackBuyingData.Equals(other.PiecePropPackBuyingData)) return false;
      if (PiecePropPackLoop != other.PiecePropPackLoop) return false;
      if (TodayAdDrawCount != other.TodayAdDrawCount) return false;
      // The static object.Equals makes two records that never saw an unknown tag (both null)
      // match.
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Starts at 1 and XORs in each field's hash, skipping scalars at 0 or false and null sets.
    /// Example before the map and set terms: IsFreeDrawToday true contributes true.GetHashCode() =
    /// 1, giving 1 ^ 1 = 0, then NormalDrawCount 6 gives 0 ^ 6 = 6. XOR cancels, so two true bools
    /// give 1 ^ 1 ^ 1 = 1, the same as neither, and different records can share a hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (IsFreeDrawToday != false) hash ^= IsFreeDrawToday.GetHashCode();
      // Maps are XORed without a check because the readonly map fields are never null.
      hash ^= HasSupervisor.GetHashCode();
      hash ^= SupervisorLevelData.GetHashCode();
      hash ^= SupervisorStarData.GetHashCode();
      hash ^= SupervisorIsWorking.GetHashCode();
      if (NormalDrawCount != 0) hash ^= NormalDrawCount.GetHashCode();
      if (PremiumDrawCount != 0) hash ^= PremiumDrawCount.GetHashCode();
      if (NormalDrawLevel != 0) hash ^= NormalDrawLevel.GetHashCode();
      if (PremiumNoLegendaryCount != 0) hash ^= PremiumNoLegendaryCount.GetHashCode();
      if (HasInitializedUnlockedDeviceIdSet != false) hash ^= HasInitializedUnlockedDeviceIdSet.GetHashCode();
      // Tests the backing field before calling through the property, because the set reference may
      // have been assigned null.
      if (unlockedDeviceIdSet_ != null) hash ^= UnlockedDeviceIdSet.GetHashCode();
      if (HasParticipatedDraw != false) hash ^= HasParticipatedDraw.GetHashCode();
      if (newSupervisors_ != null) hash ^= NewSupervisors.GetHashCode();
      if (LastWatchedVideoTime != 0L) hash ^= LastWatchedVideoTime.GetHashCode();
      if (DrawPackLevel != 0) hash ^= DrawPackLevel.GetHashCode();
      if (LastOpenDrawPackTime != 0L) hash ^= LastOpenDrawPackTime.GetHashCode();
      if (LastOpenPiecePropPackTime != 0L) hash ^= LastOpenPiecePropPackTime.GetHashCode();
      if (PiecePropPackPiecePropId != 0) hash ^= PiecePropPackPiecePropId.GetHashCode();
      if (PiecePropPackLevel != 0) hash ^= PiecePropPackLevel.GetHashCode();
      if (PassLevel != 0) hash ^= PassLevel.GetHashCode();
      if (PassId != 0) hash ^= PassId.GetHashCode();
      if (hasClaimedNormalLevel_ != null) hash ^= HasClaimedNormalLevel.GetHashCode();
      if (hasClaimedVipLevel_ != null) hash ^= HasClaimedVipLevel.GetHashCode();
      if (IsVipAble != false) hash ^= IsVipAble.GetHashCode();
      if (AllPassExp != 0) hash ^= AllPassExp.GetHashCode();
      if (hasClaimedPassTaskReward_ != null) hash ^= HasClaimedPassTaskReward.GetHashCode();
      if (lastUnClaimedPassNormalRewards_ != null) hash ^= LastUnClaimedPassNormalRewards.GetHashCode();
      if (lastUnClaimedPassVipRewards_ != null) hash ^= LastUnClaimedPassVipRewards.GetHashCode();
      if (LastVipAvailable != false) hash ^= LastVipAvailable.GetHashCode();
      if (LastPassId != 0) hash ^= LastPassId.GetHashCode();
      if (HasParticipatedPass != false) hash ^= HasParticipatedPass.GetHashCode();
      hash ^= SupervisorUpgradePropDict.GetHashCode();
      if (LastHasBoughtDrawPackLoop != 0) hash ^= LastHasBoughtDrawPackLoop.GetHashCode();
      if (DrawPackLoop != 0) hash ^= DrawPackLoop.GetHashCode();
      if (CurrentGrowthPackRound != 0) hash ^= CurrentGrowthPackRound.GetHashCode();
      if (CurrentGrowthPackState != 0) hash ^= CurrentGrowthPackState.GetHashCode();
      if (CurrentGrowthPackPayTag != 0) hash ^= CurrentGrowthPackPayTag.GetHashCode();
      if (HasPurchasedGrowthPack != false) hash ^= HasPurchasedGrowthPack.GetHashCode();
      if (claimedGrowthPackIdSet_ != null) hash ^= ClaimedGrowthPackIdSet.GetHashCode();
      hash ^= ClaimableRewardMap.GetHashCode();
      hash ^= PiecePropPackBuyingData.GetHashCode();
      if (PiecePropPackLoop != 0) hash ^= PiecePropPackLoop.GetHashCode();
      if (TodayAdDrawCount != 0) hash ^= TodayAdDrawCount.GetHashCode();
      // Unknown fields count only when present, matching the last step of Equals.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Produces a JSON diagnostic string through the protobuf JsonFormatter, which walks the
    /// descriptor rather than this class's members.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Emits fields in ascending field-number order, each as a raw tag followed by its value; zero
    /// or false scalars and null sets are skipped, maps write one tagged entry per key, and unknown
    /// fields go last. Each condition here has a twin in CalculateSize; if one changes without the
    /// other, the buffer size or length prefix computed from CalculateSize no longer matches the
    /// bytes written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (IsFreeDrawToday != false) {
        // Tag 8 is field 1 with wire type 0, a varint: 1 << 3 | 0.
        output.WriteRawTag(8);
        output.WriteBool(IsFreeDrawToday);
      }
      // A map writes nothing when empty and otherwise one length-delimited entry per key, all
      // under the same tag, 18 here.
      hasSupervisor_.WriteTo(output, _map_hasSupervisor_codec);
      supervisorLevelData_.WriteTo(output, _map_supervisorLevelData_codec);
      supervisorStarData_.WriteTo(output, _map_supervisorStarData_codec);
      supervisorIsWorking_.WriteTo(output, _map_supervisorIsWorking_codec);
      if (NormalDrawCount != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(NormalDrawCount);
      }
      if (PremiumDrawCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(PremiumDrawCount);
      }
      if (NormalDrawLevel != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(NormalDrawLevel);
      }
      if (PremiumNoLegendaryCount != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(PremiumNoLegendaryCount);
      }
      if (HasInitializedUnlockedDeviceIdSet != false) {
        output.WriteRawTag(80);
        output.WriteBool(HasInitializedUnlockedDeviceIdSet);
      }
      if (unlockedDeviceIdSet_ != null) {
        // Tag 90 = 11 << 3 | 2: the set goes out as a length-prefixed nested message whose length
        // comes from HashSetInt's own size calculation.
        output.WriteRawTag(90);
        output.WriteMessage(UnlockedDeviceIdSet);
      }
      if (HasParticipatedDraw != false) {
        output.WriteRawTag(96);
        output.WriteBool(HasParticipatedDraw);
      }
      if (newSupervisors_ != null) {
        output.WriteRawTag(106);
        output.WriteMessage(NewSupervisors);
      }
      if (LastWatchedVideoTime != 0L) {
        output.WriteRawTag(112);
        output.WriteInt64(LastWatchedVideoTime);
      }
      if (DrawPackLevel != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(DrawPackLevel);
      }
      if (LastOpenDrawPackTime != 0L) {
        // From field 16 on, tags no longer fit in 7 bits and take two varint bytes: 128, 1 decodes
        // to 0 + 1 × 128 = 128 = 16 << 3.
        output.WriteRawTag(128, 1);
        output.WriteInt64(LastOpenDrawPackTime);
      }
      if (LastOpenPiecePropPackTime != 0L) {
        output.WriteRawTag(136, 1);
        output.WriteInt64(LastOpenPiecePropPackTime);
      }
      if (PiecePropPackPiecePropId != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(PiecePropPackPiecePropId);
      }
      if (PiecePropPackLevel != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(PiecePropPackLevel);
      }
      if (PassLevel != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(PassLevel);
      }
      if (PassId != 0) {
        output.WriteRawTag(168, 1);
        output.WriteInt32(PassId);
      }
      if (hasClaimedNormalLevel_ != null) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(HasClaimedNormalLevel);
      }
      if (hasClaimedVipLevel_ != null) {
        output.WriteRawTag(186, 1);
        output.WriteMessage(HasClaimedVipLevel);
      }
      if (IsVipAble != false) {
        output.WriteRawTag(192, 1);
        output.WriteBool(IsVipAble);
      }
      if (AllPassExp != 0) {
        output.WriteRawTag(200, 1);
        output.WriteInt32(AllPassExp);
      }
      if (hasClaimedPassTaskReward_ != null) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(HasClaimedPassTaskReward);
      }
      if (lastUnClaimedPassNormalRewards_ != null) {
        output.WriteRawTag(218, 1);
        output.WriteMessage(LastUnClaimedPassNormalRewards);
      }
      if (lastUnClaimedPassVipRewards_ != null) {
        output.WriteRawTag(226, 1);
        output.WriteMessage(LastUnClaimedPassVipRewards);
      }
      if (LastVipAvailable != false) {
        output.WriteRawTag(232, 1);
        output.WriteBool(LastVipAvailable);
      }
      if (LastPassId != 0) {
        output.WriteRawTag(240, 1);
        output.WriteInt32(LastPassId);
      }
      if (HasParticipatedPass != false) {
        output.WriteRawTag(248, 1);
        output.WriteBool(HasParticipatedPass);
      }
      // Entries for field 32 go out under tag 258 between field 31 and field 33, keeping numeric
      // order.
      supervisorUpgradePropDict_.WriteTo(output, _map_supervisorUpgradePropDict_codec);
      if (LastHasBoughtDrawPackLoop != 0) {
        // Bytes 136, 2 decode to 8 + 2 × 128 = 264 = 33 << 3, field 33 as a varint.
        output.WriteRawTag(136, 2);
        output.WriteInt32(LastHasBoughtDrawPackLoop);
      }
      if (DrawPackLoop != 0) {
        output.WriteRawTag(144, 2);
        output.WriteInt32(DrawPackLoop);
      }
      if (CurrentGrowthPackRound != 0) {
        output.WriteRawTag(152, 2);
        output.WriteInt32(CurrentGrowthPackRound);
      }
      if (CurrentGrowthPackState != 0) {
        output.WriteRawTag(160, 2);
        output.WriteInt32(CurrentGrowthPackState);
      }
      if (CurrentGrowthPackPayTag != 0) {
        output.WriteRawTag(168, 2);
        output.WriteInt32(CurrentGrowthPackPayTag);
      }
      if (HasPurchasedGrowthPack != false) {
        output.WriteRawTag(176, 2);
        output.WriteBool(HasPurchasedGrowthPack);
      }
      if (claimedGrowthPackIdSet_ != null) {
        output.WriteRawTag(186, 2);
        output.WriteMessage(ClaimedGrowthPackIdSet);
      }
      claimableRewardMap_.WriteTo(output, _map_claimableRewardMap_codec);
      piecePropPackBuyingData_.WriteTo(output, _map_piecePropPackBuyingData_codec);
      if (PiecePropPackLoop != 0) {
        output.WriteRawTag(208, 2);
        output.WriteInt32(PiecePropPackLoop);
      }
      if (TodayAdDrawCount != 0) {
        output.WriteRawTag(216, 2);
        output.WriteInt32(TodayAdDrawCount);
      }
      // Unknown fields are appended after every known field, so their original position among
      // known fields is not kept.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    /// <summary>
    /// Returns the byte count WriteTo will produce, adding for each written field its tag length (1
    /// byte for fields 1 to 15, 2 for 16 to 43) plus its value length. Bools always take 1 byte,
    /// varints use ComputeInt32Size or ComputeInt64Size, nested sets include their length prefix
    /// through ComputeMessageSize, and maps size themselves through their codecs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (IsFreeDrawToday != false) {
        // 1 byte for tag 8 plus 1 byte for the encoded bool, counted only when true.
        size += 1 + 1;
      }
      size += hasSupervisor_.CalculateSize(_map_hasSupervisor_codec);
      size += supervisorLevelData_.CalculateSize(_map_supervisorLevelData_codec);
      size += supervisorStarData_.CalculateSize(_map_supervisorStarData_codec);
      size += supervisorIsWorking_.CalculateSize(_map_supervisorIsWorking_codec);
      if (NormalDrawCount != 0) {
        // Example: 300 spans two 7-bit groups, so ComputeInt32Size returns 2 and the field costs 1
        // + 2 = 3 bytes; a negative count would cost 1 + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NormalDrawCount);
      }
      if (PremiumDrawCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PremiumDrawCount);
      }
      if (NormalDrawLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NormalDrawLevel);
      }
      if (PremiumNoLegendaryCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PremiumNoLegendaryCount);
      }
      if (HasInitializedUnlockedDeviceIdSet != false) {
        size += 1 + 1;
      }
      if (unlockedDeviceIdSet_ != null) {
        // ComputeMessageSize already covers the nested set's length prefix, so only the 1-byte tag
        // is added here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UnlockedDeviceIdSet);
      }
      if (HasParticipatedDraw != false) {
        size += 1 + 1;
      }
      if (newSupervisors_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NewSupervisors);
      }
      if (LastWatchedVideoTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(LastWatchedVideoTime);
      }
      if (DrawPackLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DrawPackLevel);
      }
      if (LastOpenDrawPackTime != 0L) {
        // Field 16 onward needs 2 tag bytes, hence 2 instead of 1.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastOpenDrawPackTime);
      }
      if (LastOpenPiecePropPackTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastOpenPiecePropPackTime);
      }
      if (PiecePropPackPiecePropId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PiecePropPackPiecePropId);
      }
      if (PiecePropPackLevel != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PiecePropPackLevel);
      }
      if (PassLevel != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PassLevel);
      }
      if (PassId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PassId);
      }
      if (hasClaimedNormalLevel_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(HasClaimedNormalLevel);
      }
      if (hasClaimedVipLevel_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(HasClaimedVipLevel);
      }
      if (IsVipAble != false) {
        // A true IsVipAble costs 2 tag bytes plus 1 value byte, 3 in all.
        size += 2 + 1;
      }
      if (AllPassExp != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(AllPassExp);
      }
      if (hasClaimedPassTaskReward_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(HasClaimedPassTaskReward);
      }
      if (lastUnClaimedPassNormalRewards_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LastUnClaimedPassNormalRewards);
      }
      if (lastUnClaimedPassVipRewards_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(LastUnClaimedPassVipRewards);
      }
      if (LastVipAvailable != false) {
        size += 2 + 1;
      }
      if (LastPassId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LastPassId);
      }
      if (HasParticipatedPass != false) {
        size += 2 + 1;
      }
      size += supervisorUpgradePropDict_.CalculateSize(_map_supervisorUpgradePropDict_codec);
      if (LastHasBoughtDrawPackLoop != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(LastHasBoughtDrawPackLoop);
      }
      if (DrawPackLoop != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(DrawPackLoop);
      }
      if (CurrentGrowthPackRound != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurrentGrowthPackRound);
      }
      if (CurrentGrowthPackState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurrentGrowthPackState);
      }
      if (CurrentGrowthPackPayTag != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurrentGrowthPackPayTag);
      }
      if (HasPurchasedGrowthPack != false) {
        size += 2 + 1;
      }
      if (claimedGrowthPackIdSet_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ClaimedGrowthPackIdSet);
      }
      size += claimableRewardMap_.CalculateSize(_map_claimableRewardMap_codec);
      size += piecePropPackBuyingData_.CalculateSize(_map_piecePropPackBuyingData_codec);
      if (PiecePropPackLoop != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(PiecePropPackLoop);
      }
      if (TodayAdDrawCount != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TodayAdDrawCount);
      }
      // Unknown fields measure themselves, tags included.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays another record onto this one: non-zero or true scalars in other overwrite ours,
    /// while zero or false ones count as unset and are ignored, so a merge can never clear a flag
    /// or reset a counter to 0. Maps merge key by key with other's value winning for shared keys;
    /// non-null sets merge into ours, creating an empty set first if ours is null. A null other
    /// changes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SupervisorData other) {
      if (other == null) {
        return;
      }
      // Example: if this record has IsFreeDrawToday true and other has false, this stays true,
      // because false cannot be told apart from unset.
      if (other.IsFreeDrawToday != false) {
        IsFreeDrawToday = other.IsFreeDrawToday;
      }
      // Copies other's entries into this map; keys only present here stay.
      hasSupervisor_.MergeFrom(other.hasSupervisor_);
      supervisorLevelData_.MergeFrom(other.supervisorLevelData_);
      supervisorStarData_.MergeFrom(other.supervisorStarData_);
      supervisorIsWorking_.MergeFrom(other.supervisorIsWorking_);
      if (other.NormalDrawCount != 0) {
        NormalDrawCount = other.NormalDrawCount;
      }
      if (other.PremiumDrawCount != 0) {
        PremiumDrawCount = other.PremiumDrawCount;
      }
      if (other.NormalDrawLevel != 0) {
        NormalDrawLevel = other.NormalDrawLevel;
      }
      if (other.PremiumNoLegendaryCount != 0) {
        PremiumNoLegendaryCount = other.PremiumNoLegendaryCount;
      }
      if (other.HasInitializedUnlockedDeviceIdSet != false) {
        HasInitializedUnlockedDeviceIdSet = other.HasInitializedUnlockedDeviceIdSet;
      }
      // A null set in other contributes nothing and leaves ours as it is, null included.
      if (other.unlockedDeviceIdSet_ != null) {
        if (unlockedDeviceIdSet_ == null) {
          // Replacing a null reference with a fresh set gives the merge below a target.
          UnlockedDeviceIdSet = new global::Dortario.PB.HashSetInt();
        }
        UnlockedDeviceIdSet.MergeFrom(other.UnlockedDeviceIdSet);
      }
      if (other.HasParticipatedDraw != false) {
        HasParticipatedDraw = other.HasParticipatedDraw;
      }
      if (other.newSupervisors_ != null) {
        if (newSupervisors_ == null) {
          NewSupervisors = new global::Dortario.PB.HashSetInt();
        }
        NewSupervisors.MergeFrom(other.NewSupervisors);
      }
      if (other.LastWatchedVideoTime != 0L) {
        LastWatchedVideoTime = other.LastWatchedVideoTime;
      }
      if (other.DrawPackLevel != 0) {
        DrawPackLevel = other.DrawPackLevel;
      }
      if (other.LastOpenDrawPackTime != 0L) {
        LastOpenDrawPackTime = other.LastOpenDrawPackTime;
      }
      if (other.LastOpenPiecePropPackTime != 0L) {
        LastOpenPiecePropPackTime = other.LastOpenPiecePropPackTime;
      }
      if (other.PiecePropPackPiecePropId != 0) {
        PiecePropPackPiecePropId = other.PiecePropPackPiecePropId;
      }
      if (other.PiecePropPackLevel != 0) {
        PiecePropPackLevel = other.PiecePropPackLevel;
      }
      if (other.PassLevel != 0) {
        PassLevel = other.PassLevel;
      }
      if (other.PassId != 0) {
        PassId = other.PassId;
      }
      if (other.hasClaimedNormalLevel_ != null) {
        if (hasClaimedNormalLevel_ == null) {
          HasClaimedNormalLevel = new global::Dortario.PB.HashSetInt();
        }
        HasClaimedNormalLevel.MergeFrom(other.HasClaimedNormalLevel);
      }
      if (other.hasClaimedVipLevel_ != null) {
        if (hasClaimedVipLevel_ == null) {
          HasClaimedVipLevel = new global::Dortario.PB.HashSetInt();
        }
        HasClaimedVipLevel.MergeFrom(other.HasClaimedVipLevel);
      }
      if (other.IsVipAble != false) {
        IsVipAble = other.IsVipAble;
      }
      if (other.AllPassExp != 0) {
        AllPassExp = other.AllPassExp;
      }
      if (other.hasClaimedPassTaskReward_ != null) {
        if (hasClaimedPassTaskReward_ == null) {
          HasClaimedPassTaskReward = new global::Dortario.PB.HashSetInt();
        }
        HasClaimedPassTaskReward.MergeFrom(other.HasClaimedPassTaskReward);
      }
      if (other.lastUnClaimedPassNormalRewards_ != null) {
        if (lastUnClaimedPassNormalRewards_ == null) {
          LastUnClaimedPassNormalRewards = new global::Dortario.PB.HashSetInt();
        }
        LastUnClaimedPassNormalRewards.MergeFrom(other.LastUnClaimedPassNormalRewards);
      }
      if (other.lastUnClaimedPassVipRewards_ != null) {
        if (lastUnClaimedPassVipRewards_ == null) {
          LastUnClaimedPassVipRewards = new global::Dortario.PB.HashSetInt();
        }
        LastUnClaimedPassVipRewards.MergeFrom(other.LastUnClaimedPassVipRewards);
      }
      if (other.LastVipAvailable != false) {
        LastVipAvailable = other.LastVipAvailable;
      }
      if (other.LastPassId != 0) {
        LastPassId = other.LastPassId;
      }
      if (other.HasParticipatedPass != false) {
        HasParticipatedPass = other.HasParticipatedPass;
      }
      supervisorUpgradePropDict_.MergeFrom(other.supervisorUpgradePropDict_);
      if (other.LastHasBoughtDrawPackLoop != 0) {
        LastHasBoughtDrawPackLoop = other.LastHasBoughtDrawPackLoop;
      }
      if (other.DrawPackLoop != 0) {
        DrawPackLoop = other.DrawPackLoop;
      }
      if (other.CurrentGrowthPackRound != 0) {
        CurrentGrowthPackRound = other.CurrentGrowthPackRound;
      }
      if (other.CurrentGrowthPackState != 0) {
        CurrentGrowthPackState = other.CurrentGrowthPackState;
      }
      if (other.CurrentGrowthPackPayTag != 0) {
        CurrentGrowthPackPayTag = other.CurrentGrowthPackPayTag;
      }
      if (other.HasPurchasedGrowthPack != false) {
        HasPurchasedGrowthPack = other.HasPurchasedGrowthPack;
      }
      if (other.claimedGrowthPackIdSet_ != null) {
        if (claimedGrowthPackIdSet_ == null) {
          ClaimedGrowthPackIdSet = new global::Dortario.PB.HashSetInt();
        }
        ClaimedGrowthPackIdSet.MergeFrom(other.ClaimedGrowthPackIdSet);
      }
      claimableRewardMap_.MergeFrom(other.claimableRewardMap_);
      piecePropPackBuyingData_.MergeFrom(other.piecePropPackBuyingData_);
      if (other.PiecePropPackLoop != 0) {
        PiecePropPackLoop = other.PiecePropPackLoop;
      }
      if (other.TodayAdDrawCount != 0) {
        TodayAdDrawCount = other.TodayAdDrawCount;
      }
      // UnknownFieldSet.MergeFrom handles null on either side and returns the combined set, hence
      // the reassignment.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input and switches on the full tag value,
    /// field number and wire type together. Scalars are assigned, so a repeated tag leaves its last
    /// value; maps add entries; sets are read into the existing instance. Fields absent from the
    /// input keep their current values, which is why Parser starts from a zeroed instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including a known field number with an unexpected wire type
            // (field 1 as wire type 2 arrives as tag 10), is captured whole so WriteTo can re-emit
            // it.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            IsFreeDrawToday = input.ReadBool();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 carries map entries decoded with the same codec WriteTo
            // used.
            hasSupervisor_.AddEntriesFrom(input, _map_hasSupervisor_codec);
            break;
          }
          case 26: {
            supervisorLevelData_.AddEntriesFrom(input, _map_supervisorLevelData_codec);
            break;
          }
          case 34: {
            supervisorStarData_.AddEntriesFrom(input, _map_supervisorStarData_codec);
            break;
          }
          case 42: {
            supervisorIsWorking_.AddEntriesFrom(input, _map_supervisorIsWorking_codec);
            break;
          }
          case 48: {
            NormalDrawCount = input.ReadInt32();
            break;
          }
          case 56: {
            PremiumDrawCount = input.ReadInt32();
            break;
          }
          case 64: {
            NormalDrawLevel = input.ReadInt32();
            break;
          }
          case 72: {
            PremiumNoLegendaryCount = input.ReadInt32();
            break;
          }
          case 80: {
            HasInitializedUnlockedDeviceIdSet = input.ReadBool();
            break;
          }
          case 90: {
            // A set can be null here only if a caller assigned null; the property setter then
            // installs a new one before reading.
            if (unlockedDeviceIdSet_ == null) {
              UnlockedDeviceIdSet = new global::Dortario.PB.HashSetInt();
            }
            // ReadMessage merges the length-prefixed payload into the existing set rather than
            // replacing it, so elements already present before parsing remain.
            input.ReadMessage(UnlockedDeviceIdSet);
            break;
          }
          case 96: {
            HasParticipatedDraw = input.ReadBool();
            break;
          }
          case 106: {
            if (newSupervisors_ == null) {
              NewSupervisors = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(NewSupervisors);
            break;
          }
          case 112: {
            LastWatchedVideoTime = input.ReadInt64();
            break;
          }
          case 120: {
            DrawPackLevel = input.ReadInt32();
            break;
          }
          // The single value 128 matches the two bytes 128, 1 written by WriteTo, because ReadTag
          // returns the decoded varint, not the raw bytes.
          case 128: {
            LastOpenDrawPackTime = input.ReadInt64();
            break;
          }
          case 136: {
            LastOpenPiecePropPackTime = input.ReadInt64();
            break;
          }
          case 144: {
            PiecePropPackPiecePropId = input.ReadInt32();
            break;
          }
          case 152: {
            PiecePropPackLevel = input.ReadInt32();
            break;
          }
          case 160: {
            PassLevel = input.ReadInt32();
            break;
          }
          case 168: {
            PassId = input.ReadInt32();
            break;
          }
          case 178: {
            if (hasClaimedNormalLevel_ == null) {
              HasClaimedNormalLevel = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(HasClaimedNormalLevel);
            break;
          }
          case 186: {
            if (hasClaimedVipLevel_ == null) {
              HasClaimedVipLevel = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(HasClaimedVipLevel);
            break;
          }
          case 192: {
            IsVipAble = input.ReadBool();
            break;
          }
          case 200: {
            AllPassExp = input.ReadInt32();
            break;
          }
          case 210: {
            if (hasClaimedPassTaskReward_ == null) {
              HasClaimedPassTaskReward = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(HasClaimedPassTaskReward);
            break;
          }
          case 218: {
            if (lastUnClaimedPassNormalRewards_ == null) {
              LastUnClaimedPassNormalRewards = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(LastUnClaimedPassNormalRewards);
            break;
          }
          case 226: {
            if (lastUnClaimedPassVipRewards_ == null) {
              LastUnClaimedPassVipRewards = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(LastUnClaimedPassVipRewards);
            break;
          }
          case 232: {
            LastVipAvailable = input.ReadBool();
            break;
          }
          case 240: {
            LastPassId = input.ReadInt32();
            break;
          }
          case 248: {
            HasParticipatedPass = input.ReadBool();
            break;
          }
          // 258 = 32 << 3 | 2, which WriteTo emits as bytes 130, 2.
          case 258: {
            supervisorUpgradePropDict_.AddEntriesFrom(input, _map_supervisorUpgradePropDict_codec);
            break;
          }
          // 264 = 33 << 3, field 33 as a varint.
          case 264: {
            LastHasBoughtDrawPackLoop = input.ReadInt32();
            break;
          }
          case 272: {
            DrawPackLoop = input.ReadInt32();
            break;
          }
          case 280: {
            CurrentGrowthPackRound = input.ReadInt32();
            break;
          }
          case 288: {
            CurrentGrowthPackState = input.ReadInt32();
            break;
          }
          case 296: {
            CurrentGrowthPackPayTag = input.ReadInt32();
            break;
          }
          case 304: {
            HasPurchasedGrowthPack = input.ReadBool();
            break;
          }
          case 314: {
            if (claimedGrowthPackIdSet_ == null) {
              ClaimedGrowthPackIdSet = new global::Dortario.PB.HashSetInt();
            }
            input.ReadMessage(ClaimedGrowthPackIdSet);
            break;
          }
          case 322: {
            claimableRewardMap_.AddEntriesFrom(input, _map_claimableRewardMap_codec);
            break;
          }
          case 330: {
            piecePropPackBuyingData_.AddEntriesFrom(input, _map_piecePropPackBuyingData_codec);
            break;
          }
          case 336: {
            PiecePropPackLoop = input.ReadInt32();
            break;
          }
          // 344 = 43 << 3, the highest field number this switch handles.
          case 344: {
            TodayAdDrawCount = input.ReadInt32();
            break;
          }
        }
      }
    }

    /// <summary>
    /// The factory lambda runs the parameterless constructor for every parse, so parses never share
    /// an instance.
    /// </summary>
    private static readonly pb::MessageParser<SupervisorData> _parser = new pb::MessageParser<SupervisorData>(() => new SupervisorData());
    /// <summary>
    /// Key codec writes field 1 as a varint under tag 8, value codec field 2 as a bool under tag 16
    /// with default false, and 18 is the outer tag every entry is written under.
    /// </summary>
    private static readonly pbc::MapField<int, bool>.Codec _map_hasSupervisor_codec = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16, false), 18);
    /// <summary>
    /// ForInt32(16, 0) makes the value field 2 as a varint with default 0; 26 = 3 &lt;&lt; 3 | 2 is
    /// the outer entry tag.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_supervisorLevelData_codec = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16, 0), 26);
    private static readonly pbc::MapField<int, int>.Codec _map_supervisorStarData_codec = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16, 0), 34);
    private static readonly pbc::MapField<int, bool>.Codec _map_supervisorIsWorking_codec = new pbc::MapField<int, bool>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForBool(16, false), 42);
    /// <summary>
    /// ForDouble(17) makes the value field 2 with wire type 1, a fixed 64-bit double; 258 is the
    /// outer entry tag for field 32.
    /// </summary>
    private static readonly pbc::MapField<int, double>.Codec _map_supervisorUpgradePropDict_codec = new pbc::MapField<int, double>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForDouble(17), 258);
    /// <summary>
    /// Tag 322 = 40 &lt;&lt; 3 | 2, with fixed 8-byte double values as for field 32.
    /// </summary>
    private static readonly pbc::MapField<int, double>.Codec _map_claimableRewardMap_codec = new pbc::MapField<int, double>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForDouble(17), 322);
    /// <summary>
    /// Same shape as the level and star codecs; 330 = 41 &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pbc::MapField<int, int>.Codec _map_piecePropPackBuyingData_codec = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16, 0), 330);
  }
  
}
