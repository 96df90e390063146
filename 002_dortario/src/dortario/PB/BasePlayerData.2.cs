/*
 * Declares the protobuf message for a player's login record: a first-login flag, three optional
 * Timestamp values, two integer day counters and a string that can never be null. Each setter
 * assigns its value directly. BasePlayerDataReflection builds the file descriptor once, in its
 * static constructor, from embedded bytes and the Timestamp descriptor it depends on. It then
 * registers the message type with its parser and property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BasePlayerDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BasePlayerDataReflection() {
      // The joined Base64 text decodes to the serialized descriptor that FromGeneratedCode parses.
      // If an edit leaves bytes that no longer parse, the static constructor throws, and every
      // later use of this class fails with TypeInitializationException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChxhcmNoaXZlL0Jhc2VQbGF5ZXJEYXRhLnByb3RvGh9nb29nbGUvcHJvdG9i",
            "dWYvdGltZXN0YW1wLnByb3RvIoMCCg5CYXNlUGxheWVyRGF0YRIUCgxpc0Zp",
            "cnN0TG9naW4YASABKAgSMgoOZmlyc3RMb2dpblRpbWUYAiABKAsyGi5nb29n",
            "bGUucHJvdG9idWYuVGltZXN0YW1wEjIKDmxhc3RMb2dPdXRUaW1lGAMgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIxCg10aGlzTG9naW5UaW1l",
            "GAQgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIRCglsb2dpbkRh",
            "eXMYBSABKAUSGQoRY29udGludWVMb2dpbkRheXMYBiABKAUSEgoKYWRqdXN0",
            "QWRpZBgHIAEoCUIQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
      // Reading TimestampReflection.Descriptor here makes that class initialize first, which the
      // dependency list needs. The names in the array are matched to the message's fields by
      // position, so their order must follow the descriptor's field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BasePlayerData), global::Dortario.PB.BasePlayerData.Parser, new[]{ "IsFirstLogin", "FirstLoginTime", "LastLogOutTime", "ThisLoginTime", "LoginDays", "ContinueLoginDays", "AdjustAdid" }, null, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///玩家基本数据
/// </summary>
public sealed partial class BasePlayerData : pb::IMessage<BasePlayerData>
    , pb::IBufferMessage
{
  /// <summary>
  /// Holds wire fields this type does not recognize; null means none have been read.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "isFirstLogin" field.</summary>
  public const int IsFirstLoginFieldNumber = 1;
  private bool isFirstLogin_;
  public bool IsFirstLogin {
    get { return isFirstLogin_; }
    set {
      isFirstLogin_ = value;
    }
  }

  /// <summary>Field number for the "firstLoginTime" field.</summary>
  public const int FirstLoginTimeFieldNumber = 2;
  /// <summary>
  /// Message-typed fields start as null, which protobuf treats as not set. The setter stores the
  /// caller's instance without copying it, so later changes to that Timestamp show through here.
  /// The same holds for the next two Timestamp fields.
  /// </summary>
  private global::Google.Protobuf.WellKnownTypes.Timestamp firstLoginTime_;
  public global::Google.Protobuf.WellKnownTypes.Timestamp FirstLoginTime {
    get { return firstLoginTime_; }
    set {
      firstLoginTime_ = value;
    }
  }

  /// <summary>Field number for the "lastLogOutTime" field.</summary>
  public const int LastLogOutTimeFieldNumber = 3;
  private global::Google.Protobuf.WellKnownTypes.Timestamp lastLogOutTime_;
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastLogOutTime {
    get { return lastLogOutTime_; }
    set {
      lastLogOutTime_ = value;
    }
  }

  /// <summary>Field number for the "thisLoginTime" field.</summary>
  public const int ThisLoginTimeFieldNumber = 4;
  private global::Google.Protobuf.WellKnownTypes.Timestamp thisLoginTime_;
  public global::Google.Protobuf.WellKnownTypes.Timestamp ThisLoginTime {
    get { return thisLoginTime_; }
    set {
      thisLoginTime_ = value;
    }
  }

  /// <summary>Field number for the "loginDays" field.</summary>
  public const int LoginDaysFieldNumber = 5;
  private int loginDays_;
  /// <summary>
  /// 注册到现在总登录的天数
  /// </summary>
  public int LoginDays {
    get { return loginDays_; }
    set {
      loginDays_ = value;
    }
  }

  /// <summary>Field number for the "continueLoginDays" field.</summary>
  public const int ContinueLoginDaysFieldNumber = 6;
  private int continueLoginDays_;
  /// <summary>
  /// 截止到昨天的连续登录天数
  /// </summary>
  public int ContinueLoginDays {
    get { return continueLoginDays_; }
    set {
      continueLoginDays_ = value;
    }
  }

  /// <summary>Field number for the "adjustAdid" field.</summary>
  public const int AdjustAdidFieldNumber = 7;
  /// <summary>
  /// Starts as the empty string, the proto3 default, so a new message never returns null here.
  /// </summary>
  private string adjustAdid_ = "";
  public string AdjustAdid {
    get { return adjustAdid_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so this field is cleared by assigning
      // the empty string.
      adjustAdid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

}

#endregion

}

#endregion Designer generated code
