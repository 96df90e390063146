/*
 * Holds the player's store state as a protobuf message, converts it to and from the protobuf wire
 * format, and reports a fixed save key. Reading goes through Parser or
 * MergeFrom(CodedInputStream), which sends each decoded tag to the matching field. Writing goes
 * through CalculateSize and WriteTo, which must agree byte for byte, field by field. Scalars at
 * their default (0, 0D, false) and message fields set to null are skipped when writing, hashing
 * and merging; maps and the int list are always handed to their codecs, which write nothing when
 * empty. The copy constructor, Equals, GetHashCode and both MergeFrom overloads each cover the
 * same set of fields, so adding a field means touching all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Dortario.Framework;
namespace Dortario.PB {

  #region Messages
  /// <summary>
  /// 商店数据
  /// </summary>
  public sealed class StoreData : IBaseData , pb::IMessage<StoreData>
  {
    
    /// <summary>
    /// Holds fields that MergeFrom(CodedInputStream) read but matched to no case, so WriteTo can
    /// write them back; it stays null until the first such field arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Returns a constant that depends on no field value, so every instance, clone or merged copy
    /// reports the same key.
    /// </summary>
    public override string GetSaveKey()
    {
        return "StoreData";
    }
    
    /// <summary>
    /// Does nothing, because the field initializers already set every starting value: sub-messages
    /// are empty instances rather than null, and maps and the list are empty.
    /// </summary>
    public override void OnCreate()
    {
       
    }

    /// <summary>
    /// Each parse starts from a new StoreData made by this lambda, so parsed sub-messages are
    /// merged into the empty instances created by the field initializers.
    /// </summary>
    private static readonly pb::MessageParser<StoreData> _parser = new pb::MessageParser<StoreData>(() => new StoreData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StoreData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type from the file descriptor held by StoreDataReflection; index 0
      // must be the entry that describes StoreData.
      get { return global::Dortario.PB.StoreDataReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    public const int TotalPayDollarFieldNumber = 3;
    
    /// <summary>
    /// Written as a fixed 8-byte double under tag 25, which is field 3 shifted left by 3 with wire
    /// type 1 (3 &lt;&lt; 3 | 1 = 25).
    /// </summary>
    private double totalPayDollar_;

    /// <summary>
    /// 购买次数的讨论 key:商品, value:次数
    /// </summary>
    public const int PurchasedCountDicFieldNumber = 4;
    /// <summary>
    /// A single embedded message under field 4 (tag 4 &lt;&lt; 3 | 2 = 34), not a protobuf map; it
    /// starts as an empty instance, and the setter can replace it with null, which drops it from
    /// output.
    /// </summary>
    private Dictionary_StoreProductEnum_Int purchasedCountDic_ = new Dictionary_StoreProductEnum_Int();
    /// <summary>
    /// 某个时间段的购买次数,  key:时间段, enum 在 dortario.game/scripts/pb-custom/CustomLogin.cs
    /// </summary>
    public const int PurchasedCountDicTimeCycleFieldNumber = 5;
    /// <summary>
    /// Each map entry is written as a small nested message: the key under tag 8 (field 1, varint),
    /// the value under tag 18 (field 2, length-delimited), and the whole entry under tag 42 = 5
    /// &lt;&lt; 3 | 2.
    /// </summary>
    private static readonly pbc::MapField<int, Dictionary_StoreProductEnum_Int>.Codec _map_purchasedCountDicTimeCycle_codec
        = new pbc::MapField<int, Dictionary_StoreProductEnum_Int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.Dictionary_StoreProductEnum_Int.Parser), 42);
    /// <summary>
    /// The reference is readonly, so callers change the contents but never swap the map; only the
    /// copy constructor replaces it.
    /// </summary>
    private readonly pbc::MapField<int, global::Dortario.PB.Dictionary_StoreProductEnum_Int> purchasedCountDicTimeCycle_ = new pbc::MapField<int, global::Dortario.PB.Dictionary_StoreProductEnum_Int>();

    /// <summary>
    /// 商品折扣
    /// </summary>
    public const int ProductDiscountDicFieldNumber = 6;
    /// <summary>
    /// Same entry layout as the map above (key tag 8, value tag 18); the outer tag 50 comes from
    /// field 6: 6 &lt;&lt; 3 | 2 = 50.
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.ProductDiscountInfo>.Codec _map_productDiscountDic_codec
        = new pbc::MapField<int, global::Dortario.PB.ProductDiscountInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.ProductDiscountInfo.Parser), 50);
    private readonly pbc::MapField<int, global::Dortario.PB.ProductDiscountInfo> productDiscountDic_ = new pbc::MapField<int, global::Dortario.PB.ProductDiscountInfo>();

    public const int TodayOpenStoreCountFieldNumber = 7;
    
    /// <summary>
    /// Written as an int32 varint under tag 56 (7 &lt;&lt; 3 | 0); a negative value is
    /// sign-extended and takes 10 bytes.
    /// </summary>
    private int todayOpenStoreCount_;

    public const int HasRestoredPurchaseFieldNumber = 8;
    
    private bool hasRestoredPurchase_;

    public const int FirstPurchaseTimeFieldNumber = 9;
    /// <summary>
    /// Starts as an empty Timestamp rather than null, so a new instance still writes tag 74
    /// followed by the message's length.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp firstPurchaseTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    /// <summary>
    /// 无法购买广告
    /// </summary>
    public const int NoAdsDataFieldNumber = 11;
    /// <summary>
    /// Field 11 (tag 11 &lt;&lt; 3 | 2 = 90); null means omitted, and reading or merging creates a
    /// new instance when it is needed.
    /// </summary>
    private global::Dortario.PB.StoreNoAdsData noAdsData_ = new global::Dortario.PB.StoreNoAdsData();

    /// <summary>
    /// 礼包数据
    /// </summary>
    public const int BundleDataFieldNumber = 12;
    private global::Dortario.PB.StoreBundleData bundleData_ = new global::Dortario.PB.StoreBundleData();

    /// <summary>
    /// 未购买的礼包： key 注册商品 value 下架或过期时间
    /// </summary>
    public const int NonePurchaseProductDataDicFieldNumber = 13;
    /// <summary>
    /// Outer tag 106 = 13 &lt;&lt; 3 | 2; each entry maps an int key to a Timestamp value, using
    /// the same key/value tags as the other maps.
    /// </summary>
    private static readonly pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp>.Codec _map_nonePurchaseProductDataDic_codec
        = new pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Google.Protobuf.WellKnownTypes.Timestamp.Parser), 106);
    private readonly pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp> nonePurchaseProductDataDic_ = new pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp>();

    public const int IsPurchaseForeverDoubleRevenuePackFieldNumber = 14;
    
    private bool isPurchaseForeverDoubleRevenuePack_;

    public const int IsPurchaseQuadrupleRevenuePackFieldNumber = 15;
    
    private bool isPurchaseQuadrupleRevenuePack_;

    public const int IsSubscriptionWeeklyCardFieldNumber = 16;
    
    private bool isSubscriptionWeeklyCard_;

    public const int WeeklyCardEndTimeFieldNumber = 17;
    /// <summary>
    /// Unlike the long time fields below, this time is a Timestamp message, so it is null-checked
    /// rather than compared with 0.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp weeklyCardEndTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    public const int TodayIsReceivedWeeklyCardRewardFieldNumber = 18;
    
    private bool todayIsReceivedWeeklyCardReward_;

    public const int EveryWeeklyPackOpenTimeFieldNumber = 19;
    private global::Google.Protobuf.WellKnownTypes.Timestamp everyWeeklyPackOpenTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    public const int DoubleRevenuePayInDiamondEndTimeFieldNumber = 20;
    
    /// <summary>
    /// A plain int64 with no unit set by this class; 0 counts as unset in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom.
    /// </summary>
    private long doubleRevenuePayInDiamondEndTime_;

    public const int TodayIsReceiveEverydayFreeChestFieldNumber = 21;
    
    private bool todayIsReceiveEverydayFreeChest_;

    public const int LastReceiveEverydayFreeChestRewardTimeFieldNumber = 22;
    
    private long lastReceiveEverydayFreeChestRewardTime_;

    public const int LastReceiveWeeklyCardRewardTimeFieldNumber = 23;
    
    private long lastReceiveWeeklyCardRewardTime_;

    public const int BoughtHelmentPackStageFieldNumber = 24;
    /// <summary>
    /// Tag 194 = 24 &lt;&lt; 3 | 2 means the list is written packed: one tag, one length, then all
    /// the varints together.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_boughtHelmentPackStage_codec
        = pb::FieldCodec.ForInt32(194);
    /// <summary>
    /// An ordered list that allows duplicates; MergeFrom appends to it rather than replacing it,
    /// and Equals compares it in order.
    /// </summary>
    private readonly pbc::RepeatedField<int> boughtHelmentPackStage_ = new pbc::RepeatedField<int>();
    
    /// <summary>
    /// 推送礼包
    /// </summary>
    public const int PushPackPopInfoDicFieldNumber = 25;
    /// <summary>
    /// Outer tag 202 = 25 &lt;&lt; 3 | 2, the last map in field order; its entries use key tag 8
    /// and value tag 18.
    /// </summary>
    private static readonly pbc::MapField<int, global::Dortario.PB.PushPackPopInfo>.Codec _map_pushPackPopInfoDic_codec
        = new pbc::MapField<int, global::Dortario.PB.PushPackPopInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.PushPackPopInfo.Parser), 202);
    private readonly pbc::MapField<int, global::Dortario.PB.PushPackPopInfo> pushPackPopInfoDic_ = new pbc::MapField<int, global::Dortario.PB.PushPackPopInfo>();

    public const int LastGainActivityDailyFreeChestTimeFieldNumber = 26;
    
    private long lastGainActivityDailyFreeChestTime_;

    public const int LastGainActDailyFreeTokenTimeFieldNumber = 27;
    
    private long lastGainActDailyFreeTokenTime_;

    public const int TodayWatchFreeTokenADTimesFieldNumber = 28;
    
    /// <summary>
    /// An int32 counter; as with other scalars, 0 is never written, so after a round trip it cannot
    /// be told apart from an unset value.
    /// </summary>
    private int todayWatchFreeTokenADTimes_;

    public const int IsPurchaseNewPlayerPackFieldNumber = 29;
    
    private bool isPurchaseNewPlayerPack_;

    public const int NewPlayerPackStartTimeFieldNumber = 30;
    private global::Google.Protobuf.WellKnownTypes.Timestamp newPlayerPackStartTime_ = new global::Google.Protobuf.WellKnownTypes.Timestamp();

    public const int BlackFridayDataFieldNumber = 31;
    /// <summary>
    /// Field 31 is the last field with a one-byte-plus-continuation tag, (250, 1); field 32 below
    /// needs (130, 2).
    /// </summary>
    private global::Dortario.PB.StoreBlackFridayData blackFridayData_ = new global::Dortario.PB.StoreBlackFridayData();

    public const int ChannelPayDataFieldNumber = 32;
    private global::Dortario.PB.ChannelPayData channelPayData_ = new global::Dortario.PB.ChannelPayData();

    /// <summary>
    /// Empty body; every starting value comes from the field initializers, which run before this
    /// body.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreData() {
      
    }

    /// <summary>
    /// Makes a deep copy. Message fields are cloned when non-null and stay null when null. Maps and
    /// the list are always cloned, because their initializers keep them non-null. The instances
    /// created by the initializers during this() are replaced here; readonly fields may be
    /// reassigned because this is a constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreData(StoreData other) : this() {
      totalPayDollar_ = other.totalPayDollar_;
      purchasedCountDic_ = other.purchasedCountDic_ != null ? other.purchasedCountDic_.Clone() : null;
      purchasedCountDicTimeCycle_ = other.purchasedCountDicTimeCycle_.Clone();
      productDiscountDic_ = other.productDiscountDic_.Clone();
      todayOpenStoreCount_ = other.todayOpenStoreCount_;
      hasRestoredPurchase_ = other.hasRestoredPurchase_;
      firstPurchaseTime_ = other.firstPurchaseTime_ != null ? other.firstPurchaseTime_.Clone() : null;
      noAdsData_ = other.noAdsData_ != null ? other.noAdsData_.Clone() : null;
      bundleData_ = other.bundleData_ != null ? other.bundleData_.Clone() : null;
      nonePurchaseProductDataDic_ = other.nonePurchaseProductDataDic_.Clone();
      isPurchaseForeverDoubleRevenuePack_ = other.isPurchaseForeverDoubleRevenuePack_;
      isPurchaseQuadrupleRevenuePack_ = other.isPurchaseQuadrupleRevenuePack_;
      isSubscriptionWeeklyCard_ = other.isSubscriptionWeeklyCard_;
      weeklyCardEndTime_ = other.weeklyCardEndTime_ != null ? other.weeklyCardEndTime_.Clone() : null;
      todayIsReceivedWeeklyCardReward_ = other.todayIsReceivedWeeklyCardReward_;
      everyWeeklyPackOpenTime_ = other.everyWeeklyPackOpenTime_ != null ? other.everyWeeklyPackOpenTime_.Clone() : null;
      doubleRevenuePayInDiamondEndTime_ = other.doubleRevenuePayInDiamondEndTime_;
      todayIsReceiveEverydayFreeChest_ = other.todayIsReceiveEverydayFreeChest_;
      lastReceiveEverydayFreeChestRewardTime_ = other.lastReceiveEverydayFreeChestRewardTime_;
      lastReceiveWeeklyCardRewardTime_ = other.lastReceiveWeeklyCardRewardTime_;
      boughtHelmentPackStage_ = other.boughtHelmentPackStage_.Clone();
      pushPackPopInfoDic_ = other.pushPackPopInfoDic_.Clone();
      lastGainActivityDailyFreeChestTime_ = other.lastGainActivityDailyFreeChestTime_;
      lastGainActDailyFreeTokenTime_ = other.lastGainActDailyFreeTokenTime_;
      todayWatchFreeTokenADTimes_ = other.todayWatchFreeTokenADTimes_;
      isPurchaseNewPlayerPack_ = other.isPurchaseNewPlayerPack_;
      newPlayerPackStartTime_ = other.newPlayerPackStartTime_ != null ? other.newPlayerPackStartTime_.Clone() : null;
      blackFridayData_ = other.blackFridayData_ != null ? other.blackFridayData_.Clone() : null;
      channelPayData_ = other.channelPayData_ != null ? other.channelPayData_.Clone() : null;
      // UnknownFieldSet.Clone returns null for a null set, so a source with no unknown fields
      // gives a copy with none.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StoreData Clone() {
      // The result shares no mutable maps, lists or sub-messages with this instance, so editing
      // the clone leaves the original unchanged.
      return new StoreData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public double TotalPayDollar {
      get { return totalPayDollar_; }
      // No validation: any double is stored, including NaN and negative zero; negative zero is
      // later treated as 0D and not written.
      set {
        totalPayDollar_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Dictionary_StoreProductEnum_Int PurchasedCountDic {
      get { return purchasedCountDic_; }
      // Accepts null; null removes field 4 from WriteTo, CalculateSize and GetHashCode, and
      // MergeFrom or parsing creates a new instance again when data for it arrives.
      set {
        purchasedCountDic_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.Dictionary_StoreProductEnum_Int> PurchasedCountDicTimeCycle {
      get { return purchasedCountDicTimeCycle_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.ProductDiscountInfo> ProductDiscountDic {
      get { return productDiscountDic_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayOpenStoreCount {
      get { return todayOpenStoreCount_; }
      set {
        todayOpenStoreCount_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool HasRestoredPurchase {
      get { return hasRestoredPurchase_; }
      set {
        hasRestoredPurchase_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp FirstPurchaseTime {
      get { return firstPurchaseTime_; }
      // Accepts null, which leaves field 9 out of the output; an empty non-null Timestamp is still
      // written as tag 74 with a zero length.
      set {
        firstPurchaseTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.StoreNoAdsData NoAdsData {
      get { return noAdsData_; }
      set {
        noAdsData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.StoreBundleData BundleData {
      get { return bundleData_; }
      set {
        bundleData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Google.Protobuf.WellKnownTypes.Timestamp> NonePurchaseProductDataDic {
      get { return nonePurchaseProductDataDic_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPurchaseForeverDoubleRevenuePack {
      get { return isPurchaseForeverDoubleRevenuePack_; }
      set {
        isPurchaseForeverDoubleRevenuePack_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPurchaseQuadrupleRevenuePack {
      get { return isPurchaseQuadrupleRevenuePack_; }
      set {
        isPurchaseQuadrupleRevenuePack_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsSubscriptionWeeklyCard {
      get { return isSubscriptionWeeklyCard_; }
      // Plain flag; false counts as unset, so merging another instance whose flag is false never
      // clears a true flag here.
      set {
        isSubscriptionWeeklyCard_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp WeeklyCardEndTime {
      get { return weeklyCardEndTime_; }
      set {
        weeklyCardEndTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool TodayIsReceivedWeeklyCardReward {
      get { return todayIsReceivedWeeklyCardReward_; }
      set {
        todayIsReceivedWeeklyCardReward_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EveryWeeklyPackOpenTime {
      get { return everyWeeklyPackOpenTime_; }
      set {
        everyWeeklyPackOpenTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long DoubleRevenuePayInDiamondEndTime {
      get { return doubleRevenuePayInDiamondEndTime_; }
      set {
        doubleRevenuePayInDiamondEndTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool TodayIsReceiveEverydayFreeChest {
      get { return todayIsReceiveEverydayFreeChest_; }
      set {
        todayIsReceiveEverydayFreeChest_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastReceiveEverydayFreeChestRewardTime {
      get { return lastReceiveEverydayFreeChestRewardTime_; }
      set {
        lastReceiveEverydayFreeChestRewardTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastReceiveWeeklyCardRewardTime {
      get { return lastReceiveWeeklyCardRewardTime_; }
      set {
        lastReceiveWeeklyCardRewardTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> BoughtHelmentPackStage {
      get { return boughtHelmentPackStage_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<int, global::Dortario.PB.PushPackPopInfo> PushPackPopInfoDic {
      get { return pushPackPopInfoDic_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastGainActivityDailyFreeChestTime {
      get { return lastGainActivityDailyFreeChestTime_; }
      set {
        lastGainActivityDailyFreeChestTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public long LastGainActDailyFreeTokenTime {
      get { return lastGainActDailyFreeTokenTime_; }
      set {
        lastGainActDailyFreeTokenTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TodayWatchFreeTokenADTimes {
      get { return todayWatchFreeTokenADTimes_; }
      set {
        todayWatchFreeTokenADTimes_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsPurchaseNewPlayerPack {
      get { return isPurchaseNewPlayerPack_; }
      set {
        isPurchaseNewPlayerPack_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.Timestamp NewPlayerPackStartTime {
      get { return newPlayerPackStartTime_; }
      set {
        newPlayerPackStartTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.StoreBlackFridayData BlackFridayData {
      get { return blackFridayData_; }
      set {
        blackFridayData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Dortario.PB.ChannelPayData ChannelPayData {
      get { return channelPayData_; }
      set {
        channelPayData_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StoreData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StoreData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares the raw bits of the doubles, so a NaN equals a NaN with the same bits, while 0.0
      // and -0.0 are unequal.
      if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(TotalPayDollar, other.TotalPayDollar)) return false;
      // object.Equals handles null on either side: null equals null, and null never equals an
      // empty instance.
      if (!object.Equals(PurchasedCountDic, other.PurchasedCountDic)) return false;
      // MapField equality compares entries by key and value, not by insertion order.
      if (!PurchasedCountDicTimeCycle.Equals(other.PurchasedCountDicTimeCycle)) return false;
      if (!ProductDiscountDic.Equals(other.ProductDiscountDic)) return false;
      if (TodayOpenStoreCount != other.TodayOpenStoreCount) return false;
      if (HasRestoredPurchase != other.HasRestoredPurchase) return false;
      if (!object.Equals(FirstPurchaseTime, other.FirstPurchaseTime)) return false;
      if (!object.Equals(NoAdsData, other.NoAdsData)) return false;
      if (!object.Equals(BundleData, other.BundleData)) return false;
      if (!NonePurchaseProductDataDic.Equals(other.NonePurchaseProductDataDic)) return false;
      if (IsPurchaseForeverDoubleRevenuePack != other.IsPurchaseForeverDoubleRevenuePack) return false;
      if (IsPurchaseQuadrupleRevenuePack != other.IsPurchaseQuadrupleRevenuePack) return false;
      if (IsSubscriptionWeeklyCard != other.IsSubscriptionWeeklyCard) return false;
      if (!object.Equals(WeeklyCardEndTime, other.WeeklyCardEndTime)) return false;
      if (TodayIsReceivedWeeklyCardReward != other.TodayIsReceivedWeeklyCardReward) return false;
      if (!object.Equals(EveryWeeklyPackOpenTime, other.EveryWeeklyPackOpenTime)) return false;
      if (DoubleRevenuePayInDiamondEndTime != other.DoubleRevenuePayInDiamondEndTime) return false;
      if (TodayIsReceiveEverydayFreeChest != other.TodayIsReceiveEverydayFreeChest) return false;
      if (LastReceiveEverydayFreeChestRewardTime != other.LastReceiveEverydayFreeChestRewardTime) return false;
      if (LastReceiveWeeklyCardRewardTime != other.LastReceiveWeeklyCardRewardTime) return false;
      // Order matters here: a list [1, 2] is not equal to [2, 1].
      if(!boughtHelmentPackStage_.Equals(other.boughtHelmentPackStage_)) return false;
      if (!PushPackPopInfoDic.Equals(other.PushPackPopInfoDic)) return false;
      if (LastGainActivityDailyFreeChestTime != other.LastGainActivityDailyFreeChestTime) return false;
      if (LastGainActDailyFreeTokenTime != other.LastGainActDailyFreeTokenTime) return false;
      if (TodayWatchFreeTokenADTimes != other.TodayWatchFreeTokenADTimes) return false;
      if (IsPurchaseNewPlayerPack != other.IsPurchaseNewPlayerPack) return false;
      if (!object.Equals(NewPlayerPackStartTime, other.NewPlayerPackStartTime)) return false;
      if (!object.Equals(BlackFridayData, other.BlackFridayData)) return false;
      if (!object.Equals(ChannelPayData, other.ChannelPayData)) return false;
      // Compared last, so two instances with the same known fields but different unparsed data are
      // still unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A value of -0.0 passes the != 0D test as false, so it adds nothing, just like 0.0.
      if (TotalPayDollar != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(TotalPayDollar);
      if (purchasedCountDic_ != null) hash ^= PurchasedCountDic.GetHashCode();
      // Maps and the list are always mixed in; an empty collection still contributes its own hash.
      hash ^= PurchasedCountDicTimeCycle.GetHashCode();
      hash ^= ProductDiscountDic.GetHashCode();
      if (TodayOpenStoreCount != 0) hash ^= TodayOpenStoreCount.GetHashCode();
      if (HasRestoredPurchase != false) hash ^= HasRestoredPurchase.GetHashCode();
      if (firstPurchaseTime_ != null) hash ^= FirstPurchaseTime.GetHashCode();
      if (noAdsData_ != null) hash ^= NoAdsData.GetHashCode();
      if (bundleData_ != null) hash ^= BundleData.GetHashCode();
      hash ^= NonePurchaseProductDataDic.GetHashCode();
      if (IsPurchaseForeverDoubleRevenuePack != false) hash ^= IsPurchaseForeverDoubleRevenuePack.GetHashCode();
      if (IsPurchaseQuadrupleRevenuePack != false) hash ^= IsPurchaseQuadrupleRevenuePack.GetHashCode();
      if (IsSubscriptionWeeklyCard != false) hash ^= IsSubscriptionWeeklyCard.GetHashCode();
      if (weeklyCardEndTime_ != null) hash ^= WeeklyCardEndTime.GetHashCode();
      if (TodayIsReceivedWeeklyCardReward != false) hash ^= TodayIsReceivedWeeklyCardReward.GetHashCode();
      if (everyWeeklyPackOpenTime_ != null) hash ^= EveryWeeklyPackOpenTime.GetHashCode();
      if (DoubleRevenuePayInDiamondEndTime != 0L) hash ^= DoubleRevenuePayInDiamondEndTime.GetHashCode();
      if (TodayIsReceiveEverydayFreeChest != false) hash ^= TodayIsReceiveEverydayFreeChest.GetHashCode();
      if (LastReceiveEverydayFreeChestRewardTime != 0L) hash ^= LastReceiveEverydayFreeChestRewardTime.GetHashCode();
      if (LastReceiveWeeklyCardRewardTime != 0L) hash ^= LastReceiveWeeklyCardRewardTime.GetHashCode();
      hash ^= boughtHelmentPackStage_.GetHashCode();
      hash ^= PushPackPopInfoDic.GetHashCode();
      if (LastGainActivityDailyFreeChestTime != 0L) hash ^= LastGainActivityDailyFreeChestTime.GetHashCode();
      if (LastGainActDailyFreeTokenTime != 0L) hash ^= LastGainActDailyFreeTokenTime.GetHashCode();
      if (TodayWatchFreeTokenADTimes != 0) hash ^= TodayWatchFreeTokenADTimes.GetHashCode();
      if (IsPurchaseNewPlayerPack != false) hash ^= IsPurchaseNewPlayerPack.GetHashCode();
      if (newPlayerPackStartTime_ != null) hash ^= NewPlayerPackStartTime.GetHashCode();
      if (blackFridayData_ != null) hash ^= BlackFridayData.GetHashCode();
      if (channelPayData_ != null) hash ^= ChannelPayData.GetHashCode();
      // The null check is needed because _unknownFields stays null until an unknown tag is read or
      // merged.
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
      if (TotalPayDollar != 0D) {
        // Tag 25 marks field 3 as 64-bit, and WriteDouble then writes exactly 8 bytes.
        output.WriteRawTag(25);
        output.WriteDouble(TotalPayDollar);
      }
      if (purchasedCountDic_ != null) {
        output.WriteRawTag(34);
        // WriteMessage writes the length prefix and then the message bytes, so a reader can skip
        // or bound the nested data.
        output.WriteMessage(PurchasedCountDic);
      }
      // Writes one tag-42 entry per key; an empty map writes no bytes at all.
      purchasedCountDicTimeCycle_.WriteTo(output, _map_purchasedCountDicTimeCycle_codec);
      productDiscountDic_.WriteTo(output, _map_productDiscountDic_codec);
      if (TodayOpenStoreCount != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(TodayOpenStoreCount);
      }
      if (HasRestoredPurchase != false) {
        output.WriteRawTag(64);
        output.WriteBool(HasRestoredPurchase);
      }
      if (firstPurchaseTime_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(FirstPurchaseTime);
      }
      if (noAdsData_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(NoAdsData);
      }
      if (bundleData_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(BundleData);
      }
      // Each entry is written under tag 106 with the Timestamp as its value message.
      nonePurchaseProductDataDic_.WriteTo(output, _map_nonePurchaseProductDataDic_codec);
      if (IsPurchaseForeverDoubleRevenuePack != false) {
        output.WriteRawTag(112);
        output.WriteBool(IsPurchaseForeverDoubleRevenuePack);
      }
      if (IsPurchaseQuadrupleRevenuePack != false) {
        output.WriteRawTag(120);
        output.WriteBool(IsPurchaseQuadrupleRevenuePack);
      }
      if (IsSubscriptionWeeklyCard != false) {
        // Field 16 needs two tag bytes: 16 << 3 | 0 = 128, and the varint of 128 is 0x80 0x01,
        // given here as (128, 1).
        output.WriteRawTag(128, 1);
        output.WriteBool(IsSubscriptionWeeklyCard);
      }
      if (weeklyCardEndTime_ != null) {
        // Field 17, length-delimited: 17 << 3 | 2 = 138, whose varint is (138, 1).
        output.WriteRawTag(138, 1);
        output.WriteMessage(WeeklyCardEndTime);
      }
      if (TodayIsReceivedWeeklyCardReward != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(TodayIsReceivedWeeklyCardReward);
      }
      if (everyWeeklyPackOpenTime_ != null) {
        output.WriteRawTag(154, 1);
        output.WriteMessage(EveryWeeklyPackOpenTime);
      }
      if (DoubleRevenuePayInDiamondEndTime != 0L) {
        output.WriteRawTag(160, 1);
        // WriteInt64 uses a plain varint, so a negative time takes 10 bytes while a small positive
        // one takes few.
        output.WriteInt64(DoubleRevenuePayInDiamondEndTime);
      }
      if (TodayIsReceiveEverydayFreeChest != false) {
        output.WriteRawTag(168, 1);
        output.WriteBool(TodayIsReceiveEverydayFreeChest);
      }
      if (LastReceiveEverydayFreeChestRewardTime != 0L) {
        output.WriteRawTag(176, 1);
        output.WriteInt64(LastReceiveEverydayFreeChestRewardTime);
      }
      if (LastReceiveWeeklyCardRewardTime != 0L) {
        output.WriteRawTag(184, 1);
        output.WriteInt64(LastReceiveWeeklyCardRewardTime);
      }
      // Writes tag 194, the packed byte length, and then each value; an empty list writes nothing.
      boughtHelmentPackStage_.WriteTo(output, _repeated_boughtHelmentPackStage_codec);
      pushPackPopInfoDic_.WriteTo(output, _map_pushPackPopInfoDic_codec);
      if (LastGainActivityDailyFreeChestTime != 0L) {
        output.WriteRawTag(208, 1);
        output.WriteInt64(LastGainActivityDailyFreeChestTime);
      }
      if (LastGainActDailyFreeTokenTime != 0L) {
        output.WriteRawTag(216, 1);
        output.WriteInt64(LastGainActDailyFreeTokenTime);
      }
      if (TodayWatchFreeTokenADTimes != 0) {
        output.WriteRawTag(224, 1);
        output.WriteInt32(TodayWatchFreeTokenADTimes);
      }
      if (IsPurchaseNewPlayerPack != false) {
        output.WriteRawTag(232, 1);
        output.WriteBool(IsPurchaseNewPlayerPack);
      }
      if (newPlayerPackStartTime_ != null) {
        output.WriteRawTag(242, 1);
        output.WriteMessage(NewPlayerPackStartTime);
      }
      if (blackFridayData_ != null) {
        output.WriteRawTag(250, 1);
        output.WriteMessage(BlackFridayData);
      }
      if (channelPayData_ != null) {
        // Field 32: 32 << 3 | 2 = 258 = 0b1_0000_0010. The low 7 bits 2 with the continuation bit
        // give 130, and the remaining 2 gives the second byte, hence (130, 2).
        output.WriteRawTag(130, 2);
        output.WriteMessage(ChannelPayData);
      }
      // Unknown fields are written after all known fields, whatever their position in the original
      // input.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (TotalPayDollar != 0D) {
        // One tag byte plus a fixed 8-byte double, 9 bytes whatever the value.
        size += 1 + 8;
      }
      if (purchasedCountDic_ != null) {
        // ComputeMessageSize already counts the length prefix along with the message body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(PurchasedCountDic);
      }
      // The map codec counts, for each entry, the outer tag, the length prefix, and the key and
      // value with their own tags.
      size += purchasedCountDicTimeCycle_.CalculateSize(_map_purchasedCountDicTimeCycle_codec);
      size += productDiscountDic_.CalculateSize(_map_productDiscountDic_codec);
      if (TodayOpenStoreCount != 0) {
        // ComputeInt32Size gives 1 to 5 bytes for non-negative values and 10 for negative ones,
        // matching WriteInt32.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TodayOpenStoreCount);
      }
      if (HasRestoredPurchase != false) {
        // A bool is one varint byte, so this field always costs 2 bytes.
        size += 1 + 1;
      }
      if (firstPurchaseTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FirstPurchaseTime);
      }
      if (noAdsData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NoAdsData);
      }
      if (bundleData_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BundleData);
      }
      size += nonePurchaseProductDataDic_.CalculateSize(_map_nonePurchaseProductDataDic_codec);
      if (IsPurchaseForeverDoubleRevenuePack != false) {
        size += 1 + 1;
      }
      if (IsPurchaseQuadrupleRevenuePack != false) {
        size += 1 + 1;
      }
      if (IsSubscriptionWeeklyCard != false) {
        // Field 16 has a two-byte tag, so the flag costs 2 + 1 = 3 bytes.
        size += 2 + 1;
      }
      if (weeklyCardEndTime_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(WeeklyCardEndTime);
      }
      if (TodayIsReceivedWeeklyCardReward != false) {
        size += 2 + 1;
      }
      if (everyWeeklyPackOpenTime_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(EveryWeeklyPackOpenTime);
      }
      if (DoubleRevenuePayInDiamondEndTime != 0L) {
        // From 1 to 10 bytes depending on magnitude; for example, 300 takes 2 bytes, and any
        // negative value takes 10.
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(DoubleRevenuePayInDiamondEndTime);
      }
      if (TodayIsReceiveEverydayFreeChest != false) {
        size += 2 + 1;
      }
      if (LastReceiveEverydayFreeChestRewardTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastReceiveEverydayFreeChestRewardTime);
      }
      if (LastReceiveWeeklyCardRewardTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastReceiveWeeklyCardRewardTime);
      }
      // The list codec counts the single tag, the packed length prefix and every varint; it adds 0
      // when the list is empty.
      size += boughtHelmentPackStage_.CalculateSize(_repeated_boughtHelmentPackStage_codec);
      size += pushPackPopInfoDic_.CalculateSize(_map_pushPackPopInfoDic_codec);
      if (LastGainActivityDailyFreeChestTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastGainActivityDailyFreeChestTime);
      }
      if (LastGainActDailyFreeTokenTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(LastGainActDailyFreeTokenTime);
      }
      if (TodayWatchFreeTokenADTimes != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TodayWatchFreeTokenADTimes);
      }
      if (IsPurchaseNewPlayerPack != false) {
        size += 2 + 1;
      }
      if (newPlayerPackStartTime_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(NewPlayerPackStartTime);
      }
      if (blackFridayData_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BlackFridayData);
      }
      if (channelPayData_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ChannelPayData);
      }
      // Counted last, matching the position where WriteTo writes the unknown fields.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StoreData other) {
      if (other == null) {
        return;
      }
      if (other.TotalPayDollar != 0D) {
        TotalPayDollar = other.TotalPayDollar;
      }
      if (other.purchasedCountDic_ != null) {
        // A null field here is first given a new instance so that the other side's contents can be
        // merged into it instead of replacing it.
        if (purchasedCountDic_ == null) {
          PurchasedCountDic = new global::Dortario.PB.Dictionary_StoreProductEnum_Int();
        }
        PurchasedCountDic.MergeFrom(other.PurchasedCountDic);
      }
      // Keys present in the other map take the other map's value; keys only in this map are kept.
      purchasedCountDicTimeCycle_.MergeFrom(other.purchasedCountDicTimeCycle_);
      productDiscountDic_.MergeFrom(other.productDiscountDic_);
      if (other.TodayOpenStoreCount != 0) {
        TodayOpenStoreCount = other.TodayOpenStoreCount;
      }
      if (other.HasRestoredPurchase != false) {
        HasRestoredPurchase = other.HasRestoredPurchase;
      }
      if (other.firstPurchaseTime_ != null) {
        if (firstPurchaseTime_ == null) {
          FirstPurchaseTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        // Merging Timestamps overwrites seconds and nanos only where the other side's values are
        // non-zero, following the same rule as these scalars.
        FirstPurchaseTime.MergeFrom(other.FirstPurchaseTime);
      }
      if (other.noAdsData_ != null) {
        if (noAdsData_ == null) {
          NoAdsData = new global::Dortario.PB.StoreNoAdsData();
        }
        NoAdsData.MergeFrom(other.NoAdsData);
      }
      if (other.bundleData_ != null) {
        if (bundleData_ == null) {
          BundleData = new global::Dortario.PB.StoreBundleData();
        }
        BundleData.MergeFrom(other.BundleData);
      }
      nonePurchaseProductDataDic_.MergeFrom(other.nonePurchaseProductDataDic_);
      if (other.IsPurchaseForeverDoubleRevenuePack != false) {
        IsPurchaseForeverDoubleRevenuePack = other.IsPurchaseForeverDoubleRevenuePack;
      }
      if (other.IsPurchaseQuadrupleRevenuePack != false) {
        IsPurchaseQuadrupleRevenuePack = other.IsPurchaseQuadrupleRevenuePack;
      }
      if (other.IsSubscriptionWeeklyCard != false) {
        IsSubscriptionWeeklyCard = other.IsSubscriptionWeeklyCard;
      }
      if (other.weeklyCardEndTime_ != null) {
        if (weeklyCardEndTime_ == null) {
          WeeklyCardEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        WeeklyCardEndTime.MergeFrom(other.WeeklyCardEndTime);
      }
      if (other.TodayIsReceivedWeeklyCardReward != false) {
        TodayIsReceivedWeeklyCardReward = other.TodayIsReceivedWeeklyCardReward;
      }
      if (other.everyWeeklyPackOpenTime_ != null) {
        if (everyWeeklyPackOpenTime_ == null) {
          EveryWeeklyPackOpenTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EveryWeeklyPackOpenTime.MergeFrom(other.EveryWeeklyPackOpenTime);
      }
      if (other.DoubleRevenuePayInDiamondEndTime != 0L) {
        DoubleRevenuePayInDiamondEndTime = other.DoubleRevenuePayInDiamondEndTime;
      }
      if (other.TodayIsReceiveEverydayFreeChest != false) {
        TodayIsReceiveEverydayFreeChest = other.TodayIsReceiveEverydayFreeChest;
      }
      if (other.LastReceiveEverydayFreeChestRewardTime != 0L) {
        LastReceiveEverydayFreeChestRewardTime = other.LastReceiveEverydayFreeChestRewardTime;
      }
      if (other.LastReceiveWeeklyCardRewardTime != 0L) {
        LastReceiveWeeklyCardRewardTime = other.LastReceiveWeeklyCardRewardTime;
      }
      // Appends rather than replaces: [1, 2] merged with [2, 3] gives [1, 2, 2, 3], so merging the
      // same source twice doubles its entries.
      boughtHelmentPackStage_.Add(other.boughtHelmentPackStage_);
      pushPackPopInfoDic_.MergeFrom(other.pushPackPopInfoDic_);
      if (other.LastGainActivityDailyFreeChestTime != 0L) {
        LastGainActivityDailyFreeChestTime = other.LastGainActivityDailyFreeChestTime;
      }
      if (other.LastGainActDailyFreeTokenTime != 0L) {
        LastGainActDailyFreeTokenTime = other.LastGainActDailyFreeTokenTime;
      }
      if (other.TodayWatchFreeTokenADTimes != 0) {
        TodayWatchFreeTokenADTimes = other.TodayWatchFreeTokenADTimes;
      }
      if (other.IsPurchaseNewPlayerPack != false) {
        IsPurchaseNewPlayerPack = other.IsPurchaseNewPlayerPack;
      }
      if (other.newPlayerPackStartTime_ != null) {
        if (newPlayerPackStartTime_ == null) {
          NewPlayerPackStartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        NewPlayerPackStartTime.MergeFrom(other.NewPlayerPackStartTime);
      }
      if (other.blackFridayData_ != null) {
        if (blackFridayData_ == null) {
          BlackFridayData = new global::Dortario.PB.StoreBlackFridayData();
        }
        BlackFridayData.MergeFrom(other.BlackFridayData);
      }
      if (other.channelPayData_ != null) {
        if (channelPayData_ == null) {
          ChannelPayData = new global::Dortario.PB.ChannelPayData();
        }
        ChannelPayData.MergeFrom(other.ChannelPayData);
      }
      // Combines both sets, and creates one when this side had none and the other has some.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Also catches a known field number sent with an unexpected wire type: field 3 as a
            // varint arrives as tag 24, not 25, so it is kept as unknown data instead of setting
            // TotalPayDollar.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 25: {
            TotalPayDollar = input.ReadDouble();
            break;
          }
          case 34: {
            // ReadMessage merges into the existing object, so the field is recreated only if a
            // caller had set it to null.
            if (purchasedCountDic_ == null) {
              PurchasedCountDic = new global::Dortario.PB.Dictionary_StoreProductEnum_Int();
            }
            input.ReadMessage(PurchasedCountDic);
            break;
          }
          case 42: {
            // Reads one map entry per occurrence of tag 42; a later entry with an existing key
            // replaces the earlier value.
            purchasedCountDicTimeCycle_.AddEntriesFrom(input, _map_purchasedCountDicTimeCycle_codec);
            break;
          }
          case 50: {
            productDiscountDic_.AddEntriesFrom(input, _map_productDiscountDic_codec);
            break;
          }
          case 56: {
            TodayOpenStoreCount = input.ReadInt32();
            break;
          }
          case 64: {
            HasRestoredPurchase = input.ReadBool();
            break;
          }
          case 74: {
            if (firstPurchaseTime_ == null) {
              FirstPurchaseTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(FirstPurchaseTime);
            break;
          }
          case 90: {
            if (noAdsData_ == null) {
              NoAdsData = new global::Dortario.PB.StoreNoAdsData();
            }
            input.ReadMessage(NoAdsData);
            break;
          }
          case 98: {
            if (bundleData_ == null) {
              BundleData = new global::Dortario.PB.StoreBundleData();
            }
            input.ReadMessage(BundleData);
            break;
          }
          case 106: {
            nonePurchaseProductDataDic_.AddEntriesFrom(input, _map_nonePurchaseProductDataDic_codec);
            break;
          }
          case 112: {
            IsPurchaseForeverDoubleRevenuePack = input.ReadBool();
            break;
          }
          case 120: {
            IsPurchaseQuadrupleRevenuePack = input.ReadBool();
            break;
          }
          // ReadTag returns the decoded varint, so the two bytes (128, 1) that WriteTo emits for
          // field 16 arrive here as the single value 128.
          case 128: {
            IsSubscriptionWeeklyCard = input.ReadBool();
            break;
          }
          case 138: {
            if (weeklyCardEndTime_ == null) {
              WeeklyCardEndTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(WeeklyCardEndTime);
            break;
          }
          case 144: {
            TodayIsReceivedWeeklyCardReward = input.ReadBool();
            break;
          }
          case 154: {
            if (everyWeeklyPackOpenTime_ == null) {
              EveryWeeklyPackOpenTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(EveryWeeklyPackOpenTime);
            break;
          }
          case 160: {
            DoubleRevenuePayInDiamondEndTime = input.ReadInt64();
            break;
          }
          case 168: {
            TodayIsReceiveEverydayFreeChest = input.ReadBool();
            break;
          }
          case 176: {
            LastReceiveEverydayFreeChestRewardTime = input.ReadInt64();
            break;
          }
          case 184: {
            LastReceiveWeeklyCardRewardTime = input.ReadInt64();
            break;
          }
          // Accepts the list both packed (194, wire type 2) and as single varints (192, wire type
          // 0), and adds values to the list in either case.
          case 194:
          case 192: {
            boughtHelmentPackStage_.AddEntriesFrom(input, _repeated_boughtHelmentPackStage_codec);
            break;
          }
          case 202: {
            pushPackPopInfoDic_.AddEntriesFrom(input, _map_pushPackPopInfoDic_codec);
            break;
          }
          case 208: {
            LastGainActivityDailyFreeChestTime = input.ReadInt64();
            break;
          }
          case 216: {
            LastGainActDailyFreeTokenTime = input.ReadInt64();
            break;
          }
          case 224: {
            TodayWatchFreeTokenADTimes = input.ReadInt32();
            break;
          }
          case 232: {
            IsPurchaseNewPlayerPack = input.ReadBool();
            break;
          }
          case 242: {
            if (newPlayerPackStartTime_ == null) {
              NewPlayerPackStartTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
            }
            input.ReadMessage(NewPlayerPackStartTime);
            break;
          }
          case 250: {
            if (blackFridayData_ == null) {
              BlackFridayData = new global::Dortario.PB.StoreBlackFridayData();
            }
            input.ReadMessage(BlackFridayData);
            break;
          }
          // The decoded form of the two bytes (130, 2) written for field 32, the highest field
          // handled here.
          case 258: {
            if (channelPayData_ == null) {
              ChannelPayData = new global::Dortario.PB.ChannelPayData();
            }
            input.ReadMessage(ChannelPayData);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
