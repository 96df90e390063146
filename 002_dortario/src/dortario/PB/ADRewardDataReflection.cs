/*
 * Builds the protobuf file descriptor behind ADRewardData once per process. The static constructor
 * decodes base64 text into serialized descriptor bytes and passes them to FromGeneratedCode along
 * with the imported Timestamp descriptor. Descriptor only returns the stored result, and the
 * runtime finishes the static constructor before any caller can read it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Dortario.PB {
public static class ADRewardDataReflection {

  #region Descriptor
  /// <summary>
  /// Assigned exactly once, in the static constructor below, and never written again.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  public static pbr::FileDescriptor Descriptor
  {
    get { return descriptor; }
  }
  static ADRewardDataReflection() {
    // The pieces join into one base64 string that decodes to the serialized descriptor. They must
    // stay unchanged and in order, or FromGeneratedCode cannot parse the bytes.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "ChphcmNoaXZlL0FEUmV3YXJkRGF0YS5wcm90bxofZ29vZ2xlL3Byb3RvYnVm",
            "L3RpbWVzdGFtcC5wcm90byK8BAoMQURSZXdhcmREYXRhElEKGnRvZGF5V2F0",
            "Y2hCdWJibGVBZENvdW50RGljGAEgAygLMi0uQURSZXdhcmREYXRhLlRvZGF5",
            "V2F0Y2hCdWJibGVBZENvdW50RGljRW50cnkSGwoTY3VyclNob3dCdWJibGVJ",
            "bmRleBgCIAEoBRIiChp0b2RheVJlcGxlbmlzaERpYW1vbmRDb3VudBgDIAEo",
            "BRInCh9leHRyYURpYW1vbmRGaXJzdFBvcFVwVGltZVN0YW1wGAQgASgDEh4K",
            "FmV4dHJhRGlhbW9uZFBvcFVwQ291bnQYBSABKAUSPQoZZG91YmxlUmV2ZW51",
            "ZUVuZFRpbWVTdGFtcBgGIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3Rh",
            "bXASPwobZG91YmxlUmV2ZW51ZVN0YXJ0VGltZVN0YW1wGAcgASgLMhouZ29v",
            "Z2xlLnByb3RvYnVmLlRpbWVzdGFtcBI5Cg5sYXN0V2F0Y2hBRERpYxgIIAMo",
            "CzIhLkFEUmV3YXJkRGF0YS5MYXN0V2F0Y2hBRERpY0VudHJ5GkEKH1RvZGF5",
            "V2F0Y2hCdWJibGVBZENvdW50RGljRW50cnkSCwoDa2V5GAEgASgFEg0KBXZh",
            "bHVlGAIgASgFOgI4ARpRChNMYXN0V2F0Y2hBRERpY0VudHJ5EgsKA2tleRgB",
            "IAEoBRIpCgV2YWx1ZRgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3Rh",
            "bXA6AjgBQhBaBC47cGKqAgdIbHdkLlBCYgZwcm90bzM="));
    // Binds the single message to ADRewardData and its Parser. The eight property names follow
    // field order so reflection can pair each field with a property. The two-element nested array
    // has one null per nested descriptor that has no generated class of its own.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Dortario.PB.ADRewardData), global::Dortario.PB.ADRewardData.Parser, new[]{ "TodayWatchBubbleAdCountDic", "CurrShowBubbleIndex", "TodayReplenishDiamondCount", "ExtraDiamondFirstPopUpTimeStamp", "ExtraDiamondPopUpCount", "DoubleRevenueEndTimeStamp", "DoubleRevenueStartTimeStamp", "LastWatchADDic" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
        }));
  }
  #endregion

}
}
