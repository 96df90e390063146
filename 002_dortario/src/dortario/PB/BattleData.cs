#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

  public static class BattleDataReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static BattleDataReflection() {
      // Depends on the Common and Timestamp descriptors, passed in that order to match the
      // imports.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChhhcmNoaXZlL0JhdHRsZURhdGEucHJvdG8aFGFyY2hpdmUvQ29tbW9uLnBy",
            "b3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIvMBCgpCYXR0",
            "bGVEYXRhEiQKD2RlZmVhdGVkQm9zc0lkcxgBIAEoCzILLkhhc2hTZXRJbnQS",
            "LgoZQ2hhbGxlbmdpbmdDaGFwdGVySWRBbmRMdhgCIAEoCzILLkludEludFBh",
            "aXISMAobTGFzdENoYWxsZW5nZUNoYXB0ZXJJZEFuZEx2GAMgASgLMgsuSW50",
            "SW50UGFpchIyCg5MYXN0QmF0dGxlVGltZRgEIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXASKQohSXNDaGFwdGVyQ2hhbGxlbmdlQ2hlc3ROb3RS",
            "ZWNlaXZlGAUgASgIQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Dortario.PB.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.BattleData), global::Dortario.PB.BattleData.Parser, new[]{ "DefeatedBossIds", "ChallengingChapterIdAndLv", "LastChallengeChapterIdAndLv", "LastBattleTime", "IsChapterChallengeChestNotReceive" }, null, null, null, null)
          }));
    }
    #endregion

  }
#region Messages
/// <summary>
///	存档-战斗挂机
/// </summary>
public sealed partial class BattleData : pb::IMessage<BattleData>
    , pb::IBufferMessage
{
  private pb::UnknownFieldSet _unknownFields;

  /// <summary>Field number for the "defeatedBossIds" field.</summary>
  public const int DefeatedBossIdsFieldNumber = 1;
  /// <summary>
  /// HashSetInt comes from Common. Like every message field here it is null until assigned, so
  /// reading an old save can leave it null.
  /// </summary>
  private global::Dortario.PB.HashSetInt defeatedBossIds_;
  public global::Dortario.PB.HashSetInt DefeatedBossIds {
    get { return defeatedBossIds_; }
    set {
      defeatedBossIds_ = value;
    }
  }

  /// <summary>Field number for the "ChallengingChapterIdAndLv" field.</summary>
  public const int ChallengingChapterIdAndLvFieldNumber = 2;
  /// <summary>
  /// The pair is null when absent. A chapter with Id 0 and level 0 is different from no pair at
  /// all.
  /// </summary>
  private global::Dortario.PB.IntIntPair challengingChapterIdAndLv_;
  /// <summary>
  /// 当前章节Id和等级
  /// </summary>
  public global::Dortario.PB.IntIntPair ChallengingChapterIdAndLv {
    get { return challengingChapterIdAndLv_; }
    set {
      challengingChapterIdAndLv_ = value;
    }
  }

  /// <summary>Field number for the "LastChallengeChapterIdAndLv" field.</summary>
  public const int LastChallengeChapterIdAndLvFieldNumber = 3;
  private global::Dortario.PB.IntIntPair lastChallengeChapterIdAndLv_;
  public global::Dortario.PB.IntIntPair LastChallengeChapterIdAndLv {
    get { return lastChallengeChapterIdAndLv_; }
    set {
      lastChallengeChapterIdAndLv_ = value;
    }
  }

  /// <summary>Field number for the "LastBattleTime" field.</summary>
  public const int LastBattleTimeFieldNumber = 4;
  private global::Google.Protobuf.WellKnownTypes.Timestamp lastBattleTime_;
  /// <summary>
  /// 最后战斗时间
  /// </summary>
  public global::Google.Protobuf.WellKnownTypes.Timestamp LastBattleTime {
    get { return lastBattleTime_; }
    set {
      lastBattleTime_ = value;
    }
  }

  /// <summary>Field number for the "IsChapterChallengeChestNotReceive" field.</summary>
  public const int IsChapterChallengeChestNotReceiveFieldNumber = 5;
  /// <summary>
  /// False is the default, so a save without this field reads as "chest not pending".
  /// </summary>
  private bool isChapterChallengeChestNotReceive_;
  /// <summary>
  /// 历史最大章节宝箱未领取
  /// </summary>
  public bool IsChapterChallengeChestNotReceive {
    get { return isChapterChallengeChestNotReceive_; }
    set {
      isChapterChallengeChestNotReceive_ = value;
    }
  }

}

#endregion

}

#endregion Designer generated code
