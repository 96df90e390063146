/*
 * Declares one protobuf message of integer counters and flags, four HashSetInt id sets that start
 * null, three int-to-int maps, two packed repeated int lists and a 64-bit time value. The
 * reflection class builds the file descriptor from embedded bytes, with CommonReflection as its
 * only dependency. It registers the message with its parser and 21 property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BirthdayOneDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BirthdayOneDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch1hcmNoaXZlL0JpcnRoZGF5T25lRGF0YS5wcm90bxoUYXJjaGl2ZS9Db21t",
            "b24ucHJvdG8iggcKD0JpcnRoZGF5T25lRGF0YRIXCg9jdXJyZW50U2Vhc29u",
            "SWQYASABKAUSPAoOdG90YWxSZXdhcmRNYXAYAiADKAsyJC5CaXJ0aGRheU9u",
            "ZURhdGEuVG90YWxSZXdhcmRNYXBFbnRyeRINCgVpc1ZpcBgDIAEoCBIOCgZh",
            "bGxFeHAYBCABKAUSFAoMY3VycmVudExldmVsGAUgASgFEi4KGWNsYWltZWRD",
            "b21tb25SZXdhcmRJZExpc3QYBiABKAsyCy5IYXNoU2V0SW50EioKFWNsYWlt",
            "ZWRWaXBSZXdhcmRJZFNldBgHIAEoCzILLkhhc2hTZXRJbnQSJQoQY2xhaW1l",
            "ZFRhc2tJZFNldBgIIAEoCzILLkhhc2hTZXRJbnQSEQoJZHJhd0NvdW50GAkg",
            "ASgFEisKFmNsYWltZWREcmF3UmV3YXJkSWRTZXQYCiABKAsyCy5IYXNoU2V0",
            "SW50Ej4KD3BhY2tCdXlDb3VudE1hcBgLIAMoCzIlLkJpcnRoZGF5T25lRGF0",
            "YS5QYWNrQnV5Q291bnRNYXBFbnRyeRIZChFwZXJzb25hbFJvc2VDb3VudBgM",
            "IAEoBRIXCg9nbG9iYWxSb3NlQ291bnQYDSABKAUSGAoQZ2xvYmFsR3Jvd3Ro",
            "VHlwZRgOIAEoBRIeChZpc0FsbExlZnRSZXdhcmRDbGFpbWVkGA8gASgIEh0K",
            "FXBlcnNvbmFsUmV3YXJkR2V0TGlzdBgQIAMoBRIbChNnbG9iYWxSZXdhcmRH",
            "ZXRMaXN0GBEgAygFEhIKClNpZ25JbkRheXMYEiABKAUSFQoNVG9kYXlJc1Np",
            "Z25JbhgTIAEoCBIVCg1MYXN0TG9naW5UaW1lGBQgASgDEkgKFHRva2VuUGFj",
            "a0J1eUNvdW50TWFwGBUgAygLMiouQmlydGhkYXlPbmVEYXRhLlRva2VuUGFj",
            "a0J1eUNvdW50TWFwRW50cnkaNQoTVG90YWxSZXdhcmRNYXBFbnRyeRILCgNr",
            "ZXkYASABKAUSDQoFdmFsdWUYAiABKAU6AjgBGjYKFFBhY2tCdXlDb3VudE1h",
            "cEVudHJ5EgsKA2tleRgBIAEoBRINCgV2YWx1ZRgCIAEoBToCOAEaOwoZVG9r",
            "ZW5QYWNrQnV5Q291bnRNYXBFbnRyeRILCgNrZXkYASABKAUSDQoFdmFsdWUY",
            "AiABKAU6AjgBQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      // The three null nested slots stand for the entry types of the three maps, which have no
      // class of their own. The 21 names must stay in the descriptor's field order, because they
      // are paired with fields by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BirthdayOneData), global::Dortario.PB.BirthdayOneData.Parser, new[]{ "CurrentSeasonId", "TotalRewardMap", "IsVip", "AllExp", "CurrentLevel", "ClaimedCommonRewardIdList", "ClaimedVipRewardIdSet", "ClaimedTaskIdSet", "DrawCount", "ClaimedDrawRewardIdSet", "PackBuyCountMap", "PersonalRoseCount", "GlobalRoseCount", "GlobalGrowthType", "IsAllLeftRewardClaimed", "PersonalRewardGetList", "GlobalRewardGetList", "SignInDays", "TodayIsSignIn", "LastLoginTime", "TokenPackBuyCountMap" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, })
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///存档-一周年生日活动
/// </summary>
public sealed partial class BirthdayOneData : pb::IMessage<BirthdayOneData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "currentSeasonId" field.</summary>
  public const int CurrentSeasonIdFieldNumber = 1;
  /// <summary>
  /// A plain int whose proto3 default is 0, so an unset id and an id of 0 cannot be told apart
  /// after a round trip.
  /// </summary>
  private int currentSeasonId_;
  /// <summary>
  /// 现在的赛季ID， 活动有开启赛季ID才相同
  /// </summary>
  public int CurrentSeasonId {
    get { return currentSeasonId_; }
    set {
      currentSeasonId_ = value;
    }
  }

  /// <summary>Field number for the "totalRewardMap" field.</summary>
  public const int TotalRewardMapFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2, wire type 2. Inside each entry the key is tag 8 and the value tag 16 (2
  /// &lt;&lt; 3 | 0), both varints. A key that arrives twice keeps the last value when read.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_totalRewardMap_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 18);
  /// <summary>
  /// Readonly and created once, so it is never null; callers change entries through TotalRewardMap
  /// but cannot replace the map.
  /// </summary>
  private readonly pbc::MapField<int, int> totalRewardMap_ = new pbc::MapField<int, int>();
  /// <summary>
  /// 累计获得的奖励 key：奖励ID value：奖励数量
  /// </summary>
  public pbc::MapField<int, int> TotalRewardMap {
    get { return totalRewardMap_; }
  }

  /// <summary>Field number for the "isVip" field.</summary>
  public const int IsVipFieldNumber = 3;
  private bool isVip_;
  /// <summary>
  /// 玩家是否是VIP
  /// </summary>
  public bool IsVip {
    get { return isVip_; }
    set {
      isVip_ = value;
    }
  }

  /// <summary>Field number for the "allExp" field.</summary>
  public const int AllExpFieldNumber = 4;
  /// <summary>
  /// AllExp and CurrentLevel are stored independently; setting one does not recompute the other.
  /// </summary>
  private int allExp_;
  /// <summary>
  /// 累计获得的经验值
  /// </summary>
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
  /// 现在的等级
  /// </summary>
  public int CurrentLevel {
    get { return currentLevel_; }
    set {
      currentLevel_ = value;
    }
  }

  /// <summary>Field number for the "claimedCommonRewardIdList" field.</summary>
  public const int ClaimedCommonRewardIdListFieldNumber = 6;
  /// <summary>
  /// HashSetInt fields are message-typed, so each starts null and must have an instance assigned
  /// before its members can be used. The setter keeps the given reference without copying. The same
  /// holds for the three HashSetInt fields after this one.
  /// </summary>
  private global::Dortario.PB.HashSetInt claimedCommonRewardIdList_;
  /// <summary>
  /// 已领取的免费奖励列表（ID查奖励表， 表的奖励数组对应领取）
  /// </summary>
  public global::Dortario.PB.HashSetInt ClaimedCommonRewardIdList {
    get { return claimedCommonRewardIdList_; }
    set {
      claimedCommonRewardIdList_ = value;
    }
  }

  /// <summary>Field number for the "claimedVipRewardIdSet" field.</summary>
  public const int ClaimedVipRewardIdSetFieldNumber = 7;
  private global::Dortario.PB.HashSetInt claimedVipRewardIdSet_;
  /// <summary>
  /// 已领取的VIP奖励列表（ID查奖励表， 表的奖励数组对应领取）
  /// </summary>
  public global::Dortario.PB.HashSetInt ClaimedVipRewardIdSet {
    get { return claimedVipRewardIdSet_; }
    set {
      claimedVipRewardIdSet_ = value;
    }
  }

  /// <summary>Field number for the "claimedTaskIdSet" field.</summary>
  public const int ClaimedTaskIdSetFieldNumber = 8;
  private global::Dortario.PB.HashSetInt claimedTaskIdSet_;
  /// <summary>
  /// 领奖的任务ID合集（Dic的key值）
  /// </summary>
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
  /// 抽奖次数（每周重制）
  /// </summary>
  public int DrawCount {
    get { return drawCount_; }
    set {
      drawCount_ = value;
    }
  }

  /// <summary>Field number for the "claimedDrawRewardIdSet" field.</summary>
  public const int ClaimedDrawRewardIdSetFieldNumber = 10;
  private global::Dortario.PB.HashSetInt claimedDrawRewardIdSet_;
  /// <summary>
  /// 已领取的抽奖奖励合集（ID查 key是抽奖奖励表奖励ID Value是抽奖奖励表index下标）
  /// </summary>
  public global::Dortario.PB.HashSetInt ClaimedDrawRewardIdSet {
    get { return claimedDrawRewardIdSet_; }
    set {
      claimedDrawRewardIdSet_ = value;
    }
  }

  /// <summary>Field number for the "packBuyCountMap" field.</summary>
  public const int PackBuyCountMapFieldNumber = 11;
  /// <summary>
  /// Same entry layout as TotalRewardMap, under tag 90 (11 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_packBuyCountMap_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 90);
  private readonly pbc::MapField<int, int> packBuyCountMap_ = new pbc::MapField<int, int>();
  /// <summary>
  /// 礼包购买次数对应表 key:礼包ID value:当前购买的次数 （每周重制）
  /// </summary>
  public pbc::MapField<int, int> PackBuyCountMap {
    get { return packBuyCountMap_; }
  }

  /// <summary>Field number for the "personalRoseCount" field.</summary>
  public const int PersonalRoseCountFieldNumber = 12;
  private int personalRoseCount_;
  /// <summary>
  /// 收集到的个人玫瑰数量（客户端检查计数用，带个数字数据卡对照BD）
  /// </summary>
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
  /// 所有玩家的玫瑰数量总数（服务器记录发的）
  /// </summary>
  public int GlobalRoseCount {
    get { return globalRoseCount_; }
    set {
      globalRoseCount_ = value;
    }
  }

  /// <summary>Field number for the "globalGrowthType" field.</summary>
  public const int GlobalGrowthTypeFieldNumber = 14;
  private int globalGrowthType_;
  /// <summary>
  /// 该玩家的收集进度所在玫瑰池id（服务器记录用，用于推送）
  /// </summary>
  public int GlobalGrowthType {
    get { return globalGrowthType_; }
    set {
      globalGrowthType_ = value;
    }
  }

  /// <summary>Field number for the "isAllLeftRewardClaimed" field.</summary>
  public const int IsAllLeftRewardClaimedFieldNumber = 15;
  /// <summary>
  /// False is the default, so an unset flag and false read back the same.
  /// </summary>
  private bool isAllLeftRewardClaimed_;
  /// <summary>
  /// 是否领取剩余奖励
  /// </summary>
  public bool IsAllLeftRewardClaimed {
    get { return isAllLeftRewardClaimed_; }
    set {
      isAllLeftRewardClaimed_ = value;
    }
  }

  /// <summary>Field number for the "personalRewardGetList" field.</summary>
  public const int PersonalRewardGetListFieldNumber = 16;
  /// <summary>
  /// Field 16 takes a two-byte tag, 130 = 16 &lt;&lt; 3 | 2, and wire type 2 marks the list as
  /// packed, with all its ints in one length-delimited block. As a list it keeps order and allows
  /// the same value twice.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_personalRewardGetList_codec
      = pb::FieldCodec.ForInt32(130);
  private readonly pbc::RepeatedField<int> personalRewardGetList_ = new pbc::RepeatedField<int>();
  /// <summary>
  /// 个人项领取奖励的等级（达成阶段奖励的等级-Level表id）
  /// </summary>
  public pbc::RepeatedField<int> PersonalRewardGetList {
    get { return personalRewardGetList_; }
  }

  /// <summary>Field number for the "globalRewardGetList" field.</summary>
  public const int GlobalRewardGetListFieldNumber = 17;
  /// <summary>
  /// Packed the same way, under tag 138 (17 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_globalRewardGetList_codec
      = pb::FieldCodec.ForInt32(138);
  private readonly pbc::RepeatedField<int> globalRewardGetList_ = new pbc::RepeatedField<int>();
  /// <summary>
  /// 全局项领取奖励的等级（达成阶段奖励的等级-Level表id）
  /// </summary>
  public pbc::RepeatedField<int> GlobalRewardGetList {
    get { return globalRewardGetList_; }
  }

  /// <summary>Field number for the "SignInDays" field.</summary>
  public const int SignInDaysFieldNumber = 18;
  private int signInDays_;
  /// <summary>
  /// 累计签到天数
  /// </summary>
  public int SignInDays {
    get { return signInDays_; }
    set {
      signInDays_ = value;
    }
  }

  /// <summary>Field number for the "TodayIsSignIn" field.</summary>
  public const int TodayIsSignInFieldNumber = 19;
  private bool todayIsSignIn_;
  /// <summary>
  /// 今天是否签到
  /// </summary>
  public bool TodayIsSignIn {
    get { return todayIsSignIn_; }
    set {
      todayIsSignIn_ = value;
    }
  }

  /// <summary>Field number for the "LastLoginTime" field.</summary>
  public const int LastLoginTimeFieldNumber = 20;
  /// <summary>
  /// Stored as a raw 64-bit integer rather than a Timestamp, so its unit and epoch are whatever the
  /// writing code uses.
  /// </summary>
  private long lastLoginTime_;
  /// <summary>
  /// 用于判断签到天数的登录时间
  /// </summary>
  public long LastLoginTime {
    get { return lastLoginTime_; }
    set {
      lastLoginTime_ = value;
    }
  }

  /// <summary>Field number for the "tokenPackBuyCountMap" field.</summary>
  public const int TokenPackBuyCountMapFieldNumber = 21;
  /// <summary>
  /// Field 21 needs a two-byte tag: 21 &lt;&lt; 3 | 2 = 170, which is 128 or more and so takes 2
  /// varint bytes. Entries use the same key and value layout as the other two maps.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_tokenPackBuyCountMap_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 170);
  private readonly pbc::MapField<int, int> tokenPackBuyCountMap_ = new pbc::MapField<int, int>();
  /// <summary>
  /// 代币礼包购买次数对应表 key:礼包ID value:当前购买的次数 （每周重制）
  /// </summary>
  public pbc::MapField<int, int> TokenPackBuyCountMap {
    get { return tokenPackBuyCountMap_; }
  }

}

#endregion

}

#endregion Designer generated code
