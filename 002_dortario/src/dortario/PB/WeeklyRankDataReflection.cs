/*
 * Builds and caches the protobuf file descriptor for WeeklyRankData and WeeklyRankRobotData,
 * linking it against the library's Timestamp descriptor. Reading Descriptor first forces that
 * Timestamp descriptor to initialize, then parses the decoded bytes against it.
 * UserUpdateDataReflection lists this class among its own dependencies, so this descriptor is
 * built before that one.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {

public static class WeeklyRankDataReflection {

  #region Descriptor
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  #endregion

  #region Static variables

  static WeeklyRankDataReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChxhcmNoaXZlL1dlZWtseVJhbmtEYXRhLnByb3RvGh9nb29nbGUvcHJvdG9i",
          "dWYvdGltZXN0YW1wLnByb3RvIqsCCg5XZWVrbHlSYW5rRGF0YRINCgVTdGF0",
          "ZRgBIAEoBRIgChhQbGF5ZXJSYW5rV2hlbkxhc3RPcGVuVUkYAyABKAUSLQoJ",
          "U3RhcnRUaW1lGAQgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIm",
          "Ch5Sb2JvdFNwZWNpYWxDaGFzZVR5cGVFeHRyYVJhdGUYBSABKAESEwoLSXNH",
          "ZXRSZXdhcmQYBiABKAgSMwoKUm9ib3RzRGF0YRgHIAMoCzIfLldlZWtseVJh",
          "bmtEYXRhLlJvYm90c0RhdGFFbnRyeRpHCg9Sb2JvdHNEYXRhRW50cnkSCwoD",
          "a2V5GAEgASgFEiMKBXZhbHVlGAIgASgLMhQuV2Vla2x5UmFua1JvYm90RGF0",
          "YToCOAEi0wIKE1dlZWtseVJhbmtSb2JvdERhdGESCgoCSUQYASABKAUSDAoE",
          "TmFtZRgCIAEoCRIRCglCYXNlU2NvcmUYAyABKAUSEgoKQ2hhc2VTY29yZRgE",
          "IAEoBRIPCgdUZXJyYWluGAUgASgFEjgKFFNjb3JlTmV4dFJlZnJlc2hUaW1l",
          "GAYgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIWCg5UeXBlX0Jh",
          "c2VTY29yZRgHIAEoBRIXCg9UeXBlX0NoYXNlU2NvcmUYCCABKAUSHAoUQmFz",
          "ZVNjb3JlQ2FyZGluYWxOdW0YCSABKAUSHQoVQ2hhc2VTY29yZUNhcmRpbmFs",
          "TnVtGAogASgFEjIKDkNoYXNlQ0RFbmRUaW1lGAsgASgLMhouZ29vZ2xlLnBy",
          "b3RvYnVmLlRpbWVzdGFtcBIOCgZBdmF0YXIYDCABKAVCEFoELjtwYqoCB0hs",
          "d2QuUEJiBnByb3RvMw=="));
    // The runtime pairs type-table entries with the file's messages by position, so WeeklyRankData
    // must stay first and WeeklyRankRobotData second, matching their order in the encoded data.
    // WeeklyRankData's single-null nested array marks one nested message with no class of its own,
    // while WeeklyRankRobotData declares no nested types. The dependency array holds only the
    // Timestamp descriptor, and dropping it would fail the runtime's import check.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.WeeklyRankData), global::Dortario.PB.WeeklyRankData.Parser, new[]{ "State", "PlayerRankWhenLastOpenUI", "StartTime", "RobotSpecialChaseTypeExtraRate", "IsGetReward", "RobotsData" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.WeeklyRankRobotData), global::Dortario.PB.WeeklyRankRobotData.Parser, new[]{ "ID", "Name", "BaseScore", "ChaseScore", "Terrain", "ScoreNextRefreshTime", "TypeBaseScore", "TypeChaseScore", "BaseScoreCardinalNum", "ChaseScoreCardinalNum", "ChaseCDEndTime", "Avatar" }, null, null, null)
          }));
  }
  #endregion

}
}
#endregion Designer generated code
