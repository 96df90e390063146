/*
 * Defines the protobuf message SevenDayData with eight fields (two int counters, two Timestamp
 * values, two HashSetInt sets, a bool flag and an int state), plus a static reflection holder. The
 * holder's static constructor decodes an embedded base64 descriptor and links it to the Common and
 * Timestamp file descriptors. Reading those descriptors runs their own static constructors first.
 * The field-name list passed there ties each property to its schema field by position, so adding
 * or renaming a property means changing both places.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class SevenDayDataReflection {

  #region Descriptor
  /// <summary>
  /// Returns the descriptor built in the static constructor; the runtime runs that constructor
  /// before the first access, so this getter never sees it uninitialized.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static SevenDayDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChphcmNoaXZlL1NldmVuRGF5RGF0YS5wcm90bxoUYXJjaGl2ZS9Db21tb24u",
          "cHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8ipgIKDFNl",
          "dmVuRGF5RGF0YRISCgpjdXJyZW50RGF5GAEgASgFEhMKC3BvaW50c0NvdW50",
          "GAIgASgFEjYKEmxhc3RMb2dpblRpbWVTdGFtcBgDIAEoCzIaLmdvb2dsZS5w",
          "cm90b2J1Zi5UaW1lc3RhbXASMAoMZW5kVGltZVN0YW1wGAQgASgLMhouZ29v",
          "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBIiCg1jb21wbGV0ZVRhc2tzGAUgASgL",
          "MgsuSGFzaFNldEludBImChFnZXRQb2ludFJld2FyZElkcxgGIAEoCzILLkhh",
          "c2hTZXRJbnQSIQoZaXNTZW5kQ2FuR2V0QmlnUmVhcmRFdmVudBgHIAEoCBIU",
          "CgxjdXJyZW50U3RhdGUYCCABKAVCEFoELjtwYqoCB0hsd2QuUEJiBnByb3Rv",
          "Mw=="));
    // The second argument lists the imported file descriptors that field types are resolved
    // against; this message uses Timestamp and HashSetInt, so both files must be listed here.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SevenDayData), global::Dortario.PB.SevenDayData.Parser, new[]{ "CurrentDay", "PointsCount", "LastLoginTimeStamp", "EndTimeStamp", "CompleteTasks", "GetPointRewardIds", "IsSendCanGetBigReardEvent", "CurrentState" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed partial class SevenDayData : pb::IMessage<SevenDayData>
{
  /// <summary>
  /// Field numbers 1 to 8 form the high bits of each wire tag, e.g. field 1 as a varint is tag (1
  /// &lt;&lt; 3) | 0 = 8.
  /// </summary>
  public const int CurrentDayFieldNumber = 1;
  private int currentDay_;
  /// <summary>
  ///当前第几天
  /// </summary>
  public int CurrentDay {
    get { return currentDay_; }
    set {
      currentDay_ = value;
    }
  }

  public const int PointsCountFieldNumber = 2;
  private int pointsCount_;
  /// <summary>
  ///累计钻石数量
  /// </summary>
  public int PointsCount {
    get { return pointsCount_; }
    set {
      pointsCount_ = value;
    }
  }

  public const int LastLoginTimeStampFieldNumber = 3;
  /// <summary>
  /// Message-typed fields like this Timestamp are null until assigned; the setter stores the given
  /// reference as is, so the caller's object and this message share it.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp lastLoginTimeStamp_;
  /// <summary>
  ///上次登录时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastLoginTimeStamp {
    get { return lastLoginTimeStamp_; }
    set {
      lastLoginTimeStamp_ = value;
    }
  }

  public const int EndTimeStampFieldNumber = 4;
  private global::Google.Protobuf.WellKnownTypes.Timestamp endTimeStamp_;
  /// <summary>
  ///结束时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp EndTimeStamp {
    get { return endTimeStamp_; }
    set {
      endTimeStamp_ = value;
    }
  }

  public const int CompleteTasksFieldNumber = 5;
  /// <summary>
  /// HashSetInt comes from the imported Common descriptor; like the Timestamps it stays null until
  /// assigned.
  /// </summary>
  private global::Dortario.PB.HashSetInt completeTasks_;
  /// <summary>
  ///完成任务
  /// </summary>
  public global::Dortario.PB.HashSetInt CompleteTasks {
    get { return completeTasks_; }
    set {
      completeTasks_ = value;
    }
  }

  public const int GetPointRewardIdsFieldNumber = 6;
  private global::Dortario.PB.HashSetInt getPointRewardIds_;
  /// <summary>
  ///获取钻石奖励id
  /// </summary>
  public global::Dortario.PB.HashSetInt GetPointRewardIds {
    get { return getPointRewardIds_; }
    set {
      getPointRewardIds_ = value;
    }
  }

  public const int IsSendCanGetBigReardEventFieldNumber = 7;
  private bool isSendCanGetBigReardEvent_;
  /// <summary>
  ///是否发送过可领取大奖事件
  /// </summary>
  public bool IsSendCanGetBigReardEvent {
    get { return isSendCanGetBigReardEvent_; }
    set {
      isSendCanGetBigReardEvent_ = value;
    }
  }

  /// <summary>
  /// A plain int with no enum behind it, so the setter accepts any value.
  /// </summary>
  public const int CurrentStateFieldNumber = 8;
  private int currentState_;
  /// <summary>
  ///当前状态
  /// </summary>
  public int CurrentState {
    get { return currentState_; }
    set {
      currentState_ = value;
    }
  }
}
#endregion

}

#endregion Designer generated code
