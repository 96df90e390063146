/*
 * Defines the protobuf message SignInData with seven fields: two long times, two repeated int
 * lists, two bool flags and an int day count. The reflection holder builds its descriptor from
 * embedded base64 bytes and needs no imported files. Scalar properties are plain get/set. The two
 * lists are created once, exposed without setters and changed in place.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class SignInDataReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static SignInDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChhhcmNoaXZlL1NpZ25JbkRhdGEucHJvdG8iugEKClNpZ25JbkRhdGESGQoR",
          "VGhpc1JvdW5kT3BlblRpbWUYASABKAMSGwoTSGFzU2lnbkluUmV3YXJkRGF5",
          "cxgCIAMoBRIcChRTaWduSW5XaW5kb3dIYXNTaG93bhgDIAEoCBIUCgxIYXNM",
          "b2dpbkRheXMYBCADKAUSEgoKU2lnbkluRGF5cxgFIAEoBRIVCg1Ub2RheUlz",
          "U2lnbkluGAYgASgIEhUKDUxhc3RMb2dpblRpbWUYByABKANCEFoELjtwYqoC",
          "B0hsd2QuUEJiBnByb3RvMw=="));
    // An empty dependency array is enough because every field is a scalar or a repeated scalar, so
    // no other descriptor has to be resolved.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.SignInData), global::Dortario.PB.SignInData.Parser, new[]{ "ThisRoundOpenTime", "HasSignInRewardDays", "SignInWindowHasShown", "HasLoginDays", "SignInDays", "TodayIsSignIn", "LastLoginTime" }, null, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed partial class SignInData : pb::IMessage<SignInData>
{
  public const int ThisRoundOpenTimeFieldNumber = 1;
  /// <summary>
  /// Times in this message are raw long values rather than Timestamp messages; their unit is
  /// whatever callers store, and 0 is the default.
  /// </summary>
  private long thisRoundOpenTime_;
  /// <summary>
  ///这轮开放时间
  /// </summary>
  public long ThisRoundOpenTime {
    get { return thisRoundOpenTime_; }
    set {
      thisRoundOpenTime_ = value;
    }
  }

  public const int HasSignInRewardDaysFieldNumber = 2;
  /// <summary>
  /// Codec for field 2: tag (2 &lt;&lt; 3) | 2 = 18 selects the length-delimited wire type, so the
  /// ints are written packed in one block.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_hasSignInRewardDays_codec
      = pb::FieldCodec.ForInt32(18);
  /// <summary>
  /// Readonly and created with the message, so the list is never null; callers add, remove or clear
  /// items instead of replacing it, which is why the property has no setter.
  /// </summary>
  private readonly pbc::RepeatedField<int> hasSignInRewardDays_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///已经签到领取奖励天数数组
  /// </summary>
  public pbc::RepeatedField<int> HasSignInRewardDays {
    get { return hasSignInRewardDays_; }
  }

  public const int SignInWindowHasShownFieldNumber = 3;
  private bool signInWindowHasShown_;
  /// <summary>
  ///签到窗口是否已经显示
  /// </summary>
  public bool SignInWindowHasShown {
    get { return signInWindowHasShown_; }
    set {
      signInWindowHasShown_ = value;
    }
  }

  public const int HasLoginDaysFieldNumber = 4;
  /// <summary>
  /// Same packed encoding for field 4: (4 &lt;&lt; 3) | 2 = 34.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_hasLoginDays_codec
      = pb::FieldCodec.ForInt32(34);
  private readonly pbc::RepeatedField<int> hasLoginDays_ = new pbc::RepeatedField<int>();
  /// <summary>
  ///登录天数数组
  /// </summary>
  public pbc::RepeatedField<int> HasLoginDays {
    get { return hasLoginDays_; }
  }

  public const int SignInDaysFieldNumber = 5;
  /// <summary>
  /// Stored on its own; nothing in this type keeps it in step with the lengths of
  /// HasSignInRewardDays or HasLoginDays.
  /// </summary>
  private int signInDays_;
  /// <summary>
  ///签到天数
  /// </summary>
  public int SignInDays {
    get { return signInDays_; }
    set {
      signInDays_ = value;
    }
  }

  public const int TodayIsSignInFieldNumber = 6;
  /// <summary>
  /// A single flag rather than a date, so resetting it when the day changes is up to callers.
  /// </summary>
  private bool todayIsSignIn_;
  /// <summary>
  ///今天是否已经签到
  /// </summary>
  public bool TodayIsSignIn {
    get { return todayIsSignIn_; }
    set {
      todayIsSignIn_ = value;
    }
  }

  public const int LastLoginTimeFieldNumber = 7;
  private long lastLoginTime_;
  /// <summary>
  ///上次登录时间
  /// </summary>
  public long LastLoginTime {
    get { return lastLoginTime_; }
    set {
      lastLoginTime_ = value;
    }
  }
}
#endregion

}

#endregion Designer generated code
