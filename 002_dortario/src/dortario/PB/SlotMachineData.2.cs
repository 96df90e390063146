/*
 * Defines the protobuf message SlotMachineData with fourteen fields, together with the
 * SlotMachineRankStatus enum and the reflection holder. The fields include three Timestamp values,
 * three repeated int lists, two int-keyed maps and a SlotMachineRankStatus value. The holder
 * registers the enum as a file-level type and imports only the Timestamp descriptor. Lists and
 * maps are readonly instances changed in place, while scalars and Timestamps are replaced through
 * setters. Each collection codec's tag combines its field number with the length-delimited wire
 * type, as worked out beside each one.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class SlotMachineDataReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static SlotMachineDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch1hcmNoaXZlL1Nsb3RNYWNoaW5lRGF0YS5wcm90bxofZ29vZ2xlL3Byb3Rv",
          "YnVmL3RpbWVzdGFtcC5wcm90byL+BAoPU2xvdE1hY2hpbmVEYXRhEhUKDUlz",
          "RGlzY291bnRJZHMYASADKAUSMwoPRGlzY291bnRFbmRUaW1lGAIgASgLMhou",
          "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIVCg1DdXJEaXNjb3VudElkGAMg",
          "ASgFEhoKElVubG9ja011bHRpcGxlTGlzdBgEIAMoBRIZChFJc0dldEZpcnN0",
          "RXh0cmFjdBgFIAEoCBI8Cg5SYW5rTnBjTmFtZURpYxgGIAMoCzIkLlNsb3RN",
          "YWNoaW5lRGF0YS5SYW5rTnBjTmFtZURpY0VudHJ5EhEKCUNpcmNsZU51bRgH",
          "IAEoBRIVCg1QbGF5ZXJSYW5rTnVtGAggASgFEi8KC1JhbmtFbmRUaW1lGAkg",
          "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIRCglJc1JhbmtJZHMY",
          "CiADKAUSEQoJQ3VyUmFua0lkGAsgASgFEkQKElJhbmtOcGNIZWFkSWNvbkRp",
          "YxgMIAMoCzIoLlNsb3RNYWNoaW5lRGF0YS5SYW5rTnBjSGVhZEljb25EaWNF",
          "bnRyeRIuCgpSYW5rQ0RUaW1lGA0gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
          "bWVzdGFtcBIqCgpSYW5rU3RhdHVzGA4gASgOMhYuU2xvdE1hY2hpbmVSYW5r",
          "U3RhdHVzGjUKE1JhbmtOcGNOYW1lRGljRW50cnkSCwoDa2V5GAEgASgFEg0K",
          "BXZhbHVlGAIgASgJOgI4ARo5ChdSYW5rTnBjSGVhZEljb25EaWNFbnRyeRIL",
          "CgNrZXkYASABKAUSDQoFdmFsdWUYAiABKAU6AjgBKk0KFVNsb3RNYWNoaW5l",
          "UmFua1N0YXR1cxILCgdVbnN0YXJ0EAASCQoFU3RhcnQQARINCglIYXNSZXdh",
          "cmQQAhINCglHZXRSZXdhcmQQA0IQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
    // The first GeneratedClrTypeInfo argument lists file-level enums, which binds
    // SlotMachineRankStatus. The trailing array holds one null per nested type: two here, for the
    // entry types of the two map fields, which get no generated class.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Dortario.PB.SlotMachineRankStatus), }, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SlotMachineData), global::Dortario.PB.SlotMachineData.Parser, new[]{ "IsDiscountIds", "DiscountEndTime", "CurDiscountId", "UnlockMultipleList", "IsGetFirstExtract", "RankNpcNameDic", "CircleNum", "PlayerRankNum", "RankEndTime", "IsRankIds", "CurRankId", "RankNpcHeadIconDic", "RankCDTime", "RankStatus" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
        }));
  }
  #endregion

}
#region Messages
public sealed partial class SlotMachineData : pb::IMessage<SlotMachineData>
{
  public const int IsDiscountIdsFieldNumber = 1;
  /// <summary>
  /// Packed int list for field 1: (1 &lt;&lt; 3) | 2 = 10.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_isDiscountIds_codec
      = pb::FieldCodec.ForInt32(10);
  private readonly pbc::RepeatedField<int> isDiscountIds_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///是否倍数
  /// </summary>
  public pbc::RepeatedField<int> IsDiscountIds {
    get { return isDiscountIds_; }
  }

  public const int DiscountEndTimeFieldNumber = 2;
  /// <summary>
  /// Null until assigned, which is how an unset discount end time shows; callers must check for
  /// null before reading it.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp discountEndTime_;
  /// <summary>
  ///倍数活动结束时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp DiscountEndTime {
    get { return discountEndTime_; }
    set {
      discountEndTime_ = value;
    }
  }

  public const int CurDiscountIdFieldNumber = 3;
  /// <summary>
  /// A plain int; nothing in this type checks it against IsDiscountIds or UnlockMultipleList.
  /// </summary>
  private int curDiscountId_;
  /// <summary>
  ///当前容器倍数档
  /// </summary>
  public int CurDiscountId {
    get { return curDiscountId_; }
    set {
      curDiscountId_ = value;
    }
  }

  public const int UnlockMultipleListFieldNumber = 4;
  /// <summary>
  /// Packed int list for field 4: (4 &lt;&lt; 3) | 2 = 34.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_unlockMultipleList_codec
      = pb::FieldCodec.ForInt32(34);
  private readonly pbc::RepeatedField<int> unlockMultipleList_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///%解锁档位列表
  /// </summary>
  public pbc::RepeatedField<int> UnlockMultipleList {
    get { return unlockMultipleList_; }
  }

  public const int IsGetFirstExtractFieldNumber = 5;
  private bool isGetFirstExtract_;
  /// <summary>
  ///是否获得第一次to
  /// </summary>
  public bool IsGetFirstExtract {
    get { return isGetFirstExtract_; }
    set {
      isGetFirstExtract_ = value;
    }
  }

  public const int RankNpcNameDicFieldNumber = 6;
  /// <summary>
  /// Each map entry is a small message: the int key is field 1 as a varint (tag 8), and the string
  /// value is field 2, length-delimited (tag 18). The entry itself goes under tag (6 &lt;&lt; 3) |
  /// 2 = 50, once per key.
  /// </summary>
  private static readonly pbc::MapField<int, string>.Codec _map_rankNpcNameDic_codec
      = new pbc::MapField<int, string>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForString(18), 50);
  /// <summary>
  /// Readonly and never null; assigning to an existing key replaces its value, so each key holds
  /// exactly one string.
  /// </summary>
  private readonly pbc::MapField<int, string> rankNpcNameDic_ = new pbc::MapField<int, string>();
  /// <summary>
  ///排行榜
  /// </summary>
  public pbc::MapField<int, string> RankNpcNameDic {
    get { return rankNpcNameDic_; }
  }

  public const int CircleNumFieldNumber = 7;
  /// <summary>
  /// Like PlayerRankNum below, a plain int that the setter stores without any range check.
  /// </summary>
  private int circleNum_;
  /// <summary>
  ///排行榜：圈数
  /// </summary>
  public int CircleNum {
    get { return circleNum_; }
    set {
      circleNum_ = value;
    }
  }

  public const int PlayerRankNumFieldNumber = 8;
  private int playerRankNum_;
  /// <summary>
  ///玩家排行分数
  /// </summary>
  public int PlayerRankNum {
    get { return playerRankNum_; }
    set {
      playerRankNum_ = value;
    }
  }

  public const int RankEndTimeFieldNumber = 9;
  /// <summary>
  /// Another nullable Timestamp; nothing in this type compares it with the current time or with
  /// RankCDTime.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp rankEndTime_;
  /// <summary>
  ///排行结束时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp RankEndTime {
    get { return rankEndTime_; }
    set {
      rankEndTime_ = value;
    }
  }

  public const int IsRankIdsFieldNumber = 10;
  /// <summary>
  /// Packed int list for field 10: (10 &lt;&lt; 3) | 2 = 82.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_isRankIds_codec
      = pb::FieldCodec.ForInt32(82);
  private readonly pbc::RepeatedField<int> isRankIds_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///当前玩家的排名态度库
  /// </summary>
  public pbc::RepeatedField<int> IsRankIds {
    get { return isRankIds_; }
  }

  public const int CurRankIdFieldNumber = 11;
  /// <summary>
  /// Stored independently of IsRankIds; nothing here requires the current id to appear in that
  /// list.
  /// </summary>
  private int curRankId_;
  /// <summary>
  ///当前使用的排名态度库
  /// </summary>
  public int CurRankId {
    get { return curRankId_; }
    set {
      curRankId_ = value;
    }
  }

  public const int RankNpcHeadIconDicFieldNumber = 12;
  /// <summary>
  /// Int-to-int map: key tag 8, value as a varint under (2 &lt;&lt; 3) | 0 = 16, and each entry
  /// under (12 &lt;&lt; 3) | 2 = 98.
  /// </summary>
  private static readonly pbc::MapField<int, int>.Codec _map_rankNpcHeadIconDic_codec
      = new pbc::MapField<int, int>.Codec(pb::FieldCodec.ForInt32(8), pb::FieldCodec.ForInt32(16), 98);
  private readonly pbc::MapField<int, int> rankNpcHeadIconDic_ = new pbc::MapField<int, int>();
  /// <summary>
  ///npc头像
  /// </summary>
  public pbc::MapField<int, int> RankNpcHeadIconDic {
    get { return rankNpcHeadIconDic_; }
  }

  public const int RankCDTimeFieldNumber = 13;
  /// <summary>
  /// Null until set; any cooldown logic built on it lives outside this type.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp rankCDTime_;
  /// <summary>
  ///排名变化冷却时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp RankCDTime {
    get { return rankCDTime_; }
    set {
      rankCDTime_ = value;
    }
  }

  public const int RankStatusFieldNumber = 14;
  /// <summary>
  /// Starts at Unstart, the enum's zero value, which matches the proto3 default of 0 for enum
  /// fields.
  /// </summary>
  private global::Dortario.PB.SlotMachineRankStatus rankStatus_ = global::Dortario.PB.SlotMachineRankStatus.Unstart;
  /// <summary>
  ///排行状态
  /// </summary>
  public global::Dortario.PB.SlotMachineRankStatus RankStatus {
    get { return rankStatus_; }
    set {
      rankStatus_ = value;
    }
  }
}

/// <summary>
///老虎机状态
/// </summary>
public enum SlotMachineRankStatus {
  /// <summary>
  ///未开始
  /// </summary>
  [pbr::OriginalName("Unstart")] Unstart = 0,
  /// <summary>
  ///开始
  /// </summary>
  [pbr::OriginalName("Start")] Start = 1,
  /// <summary>
  ///已领奖
  /// </summary>
  [pbr::OriginalName("HasReward")] HasReward = 2,
  /// <summary>
  ///领取中
  /// </summary>
  [pbr::OriginalName("GetReward")] GetReward = 3,
}

#endregion

}

#endregion Designer generated code
