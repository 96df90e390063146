/*
 * Declares three protobuf messages. BattlePassData wraps one optional BattlePassInfo and a flag.
 * BattlePassInfo holds integer progress counters, a status enum, three optional Timestamps, three
 * int-keyed maps of BattlePassRewardInfo and three repeated int lists. BattlePassRewardInfo holds
 * an int and two enums. Data nests from the outer message into BattlePassInfo, and from its maps
 * into BattlePassRewardInfo values.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BattlePassDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BattlePassDataReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxhcmNoaXZlL0JhdHRsZVBhc3NEYXRhLnByb3RvGh9nb29nbGUvcHJvdG9i",
            "dWYvdGltZXN0YW1wLnByb3RvGhJhcmNoaXZlL0VudW0ucHJvdG8iSQoOQmF0",
            "dGxlUGFzc0RhdGESJwoOYmF0dGxlUGFzc0luZm8YASABKAsyDy5CYXR0bGVQ",
            "YXNzSW5mbxIOCgZpc09wZW4YAiABKAgi2gYKDkJhdHRsZVBhc3NJbmZvEg4K",
            "BnBhc3NJZBgBIAEoBRIQCghpc0xvd1ZJUBgCIAEoCBIRCglpc0hpZ2hWSVAY",
            "AyABKAgSDQoFbGV2ZWwYBCABKAUSEAoIbWF4TGV2ZWwYBSABKAUSIQoGc3Rh",
            "dHVzGAYgASgOMhEuQmF0dGxlUGFzc1N0YXR1cxItCglzdGFydFRpbWUYByAB",
            "KAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEi8KC2V4cGlyZWRUaW1l",
            "GAggASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIuCgpjZE92ZXJU",
            "aW1lGAkgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIOCgZjdXJF",
            "eHAYCiABKAUSEQoJdGhpc0x2RXhwGAsgASgFEg4KBmFsbEV4cBgMIAEoBRI9",
            "Cg9ub3JtYWxSZXdhcmREaWMYDSADKAsyJC5CYXR0bGVQYXNzSW5mby5Ob3Jt",
            "YWxSZXdhcmREaWNFbnRyeRI9Cg9sb3dWaXBSZXdhcmREaWMYDiADKAsyJC5C",
            "YXR0bGVQYXNzSW5mby5Mb3dWaXBSZXdhcmREaWNFbnRyeRI/ChBoaWdoVmlw",
            "UmV3YXJkRGljGA8gAygLMiUuQmF0dGxlUGFzc0luZm8uSGlnaFZpcFJld2Fy",
            "ZERpY0VudHJ5Eh4KFmFscmVhZHlHZXROb3JtYWxSZXdhcmQYECADKAUSHgoW",
            "YWxyZWFkeUdldExvd1ZpcFJld2FyZBgRIAMoBRIfChdhbHJlYWR5R2V0SGln",
            "aFZpcFJld2FyZBgSIAMoBRpNChROb3JtYWxSZXdhcmREaWNFbnRyeRILCgNr",
            "ZXkYASABKAUSJAoFdmFsdWUYAiABKAsyFS5CYXR0bGVQYXNzUmV3YXJkSW5m",
            "bzoCOAEaTQoUTG93VmlwUmV3YXJkRGljRW50cnkSCwoDa2V5GAEgASgFEiQK",
            "BXZhbHVlGAIgASgLMhUuQmF0dGxlUGFzc1Jld2FyZEluZm86AjgBGk4KFUhp",
            "Z2hWaXBSZXdhcmREaWNFbnRyeRILCgNrZXkYASABKAUSJAoFdmFsdWUYAiAB",
            "KAsyFS5CYXR0bGVQYXNzUmV3YXJkSW5mbzoCOAEicwoUQmF0dGxlUGFzc1Jl",
            "d2FyZEluZm8SCgoCbHYYASABKAUSJwoGc3RhdHVzGAIgASgOMhcuQmF0dGxl",
            "UGFzc1Jld2FyZFN0YXR1cxImCgpyZXdhcmRFbnVtGAMgASgOMhIuQmF0dGxl",
            "UGFzc1ZJUEVudW1CEFoELjtwYqoCB0hsd2QuUEJiBnByb3RvMw=="));
      // Types are registered by position, so BattlePassData, BattlePassInfo and
      // BattlePassRewardInfo must keep the order of the message types in the descriptor bytes.
      // BattlePassInfo carries three null nested slots, one for each map entry type, since those
      // have no generated class. The Timestamp and EnumReflection descriptors are loaded first.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Dortario.PB.EnumReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattlePassData), global::Dortario.PB.BattlePassData.Parser, new[]{ "BattlePassInfo", "IsOpen" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattlePassInfo), global::Dortario.PB.BattlePassInfo.Parser, new[]{ "PassId", "IsLowVIP", "IsHighVIP", "Level", "MaxLevel", "Status", "StartTime", "ExpiredTime", "CdOverTime", "CurExp", "ThisLvExp", "AllExp", "NormalRewardDic", "LowVipRewardDic", "HighVipRewardDic", "AlreadyGetNormalReward", "AlreadyGetLowVipReward", "AlreadyGetHighVipReward" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattlePassRewardInfo), global::Dortario.PB.BattlePassRewardInfo.Parser, new[]{ "Lv", "Status", "RewardEnum" }, null, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
/// 存档-战斗通行证相关
/// </summary>
public sealed partial class BattlePassData : pb::IMessage<BattlePassData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "battlePassInfo" field.</summary>
  public const int BattlePassInfoFieldNumber = 1;
  /// <summary>
  /// Null means no BattlePassInfo is set. The setter stores the given instance without copying, so
  /// the outer message and the caller share it.
  /// </summary>
  private global::Dortario.PB.BattlePassInfo battlePassInfo_;
  public global::Dortario.PB.BattlePassInfo BattlePassInfo {
    get { return battlePassInfo_; }
    set {
      battlePassInfo_ = value;
    }
  }

  /// <summary>Field number for the "isOpen" field.</summary>
  public const int IsOpenFieldNumber = 2;
  private bool isOpen_;
  /// <summary>
  /// 70版本后不需要，改为全员开放战令
  /// </summary>
  public bool IsOpen {
    get { return isOpen_; }
    set {
      isOpen_ = value;
    }
  }

}
  /// <summary>
/// 战斗通行证信息
/// </summary>
    public sealed partial class BattlePassInfo : pb::IMessage<BattlePassInfo>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "passId" field.</summary>
  public const int PassIdFieldNumber = 1;
  private int passId_;
  /// <summary>
  /// 战斗通行证表格数据ID
  /// </summary>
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
  /// 是否是低级VIP
  /// </summary>
  public bool IsLowVIP {
    get { return isLowVIP_; }
    set {
      isLowVIP_ = value;
    }
  }

  /// <summary>Field number for the "isHighVIP" field.</summary>
  public const int IsHighVIPFieldNumber = 3;
  private bool isHighVIP_;
  /// <summary>
  /// 是否是高级VIP
  /// </summary>
  public bool IsHighVIP {
    get { return isHighVIP_; }
    set {
      isHighVIP_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 4;
  /// <summary>
  /// Level and MaxLevel are set independently: neither setter checks one against the other or
  /// against a range.
  /// </summary>
  private int level_;
  /// <summary>
  /// 等级
  /// </summary>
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
  /// 战斗通行证有效期内的最高等级
  /// </summary>
  public int MaxLevel {
    get { return maxLevel_; }
    set {
      maxLevel_ = value;
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 6;
  /// <summary>
  /// Starts at BattlePassStatus.LifetimeIsFalse rather than at an unset marker, so a new message
  /// reads as that status until assigned.
  /// </summary>
  private global::Dortario.PB.BattlePassStatus status_ = global::Dortario.PB.BattlePassStatus.LifetimeIsFalse;
  /// <summary>
  /// 战斗通行证状态
  /// </summary>
  public global::Dortario.PB.BattlePassStatus Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "startTime" field.</summary>
  public const int StartTimeFieldNumber = 7;
  /// <summary>
  /// StartTime, ExpiredTime and CdOverTime each start null and are set independently; the setters
  /// store the caller's Timestamp without copying.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp startTime_;
  /// <summary>
  /// 开始时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp StartTime {
    get { return startTime_; }
    set {
      startTime_ = value;
    }
  }

  /// <summary>Field number for the "expiredTime" field.</summary>
  public const int ExpiredTimeFieldNumber = 8;
  private global::Google.Protobuf.WellKnownTypes.Timestamp expiredTime_;
  /// <summary>
  /// 到期时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp ExpiredTime {
    get { return expiredTime_; }
    set {
      expiredTime_ = value;
    }
  }

  /// <summary>Field number for the "cdOverTime" field.</summary>
  public const int CdOverTimeFieldNumber = 9;
  private global::Google.Protobuf.WellKnownTypes.Timestamp cdOverTime_;
  /// <summary>
  /// refresh CD结束时间, refresh时触发
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp CdOverTime {
    get { return cdOverTime_; }
    set {
      cdOverTime_ = value;
    }
  }

  /// <summary>Field number for the "curExp" field.</summary>
  public const int CurExpFieldNumber = 10;
  /// <summary>
  /// CurExp, ThisLvExp and AllExp are separate ints. Their setters store any value as given, with
  /// no clamping, and none is derived from the others.
  /// </summary>
  private int curExp_;
  /// <summary>
  /// 当前经验
  /// </summary>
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
  /// 当前等级经验上限
  /// </summary>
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
  /// 累计获得经验
  /// </summary>
  public int AllExp {
    get { return allExp_; }
    set {
      allExp_ = value;
    }
  }

  /// <summary>Field number for the "normalRewardDic" field.</summary>
  public const int NormalRewardDicFieldNumber = 13;
  /// <summary>
  /// Tag 106 is field 13 with wire type 2 (13 &lt;&lt; 3 | 2). Each key is written as field 1 (tag
  /// 8) and its BattlePassRewardInfo as nested field 2 (tag 18). The codec is internal rather than
  /// private, so other code in the assembly can reach it.
  /// </summary>
  internal static readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec _map_normalRewardDic_codec
      = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.BattlePassRewardInfo.Parser), 106);
  /// <summary>
  /// The map is created once and is readonly: callers change its contents through NormalRewardDic
  /// but cannot swap the map itself. Keys are unique, so Add on an existing key throws, while the
  /// indexer replaces the value.
  /// </summary>
  private readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> normalRewardDic_ = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>();
  /// <summary>
  /// 通行证每等级奖励信息Dic key:lv 普通、低级VIP、高级VIP
  /// </summary>
  public pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> NormalRewardDic {
    get { return normalRewardDic_; }
  }

  /// <summary>Field number for the "lowVipRewardDic" field.</summary>
  public const int LowVipRewardDicFieldNumber = 14;
  /// <summary>
  /// Same entry layout as the NormalRewardDic codec, under tag 114 (14 &lt;&lt; 3 | 2).
  /// </summary>
  internal static readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec _map_lowVipRewardDic_codec
      = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.BattlePassRewardInfo.Parser), 114);
  private readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> lowVipRewardDic_ = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>();
  public pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> LowVipRewardDic {
    get { return lowVipRewardDic_; }
  }

  /// <summary>Field number for the "highVipRewardDic" field.</summary>
  public const int HighVipRewardDicFieldNumber = 15;
  /// <summary>
  /// Same entry layout again, under tag 122 (15 &lt;&lt; 3 | 2).
  /// </summary>
  internal static readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec _map_highVipRewardDic_codec
      = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForMessage(18, global::Dortario.PB.BattlePassRewardInfo.Parser), 122);
  private readonly pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> highVipRewardDic_ = new pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo>();
  public pbc::MapField<int, global::Dortario.PB.BattlePassRewardInfo> HighVipRewardDic {
    get { return highVipRewardDic_; }
  }

  /// <summary>Field number for the "alreadyGetNormalReward" field.</summary>
  public const int AlreadyGetNormalRewardFieldNumber = 16;
  /// <summary>
  /// Field numbers above 15 need a two-byte tag: 16 &lt;&lt; 3 | 2 = 130, which takes 2 varint
  /// bytes. Wire type 2 here means the ints are packed into one length-delimited block.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_alreadyGetNormalReward_codec
      = pb::FieldCodec.ForInt32(130);
  /// <summary>
  /// A readonly list whose contents change through AlreadyGetNormalReward. Being a list and not a
  /// set, it keeps order and accepts the same int more than once.
  /// </summary>
  private readonly pbc::RepeatedField<int> alreadyGetNormalReward_ = new pbc::RepeatedField<int>();
  /// <summary>
  /// 已领取的奖励等级 （废弃属性）
  /// </summary>
  public pbc::RepeatedField<int> AlreadyGetNormalReward {
    get { return alreadyGetNormalReward_; }
  }

  /// <summary>Field number for the "alreadyGetLowVipReward" field.</summary>
  public const int AlreadyGetLowVipRewardFieldNumber = 17;
  /// <summary>
  /// Packed like the list above, with tag 138 (17 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_alreadyGetLowVipReward_codec
      = pb::FieldCodec.ForInt32(138);
  private readonly pbc::RepeatedField<int> alreadyGetLowVipReward_ = new pbc::RepeatedField<int>();
  public pbc::RepeatedField<int> AlreadyGetLowVipReward {
    get { return alreadyGetLowVipReward_; }
  }

  /// <summary>Field number for the "alreadyGetHighVipReward" field.</summary>
  public const int AlreadyGetHighVipRewardFieldNumber = 18;
  /// <summary>
  /// Packed the same way, with tag 146 (18 &lt;&lt; 3 | 2).
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_alreadyGetHighVipReward_codec
      = pb::FieldCodec.ForInt32(146);
  private readonly pbc::RepeatedField<int> alreadyGetHighVipReward_ = new pbc::RepeatedField<int>();
  public pbc::RepeatedField<int> AlreadyGetHighVipReward {
    get { return alreadyGetHighVipReward_; }
  }

}
  /// <summary>
/// 战斗通行证奖励信息
/// </summary>
    public sealed partial class BattlePassRewardInfo : pb::IMessage<BattlePassRewardInfo>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "lv" field.</summary>
  public const int LvFieldNumber = 1;
  private int lv_;
  public int Lv {
    get { return lv_; }
    set {
      lv_ = value;
    }
  }

  /// <summary>Field number for the "status" field.</summary>
  public const int StatusFieldNumber = 2;
  /// <summary>
  /// Defaults to BattlePassRewardStatus.ModuleEffectState, so a reward entry built without setting
  /// Status reads as that state.
  /// </summary>
  private global::Dortario.PB.BattlePassRewardStatus status_ = global::Dortario.PB.BattlePassRewardStatus.ModuleEffectState;
  /// <summary>
  /// 奖励的领取状态
  /// </summary>
  public global::Dortario.PB.BattlePassRewardStatus Status {
    get { return status_; }
    set {
      status_ = value;
    }
  }

  /// <summary>Field number for the "rewardEnum" field.</summary>
  public const int RewardEnumFieldNumber = 3;
  /// <summary>
  /// Defaults to BattlePassVIPEnum.Normal until assigned.
  /// </summary>
  private global::Dortario.PB.BattlePassVIPEnum rewardEnum_ = global::Dortario.PB.BattlePassVIPEnum.Normal;
  /// <summary>
  /// 现在还没有用到，预留了，因为普通=免费用了0，这里需要+1啊
  /// </summary>
  public global::Dortario.PB.BattlePassVIPEnum RewardEnum {
    get { return rewardEnum_; }
    set {
      rewardEnum_ = value;
    }
  }

}

#endregion

}

#endregion Designer generated code
