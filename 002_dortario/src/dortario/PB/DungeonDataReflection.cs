/*
 * Builds the protobuf file descriptor for two message types, DungeonData and DungeonTicketData,
 * and exposes it through Descriptor. The static constructor decodes a Base64 descriptor stored in
 * the code, lists the protobuf Timestamp descriptor as its dependency, and registers each type's
 * CLR class, parser and property names in descriptor order. Both types also declare nested message
 * types that have no CLR class of their own.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

/// <summary>Holder for reflection information generated from archive/DungeonData.proto</summary>
public static partial class DungeonDataReflection {

  #region Descriptor
  /// <summary>File descriptor for archive/DungeonData.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Set once by the static constructor and never replaced afterwards.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// C# runs this once, before the first access to any static member of the class, so every caller
  /// sees the same descriptor instance.
  /// </summary>
  static DungeonDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChlhcmNoaXZlL0R1bmdlb25EYXRhLnByb3RvGh9nb29nbGUvcHJvdG9idWYv",
          "dGltZXN0YW1wLnByb3RvIogECgtEdW5nZW9uRGF0YRJAChJkdW5nZW9uc1Rp",
          "Y2tldERhdGEYASADKAsyJC5EdW5nZW9uRGF0YS5EdW5nZW9uc1RpY2tldERh",
          "dGFFbnRyeRISCgpkdW5nZW9uMUx2GAIgASgFEhIKCmR1bmdlb24yTHYYAyAB",
          "KAUSGQoRZHVuZ2VvbjFNYXhEYW1hZ2UYBCABKAESUAoaZHVuZ2VvbjFMYXN0",
          "UmVjZWl2ZVJld2FyZHMYBSADKAsyLC5EdW5nZW9uRGF0YS5EdW5nZW9uMUxh",
          "c3RSZWNlaXZlUmV3YXJkc0VudHJ5Ek4KGWR1bmdlb24ySGFzUmVjZWl2ZWRS",
          "ZXdhcmQYByADKAsyKy5EdW5nZW9uRGF0YS5EdW5nZW9uMkhhc1JlY2VpdmVk",
          "UmV3YXJkRW50cnkaTQoXRHVuZ2VvbnNUaWNrZXREYXRhRW50cnkSCwoDa2V5",
          "GAEgASgFEiEKBXZhbHVlGAIgASgLMhIuRHVuZ2VvblRpY2tldERhdGE6AjgB",
          "GkEKH0R1bmdlb24xTGFzdFJlY2VpdmVSZXdhcmRzRW50cnkSCwoDa2V5GAEg",
          "ASgFEg0KBXZhbHVlGAIgASgBOgI4ARpACh5EdW5nZW9uMkhhc1JlY2VpdmVk",
          "UmV3YXJkRW50cnkSCwoDa2V5GAEgASgFEg0KBXZhbHVlGAIgASgIOgI4ASLr",
          "AgoRRHVuZ2VvblRpY2tldERhdGESMgoObGFzdE1vZGlmeVRpbWUYASABKAsy",
          "Gi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhkKEXRvZGF5V2F0Y2hBZFRp",
          "bWVzGAIgASgFEhkKEXRvZGF5UmVjb3ZlclRpbWVzGAMgASgFEhcKD2RhaWx5",
          "VGlja2V0TnVtcxgEIAEoBRIYChBIYXNPcGVuZWREdW5nZW9uGAYgASgIEhIK",
          "CmxldmVsQ291bnQYByABKAUSSgoUSGFzUmVjZWl2ZWRSZXdhcmRNYXAYCCAD",
          "KAsyLC5EdW5nZW9uVGlja2V0RGF0YS5IYXNSZWNlaXZlZFJld2FyZE1hcEVu",
          "dHJ5EhwKFEhhc09wZW5lZEluc3RydWN0aW9uGAkgASgIGjsKGUhhc1JlY2Vp",
          "dmVkUmV3YXJkTWFwRW50cnkSCwoDa2V5GAEgASgFEg0KBXZhbHVlGAIgASgI",
          "OgI4AUIQWgQuO3BiqgIHSGx3ZC5QQmIGcHJvdG8z"));
    // The two type entries must be in the same order as the messages in the decoded descriptor,
    // with DungeonData first. In the last argument of each entry, each null stands for one nested
    // message type with no CLR class: three for DungeonData and one for DungeonTicketData. These
    // counts must match the nested types declared in the descriptor, or building it fails.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.DungeonData), global::Dortario.PB.DungeonData.Parser, new[]{ "DungeonsTicketData", "Dungeon1Lv", "Dungeon2Lv", "Dungeon1MaxDamage", "Dungeon1LastReceiveRewards", "Dungeon2HasReceivedReward" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.DungeonTicketData), global::Dortario.PB.DungeonTicketData.Parser, new[]{ "LastModifyTime", "TodayWatchAdTimes", "TodayRecoverTimes", "DailyTicketNums", "HasOpenedDungeon", "LevelCount", "HasReceivedRewardMap", "HasOpenedInstruction" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
        }));
  }
  #endregion

}

}

#endregion Designer generated code
#pragma warning restore 1591, 0612, 3021, 8981
